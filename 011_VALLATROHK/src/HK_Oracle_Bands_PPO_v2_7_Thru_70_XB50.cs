/*
 * Scores how many of ten percentage price oscillators agree on direction, and flags the bars where
 * that score drops through 50. Run turns pairs of exponential averages of the close into
 * oscillators. It compares each oscillator with its own exponential average to get a 0/1 flag,
 * then sums the ten flags and scales by 10, so Total runs from 0 to 100 in steps of 10. Only the
 * Event series goes back to the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Oracle_Bands_PPO_v2.7_Thru_70_XB50
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_7_Thru_70_XB50()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before CLOSE is first read below.
            DataProvider = DP;
            // This is the gap between a fast and a slow EMA of the close, as a percentage of the
            // slow one. For example, with EMA 3 at 102 and EMA 7 at 100, PPO5 = (102 − 100) / 100
            // × 100 = 2.
            FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 7)) / EMA(CLOSE, 7) * (FormulaData)100;
            PPO5.Name = "PPO5";
            // The signal line smooths the oscillator with an EMA whose span equals the
            // oscillator's slow span, here 7.
            FormulaData M5 = EMA(PPO5, 7);
            M5.Name = "M5";
            // Each later pair reuses the previous slow span as its fast span and adds 7 (7/14,
            // 14/21 … 63/70). The name suffix counts up by 5 instead.
            FormulaData PPO10 = (EMA(CLOSE, 7) - EMA(CLOSE, 14)) / EMA(CLOSE, 14) * (FormulaData)100;
            PPO10.Name = "PPO10";
            FormulaData M10 = EMA(PPO10, 14);
            M10.Name = "M10";
            FormulaData PPO15 = (EMA(CLOSE, 14) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * (FormulaData)100;
            PPO15.Name = "PPO15";
            FormulaData M15 = EMA(PPO15, 21);
            M15.Name = "M15";
            FormulaData PPO20 = (EMA(CLOSE, 21) - EMA(CLOSE, 28)) / EMA(CLOSE, 28) * (FormulaData)100;
            PPO20.Name = "PPO20";
            FormulaData M20 = EMA(PPO20, 28);
            M20.Name = "M20";
            FormulaData PPO25 = (EMA(CLOSE, 28) - EMA(CLOSE, 35)) / EMA(CLOSE, 35) * (FormulaData)100;
            PPO25.Name = "PPO25";
            FormulaData M25 = EMA(PPO25, 35);
            M25.Name = "M25";
            FormulaData PPO30 = (EMA(CLOSE, 35) - EMA(CLOSE, 42)) / EMA(CLOSE, 42) * (FormulaData)100;
            PPO30.Name = "PPO30";
            FormulaData M30 = EMA(PPO30, 42);
            M30.Name = "M30";
            FormulaData PPO35 = (EMA(CLOSE, 42) - EMA(CLOSE, 49)) / EMA(CLOSE, 49) * (FormulaData)100;
            PPO35.Name = "PPO35";
            FormulaData M35 = EMA(PPO35, 49);
            M35.Name = "M35";
            FormulaData PPO40 = (EMA(CLOSE, 49) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * (FormulaData)100;
            PPO40.Name = "PPO40";
            FormulaData M40 = EMA(PPO40, 56);
            M40.Name = "M40";
            FormulaData PPO45 = (EMA(CLOSE, 56) - EMA(CLOSE, 63)) / EMA(CLOSE, 63) * (FormulaData)100;
            PPO45.Name = "PPO45";
            FormulaData M45 = EMA(PPO45, 63);
            M45.Name = "M45";
            FormulaData PPO50 = (EMA(CLOSE, 63) - EMA(CLOSE, 70)) / EMA(CLOSE, 70) * (FormulaData)100;
            PPO50.Name = "PPO50";
            FormulaData M50 = EMA(PPO50, 70);
            M50.Name = "M50";
            // A flag is 1 when the oscillator is at or above its signal line, so a tie counts as
            // 1.
            FormulaData A5 = IF(PPO5 >= M5, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            FormulaData A10 = IF(PPO10 >= M10, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= M15, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= M20, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= M25, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= M30, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= M35, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= M40, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= M45, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= M50, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";
            // With seven flags at 1, Total = 7 × 10 = 70. All ten give 100 and none give 0.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The event fires where Total crosses below the fixed level 50, for example moving
            // from 60 on one bar to 40 on the next.
            FormulaData Event = CROSSBELOW(Total, (FormulaData)50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // The returned package holds Event alone, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get
            {
                // This display name matches the Name given to the single returned series.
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
