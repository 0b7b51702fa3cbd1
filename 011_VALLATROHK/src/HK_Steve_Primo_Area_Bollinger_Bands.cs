/*
 * Defines six chart studies, and in each one Run sets the data provider, derives series from price
 * and returns the series to draw. Three studies overlay price: bands at multiples of a population
 * deviation around an N-bar average, a channel of prior-bar extremes with its midpoint, and a band
 * a quarter of a smoothed one-bar ATR around a 50-bar average. The other three are oscillators:
 * the share of recent closes above a lowered average, averaged stochastics over 10, 20 and 40
 * bars, and a smoothed position of the bar midpoint inside its STL-bar range.
 */
using System;
using VALLATRO.HK;

using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
//Plot

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_Area_Bollinger_Bands : FormulaBase
{
public double N;
public HK_Steve_Primo_Area_Bollinger_Bands()
{
AddParam("n","20","10","100","",FormulaParamType.FltParam);
}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData MID = MA( CLOSE, N ); MID.Name = "MID"; 
// Each band is MID plus or minus a multiple of STDP over N. With MID 100 and STDP 5, the pairs are
// 101.91/98.09, 103.09/96.91, 105/95 and 110/90.
FormulaData UPPER382 = MID + 0.382 * STDP( CLOSE, N ); UPPER382.Name = "UPPER382"; UPPER382.SetAttrs("Color#8080c0");
FormulaData LOWER382 = MID - 0.382 * STDP( CLOSE, N ); LOWER382.Name = "LOWER382";LOWER382.SetAttrs("Color#8080c0");
FormulaData UPPER618 = MID + 0.618 * STDP( CLOSE, N ); UPPER618.Name = "UPPER618";UPPER618.SetAttrs("Color#8080c0");
FormulaData LOWER618 = MID - 0.618 * STDP( CLOSE, N ); LOWER618.Name = "LOWER618";LOWER618.SetAttrs("Color#8080c0");
FormulaData UPPER1 = MID + STDP( CLOSE, N ); UPPER1.Name = "UPPER1";UPPER1.SetAttrs("Color#8080c0");
FormulaData LOWER1 = MID - STDP( CLOSE, N ); LOWER1.Name = "LOWER1";LOWER1.SetAttrs("Color#8080c0");
FormulaData UPPER2 = MID + 2 * STDP( CLOSE, N ); UPPER2.Name = "UPPER2"; UPPER2.SetAttrs("Width2,Color#8080c0");
FormulaData LOWER2 = MID - 2 * STDP( CLOSE, N ); LOWER2.Name = "LOWER2";LOWER2.SetAttrs("Width2,Color#8080c0");
FormulaData B1 = FILLRGN(1,LOWER382,UPPER382); B1.SetAttrs("Brush#20FFA500");
FormulaData B2 = FILLRGN(1,UPPER618,UPPER382); B2.SetAttrs("Brush#60B0C4DE");
FormulaData B3 = FILLRGN(1,LOWER382,LOWER618); B3.SetAttrs("Brush#60B0C4DE");
return new FormulaPackage(
new FormulaData[]
	{
	UPPER382,
	LOWER382,
	UPPER618,
	LOWER618,
	UPPER1,
	LOWER1,
	UPPER2,
	LOWER2,
	B1,
	B2,
	B3,
	},"" );
}
public override string LongName {get{return "Plot";}}
public override string Description {get{return "";}}
}}



//Plot on Price

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_Bands : FormulaBase
{
public double N;
public HK_Steve_Primo_Bands()
{
AddParam("N","21","2","1000","",FormulaParamType.FltParam);
}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

// REF(HIGH,1) shifts the series back one bar, so the channel spans the N bars before the current
// one and the current bar can close outside it. With prior highs topping at 110 and lows bottoming
// at 90, MPoint is 100.
FormulaData UB = HHV(REF(HIGH,1),N);
UB.Name = "UB";
UB.SetAttrs("width2,colorViolet");
FormulaData LB = LLV(REF(LOW,1),N);
LB.Name = "LB";
LB.SetAttrs("width2,ColorViolet");
FormulaData MPoint = (UB + LB)/2;
MPoint.Name = "MPoint";
MPoint.SetAttrs("width2,ColorBlack");
return new FormulaPackage(
new FormulaData[]
	{
	UB,
	LB,
	MPoint,
	},"" );
}
public override string LongName {get{return "Plot on Price";}}
public override string Description {get{return "";}}
}}



//Plot on price

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_Keltner_Channel : FormulaBase
{
public HK_Steve_Primo_Keltner_Channel()
{}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData M50 = SMA(CLOSE,50);
M50.Name = "M50";
// The one-bar ATR is smoothed by a 50-bar EMA. With M50 at 200 and Rng at 4, the band runs from
// 199 to 201.
FormulaData Rng = EMA(ATR(1),50);
Rng.Name = "Rng";
FormulaData UKC = M50 + Rng * 0.25;
UKC.Name = "UKC";
UKC.SetAttrs("width2,ColorCyan");
FormulaData LKC = M50 - Rng * 0.25;
LKC.Name = "LKC";
LKC.SetAttrs("width2,ColorCyan");
FormulaData Z1 = FILLRGN(1,UKC,LKC);
Z1.SetAttrs("Brush#1000FFFF");
return new FormulaPackage(
new FormulaData[]
	{
	UKC,
	LKC,
	Z1,
	},"" );
}
public override string LongName {get{return "Plot on price";}}
public override string Description {get{return "";}}
}}



//Osc

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Stiffness_Indicator : FormulaBase
{
public double MAB;
public double N;
public double NSTD;
public double SM;
public double STIFFBUY;
public double STIFFSELL;
public double TP;
public HK_Stiffness_Indicator()
{
AddParam("MAB","40","2","1000","",FormulaParamType.FltParam);
AddParam("N","3","0","100","",FormulaParamType.FltParam);
AddParam("Nstd",".2","0","2","",FormulaParamType.FltParam);
AddParam("SM","3","1","20","",FormulaParamType.FltParam);
AddParam("StiffBuy","90","70","100","",FormulaParamType.FltParam);
AddParam("StiffSell","30","10","100","",FormulaParamType.FltParam);
AddParam("tp","10","2","1000","",FormulaParamType.FltParam);
}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

// The baseline is the MAB-bar average lowered by NSTD deviations, so a close slightly under the
// average can still count as above it.
FormulaData MA = SMA(C,MAB) - NSTD*STD(C,MAB);
MA.Name = "MA";
// PENS counts how many of the last TP bars closed above the baseline, and STIF turns the count
// into a percentage. For example, 9 of 10 bars gives 90, which is the default StiffBuy value.
FormulaData PENS = SUM(C > MA, TP);
PENS.Name = "PENS";
FormulaData STIF = PENS*100/TP;
STIF.Name = "STIF";
FormulaData SI = EMA(STIF,SM);
SI.Name = "SI";
SI.SetAttrs("Width2,ColorGreen");
FormulaData SIM = EMA(SI,N);
SIM.Name = "SIM";
SIM.SetAttrs("Width2,ColorRed");
FormulaData BuyLevel = STIFFBUY;
BuyLevel.Name = "BuyLevel";
BuyLevel.SetAttrs("Width2,ColorBlack");
FormulaData SellLevel = STIFFSELL;
SellLevel.Name = "SellLevel";
SellLevel.SetAttrs("Width2,ColorBlack");
// Regions 1 and 2 shade from 50 to the nearer of SI and SIM, split by whether SI is at or above
// 50. Regions 3 and 4 shade the gap between SI and SIM, split by which of the two is on top.
FormulaData Region1 = FILLRGN(SI >= 50,MIN(SI,SIM),50);
Region1.SetAttrs("ExtendLR,Brush#33008000");
FormulaData Region2 = FILLRGN(SI < 50,MAX(SI,SIM),50);
Region2.SetAttrs("ExtendLR,Brush#33800000");
FormulaData Region3 = FILLRGN(SI > SIM,SI,SIM);
Region3.SetAttrs("Brush#66008000");
FormulaData Region4 = FILLRGN(SI < SIM,SI,SIM);
Region4.SetAttrs("Brush#66800000");
return new FormulaPackage(
new FormulaData[]
	{
	SI,
	SIM,
	BuyLevel,
	SellLevel,
	Region1,
	Region2,
	Region3,
	Region4,
	},"" );
}
public override string LongName {get{return "Osc";}}
public override string Description {get{return "";}}
}}



//Stoch

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Stoch_Cycles : FormulaBase
{	
public HK_Stoch_Cycles()
{}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData Type = (O + C)/2;
Type.Name = "Type";
// The mean of open and close is placed within the low-to-high range of the last 10, 20 or 40 bars,
// then averaged over 3 bars. With lows at 100, highs at 110 and Type at 105, the raw value is 50.
FormulaData A1 = MA((Type-LLV(L,10))/(HHV(H,10)-LLV(L,10))*100,3);
A1.Name = "A1";
A1.SetAttrs("ColorLime");
FormulaData A2 = MA((Type-LLV(L,20))/(HHV(H,20)-LLV(L,20))*100,3);
A2.Name = "A2";
A2.SetAttrs("ColorPink");
FormulaData A3 = MA((Type-LLV(L,40))/(HHV(H,40)-LLV(L,40))*100,3);
A3.Name = "A3";
A3.SetAttrs("ColorCyan");
FormulaData S1 = MA(A1,3);
S1.Name = "S1";
S1.SetAttrs("ColorGreen");
FormulaData S2 = MA(A2,3);
S2.Name = "S2";
S2.SetAttrs("ColorRed");
FormulaData S3 = MA(A3,3);
S3.Name = "S3";
S3.SetAttrs("ColorBlue");
FormulaData Eighty = 80;
Eighty.Name = "Eighty";
Eighty.SetAttrs("ColorBlack");
FormulaData Twenty = 20;
Twenty.Name = "Twenty";
Twenty.SetAttrs("ColorBlack");

return new FormulaPackage(
new FormulaData[]
	{
	A1,
	A2,
	A3,
	S1,
	S2,
	S3,
	Eighty,
	Twenty,
	},"" );
}
public override string LongName {get{return "Stoch";}}
public override string Description {get{return "";}}
}}



//Osc

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Stoch_Mo : FormulaBase
{
public double ML;
public double N;
public double SL;
public double STL;
public HK_Stoch_Mo()
{
AddParam("ML","6","3","100","",FormulaParamType.FltParam);
AddParam("N","5","3","100","",FormulaParamType.FltParam);
AddParam("SL","2","2","100","",FormulaParamType.FltParam);
AddParam("STL","12","3","100","",FormulaParamType.FltParam);
}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

// OST sets the bar midpoint against the centre of the STL-bar range and divides by half that
// range, with both parts smoothed by EMA over ML and then SL. Unsmoothed, H 12 and L 10 inside a
// 6-to-14 range give 100*(11-10)/4 = 25.
FormulaData OST = 100*(EMA(EMA((H+L)/2-0.5*(HHV(H,STL)+LLV(L,STL)),ML),SL)/(0.5*EMA(EMA(HHV(H,STL)-LLV(L,STL),ML),SL)));
OST.Name = "OST";
FormulaData Con1 = OST >= 0;
Con1.Name = "Con1";
FormulaData Con2 = OST < 0;
Con2.Name = "Con2";
FormulaData Con3 = OST > REF(OST,1);
Con3.Name = "Con3";
FormulaData Con4 = OST < REF(OST,1);
Con4.Name = "Con4";
// These four series split OST by sign and by its move against the previous bar, each showing OST
// when its pair of conditions holds and 0 otherwise. When OST equals its previous value, all four
// are 0.
FormulaData BullRise = IF(Con1 & Con3,OST,0);
BullRise.Name = "BullRise";
BullRise.SetAttrs("ColorLime");
FormulaData BullFall = IF(Con1 & Con4,OST,0);
BullFall.Name = "BullFall";
BullFall.SetAttrs("ColorGreen");
FormulaData BearFall = IF(Con2 & Con4,OST,0);
BearFall.Name = "BearFall";
BearFall.SetAttrs("ColorRed");
FormulaData BearRise = IF(Con2 & Con3,OST,0);
BearRise.Name = "BearRise";
BearRise.SetAttrs("ColorDarkRed");
FormulaData OSTAvg = MA(OST,N);
OSTAvg.Name = "OSTAvg";
OSTAvg.SetAttrs("width2,ColorBlue");
FormulaData ZeroLine = 0;
ZeroLine.Name = "ZeroLine";
ZeroLine.SetAttrs("ColorBlack");
// The zones sit 1.3185 deviations of OST on either side of its 34-bar average.
FormulaData UpperZone = MA(OST,34) + 1.3185 * STD(OST,34);
UpperZone.Name = "UpperZone";
UpperZone.SetAttrs("width2,colorViolet");
FormulaData LowerZone = MA(OST,34) - 1.3185 * STD(OST,34);
LowerZone.Name = "LowerZone";
LowerZone.SetAttrs("width2,colorViolet");
// Each fill shades from its series to zero, and because those series drop to 0 outside their
// conditions, at most one fill shows on a bar.
FormulaData Z1 = FILLRGN(1,BullRise,0);
Z1.SetAttrs("Brush#5000FF00");
FormulaData Z2 = FILLRGN(1,BullFall,0);
Z2.SetAttrs("Brush#50006400");
FormulaData Z3 = FILLRGN(1,BearRise,0);
Z3.SetAttrs("Brush#508B0000");
FormulaData Z4 = FILLRGN(1,BearFall,0);
Z4.SetAttrs("Brush#50FF0000");
return new FormulaPackage(
new FormulaData[]
	{
	BullRise,
	BullFall,
	BearFall,
	BearRise,
	OSTAvg,
	ZeroLine,
	UpperZone,
	LowerZone,
	Z1,
	Z2,
	Z3,
	Z4,
	},"" );
}
public override string LongName {get{return "Osc";}}
public override string Description {get{return "";}}
}}
