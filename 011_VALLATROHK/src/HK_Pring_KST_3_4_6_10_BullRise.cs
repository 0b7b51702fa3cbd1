/*
 * Builds a weighted momentum series from closing prices and reports the bars where that series is
 * at or above zero and rising. Run derives the series A and sorts each bar into one of four
 * sign-and-direction flags. It returns a single series: the crossing of flag H over 0.5.
 */
#pragma warning disable 162

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Pring_KST_3_4_6_10_BullRise : FormulaBase
	{
		public HK_Pring_KST_3_4_6_10_BullRise() : base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData A;
			FormulaData B;
			FormulaData C;
			FormulaData D;
			FormulaData E;
			FormulaData F;
			FormulaData G;
			FormulaData H;
			FormulaData I;
			FormulaData J;
			FormulaData K;
			FormulaData L;
			FormulaData M;
			// The weights 1, 2, 3 and 4 sum to 10, so the division that follows yields a weighted
			// average; for example, terms 1, 1, 1 and 1 give (1+2+3+4)/10 = 1.
			A = EMA(ROR(base.C, 3), 3) * 1 + EMA(ROR(base.C, 4), 4) * 2 + EMA(ROR(base.C, 6), 6) * 3 + EMA(ROR(base.C, 10), 8) * 4;
			A = A / 10;
			A.Name = "KST";
			B = MA(A, 34) + 1.3185 * STD(A, 34);
			B.Name = "UZ";
			B.SetAttrs("width2,ColorViolet");
			C = MA(A, 34) - 1.3185 * STD(A, 34);
			C.Name = "LZ";
			C.SetAttrs("width2,ColorViolet");
			D = A >= 0;
			D.Name = "Con1";
			E = A < 0;
			E.Name = "Con2";
			F = A > REF(A, 1);
			F.Name = "Con3";
			G = A < REF(A, 1);
			G.Name = "Con4";
			H = IF(D & F, 1, 0);
			H.Name = "BullRise";
			H.SetAttrs("ColorLime");
			I = IF(D & G, 1, 0);
			I.Name = "BullFall";
			I.SetAttrs("ColorGreen");
			J = IF(E & G, 1, 0);
			J.Name = "BearFall";
			J.SetAttrs("ColorRed");
			K = IF(E & F, 1, 0);
			K.Name = "BearRise";
			K.SetAttrs("ColorDarkRed");
			L = MA(A, 2);
			L.Name = "Signal";
			L.SetAttrs("ColorBlue");
			// H takes only the values 0 and 1, so the 0.5 level lies between them, and the
			// crossing marks a change in H's state.
			M = CROSS(H, .5);
			M.Name = "Event";
			return new FormulaPackage(
				new FormulaData[]
					{
						M
					},
				""
			);
		}

		public override string LongName
		{
			get 
			{
				return "Event";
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
