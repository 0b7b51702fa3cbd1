/*
 * Builds a chart indicator that scores trend agreement across ten lookback windows of 10 to 100
 * bars from closing prices. For each window it counts up closes and down closes. It then tracks
 * whether the up-majority or the down-majority condition happened more recently. The ten long
 * flags are summed and scaled to a 0–100 Total. Only the bar where Total crosses above 50 is
 * returned to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_XA50()
        {
        }

        /// <summary>
        /// Each series is a whole-history expression over the provider's bars, not a single value.
        /// So every line below is evaluated bar by bar, and later lines may only reference series
        /// defined above them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set first, because C and the other functions read their bars from
            // DataProvider.
            DataProvider = DP;
            // Counts closes above and below the previous close over the last 10 bars. A bar whose
            // close equals the previous close adds to neither count. B5 is true when down closes
            // outnumber up closes. For example, with 3 up, 6 down and 1 flat close, B5 is true.
            var B5 = SUM(IF((C > REF(C, 1)), 1, 0), 10) < SUM(IF((C < REF(C, 1)), 1, 0), 10); B5.Name = "B5";
            // A5 is the mirror of B5: 6 up and 3 down makes A5 true. Equal counts, such as 4 and
            // 4, leave both A5 and B5 false.
            var A5 = SUM(IF((C > REF(C, 1)), 1, 0), 10) > SUM(IF((C < REF(C, 1)), 1, 0), 10); A5.Name = "A5";
            // Long5 holds when A5 was true more recently than B5. On bars where neither is true,
            // both bar counts grow by one, so Long5 keeps its previous value until the opposite
            // condition fires.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Short5 is the opposite comparison and does not feed into Total.
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // The same block repeats for windows 20 through 100 in steps of 10. Each name's number
            // is half its window, so A10 uses a 20-bar window.
            var B10 = SUM(IF((C > REF(C, 1)), 1, 0), 20) < SUM(IF((C < REF(C, 1)), 1, 0), 20); B10.Name = "B10";
            var A10 = SUM(IF((C > REF(C, 1)), 1, 0), 20) > SUM(IF((C < REF(C, 1)), 1, 0), 20); A10.Name = "A10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            var B15 = SUM(IF((C > REF(C, 1)), 1, 0), 30) < SUM(IF((C < REF(C, 1)), 1, 0), 30); B15.Name = "B15";
            var A15 = SUM(IF((C > REF(C, 1)), 1, 0), 30) > SUM(IF((C < REF(C, 1)), 1, 0), 30); A15.Name = "A15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            var B20 = SUM(IF((C > REF(C, 1)), 1, 0), 40) < SUM(IF((C < REF(C, 1)), 1, 0), 40); B20.Name = "B20";
            var A20 = SUM(IF((C > REF(C, 1)), 1, 0), 40) > SUM(IF((C < REF(C, 1)), 1, 0), 40); A20.Name = "A20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            var B25 = SUM(IF((C > REF(C, 1)), 1, 0), 50) < SUM(IF((C < REF(C, 1)), 1, 0), 50); B25.Name = "B25";
            var A25 = SUM(IF((C > REF(C, 1)), 1, 0), 50) > SUM(IF((C < REF(C, 1)), 1, 0), 50); A25.Name = "A25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            var B30 = SUM(IF((C > REF(C, 1)), 1, 0), 60) < SUM(IF((C < REF(C, 1)), 1, 0), 60); B30.Name = "B30";
            var A30 = SUM(IF((C > REF(C, 1)), 1, 0), 60) > SUM(IF((C < REF(C, 1)), 1, 0), 60); A30.Name = "A30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            var B35 = SUM(IF((C > REF(C, 1)), 1, 0), 70) < SUM(IF((C < REF(C, 1)), 1, 0), 70); B35.Name = "B35";
            var A35 = SUM(IF((C > REF(C, 1)), 1, 0), 70) > SUM(IF((C < REF(C, 1)), 1, 0), 70); A35.Name = "A35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            var B40 = SUM(IF((C > REF(C, 1)), 1, 0), 80) < SUM(IF((C < REF(C, 1)), 1, 0), 80); B40.Name = "B40";
            var A40 = SUM(IF((C > REF(C, 1)), 1, 0), 80) > SUM(IF((C < REF(C, 1)), 1, 0), 80); A40.Name = "A40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            var B45 = SUM(IF((C > REF(C, 1)), 1, 0), 90) < SUM(IF((C < REF(C, 1)), 1, 0), 90); B45.Name = "B45";
            var A45 = SUM(IF((C > REF(C, 1)), 1, 0), 90) > SUM(IF((C < REF(C, 1)), 1, 0), 90); A45.Name = "A45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            var B50 = SUM(IF((C > REF(C, 1)), 1, 0), 100) < SUM(IF((C < REF(C, 1)), 1, 0), 100); B50.Name = "B50";
            var A50 = SUM(IF((C > REF(C, 1)), 1, 0), 100) > SUM(IF((C < REF(C, 1)), 1, 0), 100); A50.Name = "A50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // Each Long flag contributes 0 or 1, so Total runs from 0 to 100 in steps of 10. For
            // example, seven windows long gives 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total. For example, 50, 60 and 70 average to 60.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event fires on the bar where Total rises through 50, for example from 40 on one bar
            // to 60 on the next.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
            // Event is the only series packaged for output; Total, TotalA and the per-window
            // series are not returned.
            return new FormulaPackage(new FormulaData[]{
                Event
            }, "");
        }

        /// <summary>
        /// LongName matches the name of the returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
