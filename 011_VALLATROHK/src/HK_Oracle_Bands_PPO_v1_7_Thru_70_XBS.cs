/*
 * Scores how many steps of a ladder of exponential moving averages of the close point upward, and
 * flags bars where that score turns down. Ten percentage price oscillators each compare one EMA
 * with the next longer one in the chain 3, 7, 14, 21 … 70. Each oscillator becomes 1 when it is at
 * or above zero and 0 otherwise. The flags are summed and multiplied by ten into Total, so Total
 * moves from 0 to 100 in steps of 10. A 3-bar moving average of Total serves as its signal line,
 * and Run returns a single series: the cross-below events.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_7_Thru_70_XBS()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, since every CLOSE and EMA call
            // below comes after it.
            DataProvider = DP;

            // Percent gap of the shorter EMA over the longer one: EMA3 of 102 and EMA7 of 100 give
            // (2 / 100) * 100 = 2.
            FormulaData PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 7)) / EMA(CLOSE, 7)) * 100; PPO5.Name = "PPO5";

            FormulaData PPO10 = ((EMA(CLOSE, 7) - EMA(CLOSE, 14)) / EMA(CLOSE, 14)) * 100; PPO10.Name = "PPO10";

            FormulaData PPO15 = ((EMA(CLOSE, 14) - EMA(CLOSE, 21)) / EMA(CLOSE, 21)) * 100; PPO15.Name = "PPO15";

            FormulaData PPO20 = ((EMA(CLOSE, 21) - EMA(CLOSE, 28)) / EMA(CLOSE, 28)) * 100; PPO20.Name = "PPO20";

            FormulaData PPO25 = ((EMA(CLOSE, 28) - EMA(CLOSE, 35)) / EMA(CLOSE, 35)) * 100; PPO25.Name = "PPO25";

            FormulaData PPO30 = ((EMA(CLOSE, 35) - EMA(CLOSE, 42)) / EMA(CLOSE, 42)) * 100; PPO30.Name = "PPO30";

            FormulaData PPO35 = ((EMA(CLOSE, 42) - EMA(CLOSE, 49)) / EMA(CLOSE, 49)) * 100; PPO35.Name = "PPO35";

            FormulaData PPO40 = ((EMA(CLOSE, 49) - EMA(CLOSE, 56)) / EMA(CLOSE, 56)) * 100; PPO40.Name = "PPO40";

            FormulaData PPO45 = ((EMA(CLOSE, 56) - EMA(CLOSE, 63)) / EMA(CLOSE, 63)) * 100; PPO45.Name = "PPO45";

            FormulaData PPO50 = ((EMA(CLOSE, 63) - EMA(CLOSE, 70)) / EMA(CLOSE, 70)) * 100; PPO50.Name = "PPO50";

            // The test is >=, so a zero oscillator, where both EMAs are equal, counts as 1.
            FormulaData A5 = IF((PPO5 >= 0), 1, 0); A5.Name = "A5";

            FormulaData A10 = IF((PPO10 >= 0), 1, 0); A10.Name = "A10";

            FormulaData A15 = IF((PPO15 >= 0), 1, 0); A15.Name = "A15";

            FormulaData A20 = IF((PPO20 >= 0), 1, 0); A20.Name = "A20";

            FormulaData A25 = IF((PPO25 >= 0), 1, 0); A25.Name = "A25";

            FormulaData A30 = IF((PPO30 >= 0), 1, 0); A30.Name = "A30";

            FormulaData A35 = IF((PPO35 >= 0), 1, 0); A35.Name = "A35";

            FormulaData A40 = IF((PPO40 >= 0), 1, 0); A40.Name = "A40";

            FormulaData A45 = IF((PPO45 >= 0), 1, 0); A45.Name = "A45";

            FormulaData A50 = IF((PPO50 >= 0), 1, 0); A50.Name = "A50";

            // Seven flags at 1 give Total = 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Marks bars where Total passes from above its 3-bar average to below it.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => @"Event";

        public override string Description => @"";

    }
}
