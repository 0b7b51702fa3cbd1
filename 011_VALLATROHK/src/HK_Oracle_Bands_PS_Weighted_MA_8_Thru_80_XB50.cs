/*
 * Counts, bar by bar, how many of ten weighted moving averages of the close are in a rising state,
 * and flags the bar where that count, scaled to 0–100, falls below the fixed level 50. Run binds
 * the data provider first. For each period from 8 to 80 in steps of 8, it builds rising and
 * falling tests and turns them into a Long series. It then sums the ten Long series into Total and
 * returns a package that holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every calculation below starts from C.
            this.DataProvider = DP;

            // A5 is true where the 8-period weighted MA of the close is above its value one bar
            // back, and B5 is true where it is below; a flat bar sets neither.
            var A5 = WEIGHTEDMA(C, 8) > REF(WEIGHTEDMA(C, 8), 1);
            A5.Name = "A5";
            var B5 = WEIGHTEDMA(C, 8) < REF(WEIGHTEDMA(C, 8), 1);
            B5.Name = "B5";
            // Long5 follows whichever test happened more recently: a rise 2 bars ago and the last
            // fall 5 bars ago give 2 < 5, so Long5 is true, and flat bars leave that state
            // unchanged.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test, true while the last fall is more recent than the last
            // rise.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The same block repeats for every period, with the name suffix rising by 5 while the
            // period rises by 8, ending at period 80 for suffix 50.
            var A10 = WEIGHTEDMA(C, 16) > REF(WEIGHTEDMA(C, 16), 1);
            A10.Name = "A10";
            var B10 = WEIGHTEDMA(C, 16) < REF(WEIGHTEDMA(C, 16), 1);
            B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            var A15 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
            A15.Name = "A15";
            var B15 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
            B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            var A20 = WEIGHTEDMA(C, 32) > REF(WEIGHTEDMA(C, 32), 1);
            A20.Name = "A20";
            var B20 = WEIGHTEDMA(C, 32) < REF(WEIGHTEDMA(C, 32), 1);
            B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            var A25 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1);
            A25.Name = "A25";
            var B25 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1);
            B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            var A30 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1);
            A30.Name = "A30";
            var B30 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1);
            B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            var A35 = WEIGHTEDMA(C, 56) > REF(WEIGHTEDMA(C, 56), 1);
            A35.Name = "A35";
            var B35 = WEIGHTEDMA(C, 56) < REF(WEIGHTEDMA(C, 56), 1);
            B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            var A40 = WEIGHTEDMA(C, 64) > REF(WEIGHTEDMA(C, 64), 1);
            A40.Name = "A40";
            var B40 = WEIGHTEDMA(C, 64) < REF(WEIGHTEDMA(C, 64), 1);
            B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            var A45 = WEIGHTEDMA(C, 72) > REF(WEIGHTEDMA(C, 72), 1);
            A45.Name = "A45";
            var B45 = WEIGHTEDMA(C, 72) < REF(WEIGHTEDMA(C, 72), 1);
            B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            var A50 = WEIGHTEDMA(C, 80) > REF(WEIGHTEDMA(C, 80), 1);
            A50.Name = "A50";
            var B50 = WEIGHTEDMA(C, 80) < REF(WEIGHTEDMA(C, 80), 1);
            B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Taking each true Long as 1, the sum times 10 spans 0 to 100 in steps of 10; for
            // example, seven rising averages give 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages the last three Total values, so 70, 60 and 50 give 60; it is built
            // and styled here but is not part of the returned package.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bar where Total drops through 50, for example 60 on one bar and 40
            // on the next; a Total that stays below 50 does not fire again.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Event is the only series placed in the package, so it is the single output of this
            // formula.
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }

        /// <summary>
        /// Same text as the name given to the Event series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
