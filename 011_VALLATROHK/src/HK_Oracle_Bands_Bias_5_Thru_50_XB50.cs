/*
 * Measures how far CLOSE sits from MA(CLOSE, n) as a percentage, for n = 5, 10, …, 50. Each of the
 * ten results becomes a flag through IF(BIAS >= 0, 1, 0), and the flags are summed and scaled by
 * 10 into Total. Run stores the provider and then builds every series in one sequence of
 * expressions. It returns a FormulaPackage holding only the Event series, CROSSBELOW of Total
 * against the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Bias_5_Thru_50_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The deviation is taken as a percentage of the MA value itself: CLOSE 105 against an
            // MA value of 100 gives (105 - 100) / 100 * 100 = 5.
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 5)) / MA(CLOSE, 5) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 10)) / MA(CLOSE, 10) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 25)) / MA(CLOSE, 25) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 35)) / MA(CLOSE, 35) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 45)) / MA(CLOSE, 45) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 50)) / MA(CLOSE, 50) * 100;
            BIAS50.Name = "BIAS50";

            // Because the test is >= 0, a bar whose BIAS5 is exactly 0 takes the 1 branch. The
            // display names run A5 to A50 while the variables are K5 to K50.
            FormulaData K5 = IF(BIAS5 >= 0, 1, 0);
            K5.Name = "A5";

            FormulaData K10 = IF(BIAS10 >= 0, 1, 0);
            K10.Name = "A10";

            FormulaData K15 = IF(BIAS15 >= 0, 1, 0);
            K15.Name = "A15";

            FormulaData K20 = IF(BIAS20 >= 0, 1, 0);
            K20.Name = "A20";

            FormulaData K25 = IF(BIAS25 >= 0, 1, 0);
            K25.Name = "A25";

            FormulaData K30 = IF(BIAS30 >= 0, 1, 0);
            K30.Name = "A30";

            FormulaData K35 = IF(BIAS35 >= 0, 1, 0);
            K35.Name = "A35";

            FormulaData K40 = IF(BIAS40 >= 0, 1, 0);
            K40.Name = "A40";

            FormulaData K45 = IF(BIAS45 >= 0, 1, 0);
            K45.Name = "A45";

            FormulaData K50 = IF(BIAS50 >= 0, 1, 0);
            K50.Name = "A50";

            // Ten flags times 10 keep Total on a 0 to 100 scale in steps of 10. If seven flags
            // hold 1 and three hold 0, Total is 7 * 10 = 70.
            FormulaData Total = (K5 + K10 + K15 + K20 + K25 + K30 + K35 + K40 + K45 + K50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The event line is a fixed constant, 50, and not the TotalA series.
            FormulaData XB50 = CROSSBELOW(Total, 50);
            XB50.Name = "Event";
            XB50.SetAttrs("ColorRed");

            return new FormulaPackage(new[] { XB50 }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
