/*
 * Scores how many of ten lookback windows lean upward and flags the bar where that agreement
 * drops. For each window from 5 to 50 bars, in steps of 5, it counts up-closes against down-closes
 * and marks which side won most recently. It sums the ten bullish marks into a score from 0 to
 * 100. Run returns only the series marking bars where that score crosses below 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XB50() : base()
		{
		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before any series below is built.
			DataProvider = DP;

			// B5 is true when, over the last 5 bars, closes below the previous close outnumber
			// closes above it; unchanged closes count for neither side. Example: 3 down, 1 up and
			// 1 flat gives B5 true and A5 false, while 2 up, 2 down and 1 flat leaves both false.
			FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 5) < SUM(IF(C < REF(C, 1), 1, 0), 5);
			B5.Name = "B5";
			FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 5) > SUM(IF(C < REF(C, 1), 1, 0), 5);
			A5.Name = "A5";
			// Long5 holds when A5 fired more recently than B5, so it stays true through tied bars
			// where neither condition holds, until B5 next fires. Short5 is the mirror test.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// This repeats the 5-bar construction with a 10-bar window; each later block uses a
			// window 5 bars longer, up to 50.
			FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 10) < SUM(IF(C < REF(C, 1), 1, 0), 10);
			B10.Name = "B10";
			FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 10) > SUM(IF(C < REF(C, 1), 1, 0), 10);
			A10.Name = "A10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 15) < SUM(IF(C < REF(C, 1), 1, 0), 15);
			B15.Name = "B15";
			FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 15) > SUM(IF(C < REF(C, 1), 1, 0), 15);
			A15.Name = "A15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20);
			B20.Name = "B20";
			FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20);
			A20.Name = "A20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 25) < SUM(IF(C < REF(C, 1), 1, 0), 25);
			B25.Name = "B25";
			FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 25) > SUM(IF(C < REF(C, 1), 1, 0), 25);
			A25.Name = "A25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 30) < SUM(IF(C < REF(C, 1), 1, 0), 30);
			B30.Name = "B30";
			FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 30) > SUM(IF(C < REF(C, 1), 1, 0), 30);
			A30.Name = "A30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 35) < SUM(IF(C < REF(C, 1), 1, 0), 35);
			B35.Name = "B35";
			FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 35) > SUM(IF(C < REF(C, 1), 1, 0), 35);
			A35.Name = "A35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40);
			B40.Name = "B40";
			FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40);
			A40.Name = "A40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 45) < SUM(IF(C < REF(C, 1), 1, 0), 45);
			B45.Name = "B45";
			FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 45) > SUM(IF(C < REF(C, 1), 1, 0), 45);
			A45.Name = "A45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 50) < SUM(IF(C < REF(C, 1), 1, 0), 50);
			B50.Name = "B50";
			FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 50) > SUM(IF(C < REF(C, 1), 1, 0), 50);
			A50.Name = "A50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each Long term is 0 or 1, so Total counts the windows whose most recent winner was
			// the up side, scaled to 0..100 in steps of 10. Example: 7 of 10 windows long gives
			// 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Event marks the bar where Total moves under 50, for example from 60 to 40. Because
			// Total moves in steps of 10, it can also sit exactly at 50.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Only Event is packaged, so it is the single series the caller receives from Run.
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		/// <summary>
		/// LongName matches the name given to the sole output series.
		/// </summary>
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
