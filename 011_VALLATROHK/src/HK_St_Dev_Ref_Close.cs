/*
 * Draws bands at one and two standard deviations around the close from LBN bars ago, with the
 * deviation taken over N values of that shifted close.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_St_Dev_Ref_Close : FormulaBase
	{
		public double LBN;
		public double N;

		public HK_St_Dev_Ref_Close()
		{
			AddParam("LBN", "60", "0", "300", "", FormulaParamType.Integer);
			AddParam("N", "10", "0", "300", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData A = REF(C, LBN);
			A.Name = "A";
			// STD runs on A rather than C, so the band width also lags by LBN bars.
			FormulaData AST = STD(A, N);
			AST.Name = "AST";

			// A of 100 and AST of 3 give UB 103, LB 97, UB2 106 and LB2 94.
			FormulaData UB = A + AST;
			UB.Name = "UB";
			UB.SetAttrs("Width2,ColorRed");
			FormulaData LB = A - AST;
			LB.Name = "LB";
			LB.SetAttrs("Width2,ColorRed");

			FormulaData UB2 = A + 2.0 * AST;
			UB2.Name = "UB2";
			UB2.SetAttrs("Width2,ColorBlue");
			FormulaData LB2 = A - 2.0 * AST;
			LB2.Name = "LB2";
			LB2.SetAttrs("Width2,ColorBlue");

			return new FormulaPackage(new FormulaData[] { UB, LB, UB2, LB2 }, "");
		}

		public override string LongName
		{
			get { return "Plot"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
