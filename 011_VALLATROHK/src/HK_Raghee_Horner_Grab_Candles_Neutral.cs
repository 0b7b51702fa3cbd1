/*
 * Returns a single Event series marking bars where C enters the zone strictly between LB and HB,
 * the 34-bar EMAs of lows and highs, from outside or from either edge of it.
 */
namespace VALLATRO.HK
{

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Raghee_Horner_Grab_Candles_Neutral : FormulaBase
	{
		public HK_Raghee_Horner_Grab_Candles_Neutral()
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
			var Bearish = IF(C < LB, 1, 0);
			Bearish.Name = "Bearish";
			Bearish.SetAttrs("width2,ColorRed");
			// Neutral is 0 when C is at or beyond either band edge, so touching HB or LB exactly
			// counts as leaving the zone.
			var Neutral = IF(C < HB & C > LB, 1, 0);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("width2,ColorBlue");
			// Neutral holds only 0 or 1, so crossing above 0.5 means a change from 0 to 1, for
			// example when C drops from above HB to between the bands.
			var Event = CROSSABOVE(Neutral, 0.5);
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
