/*
 * Scores money flow across ten lookback windows of 6 to 60 bars and returns only a crossing-event
 * series. Each bar's close position within its range is weighted by volume, averaged per window
 * and divided by that window's average volume. Each ratio becomes a 0/1 flag, and the ten flags
 * sum to a 0–100 score that is smoothed over 3 bars. The event marks where the raw score falls
 * below its smoothing.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_6_Thru_60_XBS : FormulaBase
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
            // Assigned before any price or volume series below is read.
            base.DataProvider = DP;

            FormulaData D = HIGH - LOW;
            D.Name = "D";

            // Close location times volume: LOW 10, HIGH 14, CLOSE 13 gives (3 - 1) / 4 = 0.5, so
            // half the bar's volume counts as inflow. A zero-range bar yields 0 instead of
            // dividing by zero.
            FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
            AD.Name = "AD";

            // Periods step by 6 from 6 to 60, while the names step by 5. Each average divides the
            // matching AD average below.
            FormulaData MV5 = MA(VOL, 6);
            MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 12);
            MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 18);
            MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 24);
            MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 30);
            MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 36);
            MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 42);
            MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 48);
            MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 54);
            MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 60);
            MV50.Name = "MV50";

            // The flag is 1 when the window's average flow is zero or positive. Zero average
            // volume forces the ratio to 0, which also gives 1.
            FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 6) / MV5) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 12) / MV10) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 18) / MV15) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 24) / MV20) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 30) / MV25) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 36) / MV30) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 42) / MV35) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 48) / MV40) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 54) / MV45) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 60) / MV50) >= 0, 1, 0);
            A50.Name = "A50";

            // Seven non-negative windows give 70; the score moves in steps of 10.
            FormulaData _Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            _Total.Name = "Total";
            _Total.SetAttrs("width2,ColorBlack");

            FormulaData TotalA = MA(_Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where Total drops below its 3-bar average TotalA.
            FormulaData _Event = CROSSBELOW(_Total, TotalA);
            _Event.Name = "Event";
            _Event.SetAttrs("ColorRed");
            

            return new FormulaPackage(new[] { _Event }, "");
        }
    }

}
