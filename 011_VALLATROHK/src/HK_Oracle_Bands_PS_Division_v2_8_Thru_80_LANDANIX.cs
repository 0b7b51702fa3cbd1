/*
 * Builds a chart signal from ten trend bands on the close. For each lookback of 8, 16, ..., 80
 * bars it divides the regression slope of C by C and compares that ratio with its own 10-bar
 * moving average. A band counts as Long when the ratio was last above its average more recently
 * than it was last below it. The ten Long flags are summed and scaled into a 0–100 score, Total,
 * which is smoothed with a 3-bar average. Run builds every series in one pass, in dependency
 * order, and returns Event: Total crossing above that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_8_Thru_80_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Each call rebuilds every series from the provider passed in, and the local series do not
        /// outlive the call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, since every later expression
            // starts from C.
            DataProvider = DP;
            // Dividing the slope by the close puts every band on a relative scale; for example, a
            // slope of 0.5 on a close of 100 gives 0.005.
            var Var5 = new FormulaData(SLOPELR(C, 8) / C) { Name = "Var5" };
            // A5 and B5 are strict comparisons, so on a bar where Var5 equals its 10-bar average
            // neither holds, and the earlier state carries on through the BARSSINCE counts.
            var A5 = new FormulaData(Var5 > MA(Var5, 10)) { Name = "A5" };
            var B5 = new FormulaData(Var5 < MA(Var5, 10)) { Name = "B5" };
            // Long5 holds when the bars since A5 last held are fewer than the bars since B5 last
            // held. For example, A5 two bars ago and B5 seven bars ago gives 2 < 7, so Long5 is
            // true. A5 and B5 cannot both hold on one bar, so the counts tie only before either
            // has occurred, and then Long5 and Short5 are both false.
            var Long5 = new FormulaData(BARSSINCE(A5) < BARSSINCE(B5)) { Name = "Long5" };
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test, so outside that early tie exactly one of Long5 and Short5
            // is true.
            var Short5 = new FormulaData(BARSSINCE(A5) > BARSSINCE(B5)) { Name = "Short5" };
            Short5.SetAttrs("ColorRed");
            // Each later band repeats the same steps with a lookback 8 bars longer, reaching 80
            // for Var50. Only the slope length changes, and the 10-bar average stays fixed.
            var Var10 = new FormulaData(SLOPELR(C, 16) / C) { Name = "Var10" };
            var A10 = new FormulaData(Var10 > MA(Var10, 10)) { Name = "A10" };
            var B10 = new FormulaData(Var10 < MA(Var10, 10)) { Name = "B10" };
            var Long10 = new FormulaData(BARSSINCE(A10) < BARSSINCE(B10)) { Name = "Long10" };
            Long10.SetAttrs("ColorGreen");
            var Short10 = new FormulaData(BARSSINCE(A10) > BARSSINCE(B10)) { Name = "Short10" };
            Short10.SetAttrs("ColorRed");
            var Var15 = new FormulaData(SLOPELR(C, 24) / C) { Name = "Var15" };
            var A15 = new FormulaData(Var15 > MA(Var15, 10)) { Name = "A15" };
            var B15 = new FormulaData(Var15 < MA(Var15, 10)) { Name = "B15" };
            var Long15 = new FormulaData(BARSSINCE(A15) < BARSSINCE(B15)) { Name = "Long15" };
            Long15.SetAttrs("ColorGreen");
            var Short15 = new FormulaData(BARSSINCE(A15) > BARSSINCE(B15)) { Name = "Short15" };
            Short15.SetAttrs("ColorRed");
            var Var20 = new FormulaData(SLOPELR(C, 32) / C) { Name = "Var20" };
            var A20 = new FormulaData(Var20 > MA(Var20, 10)) { Name = "A20" };
            var B20 = new FormulaData(Var20 < MA(Var20, 10)) { Name = "B20" };
            var Long20 = new FormulaData(BARSSINCE(A20) < BARSSINCE(B20)) { Name = "Long20" };
            Long20.SetAttrs("ColorGreen");
            var Short20 = new FormulaData(BARSSINCE(A20) > BARSSINCE(B20)) { Name = "Short20" };
            Short20.SetAttrs("ColorRed");
            var Var25 = new FormulaData(SLOPELR(C, 40) / C) { Name = "Var25" };
            var A25 = new FormulaData(Var25 > MA(Var25, 10)) { Name = "A25" };
            var B25 = new FormulaData(Var25 < MA(Var25, 10)) { Name = "B25" };
            var Long25 = new FormulaData(BARSSINCE(A25) < BARSSINCE(B25)) { Name = "Long25" };
            Long25.SetAttrs("ColorGreen");
            var Short25 = new FormulaData(BARSSINCE(A25) > BARSSINCE(B25)) { Name = "Short25" };
            Short25.SetAttrs("ColorRed");
            var Var30 = new FormulaData(SLOPELR(C, 48) / C) { Name = "Var30" };
            var A30 = new FormulaData(Var30 > MA(Var30, 10)) { Name = "A30" };
            var B30 = new FormulaData(Var30 < MA(Var30, 10)) { Name = "B30" };
            var Long30 = new FormulaData(BARSSINCE(A30) < BARSSINCE(B30)) { Name = "Long30" };
            Long30.SetAttrs("ColorGreen");
            var Short30 = new FormulaData(BARSSINCE(A30) > BARSSINCE(B30)) { Name = "Short30" };
            Short30.SetAttrs("ColorRed");
            var Var35 = new FormulaData(SLOPELR(C, 56) / C) { Name = "Var35" };
            var A35 = new FormulaData(Var35 > MA(Var35, 10)) { Name = "A35" };
            var B35 = new FormulaData(Var35 < MA(Var35, 10)) { Name = "B35" };
            var Long35 = new FormulaData(BARSSINCE(A35) < BARSSINCE(B35)) { Name = "Long35" };
            Long35.SetAttrs("ColorGreen");
            var Short35 = new FormulaData(BARSSINCE(A35) > BARSSINCE(B35)) { Name = "Short35" };
            Short35.SetAttrs("ColorRed");
            var Var40 = new FormulaData(SLOPELR(C, 64) / C) { Name = "Var40" };
            var A40 = new FormulaData(Var40 > MA(Var40, 10)) { Name = "A40" };
            var B40 = new FormulaData(Var40 < MA(Var40, 10)) { Name = "B40" };
            var Long40 = new FormulaData(BARSSINCE(A40) < BARSSINCE(B40)) { Name = "Long40" };
            Long40.SetAttrs("ColorGreen");
            var Short40 = new FormulaData(BARSSINCE(A40) > BARSSINCE(B40)) { Name = "Short40" };
            Short40.SetAttrs("ColorRed");
            var Var45 = new FormulaData(SLOPELR(C, 72) / C) { Name = "Var45" };
            var A45 = new FormulaData(Var45 > MA(Var45, 10)) { Name = "A45" };
            var B45 = new FormulaData(Var45 < MA(Var45, 10)) { Name = "B45" };
            var Long45 = new FormulaData(BARSSINCE(A45) < BARSSINCE(B45)) { Name = "Long45" };
            Long45.SetAttrs("ColorGreen");
            var Short45 = new FormulaData(BARSSINCE(A45) > BARSSINCE(B45)) { Name = "Short45" };
            Short45.SetAttrs("ColorRed");
            var Var50 = new FormulaData(SLOPELR(C, 80) / C) { Name = "Var50" };
            var A50 = new FormulaData(Var50 > MA(Var50, 10)) { Name = "A50" };
            var B50 = new FormulaData(Var50 < MA(Var50, 10)) { Name = "B50" };
            var Long50 = new FormulaData(BARSSINCE(A50) < BARSSINCE(B50)) { Name = "Long50" };
            Long50.SetAttrs("ColorGreen");
            var Short50 = new FormulaData(BARSSINCE(A50) > BARSSINCE(B50)) { Name = "Short50" };
            Short50.SetAttrs("ColorRed");
            // Each Long flag adds 1 when true, so the sum runs from 0 to 10 and the scaling gives
            // 0 to 100; seven long bands give 70.
            var Total = new FormulaData((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10) { Name = "Total" };
            Total.SetAttrs("Width2,ColorBlack");
            // The 3-bar average lags Total and can fall between steps of 10; for example, 60, 60,
            // 70 averages to about 63.3.
            var TotalA = new FormulaData(MA(Total, 3)) { Name = "TotalA" };
            TotalA.SetAttrs("Width2,ColorRed");
            // Event flags bars where Total crosses above TotalA, so it reacts when the number of
            // long bands rises past its recent average.
            var Event = new FormulaData(CROSSABOVE(Total, TotalA)) { Name = "Event" };
            Event.SetAttrs("ColorGreen");
            // Only Event is placed in the package, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// LongName reports Event, the single series returned, and Description is empty.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
