/*
 * Returns a level series that is true on each bar where PercentBChg(20,2) or PercentB(20,2) is at
 * or above 0.4. It has no crossing step, so every bar of a run reads true.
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
    public class TsunamiUp : FormulaBase
    {
public TsunamiUp()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;

FormulaData Indic1 = FML("PercentBChg(20,2)")>=0.4;
Indic1.Name="Cond1";
FormulaData Indic2 = FML("PercentB(20,2)")>=0.4;
Indic2.Name="Cond2";
// Either condition alone makes the bar true, and it stays true as long as one of them holds.
FormulaData SIGNAL = (Indic1 | Indic2); 
SIGNAL.Name="Event";
return new FormulaPackage(new FormulaData[]{ SIGNAL } ,""); 

}
public override string LongName {
get {
return "TsunamiUp";
}
}
public override string Description {
get {
return "";
}
}
}
}
