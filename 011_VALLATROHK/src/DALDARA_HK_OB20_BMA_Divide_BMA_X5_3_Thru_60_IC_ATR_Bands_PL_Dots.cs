/*
 * Builds the chart series for this formula from the bars of the data provider handed to Run. The
 * series are a set of bands around a twice-averaged typical price, spaced by multiples of a
 * smoothed ATR, and Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded fills. There
 * is also a lagged short average pair with its own fill. Bar-colouring series depend on the
 * DALDARA parameter, which selects one test: Butterworth-filtered open/close midpoints of
 * different lengths compared with each other, or the close compared against the short pair or the
 * Tenkan/Kijun pair. Run builds every series in one pass, each from earlier ones, and returns the
 * drawable ones together.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Chart formula that draws ATR bands around a doubly smoothed typical price, an Ichimoku cloud
/// with shaded zones, short and medium averages, and bar colouring chosen by DALDARA.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
{
	/// <summary>
	/// Length of the typical-price average that MID is built from (default 60, allowed 10 to 100).
	/// </summary>
	public double BBN;
	public double P1;
	public double P2;
	/// <summary>
	/// Lookback for the highest-high and lowest-low midpoint that forms Tenkan.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Lookback for Kijun. Run also doubles it for SenkouB and uses it as the shift for both Senkou
	/// lines and for Chikou.
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// While this is 0, every Chikou value is NaN, so no Chikou line is drawn.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Selects which colouring test fills the AA series. Only 1 to 23 are tested, and any other
	/// value leaves every AA series NaN.
	/// </summary>
	public double DALDARA;

	     
	public DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_IC_ATR_Bands_PL_Dots ()
	{
		// Each parameter gives a display name, a default value, then a lower and an upper bound.
		// The DALDARA range 0 to 23 covers every mode the colouring below checks for.
		AddParam("BBN", "60","10","100", "", FormulaParamType.FLOAT);
		AddParam("P1", "1", ".8", "3", "", FormulaParamType.FLOAT);
		AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FLOAT);
		AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FLOAT);
		AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FLOAT);
		AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FLOAT);
		AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FLOAT);
	}

	/// <summary>
	/// Computes every series from DP's prices in dependency order and returns 41 drawable series.
	/// Intermediates such as MID, Base, TR, the B and A series, Total and TotalA are not in the
	/// returned package.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{

		// Assigned before any price series is referenced, so that H, L, C, OPEN and CLOSE below
		// come from this provider.
		DataProvider = DP;			
  		// Shifting by one bar means each bar's MID uses only bars up to the previous one. Example:
  		// with BBN 3 and typical prices 10, 11 and 12 on bars 1 to 3, MID on bar 4 is 11.
  		FormulaData MID = REF(MA((H+L+C)/3, BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
		// The bands are centred on this 60-bar average of MID, not on MID itself.
		FormulaData Base = MA(MID,60); Base.Name="Base";
		// Multiplying the 10-bar ATR by 1 leaves it unchanged.
		FormulaData A = 1*ATR(10); A.Name="A";
		// The 60-bar average of ATR is the unit that sets each band's distance from Base.
		FormulaData TR = MA(A,60); TR.Name="TR";
		// Each band is Base plus or minus a fixed multiple of TR: 1.618, 2.618, 4.25 or 6.85.
		// Example: Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. LB1
		// to LB4 mirror these below 100.
		FormulaData UB4 = Base+6.85*TR; UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
		FormulaData UB3 = Base+4.25*TR; UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
		FormulaData UB2 = Base+2.618*TR; UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
		FormulaData UB1 = Base+1.618*TR; UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
		// Cen plots the same values as Base under its own name and style.
		FormulaData Cen = Base.Clone(); Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);
		FormulaData LB1 = Base-1.618*TR; LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
		FormulaData LB2 = Base-2.618*TR; LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
		FormulaData LB3 = Base-4.25*TR; LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false);
		FormulaData LB4 = Base-6.85*TR; LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);

		// Midpoint of the highest high and lowest low over the lookback. Example: a highest high
		// of 110 and a lowest low of 90 give 100. Kijun is built the same way over KIJUNPERIOD.
		FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
		FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
		// The offset is negative, the opposite direction of the positive REF shifts used elsewhere
		// in Run.
		FormulaData Chikou = IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
		// MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the cross fills
		// and mode 23's zones.
		FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
		FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
		FormulaData bLTK = Tenkan>=Kijun; bLTK.Name="BLTK";
		FormulaData BRTK = Tenkan<Kijun; BRTK.Name="BRTK";
		// A positive REF delays the value, so bar t shows the Tenkan/Kijun average from bar t
		// minus KIJUNPERIOD. SenkouB uses a range twice as long (52 bars at the default 26) and
		// the same delay.
		FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
		FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
		// MnSAB and MxSAB are the bottom and top of the Senkou cloud, used for the continuation
		// fills.
		FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
		FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
		FormulaData bLSAB = SenkouA>=SenkouB; bLSAB.Name="BLSAB";
		FormulaData BRSAB = SenkouA<SenkouB; BRSAB.Name="BRSAB";
		// FT_12 fills only where even the lower of Tenkan and Kijun is above the cloud top. FT_21
		// fills only where the higher of the two is below the cloud bottom. Where the pair
		// overlaps the cloud, neither fills.
		FormulaData FT_12 = FILLRGN(MnTK>MxSAB ,MnTK,MxSAB); FT_12.SetAttrs("Brush#307FFF00"); // Bullish Continuation
		FormulaData FT_21 = FILLRGN(MxTK<MnSAB ,MxTK,MnSAB); FT_21.SetAttrs("Brush#30F4A460"); // Bearish Continuation
		// The tests are strict, so on bars where SenkouA equals SenkouB neither cloud fill is
		// drawn. The Tenkan/Kijun fills below behave the same on equal values.
		FormulaData FT_BLSAB = FILLRGN( SenkouA>SenkouB ,SenkouA,SenkouB); FT_BLSAB.SetAttrs("Brush#300000FF"); // Bullish Kumo
		FormulaData FT_BRSAB = FILLRGN( SenkouB>SenkouA ,SenkouA,SenkouB); FT_BRSAB.SetAttrs("Brush#30FF0000");  // Bearish Kumo
		FormulaData FT_BLTK = FILLRGN( Tenkan>Kijun ,Tenkan,Kijun); FT_BLTK.SetAttrs("Brush#3500FFFF"); // Bullish Cross
		FormulaData FT_BRTK = FILLRGN( Kijun>Tenkan ,Tenkan,Kijun); FT_BRTK.SetAttrs("Brush#30FF00FF"); // Bearish Cross
		// Hides the value text of the Ichimoku lines while still drawing them.
		SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false); SETTEXTVISIBLE(Chikou,false);
		SETTEXTVISIBLE(SenkouA,false); SETTEXTVISIBLE(SenkouB,false);

		// DD is a 3-bar typical-price average lagged one bar. DD1 lags DD once more, so DD1 on bar
		// t equals DD on bar t minus 1.
		FormulaData DD = REF(MA(((H+L+C)/3),3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
      	FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
		// WD is the same construction as DD over 15 bars.
		FormulaData WD = REF(MA(((H+L+C)/3),15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
		// PLmx and PLmn are the upper and lower edges of the band between DD and DD1, the 3-bar
		// average now and one bar earlier. DALDARA mode 22 compares the close against this band.
		FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
		FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
		SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false); SETTEXTVISIBLE(WD,false);
		// Shows whether the 3-bar average rose or fell from the previous bar. Equal values fill
		// neither region.
		FormulaData FT_Bull = FILLRGN(DD>DD1 ,DD,DD1); FT_Bull.SetAttrs("Brush#5000FF00");
		FormulaData FT_Bear = FILLRGN(DD<DD1 ,DD,DD1); FT_Bear.SetAttrs("Brush#80008000");

		// Filters the open/close midpoint at 36 lengths: 3 to 60 in steps of 3 for B1 to B20, then
		// 75 to 300 in steps of 15 for B21 to B36.
		FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3); B1.Name="B1";
		FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6); B2.Name="B2";
		FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9); B3.Name="B3";
		FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B4.Name="B4";
		FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B5.Name="B5";
		FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18); B6.Name="B6";
		FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21); B7.Name="B7";
		FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B8.Name="B8";
		FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27); B9.Name="B9";
		FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B10.Name="B10";
		FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33); B11.Name="B11";
		FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B12.Name="B12";
		FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39); B13.Name="B13";
		FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42); B14.Name="B14";
		FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B15.Name="B15";
		FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B16.Name="B16";
		FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51); B17.Name="B17";
		FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54); B18.Name="B18";
		FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57); B19.Name="B19";
		FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B20.Name="B20";
		FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75); B21.Name="B21";
		FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B22.Name="B22";
		FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,105); B23.Name="B23";
		FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B24.Name="B24";
		FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,135); B25.Name="B25";
		FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150); B26.Name="B26";
		FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,165); B27.Name="B27";
		FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B28.Name="B28";
		FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,195); B29.Name="B29";
		FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,210); B30.Name="B30";
		FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225); B31.Name="B31";
		FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240); B32.Name="B32";
		FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,255); B33.Name="B33";
		FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,270); B34.Name="B34";
		FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,285); B35.Name="B35";
		FormulaData B36 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300); B36.Name="B36";
		// Each A flag is 1 when the shorter filter divided by the longer exceeds 1, which matches
		// "shorter above longer" while the longer is positive. A1 to A4 pair B1 to B4 with B5,
		// B10, B15 and B20, and A5 to A20 pair Bn with B(n+16). Example: B1 101 and B5 100 give a
		// ratio of 1.01, so A1 is 1.
		FormulaData A1 = IF((B1/B5)>1,1,0); A1.Name="A1";
		FormulaData A2 = IF((B2/B10)>1,1,0); A2.Name="A2";
		FormulaData A3 = IF((B3/B15)>1,1,0); A3.Name="A3";
		FormulaData A4 = IF((B4/B20)>1,1,0); A4.Name="A4";
		FormulaData A5 = IF((B5/B21)>1,1,0); A5.Name="A5";
		FormulaData A6 = IF((B6/B22)>1,1,0); A6.Name="A6";
		FormulaData A7 = IF((B7/B23)>1,1,0); A7.Name="A7";
		FormulaData A8 = IF((B8/B24)>1,1,0); A8.Name="A8";
		FormulaData A9 = IF((B9/B25)>1,1,0); A9.Name="A9";
		FormulaData A10 = IF((B10/B26)>1,1,0); A10.Name="A10";
		FormulaData A11 = IF((B11/B27)>1,1,0); A11.Name="A11";
		FormulaData A12 = IF((B12/B28)>1,1,0); A12.Name="A12";
		FormulaData A13 = IF((B13/B29)>1,1,0); A13.Name="A13";
		FormulaData A14 = IF((B14/B30)>1,1,0); A14.Name="A14";
		FormulaData A15 = IF((B15/B31)>1,1,0); A15.Name="A15";
		FormulaData A16 = IF((B16/B32)>1,1,0); A16.Name="A16";
		FormulaData A17 = IF((B17/B33)>1,1,0); A17.Name="A17";
		FormulaData A18 = IF((B18/B34)>1,1,0); A18.Name="A18";
		FormulaData A19 = IF((B19/B35)>1,1,0); A19.Name="A19";
		FormulaData A20 = IF((B20/B36)>1,1,0); A20.Name="A20";
		// Total counts how many of the 20 flags are 1, so it runs from 0 to 20.
		FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; 
			Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
		// Smooths Total over 5 bars.
		FormulaData TotalA= MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
		// Closeup and CloseDn are complementary: an unchanged close counts as up.
		FormulaData Closeup= CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
		FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
		// DALDARA picks the signal. 1 uses the change in Total, and 2 to 21 use flag A(DALDARA-1). AA1/AA2
		// mark the bearish state and AA3/AA4 the bullish one. Any other DALDARA value leaves all four
		// series NaN, and those bars are left uncoloured.
		FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total,1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
		// At most one DALDARA test in the nested IF above can hold, and a bar that matches none
		// gets NaN. Example: with DALDARA 5, A4 (B4 against B20) is used; if A4 is 0 and the close
		// rose, AA1 takes the bar.
		AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// AA2 is AA1's test on down closes. Up bars get a white brush and down bars a filled one,
		// a pattern all the AA pairs follow.
		FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total,1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK , IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, Double.NaN))))))))))))))))))))); 
		AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// AA3 and AA4 use the opposite tests to AA1 and AA2: Total not below its previous value
		// for mode 1, and flag 1 for modes 2 to 21. So in modes 1 to 21 each bar with defined
		// inputs lands in exactly one of AA1 to AA4.
		FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total,1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK , IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, Double.NaN))))))))))))))))))))); 
		AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total,1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, Double.NaN))))))))))))))))))))); 
		AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Mode 22: red below the DD/DD1 band, blue at or above its top, gold inside it (or on
		// PLmn).
		FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// Mode 22 example: DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98 is red, 101
		// is blue and 100 is gold. When DD equals DD1, PLmn equals PLmx, the gold test cannot
		// hold, and every bar is red or blue.
		FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Mode 23 uses mode 22's three zones, bounded by MnTK and MxTK instead of the DD band.
		// Example: Tenkan 105 and Kijun 100 make a close of 102 gold and a close of 106 blue.
		FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Hides the value text of the colouring series so that only the bar colours show.
		SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false);
		SETTEXTVISIBLE(AA4,false); SETTEXTVISIBLE(AA5,false); SETTEXTVISIBLE(AA6,false);
		SETTEXTVISIBLE(AA7,false); SETTEXTVISIBLE(AA8,false); SETTEXTVISIBLE(AA9,false);
		SETTEXTVISIBLE(AA10,false); SETTEXTVISIBLE(AA11,false); SETTEXTVISIBLE(AA12,false);
		SETTEXTVISIBLE(AA13,false); SETTEXTVISIBLE(AA14,false); SETTEXTVISIBLE(AA15,false);
		SETTEXTVISIBLE(AA16,false);
		
		
		// Only the series listed here reach the chart; fills and colouring series are returned
		// like ordinary lines.
		return new FormulaPackage(new[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FT_12,FT_21,FT_BLSAB,FT_BRSAB,FT_BLTK,FT_BRTK,DD,DD1,WD,FT_Bull,FT_Bear,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
  	}

	/// <summary>
	/// The display name is "Clouds", whatever the class is called.
	/// </summary>
	public override string LongName
 	{
		get { return "Clouds"; }
	}

 	/// <summary>
 	/// No description text is given.
 	/// </summary>
 	public override string Description
 	{
		get { return ""; }
	}
}
}
