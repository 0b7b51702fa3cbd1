/*
 * Computes a per-bar breadth score over ten weighted moving averages of C, with periods 8, 16, ...
 * 80, and flags the bars where that score crosses above its own 3-period average. Each period goes
 * through the same steps. First, the average is compared with its value one bar back. Then the
 * BARSSINCE counts for the two directions are compared, and the result is kept as a Long series.
 * The ten Long series are summed and scaled into Total, Total is smoothed into TotalA, and the
 * crossing of the two is returned as the single Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" user category; the class declares no fields of its own, so all work
    /// happens inside Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_8_Thru_80_LANDANIX()
        {
        }

        /// <summary>
        /// Builds every series from DP and returns a package that holds only Event, with an empty
        /// string as the second argument.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            var data = this;
            // DP must be attached before any formula call below, because every one of those calls
            // is made on this instance.
            data.DataProvider = DP;
            //script fragment body:
            FormulaData A5 = WEIGHTEDMA(C, 8) > REF(WEIGHTEDMA(C, 8), 1d); A5.Name = ("A5");
            // A5 (above) is true where the 8-period weighted average is higher than one bar
            // earlier, and B5 is true where it is lower; on a bar where the average is unchanged,
            // both are false.
            FormulaData B5 = WEIGHTEDMA(C, 8) < REF(WEIGHTEDMA(C, 8), 1d); B5.Name = ("B5");
            // Long5 is true when A5's BARSSINCE count is smaller than B5's, and Short5 is true
            // when it is larger; equal counts leave both false. Example: counts of 2 for A5 and 5
            // for B5 make Long5 true.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = ("Long5");
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = ("Short5");
            Short5.SetAttrs("ColorRed");
            // The same test and comparison repeat for periods 16 through 80 in steps of 8, and
            // each block reads only its own average.
            FormulaData A10 = WEIGHTEDMA(C, 16) > REF(WEIGHTEDMA(C, 16), 1d); A10.Name = ("A10");
            FormulaData B10 = WEIGHTEDMA(C, 16) < REF(WEIGHTEDMA(C, 16), 1d); B10.Name = ("B10");
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = ("Long10");
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = ("Short10");
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1d); A15.Name = ("A15");
            FormulaData B15 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1d); B15.Name = ("B15");
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = ("Long15");
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = ("Short15");
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = WEIGHTEDMA(C, 32) > REF(WEIGHTEDMA(C, 32), 1d); A20.Name = ("A20");
            FormulaData B20 = WEIGHTEDMA(C, 32) < REF(WEIGHTEDMA(C, 32), 1d); B20.Name = ("B20");
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = ("Long20");
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = ("Short20");
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = WEIGHTEDMA(C, 40) > REF(WEIGHTEDMA(C, 40), 1d); A25.Name = ("A25");
            FormulaData B25 = WEIGHTEDMA(C, 40) < REF(WEIGHTEDMA(C, 40), 1d); B25.Name = ("B25");
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = ("Long25");
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = ("Short25");
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = WEIGHTEDMA(C, 48) > REF(WEIGHTEDMA(C, 48), 1d); A30.Name = ("A30");
            FormulaData B30 = WEIGHTEDMA(C, 48) < REF(WEIGHTEDMA(C, 48), 1d); B30.Name = ("B30");
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = ("Long30");
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = ("Short30");
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = WEIGHTEDMA(C, 56) > REF(WEIGHTEDMA(C, 56), 1d); A35.Name = ("A35");
            FormulaData B35 = WEIGHTEDMA(C, 56) < REF(WEIGHTEDMA(C, 56), 1d); B35.Name = ("B35");
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = ("Long35");
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = ("Short35");
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = WEIGHTEDMA(C, 64) > REF(WEIGHTEDMA(C, 64), 1d); A40.Name = ("A40");
            FormulaData B40 = WEIGHTEDMA(C, 64) < REF(WEIGHTEDMA(C, 64), 1d); B40.Name = ("B40");
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = ("Long40");
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = ("Short40");
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = WEIGHTEDMA(C, 72) > REF(WEIGHTEDMA(C, 72), 1d); A45.Name = ("A45");
            FormulaData B45 = WEIGHTEDMA(C, 72) < REF(WEIGHTEDMA(C, 72), 1d); B45.Name = ("B45");
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = ("Long45");
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = ("Short45");
            Short45.SetAttrs("ColorRed");
            FormulaData A50 = WEIGHTEDMA(C, 80) > REF(WEIGHTEDMA(C, 80), 1d); A50.Name = ("A50");
            FormulaData B50 = WEIGHTEDMA(C, 80) < REF(WEIGHTEDMA(C, 80), 1d); B50.Name = ("B50");
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = ("Long50");
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = ("Short50");
            Short50.SetAttrs("ColorRed");
            // With each Long series at 0 or 1, the sum times 10 runs from 0 to 100 in steps of 10.
            // Example: seven true and three false give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)10d; Total.Name = ("Total");
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total over 3 bars; as a simple average, Total values of 60, 70 and 80 give
            // 70.
            FormulaData TotalA = MA(Total, 3d); TotalA.Name = ("TotalA");
            TotalA.SetAttrs("Width2,ColorRed");
            // Crossing the smoothed line rather than a fixed level means Event follows a change in
            // the score. Example: Total at 60 under a TotalA of 65 on one bar, then 80 over a
            // TotalA of 70 on the next.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = ("Event");
            Event.SetAttrs("ColorGreen");

            //return statement:
            return new FormulaPackage(new FormulaData[] { (Event) }, "");
        }

        /// <summary>
        /// The display name matches the one series returned, and Description stays empty.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
