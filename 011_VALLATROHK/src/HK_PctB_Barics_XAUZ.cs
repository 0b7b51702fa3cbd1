/*
 * Computes the same A and A2 lines as HK_PctB_Barics, plus the band UZ at MA(A2, 30) plus 1.3185
 * STD(A2, 30). Run returns only Event, which is CROSS(A2, UZ). DataProvider is assigned before any
 * series is built, and A2 uses parameter N.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PctB_Barics_XAUZ : FormulaBase
	{
		public double N;
		public double SN;

		public HK_PctB_Barics_XAUZ()
		{
			AddParam("N", "3", "2", "100", "", FormulaParamType.Normal);
			AddParam("SN", "8", "3", "100", "", FormulaParamType.Normal);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData Q = (IF(H > O, (H - O) + (C - L), (C - L)));
			// Worked example: H=12, O=10, C=11, L=9 gives 100*4/6≈66.7. Bars with H equal to L
			// yield 50.
			FormulaData A = IF(H > L, 100 * (Q / (IF(H > O, (H - O) + (C - L), (C - L)) + IF(O > L, (O - L) + (H - C), (H - C)))), 50); A.Name = "A";
			FormulaData A2 = MA(A, N); A2.Name = "A2"; A2.SetAttrs("ColorGreen");
			FormulaData A3 = MA(A2, SN); A3.Name = "A3"; A3.SetAttrs("ColorRed");

			FormulaData UZ = MA(A2, 30) + 1.3185 * STD(A2, 30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(A2, 30) - 1.3185 * STD(A2, 30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// A2 comes first and UZ second; HK_PctB_Barics_XBUZ passes the same pair reversed.
			FormulaData Event = CROSS(A2, UZ); Event.Name = "Event"; 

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
