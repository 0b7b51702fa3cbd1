/*
 * Computes a threshold event from ten percentage price oscillators over closing prices. Each
 * oscillator uses exponential averages six bars apart, from 6/12 up to 60/66, and is checked
 * against its own exponential signal line. Each check gives a 0/1 flag, and the flags add up to a
 * score from 0 to 100 in steps of 10. The returned event marks where that score crosses above the
 * fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_6_Thru_60_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before the first series is built, since everything below
            // comes from CLOSE.
            DataProvider = DP;
            // The value is the fast EMA's distance from the slow EMA in percent of the slow EMA.
            // For example, 103 against 100 gives 3.0.
            FormulaData ppo5 = (EMA(CLOSE, 6.0) - EMA(CLOSE, 12.0)) / EMA(CLOSE, 12.0) * 100.0;
            ppo5.Name = "PPO5";
            // The signal periods are 3 and 6 for the first two oscillators. After that, each is
            // the fast period of its pair minus six, ending at 54 for the 60/66 oscillator.
            FormulaData m5 = EMA(ppo5, 3.0);
            m5.Name = "M5";
            FormulaData ppo10 = (EMA(CLOSE, 12.0) - EMA(CLOSE, 18.0)) / EMA(CLOSE, 18.0) * 100.0;
            ppo10.Name = "PPO10";
            FormulaData m10 = EMA(ppo10, 6.0);
            m10.Name = "M10";
            FormulaData ppo15 = (EMA(CLOSE, 18.0) - EMA(CLOSE, 24.0)) / EMA(CLOSE, 24.0) * 100.0;
            ppo15.Name = "PPO15";
            FormulaData m15 = EMA(ppo15, 12.0);
            m15.Name = "M15";
            FormulaData ppo20 = (EMA(CLOSE, 24.0) - EMA(CLOSE, 30.0)) / EMA(CLOSE, 30.0) * 100.0;
            ppo20.Name = "PPO20";
            FormulaData m20 = EMA(ppo20, 18.0);
            m20.Name = "M20";
            FormulaData ppo25 = (EMA(CLOSE, 30.0) - EMA(CLOSE, 36.0)) / EMA(CLOSE, 36.0) * 100.0;
            ppo25.Name = "PPO25";
            FormulaData m25 = EMA(ppo25, 24.0);
            m25.Name = "M25";
            FormulaData ppo30 = (EMA(CLOSE, 36.0) - EMA(CLOSE, 42.0)) / EMA(CLOSE, 42.0) * 100.0;
            ppo30.Name = "PPO30";
            FormulaData m30 = EMA(ppo30, 30.0);
            m30.Name = "M30";
            FormulaData ppo35 = (EMA(CLOSE, 42.0) - EMA(CLOSE, 48.0)) / EMA(CLOSE, 48.0) * 100.0;
            ppo35.Name = "PPO35";
            FormulaData m35 = EMA(ppo35, 36.0);
            m35.Name = "M35";
            FormulaData ppo40 = (EMA(CLOSE, 48.0) - EMA(CLOSE, 54.0)) / EMA(CLOSE, 54.0) * 100.0;
            ppo40.Name = "PPO40";
            FormulaData m40 = EMA(ppo40, 42.0);
            m40.Name = "M40";
            FormulaData ppo45 = (EMA(CLOSE, 54.0) - EMA(CLOSE, 60.0)) / EMA(CLOSE, 60.0) * 100.0;
            ppo45.Name = "PPO45";
            FormulaData m45 = EMA(ppo45, 48.0);
            m45.Name = "M45";
            FormulaData ppo50 = (EMA(CLOSE, 60.0) - EMA(CLOSE, 66.0)) / EMA(CLOSE, 66.0) * 100.0;
            ppo50.Name = "PPO50";
            FormulaData m50 = EMA(ppo50, 54.0);
            m50.Name = "M50";
            // Because the test is >=, equality between oscillator and signal line sets the flag to
            // 1.
            FormulaData a5 = IF(ppo5 >= m5, 1.0, 0.0);
            a5.Name = "A5";
            FormulaData a10 = IF(ppo10 >= m10, 1.0, 0.0);
            a10.Name = "A10";
            FormulaData a15 = IF(ppo15 >= m15, 1.0, 0.0);
            a15.Name = "A15";
            FormulaData a20 = IF(ppo20 >= m20, 1.0, 0.0);
            a20.Name = "A20";
            FormulaData a25 = IF(ppo25 >= m25, 1.0, 0.0);
            a25.Name = "A25";
            FormulaData a30 = IF(ppo30 >= m30, 1.0, 0.0);
            a30.Name = "A30";
            FormulaData a35 = IF(ppo35 >= m35, 1.0, 0.0);
            a35.Name = "A35";
            FormulaData a40 = IF(ppo40 >= m40, 1.0, 0.0);
            a40.Name = "A40";
            FormulaData a45 = IF(ppo45 >= m45, 1.0, 0.0);
            a45.Name = "A45";
            FormulaData a50 = IF(ppo50 >= m50, 1.0, 0.0);
            a50.Name = "A50";
            // Each set flag adds 10 to the score, so six set gives 60 and none gives 0.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            FormulaData totalA = MA(total, 3.0);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The score only takes multiples of 10, so any reading above 50 is at least 60, which
            // means six or more oscillators are at or above their signal lines.
            FormulaData signal = CROSSABOVE(total, 50.0);
            signal.Name = "Event";
            signal.SetAttrs("ColorGreen");
            // The event is the only series handed back in the package.
            return new FormulaPackage(new FormulaData[] { signal }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
