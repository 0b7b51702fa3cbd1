/*
 * Builds one event series from closing prices C. For ten Hull moving-average periods, 6 to 60 in
 * steps of 6, it flags whether the average rose or fell against the prior bar. It then compares
 * BARSSINCE of those two flags to derive Long and Short series per period. The ten Long series are
 * summed and scaled into Total. A 3-bar MA of Total, TotalA, follows, and the output is where
 * Total crosses below TotalA. Everything runs inside one Run call, after DataProvider is assigned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Sits under the "HK" user category and has no fields, so each Run call builds every series
    /// again from the given provider.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Hull_MA_6_Thru_60_XBS()
        {
        }

        /// <summary>
        /// Returns a package holding only SL; the per-period flags, Total and TotalA are
        /// intermediate values.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so C and every series below come from the provider passed to this
            // call.
            DataProvider = DP;

            // A5 and B5 strictly compare the 6-period Hull MA of C with its own value one bar
            // earlier through REF(..., 1). An unchanged average leaves both false.
            var A5 = HULLMA(C, 6) > REF(HULLMA(C, 6), 1); A5.Name = "A5";
            var B5 = HULLMA(C, 6) < REF(HULLMA(C, 6), 1); B5.Name = "B5";
            // Long5 holds where BARSSINCE(A5) is below BARSSINCE(B5), and Short5 where it is
            // above. Equal counts leave both false.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Each later block repeats this pattern with a larger period, six-fifths of the
            // suffix: suffix 10 uses 12, and suffix 50 uses 60.
            var A10 = HULLMA(C, 12) > REF(HULLMA(C, 12), 1); A10.Name = "A10";
            var B10 = HULLMA(C, 12) < REF(HULLMA(C, 12), 1); B10.Name = "B10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");


            var A15 = HULLMA(C, 18) > REF(HULLMA(C, 18), 1); A15.Name = "A15";
            var B15 = HULLMA(C, 18) < REF(HULLMA(C, 18), 1); B15.Name = "B15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            var A20 = HULLMA(C, 24) > REF(HULLMA(C, 24), 1); A20.Name = "A20";
            var B20 = HULLMA(C, 24) < REF(HULLMA(C, 24), 1); B20.Name = "B20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            var A25 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1); A25.Name = "A25";
            var B25 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1); B25.Name = "B25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            var A30 = HULLMA(C, 36) > REF(HULLMA(C, 36), 1); A30.Name = "A30";
            var B30 = HULLMA(C, 36) < REF(HULLMA(C, 36), 1); B30.Name = "B30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            var A35 = HULLMA(C, 42) > REF(HULLMA(C, 42), 1); A35.Name = "A35";
            var B35 = HULLMA(C, 42) < REF(HULLMA(C, 42), 1); B35.Name = "B35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            var A40 = HULLMA(C, 48) > REF(HULLMA(C, 48), 1); A40.Name = "A40";
            var B40 = HULLMA(C, 48) < REF(HULLMA(C, 48), 1); B40.Name = "B40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            var A45 = HULLMA(C, 54) > REF(HULLMA(C, 54), 1); A45.Name = "A45";
            var B45 = HULLMA(C, 54) < REF(HULLMA(C, 54), 1); B45.Name = "B45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            var A50 = HULLMA(C, 60) > REF(HULLMA(C, 60), 1); A50.Name = "A50";
            var B50 = HULLMA(C, 60) < REF(HULLMA(C, 60), 1); B50.Name = "B50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");


            // Sums the ten Long series and scales by 10. With each Long at 0 or 1, Total spans 0
            // to 100, and six Long periods give 60. Short series are not added.
            var ENDTOTAL = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)) * 10; ENDTOTAL.Name = "Total"; ENDTOTAL.SetAttrs("Width2,ColorBlack");
            // If MA is a simple average, Totals 70, 80, 90 give TotalA 80 on the third bar.
            var ENDTOTALA = MA(ENDTOTAL, 3); ENDTOTALA.Name = "TotalA"; ENDTOTALA.SetAttrs("Width2,ColorRed");
            
            // Compares Total with its own smoothed line rather than a fixed level. Continuing the
            // example, a next Total of 60 moves TotalA to about 76.7, so Total goes from above
            // TotalA (90 over 80) to below it, and the event fires.
            var SL = CROSSBELOW(ENDTOTAL, ENDTOTALA); SL.Name = "Event"; SL.SetAttrs("ColorRed");

            // SL is the only element of the package array, with an empty string as the second
            // argument.
            return new FormulaPackage(new FormulaData[] { SL }, "");
        }

        /// <summary>
        /// Returns "Event", matching the Name set on SL.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
