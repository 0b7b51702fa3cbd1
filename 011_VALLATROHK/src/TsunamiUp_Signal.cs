/*
 * Produces a green one-bar event where the up condition first turns on. The up condition is
 * PercentBChg(20,2) or PercentB(20,2) being at least 0.4. Only the crossing series is returned, so
 * a long run of true bars yields one mark at its start.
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
    public class TsunamiUp_Signal : FormulaBase
    {
public TsunamiUp_Signal()
{

}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;

FormulaData Indic1 = FML("PercentBChg(20,2)")>=0.4;
Indic1.Name="Cond1";
FormulaData Indic2 = FML("PercentB(20,2)")>=0.4;
Indic2.Name="Cond2";
FormulaData Up = (Indic1 | Indic2); 
Up.Name="Up";
// Up holds 1 or 0, so crossing 0.5 fires on its 0 to 1 step and never while Up stays 1.
FormulaData SIGNAL = CROSSABOVE(Up,0.5); 
SIGNAL.Name="Event"; SIGNAL.SetAttrs("ColorGreen");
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
