/*
 * Gathers the up and down trend tests on the high-low midpoint and combines them into Sys, which
 * reads 1, -1 or 0. It also returns Sys lagged by one to four bars and a Signal that marks the
 * first bar of each new trend.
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
    public class TwoCCGreater15_Trend_Template : FormulaBase
    {
public TwoCCGreater15_Trend_Template()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
    FormulaData Price = ( H + L )/2; Price.Name="Price";
FormulaData TrendUp = IF(SUM(( C >MA(Price ,15 ) ),2)>1,1,0); TrendUp.Name="TrendUp"; TrendUp.SetAttrs("colorstick");
FormulaData TrendDn = IF(SUM(( C <MA(Price ,15 ) ),2)>1,(-1),0); TrendDn.Name="TrendDn"; TrendDn.SetAttrs("colorstick");
// TrendUp and TrendDn can't both hold on one bar, because a close can't be above and below the
// same average.
FormulaData Sys = IF(TrendUp == 1,1,IF(TrendDn == -1,-1,0)); Sys.Name="Sys";
// REF shifts Sys back by the given count, so R4Sys on a bar shows Sys from four bars earlier.
FormulaData R4Sys = REF(Sys,4); R4Sys.Name="R4Sys";
FormulaData R3Sys = REF(Sys,3); R3Sys.Name="R3Sys";
FormulaData R2Sys = REF(Sys,2); R2Sys.Name="R2Sys";
FormulaData R1Sys = REF(Sys,1); R1Sys.Name="R1Sys";
// Fires only on entry. For example, TrendUp values 0, 1, 1 give a Signal of 0, 1, 0.
FormulaData Signal = IF(TrendUp == 1 & REF(TrendUp,1)!=1,1,IF(TrendDn == -1 & REF(TrendDn,1)!=-1,-1,0)); Signal.Name="Signal";
// The output order sets the series order in the package.
return new FormulaPackage(new FormulaData[]{ TrendUp ,TrendDn ,Sys ,R4Sys ,R3Sys ,R2Sys ,R1Sys ,Signal } ,""); 

}
public override string LongName {
get {
return "Template";
}
}
public override string Description {
get {
return "";
}
}
}
}
