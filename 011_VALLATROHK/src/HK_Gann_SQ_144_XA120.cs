/*
 * Marks the bar where the smoothed oscillator crosses upward through 120. The oscillator is the
 * root difference of scaled close and its PRD-bar average times 180, averaged over two bars. Run
 * returns that single Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Gann_SQ_144_XA120 : FormulaBase
{
public double N1;
public double PRD;
public HK_Gann_SQ_144_XA120() : base()
{
AddParam("N1", "1","1","10","", FormulaParamType.FORMULAPARAM_NUMBER);
AddParam("Prd", "144","1","144","", FormulaParamType.FORMULAPARAM_NUMBER);
}
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
// Worked example: a Step7 of 120 means a root difference of 2/3. With N1 = 1 and an average of 81,
// close must reach (9 + 2/3)² ≈ 93.4, and the two-bar smoothing can delay the crossing by a bar.
var Step1 = MA(C,PRD); Step1.Name = "Step1"; 	var Step2 = N1 * C; Step2.Name = "Step2"; 	var Step3 = Step1 * N1; Step3.Name = "Step3"; 	var Step4 = SQRT(Step2); Step4.Name = "Step4"; 	var Step5 = SQRT(Step3); Step5.Name = "Step5"; 	var Step6 = Step4 - Step5; Step6.Name = "Step6"; 	var Step7 = Step6 * 360 / 2; Step7.Name = "Step7"; 	var Step8 = MA(Step7,2); Step8.Name = "Step8"; Step8.SetAttrs("ColorStick"); 	var Event = CROSS(Step8,120); Event.Name = "Event";
return new FormulaPackage(new []{Event},"");
}
public override string LongName { get{ return "Event"; } }
public override string Description { get{ return ""; } }
}
}
