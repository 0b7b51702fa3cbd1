/*
 * Returns a single Event series that is true on bars where C stops being below LB, the EMA of the
 * lows over 34 bars, right after a bar where it was below it.
 */
namespace VALLATRO.HK
{

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Raghee_Horner_Grab_Candles_Short_Exit : FormulaBase
	{
		public HK_Raghee_Horner_Grab_Candles_Short_Exit()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var HB = EMA(HIGH, 34);
			HB.Name = "HB";
			HB.SetAttrs("width2,ColorGreen");
			var CB = EMA(CLOSE, 34);
			CB.Name = "CB";
			CB.SetAttrs("width2,ColorBlue");
			var LB = EMA(LOW, 34);
			LB.Name = "LB";
			LB.SetAttrs("width2,ColorRed");
			var Bullish = IF(C > HB, 1, 0);
			Bullish.Name = "Bullish";
			Bullish.SetAttrs("width2,ColorGreen");
			// Bearish is 0 whenever C is not strictly below LB, including when C equals LB.
			var Bearish = IF(C < LB, 1, 0);
			Bearish.Name = "Bearish";
			Bearish.SetAttrs("width2,ColorRed");
			var Neutral = IF(C < HB & C > LB, 1, 0);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("width2,ColorBlue");
			// With Bearish at 1, 0, 0, Event is true only on the middle bar, even if C rose only
			// back to LB.
			var Event = Bearish == 0 & REF(Bearish, 1) == 1;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{ Event }, "");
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
