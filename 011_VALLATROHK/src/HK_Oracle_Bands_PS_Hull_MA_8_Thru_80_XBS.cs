/*
 * Scores C against ten HULLMA periods, 8 through 80 in steps of 8, and returns one event series.
 * Each period gets an up test and a down test against the previous bar's HULLMA. BARSSINCE of the
 * two tests picks whichever fired more recently, and the ten Long flags are summed and scaled by
 * 10 into Total. Unlike a fixed threshold, the event here compares Total with TotalA, its own
 * three-bar MA.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// No parameters are registered, so all ten periods and the MA length are fixed in code.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Hull_MA_8_Thru_80_XBS()
        {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must come first, because the helper calls below receive no provider of their own.
            DataProvider = DP;
            // A5 and B5 use strict comparisons, so an unchanged HULLMA leaves both false on that
            // bar.
            FormulaData A5 = (HULLMA(C, 8d) > REF(HULLMA(C, 8d), 1d));
            A5.Name = "A5";
            FormulaData B5 = (HULLMA(C, 8d) < REF(HULLMA(C, 8d), 1d));
            B5.Name = "B5";
            // A smaller BARSSINCE count for A5 than for B5 means the last rise is nearer than the
            // last fall. For example, counts 1 and 4 make Long5 true.
            FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // If the two counts are equal, neither Long5 nor Short5 holds.
            FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Period doubles to 16; the suffix 10 on these names is not the period.
            FormulaData A10 = (HULLMA(C, 16d) > REF(HULLMA(C, 16d), 1d));
            A10.Name = "A10";
            FormulaData B10 = (HULLMA(C, 16d) < REF(HULLMA(C, 16d), 1d));
            B10.Name = "B10";
            FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = (HULLMA(C, 24d) > REF(HULLMA(C, 24d), 1d));
            A15.Name = "A15";
            FormulaData B15 = (HULLMA(C, 24d) < REF(HULLMA(C, 24d), 1d));
            B15.Name = "B15";
            FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = (HULLMA(C, 32d) > REF(HULLMA(C, 32d), 1d));
            A20.Name = "A20";
            FormulaData B20 = (HULLMA(C, 32d) < REF(HULLMA(C, 32d), 1d));
            B20.Name = "B20";
            FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = (HULLMA(C, 40d) > REF(HULLMA(C, 40d), 1d));
            A25.Name = "A25";
            FormulaData B25 = (HULLMA(C, 40d) < REF(HULLMA(C, 40d), 1d));
            B25.Name = "B25";
            FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = (HULLMA(C, 48d) > REF(HULLMA(C, 48d), 1d));
            A30.Name = "A30";
            FormulaData B30 = (HULLMA(C, 48d) < REF(HULLMA(C, 48d), 1d));
            B30.Name = "B30";
            FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = (HULLMA(C, 56d) > REF(HULLMA(C, 56d), 1d));
            A35.Name = "A35";
            FormulaData B35 = (HULLMA(C, 56d) < REF(HULLMA(C, 56d), 1d));
            B35.Name = "B35";
            FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = (HULLMA(C, 64d) > REF(HULLMA(C, 64d), 1d));
            A40.Name = "A40";
            FormulaData B40 = (HULLMA(C, 64d) < REF(HULLMA(C, 64d), 1d));
            B40.Name = "B40";
            FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = (HULLMA(C, 72d) > REF(HULLMA(C, 72d), 1d));
            A45.Name = "A45";
            FormulaData B45 = (HULLMA(C, 72d) < REF(HULLMA(C, 72d), 1d));
            B45.Name = "B45";
            FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // Last block, period 80, the longest lookback feeding Total.
            FormulaData A50 = (HULLMA(C, 80d) > REF(HULLMA(C, 80d), 1d));
            A50.Name = "A50";
            FormulaData B50 = (HULLMA(C, 80d) < REF(HULLMA(C, 80d), 1d));
            B50.Name = "B50";
            FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // A true Long flag adds 1 and a false one adds 0, so Total takes values 0, 10, up to
            // 100. For example, four leaning-up periods give 40.
            FormulaData Total = ((((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10d);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total over 3 bars. For example, Totals 80, 80, 50 average to 70.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Continuing the TotalA example, Total at 50 sits under TotalA at 70 after the
            // previous bar had Total 80 equal to its average. A drop like that is the kind of move
            // this event reports.
            FormulaData event0 = CROSSBELOW(Total, TotalA);
            event0.Name = "Event";
            event0.SetAttrs("ColorRed");
            // Only event0 reaches the caller; Total and TotalA stay inside Run.
            return new FormulaPackage(new[] { event0 }, string.Empty);
        }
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
                return string.Empty;
            }
        }
    }

} // namespace FML.HK
