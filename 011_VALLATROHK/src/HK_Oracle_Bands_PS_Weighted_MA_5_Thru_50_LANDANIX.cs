/*
 * Builds a chart formula that measures how many of ten weighted moving averages, at periods 5 to
 * 50 in steps of 5, are currently trending up, and signals when that count gathers momentum. For
 * each period the code compares the average with its value one bar earlier and marks bars where it
 * rose (A) or fell (B). Which of those marks happened more recently becomes the period's Long or
 * Short state. The Long states are summed and scaled into Total, which is smoothed over 3 bars
 * into TotalA. Only the bars where Total crosses above TotalA are returned, as the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the HK category; LongName and Description below give the display text for the
	/// one series that Run returns.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_5_Thru_50_LANDANIX : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
            // Set before any series is built, so the calculations below work on the data passed to
            // this run.
            DataProvider = DP;

            // A5 is true where the 5-period weighted average is higher than one bar before; B5 is
            // the strict opposite, so a bar where the average is unchanged sets neither.
            FormulaData A5 = WEIGHTEDMA(C, 5) > REF(WEIGHTEDMA(C, 5), 1);
            A5.Name = "A5";

            FormulaData B5 = WEIGHTEDMA(C, 5) < REF(WEIGHTEDMA(C, 5), 1);
            B5.Name = "B5";

            // Long5 holds while the latest rise is newer than the latest fall. For example, if the
            // average last rose 2 bars ago and last fell 6 bars ago, 2 < 6 makes Long5 true and
            // Short5 false. If both counts are equal, neither flag is set.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Repeats the rise, fall and recency pattern for period 10; the blocks for 15 through
            // 50 follow the same shape and differ only in the period.
            FormulaData A10 = WEIGHTEDMA(C, 10) > REF(WEIGHTEDMA(C, 10), 1);
            A10.Name = "A10";

            FormulaData B10 = WEIGHTEDMA(C, 10) < REF(WEIGHTEDMA(C, 10), 1);
            B10.Name = "B10";

            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1);
            A15.Name = "A15";

            FormulaData B15 = WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1);
            B15.Name = "B15";

            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = WEIGHTEDMA(C, 20) > REF(WEIGHTEDMA(C, 20), 1);
            A20.Name = "A20";

            FormulaData B20 = WEIGHTEDMA(C, 20) < REF(WEIGHTEDMA(C, 20), 1);
            B20.Name = "B20";

            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = WEIGHTEDMA(C, 25) > REF(WEIGHTEDMA(C, 25), 1);
            A25.Name = "A25";

            FormulaData B25 = WEIGHTEDMA(C, 25) < REF(WEIGHTEDMA(C, 25), 1);
            B25.Name = "B25";

            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1);
            A30.Name = "A30";

            FormulaData B30 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1);
            B30.Name = "B30";

            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = WEIGHTEDMA(C, 35) > REF(WEIGHTEDMA(C, 35), 1);
            A35.Name = "A35";

            FormulaData B35 = WEIGHTEDMA(C, 35) < REF(WEIGHTEDMA(C, 35), 1);
            B35.Name = "B35";

            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1);
            A40.Name = "A40";

            FormulaData B40 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1);
            B40.Name = "B40";

            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = WEIGHTEDMA(C, 45) > REF(WEIGHTEDMA(C, 45), 1);
            A45.Name = "A45";

            FormulaData B45 = WEIGHTEDMA(C, 45) < REF(WEIGHTEDMA(C, 45), 1);
            B45.Name = "B45";

            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = WEIGHTEDMA(C, 50) > REF(WEIGHTEDMA(C, 50), 1);
            A50.Name = "A50";

            FormulaData B50 = WEIGHTEDMA(C, 50) < REF(WEIGHTEDMA(C, 50), 1);
            B50.Name = "B50";

            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long term is a comparison result, so the sum counts how many of the ten periods
            // are in a long state, and multiplying by 10 puts that count on a 0 to 100 scale. For
            // example, seven long periods give 70.
            FormulaData Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is a 3-bar average of Total and serves as the moving trigger line for Event.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event marks bars where Total moves from at or below TotalA to above it. For example,
            // if Total reads 40, 40, 40 and then jumps to 70, TotalA on that last bar is
            // (40+40+70)/3 = 50, and 70 > 50 marks a cross.
            FormulaData Event = (CROSSABOVE(Total, TotalA));
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is packaged for output; the per-period flags, Total and TotalA are
            // intermediate series.
            return new FormulaPackage(new[] { Event }, "");
        }
		/// <summary>
		/// Matches the name given to the returned series.
		/// </summary>
		public override string LongName
		{
			get	{ return "Event"; }
		}

		public override string Description
		{
			get	{ return ""; }
		}
	}
}
