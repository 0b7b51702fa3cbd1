/*
 * Applies the flag-and-sum scheme with MA periods 6, 12, …, 60, each six times its slot number,
 * instead of 5 to 50. The BIAS and flag names keep the 5 to 50 labels. Ten IF(BIAS >= 0, 1, 0)
 * flags are summed and scaled by 10 into Total. Only the Event series, CROSSABOVE of Total against
 * 50, goes into the returned FormulaPackage, styled green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Bias_6_Thru_60_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // BIAS5 here uses period 6, and each later BIAS variable is paired with the next
            // multiple of 6 up to 60.
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 6)) / MA(CLOSE, 6) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 42)) / MA(CLOSE, 42) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 54)) / MA(CLOSE, 54) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
            BIAS50.Name = "BIAS50";

            // The flag names A5 to A50 also keep the 5-step labels, even though the periods behind
            // them are multiples of 6.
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

            // The same 0 to 100 scale applies: six flags at 1 give Total 60.
            FormulaData Total = (K5 + K10 + K15 + K20 + K25 + K30 + K35 + K40 + K45 + K50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The variable name XA4 differs from the class suffix XA50, but the level compared is
            // 50.
            FormulaData XA4 = CROSSABOVE(Total, 50);
            XA4.Name = "Event";
            XA4.SetAttrs("ColorGreen");

            return new FormulaPackage(new[] { XA4 }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
