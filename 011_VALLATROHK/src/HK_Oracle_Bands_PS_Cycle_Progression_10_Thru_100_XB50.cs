/*
 * Scores trend agreement across ten look-back windows of 10 to 100 bars and flags the bar where
 * that score falls through 50. For each window, counts of up-closes and down-closes over the
 * window decide which side currently leads. Whichever side led most recently sets a Long or Short
 * flag for that window. The ten Long flags are summed and scaled to a 0–100 Total. Run is the only
 * entry point, and it returns just the Event series built from Total.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" category. Its LongName matches the name of the single series Run
    /// returns.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_XB50 : FormulaBase
    {
       
        /// <summary>
        /// Builds every series from the close series C on the supplied provider. Each step depends
        /// only on series defined above it, so the order matters only in that sense.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since C and the SUM/REF/BARSSINCE helpers read
            // from the provider.
            this.DataProvider = DP;
            // Over the last 10 bars, counts bars whose close is below the previous close and
            // compares that with the count of bars closing above it. B5 holds where down-closes
            // outnumber up-closes. Unchanged closes count on neither side. For example, 3 up, 6
            // down and 1 flat sets B5.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 10) < SUM(IF(C < REF(C, 1), 1, 0), 10);
            B5.Name = "B5";
            // Mirror of B5: holds where up-closes outnumber down-closes. With equal counts, such
            // as 4 up, 4 down and 2 flat, both A5 and B5 are false on that bar.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 10) > SUM(IF(C < REF(C, 1), 1, 0), 10);
            A5.Name = "A5";       
            // Long holds when an A bar is more recent than the last B bar, so the most recent
            // majority was up. If both bar counts are equal, Long5 and Short5 are both false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // Strict opposite of Long5, so it holds when the latest majority was down.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same pattern repeats with the window doubled from each suffix: suffix 10 uses 20
            // bars, and so on up to suffix 50 with 100 bars.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20);
            B10.Name = "B10";

            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 30) < SUM(IF(C < REF(C, 1), 1, 0), 30);
            B15.Name = "B15";

            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 30) > SUM(IF(C < REF(C, 1), 1, 0), 30);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40);
            B20.Name = "B20";

            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 50) < SUM(IF(C < REF(C, 1), 1, 0), 50);
            B25.Name = "B25";

            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 50) > SUM(IF(C < REF(C, 1), 1, 0), 50);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 60) < SUM(IF(C < REF(C, 1), 1, 0), 60);
            B30.Name = "B30";

            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 60) > SUM(IF(C < REF(C, 1), 1, 0), 60);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 70) < SUM(IF(C < REF(C, 1), 1, 0), 70);
            B35.Name = "B35";

            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 70) > SUM(IF(C < REF(C, 1), 1, 0), 70);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");


            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 80) < SUM(IF(C < REF(C, 1), 1, 0), 80);
            B40.Name = "B40";

            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 80) > SUM(IF(C < REF(C, 1), 1, 0), 80);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 90) < SUM(IF(C < REF(C, 1), 1, 0), 90);
            B45.Name = "B45";

            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 90) > SUM(IF(C < REF(C, 1), 1, 0), 90);
            A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 100) < SUM(IF(C < REF(C, 1), 1, 0), 100);
            B50.Name = "B50";

            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 100) > SUM(IF(C < REF(C, 1), 1, 0), 100);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");


            // Sums the ten Long flags and scales by 10. If each flag evaluates to 1 or 0, Total
            // runs from 0 to 100. For example, seven windows showing Long gives 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total that smooths single-bar jumps of 10.
            FormulaData TotalA = MA(Total,3);
             TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where Total crosses from above to below 50, meaning the count of Long
            // windows drops under five.
            FormulaData Event = CROSSBELOW(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            // Only Event is handed back to the host, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }

        }


    }
}
