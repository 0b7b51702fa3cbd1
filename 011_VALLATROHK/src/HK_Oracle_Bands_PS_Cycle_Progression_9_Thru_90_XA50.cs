/*
 * Scores how many of ten lookback windows of closing prices currently lean upward, and flags the
 * bar where that score rises past the halfway mark. For each window, Run counts up-closes and
 * down-closes, keeps whichever side last held the majority, and marks the window as Long (green)
 * or Short (red). The ten Long flags are summed and scaled into Total, which is smoothed into
 * TotalA. Event marks the bar where Total crosses above 50. Every series is built inside one call
 * to Run from data read through the data provider.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_9_Thru_90_XA50 : FormulaBase
    {
        /// <summary>
        /// Builds every series as an expression in one pass. Only Event goes into the returned
        /// package, so the other named series and their colour attributes are not part of the
        /// result.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // C and REF read their data through this provider, so it is assigned before any series
            // expression is built.
            DataProvider = DP;

            // Over the last 9 bars, one sum counts up-closes (close above the previous close) and
            // the other counts down-closes. Unchanged closes count for neither. B5 holds when
            // down-closes outnumber up-closes, for example 3 up and 5 down.
            var B5 = SUM(IF(C > REF(C, 1), 1, 0), 9) < SUM(IF(C < REF(C, 1), 1, 0), 9);
            B5.Name = "B5";
            // A5 is the opposite majority. On a tie, such as 4 up and 4 down, neither A5 nor B5 is
            // true.
            var A5 = SUM(IF(C > REF(C, 1), 1, 0), 9) > SUM(IF(C < REF(C, 1), 1, 0), 9);
            A5.Name = "A5";
            // Long5 is true when A5 was true more recently than B5. A tie bar therefore keeps the
            // previous side instead of flipping it. Short5 mirrors this, and both are false only
            // when the two bar counts are equal.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Repeats the four series of the 9-bar block. The window grows by 9 bars per block, up
            // to 90, so each later block needs a longer run of closes to change its majority.
            var B10 = SUM(IF(C > REF(C, 1), 1, 0), 18) < SUM(IF(C < REF(C, 1), 1, 0), 18);
            B10.Name = "B10";
            var A10 = SUM(IF(C > REF(C, 1), 1, 0), 18) > SUM(IF(C < REF(C, 1), 1, 0), 18);
            A10.Name = "A10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            var B15 = SUM(IF(C > REF(C, 1), 1, 0), 27) < SUM(IF(C < REF(C, 1), 1, 0), 27);
            B15.Name = "B15";
            var A15 = SUM(IF(C > REF(C, 1), 1, 0), 27) > SUM(IF(C < REF(C, 1), 1, 0), 27);
            A15.Name = "A15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            var B20 = SUM(IF(C > REF(C, 1), 1, 0), 36) < SUM(IF(C < REF(C, 1), 1, 0), 36);
            B20.Name = "B20";
            var A20 = SUM(IF(C > REF(C, 1), 1, 0), 36) > SUM(IF(C < REF(C, 1), 1, 0), 36);
            A20.Name = "A20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            var B25 = SUM(IF(C > REF(C, 1), 1, 0), 45) < SUM(IF(C < REF(C, 1), 1, 0), 45);
            B25.Name = "B25";
            var A25 = SUM(IF(C > REF(C, 1), 1, 0), 45) > SUM(IF(C < REF(C, 1), 1, 0), 45);
            A25.Name = "A25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            var B30 = SUM(IF(C > REF(C, 1), 1, 0), 54) < SUM(IF(C < REF(C, 1), 1, 0), 54);
            B30.Name = "B30";
            var A30 = SUM(IF(C > REF(C, 1), 1, 0), 54) > SUM(IF(C < REF(C, 1), 1, 0), 54);
            A30.Name = "A30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            var B35 = SUM(IF(C > REF(C, 1), 1, 0), 63) < SUM(IF(C < REF(C, 1), 1, 0), 63);
            B35.Name = "B35";
            var A35 = SUM(IF(C > REF(C, 1), 1, 0), 63) > SUM(IF(C < REF(C, 1), 1, 0), 63);
            A35.Name = "A35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            var B40 = SUM(IF(C > REF(C, 1), 1, 0), 72) < SUM(IF(C < REF(C, 1), 1, 0), 72);
            B40.Name = "B40";
            var A40 = SUM(IF(C > REF(C, 1), 1, 0), 72) > SUM(IF(C < REF(C, 1), 1, 0), 72);
            A40.Name = "A40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            var B45 = SUM(IF(C > REF(C, 1), 1, 0), 81) < SUM(IF(C < REF(C, 1), 1, 0), 81);
            B45.Name = "B45";
            var A45 = SUM(IF(C > REF(C, 1), 1, 0), 81) > SUM(IF(C < REF(C, 1), 1, 0), 81);
            A45.Name = "A45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // The last and slowest block, over 90 bars.
            var B50 = SUM(IF(C > REF(C, 1), 1, 0), 90) < SUM(IF(C < REF(C, 1), 1, 0), 90);
            B50.Name = "B50";
            var A50 = SUM(IF(C > REF(C, 1), 1, 0), 90) > SUM(IF(C < REF(C, 1), 1, 0), 90);
            A50.Name = "A50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Each Long flag adds 1, so Total runs from 0 to 100 in steps of 10. For example, 7 of
            // 10 windows Long gives 70. Short flags do not enter the sum.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of Total.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event fires on the bar where Total passes above 50, for example a move from 40 to
            // 60. This means a majority of the windows has just turned Long.
            var Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            return new FormulaPackage(new[] { Event }, "");
        }

        /// <summary>
        /// The indicator is listed under the name of its single output series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
