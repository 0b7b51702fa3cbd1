/*
 * Builds a chart study from bar highs and lows. For ten lookbacks of 8, 16, … 80 bars, it compares
 * the range reached in the latest window with the range of the window of equal length just before
 * it, and reduces each comparison to a 0/1 flag. The flags are drawn as ten stacked shaded strips
 * between fixed levels 0 and 100. The count of set flags, scaled to 0–100, and its 3-bar average
 * are drawn on the same scale. Run builds every series in dependency order (ratios, flags, band
 * levels, totals, strip edges, fills) from locals alone and returns them in one FormulaPackage, so
 * nothing carries over between calls.
 */
using JalveVel.Edge;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" category. All of its work happens in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_8_thru_80 : Scripting.FormulaBase
    {
        /// <summary>
        /// Holds no state to set up. Every series is created inside Run.
        /// </summary>
        public HK_Oracle_Bands_Trend_Trigger_Factor_8_thru_80()
        {
        }

        /// <summary>
        /// Stores the provider, then builds the series top to bottom. Each expression uses only
        /// series defined above it, so the blocks cannot be reordered freely. The returned package
        /// holds Total, TotalA and then, for each strip from the longest lookback to the shortest,
        /// its two edge lines and two fills.
        /// </summary>
        public override Scripting.FormulaPackage Run(
            Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any expression is built, because the H and L series and the HHV, LLV
            // and REF calls below are all read after this point.
            DataProvider = DP;

            // For an 8-bar lookback, bp5 is the highest high of the last 8 bars minus the lowest
            // low of the 8 bars that end 8 bars ago. Each lookback therefore spans 2N bars, which
            // is 16 here and 160 for the 80-bar block.
            Scripting.FormulaData bp5 = HHV(H, 8) - REF(LLV(L, 8), 8);
            bp5.Name = "bp5";
            // sp5 mirrors bp5: the highest high of the earlier 8-bar window minus the lowest low
            // of the latest 8 bars.
            Scripting.FormulaData sp5 = REF(HHV(H, 8), 8) - LLV(L, 8);
            sp5.Name = "sp5";
            // The difference is divided by the mean of the two ranges. Example: bp5 = 20 and sp5 =
            // 10 give (20 − 10) / (0.5 × 30) × 100 ≈ 66.7. When bp5 + sp5 is zero, the denominator
            // is zero.
            Scripting.FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";

            // Same computation as the 8-bar block with a 16-bar lookback. Each later block adds 8
            // bars, so the suffix-50 block uses 80.
            Scripting.FormulaData bp10 = HHV(H, 16) - REF(LLV(L, 16), 16);
            bp10.Name = "bp10";
            Scripting.FormulaData sp10 = REF(HHV(H, 16), 16) - LLV(L, 16);
            sp10.Name = "sp10";
            Scripting.FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";

            // 24-bar lookback. The windows reach back 48 bars.
            Scripting.FormulaData bp15 = HHV(H, 24) - REF(LLV(L, 24), 24);
            bp15.Name = "bp15";
            Scripting.FormulaData sp15 = REF(HHV(H, 24), 24) - LLV(L, 24);
            sp15.Name = "sp15";
            Scripting.FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100;
            ttf15.Name = "ttf15";

            // 32-bar lookback. The windows reach back 64 bars.
            Scripting.FormulaData bp20 = HHV(H, 32) - REF(LLV(L, 32), 32);
            bp20.Name = "bp20";
            Scripting.FormulaData sp20 = REF(HHV(H, 32), 32) - LLV(L, 32);
            sp20.Name = "sp20";
            Scripting.FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100;
            ttf20.Name = "ttf20";

            // 40-bar lookback. The windows reach back 80 bars.
            Scripting.FormulaData bp25 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp25.Name = "bp25";
            Scripting.FormulaData sp25 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp25.Name = "sp25";
            Scripting.FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100;
            ttf25.Name = "ttf25";

            // 48-bar lookback. The windows reach back 96 bars.
            Scripting.FormulaData bp30 = HHV(H, 48) - REF(LLV(L, 48), 48);
            bp30.Name = "bp30";
            Scripting.FormulaData sp30 = REF(HHV(H, 48), 48) - LLV(L, 48);
            sp30.Name = "sp30";
            Scripting.FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100;
            ttf30.Name = "ttf30";

            // 56-bar lookback. The windows reach back 112 bars.
            Scripting.FormulaData bp35 = HHV(H, 56) - REF(LLV(L, 56), 56);
            bp35.Name = "bp35";
            Scripting.FormulaData sp35 = REF(HHV(H, 56), 56) - LLV(L, 56);
            sp35.Name = "sp35";
            Scripting.FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100;
            ttf35.Name = "ttf35";

            // 64-bar lookback. The windows reach back 128 bars.
            Scripting.FormulaData bp40 = HHV(H, 64) - REF(LLV(L, 64), 64);
            bp40.Name = "bp40";
            Scripting.FormulaData sp40 = REF(HHV(H, 64), 64) - LLV(L, 64);
            sp40.Name = "sp40";
            Scripting.FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100;
            ttf40.Name = "ttf40";

            // 72-bar lookback. The windows reach back 144 bars.
            Scripting.FormulaData bp45 = HHV(H, 72) - REF(LLV(L, 72), 72);
            bp45.Name = "bp45";
            Scripting.FormulaData sp45 = REF(HHV(H, 72), 72) - LLV(L, 72);
            sp45.Name = "sp45";
            Scripting.FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100;
            ttf45.Name = "ttf45";

            // 80-bar lookback, the longest. It needs 160 bars before both windows are filled.
            Scripting.FormulaData bp50 = HHV(H, 80) - REF(LLV(L, 80), 80);
            bp50.Name = "bp50";
            Scripting.FormulaData sp50 = REF(HHV(H, 80), 80) - LLV(L, 80);
            sp50.Name = "sp50";
            Scripting.FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100;
            ttf50.Name = "ttf50";

            // width, LOWEST and HIGHEST are constant series that fix the grid of strip edges.
            Scripting.FormulaData width = 11;
            width.Name = "width";
            Scripting.FormulaData LOWEST = 0;
            LOWEST.Name = "lowest";
            Scripting.FormulaData HIGHEST = 110;
            HIGHEST.Name = "highest";
            // (110 − 0) / 11 = 10, so the edges below step down by 10 each.
            Scripting.FormulaData BandWidth = (HIGHEST - LOWEST) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 100. Each following band subtracts 10, giving band2 = 90 down to band11 = 0.
            // These eleven edges bound the ten strips.
            Scripting.FormulaData band1 = HIGHEST - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            Scripting.FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 works out to 0, the bottom edge of the lowest strip.
            Scripting.FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The flag is 1 when the ratio is zero or positive, otherwise 0. A ratio of exactly 0
            // counts as 1.
            Scripting.FormulaData a5 = IF(ttf5 >= 0, 1, 0);
            a5.Name = "A5";
            Scripting.FormulaData a10 = IF(ttf10 >= 0, 1, 0);
            a10.Name = "A10";
            Scripting.FormulaData a15 = IF(ttf15 >= 0, 1, 0);
            a15.Name = "A15";
            Scripting.FormulaData a20 = IF(ttf20 >= 0, 1, 0);
            a20.Name = "A20";
            Scripting.FormulaData a25 = IF(ttf25 >= 0, 1, 0);
            a25.Name = "A25";
            Scripting.FormulaData a30 = IF(ttf30 >= 0, 1, 0);
            a30.Name = "A30";
            Scripting.FormulaData a35 = IF(ttf35 >= 0, 1, 0);
            a35.Name = "A35";
            Scripting.FormulaData a40 = IF(ttf40 >= 0, 1, 0);
            a40.Name = "A40";
            Scripting.FormulaData a45 = IF(ttf45 >= 0, 1, 0);
            a45.Name = "A45";
            Scripting.FormulaData a50 = IF(ttf50 >= 0, 1, 0);
            a50.Name = "A50";

            // Counts the set flags and scales the count by 10, so Total ranges over 0, 10, … 100
            // and lines up with the band levels. For example, seven set flags give 70.
            Scripting.FormulaData Total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total. For example, Totals of 60, 70 and 80 average to 70.
            Scripting.FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //50
            Scripting.FormulaData track1_AR50 = IF(a50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // The two edges take the same pair of levels, band1 and band2, in either branch; only
            // their order follows a50. The strip between 90 and 100 therefore stays in place
            // whatever the flag, and the 80-bar flag occupies the top row.
            Scripting.FormulaData track2_AR50 = IF(a50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Each strip is filled by two FILLRGN calls with complementary conditions, a50 == 1
            // and a50 == 0. On any bar exactly one applies, and each uses its own brush.
            Scripting.FormulaData fill1_AR50 = FILLRGN(a50 == 1, track1_AR50, track2_AR50);
            fill1_AR50.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR50 = FILLRGN(a50 == 0, track1_AR50, track2_AR50);
            fill2_AR50.SetAttrs("Brush#70800000");

            //45
            Scripting.FormulaData track1_AR45 = IF(a45 == 1, band2, band3);
            // The 72-bar flag takes the strip from 80 to 90. Each following block moves one row
            // down, so the 8-bar flag ends on the bottom strip from 0 to 10.
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR45 = IF(a45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            // Same pair of complementary fills as the top strip, driven by a45.
            Scripting.FormulaData fill1_AR45 = FILLRGN(a45 == 1, track1_AR45, track2_AR45);
            fill1_AR45.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR45 = FILLRGN(a45 == 0, track1_AR45, track2_AR45);
            fill2_AR45.SetAttrs("Brush#70800000");

            //40
            Scripting.FormulaData track1_AR40 = IF(a40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR40 = IF(a40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR40 = FILLRGN(a40 == 1, track1_AR40, track2_AR40);
            fill1_AR40.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR40 = FILLRGN(a40 == 0, track1_AR40, track2_AR40);
            fill2_AR40.SetAttrs("Brush#70800000");

            //35
            Scripting.FormulaData track1_AR35 = IF(a35 == 1, band4, band5);
            // The 56-bar flag's strip lies between 60 and 70.
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR35 = IF(a35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR35 = FILLRGN(a35 == 1, track1_AR35, track2_AR35);
            fill1_AR35.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR35 = FILLRGN(a35 == 0, track1_AR35, track2_AR35);
            fill2_AR35.SetAttrs("Brush#70800000");

            //30
            Scripting.FormulaData track1_AR30 = IF(a30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR30 = IF(a30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR30 = FILLRGN(a30 == 1, track1_AR30, track2_AR30);
            fill1_AR30.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR30 = FILLRGN(a30 == 0, track1_AR30, track2_AR30);
            fill2_AR30.SetAttrs("Brush#70800000");

            //25
            Scripting.FormulaData track1_AR25 = IF(a25 == 1, band6, band7);
            // The 40-bar flag's strip lies between 40 and 50.
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR25 = IF(a25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR25 = FILLRGN(a25 == 1, track1_AR25, track2_AR25);
            fill1_AR25.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR25 = FILLRGN(a25 == 0, track1_AR25, track2_AR25);
            fill2_AR25.SetAttrs("Brush#70800000");

            //20
            Scripting.FormulaData track1_AR20 = IF(a20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR20 = IF(a20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR20 = FILLRGN(a20 == 1, track1_AR20, track2_AR20);
            fill1_AR20.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR20 = FILLRGN(a20 == 0, track1_AR20, track2_AR20);
            fill2_AR20.SetAttrs("Brush#70800000");

            //15
            Scripting.FormulaData track1_AR15 = IF(a15 == 1, band8, band9);
            // The 16-bar flag's strip lies between 10 and 20.
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR15 = IF(a15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR15 = FILLRGN(a15 == 1, track1_AR15, track2_AR15);
            fill1_AR15.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR15 = FILLRGN(a15 == 0, track1_AR15, track2_AR15);
            fill2_AR15.SetAttrs("Brush#70800000");

            //10
            Scripting.FormulaData track1_AR10 = IF(a10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR10 = IF(a10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData fill1_AR10 = FILLRGN(a10 == 1, track1_AR10, track2_AR10);
            fill1_AR10.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR10 = FILLRGN(a10 == 0, track1_AR10, track2_AR10);
            fill2_AR10.SetAttrs("Brush#70800000");

            //5
            Scripting.FormulaData track1_AR5 = IF(a5 == 1, band10, band11);
            // The 8-bar flag's strip lies between 0 and 10, its lower edge being band11.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            Scripting.FormulaData track2_AR5 = IF(a5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            // Same complementary pair as the other strips. If a5 takes neither value, neither fill
            // applies.
            Scripting.FormulaData fill1_AR5 = FILLRGN(a5 == 1, track1_AR5, track2_AR5);
            fill1_AR5.SetAttrs("Brush#70008000");
            Scripting.FormulaData fill2_AR5 = FILLRGN(a5 == 0, track1_AR5, track2_AR5);
            fill2_AR5.SetAttrs("Brush#70800000");

            // All twenty edge lines are passed to SETTEXTVISIBLE with false. Total and TotalA are
            // the only returned lines not passed to it.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // The band series, the ratios and the flags are not in this array. They reach the
            // output only through the values they feed into Total, TotalA, the edges and the
            // fills. The fills carry no Name.
            return new Scripting.FormulaPackage(new Scripting.FormulaData[]
            { Total
            , TotalA
            ,track1_AR50
            ,track2_AR50
            ,fill1_AR50
            ,fill2_AR50
            ,track1_AR45
            ,track2_AR45
            ,fill1_AR45
            ,fill2_AR45
            ,track1_AR40
            ,track2_AR40
            ,fill1_AR40
            ,fill2_AR40
            ,track1_AR35
            ,track2_AR35
            ,fill1_AR35
            ,fill2_AR35
            ,track1_AR30
            ,track2_AR30
            ,fill1_AR30
            ,fill2_AR30
            ,track1_AR25
            ,track2_AR25
            ,fill1_AR25
            ,fill2_AR25
            ,track1_AR20
            ,track2_AR20
            ,fill1_AR20
            ,fill2_AR20
            ,track1_AR15
            ,track2_AR15
            ,fill1_AR15
            ,fill2_AR15
            ,track1_AR10
            ,track2_AR10
            ,fill1_AR10
            ,fill2_AR10
            ,track1_AR5
            ,track2_AR5
            ,fill1_AR5
            ,fill2_AR5
            }, "");
        }

        /// <summary>
        /// Display name of the study.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
