/*
 * Flags bars where C crosses below both EMA(C,18) and EMA(C,50). The two CROSSBELOW results are
 * joined with & into Con3, which is named Event and returned alone. Both periods are fixed, and
 * the constructor registers no parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Double_Cross_Below_18_50_EMA : FormulaBase
	{
		

		public HK_Double_Cross_Below_18_50_EMA()
		{
			
		}
		

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Statements
			FormulaData Con1 = CROSSBELOW(C,EMA(C,18)); 
			Con1.Name = "Con1";
			FormulaData Con2 = CROSSBELOW(C,EMA(C,50)); 
			Con2.Name = "Con2";
			// With &, a bar counts only if both crossings happen on that same bar.
			FormulaData Con3 = Con1 & Con2;
			Con3.Name = "Event";
            Con3.SetAttrs("ColorRED");
		    return new FormulaPackage(new FormulaData[] { Con3 }, "");
   	
		}
		public override string LongName => "Event";

		public override string Description => "";
	}
}
