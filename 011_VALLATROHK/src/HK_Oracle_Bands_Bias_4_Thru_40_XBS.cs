/*
 * Scores how many of ten moving averages of the close the current close sits at or above, and
 * signals when that score turns down. The averages use periods 4 through 40 in steps of 4. Each
 * BIAS series is the percent gap between CLOSE and one average, and each A series turns that gap
 * into 1 or 0. Total adds the flags into a 0–100 score, TotalA smooths it over 3 bars, and only
 * Event, where Total crosses below TotalA, is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_4_Thru_40_XBS: FormulaBase
    {
        public HK_Oracle_Bands_Bias_4_Thru_40_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any CLOSE or MA expression below is built from it.
            DataProvider = DP;

            // Calculate BIAS for each period
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 4)) / MA(CLOSE, 4) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 8)) / MA(CLOSE, 8) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 16)) / MA(CLOSE, 16) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 28)) / MA(CLOSE, 28) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 32)) / MA(CLOSE, 32) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
            BIAS50.Name = "BIAS50";

            // Calculate conditions
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";

            // Calculate Total
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // Calculate TotalA
            FormulaData TotalA = MA(Total, 3);
            // Three-bar smoothing of Total; scores 70, 80, 90 give 80.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Calculate Event
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the sole series in the package, so it is the only output of this formula.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        /// <summary>
        /// Display title, the same text as the returned series' name.
        /// </summary>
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
                return "";
            }
        }
    }
}
