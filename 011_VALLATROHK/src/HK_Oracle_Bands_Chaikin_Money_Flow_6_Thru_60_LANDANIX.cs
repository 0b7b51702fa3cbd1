/*
 * Scores money flow across ten look-back windows and flags bars where that score crosses its own
 * 3-bar MA. For each bar, where the close sits within the high-low range is weighted by volume.
 * That value is then put through MA over windows of 6 to 60 bars, in steps of 6, and divided by
 * the volume MA of the same length. Each window whose ratio is zero or more adds 10, so Total runs
 * from 0 to 100 in steps of 10. Only the event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_6_Thru_60_LANDANIX : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var D = HIGH - LOW;
            D.Name = "D";

            // A zero range gives 0 instead of dividing by zero. Example: high 10, low 8, close 9.5
            // gives (1.5 - 0.5) / 2 = 0.5 times volume.
            var AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
            AD.Name = "AD";

            var MV5 = MA(VOL, 6);
            MV5.Name = "MV5";
            var MV10 = MA(VOL, 12);
            MV10.Name = "MV10";
            var MV15 = MA(VOL, 18);
            MV15.Name = "MV15";
            var MV20 = MA(VOL, 24);
            MV20.Name = "MV20";
            var MV25 = MA(VOL, 30);
            MV25.Name = "MV25";
            var MV30 = MA(VOL, 36);
            MV30.Name = "MV30";
            var MV35 = MA(VOL, 42);
            MV35.Name = "MV35";
            var MV40 = MA(VOL, 48);
            MV40.Name = "MV40";
            var MV45 = MA(VOL, 54);
            MV45.Name = "MV45";
            var MV50 = MA(VOL, 60);
            MV50.Name = "MV50";

            // A zero volume MA sets the ratio to 0, and 0 still passes >= 0. Such a window
            // therefore counts as 1 and raises Total.
            var A5 = IF(IF(MV5 == 0, 0, MA(AD, 6) / MV5) >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(IF(MV10 == 0, 0, MA(AD, 12) / MV10) >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(IF(MV15 == 0, 0, MA(AD, 18) / MV15) >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(IF(MV20 == 0, 0, MA(AD, 24) / MV20) >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(IF(MV25 == 0, 0, MA(AD, 30) / MV25) >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(IF(MV30 == 0, 0, MA(AD, 36) / MV30) >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(IF(MV35 == 0, 0, MA(AD, 42) / MV35) >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(IF(MV40 == 0, 0, MA(AD, 48) / MV40) >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(IF(MV45 == 0, 0, MA(AD, 54) / MV45) >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(IF(MV50 == 0, 0, MA(AD, 60) / MV50) >= 0, 1, 0);
            A50.Name = "A50";

            // Example: seven windows at zero or above and three below give 7 * 10 = 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The trigger compares Total with its smoothed copy rather than with a fixed level.
            var E = CROSSABOVE(Total, TotalA);
            E.Name = "Event";
            E.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { E }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
