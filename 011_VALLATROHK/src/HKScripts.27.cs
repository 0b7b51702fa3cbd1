/*
 * Builds two chart formulas that vote on trend direction across ten exponential moving averages of
 * C, with periods 6 through 60 in steps of 6. For each period, a bar-to-bar rise or fall of the
 * average marks the latest direction, and each period that last rose adds 10 to a 0–100 score. The
 * first class raises Event when that score crosses below the fixed level 50. The second raises
 * Event when the score crosses below its own 3-bar average. Both return only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Event here fires when Total crosses below the constant 50, the midpoint of the 0–100 score.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_6_Thru_60_XB50() : base() { }
        /// <summary>
        /// Computes everything as whole series in one pass. Each step depends on the series from
        /// earlier steps, so the order is per-period direction first, then the Long flags, then
        /// Total, then Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series is computed, so the formulas below work on the
            // provider passed to this Run call.
            base.DataProvider = DP;
            // A5 is true on bars where the 6-period average is above its previous bar's value, and
            // B5 where it is below. A bar where the average is unchanged sets neither flag.
            var A5 = EMA(C, 6) > REF(EMA(C, 6), 1); A5.Name = "A5";
            var B5 = EMA(C, 6) < REF(EMA(C, 6), 1); B5.Name = "B5";

            // Long5 is true when the latest rise happened more recently than the latest fall. For
            // example, if the last rise was 2 bars ago and the last fall 7 bars ago, BARSSINCE
            // gives 2 < 7, so Long5 is true. A flat bar adds one to both counts, so Long5 keeps
            // its previous state until the average moves again.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // The same pattern repeats for the nine longer periods. The numeric suffix on each
            // name is not the period; A10 uses period 12, and A50 uses period 60.
            var A10 = EMA(C, 12) > REF(EMA(C, 12), 1); A10.Name = "A10";
            var B10 = EMA(C, 12) < REF(EMA(C, 12), 1); B10.Name = "B10";

            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            var A15 = EMA(C, 18) > REF(EMA(C, 18), 1); A15.Name = "A15";
            var B15 = EMA(C, 18) < REF(EMA(C, 18), 1); B15.Name = "B15";

            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            var A20 = EMA(C, 24) > REF(EMA(C, 24), 1); A20.Name = "A20";

            var B20 = EMA(C, 24) < REF(EMA(C, 24), 1); B20.Name = "B20";

            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");

            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            var A25 = EMA(C, 30) > REF(EMA(C, 30), 1); A25.Name = "A25";

            var B25 = EMA(C, 30) < REF(EMA(C, 30), 1); B25.Name = "B25";

            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");

            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            var A30 = EMA(C, 36) > REF(EMA(C, 36), 1); A30.Name = "A30";

            var B30 = EMA(C, 36) < REF(EMA(C, 36), 1); B30.Name = "B30";

            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");

            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            var A35 = EMA(C, 42) > REF(EMA(C, 42), 1); A35.Name = "A35";

            var B35 = EMA(C, 42) < REF(EMA(C, 42), 1); B35.Name = "B35";

            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");

            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            var A40 = EMA(C, 48) > REF(EMA(C, 48), 1); A40.Name = "A40";

            var B40 = EMA(C, 48) < REF(EMA(C, 48), 1); B40.Name = "B40";

            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");

            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            var A45 = EMA(C, 54) > REF(EMA(C, 54), 1); A45.Name = "A45";

            var B45 = EMA(C, 54) < REF(EMA(C, 54), 1); B45.Name = "B45";

            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");

            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            var A50 = EMA(C, 60) > REF(EMA(C, 60), 1); A50.Name = "A50";

            var B50 = EMA(C, 60) < REF(EMA(C, 60), 1); B50.Name = "B50";

            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");

            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // If each true Long flag counts as 1, Total is 10 times the number of rising periods.
            // That gives values from 0 to 100 in steps of 10; for instance, 7 rising periods give
            // 70.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Example: Total at 60 on one bar and 40 on the next is a move from above 50 to below
            // it, so Event fires on the 40 bar.
            var Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // Only Event goes into the package, so it is the only series this formula returns.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Both classes report the same LongName, "Event".
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Rebuilds the same ten-period ladder and Total as the first class. Event here compares Total
    /// against its own 3-bar average instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_EMA_6_Thru_60_XBS() : base() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            var A5 = EMA(C, 6) > REF(EMA(C, 6), 1); A5.Name = "A5";
            var B5 = EMA(C, 6) < REF(EMA(C, 6), 1); B5.Name = "B5";

            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");

            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            var A10 = EMA(C, 12) > REF(EMA(C, 12), 1); A10.Name = "A10";

            var B10 = EMA(C, 12) < REF(EMA(C, 12), 1); B10.Name = "B10";

            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");

            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            var A15 = EMA(C, 18) > REF(EMA(C, 18), 1); A15.Name = "A15";

            var B15 = EMA(C, 18) < REF(EMA(C, 18), 1); B15.Name = "B15";

            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");

            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            var A20 = EMA(C, 24) > REF(EMA(C, 24), 1); A20.Name = "A20";

            var B20 = EMA(C, 24) < REF(EMA(C, 24), 1); B20.Name = "B20";

            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");

            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            var A25 = EMA(C, 30) > REF(EMA(C, 30), 1); A25.Name = "A25";

            var B25 = EMA(C, 30) < REF(EMA(C, 30), 1); B25.Name = "B25";

            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");

            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            var A30 = EMA(C, 36) > REF(EMA(C, 36), 1); A30.Name = "A30";

            var B30 = EMA(C, 36) < REF(EMA(C, 36), 1); B30.Name = "B30";

            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");

            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            var A35 = EMA(C, 42) > REF(EMA(C, 42), 1); A35.Name = "A35";

            var B35 = EMA(C, 42) < REF(EMA(C, 42), 1); B35.Name = "B35";

            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");

            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            var A40 = EMA(C, 48) > REF(EMA(C, 48), 1); A40.Name = "A40";

            var B40 = EMA(C, 48) < REF(EMA(C, 48), 1); B40.Name = "B40";

            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");

            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            var A45 = EMA(C, 54) > REF(EMA(C, 54), 1); A45.Name = "A45";

            var B45 = EMA(C, 54) < REF(EMA(C, 54), 1); B45.Name = "B45";

            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");

            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            var A50 = EMA(C, 60) > REF(EMA(C, 60), 1); A50.Name = "A50";

            var B50 = EMA(C, 60) < REF(EMA(C, 60), 1); B50.Name = "B50";

            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");

            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Uses the same 0–100 scoring as the first class: 10 points per period whose latest
            // move was a rise.
            var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // TotalA is the simple mean of the last 3 Total values, so it lags a sudden change in
            // the score.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Fires when Total drops from above its moving average to below it. Example: Totals of
            // 80, 80, 80 give TotalA 80; if the next Total is 60, TotalA becomes (80 + 80 + 60) /
            // 3 ≈ 73.3, Total is now below it, and Event fires on that bar.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // As in the first class, only the Event series is handed back.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
