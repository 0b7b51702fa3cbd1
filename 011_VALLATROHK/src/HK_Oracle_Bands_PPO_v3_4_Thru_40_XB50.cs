/*
 * Computes the same ten PPO-versus-signal flags from closing prices and scales their count to a
 * 0–100 score. The only output is an event series comparing that score with the fixed level 50.
 * The oscillator periods and signal lengths here must stay in step with the sibling event formulas
 * if they are meant to score the same way.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_4_Thru_40_XB50() : base() { }

        /// <summary>
        /// The series are derived in order: PPOs, then their signal lines, then the flags, then the
        /// score, then the event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be assigned before CLOSE is used below.
            DataProvider = DP;
            // These are fast/slow EMA period pairs, each 4 bars apart, overlapping pair to pair
            // from 4/8 to 40/44.
            double P5 = 4, M5 = 8, P10 = 8, M10 = 12, P15 = 12, M15 = 16, P20 = 16, M20 = 20, P25 = 20, M25 = 24, P30 = 24, M30 = 28, P35 = 28, M35 = 32, P40 = 32, M40 = 36, P45 = 36, M45 = 40, P50 = 40, M50 = 44;

            // (fast EMA − slow EMA) / slow EMA × 100 expresses the spread in percent, which keeps
            // it comparable across price levels.
            var PPO5 = (EMA(CLOSE, P5) - EMA(CLOSE, M5)) / EMA(CLOSE, M5) * 100; PPO5.Name = "PPO5";
            // This divides 8 by 4, so the first signal line is a 2-bar EMA of PPO5.
            var PPO5MA = EMA(PPO5, M5 / P5); PPO5MA.Name = "M5";
            var PPO10 = (EMA(CLOSE, P10) - EMA(CLOSE, M10)) / EMA(CLOSE, M10) * 100; PPO10.Name = "PPO10";
            var PPO10MA = EMA(PPO10, 4); PPO10MA.Name = "M10";
            var PPO15 = (EMA(CLOSE, P15) - EMA(CLOSE, M15)) / EMA(CLOSE, M15) * 100; PPO15.Name = "PPO15";
            var PPO15MA = EMA(PPO15, 8); PPO15MA.Name = "M15";
            var PPO20 = (EMA(CLOSE, P20) - EMA(CLOSE, M20)) / EMA(CLOSE, M20) * 100; PPO20.Name = "PPO20";
            var PPO20MA = EMA(PPO20, 12); PPO20MA.Name = "M20";
            var PPO25 = (EMA(CLOSE, P25) - EMA(CLOSE, M25)) / EMA(CLOSE, M25) * 100; PPO25.Name = "PPO25";
            var PPO25MA = EMA(PPO25, 16); PPO25MA.Name = "M25";
            var PPO30 = (EMA(CLOSE, P30) - EMA(CLOSE, M30)) / EMA(CLOSE, M30) * 100; PPO30.Name = "PPO30";
            var PPO30MA = EMA(PPO30, 20); PPO30MA.Name = "M30";
            var PPO35 = (EMA(CLOSE, P35) - EMA(CLOSE, M35)) / EMA(CLOSE, M35) * 100; PPO35.Name = "PPO35";
            var PPO35MA = EMA(PPO35, 24); PPO35MA.Name = "M35";
            var PPO40 = (EMA(CLOSE, P40) - EMA(CLOSE, M40)) / EMA(CLOSE, M40) * 100; PPO40.Name = "PPO40";
            var PPO40MA = EMA(PPO40, 28); PPO40MA.Name = "M40";
            var PPO45 = (EMA(CLOSE, P45) - EMA(CLOSE, M45)) / EMA(CLOSE, M45) * 100; PPO45.Name = "PPO45";
            var PPO45MA = EMA(PPO45, 32); PPO45MA.Name = "M45";
            var PPO50 = (EMA(CLOSE, P50) - EMA(CLOSE, M50)) / EMA(CLOSE, M50) * 100; PPO50.Name = "PPO50";
            var PPO50MA = EMA(PPO50, 36); PPO50MA.Name = "M50";

            // Each flag is 1 when its PPO is at or above its signal line, and 0 otherwise.
            var A5 = IF(PPO5 >= PPO5MA, 1, 0); A5.Name = "A5";
            var A10 = IF(PPO10 >= PPO10MA, 1, 0); A10.Name = "A10";
            var A15 = IF(PPO15 >= PPO15MA, 1, 0); A15.Name = "A15";
            var A20 = IF(PPO20 >= PPO20MA, 1, 0); A20.Name = "A20";
            var A25 = IF(PPO25 >= PPO25MA, 1, 0); A25.Name = "A25";
            var A30 = IF(PPO30 >= PPO30MA, 1, 0); A30.Name = "A30";
            var A35 = IF(PPO35 >= PPO35MA, 1, 0); A35.Name = "A35";
            var A40 = IF(PPO40 >= PPO40MA, 1, 0); A40.Name = "A40";
            var A45 = IF(PPO45 >= PPO45MA, 1, 0); A45.Name = "A45";
            var A50 = IF(PPO50 >= PPO50MA, 1, 0); A50.Name = "A50";

            // The score is the number of set flags × 10. For example, 5 set flags give 50, which
            // is exactly the level tested below.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalMA = MA(Total, 3); TotalMA.Name = "TotalA"; TotalMA.SetAttrs("Width2,ColorRed");

            // The test is against the constant 50 rather than a moving line, so the event fires
            // when fewer than five flags remain set after at least five had been.
            var CrossBelow = CROSSBELOW(Total, 50); CrossBelow.Name = "Event"; CrossBelow.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { CrossBelow }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
