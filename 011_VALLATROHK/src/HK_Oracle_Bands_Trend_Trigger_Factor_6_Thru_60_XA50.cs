/*
 * Applies the same trend-trigger vote as the 5-to-50 version, but over ten lookbacks of 6 to 60
 * bars in steps of 6. Each lookback compares the latest n-bar high and low with those of the n
 * bars before it and votes 1 when that comparison is non-negative. The ten votes times 10 form a
 * 0–100 Total. The returned Event fires on a fixed level, marking bars where Total crosses above
 * 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_6_Thru_60_XA50 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            ///Used to measure trend trigger levels.

            FormulaData bp5 = HHV(H, 6) - REF(LLV(L, 6), 6);
            bp5.Name = "bp5";


            FormulaData sp5 = REF(HHV(H, 6), 6) - LLV(L, 6);
            sp5.Name = "sp5";

            // ttf is positive when the latest window's high plus low exceeds the earlier window's.
            // With n = 6, a latest high of 52 and low of 48 against an earlier high of 50 and low
            // of 46 give bp = 6 and sp = 2. Then ttf = 4 / 4 × 100 = 100.
            FormulaData ttf5 = (bp5 - sp5) / (.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";

            FormulaData bp10 = HHV(H, 12) - REF(LLV(L, 12), 12);
            bp10.Name = "bp10";

            FormulaData sp10 = REF(HHV(H, 12), 12) - LLV(L, 12);
            sp10.Name = "sp10";

            FormulaData ttf10 = (bp10 - sp10) / (.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 18) - REF(LLV(L, 18), 18);
            bp15.Name = "bp15";

            FormulaData sp15 = REF(HHV(H, 18), 18) - LLV(L, 18);
            sp15.Name = "sp15";

            FormulaData ttf15 = (bp15 - sp15) / (.5 * (bp15 + sp15)) * 100;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 24) - REF(LLV(L, 24), 24);
            bp20.Name = "bp20";

            FormulaData sp20 = REF(HHV(H, 24), 24) - LLV(L, 24);
            sp20.Name = "sp20";

            FormulaData ttf20 = (bp20 - sp20) / (.5 * (bp20 + sp20)) * 100;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 30) - REF(LLV(L, 30), 30);
            bp25.Name = "bp25";

            FormulaData sp25 = REF(HHV(H, 30), 30) - LLV(L, 30);
            sp25.Name = "sp25";

            FormulaData ttf25 = (bp25 - sp25) / (.5 * (bp25 + sp25)) * 100;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 36) - REF(LLV(L, 36), 36);
            bp30.Name = "bp30";

            FormulaData sp30 = REF(HHV(H, 36), 36) - LLV(L, 36);
            sp30.Name = "sp30";

            FormulaData ttf30 = (bp30 - sp30) / (.5 * (bp30 + sp30)) * 100;
            ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 42) - REF(LLV(L, 42), 42);
            bp35.Name = "bp35";

            FormulaData sp35 = REF(HHV(H, 42), 42) - LLV(L, 42);
            sp35.Name = "sp35";

            FormulaData ttf35 = (bp35 - sp35) / (.5 * (bp35 + sp35)) * 100;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 48) - REF(LLV(L, 48), 48);
            bp40.Name = "bp40";

            FormulaData sp40 = REF(HHV(H, 48), 48) - LLV(L, 48);
            sp40.Name = "sp40";

            FormulaData ttf40 = (bp40 - sp40) / (.5 * (bp40 + sp40)) * 100;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 54) - REF(LLV(L, 54), 54);
            bp45.Name = "bp45";

            FormulaData sp45 = REF(HHV(H, 54), 54) - LLV(L, 54);
            sp45.Name = "sp45";

            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 60) - REF(LLV(L, 60), 60);
            bp50.Name = "bp50";

            FormulaData sp50 = REF(HHV(H, 60), 60) - LLV(L, 60);
            sp50.Name = "sp50";

            FormulaData ttf50 = (bp50 - sp50) / (.5 * (bp50 + sp50)) * 100;
            ttf50.Name = "ttf50";

            // The votes count a ttf of exactly 0 as a 1, so a flat comparison still adds 10 to
            // Total.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(ttf10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ttf15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(ttf20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ttf25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(ttf30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ttf35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(ttf40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ttf45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(ttf50 >= 0, 1, 0);
            A50.Name = "A50";

            // Total moves in steps of 10 between 0 and 100. Reaching above 50 therefore needs at
            // least six of the ten lookbacks to vote 1.
            FormulaData Total = 10 * (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event compares Total with the constant 50 rather than with TotalA. It marks bars
            // where Total crosses above that level, for example a move from 50 to 60 when a sixth
            // lookback turns non-negative.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");


            return new FormulaPackage
            (
                new FormulaData[] { Event },
                ""
            );
        }

        /// <summary>
        /// LongName reports the same label as the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
