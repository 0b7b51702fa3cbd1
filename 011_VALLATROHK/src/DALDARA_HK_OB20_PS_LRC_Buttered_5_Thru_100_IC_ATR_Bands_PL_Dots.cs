/*
 * Builds a chart study from one data provider: ATR-scaled bands around a doubly smoothed
 * typical-price line, a Tenkan/Kijun/Senkou cloud with shaded regions, a short pivot pair, and bar
 * colouring picked by the DALDARA parameter. The constructor registers the parameters, and Run
 * reads the matching fields and builds each series only from series defined above it. Twenty
 * filter/LRC comparisons at lengths 5 to 100 feed the 0/1 flags A1 to A20 and their count Total,
 * which drive colouring modes 1 to 21. Modes 22 and 23 colour against the DD pair and the
 * Tenkan/Kijun envelope instead. Only the series in the final array are returned in the
 * FormulaPackage.
 */
using System;
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK { 
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PS_LRC_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase {

		/// <summary>
		/// Run reads these public fields as the study's inputs. Their defaults and allowed ranges
		/// are set by the AddParam calls in the constructor.
		/// </summary>
		public double BBN;
public double P1;
public double P2;
public double TENKANPERIOD;
public double KIJUNPERIOD;
public double CHIKOU_PLT;
public double DALDARA;

		/// <summary>
		/// Registers each parameter with its name, its default and then the low and high bounds
		/// (for example DALDARA: default 2, range 0 to 23).
		/// </summary>
		public DALDARA_HK_OB20_PS_LRC_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots() {

			// BBN is the averaging length for MID. It defaults to 60 and may range from 10 to 100.
			this.AddParam("BBN","60","10","100","");
this.AddParam("P1","1",".8","3","");
this.AddParam("P2","2","1.8","4","");
// The Tenkan and Kijun windows default to 9 and 26 bars. KijunPeriod also sets the Senkou window
// and both Senkou shifts, and it sets the Chikou offset.
this.AddParam("TenkanPeriod","9","0","100","");
this.AddParam("KijunPeriod","26","0","100","");
// Chikou_Plt acts as a switch. 0 blanks the Chikou line, and any other value in its 0 to 1 range
// plots it.
this.AddParam("Chikou_Plt","0","0","1","");
// The DALDARA range of 0 to 23 selects the bar colouring mode. 1 uses the Total change, 2 to 21 use
// one filter length each, 22 uses the DD pivot band and 23 uses the Tenkan/Kijun envelope. 0
// disables the bar colouring.
this.AddParam("DALDARA","2","0","23","");

		}

		/// <summary>
		/// Builds every series in dependency order: bands, cloud, pivot pair, filter flags and then
		/// colouring. It returns the plotted subset, so a series has to be defined above any line
		/// that uses it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider  = DP;


			
	// MID is the BBN-bar average of the typical price (H+L+C)/3, taken one bar back with REF. For
	// a bar with H 12, L 10 and C 11, the typical price is 11.
	FormulaData MID = REF( (MA(((H+L+C)/3),BBN) ),1);  MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
// Base averages MID again over a fixed 60 bars, whatever BBN is, so the band centre reflects both
// averaging lengths.
FormulaData Base = MA( MID ,60); Base.Name = "Base";
// A is the 10-bar ATR, and TR below is its 60-bar average. TR is the unit of band width, so all
// eight bands widen or narrow together as the average range changes.
FormulaData A = 1 * ( ATR( 10 ));  A.Name = "A";
FormulaData TR = MA( A ,60); TR.Name = "TR";
// Each upper band has a lower twin at the same multiple of TR: 1.618, 2.618, 4.25 and 6.85. With
// Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror
// these below 100.
FormulaData UB4    = Base + 6.85 * TR; UB4.Name = "UB4";  UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
FormulaData UB3    = Base + 4.25 * TR; UB3.Name = "UB3";  UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
FormulaData UB2    = Base + 2.618 * TR; UB2.Name = "UB2";  UB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(UB2,false);
FormulaData UB1    = Base + 1.618 * TR; UB1.Name = "UB1";  UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
// Cen plots the Base line as the band centre, under its own name and attributes.
FormulaData Cen    = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);
FormulaData LB1    = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
FormulaData LB2    = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB2,false);
FormulaData LB3    = Base - 4.25  * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
FormulaData LB4    = Base - 6.85 * TR;  LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB4,false);


// Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars. With a
// 9-bar high of 110 and low of 100, Tenkan is 105.
FormulaData Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD) )/ 2 ;  Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
// Kijun uses the same midpoint rule over the longer KIJUNPERIOD window, 26 bars by default.
FormulaData Kijun = ( HHV(H, KIJUNPERIOD) + LLV(L,KIJUNPERIOD) )/ 2 ;  Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
// With the default CHIKOU_PLT of 0, every Chikou value is NaN and nothing plots. Otherwise the
// close is read with a negative REF offset of KIJUNPERIOD, the opposite direction to the Senkou
// shifts.
FormulaData Chikou = IF( ( CHIKOU_PLT == 0 ), Double.NaN, REF(C,-KIJUNPERIOD) );  Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

// MnTK and MxTK bound the Tenkan/Kijun pair from below and above. They feed the cloud-clearance
// fills and the three zones of DALDARA 23.
FormulaData MnTK = MIN(Tenkan,Kijun);  MnTK.Name = "MnTK"; 
FormulaData MxTK = MAX(Tenkan,Kijun);  MxTK.Name = "MxTK"; 

FormulaData BLTK = ( Tenkan >= Kijun ); BLTK.Name = "BLTK";
FormulaData BRTK = ( Tenkan <  Kijun ); BRTK.Name = "BRTK";

// SenkouA is the Tenkan/Kijun average taken KIJUNPERIOD bars back through REF. With Tenkan 105 and
// Kijun 103, the value 104 appears 26 bars later by default.
FormulaData SenkouA = REF((Tenkan+Kijun)/2 , KIJUNPERIOD ); SenkouA.Name = "SenkouA";  SenkouA.SetAttrs("colorBlue");
// SenkouB uses a window of twice KIJUNPERIOD (52 bars by default) for its high/low midpoint, then
// takes the same KIJUNPERIOD shift as SenkouA.
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD) )/2 , KIJUNPERIOD ); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

// MnSAB and MxSAB bound the two Senkou lines, so the fills below can test the Tenkan/Kijun pair
// against the whole cloud at once.
FormulaData MnSAB  = MIN(SenkouA, SenkouB);  MnSAB.Name = "MnSAB";
FormulaData MxSAB  = MAX(SenkouA, SenkouB);  MxSAB.Name = "MxSAB";

FormulaData BLSAB = ( SenkouA >= SenkouB ) ; BLSAB.Name = "BLSAB";
FormulaData BRSAB =  ( SenkouA <  SenkouB ) ; BRSAB.Name = "BRSAB";

// MnTK > MxSAB holds only when both Tenkan and Kijun lie above both Senkou lines, so this region
// is shaded only then. The next fill is the mirror case, with both lines below the whole cloud.
FormulaData FillChSSB= FILLRGN((MnTK > MxSAB), MnTK, MxSAB); FillChSSB.SetAttrs("Brush#307FFF00");
FormulaData FillOrSSB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); FillOrSSB.SetAttrs("Brush#30F4A460");
// The Senkou fills and the Tenkan/Kijun fills below each use a strict comparison. The higher line
// picks the brush, and where the two lines are equal neither condition holds and that pair is left
// unshaded.
FormulaData FillGrSB = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); FillGrSB.SetAttrs("Brush#300000FF");
FormulaData FillPiSB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); FillPiSB.SetAttrs("Brush#30FF0000");
FormulaData FillTurTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); FillTurTK.SetAttrs("Brush#3500FFFF");
FormulaData FillVioTK = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); FillVioTK.SetAttrs("Brush#30FF00FF");

// Hides the text labels of the five cloud lines, matching the calls made for the bands.
SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);


// DD is the 3-bar typical-price average as of the prior bar, and DD1 is that value one bar earlier
// again. Their max and min (PLmx, PLmn) form the short pivot band used by DALDARA 22.
FormulaData DD =  REF( (MA(((H+L+C)/3),3) ),1);   DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
// DD1 lags DD by one more bar, so DD minus DD1 gives the bar-to-bar step of the short average.
FormulaData DD1 = REF( DD, 1); DD1.Name = "DD1";  DD1.SetAttrs("Width2,ColorDarkGreen");
// WD is the 15-bar version of the same shifted typical-price average. It is plotted and returned,
// but no colouring mode reads it.
FormulaData WD =  REF( (MA(((H+L+C)/3),15) ),1);  WD.Name = "WD";  WD.SetAttrs("Width3,ColorRed");
FormulaData PLmx = MAX(DD,DD1);  PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1);  PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// Shades between DD and DD1 with one brush while DD is above DD1 and another while it is below.
// Equal values leave no shading, like the cloud fills.
FormulaData FillGrPL = FILLRGN((DD > DD1), DD, DD1); FillGrPL.SetAttrs("Brush#5000FF00");
FormulaData FillRePL = FILLRGN((DD < DD1), DD, DD1); FillRePL.SetAttrs("Brush#80008000");






// Filter Bk smooths (OPEN+CLOSE)/2 with length 5k, so B1 uses 5, B10 uses 50 and B20 uses 100.
FormulaData B1 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 5 ); B1.Name = "B1";
FormulaData B2 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 10 ); B2.Name = "B2";
FormulaData B3 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 15 ); B3.Name = "B3";
FormulaData B4 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 20 ); B4.Name = "B4";
FormulaData B5 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 25 ); B5.Name = "B5";
FormulaData B6 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 30 ); B6.Name = "B6";
FormulaData B7 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 35 ); B7.Name = "B7";
FormulaData B8 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 40 ); B8.Name = "B8";
FormulaData B9 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 45 ); B9.Name = "B9";
FormulaData B10 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 50 ); B10.Name = "B10";
FormulaData B11 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 55 ); B11.Name = "B11";
FormulaData B12 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 60 ); B12.Name = "B12";
FormulaData B13 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 65 ); B13.Name = "B13";
FormulaData B14 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 70 ); B14.Name = "B14";
FormulaData B15 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 75 ); B15.Name = "B15";
FormulaData B16 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 80 ); B16.Name = "B16";
FormulaData B17 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 85 ); B17.Name = "B17";
FormulaData B18 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 90 ); B18.Name = "B18";
FormulaData B19 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 95 ); B19.Name = "B19";
FormulaData B20 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2 , 100 ); B20.Name = "B20";
// Each Dk/Ek pair compares LRC of the close to Bk at the same length (5k). On a bar where the two
// are equal, both Dk and Ek are false.
FormulaData D1 = LRC(C,5) > B1; D1.Name = "D1";
FormulaData E1 = LRC(C,5) < B1; E1.Name = "E1";
FormulaData D2 = LRC(C,10) > B2; D2.Name = "D2";
FormulaData E2 = LRC(C,10) < B2; E2.Name = "E2";
FormulaData D3 = LRC(C,15) > B3; D3.Name = "D3";
FormulaData E3 = LRC(C,15) < B3; E3.Name = "E3";
FormulaData D4 = LRC(C,20) > B4; D4.Name = "D4";
FormulaData E4 = LRC(C,20) < B4; E4.Name = "E4";
FormulaData D5 = LRC(C,25) > B5; D5.Name = "D5";
FormulaData E5 = LRC(C,25) < B5; E5.Name = "E5";
FormulaData D6 = LRC(C,30) > B6; D6.Name = "D6";
FormulaData E6 = LRC(C,30) < B6; E6.Name = "E6";
FormulaData D7 = LRC(C,35) > B7; D7.Name = "D7";
FormulaData E7 = LRC(C,35) < B7; E7.Name = "E7";
FormulaData D8 = LRC(C,40) > B8; D8.Name = "D8";
FormulaData E8 = LRC(C,40) < B8; E8.Name = "E8";
FormulaData D9 = LRC(C,45) > B9; D9.Name = "D9";
FormulaData E9 = LRC(C,45) < B9; E9.Name = "E9";
FormulaData D10 = LRC(C,50) > B10; D10.Name = "D10";
FormulaData E10 = LRC(C,50) < B10; E10.Name = "E10";
FormulaData D11 = LRC(C,55) > B11; D11.Name = "D11";
FormulaData E11 = LRC(C,55) < B11; E11.Name = "E11";
FormulaData D12 = LRC(C,60) > B12; D12.Name = "D12";
FormulaData E12 = LRC(C,60) < B12; E12.Name = "E12";
FormulaData D13 = LRC(C,65) > B13; D13.Name = "D13";
FormulaData E13 = LRC(C,65) < B13; E13.Name = "E13";
FormulaData D14 = LRC(C,70) > B14; D14.Name = "D14";
FormulaData E14 = LRC(C,70) < B14; E14.Name = "E14";
FormulaData D15 = LRC(C,75) > B15; D15.Name = "D15";
FormulaData E15 = LRC(C,75) < B15; E15.Name = "E15";
FormulaData D16 = LRC(C,80) > B16; D16.Name = "D16";
FormulaData E16 = LRC(C,80) < B16; E16.Name = "E16";
FormulaData D17 = LRC(C,85) > B17; D17.Name = "D17";
FormulaData E17 = LRC(C,85) < B17; E17.Name = "E17";
FormulaData D18 = LRC(C,90) > B18; D18.Name = "D18";
FormulaData E18 = LRC(C,90) < B18; E18.Name = "E18";
FormulaData D19 = LRC(C,95) > B19; D19.Name = "D19";
FormulaData E19 = LRC(C,95) < B19; E19.Name = "E19";
FormulaData D20 = LRC(C,100) > B20; D20.Name = "D20";
FormulaData E20 = LRC(C,100) < B20; E20.Name = "E20";

// Ak is 1 only when BARSSINCE of Dk is strictly smaller than BARSSINCE of Ek. Equal counts give 0,
// so ties fall to the down side.
FormulaData A1 = IF( BARSSINCE(D1) < BARSSINCE(E1) , 1, 0 ); A1.Name = "A1";
FormulaData A2 = IF( BARSSINCE(D2) < BARSSINCE(E2) , 1, 0 ); A2.Name = "A2";
FormulaData A3 = IF( BARSSINCE(D3) < BARSSINCE(E3) , 1, 0 ); A3.Name = "A3";
FormulaData A4 = IF( BARSSINCE(D4) < BARSSINCE(E4) , 1, 0 ); A4.Name = "A4";
FormulaData A5 = IF( BARSSINCE(D5) < BARSSINCE(E5) , 1, 0 ); A5.Name = "A5";
FormulaData A6 = IF( BARSSINCE(D6) < BARSSINCE(E6) , 1, 0 ); A6.Name = "A6";
FormulaData A7 = IF( BARSSINCE(D7) < BARSSINCE(E7) , 1, 0 ); A7.Name = "A7";
FormulaData A8 = IF( BARSSINCE(D8) < BARSSINCE(E8) , 1, 0 ); A8.Name = "A8";
FormulaData A9 = IF( BARSSINCE(D9) < BARSSINCE(E9) , 1, 0 ); A9.Name = "A9";
FormulaData A10 = IF( BARSSINCE(D10) < BARSSINCE(E10) , 1, 0 ); A10.Name = "A10";
FormulaData A11 = IF( BARSSINCE(D11) < BARSSINCE(E11) , 1, 0 ); A11.Name = "A11";
FormulaData A12 = IF( BARSSINCE(D12) < BARSSINCE(E12) , 1, 0 ); A12.Name = "A12";
FormulaData A13 = IF( BARSSINCE(D13) < BARSSINCE(E13) , 1, 0 ); A13.Name = "A13";
FormulaData A14 = IF( BARSSINCE(D14) < BARSSINCE(E14) , 1, 0 ); A14.Name = "A14";
FormulaData A15 = IF( BARSSINCE(D15) < BARSSINCE(E15) , 1, 0 ); A15.Name = "A15";
FormulaData A16 = IF( BARSSINCE(D16) < BARSSINCE(E16) , 1, 0 ); A16.Name = "A16";
FormulaData A17 = IF( BARSSINCE(D17) < BARSSINCE(E17) , 1, 0 ); A17.Name = "A17";
FormulaData A18 = IF( BARSSINCE(D18) < BARSSINCE(E18) , 1, 0 ); A18.Name = "A18";
FormulaData A19 = IF( BARSSINCE(D19) < BARSSINCE(E19) , 1, 0 ); A19.Name = "A19";
FormulaData A20 = IF( BARSSINCE(D20) < BARSSINCE(E20) , 1, 0 ); A20.Name = "A20";





// Total counts how many of the twenty lengths currently favour the up side, so it ranges from 0 to
// 20. DALDARA 1 colours bars by whether this count dropped versus the prior bar, not by its level.
FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA = MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

// Closeup and CloseDn are exact complements, with an unchanged close counting as up. This split
// decides hollow (white brush) versus filled bars in every DALDARA mode.
FormulaData Closeup = ( CLOSE >= (REF(CLOSE,1)) ); Closeup.Name = "Closeup";
FormulaData CloseDn = ( CLOSE <   (REF(CLOSE,1)) ); CloseDn.Name = "CloseDn";


// Each bar is drawn in one colour only. For DALDARA 1 the test is whether Total fell from the prior
// bar; for DALDARA 2 to 21 it is whether A(DALDARA-1) is 0, so DALDARA 2 reads the 5-length pair and DALDARA 21
// reads the 100-length pair. AA1 covers bearish bars with an up close (hollow dark red), and AA2
// to AA4 cover the other three bearish/bullish and up/down combinations. Any DALDARA outside 1 to 21,
// including 0, yields NaN here, so no bar is drawn by AA1 to AA4.
FormulaData AA1 = IF( ( DALDARA == 1  ) & Total <  ( REF( Total,1) ) & Closeup, STOCK,  IF( ( DALDARA == 2  ) & A1 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 3  ) & A2 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 4  ) & A3 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 5  ) & A4 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 6  ) & A5 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 7  ) & A6 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 8  ) & A7 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 9  ) & A8 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 10  ) & A9 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 11  ) & A10 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 12  ) & A11 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 13  ) & A12 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 14  ) & A13 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 15  ) & A14 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 16  ) & A15 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 17  ) & A16 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 18  ) & A17 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 19  ) & A18 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 20  ) & A19 ==  0 & Closeup, STOCK,  IF( ( DALDARA == 21  ) & A20 ==  0 & Closeup, STOCK,  Double.NaN ))))))))))))))))))))); AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	// Within modes 1 to 21, these four series split every bar by the mode's up/down test and by
	// the close direction. For each bar at most one of them holds STOCK, and the others are NaN.
	FormulaData AA2 = IF( ( DALDARA == 1  ) & Total <  ( REF( Total,1) ) & CloseDn, STOCK,  IF( ( DALDARA == 2  ) & A1 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 3  ) & A2 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 4  ) & A3 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 5  ) & A4 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 6  ) & A5 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 7  ) & A6 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 8  ) & A7 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 9  ) & A8 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 10  ) & A9 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 11  ) & A10 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 12  ) & A11 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 13  ) & A12 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 14  ) & A13 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 15  ) & A14 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 16  ) & A15 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 17  ) & A16 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 18  ) & A17 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 19  ) & A18 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 20  ) & A19 ==  0 & CloseDn, STOCK,  IF( ( DALDARA == 21  ) & A20 ==  0 & CloseDn, STOCK,  Double.NaN ))))))))))))))))))))); AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Worked case for DALDARA 1: Total was 12 on the prior bar. If it is 12 or more now, the bar goes
// to AA3 or AA4 (blue). If it is 11 now, the bar goes to AA1 or AA2 (dark red).
FormulaData AA3 = IF( ( DALDARA == 1  ) & Total >=  ( REF( Total,1) ) & Closeup, STOCK,  IF( ( DALDARA == 2  ) & A1 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 3  ) & A2 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 4  ) & A3 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 5  ) & A4 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 6  ) & A5 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 7  ) & A6 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 8  ) & A7 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 9  ) & A8 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 10  ) & A9 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 11  ) & A10 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 12  ) & A11 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 13  ) & A12 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 14  ) & A13 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 15  ) & A14 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 16  ) & A15 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 17  ) & A16 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 18  ) & A17 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 19  ) & A18 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 20  ) & A19 ==  1 & Closeup, STOCK,  IF( ( DALDARA == 21  ) & A20 ==  1 & Closeup, STOCK,  Double.NaN ))))))))))))))))))))); AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Worked case for DALDARA 5: the test reads A4, built from the length-20 pair D4/E4. With A4 equal
// to 1 and a close below the prior close, only AA4 returns STOCK, a filled blue bar.
FormulaData AA4 = IF( ( DALDARA == 1  ) & Total >=  ( REF( Total,1) ) & CloseDn, STOCK,  IF( ( DALDARA == 2  ) & A1 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 3  ) & A2 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 4  ) & A3 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 5  ) & A4 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 6  ) & A5 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 7  ) & A6 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 8  ) & A7 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 9  ) & A8 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 10  ) & A9 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 11  ) & A10 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 12  ) & A11 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 13  ) & A12 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 14  ) & A13 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 15  ) & A14 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 16  ) & A15 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 17  ) & A16 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 18  ) & A17 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 19  ) & A18 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 20  ) & A19 ==  1 & CloseDn, STOCK,  IF( ( DALDARA == 21  ) & A20 ==  1 & CloseDn, STOCK,  Double.NaN ))))))))))))))))))))); AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 colours against the DD/DD1 pair. A close below both lines is red, a close at or above
// both is blue, and a close between them (or on PLmn) is gold. When DD equals DD1, the blue or red
// tests still cover every close, because PLmn equals PLmx and the gold test cannot pass.
FormulaData AA5 = IF( ( DALDARA == 22  ) & (CLOSE < PLmn ) & Closeup, STOCK, Double.NaN ); AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// A DALDARA that is not a whole number passes none of the equality tests in any of the sixteen
// colouring series, so every bar is NaN in all of them.
FormulaData AA6 = IF( ( DALDARA == 22  ) & (CLOSE < PLmn ) & CloseDn, STOCK, Double.NaN ); AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// The blue tests use >= against PLmx, so a close exactly on the upper line counts as blue and not
// gold.
FormulaData AA7 = IF( ( DALDARA == 22  ) & (CLOSE  >= PLmx ) & Closeup, STOCK, Double.NaN ); AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF( ( DALDARA == 22  ) & (CLOSE  >= PLmx ) & CloseDn, STOCK, Double.NaN ); AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA9 = IF( ( DALDARA == 22  ) & (CLOSE  >= PLmn ) & (CLOSE < PLmx )  & Closeup, STOCK, Double.NaN ); AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF( ( DALDARA == 22  ) & (CLOSE >= PLmn ) & (CLOSE < PLmx )  & CloseDn, STOCK, Double.NaN ); AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same three-zone colouring as DALDARA 22, but uses the Tenkan/Kijun envelope
// (MnTK, MxTK) instead of the pivot pair.
FormulaData AA11 = IF( ( DALDARA == 23  ) & (CLOSE < MnTK ) & Closeup, STOCK, Double.NaN ); AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF( ( DALDARA == 23  ) & (CLOSE < MnTK ) & CloseDn, STOCK, Double.NaN ); AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13 = IF( ( DALDARA == 23  ) & (CLOSE  >= MxTK ) & Closeup, STOCK, Double.NaN ); AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF( ( DALDARA == 23  ) & (CLOSE  >= MxTK ) & CloseDn, STOCK, Double.NaN ); AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Worked case: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A close of 104 is gold, 105 is
// blue and 102 is red.
FormulaData AA15 = IF( ( DALDARA == 23  ) & (CLOSE  >= MnTK ) & (CLOSE < MxTK )  & Closeup, STOCK, Double.NaN ); AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF( ( DALDARA == 23  ) & (CLOSE >= MnTK ) & (CLOSE < MxTK )  & CloseDn, STOCK, Double.NaN ); AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	     // Hides the text labels of all sixteen colouring series, the same way as the band and
	     // cloud lines.
	     SETTEXTVISIBLE(AA1,false);  SETTEXTVISIBLE(AA2,false);  SETTEXTVISIBLE(AA3,false);  SETTEXTVISIBLE(AA4,false);  SETTEXTVISIBLE(AA5,false);  SETTEXTVISIBLE(AA6,false);  SETTEXTVISIBLE(AA7,false);  SETTEXTVISIBLE(AA8,false);  SETTEXTVISIBLE(AA9,false);  SETTEXTVISIBLE(AA10,false);  SETTEXTVISIBLE(AA11,false);  SETTEXTVISIBLE(AA12,false);  SETTEXTVISIBLE(AA13,false);  SETTEXTVISIBLE(AA14,false);  SETTEXTVISIBLE(AA15,false);  SETTEXTVISIBLE(AA16,false);

			
			// The package holds 41 series: nine band lines, five cloud lines, six cloud fills, DD,
			// DD1, WD, two pivot fills and AA1 to AA16. Series not listed here, such as Base, TR,
			// B1 to B20, the flags and Total, are not part of the package.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,   Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillChSSB, FillOrSSB, FillGrSB, FillPiSB, FillTurTK, FillVioTK, DD, DD1, WD, FillGrPL, FillRePL, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

		}

		
		
		
		
		


		//Long name of the study
		public override string LongName {
			// The long name is fixed text and does not depend on the class name or on any
			// parameter.
			get { return "Clouds"; }
		}
		
		
		//Short description
		public override string Description {
			get { return ""; }
		}

	}
}
