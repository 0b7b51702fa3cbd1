/*
 * Flags bars where a smoothed root-difference oscillator rises above its upper band. The
 * oscillator subtracts the square root of N1 times the PRD-bar average close from the square root
 * of N1 times close, multiplies by 180 and averages over two bars. Run builds this chain on each
 * call and returns only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Gann_SQ_144_OB : FormulaBase
{
public double N1;
public double PRD;
public HK_Gann_SQ_144_OB() : base()
{
AddParam("N1", "1","1","10","", FormulaParamType.FORMULAPARAM_NUMBER);
AddParam("Prd", "144","1","144","", FormulaParamType.FORMULAPARAM_NUMBER);
}
public override FormulaPackage Run(IDataProvider DP)
{
// Assigned first so that C and the series functions below read the supplied bars.
DataProvider = DP;
// UZ is the 18-bar mean of Step8 plus 1.3185 of its 18-bar standard deviations, and LZ is the same
// mean minus that amount. Event is 1 on each bar where Step8 is above UZ, else 0.
var Step1 = MA(C,PRD); Step1.Name = "Step1"; 	var Step2 = N1 * C; Step2.Name = "Step2"; 	var Step3 = Step1 * N1; Step3.Name = "Step3"; 	var Step4 = SQRT(Step2); Step4.Name = "Step4"; 	var Step5 = SQRT(Step3); Step5.Name = "Step5"; 	var Step6 = Step4 - Step5; Step6.Name = "Step6"; 	var Step7 = Step6 * 360 / 2; Step7.Name = "Step7"; 	var Step8 = MA(Step7,2); Step8.Name = "Step8"; Step8.SetAttrs("ColorStick"); 	var UZ = MA(Step8,18) + 1.3185 * STD(Step8,18);  UZ.Name = "UZ";UZ.SetAttrs("Width2,ColorViolet"); 	var LZ = MA(Step8,18) - 1.3185 * STD(Step8,18);  LZ.Name = "LZ";LZ.SetAttrs("Width2,ColorViolet"); 	var Event = IF(Step8>UZ, 1,0); Event.Name = "Event";
return new FormulaPackage(new []{Event},"");
}
public override string LongName { get{ return "Event"; } }
public override string Description { get{ return ""; } }
}
}
