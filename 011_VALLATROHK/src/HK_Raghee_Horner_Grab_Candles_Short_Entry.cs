/*
 * Returns a single Event series that is true on bars where C moves below LB, the EMA of the lows
 * over 34 bars, after a bar where it was not below it.
 */
namespace VALLATRO.HK
{

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Raghee_Horner_Grab_Candles_Short_Entry : FormulaBase
	{
		public HK_Raghee_Horner_Grab_Candles_Short_Entry()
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
			// Bearish needs C strictly below LB, so a close exactly equal to LB leaves it at 0.
			var Bearish = IF(C < LB, 1, 0);
			Bearish.Name = "Bearish";
			Bearish.SetAttrs("width2,ColorRed");
			var Neutral = IF(C < HB & C > LB, 1, 0);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("width2,ColorBlue");
			// With Bearish at 0, 1, 1 on three bars, Event is true only on the middle bar.
			var Event = Bearish == 1 & REF(Bearish, 1) == 0;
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
