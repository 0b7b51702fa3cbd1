/*
 * Computes the same ten-window trend score as the crossing-average class, with lookbacks from 6 up
 * to 60 bars, but signals a bearish event instead. The buy and sell pressures of each window feed
 * a ttf ratio, and each ratio scores 1 when it is non-negative. The ten scores times 10 form Total
 * on a 0 to 100 scale. Run returns only the bars where Total crosses below the fixed level 50,
 * colored red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed in the LANDERA script category next to its crossing-average counterpart.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_6_Thru_60_XB50 ()
        {
        }

        /// <summary>
        /// A reading scores 0 only when sell pressure outweighs buy pressure. With bp 2 and sp 6
        /// this gives (2 - 6) / (0.5 × 8) × 100 = -100. Each window uses the same length for its
        /// HHV, LLV and REF shift, from 6 for the first set up to 60 for the last. The provider is
        /// stored before any H or L reference is evaluated.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Total only takes multiples of 10, so a drop in non-negative readings from six to
            // four moves it from 60 to 40. That is a crossing below 50. Comparing against a
            // constant makes the signal independent of how Total behaved over earlier bars apart
            // from the previous one.
            this.DataProvider = DP; FormulaData bp5 = HHV(H,6) - REF(LLV(L,6),6); bp5.Name = "bp5"; FormulaData sp5 = REF(HHV(H,6),6) - LLV(L,6); sp5.Name = "sp5"; FormulaData ttf5 = (bp5 - sp5)/(0.5*(bp5 + sp5))*100; ttf5.Name = "ttf5"; FormulaData bp10 = HHV(H,12) - REF(LLV(L,12),12); bp10.Name = "bp10"; FormulaData sp10 = REF(HHV(H,12),12) - LLV(L,12); sp10.Name = "sp10"; FormulaData ttf10 = (bp10 - sp10)/(0.5*(bp10 + sp10))*100; ttf10.Name = "ttf10"; FormulaData bp15 = HHV(H,18) - REF(LLV(L,18),18); bp15.Name = "bp15"; FormulaData sp15 = REF(HHV(H,18),18) - LLV(L,18); sp15.Name = "sp15"; FormulaData ttf15 = (bp15 - sp15)/(0.5*(bp15 + sp15))*100; ttf15.Name = "ttf15"; FormulaData bp20 = HHV(H,24) - REF(LLV(L,24),24); bp20.Name = "bp20"; FormulaData sp20 = REF(HHV(H,24),24) - LLV(L,24); sp20.Name = "sp20"; FormulaData ttf20 = (bp20 - sp20)/(0.5*(bp20 + sp20))*100; ttf20.Name = "ttf20"; FormulaData bp25 = HHV(H,30) - REF(LLV(L,30),30); bp25.Name = "bp25"; FormulaData sp25 = REF(HHV(H,30),30) - LLV(L,30); sp25.Name = "sp25"; FormulaData ttf25 = (bp25 - sp25)/(0.5*(bp25 + sp25))*100; ttf25.Name = "ttf25"; FormulaData bp30 = HHV(H,36) - REF(LLV(L,36),36); bp30.Name = "bp30"; FormulaData sp30 = REF(HHV(H,36),36) - LLV(L,36); sp30.Name = "sp30"; FormulaData ttf30 = (bp30 - sp30)/(0.5*(bp30 + sp30))*100; ttf30.Name = "ttf30"; FormulaData bp35 = HHV(H,42) - REF(LLV(L,42),42); bp35.Name = "bp35"; FormulaData sp35 = REF(HHV(H,42),42) - LLV(L,42); sp35.Name = "sp35"; FormulaData ttf35 = (bp35 - sp35)/(0.5*(bp35 + sp35))*100; ttf35.Name = "ttf35"; FormulaData bp40 = HHV(H,48) - REF(LLV(L,48),48); bp40.Name = "bp40"; FormulaData sp40 = REF(HHV(H,48),48) - LLV(L,48); sp40.Name = "sp40"; FormulaData ttf40 = (bp40 - sp40)/(0.5*(bp40 + sp40))*100; ttf40.Name = "ttf40"; FormulaData bp45 = HHV(H,54) - REF(LLV(L,54),54); bp45.Name = "bp45"; FormulaData sp45 = REF(HHV(H,54),54) - LLV(L,54); sp45.Name = "sp45"; FormulaData ttf45 = (bp45 - sp45)/(0.5*(bp45 + sp45))*100; ttf45.Name = "ttf45"; FormulaData bp50 = HHV(H,60) - REF(LLV(L,60),60); bp50.Name = "bp50"; FormulaData sp50 = REF(HHV(H,60),60) - LLV(L,60); sp50.Name = "sp50"; FormulaData ttf50 = (bp50 - sp50)/(0.5*(bp50 + sp50))*100; ttf50.Name = "ttf50"; FormulaData a5 = IF(ttf5 >= 0, 1, 0); a5.Name = "A5"; FormulaData a10 = IF(ttf10 >= 0, 1, 0); a10.Name = "A10"; FormulaData a15 = IF(ttf15 >= 0, 1, 0); a15.Name = "A15"; FormulaData a20 = IF(ttf20 >= 0, 1, 0); a20.Name = "A20"; FormulaData a25 = IF(ttf25 >= 0, 1, 0); a25.Name = "A25"; FormulaData a30 = IF(ttf30 >= 0, 1, 0); a30.Name = "A30"; FormulaData a35 = IF(ttf35 >= 0, 1, 0); a35.Name = "A35"; FormulaData a40 = IF(ttf40 >= 0, 1, 0); a40.Name = "A40"; FormulaData a45 = IF(ttf45 >= 0, 1, 0); a45.Name = "A45"; FormulaData a50 = IF(ttf50 >= 0, 1, 0); a50.Name = "A50"; FormulaData Total = (a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // Only Event is packaged; the other named series stay internal to this run.
            return new FormulaPackage(Event, "");
        }

        /// <summary>
        /// Both classes report the same LongName, so only their class names tell them apart.
        /// </summary>
        public override string LongName
        {
            get
            {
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
