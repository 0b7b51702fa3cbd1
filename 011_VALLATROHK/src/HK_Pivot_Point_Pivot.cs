/*
 * Computes one series, PP, from the average of H, L and C passed through ISLASTVALUE; for example,
 * H 12, L 9 and C 12 average to 11.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_Pivot_Point_Pivot : FormulaBase
	{

		public HK_Pivot_Point_Pivot()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			FormulaData PP = ISLASTVALUE((H+L+C)/3);
			PP.Name = "PP";
			PP.SetAttrs("Width2,ColorBlack");
			
			return new FormulaPackage(new FormulaData[] { PP }, string.Empty);

		}

		public override string LongName
		{
			get { return "Pivot"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
