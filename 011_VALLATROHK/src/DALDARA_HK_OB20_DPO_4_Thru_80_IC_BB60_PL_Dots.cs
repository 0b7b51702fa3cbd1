/*
 * Computes a chart overlay from high, low and close: a lagged mid-line with two pairs of
 * standard-deviation bands, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded
 * regions, short pivot lines from a 3-bar average, and colored bar markers. Run builds each series
 * from the data provider in dependency order. Twenty detrended-close tests become 0/1 flags,
 * counted into Total for marker modes 1 to 21. Modes 22 and 23 instead compare the close with the
 * pivot lines or with Tenkan and Kijun, and DALDARA chooses the mode.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula registered under the HK category; the constructor declares its parameters and Run
    /// turns one data provider into the returned package of lines, fills and marker series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DPO_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
       
    /// <summary>
    /// Window length for MID and for the STDP of the close that sets every band width.
    /// </summary>
    public double BBN;
	/// <summary>
	/// Inner band multiplier, applied to HL and LL.
	/// </summary>
	public double P1;
	/// <summary>
	/// Outer band multiplier, applied to HL2 and LL2.
	/// </summary>
	public double P2;
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	/// <summary>
	/// Compared with exactly 0: zero leaves Chikou at NaN, and any other value plots it.
	/// </summary>
	public double CHIKOU_PLT;

	/// <summary>
	/// Matched by exact equality against whole numbers, so a fractional value such as 2.5 selects
	/// no mode and every marker series stays NaN.
	/// </summary>
	public double DALDARA;

	/// <summary>
	/// Each parameter is registered with its name, default, minimum and maximum, so BBN defaults to
	/// 60 within 10 to 100 and DALDARA to 2 within 0 to 23.
	/// </summary>
	public DALDARA_HK_OB20_DPO_4_Thru_80_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Real);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Real);
			// The P2 range of 1.8 to 4 overlaps the P1 range of .8 to 3, so a setting such as
			// P1=3, P2=2 puts the outer band pair inside the inner one.
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Real);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Real);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Real);
			// Ranges from 0 to 1, but Run only tests this value against 0.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Real);
			// DALDARA picks the bar-marker mode: 1 compares Total with the previous bar, 2 to 21 use
			// one detrended check each, 22 uses the short pivot lines and 23 uses Tenkan and
			// Kijun. Other values leave every marker series at NaN.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Real);
		}

/// <summary>
/// Each local series uses only series declared above it, so a definition cannot be moved below its
/// first use.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Stored before any series is built, since H, L, C and CLOSE below are read through the formula's
// data provider.
DataProvider = DP;


// Averages the typical price (H+L+C)/3 over BBN bars and shifts it back one bar, so with BBN=60
// the value at a bar covers the 60 bars before it and excludes the bar itself.
FormulaData MID= REF(MA( (H+L+C)/3,BBN ) ,1 );
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");


// With MID=100, STDP=2 and P1=1, HL is 102 and LL is 98; with P2=2, HL2 and LL2 are 104 and 96.
FormulaData HL= MID + P1 * STDP( CLOSE,BBN );
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");


FormulaData LL= MID - P1 * STDP( CLOSE,BBN );
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");


FormulaData HL2= MID + P2 * STDP( CLOSE,BBN );
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");


FormulaData LL2= MID - P2 * STDP( CLOSE,BBN );
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");


// Text display is switched off for each of the five band lines.
SETTEXTVISIBLE( MID,false );
SETTEXTVISIBLE( HL,false );
SETTEXTVISIBLE( LL,false );
SETTEXTVISIBLE( HL2,false );
SETTEXTVISIBLE( LL2,false );


// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110 and a low of
// 90 give 100.
FormulaData Tenkan= (HHV( H,TENKANPERIOD ) + LLV( L,TENKANPERIOD ))/2;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");


// Same midpoint rule as Tenkan, taken over the longer KIJUNPERIOD window (26 by default).
FormulaData Kijun= (HHV( H,KIJUNPERIOD ) + LLV( L,KIJUNPERIOD ))/2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");


// The shift is negative, which is the opposite direction from every other REF here, and
// CHIKOU_PLT==0 leaves the whole series NaN.
FormulaData Chikou= IF( CHIKOU_PLT==0 , NaN , REF( C,-KIJUNPERIOD ));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");


// Lower and upper of Tenkan and Kijun; mode 23 and the two cloud-relative fills read these.
FormulaData MnTK= MIN(Tenkan,Kijun );
MnTK.Name = "MnTK";


FormulaData MxTK= MAX(Tenkan,Kijun );
MxTK.Name = "MxTK";


FormulaData BLTK= (Tenkan>=Kijun );
BLTK.Name = "BLTK";


FormulaData BRTK= (Tenkan<Kijun );
BRTK.Name = "BRTK";


// Tenkan and Kijun averaged, then shifted by KIJUNPERIOD bars like SenkouB.
FormulaData SenkouA= REF( ( Tenkan+Kijun )/2,KIJUNPERIOD );
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");


// Range midpoint over twice the Kijun window (52 bars by default), shifted by KIJUNPERIOD bars.
FormulaData SenkouB= REF( ( HHV( H,2*KIJUNPERIOD ) + LLV( L,2*KIJUNPERIOD ))/2,KIJUNPERIOD );
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");


// Bottom and top of the band between SenkouA and SenkouB.
FormulaData MnSAB= MIN(SenkouA,SenkouB );
MnSAB.Name = "MnSAB";


FormulaData MxSAB= MAX(SenkouA,SenkouB );
MxSAB.Name = "MxSAB";


FormulaData BLSAB= (SenkouA>=SenkouB );
BLSAB.Name = "BLSAB";


FormulaData BRSAB= (SenkouA<SenkouB );
BRSAB.Name = "BRSAB";


// Shades from the top of the Senkou band up to the lower Tenkan/Kijun line, only where both Tenkan
// and Kijun are above the band.
FormulaData FillGreen= FILLRGN(MnTK>MxSAB,MnTK,MxSAB );
FillGreen.SetAttrs("Brush#307FFF00");


// Shades from the upper Tenkan/Kijun line up to the bottom of the Senkou band, only where both
// lines are below the band.
FormulaData FillTan= FILLRGN(MxTK<MnSAB,MxTK,MnSAB );
FillTan.SetAttrs("Brush#30F4A460");


// This fill and the next use strict comparisons, so a bar where SenkouA equals SenkouB is shaded
// by neither.
FormulaData FillDark= FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB );
FillDark.SetAttrs("Brush#300000FF");


FormulaData FillLight= FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB );
FillLight.SetAttrs("Brush#30FF0000");


// Shades between Tenkan and Kijun, with one brush where Tenkan is higher and another where Kijun
// is higher.
FormulaData FillClasi= FILLRGN(Tenkan>Kijun,Tenkan,Kijun );
FillClasi.SetAttrs("Brush#3500FFFF");


FormulaData FillNew= FILLRGN(Kijun>Tenkan,Tenkan,Kijun );
FillNew.SetAttrs("Brush#30FF00FF");



SETTEXTVISIBLE( Tenkan,false );
SETTEXTVISIBLE( Kijun,false );
SETTEXTVISIBLE( Chikou,false );
SETTEXTVISIBLE( SenkouA,false );
SETTEXTVISIBLE( SenkouB,false );


// Three-bar typical-price average, shifted back one bar like MID.
FormulaData DD= REF( MA( (H+L+C)/3,3 ),1 );
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");


// DD one more bar back, so DD and DD1 form the short pivot pair compared in mode 22.
FormulaData DD1= REF( DD,1 );
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");


// A 15-bar typical-price average with the same one-bar lag.
FormulaData WD= REF( MA( (H+L+C)/3,15 ),1 );
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");


// With DD=101 and DD1=99, PLmx is 101 and PLmn is 99; when DD equals DD1 both are the same value.
FormulaData PLmx= MAX(DD,DD1 );
PLmx.Name = "PLmx";


FormulaData PLmn= MIN(DD,DD1 );
PLmn.Name = "PLmn";


SETTEXTVISIBLE( DD,false );
SETTEXTVISIBLE( DD1,false );
SETTEXTVISIBLE( WD,false );


// Shades between DD and DD1 in one brush while DD is above DD1 and in the other while it is below.
FormulaData FillOPL= FILLRGN(DD>DD1,DD,DD1 );
FillOPL.SetAttrs("Brush#5000FF00");


FormulaData FillRPL= FILLRGN(DD<DD1,DD,DD1 );
FillRPL.SetAttrs("Brush#80008000");


// Each DPOk takes the close minus a 4k-bar close average shifted back 2k+1 bars; here k=1 gives a
// 4-bar average from three bars back.
FormulaData DPO1= C - REF( MA( CLOSE,4 ),3 );
DPO1.Name = "DPO1";


FormulaData DPO2= C - REF( MA( CLOSE,8 ),5 );
DPO2.Name = "DPO2";


FormulaData DPO3= C - REF( MA( CLOSE,12 ),7 );
DPO3.Name = "DPO3";


FormulaData DPO4= C - REF( MA( CLOSE,16 ),9 );
DPO4.Name = "DPO4";


FormulaData DPO5= C - REF( MA( CLOSE,20 ),11 );
DPO5.Name = "DPO5";


FormulaData DPO6= C - REF( MA( CLOSE,24 ),13 );
DPO6.Name = "DPO6";


FormulaData DPO7= C - REF( MA( CLOSE,28 ),15 );
DPO7.Name = "DPO7";


FormulaData DPO8= C - REF( MA( CLOSE,32 ),17 );
DPO8.Name = "DPO8";


FormulaData DPO9= C - REF( MA( CLOSE,36 ),19 );
DPO9.Name = "DPO9";


FormulaData DPO10= C - REF( MA( CLOSE,40 ),21 );
DPO10.Name = "DPO10";


FormulaData DPO11= C - REF( MA( CLOSE,44 ),23 );
DPO11.Name = "DPO11";


FormulaData DPO12= C - REF( MA( CLOSE,48 ),25 );
DPO12.Name = "DPO12";


FormulaData DPO13= C - REF( MA( CLOSE,52 ),27 );
DPO13.Name = "DPO13";


FormulaData DPO14= C - REF( MA( CLOSE,56 ),29 );
DPO14.Name = "DPO14";


FormulaData DPO15= C - REF( MA( CLOSE,60 ),31 );
DPO15.Name = "DPO15";


FormulaData DPO16= C - REF( MA( CLOSE,64 ),33 );
DPO16.Name = "DPO16";


FormulaData DPO17= C - REF( MA( CLOSE,68 ),35 );
DPO17.Name = "DPO17";


FormulaData DPO18= C - REF( MA( CLOSE,72 ),37 );
DPO18.Name = "DPO18";


FormulaData DPO19= C - REF( MA( CLOSE,76 ),39 );
DPO19.Name = "DPO19";


// The longest test, k=20: an 80-bar average shifted back 41 bars.
FormulaData DPO20= C - REF( MA( CLOSE,80 ),41 );
DPO20.Name = "DPO20";


// Each flag Ak is 1 when DPOk is zero or above and 0 otherwise.
FormulaData A1= IF((DPO1 >= 0 ) ,1, 0) ;
A1.Name = "A1";


FormulaData A2= IF((DPO2 >= 0 ) ,1, 0) ;
A2.Name = "A2";


FormulaData A3= IF((DPO3 >= 0 ) ,1, 0) ;
A3.Name = "A3";


FormulaData A4= IF((DPO4 >= 0 ) ,1, 0) ;
A4.Name = "A4";


FormulaData A5= IF((DPO5 >= 0 ) ,1, 0) ;
A5.Name = "A5";


FormulaData A6= IF((DPO6 >= 0 ) ,1, 0) ;
A6.Name = "A6";


FormulaData A7= IF((DPO7 >= 0 ) ,1, 0) ;
A7.Name = "A7";


FormulaData A8= IF((DPO8 >= 0 ) ,1, 0) ;
A8.Name = "A8";


FormulaData A9= IF((DPO9 >= 0 ) ,1, 0) ;
A9.Name = "A9";


FormulaData A10= IF((DPO10 >= 0 ) ,1, 0) ;
A10.Name = "A10";


FormulaData A11= IF((DPO11 >= 0 ) ,1, 0) ;
A11.Name = "A11";


FormulaData A12= IF((DPO12 >= 0 ) ,1, 0) ;
A12.Name = "A12";


FormulaData A13= IF((DPO13 >= 0 ) ,1, 0) ;
A13.Name = "A13";


FormulaData A14= IF((DPO14 >= 0 ) ,1, 0) ;
A14.Name = "A14";


FormulaData A15= IF((DPO15 >= 0 ) ,1, 0) ;
A15.Name = "A15";


FormulaData A16= IF((DPO16 >= 0 ) ,1, 0) ;
A16.Name = "A16";


FormulaData A17= IF((DPO17 >= 0 ) ,1, 0) ;
A17.Name = "A17";


FormulaData A18= IF((DPO18 >= 0 ) ,1, 0) ;
A18.Name = "A18";


FormulaData A19= IF((DPO19 >= 0 ) ,1, 0) ;
A19.Name = "A19";


FormulaData A20= IF((DPO20 >= 0 ) ,1, 0) ;
A20.Name = "A20";


// Counts how many of the twenty detrended tests are non-negative, from 0 to 20; mode 1 compares it
// with the previous bar.
FormulaData Total= A1+ A2+ A3+ A4+ A5+ A6+ A7+ A8+ A9+ A10+ A11+ A12+ A13+ A14+ A15+ A16+ A17+ A18+ A19+ A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");


// Five-bar average of Total.
FormulaData TotalA= MA( Total,5 );
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");


// A close equal to the previous close counts as up, and CloseDn is the strict complement.
FormulaData Closeup= CLOSE >= REF( CLOSE,1 );
Closeup.Name = "Closeup";


FormulaData CloseDn= CLOSE < REF( CLOSE,1 );
CloseDn.Name = "CloseDn";


// In modes 2 to 21, mode n reads flag A(n-1). Only one branch of the chain can match for a given
// DALDARA, so the order of the branches does not matter. Up bars get a hollow dark-red marker when the
// check fails.
FormulaData AA1= IF((DALDARA==1) &  Total < REF( Total,1 ) &  Closeup , STOCK,  IF((DALDARA==2) &  A1==0 &  Closeup , STOCK,  IF((DALDARA==3) &  A2==0 &  Closeup , STOCK,  IF((DALDARA==4) &  A3==0 &  Closeup , STOCK,  IF((DALDARA==5) &  A4==0 &  Closeup , STOCK,  IF((DALDARA==6) &  A5==0 &  Closeup , STOCK,  IF((DALDARA==7) &  A6==0 &  Closeup , STOCK,  IF((DALDARA==8) &  A7==0 &  Closeup , STOCK,  IF((DALDARA==9) &  A8==0 &  Closeup , STOCK,  IF((DALDARA==10) &  A9==0 &  Closeup , STOCK,  IF((DALDARA==11) &  A10==0 &  Closeup , STOCK,  IF((DALDARA==12) &  A11==0 &  Closeup , STOCK,  IF((DALDARA==13) &  A12==0 &  Closeup , STOCK,  IF((DALDARA==14) &  A13==0 &  Closeup , STOCK,  IF((DALDARA==15) &  A14==0 &  Closeup , STOCK,  IF((DALDARA==16) &  A15==0 &  Closeup , STOCK,  IF((DALDARA==17) &  A16==0 &  Closeup , STOCK,  IF((DALDARA==18) &  A17==0 &  Closeup , STOCK,  IF((DALDARA==19) &  A18==0 &  Closeup , STOCK,  IF((DALDARA==20) &  A19==0 &  Closeup , STOCK,  IF((DALDARA==21) &  A20==0 &  Closeup , STOCK, NaN)))))))))))))))))))));
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


// Same mode chain as AA1, but for down bars, filled dark red.
FormulaData AA2= IF((DALDARA==1) &  Total < REF( Total,1 ) &  CloseDn , STOCK,  IF((DALDARA==2) &  A1==0 &  CloseDn , STOCK,  IF((DALDARA==3) &  A2==0 &  CloseDn , STOCK,  IF((DALDARA==4) &  A3==0 &  CloseDn , STOCK,  IF((DALDARA==5) &  A4==0 &  CloseDn , STOCK,  IF((DALDARA==6) &  A5==0 &  CloseDn , STOCK,  IF((DALDARA==7) &  A6==0 &  CloseDn , STOCK,  IF((DALDARA==8) &  A7==0 &  CloseDn , STOCK,  IF((DALDARA==9) &  A8==0 &  CloseDn , STOCK,  IF((DALDARA==10) &  A9==0 &  CloseDn , STOCK,  IF((DALDARA==11) &  A10==0 &  CloseDn , STOCK,  IF((DALDARA==12) &  A11==0 &  CloseDn , STOCK,  IF((DALDARA==13) &  A12==0 &  CloseDn , STOCK,  IF((DALDARA==14) &  A13==0 &  CloseDn , STOCK,  IF((DALDARA==15) &  A14==0 &  CloseDn , STOCK,  IF((DALDARA==16) &  A15==0 &  CloseDn , STOCK,  IF((DALDARA==17) &  A16==0 &  CloseDn , STOCK,  IF((DALDARA==18) &  A17==0 &  CloseDn , STOCK,  IF((DALDARA==19) &  A18==0 &  CloseDn , STOCK,  IF((DALDARA==20) &  A19==0 &  CloseDn , STOCK,  IF((DALDARA==21) &  A20==0 &  CloseDn , STOCK, NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


// Mirrors AA1 with the check passed: in mode 1, Total not below the previous bar, and in modes 2
// to 21, flag A(n-1) equal to 1.
FormulaData AA3= IF((DALDARA==1) &  Total >= REF( Total,1 ) &  Closeup , STOCK,  IF((DALDARA==2) &  A1==1 &  Closeup , STOCK,  IF((DALDARA==3) &  A2==1 &  Closeup , STOCK,  IF((DALDARA==4) &  A3==1 &  Closeup , STOCK,  IF((DALDARA==5) &  A4==1 &  Closeup , STOCK,  IF((DALDARA==6) &  A5==1 &  Closeup , STOCK,  IF((DALDARA==7) &  A6==1 &  Closeup , STOCK,  IF((DALDARA==8) &  A7==1 &  Closeup , STOCK,  IF((DALDARA==9) &  A8==1 &  Closeup , STOCK,  IF((DALDARA==10) &  A9==1 &  Closeup , STOCK,  IF((DALDARA==11) &  A10==1 &  Closeup , STOCK,  IF((DALDARA==12) &  A11==1 &  Closeup , STOCK,  IF((DALDARA==13) &  A12==1 &  Closeup , STOCK,  IF((DALDARA==14) &  A13==1 &  Closeup , STOCK,  IF((DALDARA==15) &  A14==1 &  Closeup , STOCK,  IF((DALDARA==16) &  A15==1 &  Closeup , STOCK,  IF((DALDARA==17) &  A16==1 &  Closeup , STOCK,  IF((DALDARA==18) &  A17==1 &  Closeup , STOCK,  IF((DALDARA==19) &  A18==1 &  Closeup , STOCK,  IF((DALDARA==20) &  A19==1 &  Closeup , STOCK,  IF((DALDARA==21) &  A20==1 &  Closeup , STOCK, NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


// Passed check on a down bar, filled blue; together AA1 to AA4 give every bar in modes 1 to 21 at
// most one marker.
FormulaData AA4= IF((DALDARA==1) &  Total >= REF( Total,1 ) &  CloseDn , STOCK,  IF((DALDARA==2) &  A1==1 &  CloseDn , STOCK,  IF((DALDARA==3) &  A2==1 &  CloseDn , STOCK,  IF((DALDARA==4) &  A3==1 &  CloseDn , STOCK,  IF((DALDARA==5) &  A4==1 &  CloseDn , STOCK,  IF((DALDARA==6) &  A5==1 &  CloseDn , STOCK,  IF((DALDARA==7) &  A6==1 &  CloseDn , STOCK,  IF((DALDARA==8) &  A7==1 &  CloseDn , STOCK,  IF((DALDARA==9) &  A8==1 &  CloseDn , STOCK,  IF((DALDARA==10) &  A9==1 &  CloseDn , STOCK,  IF((DALDARA==11) &  A10==1 &  CloseDn , STOCK,  IF((DALDARA==12) &  A11==1 &  CloseDn , STOCK,  IF((DALDARA==13) &  A12==1 &  CloseDn , STOCK,  IF((DALDARA==14) &  A13==1 &  CloseDn , STOCK,  IF((DALDARA==15) &  A14==1 &  CloseDn , STOCK,  IF((DALDARA==16) &  A15==1 &  CloseDn , STOCK,  IF((DALDARA==17) &  A16==1 &  CloseDn , STOCK,  IF((DALDARA==18) &  A17==1 &  CloseDn , STOCK,  IF((DALDARA==19) &  A18==1 &  CloseDn , STOCK,  IF((DALDARA==20) &  A19==1 &  CloseDn , STOCK,  IF((DALDARA==21) &  A20==1 &  CloseDn , STOCK, NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


// Mode 22 splits the close into three zones: below PLmn red, from PLmn up to but not including
// PLmx gold, and at or above PLmx blue. With PLmn 99 and PLmx 101, closes of 98.5, 100 and 101
// fall in those zones in that order.
FormulaData AA5= IF((DALDARA==22) & CLOSE < PLmn &  Closeup , STOCK,  NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


FormulaData AA6= IF((DALDARA==22) & CLOSE < PLmn &  CloseDn , STOCK,  NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


// A close exactly on PLmx counts as blue; if PLmn equals PLmx the gold zone is empty.
FormulaData AA7= IF((DALDARA==22) & CLOSE >= PLmx &  Closeup , STOCK,  NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


FormulaData AA8= IF((DALDARA==22) & CLOSE >= PLmx &  CloseDn , STOCK,  NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


// A close exactly on PLmn, below PLmx, is gold.
FormulaData AA9= IF((DALDARA==22) & CLOSE >= PLmn &  CLOSE < PLmx &  Closeup , STOCK,  NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


FormulaData AA10= IF((DALDARA==22) & CLOSE >= PLmn &  CLOSE < PLmx &  CloseDn , STOCK,  NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Mode 23 applies the same three-zone split as mode 22, using MnTK and MxTK in place of PLmn and
// PLmx.
FormulaData AA11= IF((DALDARA==23) & CLOSE < MnTK &  Closeup , STOCK,  NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


FormulaData AA12= IF((DALDARA==23) & CLOSE < MnTK &  CloseDn , STOCK,  NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


FormulaData AA13= IF((DALDARA==23) & CLOSE >= MxTK &  Closeup , STOCK,  NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


FormulaData AA14= IF((DALDARA==23) & CLOSE >= MxTK &  CloseDn , STOCK,  NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


// Gold needs a close at or above MnTK and strictly below MxTK, so it never appears on bars where
// Tenkan equals Kijun.
FormulaData AA15= IF((DALDARA==23) &  CLOSE >= MnTK &  CLOSE < MxTK &  Closeup , STOCK,  NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


FormulaData AA16= IF((DALDARA==23) &  CLOSE >= MnTK &  CLOSE < MxTK &  CloseDn , STOCK,  NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Text display is switched off for all sixteen marker series.
SETTEXTVISIBLE( AA1,false );
SETTEXTVISIBLE( AA2,false );
SETTEXTVISIBLE( AA3,false );
SETTEXTVISIBLE( AA4,false );
SETTEXTVISIBLE( AA5,false );
SETTEXTVISIBLE( AA6,false );
SETTEXTVISIBLE( AA7,false );
SETTEXTVISIBLE( AA8,false );
SETTEXTVISIBLE( AA9,false );
SETTEXTVISIBLE( AA10,false );
SETTEXTVISIBLE( AA11,false );
SETTEXTVISIBLE( AA12,false );
SETTEXTVISIBLE( AA13,false );
SETTEXTVISIBLE( AA14,false );
SETTEXTVISIBLE( AA15,false );
SETTEXTVISIBLE( AA16,false );









// The package holds the band lines, Ichimoku lines, fills, pivot lines and the sixteen marker
// series in this order. Intermediate series such as MnTK, PLmx, the DPO values, the flags and
// Total feed these but are not part of it.
return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillGreen, FillTan, FillDark, FillLight, FillClasi, FillNew,DD,DD1,WD, FillOPL, FillRPL, AA1, AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}
		
		/// <summary>
		/// Display name reported for the formula.
		/// </summary>
		public override string LongName { get {
			return "Clouds";
		} }
		
		public override string Description { get {
			return "";
		} }


}

} // namespace FML.HK
