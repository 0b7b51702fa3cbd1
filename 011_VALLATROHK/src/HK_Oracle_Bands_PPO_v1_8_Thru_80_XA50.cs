/*
 * Builds the same 0 to 100 trend score as the LANDANIX variant, using percentage oscillators
 * between close EMAs of lengths 3, 8, 16 … 80, each flagged 1 when at or above zero and weighted
 * 10. Instead of a moving-average signal line, it compares Total with the fixed level 50. The
 * single series returned marks bars where Total rises above that level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_8_Thru_80_XA50()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before the series expressions below read CLOSE.
            DataProvider = DP;

            // The percentage is relative to the longer EMA, so equal EMAs give 0 and a shorter EMA
            // 1% above gives 1.
            FormulaData PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 8)) / EMA(CLOSE, 8)) * 100; PPO5.Name = "PPO5";

            FormulaData PPO10 = ((EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16)) * 100; PPO10.Name = "PPO10";

            FormulaData PPO15 = ((EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24)) * 100; PPO15.Name = "PPO15";

            FormulaData PPO20 = ((EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32)) * 100; PPO20.Name = "PPO20";

            FormulaData PPO25 = ((EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40)) * 100; PPO25.Name = "PPO25";

            FormulaData PPO30 = ((EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48)) * 100; PPO30.Name = "PPO30";

            FormulaData PPO35 = ((EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56)) * 100; PPO35.Name = "PPO35";

            FormulaData PPO40 = ((EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64)) * 100; PPO40.Name = "PPO40";

            FormulaData PPO45 = ((EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72)) * 100; PPO45.Name = "PPO45";

            FormulaData PPO50 = ((EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80)) * 100; PPO50.Name = "PPO50";

            // The >= test makes a flat oscillator count as upward.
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

            // The score is always a multiple of 10, because each flag is 0 or 1 and the sum is
            // multiplied by 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, a bar that ends above 50 has Total of at least
            // 60, meaning six or more oscillators are at or above zero.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// This display name matches the other variants, so all three show as Event.
        /// </summary>
        public override string LongName => @"Event";

        public override string Description => @"";

    }
}
