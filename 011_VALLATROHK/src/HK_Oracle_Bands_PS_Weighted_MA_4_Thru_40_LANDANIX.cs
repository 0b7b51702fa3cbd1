/*
 * Produces one event series over price bars from ten weighted moving averages of the close, with
 * periods 4 through 40 in steps of 4. For each average it flags whether its most recent rise is
 * more recent than its most recent fall. The ten flags are summed and scaled into a score from 0
 * to 100. The score is smoothed with a 3-bar average, and the event marks bars where the score
 * crosses above that average. Run does all the work in order: it binds the data provider, derives
 * every series from the close, and returns only the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// All the work happens in Run, which the host calls with a data provider; the constructor and
    /// the two name properties do no work.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_4_Thru_40_LANDANIX() : base(){}

        /// <summary>
        /// Same text as the Name given to the returned series in Run.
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

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so every calculation below uses this provider's
            // bars.
            DataProvider = DP;
            // True on bars where the 4-period weighted average is above its value one bar earlier;
            // an unchanged average makes neither this nor the falling series true.
            var rising5 = WEIGHTEDMA(C, 4) > REF(WEIGHTEDMA(C, 4), 1);
            rising5.Name = "A5";
            var falling5 = WEIGHTEDMA(C, 4) < REF(WEIGHTEDMA(C, 4), 1);
            falling5.Name = "B5";
            // True when the latest rising bar is nearer than the latest falling bar. For example,
            // a rise 2 bars ago and a fall 5 bars ago gives 2 < 5, so true. A flat bar adds one to
            // both counts, so the state holds until the opposite move appears.
            var long5 = BARSSINCE(rising5) < BARSSINCE(falling5);
            long5.Name = "Long5";
            long5.SetAttrs("ColorGreen");
            // Mirror of Long5; when both counts are equal, neither Long5 nor Short5 is true.
            var short5 = BARSSINCE(rising5) > BARSSINCE(falling5);
            short5.Name = "Short5";
            short5.SetAttrs("ColorRed");
            // The same rise, fall, long and short pattern repeats, with the averaging period
            // growing by 4 in each block.
            var rising10 = WEIGHTEDMA(C, 8) > REF(WEIGHTEDMA(C, 8), 1);
            rising10.Name = "A10";
            var falling10 = WEIGHTEDMA(C, 8) < REF(WEIGHTEDMA(C, 8), 1);
            falling10.Name = "B10";
            var long10 = BARSSINCE(rising10) < BARSSINCE(falling10);
            long10.Name = "Long10";
            long10.SetAttrs("ColorGreen");
            var short10 = BARSSINCE(rising10) > BARSSINCE(falling10);
            short10.Name = "Short10";
            short10.SetAttrs("ColorRed");
            var rising15 = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1);
            rising15.Name = "A15";
            var falling15 = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1);
            falling15.Name = "B15";
            var long15 = BARSSINCE(rising15) < BARSSINCE(falling15);
            long15.Name = "Long15";
            long15.SetAttrs("ColorGreen");
            var short15 = BARSSINCE(rising15) > BARSSINCE(falling15);
            short15.Name = "Short15";
            short15.SetAttrs("ColorRed");
            var rising20 = WEIGHTEDMA(C, 16) > REF(WEIGHTEDMA(C, 16), 1);
            rising20.Name = "A20";
            var falling20 = WEIGHTEDMA(C, 16) < REF(WEIGHTEDMA(C, 16), 1);
            falling20.Name = "B20";
            var long20 = BARSSINCE(rising20) < BARSSINCE(falling20);
            long20.Name = "Long20";
            long20.SetAttrs("ColorGreen");
            var short20 = BARSSINCE(rising20) > BARSSINCE(falling20);
            short20.Name = "Short20";
            short20.SetAttrs("ColorRed");
            var rising25 = WEIGHTEDMA(C, 20) > REF(WEIGHTEDMA(C, 20), 1);
            rising25.Name = "A25";
            var falling25 = WEIGHTEDMA(C, 20) < REF(WEIGHTEDMA(C, 20), 1);
            falling25.Name = "B25";
            var long25 = BARSSINCE(rising25) < BARSSINCE(falling25);
            long25.Name = "Long25";
            long25.SetAttrs("ColorGreen");
            var short25 = BARSSINCE(rising25) > BARSSINCE(falling25);
            short25.Name = "Short25";
            short25.SetAttrs("ColorRed");
            var rising30 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
            rising30.Name = "A30";
            var falling30 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
            falling30.Name = "B30";
            var long30 = BARSSINCE(rising30) < BARSSINCE(falling30);
            long30.Name = "Long30";
            long30.SetAttrs("ColorGreen");
            var short30 = BARSSINCE(rising30) > BARSSINCE(falling30);
            short30.Name = "Short30";
            short30.SetAttrs("ColorRed");
            var rising35 = WEIGHTEDMA(C, 28) > REF(WEIGHTEDMA(C, 28), 1);
            rising35.Name = "A35";
            var falling35 = WEIGHTEDMA(C, 28) < REF(WEIGHTEDMA(C, 28), 1);
            falling35.Name = "B35";
            var long35 = BARSSINCE(rising35) < BARSSINCE(falling35);
            long35.Name = "Long35";
            long35.SetAttrs("ColorGreen");
            var short35 = BARSSINCE(rising35) > BARSSINCE(falling35);
            short35.Name = "Short35";
            short35.SetAttrs("ColorRed");
            var rising40 = WEIGHTEDMA(C, 32) > REF(WEIGHTEDMA(C, 32), 1);
            rising40.Name = "A40";
            var falling40 = WEIGHTEDMA(C, 32) < REF(WEIGHTEDMA(C, 32), 1);
            falling40.Name = "B40";
            var long40 = BARSSINCE(rising40) < BARSSINCE(falling40);
            long40.Name = "Long40";
            long40.SetAttrs("ColorGreen");
            var short40 = BARSSINCE(rising40) > BARSSINCE(falling40);
            short40.Name = "Short40";
            short40.SetAttrs("ColorRed");
            var rising45 = WEIGHTEDMA(C, 36) > REF(WEIGHTEDMA(C, 36), 1);
            rising45.Name = "A45";
            var falling45 = WEIGHTEDMA(C, 36) < REF(WEIGHTEDMA(C, 36), 1);
            falling45.Name = "B45";
            var long45 = BARSSINCE(rising45) < BARSSINCE(falling45);
            long45.Name = "Long45";
            long45.SetAttrs("ColorGreen");
            var short45 = BARSSINCE(rising45) > BARSSINCE(falling45);
            short45.Name = "Short45";
            short45.SetAttrs("ColorRed");
            // Last block, using a 40-bar weighted average.
            var rising50 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1);
            rising50.Name = "A50";
            var falling50 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1);
            falling50.Name = "B50";
            var long50 = BARSSINCE(rising50) < BARSSINCE(falling50);
            long50.Name = "Long50";
            long50.SetAttrs("ColorGreen");
            var short50 = BARSSINCE(rising50) > BARSSINCE(falling50);
            short50.Name = "Short50";
            short50.SetAttrs("ColorRed");
            // Each Long series adds 1 when true and 0 otherwise, so the sum runs from 0 to 10 and
            // the scaled total from 0 to 100. For example, 7 long averages give a total of 70.
            var total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Lags the total by averaging its last 3 bars, so a quickly rising total moves above
            // this line.
            var total_a = MA(total, 3);
            total_a.Name = "TotalA";
            total_a.SetAttrs("Width2,ColorRed");
            // Fires where Total crosses above TotalA. For example, Total jumps from 60 to 80 while
            // TotalA is still pulled down by earlier, lower totals.
            var ACT = CROSSABOVE(total, total_a);
            ACT.Name="Event";
            ACT.SetAttrs(("ColorGreen"));
            // The package holds only the event series, so none of the Long, Short, Total or TotalA
            // series reach the host.
            return new FormulaPackage(new FormulaData[]{ACT}, "");
        }

    }
}
