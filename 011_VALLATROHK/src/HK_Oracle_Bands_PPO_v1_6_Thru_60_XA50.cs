/*
 * Scores how many of ten trend oscillators on the closing price are non-negative, and flags bars
 * where that score crosses above 50. Each oscillator is the percent gap between two neighbouring
 * exponential averages, with periods from 3 up to 60. Each oscillator becomes a 1-or-0 vote, and
 * the votes are summed and scaled into a 0 to 100 Total. Only the crossing series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_6_Thru_60_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Periods here are 3, 6, then 12 through 60 in steps of 6. The numeric suffixes in the
            // names do not give the periods; PPO50, for instance, compares EMA(54) with EMA(60).
            var PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100;
            PPO5.Name = "PPO5";
            var PPO10 = (EMA(CLOSE, 6) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
            PPO10.Name = "PPO10";
            var PPO15 = (EMA(CLOSE, 12) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100;
            PPO15.Name = "PPO15";
            var PPO20 = (EMA(CLOSE, 18) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
            PPO20.Name = "PPO20";
            var PPO25 = (EMA(CLOSE, 24) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
            PPO25.Name = "PPO25";
            var PPO30 = (EMA(CLOSE, 30) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * 100;
            PPO30.Name = "PPO30";
            var PPO35 = (EMA(CLOSE, 36) - EMA(CLOSE, 42)) / EMA(CLOSE, 42) * 100;
            PPO35.Name = "PPO35";
            var PPO40 = (EMA(CLOSE, 42) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100;
            PPO40.Name = "PPO40";
            var PPO45 = (EMA(CLOSE, 48) - EMA(CLOSE, 54)) / EMA(CLOSE, 54) * 100;
            PPO45.Name = "PPO45";
            var PPO50 = (EMA(CLOSE, 54) - EMA(CLOSE, 60)) / EMA(CLOSE, 60) * 100;
            PPO50.Name = "PPO50";

            // A zero oscillator votes 1, since the comparison is >= 0.
            var A5 = IF(PPO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(PPO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(PPO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(PPO20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(PPO25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(PPO30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(PPO35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(PPO40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(PPO45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(PPO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten votes times 10 keeps Total a multiple of 10 from 0 to 100; four non-negative
            // oscillators give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, styled for display only.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total rising from 40 to 60 passes the fixed 50 level, the point where five of the
            // ten votes are 1; the event is drawn in green.
            var Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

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
