/*
 * Flags one-bar pivots one bar late, because each test needs the bar after the candidate: PH
 * carries 1 and PL carries -1, with 0 elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_Pivot_High_Low : FormulaBase
	{

		public HK_Pivot_High_Low()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			// With H of 10, 12 and 11 on three bars, PH is 1 on the third bar. The values 12, 12
			// and 11 give 0, because the test is strict.
			FormulaData PH = IF((REF(H,1)>REF(H,2) & REF(H,1)>H),1,0);
			PH.Name = "PH";
			PH.SetAttrs("Width2,ColorGreen");
			
			FormulaData PL = IF((REF(L,1)<REF(L,2) & REF(L,1)<L),-1,0);
			PL.Name = "PL";
			PL.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[] { PH, PL }, string.Empty);

		}

		public override string LongName
		{
			get { return "Binary"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
