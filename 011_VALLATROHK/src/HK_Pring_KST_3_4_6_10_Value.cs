/*
 * Computes a weighted momentum series from closing prices and returns four series for display: the
 * series itself, a band around its 34-bar average, and its 2-bar average.
 */
#pragma warning disable 162

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_4_6_10_Value : FormulaBase
	{
		public HK_Pring_KST_3_4_6_10_Value() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData A;
			FormulaData B;
			FormulaData C;
			FormulaData D;
			A = EMA(ROR(base.C, 3), 3) * 1 + EMA(ROR(base.C, 4), 4) * 2 + EMA(ROR(base.C, 6), 6) * 3 + EMA(ROR(base.C, 10), 8) * 4;
			A = A / 10;
			A.Name = "KST";
			A.SetAttrs("Width2,ColorGreen");
			// The band sits 1.3185 standard deviations either side of the 34-bar average; with an
			// average of 5 and a deviation of 2, UZ is 7.637 and LZ is 2.363.
			B = MA(A, 34) + 1.3185 * STD(A, 34);
			B.Name = "UZ";
			B.SetAttrs("width2,ColorViolet");
			C = MA(A, 34) - 1.3185 * STD(A, 34);
			C.Name = "LZ";
			C.SetAttrs("width2,ColorViolet");
			D = MA(A, 2);
			D.Name = "Signal";
			D.SetAttrs("ColorBlue");
			return new FormulaPackage(
				new FormulaData[]
					{
						A,
						B,
						C,
						D
					},
				""
			);
		}

		public override string LongName
		{
			get 
			{
				return "KST";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}

	}
}
