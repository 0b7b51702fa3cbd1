/// <summary>
/// Phantom example using RSI
/// </summary>
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	/// <summary>
	/// Plots three RSI series with fixed lengths 8, 14 and 19 together in one sub-pane.
	/// </summary>
	[PanePlacement(Overlay=false)]
	[UserCategory("Momentum Indicators")]
	public class RSIRibbon: FormulaBase
	{
		/// <summary>
		/// No parameters are registered, so the three lengths can only be changed in Run.
		/// </summary>
		public RSIRibbon()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			PANE("SUB");

			// No local here is named RSI, so unlike the RSI class the inherited method can be
			// called without base.
			FormulaData RSI8=RSI(C,8);
			RSI8.Name = "RSI8";

			FormulaData RSI14=RSI(C,14);
			RSI14.Name = "RSI14";

			FormulaData RSI19=RSI(C,19);
			RSI19.Name = "RSI19";

			// The series are returned from shortest to longest length, with no guide lines or
			// shading.
			return new FormulaPackage(new FormulaData[]{RSI8,RSI14,RSI19}, "");
		}

		public override string LongName
        {
            get
            {
                return "Wilder's RSI Ribbon";
            }
        }
        public override string Description
        {
            get
            {
                return "Wilder's RSI 8, 14 and 19 indicators displayed together. When the RSI 8 is above the 14 which is above the 19, " +
                "the stock has upward momentum. When the 8 is below the 14 which is below the 19, the stock has downward momentum. See also " +
                "the Bongo indicator for an example of use.";
            }

        }

	}
}
