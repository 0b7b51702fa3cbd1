/*
 * Computes a trend-trigger reading for ten lookbacks of 5 to 50 bars in steps of 5. Each reading
 * becomes a 1/0 vote on whether it is non-negative, and the ten votes are scaled into a 0–100
 * score. The score is smoothed with a 3-bar moving average. The only series returned is the signal
 * from CROSSBELOW of the score against that average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_5_Thru_50_XBS : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            ///Used to measure trend trigger levels.

            FormulaData bp5 = HHV(H, 5) - REF(LLV(L, 5), 5);
            bp5.Name = "bp5";


            // sp mirrors bp: it is the earlier window's highest high minus the latest window's
            // lowest low. bp − sp simplifies to (HHV now + LLV now) − (HHV earlier + LLV earlier),
            // so it compares the high-plus-low sums of the two windows.
            FormulaData sp5 = REF(HHV(H, 5), 5) - LLV(L, 5);
            sp5.Name = "sp5";

            // The denominator is half the sum of two high-low ranges, so it is never negative and
            // the sign of ttf follows bp − sp. Example: a latest high of 110 and low of 100,
            // against an earlier high of 105 and low of 95, give bp = 15 and sp = 5. Then ttf = 10
            // / 10 × 100 = 100.
            FormulaData ttf5 = (bp5 - sp5) / (.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";

            FormulaData bp10 = HHV(H, 10) - REF(LLV(L, 10), 10);
            bp10.Name = "bp10";

            FormulaData sp10 = REF(HHV(H, 10), 10) - LLV(L, 10);
            sp10.Name = "sp10";

            FormulaData ttf10 = (bp10 - sp10) / (.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 15) - REF(LLV(L, 15), 15);
            bp15.Name = "bp15";

            FormulaData sp15 = REF(HHV(H, 15), 15) - LLV(L, 15);
            sp15.Name = "sp15";

            FormulaData ttf15 = (bp15 - sp15) / (.5 * (bp15 + sp15)) * 100;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 20) - REF(LLV(L, 20), 20);
            bp20.Name = "bp20";

            FormulaData sp20 = REF(HHV(H, 20), 20) - LLV(L, 20);
            sp20.Name = "sp20";

            FormulaData ttf20 = (bp20 - sp20) / (.5 * (bp20 + sp20)) * 100;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 25) - REF(LLV(L, 25), 25);
            bp25.Name = "bp25";

            FormulaData sp25 = REF(HHV(H, 25), 25) - LLV(L, 25);
            sp25.Name = "sp25";

            FormulaData ttf25 = (bp25 - sp25) / (.5 * (bp25 + sp25)) * 100;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 30) - REF(LLV(L, 30), 30);
            bp30.Name = "bp30";

            FormulaData sp30 = REF(HHV(H, 30), 30) - LLV(L, 30);
            sp30.Name = "sp30";

            FormulaData ttf30 = (bp30 - sp30) / (.5 * (bp30 + sp30)) * 100;
            ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 35) - REF(LLV(L, 35), 35);
            bp35.Name = "bp35";

            FormulaData sp35 = REF(HHV(H, 35), 35) - LLV(L, 35);
            sp35.Name = "sp35";

            FormulaData ttf35 = (bp35 - sp35) / (.5 * (bp35 + sp35)) * 100;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp40.Name = "bp40";

            FormulaData sp40 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp40.Name = "sp40";

            FormulaData ttf40 = (bp40 - sp40) / (.5 * (bp40 + sp40)) * 100;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 45) - REF(LLV(L, 45), 45);
            bp45.Name = "bp45";

            FormulaData sp45 = REF(HHV(H, 45), 45) - LLV(L, 45);
            sp45.Name = "sp45";

            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 50) - REF(LLV(L, 50), 50);
            bp50.Name = "bp50";

            FormulaData sp50 = REF(HHV(H, 50), 50) - LLV(L, 50);
            sp50.Name = "sp50";

            FormulaData ttf50 = (bp50 - sp50) / (.5 * (bp50 + sp50)) * 100;
            ttf50.Name = "ttf50";

            // Each A series votes 1 where its ttf is zero or above and 0 otherwise, so a ttf of
            // exactly 0 counts as a 1.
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

            // Ten votes multiplied by 10 keep Total between 0 and 100 in steps of 10. For example,
            // seven non-negative lookbacks give 70.
            FormulaData Total = 10 * (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA is a 3-bar moving average of Total and serves as the line that Total is
            // tested against below.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event marks bars where Total crosses below its 3-bar average, for example a drop
            // from 80 to 50 while the average stays above 50. Event is the only series placed in
            // the package, so Total and TotalA serve here only as its inputs.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");


            return new FormulaPackage
            (
                new FormulaData[]{Event},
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
