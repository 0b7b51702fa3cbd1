/*
 * Builds a 0–100 money-flow score from ten windows of 7 to 70 bars and returns only the bars where
 * it turns up. Each bar's close location in its range times volume is averaged per window and
 * divided by average volume. A non-negative result scores 1, and the ten flags are summed and
 * scaled by 10. The signal compares this score with its 3-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_7_Thru_70_LANDANIX : FormulaBase
    {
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

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the price and volume series are read.
            base.DataProvider = DP;

            FormulaData D = HIGH - LOW;
            D.Name = "D";

            // With LOW 20, HIGH 25, CLOSE 21 the factor is (1 - 4) / 5 = -0.6, so 60% of volume
            // counts as outflow. A bar with no range contributes 0.
            FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
            AD.Name = "AD";

            // Periods run in multiples of 7 up to 70; the MV suffixes do not equal the periods.
            FormulaData MV5 = MA(VOL, 7);
            MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 14);
            MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 21);
            MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 28);
            MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 35);
            MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 42);
            MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 49);
            MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 56);
            MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 63);
            MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 70);
            MV50.Name = "MV50";

            // A ratio of exactly 0, including the zero-volume case forced to 0, still counts as 1.
            FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 7) / MV5) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 14) / MV10) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 21) / MV15) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 28) / MV20) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 35) / MV25) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 42) / MV30) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 49) / MV35) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 56) / MV40) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 63) / MV45) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 70) / MV50) >= 0, 1, 0);
            A50.Name = "A50";

            // The result ranges from 0 (all windows negative) to 100 (none negative).
            FormulaData _Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            _Total.Name = "Total";
            _Total.SetAttrs("width2,ColorBlack");

            FormulaData TotalA = MA(_Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires where Total rises above TotalA, e.g. when Total jumps from 50 to 80 while the
            // average lags behind.
            FormulaData _Event = CROSSABOVE(_Total, TotalA);
            _Event.Name = "Event";
            _Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new[] { _Event }, "");
        }
    }

}
