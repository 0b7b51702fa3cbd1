/*
 * Draws a price channel from the N bars before each bar: the upper band is their highest high, the
 * lower band their lowest low, and the middle band the average of the two. A shaded region fills
 * the space between the bands. All four series go back to the host in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Plots Donchain Channels on main graph.
	/// </summary>
	/// <seealso cref="HK_Donchain_Channels.Run(IDataProvider)"/>
	[UserCategory("HK")]
	public class HK_Donchain_Channels : FormulaBase
	{
		/// <summary>
		/// Initialise the formula parameters
		/// </summary>
		public HK_Donchain_Channels()
		{
			AddParam("N", "20", "2", "100", "", FormulaParamType.Discrete);
		}
		/// <summary>
		/// Donchain's N
		/// </summary>
		public double N;

		/// <summary>
		/// Run the function
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// REF shifts the highs back one bar, so a bar's own high never sets its band. With
			// highs 10, 12, 11 and N=2, the third bar's band is max(10, 12) = 12.
			FormulaData upperBand = HHV(REF(this.HIGH,1),N); upperBand.Name = "upperBand"; upperBand.SetAttrs("width2,ColorBlack");
			FormulaData lowerBand = LLV(REF(this.LOW,1),N); lowerBand.Name = "lowerBand";  lowerBand.SetAttrs("width2,ColorBlack");
            // With an upper band of 12 and a lower band of 8, this gives 10.
            FormulaData middleBand = (upperBand+lowerBand)/2; middleBand.Name = "middleBand"; middleBand.SetAttrs("width2,ColorBlack");
			// The constant condition 1 shades between the bands on every bar.
			FormulaData fill = FILLRGN((FormulaData)1, lowerBand, upperBand); fill.SetAttrs("Brush#100000C0");
			return new FormulaPackage(new FormulaData[] {upperBand, lowerBand, middleBand, fill});
		}

		public override string LongName
		{
			get {return "Channels";}
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
