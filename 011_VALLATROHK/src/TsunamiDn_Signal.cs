/*
 * Produces a red one-bar event where a downward condition first turns on. It evaluates the
 * external PercentBChg and PercentB formulas, both at (20,2), and combines three threshold tests
 * into Down. Only the crossing series is returned.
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
    public class TsunamiDn_Signal : FormulaBase
    {
public TsunamiDn_Signal()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;

FormulaData Indic1 = FML("PercentBChg(20,2)")<=-0.4;
Indic1.Name="Cond1";
FormulaData Indic2 = FML("PercentB(20,2)")>=0.4;
Indic2.Name="Cond2";
FormulaData Indic3 = FML("PercentB(20,2)")<=0.4;
Indic3.Name="Cond3";
// C# gives & higher precedence than |, so this reads (Indic1 & Indic2) | Indic3.
FormulaData Down = (Indic1 & Indic2 | Indic3); 
Down.Name="Down";
// Down holds 1 or 0, so crossing 0.5 fires only on a bar where it goes from 0 to 1.
FormulaData SIGNAL = CROSSABOVE(Down,0.5); 
SIGNAL.Name="Event"; SIGNAL.SetAttrs("ColorRed");
return new FormulaPackage(new FormulaData[]{ SIGNAL } ,""); 

}
public override string LongName {
get {
return "Event";
}
}
public override string Description {
get {
return "";
}
}
}
}
