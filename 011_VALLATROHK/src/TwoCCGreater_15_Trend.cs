/*
 * Emits one oscillator of -1, 1 or 0 in a single series. The trend is judged from two consecutive
 * closes against the 15-bar average of the open-close midpoint.
 */
using JalveVel.Edge; // UserCategory
using JalveVel.Edge.Scripting; // FormulaBase
using JalveVel.Edge.Scripting.DataProvider; // IDataProvider
using F = JalveVel.Edge.Scripting.FormulaBase; // Functions abbreviated as F.FunName()
using ET = JalveVel.Edge.Scripting.FormulaParamType;       // External Param Type
using TA = System.Drawing.Brushes;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class TwoCCGreater_15_Trend : FormulaBase
    {
public TwoCCGreater_15_Trend()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
    // Averages open and close rather than high and low.
    FormulaData Price1 =( O + C )/2; Price1.Name="Price";
// The down test comes first, but the order has no effect. Both two-bar sums can't exceed 1
// together, since a close can't be both below and above the average.
FormulaData Trend = IF(SUM(( C <MA(Price1 ,15 ) ),2)>1,(-1),IF(SUM(( C >MA(Price1 ,15 ) ),2)>1,1,0)); Trend.Name="Trend"; Trend.SetAttrs("colorstick");
return new FormulaPackage(new FormulaData[]{ Trend } ,""); 

}
public override string LongName {
get {
return "Osc";
}
}
public override string Description {
get {
return "";
}
}
}
}
