/*
 * Builds one long and short bar signal from a 50-bar simple average, a 5-bar RSI and a 15-bar
 * exponential average, and exposes it in three ways: as two plotted series, as a long-only event
 * and as a short-only event. Each Run sets the data provider first, derives the same three long
 * and three short conditions, and combines each trio into one series that holds only when all
 * three do.
 */
using VALLATRO.HK;

using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
//Binary System

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_8 : FormulaBase
{
public HK_Steve_Primo_8()
{}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData SM50 = SMA(CLOSE,50);
SM50.Name = "SM50";
FormulaData RS5 = RSI(CLOSE,5);
RS5.Name = "RS5";
FormulaData EM15 = EMA(CLOSE,15);
EM15.Name = "EM15";
FormulaData C1L = LOW > SM50;
C1L.Name = "C1L";
// The long momentum test needs RS5 crossing up through 50 while still under 60, so RS5 jumping
// from 45 to 65 in one bar fails the second test.
FormulaData C2L = CROSSABOVE(RS5,50) & RS5 < 60;
C2L.Name = "C2L";
FormulaData C3L = CLOSE > EM15;
C3L.Name = "C3L";
// Counting each condition as 0 or 1, the sum reaches 3 only when the low is above SM50, the RSI
// test passes and the close is above EM15; two of three gives 2 and no signal.
FormulaData C4L = C1L + C2L + C3L == 3;
C4L.Name = "C4L";
C4L.SetAttrs("Width2,ColorGreen");
FormulaData C1S = HIGH < SM50;
C1S.Name = "C1S";
// This mirrors C2L: RS5 must cross down through 50 while staying above 40.
FormulaData C2S = CROSSBELOW(RS5,50) & RS5 > 40;
C2S.Name = "C2S";
FormulaData C3S = CLOSE < EM15;
C3S.Name = "C3S";
FormulaData C4S = C1S + C2S + C3S == 3;
C4S.Name = "C4S";
C4S.SetAttrs("Width2,ColorRed");
return new FormulaPackage(
new FormulaData[]
	{
	C4L,
	C4S,
	},"" );
}
public override string LongName {get{return "Binary System";}}
public override string Description {get{return "";}}
}}



//Event

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_8_Long : FormulaBase
{
public HK_Steve_Primo_8_Long()
{}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData SM50 = SMA(CLOSE,50);
SM50.Name = "SM50";
FormulaData RS5 = RSI(CLOSE,5);
RS5.Name = "RS5";
FormulaData EM15 = EMA(CLOSE,15);
EM15.Name = "EM15";
FormulaData C1L = LOW > SM50;
C1L.Name = "C1L";
FormulaData C2L = CROSSABOVE(RS5,50) & RS5 < 60;
C2L.Name = "C2L";
FormulaData C3L = CLOSE > EM15;
C3L.Name = "C3L";
FormulaData C4L = C1L + C2L + C3L == 3;
C4L.Name = "C4L";
C4L.SetAttrs("Width2,ColorGreen");
FormulaData C1S = HIGH < SM50;
C1S.Name = "C1S";
FormulaData C2S = CROSSBELOW(RS5,50) & RS5 > 40;
C2S.Name = "C2S";
FormulaData C3S = CLOSE < EM15;
C3S.Name = "C3S";
FormulaData C4S = C1S + C2S + C3S == 3;
C4S.Name = "C4S";
C4S.SetAttrs("Width2,ColorRed");
// Comparing C4L with 1 keeps the event on the bars where all three long conditions hold; the short
// conditions are still computed but not returned.
FormulaData Event = C4L == 1;
Event.Name = "Event";
Event.SetAttrs("width2,ColorGreen");return new FormulaPackage(
new FormulaData[]
	{
	Event,
	},"" );
}
public override string LongName {get{return "Event";}}
public override string Description {get{return "";}}
}}



//Event

namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Steve_Primo_8_Short : FormulaBase
{
public HK_Steve_Primo_8_Short()
{}

public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;

FormulaData SM50 = SMA(CLOSE,50);
SM50.Name = "SM50";
FormulaData RS5 = RSI(CLOSE,5);
RS5.Name = "RS5";
FormulaData EM15 = EMA(CLOSE,15);
EM15.Name = "EM15";
FormulaData C1L = LOW > SM50;
C1L.Name = "C1L";
FormulaData C2L = CROSSABOVE(RS5,50) & RS5 < 60;
C2L.Name = "C2L";
FormulaData C3L = CLOSE > EM15;
C3L.Name = "C3L";
FormulaData C4L = C1L + C2L + C3L == 3;
C4L.Name = "C4L";
C4L.SetAttrs("Width2,ColorGreen");
FormulaData C1S = HIGH < SM50;
C1S.Name = "C1S";
FormulaData C2S = CROSSBELOW(RS5,50) & RS5 > 40;
C2S.Name = "C2S";
FormulaData C3S = CLOSE < EM15;
C3S.Name = "C3S";
FormulaData C4S = C1S + C2S + C3S == 3;
C4S.Name = "C4S";
C4S.SetAttrs("Width2,ColorRed");
// The series match the long class, except that the event follows C4S, the all-three short test.
FormulaData Event = C4S == 1;
Event.Name = "Event";
Event.SetAttrs("width2,ColorRed");return new FormulaPackage(
new FormulaData[]
	{
	Event,
	},"" );
}
public override string LongName {get{return "Event";}}
public override string Description {get{return "";}}
}


}
