/*
 * Scores trend agreement across ten Aroon periods, 7 through 70 in steps of 7, and marks the bars
 * where that score crosses below its own 3-bar moving average. Each period adds 1 when its UP line
 * is at or above its DOWN line. The ten flags are summed and scaled to a 0–100 score, then
 * smoothed. Only the crossing series goes back to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_Aroon_7_Thru_70_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Aroon_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is assigned before any FML call, so the Aroon lookups below read the
            // bars passed in as DP.
            this.DataProvider = DP;

            // A difference of exactly zero passes the >= test, so a tie between UP and DOWN scores
            // 1. The next nine lines repeat this test with the period rising by 7 each time.
            FormulaData A5 = IF(FML("Aroon(7)[UP]") - FML("Aroon(7)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(FML("Aroon(14)[UP]") - FML("Aroon(14)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(FML("Aroon(49)[UP]") - FML("Aroon(49)[DOWN]") >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(FML("Aroon(63)[UP]") - FML("Aroon(63)[DOWN]") >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
            A50.Name = "A50";

            // Each flag is 0 or 1, so the sum is 0–10 and Total is 0–100 in steps of 10. For
            // example, seven agreeing periods give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Consecutive Totals of 90, 80, 70 average to 80, so a score that keeps falling sits
            // under this line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires where Total passes from above TotalA to below it, as when the 70 in the
            // example drops under its average of 80.
            FormulaData Result = CROSSBELOW(Total, TotalA);
            Result.Name = "Event";
            Result.SetAttrs("ColorRed");

            // Only the crossing series is packaged; Total and TotalA are used here only as its
            // inputs.
            return new FormulaPackage(new FormulaData[] { Result }, "");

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
                return "";
            }
        }
    }
}
