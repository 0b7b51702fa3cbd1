/*
 * Scores how many of ten trend oscillators on the closing price are non-negative, and flags bars
 * where that score drops below its own short moving average. Each oscillator compares two
 * neighbouring exponential averages as a percentage and becomes a 1-or-0 vote. The votes are
 * summed and scaled into Total, and a three-bar average of Total gives the moving trigger line.
 * Only the crossing series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_5_Thru_50_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Percent gap of a shorter EMA over the next longer one; EMA(3)=102 against EMA(5)=100
            // gives 2. Periods go 3, 5, then 10 through 50 in steps of 5.
            var PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 5)) / EMA(CLOSE, 5) * 100;
            PPO5.Name = "PPO5";
            var PPO10 = (EMA(CLOSE, 5) - EMA(CLOSE, 10)) / EMA(CLOSE, 10) * 100;
            PPO10.Name = "PPO10";
            var PPO15 = (EMA(CLOSE, 10) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100;
            PPO15.Name = "PPO15";
            var PPO20 = (EMA(CLOSE, 15) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * 100;
            PPO20.Name = "PPO20";
            var PPO25 = (EMA(CLOSE, 20) - EMA(CLOSE, 25)) / EMA(CLOSE, 25) * 100;
            PPO25.Name = "PPO25";
            var PPO30 = (EMA(CLOSE, 25) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
            PPO30.Name = "PPO30";
            var PPO35 = (EMA(CLOSE, 30) - EMA(CLOSE, 35)) / EMA(CLOSE, 35) * 100;
            PPO35.Name = "PPO35";
            var PPO40 = (EMA(CLOSE, 35) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100;
            PPO40.Name = "PPO40";
            var PPO45 = (EMA(CLOSE, 40) - EMA(CLOSE, 45)) / EMA(CLOSE, 45) * 100;
            PPO45.Name = "PPO45";
            var PPO50 = (EMA(CLOSE, 45) - EMA(CLOSE, 50)) / EMA(CLOSE, 50) * 100;
            PPO50.Name = "PPO50";

            // Votes use >= 0, so an oscillator sitting exactly at zero still counts as 1.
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

            // Total is ten votes times 10, always a multiple of 10 between 0 and 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total over three bars and can fall between steps of 10, e.g. 70, 70,
            // 40 average to 60.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Compared with TotalA rather than a fixed level, so the trigger follows recent
            // scores: in the example above, Total at 40 sits below TotalA at 60.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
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
