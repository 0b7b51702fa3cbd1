/*
 * Scores trend agreement across ten lookback windows, 11 through 110 bars in steps of 11, built
 * from bar highs and lows. Each window yields a percent score, which becomes a 1 or 0 vote on
 * whether the score is non-negative. The votes are summed and scaled to 0–100, and the method
 * reports the bars where that sum crosses above 50. Band levels and a smoothed total are also
 * built and styled, but the returned package holds only the crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_XA50()
        {
        }

        /// <summary>
        /// The provider is assigned before any series is built; every series below is derived from
        /// H and L.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Buy pressure is the highest high of the last 11 bars minus the lowest low of the
            // 11-bar window that ended 11 bars earlier; sell pressure on the next line mirrors
            // this with the older high and the recent low.
            FormulaData bp5 = (HHV(H, 11) - REF(LLV(L, 11), 11)); bp5.Name = "bp5";
            FormulaData sp5 = (REF(HHV(H, 11), 11) - LLV(L, 11)); sp5.Name = "sp5";
            // The score is the pressure difference over the pressures' mean, times 100. For
            // example, bp 6 and sp 2 give 4 / (0.5 × 8) × 100 = 100, and equal pressures give 0.
            FormulaData ttf5 = (bp5 - sp5) / ((FormulaData).5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";
            // The same three steps repeat, with the window and offset both equal to the next
            // multiple of 11. The numeric suffix is not the window length: suffix 10 uses 22 bars,
            // and suffix 50 uses 110 bars.
            FormulaData bp10 = (HHV(H, 22) - REF(LLV(L, 22), 22)); bp10.Name = "bp10";
            FormulaData sp10 = (REF(HHV(H, 22), 22) - LLV(L, 22)); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / ((FormulaData).5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";
            FormulaData bp15 = (HHV(H, 33) - REF(LLV(L, 33), 33)); bp15.Name = "bp15";
            FormulaData sp15 = (REF(HHV(H, 33), 33) - LLV(L, 33)); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / ((FormulaData).5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";
            FormulaData bp20 = (HHV(H, 44) - REF(LLV(L, 44), 44)); bp20.Name = "bp20";
            FormulaData sp20 = (REF(HHV(H, 44), 44) - LLV(L, 44)); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / ((FormulaData).5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";
            FormulaData bp25 = (HHV(H, 55) - REF(LLV(L, 55), 55)); bp25.Name = "bp25";
            FormulaData sp25 = (REF(HHV(H, 55), 55) - LLV(L, 55)); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / ((FormulaData).5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";
            FormulaData bp30 = (HHV(H, 66) - REF(LLV(L, 66), 66)); bp30.Name = "bp30";
            FormulaData sp30 = (REF(HHV(H, 66), 66) - LLV(L, 66)); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / ((FormulaData).5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";
            FormulaData bp35 = (HHV(H, 77) - REF(LLV(L, 77), 77)); bp35.Name = "bp35";
            FormulaData sp35 = (REF(HHV(H, 77), 77) - LLV(L, 77)); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / ((FormulaData).5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";
            FormulaData bp40 = (HHV(H, 88) - REF(LLV(L, 88), 88)); bp40.Name = "bp40";
            FormulaData sp40 = (REF(HHV(H, 88), 88) - LLV(L, 88)); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / ((FormulaData).5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";
            FormulaData bp45 = (HHV(H, 99) - REF(LLV(L, 99), 99)); bp45.Name = "bp45";
            FormulaData sp45 = (REF(HHV(H, 99), 99) - LLV(L, 99)); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / ((FormulaData).5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";
            FormulaData bp50 = (HHV(H, 110) - REF(LLV(L, 110), 110)); bp50.Name = "bp50";
            FormulaData sp50 = (REF(HHV(H, 110), 110) - LLV(L, 110)); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / ((FormulaData).5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

            // BandWidth is (110 − 0) / 11 = 10, so band1 through band11 sit at 100, 90, …, 0,
            // matching the possible values of total.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each vote is 1 when its score is zero or positive, so a flat window counts as
            // bullish.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

            // Ten votes scaled by 10 give values 0 to 100 in steps of 10. For example, seven
            // non-negative scores give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the total, styled for display but not included in the
            // returned package.
            FormulaData totalA = MA(total, 3.0); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");

            // Marks bars where total crosses above 50. Because total only moves in multiples of
            // 10, the lowest value above 50 it can reach is 60.
            FormulaData Event = CROSSABOVE(total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // Only the crossing series is packaged, so the bands, total and totalA are computed
            // but never output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Matches the name given to the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
