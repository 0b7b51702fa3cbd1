/*
 * Draws a PER1-bar average of each bar's midpoint with two band pairs offset by 1.33 and 0.382
 * times the PER2-bar average true range, and shades between the outer and inner band on each side.
 * DataProvider must be set from DP before prices are read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Starc_Bands : FormulaBase
	{
		public double PER1;
		public double PER2;

		public HK_Starc_Bands() : base()
		{
			AddParam("Per1", "6", "2", "100", "", FormulaParamType.Integer);
			AddParam("Per2", "15", "1", "100", "", FormulaParamType.Integer);
		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// True range is the largest of the bar's span and its two gaps to the prior close: H
			// 10, L 8 and prior C 11 give 2, -1 and 3, so TR is 3.
			FormulaData TR = MAX(H - L, MAX(H - REF(C, 1), REF(C, 1) - L));
			TR.Name = "TR";
			FormulaData Sband = MA(((H + L) / 2), PER1);
			Sband.Name = "Sband";
			Sband.SetAttrs("Width2,ColorBlack");
			// With Sband 100 and an average TR of 2, UB133 is 102.66 and UB382 100.764.
			FormulaData UB133 = Sband + (MA(TR, PER2) * 1.33);
			UB133.Name = "UB133";
			UB133.SetAttrs("Width2,ColorViolet");
			FormulaData LB133 = Sband - (MA(TR, PER2) * 1.33);
			LB133.Name = "LB133";
			LB133.SetAttrs("Width2,ColorViolet");
			FormulaData UB382 = Sband + (MA(TR, PER2) * .382);
			UB382.Name = "UB382";
			UB382.SetAttrs("Width2,ColorViolet");
			FormulaData LB382 = Sband - (MA(TR, PER2) * .382);
			LB382.Name = "LB382";
			LB382.SetAttrs("Width2,ColorViolet");
			// The constant condition 1 fills between the two upper bands on every bar.
			FormulaData XA = FILLRGN(1, UB133, UB382);
			XA.SetAttrs("Brush#200000C0");
			FormulaData XB = FILLRGN(1, LB133, LB382);
			XB.SetAttrs("Brush#200000C0");
			return new FormulaPackage(new[] { Sband, UB133, LB133, UB382, LB382, XA, XB },"");

		}

		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
