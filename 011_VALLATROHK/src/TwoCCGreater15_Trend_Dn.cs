/*
 * Marks a down trend as -1 on bars where both the current and the previous close sit below the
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
    public class TwoCCGreater15_Trend_Dn : FormulaBase
    {
public TwoCCGreater15_Trend_Dn()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
    // Midpoint of each bar's range, which the average below is taken over.
    FormulaData Price = ( H + L )/2; Price.Name="Price";
// The comparison gives 1 or 0 per bar, and SUM over 2 bars exceeds 1 only when both are 1. Sums of
// 2, 1 and 0 map to -1, 0 and 0.
FormulaData TrendDn = IF(SUM(( C <MA(Price ,15 ) ),2)>1,(-1),0); TrendDn.Name="TrendDn"; TrendDn.SetAttrs("colorstick");
return new FormulaPackage(new FormulaData[]{ TrendDn } ,""); 

}
public override string LongName {
get {
return "Dn";
}
}
public override string Description {
get {
return "";
}
}
}
}
