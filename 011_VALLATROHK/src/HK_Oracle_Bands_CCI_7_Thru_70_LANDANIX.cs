/*
 * Counts how many of ten lookback windows, from 7 to 70 bars in steps of 7, have typical price at
 * or above its moving average, and scales that count to a score from 0 to 100. It signals bars
 * where the score crosses above its own three-bar average. Run builds every series in one pass and
 * returns only the crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// FML Formula
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_7_Thru_70_LANDANIX : FormulaBase {
        /// <summary>
        /// default contructor
        /// </summary>
        public HK_Oracle_Bands_CCI_7_Thru_70_LANDANIX() { }

        #region IUserFormula Members
        /// <summary>
        /// Run the FML Script
        /// </summary>
        /// <returns>returns resulting FormulaPackage</returns>
        public override FormulaPackage Run(IDataProvider DP) {
            FormulaData M1, M2, M3, M4, M5, M6, M7, M8, M9, M0, Total;
            FormulaData TOTALA;
            FormulaData EVENT;
            DataProvider = DP;
            M1 = ((HIGH + LOW + CLOSE) / 3).SetName("TYP");
            M2 = IF(((M1 - MA(M1,7)) / (0.015 * AVEDEV(M1,7)) >= 0), 1, 0).SetName("A5");
            M3 = IF(((M1 - MA(M1,14)) / (0.015 * AVEDEV(M1,14)) >= 0), 1, 0).SetName("A10");
            M4 = IF(((M1 - MA(M1,21)) / (0.015 * AVEDEV(M1,21)) >= 0), 1, 0).SetName("A15");
            M5 = IF(((M1 - MA(M1,28)) / (0.015 * AVEDEV(M1,28)) >= 0), 1, 0).SetName("A20");
            M6 = IF(((M1 - MA(M1,35)) / (0.015 * AVEDEV(M1,35)) >= 0), 1, 0).SetName("A25");
            M7 = IF(((M1 - MA(M1,42)) / (0.015 * AVEDEV(M1,42)) >= 0), 1, 0).SetName("A30");
            M8 = IF(((M1 - MA(M1,49)) / (0.015 * AVEDEV(M1,49)) >= 0), 1, 0).SetName("A35");
            M9 = IF(((M1 - MA(M1,56)) / (0.015 * AVEDEV(M1,56)) >= 0), 1, 0).SetName("A40");
            M0 = IF(((M1 - MA(M1,63)) / (0.015 * AVEDEV(M1,63)) >= 0), 1, 0).SetName("A45");
            // M1 is overwritten last on purpose: the right side still reads typical price here,
            // and reassigning it any earlier would feed 0/1 flags into the later windows.
            M1 = IF(((M1 - MA(M1,70)) / (0.015 * AVEDEV(M1,70)) >= 0), 1, 0).SetName("A50");
            Total = ((M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M0 + M1) * 10).SetName("Total").SetAttrs("Width2,ColorBlack");
            TOTALA = MA(Total, 3).SetName("TotalA").SetAttrs("Width2,ColorRed");
            // Example: scores 60, 50, 40 leave Total below TotalA, which is 50. A next score of 70
            // makes TotalA (50+40+70)/3 ≈ 53.3, so Total is now above it and that bar fires.
            EVENT = CROSSABOVE(Total, TOTALA).SetName("Event").SetAttrs ("ColorGreen");
            return new FormulaPackage(new FormulaData[] { EVENT },"");
        }

        /// <summary>
        /// Long name of the formula.
        /// </summary>
        public override string LongName => "Event";

        /// <summary>
        /// Description of this formula.
        /// </summary>
        public override string Description => "";
        #endregion //IUserFormula Members
    }
}
