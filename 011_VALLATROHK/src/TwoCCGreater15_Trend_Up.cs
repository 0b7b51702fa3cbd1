/*
 * Marks an up trend as 1 on bars where both the current and the previous close sit above the
 * 15-bar average of the high-low midpoint. All other bars read 0.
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
    public class TwoCCGreater15_Trend_Up : FormulaBase
    {
public TwoCCGreater15_Trend_Up()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
    FormulaData Price = ( H + L )/2; Price.Name="Price";
// The comparison gives 1 or 0 per bar, so a two-bar SUM above 1 needs both closes above the
// average. A sum of 2 gives 1, and 1 or 0 gives 0.
FormulaData TrendUp = IF(SUM(( C >MA(Price ,15 ) ),2)>1,1,0); TrendUp.Name="TrendUp"; TrendUp.SetAttrs("colorstick");
return new FormulaPackage(new FormulaData[]{ TrendUp } ,""); 

}
public override string LongName {
get {
return "Up";
}
}
public override string Description {
get {
return "";
}
}
}
}
