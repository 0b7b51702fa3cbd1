/*
 * Measures how far three exponential averages of the close spread apart. It takes their standard
 * deviation, divides it by their mean and expresses the result as a percentage. A constant 0.25
 * line is plotted alongside for reference.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Coefficient_of_Variation_in_MA : FormulaBase 
{
	public double PER1, PER2, PER3;

	public HK_Coefficient_of_Variation_in_MA() : base()
	{
		AddParam("Per1", "10", "2", "100");
		AddParam("Per2", "20", "4", "200");
		AddParam("Per3", "40", "8", "400");
	}

	public override string LongName
	{
		get { return "Osc"; }
	}

	public override string Description
	{
		get { return ""; }
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		FormulaData a1 = EMA(C, PER1); a1.Name = "a1";
		FormulaData a2 = EMA(C, PER2); a2.Name = "a2";
		FormulaData a3 = EMA(C, PER3); a3.Name = "a3";
		FormulaData a4 = (a1 + a2 + a3) / 3.0; a4.Name = "a4";
		// Dividing by 3 gives the population deviation of the three averages. For example,
		// averages 9, 10 and 11 give a mean of 10 and a deviation of about 0.816.
		FormulaData a5 = SQRT((POWER(a1 - a4, 2) + POWER(a2 - a4, 2) + POWER(a3 - a4, 2)) / 3.0); a5.Name = "a5";
		// Continuing the example, 100 × 0.816 / 10 gives about 8.16.
		FormulaData a6 = 100.0 * a5 / a4; a6.Name = "a6"; a6.SetAttrs("ColorBlue");
		FormulaData TF = .25; TF.Name ="TF"; TF.SetAttrs("ColorBlack");
		return new FormulaPackage(new FormulaData[] {a6, TF},"");
	}

}
}
