/*
 * Scores ten weighted moving averages of the close, with periods 7 to 70, by how many are in a
 * rising state. It flags the bars where that score drops under its own 3-bar simple average. Up
 * and down ticks against the prior bar become lasting states through BARSSINCE, the long states
 * are summed and scaled, and the crossing is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Weighted_MA_7_Thru_70_XBS()
        {
        }

        /// <summary>
        /// All comparisons and arithmetic below build whole per-bar series from the provider's
        /// closes, not single values.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set first; every WEIGHTEDMA and REF call below reads the close series C
            // through this provider.
            DataProvider = DP;

            // The average is compared with its value one bar earlier. A rise sets A5 and a fall
            // sets B5. An unchanged value sets neither, so the state below keeps its previous
            // value.
            FormulaData A5 = WEIGHTEDMA(C, 7) > REF(WEIGHTEDMA(C, 7), 1); A5.Name = "A5";
            FormulaData B5 = WEIGHTEDMA(C, 7) < REF(WEIGHTEDMA(C, 7), 1); B5.Name = "B5";
            // Whichever tick happened more recently decides the state. The two ticks are
            // exclusive, so once both have occurred, exactly one of Long5 or Short5 holds. For
            // example, a down tick last bar after an up tick 4 bars ago gives Short5.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Periods 14 to 70 repeat these steps in steps of 7.
            FormulaData A10 = WEIGHTEDMA(C, 14) > REF(WEIGHTEDMA(C, 14), 1); A10.Name = "A10";
            FormulaData B10 = WEIGHTEDMA(C, 14) < REF(WEIGHTEDMA(C, 14), 1); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData A15 = WEIGHTEDMA(C, 21) > REF(WEIGHTEDMA(C, 21), 1); A15.Name = "A15";
            FormulaData B15 = WEIGHTEDMA(C, 21) < REF(WEIGHTEDMA(C, 21), 1); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData A20 = WEIGHTEDMA(C, 28) > REF(WEIGHTEDMA(C, 28), 1); A20.Name = "A20";
            FormulaData B20 = WEIGHTEDMA(C, 28) < REF(WEIGHTEDMA(C, 28), 1); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = WEIGHTEDMA(C, 35) > REF(WEIGHTEDMA(C, 35), 1); A25.Name = "A25";
            FormulaData B25 = WEIGHTEDMA(C, 35) < REF(WEIGHTEDMA(C, 35), 1); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = WEIGHTEDMA(C, 42) > REF(WEIGHTEDMA(C, 42), 1); A30.Name = "A30";
            FormulaData B30 = WEIGHTEDMA(C, 42) < REF(WEIGHTEDMA(C, 42), 1); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = WEIGHTEDMA(C, 49) > REF(WEIGHTEDMA(C, 49), 1); A35.Name = "A35";
            FormulaData B35 = WEIGHTEDMA(C, 49) < REF(WEIGHTEDMA(C, 49), 1); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = WEIGHTEDMA(C, 56) > REF(WEIGHTEDMA(C, 56), 1); A40.Name = "A40";
            FormulaData B40 = WEIGHTEDMA(C, 56) < REF(WEIGHTEDMA(C, 56), 1); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = WEIGHTEDMA(C, 63) > REF(WEIGHTEDMA(C, 63), 1); A45.Name = "A45";
            FormulaData B45 = WEIGHTEDMA(C, 63) < REF(WEIGHTEDMA(C, 63), 1); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData A50 = WEIGHTEDMA(C, 70) > REF(WEIGHTEDMA(C, 70), 1); A50.Name = "A50";
            FormulaData B50 = WEIGHTEDMA(C, 70) < REF(WEIGHTEDMA(C, 70), 1); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // The long states are summed and multiplied by ten, so 0 to 10 rising averages map to
            // a score of 0 to 100. For example, 7 rising gives 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // The 3-bar simple mean of Total is the reference line that the crossing below is
            // measured against.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event fires when Total goes from not below its mean to below it. For example, Totals
            // of 80, 80, 80 give a mean of 80. A next Total of 60 gives a mean of about 73.3, and
            // 60 is under it, so Event fires. A steady score never fires, because Total then
            // equals its mean.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The formula is named after the only series it returns.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
