/*
 * Splits the Parabolic SAR into two dot series whose colour shows which side of the SAR the close
 * is on. P is computed once from the two parameters. BullP keeps P where the close is at or above
 * it and BearP where the close is below, and each is NaN otherwise. So every bar with a value
 * draws exactly one green or red dot. P itself is not returned, only its two coloured copies.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
	[UserCategory("HK")]
	public class HK_PSAR_Colored : FormulaBase
	{
		public double ACCELERATIONFACTOR;
		public double ACCELERATIONLIMIT;

		public HK_PSAR_Colored()
		{
			// Both values go straight to PSAR, AccelerationFactor as its first argument and
			// AccelerationLimit as its second.
			base.AddParam("AccelerationFactor", ".02", "0", "1000", "", FormulaParamType.General);
			base.AddParam("AccelerationLimit", ".2", "0", "1000", "", FormulaParamType.General);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var P = PSAR(ACCELERATIONFACTOR,ACCELERATIONLIMIT); P.Name = "P"; P.SetAttrs("CIRCLEDOT");
			// A close exactly on the SAR counts as bullish, so the two conditions never overlap.
			var BullP = IF((CLOSE>=P),P,double.NaN); BullP.Name = "BullP"; BullP.SetAttrs("width2,CircleDot,BrushGreen,ColorGreen");
			var BearP = IF((CLOSE<P),P,double.NaN); BearP.Name = "BearP"; BearP.SetAttrs("width2,CircleDot,BrushRed,ColorRed");
			FormulaData[] allPlots = { BullP, BearP};

			return new FormulaPackage(allPlots, "");
		}
		public override string LongName
		{
			get
			{
				// LongName is only a display string, and the Description text below is not used in
				// any calculation.
				return "Parabolic Stop and Reverse";
			}
		}
		public override string Description
		{
			get
			{
				return "Parabolic Stop and Reverse was introduced by J Welles Wilder.  The Parabolic SAR is a trend following indicator that is designed to create a trailing stop.  This is a point that follows a prevailing trend, giving a possible value for a stop loss order that is far enough away from the original trend to avoid being stopped out with a small consolidation and retraction moves.  The trailing stop moves with the trend, accelerating closer to price action as time passes giving the path of the indicator a parabolic look.  When price penetrates the SAR a new calculation is started taking the other side of the market with an initial setting that again allows a certain amount of initial volatility if the trend is slow to get underway.";
			}
		}
	}
}
