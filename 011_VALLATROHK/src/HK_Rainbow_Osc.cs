/*
 * Plots a rainbow-style oscillator: the close minus the mean of ten progressively re-smoothed
 * 2-bar averages, scaled by the 10-bar close range, with 34-bar standard-deviation bands and a
 * 5-bar signal line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Rainbow_Osc : FormulaBase
    {
		public HK_Rainbow_Osc() : base()
		{
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			// Each term applies MA(…, 2) once more than the term before it, and the bracket
			// divides the ten-term sum by 10; the divisor is zero whenever the last ten closes are
			// all equal.
			FormulaData B = 100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) +MA(MA(MA(C, 2), 2), 2) +MA(MA(MA(MA(C, 2), 2), 2), 2) +MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) +MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) +MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) +MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) +MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) +MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10) / (HHV(C, 10) - LLV(C, 10));
			B.Name = "B";
			B.SetAttrs("Colorstick");

			// The bands sit 1.3185 standard deviations of B on either side of B's 34-bar mean, and
			// LZ mirrors UZ below that mean.
			FormulaData UZ = MA(B,34)+1.3185*STD(B,34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");

			FormulaData LZ = MA(B, 34) - 1.3185*STD(B, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");

			FormulaData Signal = MA(B, 5);
			Signal.Name = "Signal";
			Signal.SetAttrs("ColorBlue");

			return new FormulaPackage(new FormulaData[]{
				B,UZ,LZ,Signal

			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Osc";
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
