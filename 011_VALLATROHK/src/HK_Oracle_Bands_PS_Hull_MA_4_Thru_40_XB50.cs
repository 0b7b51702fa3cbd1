/*
 * Scores the direction of ten Hull moving averages of the close and flags the bar where that score
 * drops through the fixed midpoint of 50. For each period from 4 to 40 in steps of 4, it marks
 * bars where the average rose or fell against the previous bar. It then compares the BARSSINCE
 * counts to decide whether the latest move was up. The ten up flags are summed and scaled into
 * Total, and Run returns only the Event series.
 */
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Hull_MA_4_Thru_40_XB50() : base()
        {

        }

        public override string LongName => "Event";

        public override string Description => "";

        /// <summary>
        /// Each call rebuilds every series from the provider passed in, so nothing carries over
        /// between runs.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, because C and every indicator
            // call below come after this line.
            DataProvider = DP;

            // True on bars where the 4-period Hull average is above its own value one bar earlier.
            var A5 = HULLMA(C, 4) > REF(HULLMA(C, 4), 1);
            A5.Name = "A5";
            // On a bar where the average is unchanged, both A5 and B5 are false, so neither count
            // resets there.
            var B5 = HULLMA(C, 4) < REF(HULLMA(C, 4), 1);
            B5.Name = "B5";
            // True when the last rise is more recent than the last fall. For example, a rise 2
            // bars ago and a fall 5 bars ago gives 2 < 5, so the flag is true.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // This mirrors Long5. When the two counts tie, both Long5 and Short5 are false.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same four-series block repeats for periods 8, 12 and so on up to 40. The numeric
            // suffix in each name is not the period.
            var A10 = HULLMA(C, 8) > REF(HULLMA(C, 8), 1);
            A10.Name = "A10";
            var B10 = HULLMA(C, 8) < REF(HULLMA(C, 8), 1);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var A15 = HULLMA(C, 12) > REF(HULLMA(C, 12), 1);
            A15.Name = "A15";
            var B15 = HULLMA(C, 12) < REF(HULLMA(C, 12), 1);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var A20 = HULLMA(C, 16) > REF(HULLMA(C, 16), 1);
            A20.Name = "A20";
            var B20 = HULLMA(C, 16) < REF(HULLMA(C, 16), 1);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var A25 = HULLMA(C, 20) > REF(HULLMA(C, 20), 1);
            A25.Name = "A25";
            var B25 = HULLMA(C, 20) < REF(HULLMA(C, 20), 1);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            var A30 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1);
            A30.Name = "A30";
            var B30 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var A35 = HULLMA(C, 28) > REF(HULLMA(C, 28), 1);
            A35.Name = "A35";
            var B35 = HULLMA(C, 28) < REF(HULLMA(C, 28), 1);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var A40 = HULLMA(C, 32) > REF(HULLMA(C, 32), 1);
            A40.Name = "A40";
            var B40 = HULLMA(C, 32) < REF(HULLMA(C, 32), 1);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var A45 = HULLMA(C, 36) > REF(HULLMA(C, 36), 1);
            A45.Name = "A45";
            var B45 = HULLMA(C, 36) < REF(HULLMA(C, 36), 1);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            var A50 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1);
            A50.Name = "A50";
            var B50 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag adds one, and the sum times 10 gives steps of 10 from 0 to 100. For
            // example, seven rising averages give 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a three-bar average of Total, named and coloured for display. Event here
            // does not depend on it.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total drops through the fixed level 50, for example from 60 on one bar to
            // 40 on the next.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event is placed in the package, so it is the one series returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
