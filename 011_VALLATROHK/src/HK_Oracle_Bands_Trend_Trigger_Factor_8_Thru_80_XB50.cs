/*
 * Computes the same ten trend factors over lookbacks of 8 to 80 bars and reduces each to a 1 or 0
 * vote on its sign. It sums the votes into a score from 0 to 100 and returns the bar where that
 * score drops through the fixed level 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses the same ten-lookback score as the LANDANIX script, but fires when the score crosses below
    /// 50, meaning fewer than half of the lookbacks remain non-negative.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_8_Thru_80_XB50()
            : base()
        {
        }

        /// <summary>
        /// Run builds everything from the high and low series H and L, and each lookback block
        /// stands alone until the votes are summed.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // bp5 grows when the latest 8-bar high stands far above the low of the window before
            // it, and sp5 grows when the latest low sits far below that earlier window's high.
            var bp5 = HHV(H, 8) - REF(LLV(L, 8), 8); bp5.Name = "bp5";
            var sp5 = REF(HHV(H, 8), 8) - LLV(L, 8); sp5.Name = "sp5";
            // Worked case: bp5 = 2 and sp5 = 6 give (2 - 6) / (0.5 * 8) * 100 = -100, which casts
            // a 0 vote below.
            var ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

            // Lookbacks step by 8 bars up to 80, and each value is used as both the window length
            // and the shift; the name suffixes 5 to 50 do not equal the bar counts.
            var bp10 = HHV(H, 16) - REF(LLV(L, 16), 16); bp10.Name = "bp10";
            var sp10 = REF(HHV(H, 16), 16) - LLV(L, 16); sp10.Name = "sp10";
            var ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

            var bp15 = HHV(H, 24) - REF(LLV(L, 24), 24); bp15.Name = "bp15";
            var sp15 = REF(HHV(H, 24), 24) - LLV(L, 24); sp15.Name = "sp15";
            var ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";

            var bp20 = HHV(H, 32) - REF(LLV(L, 32), 32); bp20.Name = "bp20";
            var sp20 = REF(HHV(H, 32), 32) - LLV(L, 32); sp20.Name = "sp20";
            var ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";

            var bp25 = HHV(H, 40) - REF(LLV(L, 40), 40); bp25.Name = "bp25";
            var sp25 = REF(HHV(H, 40), 40) - LLV(L, 40); sp25.Name = "sp25";
            var ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";

            var bp30 = HHV(H, 48) - REF(LLV(L, 48), 48); bp30.Name = "bp30";
            var sp30 = REF(HHV(H, 48), 48) - LLV(L, 48); sp30.Name = "sp30";
            var ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";

            var bp35 = HHV(H, 56) - REF(LLV(L, 56), 56); bp35.Name = "bp35";
            var sp35 = REF(HHV(H, 56), 56) - LLV(L, 56); sp35.Name = "sp35";
            var ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

            var bp40 = HHV(H, 64) - REF(LLV(L, 64), 64); bp40.Name = "bp40";
            var sp40 = REF(HHV(H, 64), 64) - LLV(L, 64); sp40.Name = "sp40";
            var ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";

            var bp45 = HHV(H, 72) - REF(LLV(L, 72), 72); bp45.Name = "bp45";
            var sp45 = REF(HHV(H, 72), 72) - LLV(L, 72); sp45.Name = "sp45";
            var ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";

            var bp50 = HHV(H, 80) - REF(LLV(L, 80), 80); bp50.Name = "bp50";
            var sp50 = REF(HHV(H, 80), 80) - LLV(L, 80); sp50.Name = "sp50";
            var ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

            // A factor of exactly 0 still votes 1, since the test is >= 0.
            var A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

            // Total is a multiple of 10 from 0 to 100, and 50 means exactly five of the ten
            // factors are non-negative.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Event2 marks bars where Total falls through 50, for example 60 on one bar and 40 on
            // the next. Because Total only takes multiples of 10, the level 50 is itself a value
            // Total can hold, unlike a threshold such as 45.
            var Event2 = CROSSBELOW(Total,50); Event2.Name = "Event"; Event2.SetAttrs("ColorRed");


            // Only Event2 is output, under the same name "Event" that the LANDANIX script uses.
            return new FormulaPackage(new FormulaData[] { Event2 }, "");

        }

        /// <summary>
        /// LongName returns the same fixed label as the LANDANIX script, so the two scripts differ
        /// here only in their class names.
        /// </summary>
        public override string LongName
        {
            get
            {
                return ("Event");
            }
        }

        /// <summary>
        /// Description is empty, as it is in the LANDANIX script.
        /// </summary>
        public override string Description
        {
            get
            {
                return ("");
            }
        }

    }

}
