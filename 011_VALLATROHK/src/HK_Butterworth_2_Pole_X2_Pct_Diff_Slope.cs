/*
 * Compares the rate of change of two filtered bar midpoints. A1 and A2 are the midpoint (OPEN +
 * CLOSE) / 2 smoothed with lengths N1 and N2. Each passes through RORPCT over 2 bars and is scaled
 * by 252, and B is their quotient. B2 is the N3-bar MA of B, and two bands sit around B's 34-bar
 * mean. FILLRGN shading shows whether B is below B2 or at or above it, and which side of zero B is
 * on. The package returns B, B2, both bands and all four fills.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_X2_Pct_Diff_Slope : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public HK_Butterworth_2_Pole_X2_Pct_Diff_Slope()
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
			FormulaData SA1 = RORPCT(A1, 2d) * (FormulaData)252d;
			SA1.Name = "SA1";
			FormulaData SA2 = RORPCT(A2, 2d) * (FormulaData)252d;
			SA2.Name = "SA2";
			// Both inputs carry the same factor of 252, so it cancels. Rates of 0.5 and 0.25 give
			// B = 126 / 63 = 2. B turns negative when the two rates have opposite signs.
			FormulaData B = SA1 / SA2;
			B.Name = "B";
			B.SetAttrs("Width2,ColorBlue");
			FormulaData B2 = MA(B, N3);
			B2.Name = "B2";
			B2.SetAttrs("width2,ColorRed");
			FormulaData UpperZone = MA(B, 34d) + (FormulaData)1.3185 * STD(B, 34d);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("width2,colorBlack");
			FormulaData LowerZone = MA(B, 34d) - (FormulaData)1.3185 * STD(B, 34d);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("width2,colorBlack");
			// BMin and BMax pick, bar by bar, the lower and the higher of B and B2. The zero-side
			// fills below reach from that edge to 0.
			FormulaData BMin = MIN(B, B2);
			BMin.Name = "BMin";
			FormulaData BMax = MAX(B, B2);
			BMax.Name = "BMax";
			// Rplot and Gplot split on B < B2 versus B >= B2, so each bar falls under exactly one
			// of the two fills.
			FormulaData Rplot = FILLRGN(B < B2, B, B2);
			Rplot.SetAttrs("Brush#80FF0000");
			FormulaData Gplot = FILLRGN(B >= B2, B, B2);
			Gplot.SetAttrs("Brush#800000FF");
			FormulaData GreenLine = FILLRGN(B >= (FormulaData)0d, BMin, (FormulaData)0d);
			GreenLine.SetAttrs("Brush#5000FFFF");
			FormulaData RedLine = FILLRGN(B < (FormulaData)0d, BMax, (FormulaData)0d);
			RedLine.SetAttrs("Brush#50FF00FF");
			return new FormulaPackage(new FormulaData[8]
			{
				B, B2, UpperZone, LowerZone, Rplot, Gplot, GreenLine, RedLine
			}, "");
		}

		public override string LongName => "";

		public override string Description => "";
	}
}
