/*
 * Draws a shaded channel. The highs and lows from LB bars back are each smoothed with an N-bar
 * moving average, and the area between the two averages is filled. Only the two averages and the
 * fill are returned, and their value labels are hidden.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class AG_64HL_Bands_Adjustable : FormulaBase
	{
		public AG_64HL_Bands_Adjustable()
		{
			AddParam("LB", "4", "0", "100", "", FormulaParamType.Double);
			AddParam("N", "6", "0", "100", "", FormulaParamType.Double);
		}

		public double LB;
		public double N;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 64HL
			FormulaData hline = REF(this.HIGH, LB); hline.Name = "RH";
			// With LB = 4, each bar reads the high and low from four bars earlier. These raw RH
			// and RL series are not returned; only their averages are.
			FormulaData lline = REF(this.LOW, LB); lline.Name = "RL";

			FormulaData hlneMA = MA(hline, N); hlneMA.Name = "HBand";
			hlneMA.SetAttrs("Width2,colorgreen");
			FormulaData lineMA = MA(lline, N); lineMA.Name = "LBand";
			lineMA.SetAttrs("Width2,colorred");

			// FillNearRange Channel
			FormulaData fillHL = FILLRGN (1, lineMA, hlneMA);
			fillHL.SetAttrs("Brush#200000C0");

			// hide lines
			SETTEXTVISIBLE(hlneMA, false);
			SETTEXTVISIBLE(lineMA, false);

			return new FormulaPackage(new FormulaData[] 
			{

				hlneMA,
				lineMA,
				fillHL,

			}, "");
		}

		public override string LongName
		{
			get
			{
				return "64HL";
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
