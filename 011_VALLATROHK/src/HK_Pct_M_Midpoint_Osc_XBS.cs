/*
 * Places C between HHV(H, LB) and LLV(L, LB) as a scaled oscillator A and derives B from it as
 * EMA(A, 5). Run returns only Event, which is CROSS(B, A). LB wraps the parameter N as a series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pct_M_Midpoint_Osc_XBS : FormulaBase
	{
		public double N;

		public HK_Pct_M_Midpoint_Osc_XBS()
		{
			AddParam("N", "11", "2", "100", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData LB = N; LB.Name = "LB";
			// Worked example: HHV 20, LLV 10 and C=17 give 100*(34-30)/10=40. When C lies between
			// them, A runs from -100 to +100.
			FormulaData A = 100 * ((2 * C - HHV(H, LB) - LLV(L, LB)) / (HHV(H, LB) - LLV(L, LB))); A.Name = "A"; A.SetAttrs("ColorGreen");
			FormulaData B = EMA(A, 5); B.Name = "B"; B.SetAttrs("ColorRed");
			FormulaData UZ = MA(A, 34) + 1.3185 * STD(A, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ = MA(A, 34) - 1.3185 * STD(A, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// B comes first and A second.
			FormulaData Event = CROSS(B, A); Event.Name = "Event"; 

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
