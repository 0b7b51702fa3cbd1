/*
 * Computes the oscillator A from C, HHV(H, LB) and LLV(L, LB) over N bars. Run returns only Event,
 * which is CROSS(0, A), comparing A against a zero level. DataProvider is assigned first.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pct_M_Midpoint_Osc_XBZ : FormulaBase
	{
		public double N;

		public HK_Pct_M_Midpoint_Osc_XBZ()
		{
			AddParam("N", "11", "2", "100", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData LB = N; LB.Name = "LB";
			// Worked example: HHV 20, LLV 10 and C=15 give 100*(30-30)/10=0, so A is zero exactly
			// at the midpoint of the range.
			FormulaData A = 100 * ((2 * C - HHV(H, LB) - LLV(L, LB)) / (HHV(H, LB) - LLV(L, LB))); A.Name = "A"; A.SetAttrs("ColorGreen");
			FormulaData B = EMA(A, 5); B.Name = "B"; B.SetAttrs("ColorRed");
			FormulaData UZ = MA(A, 34) + 1.3185 * STD(A, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(A, 34) - 1.3185 * STD(A, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// The constant 0 comes first and A second.
			FormulaData Event = CROSS(0, A); Event.Name = "Event";  

			return new FormulaPackage(new[] { Event });
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
