/*
 * Builds one event series from the midpoint (OPEN + CLOSE) / 2. The midpoint is smoothed by
 * BUTTERWORTHFILTER_2POLE with lengths N1 and N2, and the first result is divided by the second
 * into B. Run marks the bars where B drops through the constant level 1.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_X2_Pct_Diff_XBzero : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public HK_Butterworth_2_Pole_X2_Pct_Diff_XBzero()
		{
			AddParam("N1", "3", "0", "100", "", FormulaParamType.INTEGER);
			AddParam("N2", "60", "0", "100", "", FormulaParamType.INTEGER);
			AddParam("N3", "2", "0", "100", "", FormulaParamType.INTEGER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, N1);
			A1.Name = "A1";
			A1.SetAttrs("width2,ColorCyan");
			FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, N2);
			A2.Name = "A2";
			A2.SetAttrs("width2,ColorMagenta");
			// With A1 = 101 and A2 = 100, B = 1.01. If the next bar gives A1 = 99.5 with A2 still
			// 100, B = 0.995, and B has moved from above 1 to below it.
			FormulaData B = A1 / A2;
			B.Name = "B";
			B.SetAttrs("Width2,ColorBlue");
			FormulaData B2 = BUTTERWORTHFILTER_2POLE(B, N3);
			B2.Name = "B2";
			B2.SetAttrs("width2,ColorRed");
			// The bands use the same 34-bar length and the same 1.3185 multiplier as the other
			// files in this group. They do not feed the crossing test below.
			FormulaData UpperZone = MA(B, 34d) + (FormulaData)1.3185 * STD(B, 34d);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("width2,colorBlack");
			FormulaData LowerZone = MA(B, 34d) - (FormulaData)1.3185 * STD(B, 34d);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("width2,colorBlack");
			// Only this series is returned. It flags the bar where B falls through 1, that is where
			// the percent difference of A1 over A2 falls through zero.
			FormulaData Event = CROSSBELOW(B, (FormulaData)1d);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new FormulaData[1]
			{
				Event
			}, "");
		}

		public override string LongName => "Event";

		public override string Description => "";
	}
}
