/*
 * Builds a chart overlay from the bars of the data provider passed to Run. It draws four pairs of
 * volatility bands around a centre line, Ichimoku lines with shaded regions, and a pair of pivot
 * dots with a fill between them. It also draws sixteen bar-colour series, and the fixed DALDARA
 * value decides which of them can hold any data. All series are built together in one Run call,
 * and only those placed in the returned FormulaPackage are drawn. Intermediate series such as MID,
 * the Butterworth filters B1 to B35, the flags A1 to A20 and Total feed the drawn series but are
 * not drawn themselves.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
  /// <summary>
  /// Chart overlay with volatility bands around a lagged price midline, an Ichimoku cloud with
  /// shaded regions, pivot dots, and bar colouring picked by DALDARA.
  /// </summary>
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
  {
	  /// <summary>
	  /// Averaging length behind MID. It is registered in the constructor as BBN with default 60
	  /// and range 10 to 100.
	  /// </summary>
	  public double BBN;
	  public double P1;
	  public double P2;
	  /// <summary>
	  /// Window length for Tenkan. Kijun, Chikou and both Senkou lines use KIJUNPERIOD instead.
	  /// </summary>
	  public double TENKANPERIOD;
	  public double KIJUNPERIOD;
	  /// <summary>
	  /// Read only by Chikou: 0 fills Chikou with NaN so nothing is drawn, and any other value
	  /// plots the shifted close.
	  /// </summary>
	  public double CHIKOU_PLT;
	  /// <summary>
	  /// Picks one bar-colouring scheme for the whole chart, because each AA series compares it
	  /// against a fixed number.
	  /// </summary>
	  public double DALDARA;
	
	  
	  /// <summary>
	  /// Each AddParam gives name, default, minimum and maximum. DALDARA runs 0 to 23. Values 1 to 21
	  /// colour bars by the Butterworth flags, 22 by the pivot dots and 23 by Tenkan/Kijun. Any
	  /// other value, including the default range floor 0, leaves every bar series NaN, so no bars
	  /// are recoloured.
	  /// </summary>
	  public DALDARA_HK_OB20_BMA_Minus_X4_BMA_4_Thru_80_IC_ATR_Bands_PL_Dots()
	  {
	  	AddParam("BBN","60","10","100","",FormulaParamType.Main);
	  	AddParam("P1","1",".8","3","",FormulaParamType.Main);
	  	AddParam("P2","2","1.8","4","",FormulaParamType.Main);
	  	AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Main);
	  	AddParam("KijunPeriod","26","0","100","",FormulaParamType.Main);
	  	AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Main);
	  	AddParam("DALDARA","2","0","23","",FormulaParamType.Main);
	  }
	  
	  
		/// <summary>
		/// Every FormulaData below is a whole series over all bars, so the order of statements only
		/// has to respect which series feed which. The drawing order comes from the array in the
		/// return statement.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any price series such as H, L, C, OPEN or CLOSE is used in the
			// expressions below.
			DataProvider = DP;
			

//ATR BANDS HK 6-5-12			
			
FormulaData MID = (REF(MA(((H+L+C)/3),(BBN)),1));
MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
// A second, fixed 60-bar smoothing of MID. Base is the centre of every band, so changing BBN moves
// the bands only through MID.
FormulaData Base = (MA(MID,(60))); Base.Name = "Base";
// The multiplier of 1 leaves the 10-bar ATR unchanged. TR then averages it over 60 bars to give a
// slow band width.
FormulaData A = (1*ATR(10)); A.Name = "A";
FormulaData TR = (MA(A,60)); TR.Name = "TR";
// Bands sit at fixed multiples of TR from Base. For example, with Base 100 and TR 2: UB1 is
// 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7.
FormulaData UB4 =  Base + 6.85 * TR;UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
FormulaData UB3 =  Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
FormulaData UB2 =  Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
FormulaData UB1 =  Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
// A clone of Base, so the centre line can carry its own name and style without changing Base,
// which the bands are built from.
FormulaData Cen =  (Base.Clone());Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
// Mirrors the upper bands. With Base 100 and TR 2, LB1 is 96.764 and LB4 is 86.3.
FormulaData LB1 =  Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
FormulaData LB2 =  Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
FormulaData LB3 =  Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
FormulaData LB4 =  Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);			
			

//Ichimoku Kinko Hyo - IKH Cloud 7-16-10			
FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
// With the default 26, this is the midpoint of HHV of highs and LLV of lows over 26 bars. For
// example, a high of 110 and a low of 100 give 105.
FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
// The offset is the negative of KIJUNPERIOD, the opposite sign to the positive lags used
// elsewhere. When CHIKOU_PLT is 0, the cast NaN blanks the whole series.
FormulaData Chikou = IF(CHIKOU_PLT == 0, (FormulaData)Double.NaN, REF(C,-(KIJUNPERIOD))); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
// The lower and upper of Tenkan and Kijun on each bar. FILL1 and FILL2 use them, and so does
// DALDARA 23.
FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK"; 
FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
(Tenkan>=Kijun).Name = "BLTK";
(Tenkan<Kijun).Name = "BRTK";
// Midpoint of Tenkan and Kijun, shifted by KIJUNPERIOD bars.
FormulaData SenkouA = REF( ( Tenkan + Kijun ) / 2, KIJUNPERIOD ); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
// Uses a window twice KIJUNPERIOD, 52 bars by default, and then the same KIJUNPERIOD shift as
// SenkouA.
FormulaData SenkouB = REF( ( HHV( H, KIJUNPERIOD * 2 ) + LLV( L, KIJUNPERIOD * 2 ) ) / 2, KIJUNPERIOD ); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
// Bottom and top of the cloud on each bar. FILL1 and FILL2 compare the Tenkan/Kijun pair with
// them.
FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB"; 
FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";
(SenkouA>=SenkouB).Name = "BLSAB";
(SenkouA<SenkouB).Name = "BRSAB";
// Shades only where even the lower of Tenkan and Kijun is above the top of the cloud, filling the
// gap between them.
FormulaData FILL1 = FILLRGN( MnTK > MxSAB, MnTK, MxSAB ); FILL1.SetAttrs( "Brush#307FFF00" );
// The opposite case: both Tenkan and Kijun are below the bottom of the cloud.
FormulaData FILL2 = FILLRGN( MxTK < MnSAB, MxTK, MnSAB ); FILL2.SetAttrs( "Brush#30F4A460" );
// FILL3 and FILL4 pass SenkouA and SenkouB in the same order, so only the condition and the brush
// tell them apart. Where the two lines are equal, neither shades.
FormulaData FILL3 = FILLRGN( SenkouA > SenkouB, SenkouA, SenkouB ); FILL3.SetAttrs( "Brush#300000FF" );
FormulaData FILL4 = FILLRGN( SenkouB > SenkouA, SenkouA, SenkouB ); FILL4.SetAttrs( "Brush#30FF0000" );
// Same scheme for Tenkan against Kijun. Equal values leave both FILL7 and FILL8 empty.
FormulaData FILL7 = FILLRGN( Tenkan > Kijun, Tenkan, Kijun ); FILL7.SetAttrs( "Brush#3500FFFF" );
FormulaData FILL8 = FILLRGN( Kijun > Tenkan, Tenkan, Kijun ); FILL8.SetAttrs( "Brush#30FF00FF" );
SETTEXTVISIBLE( Tenkan, false );
SETTEXTVISIBLE( Kijun, false );
SETTEXTVISIBLE( Chikou, false );
SETTEXTVISIBLE( SenkouA, false );
SETTEXTVISIBLE( SenkouB, false );


//PL Dots HK 11-12-10			
FormulaData DD = REF(MA(((H+L+C)/3),(3)),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
// DD1 is DD one bar earlier. PLmx and PLmn are the upper and lower of the last two pivot dots,
// which DALDARA 22 tests against.
FormulaData DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
// A 15-bar average of typical price lagged one bar. It is drawn, but no colour test reads it.
FormulaData WD = REF(MA(((H+L+C)/3),(15)),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
FormulaData PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);
// Shades between the two dots and uses a different brush depending on whether the newer dot DD is
// above or below DD1.
FormulaData FILL9 = FILLRGN( DD > DD1, DD , DD1 ); FILL9.SetAttrs( "Brush#5000FF00" );
FormulaData FILL10 = FILLRGN( DD < DD1, DD , DD1 ); FILL10.SetAttrs( "Brush#80008000" );


//4-80 BMA Minus X4 3-31-12 [7-17-09]

FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); B1.Name = "B1";

// B1 to B20 run the filter over the open/close midpoint with lengths that step by 4, from 4 up to
// 80.
FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); B2.Name = "B2";

FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B3.Name = "B3";

FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,16); B4.Name = "B4";

FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); B5.Name = "B5";

FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,24); B6.Name = "B6";

FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); B7.Name = "B7";

FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,32); B8.Name = "B8";

FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,36); B9.Name = "B9";

FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,40); B10.Name = "B10";

FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,44); B11.Name = "B11";

FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,48); B12.Name = "B12";

FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,52); B13.Name = "B13";

FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,56); B14.Name = "B14";

FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,60); B15.Name = "B15";

FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,64); B16.Name = "B16";

FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,68); B17.Name = "B17";

FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,72);  B18.Name = "B18";

FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,76); B19.Name = "B19";

FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,80); B20.Name = "B20";

// From B21 the lengths step by 16, from 96 up to 320 for B35. As a result, B(n+15) is four times
// the length of B(n) for n from 6 to 20.
FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,96); B21.Name = "B21";

FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,112); B22.Name = "B22";

FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,128); B23.Name = "B23";

FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,144); B24.Name = "B24";

FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,160); B25.Name = "B25";

FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,176); B26.Name = "B26";

FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,192); B27.Name = "B27";

FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,208); B28.Name = "B28";

FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,224); B29.Name = "B29";

FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,240); B30.Name = "B30";

FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,256); B31.Name = "B31";

FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,272); B32.Name = "B32";

FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,288); B33.Name = "B33";

FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,304); B34.Name = "B34";

FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2,320); B35.Name = "B35";




// Each flag is 1 when a shorter filter is strictly above one four times its length, and 0
// otherwise, including when the two are equal. A1 to A5 pair B(n) with B(4n); for example, A1
// compares lengths 4 and 16.
FormulaData A1 = IF(B1 - B4 > 0, 1, 0); A1.Name = "A1";
FormulaData A2 = IF(B2 - B8 > 0, 1, 0); A2.Name = "A2";
FormulaData A3 = IF(B3 - B12 > 0, 1, 0); A3.Name = "A3";
FormulaData A4 = IF(B4 - B16 > 0, 1, 0); A4.Name = "A4";
FormulaData A5 = IF(B5 - B20 > 0, 1, 0); A5.Name = "A5";
// From A6 the pairing changes to B(n) against B(n+15). A6 compares lengths 24 and 96, and A20
// compares 80 and 320.
FormulaData A6 = IF(B6 - B21 > 0, 1, 0); A6.Name = "A6";
FormulaData A7 = IF(B7 - B22 > 0, 1, 0); A7.Name = "A7";
FormulaData A8 = IF(B8 - B23 > 0, 1, 0); A8.Name = "A8";
FormulaData A9 = IF(B9 - B24 > 0, 1, 0); A9.Name = "A9";
FormulaData A10 = IF(B10 - B25 > 0, 1, 0); A10.Name = "A10";
FormulaData A11 = IF(B11 - B26 > 0, 1, 0); A11.Name = "A11";
FormulaData A12 = IF(B12 - B27 > 0, 1, 0); A12.Name = "A12";
FormulaData A13 = IF(B13 - B28 > 0, 1, 0); A13.Name = "A13";
FormulaData A14 = IF(B14 - B29 > 0, 1, 0); A14.Name = "A14";
FormulaData A15 = IF(B15 - B30 > 0, 1, 0); A15.Name = "A15";
FormulaData A16 = IF(B16 - B31 > 0, 1, 0); A16.Name = "A16";
FormulaData A17 = IF(B17 - B32 > 0, 1, 0); A17.Name = "A17";
FormulaData A18 = IF(B18 - B33 > 0, 1, 0); A18.Name = "A18";
FormulaData A19 = IF(B19 - B34 > 0, 1, 0); A19.Name = "A19";
FormulaData A20 = IF(B20 - B35 > 0, 1, 0); A20.Name = "A20";

// Counts the set flags, so it ranges from 0 to 20. DALDARA 1 reads only its bar-to-bar change: for
// example, 13 after 14 counts as a fall, while 14 after 14 does not.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

// An unchanged close counts as up, because of the >=. CloseDn takes only strict falls.
FormulaData Closeup = CLOSE >=REF(CLOSE,1); Closeup.Name = "Closeup";

FormulaData CloseDn = CLOSE <REF(CLOSE,1); CloseDn.Name = "CloseDn";





// DALDARA 1 marks bars where Total fell from the previous bar. DALDARA n from 2 to 21 tests flag A(n-1),
// so DALDARA 2 reads A1 and DALDARA 21 reads A20. The fixed DALDARA selects a single branch on every bar; all
// others yield NaN, which leaves that bar uncoloured in this series.
FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0  & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same chain as AA1 but paired with CloseDn. The filled brush, instead of the white one, separates
// down bars from up bars in the same colour.
FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0  & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// These mirror AA1 and AA2 with the conditions reversed: Total not lower than before, or the flag
// set. For a given DALDARA from 1 to 21, exactly one of AA1 to AA4 covers each bar.
FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1  & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Set-flag or non-falling-Total bars with a falling close, drawn with a filled blue brush.
FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1  & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 places the close against the last two pivot dots: below the lower one, at or above the
// upper one, or between them (or on PLmn). The fill colour then marks whether the close rose or
// fell.
FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Close strictly below both dots, drawn as a down bar with a filled red brush.
FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Close at or above the higher dot. A close equal to PLmx therefore lands here rather than in the
// gold zone.
FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// The middle zone includes PLmn and excludes PLmx. When DD equals DD1, the zone is empty, so every
// bar falls into the red or blue zones.
FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same three-zone test using the lower and upper of Tenkan and Kijun.
FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Same as AA11 but for falling closes.
FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// A close equal to MxTK counts as above.
FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Between MnTK (included) and MxTK (excluded). When Tenkan equals Kijun, this zone is empty.
FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides the value text for all sixteen colour series. They still draw, but only on bars where
// their condition holds.
SETTEXTVISIBLE(AA1, false);
SETTEXTVISIBLE(AA2, false);
SETTEXTVISIBLE(AA3, false);
SETTEXTVISIBLE(AA4, false);
SETTEXTVISIBLE(AA5, false);
SETTEXTVISIBLE(AA6, false);
SETTEXTVISIBLE(AA7, false);
SETTEXTVISIBLE(AA8, false);
SETTEXTVISIBLE(AA9, false);
SETTEXTVISIBLE(AA10, false);
SETTEXTVISIBLE(AA11, false);
SETTEXTVISIBLE(AA12, false);
SETTEXTVISIBLE(AA13, false);
SETTEXTVISIBLE(AA14, false);
SETTEXTVISIBLE(AA15, false);
SETTEXTVISIBLE(AA16, false);



// Only the series listed here are drawn, and the list also sets their order. Any new series has to
// be added to this array to appear on the chart.
return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FILL1,FILL2,FILL3,FILL4,FILL7,FILL8,DD,DD1,WD,FILL9,FILL10,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		
	  /// <summary>
	  /// Display name of the indicator.
	  /// </summary>
	  public override string LongName
	  {
		get
		{
		  return "Clouds";
		}
	  }

	  /// <summary>
	  /// The description is left empty.
	  /// </summary>
	  public override string Description
		{
		get
		{
		  return "";
		}
	  }
  }
  
}
