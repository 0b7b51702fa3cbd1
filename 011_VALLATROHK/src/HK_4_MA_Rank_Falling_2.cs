/*
 * Scores how four moving averages of each bar's average price are ranked against each other, and
 * flags bars where that score drops to 2 from a higher value. Run averages open, high, low and
 * close, smooths the result over periods N1 to N4, and then tests full strict orderings of SMA1 to
 * SMA4 with IF, giving each matched order a score from +5 down to -5. Each test fixes all four
 * places, so at most one test matches on a bar, and Total holds that order's score or 0. Only the
 * Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_4_MA_Rank_Falling_2: FormulaBase
{
/// <summary>
/// N1 to N4 are the periods handed to MA in Run. The constructor registers integer parameters under
/// the same names, with 5, 20, 60 and 120 as the first values given.
/// </summary>
public double N1;
public double N2;
public double N3;
public double N4;
public HK_4_MA_Rank_Falling_2()
{
AddParam("N1", "5", "2", "200","" , FormulaParamType.IntType);
AddParam("N2", "20", "4", "250","" , FormulaParamType.IntType);
AddParam("N3", "60", "8", "300","" , FormulaParamType.IntType);
AddParam("N4", "120", "10", "350","" , FormulaParamType.IntType);

}

public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
		    DataProvider= DP;


// Mean of the four prices, for example O=10, H=12, L=8, C=10 gives 40/4 = 10.
FormulaData Price = (O + H + L + C)/4;
Price.Name="Price";

FormulaData SMA1 = MA(Price,N1);
SMA1.Name="SMA1";
FormulaData SMA2 = MA(Price,N2);
SMA2.Name="SMA2";
FormulaData SMA3 = MA(Price,N3);
SMA3.Name="SMA3";
FormulaData SMA4 = MA(Price,N4);
SMA4.Name="SMA4";


// Every comparison is strict, so a tie between any two averages fails every test and the bar
// scores 0.
FormulaData P5 = IF ((SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4), 5, 0);
P5.Name="P5";
P5.SetAttrs ("Width2,PointDot,ColorGreen");

FormulaData ConditionA = IF ((SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3), 4, 0);
ConditionA.Name="Con4A";
FormulaData ConditionB = IF ((SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4), 4, 0);
ConditionB.Name="Con4B";
FormulaData ConditionC = IF ((SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4), 4, 0);
ConditionC.Name="Con4C";
FormulaData P4 = ConditionA + ConditionB + ConditionC;
P4.Name="P4";
P4.SetAttrs ("Width2,PointDot,ColorGreen");

FormulaData P3 = IF ((SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3), 3, 0);
P3.Name="P3";
P3.SetAttrs ("Width2,PointDot,ColorGreen");

FormulaData ConditionA1 = IF ((SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2), 2, 0);
ConditionA1.Name="Con2A";
FormulaData ConditionB1 = IF ((SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3), 2, 0);
ConditionB1.Name="Con2B";
FormulaData ConditionC1 = IF ((SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4), 2, 0);
ConditionC1.Name="Con2C";
FormulaData ConditionD1 = IF ((SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4), 2, 0);
ConditionD1.Name="Con2D";
// The four conditions describe different full orders, so P2 is 2 or 0, never a multiple.
FormulaData P2 = ConditionA1 + ConditionB1 + ConditionC1 + ConditionD1;
P2.Name="P2";
P2.SetAttrs ("Width2,PointDot,ColorGreen");

FormulaData ConditionA2 = IF ((SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2), 1, 0);
ConditionA2.Name="Con1A";
FormulaData ConditionB2 = IF ((SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4), 1, 0);
ConditionB2.Name="Con1B";
FormulaData P1 = ConditionA2 + ConditionB2;
P1.Name="P1";
P1.SetAttrs ("Width2,PointDot,ColorGreen");

// Each negative order is the exact reverse of a positive order with the same magnitude. For
// example, M2's orders are the reverses of P2's orders.
FormulaData M5 = IF ((SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1), -5, 0);
M5.Name="M5";
M5.SetAttrs ("Width2,PointDot,ColorRed");

FormulaData ConditionM4A = IF ((SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1), -4, 0);
ConditionM4A.Name="ConM4A";
FormulaData ConditionM4B = IF ((SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1), -4, 0);
ConditionM4B.Name="ConM4B";
FormulaData ConditionM4C = IF ((SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2), -4, 0);
ConditionM4C.Name="ConM4C";
FormulaData M4 = ConditionM4A + ConditionM4B + ConditionM4C;
M4.Name="M4";
M4.SetAttrs ("Width2,PointDot,ColorRed");

FormulaData M3 = IF ((SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2), -3, 0);
M3.Name="M3";
M3.SetAttrs ("Width2,PointDot,ColorRed");

FormulaData ConditionM2A = IF ((SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1), -2, 0);
ConditionM2A.Name="ConM2A";
FormulaData ConditionM2B = IF ((SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1), -2, 0);
ConditionM2B.Name="ConM2B";
FormulaData ConditionM2C = IF ((SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2), -2, 0);
ConditionM2C.Name="ConM2C";
FormulaData ConditionM2D = IF ((SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3), -2, 0);
ConditionM2D.Name="ConM2D";
FormulaData M2 = ConditionM2A + ConditionM2B + ConditionM2C + ConditionM2D;
M2.Name="M2";
M2.SetAttrs ("Width2,PointDot,ColorRed");

FormulaData ConditionM1A = IF ((SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1), -1, 0);
ConditionM1A.Name="ConM1A";
FormulaData ConditionM1B = IF ((SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3), -1, 0);
ConditionM1B.Name="ConM1B";
FormulaData M1 = ConditionM1A + ConditionM1B;
M1.Name="M1";
M1.SetAttrs ("Width2,PointDot,ColorRed");

// For example, SMA1>SMA3>SMA4>SMA2 gives Total 2. The orders SMA2>SMA4>SMA1>SMA3 and
// SMA3>SMA1>SMA4>SMA2 appear in no condition and also give 0.
FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
Total.Name="Total";
Total.SetAttrs("ColorBlack");

// True only on a bar scoring exactly 2 whose previous bar (REF offset 1) scored 3 to 5. Totals of
// 4 then 2 fire, but 2 then 2, or 1 then 2, do not.
FormulaData Result = Total == 2 & REF(Total,1) > 2;
Result.Name="Event";

return new FormulaPackage (
new FormulaData[]{
Result
}
,"");
}
 public override string LongName
{
get
{
return "Event";
}
}


 public override string Description
{
get
{
return "";
}
}


}
}
