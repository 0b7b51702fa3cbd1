/*
 * Plots where each close sits within its bar's range on a 0 to 100 scale, along with an N-bar
 * average of that value and the same average one bar back. Fills show whether A is above or below
 * 50, and whether the average rose or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_Internal_Bar_Strength_Indicator : JalveVel.Edge.Scripting.FormulaBase
	{
    public double N;


	
    public HK_Internal_Bar_Strength_Indicator()
		{
			AddParam("N", "10", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			
			// Close position within the bar's range: 0 at the low, 100 at the high. A bar with
			// high equal to low counts as the midpoint, 50.
			FormulaData A = IF(H > L, (C - L) / (H - L) * 100, 50); A.SetAttrs("Width2,ColorTeal"); A.Name = "A";
			// For example, a bar with H = 12, L = 10 and C = 11.5 gives A = 75. With N = 2, A
			// values of 75 and 25 average to AS = 50.
			FormulaData AS = MA(A, N); AS.SetAttrs("Width2,ColorBlue"); AS.Name = "AS";
			FormulaData AS1 = REF(AS, 1); AS1.SetAttrs("Width2,ColorBlack"); AS1.Name = "AS1";

			FormulaData A_LevelFiftyLine_Region1 = FILLRGN(A > 50, A, 50);		A_LevelFiftyLine_Region1.SetAttrs("Brush#5000FFFF");			
			FormulaData A_LevelFiftyLine_Region2 = FILLRGN(A < 50, A, 50);		A_LevelFiftyLine_Region2.SetAttrs("Brush#504169E1");

			// AS > AS1 means the average rose on this bar, and AS < AS1 means it fell. Equal
			// values get neither fill.
			FormulaData AS_AS1_Region1 = FILLRGN(AS > AS1, AS, AS1);	AS_AS1_Region1.SetAttrs("Brush#FF0000FF");			
			FormulaData AS_AS1_Region2 = FILLRGN(AS < AS1, AS, AS1);	AS_AS1_Region2.SetAttrs("Brush#FFFF0000");
						
			return new FormulaPackage(new FormulaData[] { A, AS, AS1, A_LevelFiftyLine_Region1, A_LevelFiftyLine_Region2, AS_AS1_Region1, AS_AS1_Region2 }, "");
		}

		public override string LongName { get { return "Osc"; } }
		public override string Description { get { return ""; } }	
	}
}
