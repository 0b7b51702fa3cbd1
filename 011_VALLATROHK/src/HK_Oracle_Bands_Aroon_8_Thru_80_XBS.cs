/*
 * Scores trend agreement across ten Aroon periods, 8 through 80 in steps of 8, and marks the bars
 * where that score crosses below its own 3-bar moving average. Each period adds 1 when its UP line
 * is at or above its DOWN line. The flags are summed, scaled to a 0–100 score and smoothed. Only
 * the crossing series reaches the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_Aroon_8_Thru_80_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Aroon_8_Thru_80_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the FML calls so every Aroon lookup reads the bars supplied in DP.
            this.DataProvider = DP;

            // A tie between UP and DOWN passes the >= test and scores 1. The next lines repeat the
            // test with the period stepping by 8.
            FormulaData A5 = IF(FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(FML("Aroon(16)[UP]") - FML("Aroon(16)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(FML("Aroon(32)[UP]") - FML("Aroon(32)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(FML("Aroon(64)[UP]") - FML("Aroon(64)[DOWN]") >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
            A50.Name = "A50";

            // Each flag is 0 or 1, so Total is 0–100 in steps of 10. For example, eight agreeing
            // periods give 80.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Totals of 100, 90, 80 average to 90, so a steadily falling score stays under this
            // line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires where Total passes from above TotalA to below it, as when the 80 in the
            // example drops beneath the average of 90.
            FormulaData Result = CROSSBELOW(Total, TotalA);
            Result.Name = "Event";
            Result.SetAttrs("ColorRed");

            // Only the event series is packaged; Total and TotalA serve only as its inputs.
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
