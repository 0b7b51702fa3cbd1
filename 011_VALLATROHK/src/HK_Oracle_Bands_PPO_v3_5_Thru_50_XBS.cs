/*
 * Builds one event series from ten percentage price oscillators over closing prices. Each
 * oscillator compares two exponential averages of CLOSE whose periods are five bars apart, from
 * 5/10 up to 50/55, and has its own exponential signal line. A 0/1 flag records whether each
 * oscillator is at or above its signal line. The ten flags are summed and scaled into a 0–100
 * score, which is smoothed by a three-bar moving average. The returned event marks where the score
 * crosses below that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_5_Thru_50_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because every calculation below
            // starts from CLOSE.
            DataProvider = DP;
            // The oscillator is the gap between the fast and slow EMA as a percent of the slow
            // one. With EMA5 = 102 and EMA10 = 100 it is (102 − 100) / 100 × 100 = 2.0, and a
            // negative value means the fast average is below the slow one.
            FormulaData ppo5 = (EMA(CLOSE, 5.0) - EMA(CLOSE, 10.0)) / EMA(CLOSE, 10.0) * 100.0;
            ppo5.Name = "PPO5";
            // The signal line is 3 bars here. Later signal lines use the pair's fast period minus
            // five (5, 10, … 45), so slower oscillators get slower signal lines.
            FormulaData m5 = EMA(ppo5, 3.0);
            m5.Name = "M5";
            FormulaData ppo10 = (EMA(CLOSE, 10.0) - EMA(CLOSE, 15.0)) / EMA(CLOSE, 15.0) * 100.0;
            ppo10.Name = "PPO10";
            FormulaData m10 = EMA(ppo10, 5.0);
            m10.Name = "M10";
            FormulaData ppo15 = (EMA(CLOSE, 15.0) - EMA(CLOSE, 20.0)) / EMA(CLOSE, 20.0) * 100.0;
            ppo15.Name = "PPO15";
            FormulaData m15 = EMA(ppo15, 10.0);
            m15.Name = "M15";
            FormulaData ppo20 = (EMA(CLOSE, 20.0) - EMA(CLOSE, 25.0)) / EMA(CLOSE, 25.0) * 100.0;
            ppo20.Name = "PPO20";
            FormulaData m20 = EMA(ppo20, 15.0);
            m20.Name = "M20";
            FormulaData ppo25 = (EMA(CLOSE, 25.0) - EMA(CLOSE, 30.0)) / EMA(CLOSE, 30.0) * 100.0;
            ppo25.Name = "PPO25";
            FormulaData m25 = EMA(ppo25, 20.0);
            m25.Name = "M25";
            FormulaData ppo30 = (EMA(CLOSE, 30.0) - EMA(CLOSE, 35.0)) / EMA(CLOSE, 35.0) * 100.0;
            ppo30.Name = "PPO30";
            FormulaData m30 = EMA(ppo30, 25.0);
            m30.Name = "M30";
            FormulaData ppo35 = (EMA(CLOSE, 35.0) - EMA(CLOSE, 40.0)) / EMA(CLOSE, 40.0) * 100.0;
            ppo35.Name = "PPO35";
            FormulaData m35 = EMA(ppo35, 30.0);
            m35.Name = "M35";
            FormulaData ppo40 = (EMA(CLOSE, 40.0) - EMA(CLOSE, 45.0)) / EMA(CLOSE, 45.0) * 100.0;
            ppo40.Name = "PPO40";
            FormulaData m40 = EMA(ppo40, 35.0);
            m40.Name = "M40";
            FormulaData ppo45 = (EMA(CLOSE, 45.0) - EMA(CLOSE, 50.0)) / EMA(CLOSE, 50.0) * 100.0;
            ppo45.Name = "PPO45";
            FormulaData m45 = EMA(ppo45, 40.0);
            m45.Name = "M45";
            FormulaData ppo50 = (EMA(CLOSE, 50.0) - EMA(CLOSE, 55.0)) / EMA(CLOSE, 55.0) * 100.0;
            ppo50.Name = "PPO50";
            FormulaData m50 = EMA(ppo50, 45.0);
            m50.Name = "M50";
            // The test is >=, so a bar where the oscillator equals its signal line still scores 1.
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
            // Ten flags times 10 keeps the score in steps of 10 from 0 to 100, so seven flags set
            // gives 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // This average is only the reference line for the crossing test, and its three-bar
            // window makes it lag the score.
            FormulaData totalA = MA(total, 3.0);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // With scores 70, 70, 70 then 50, a plain three-bar average after the 50 is about
            // 63.3, so the score drops from level with its average to under it.
            FormulaData signal = CROSSBELOW(total, totalA);
            signal.Name = "Event";
            signal.SetAttrs("ColorRed");
            // Only the event series goes into the package, so the named intermediates are not
            // returned.
            return new FormulaPackage(new FormulaData[] { signal }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
