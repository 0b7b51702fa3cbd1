/*
 * Applies the same ten-lookback upward-range rating as a majority vote and marks the bars where
 * the combined total drops below the halfway level. A bar's score is smoothed once per lookback
 * and then twice more over 2 bars. Each result becomes a 0/1 flag, and the flags are summed and
 * scaled into Total. Only the event series goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_5_Thru_50_XB50 : FormulaBase
	{

		public HK_Oracle_Bands_Pct_Buyers_5_Thru_50_XB50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// For a bar with a zero range the score is a neutral 50, because the division is
			// skipped. Any other bar gets a score between 0 and 100 whenever OPEN and CLOSE lie
			// inside the range. With HIGH 4, LOW 2, OPEN 3.5 and CLOSE 2.5, the score is
			// (0.5+0.5)/2/2*100 = 25.
			var M5 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 5),2),2) > 50), 1, 0);
	M5.Name = "AB5";
			var M10 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 10),2),2) > 50), 1, 0);
	M10.Name = "AB10";
			var M15 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 15),2),2) > 50), 1, 0);
	M15.Name = "AB15";
			var M20 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20),2),2) > 50), 1, 0);
	M20.Name = "AB20";
			var M25 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 25),2),2) > 50), 1, 0);
	M25.Name = "AB25";
			var M30 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30),2),2) > 50), 1, 0);
	M30.Name = "AB30";
			var M35 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 35),2),2) > 50), 1, 0);
	M35.Name = "AB35";
			var M40 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40),2),2) > 50), 1, 0);
	M40.Name = "AB40";
			var M45 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 45),2),2) > 50), 1, 0);
	M45.Name = "AB45";
			var M50 = IF((MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 50),2),2) > 50), 1, 0);
	M50.Name = "AB50";
			// Total is a multiple of 10 between 0 and 100, and it reaches 50 when exactly five
			// lookbacks are flagged.
			var T = (M5 + M10 + M15 + M20 + M25 + M30 + M35 + M40 + M45 + M50) * 10;
	T.Name = "Total";
	T.SetAttrs("width2,ColorBlack");
			var TA = MA(T, 3);
	TA.Name = "TotalA";
	TA.SetAttrs("Width2,ColorRed");
			// Fires on a fall through the fixed level 50, for example Total going from 60 to 40
			// when two lookbacks lose their flag.
			var Event = CROSSBELOW(T, 50);
	Event.Name = "Event";
	Event.SetAttrs("ColorRed");
			return new FormulaPackage(new []
			{
				Event
			}, "");
		}

		public override string LongName => "Event";

		public override string Description => "";
	}
}
