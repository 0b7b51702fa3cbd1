/*
 * Scores trend agreement across ten lookbacks (11, 22, … 110 bars), using each bar's highs and
 * lows. Each lookback n compares the current n-bar window with the n-bar window ending n bars
 * earlier. This gives a trend trigger value, which is reduced to a 1/0 vote on whether it is
 * non-negative. Ten votes, each worth 10 points, make a 0–100 Total. The only series returned is
 * the bar-by-bar signal where Total crosses above its own 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110_LANDANIX()
        {
        }

        /// <summary>
        /// Builds every series in one pass from DP. Only Event reaches the returned package; the
        /// other series are intermediate or only named and styled.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series call, so H, L and the HHV/LLV/REF helpers below work on
            // DP's data.
            DataProvider = DP;

            // Buying pressure compares the highest high of the last 11 bars with the lowest low of
            // the 11 bars before them. Selling pressure on the next line mirrors this: the earlier
            // window's high minus the current window's low.
            FormulaData bp5 = HHV(H, 11) - REF(LLV(L, 11), 11); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 11), 11) - LLV(L, 11); sp5.Name = "sp5";
            // bp5 + sp5 equals the current 11-bar range plus the earlier one, so it is never
            // negative. When it is positive, ttf5 has the sign of bp5 - sp5 and lies between -200
            // and 200. For example, bp5 = 30 and sp5 = 10 give 20 / 20 × 100 = 100.
            FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

            FormulaData bp10 = HHV(H, 22) - REF(LLV(L, 22), 22); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 22), 22) - LLV(L, 22); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 33) - REF(LLV(L, 33), 33); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 33), 33) - LLV(L, 33); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 44) - REF(LLV(L, 44), 44); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 44), 44) - LLV(L, 44); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 55) - REF(LLV(L, 55), 55); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 55), 55) - LLV(L, 55); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 66) - REF(LLV(L, 66), 66); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 66), 66) - LLV(L, 66); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 77) - REF(LLV(L, 77), 77); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 77), 77) - LLV(L, 77); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 88) - REF(LLV(L, 88), 88); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 88), 88) - LLV(L, 88); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 99) - REF(LLV(L, 99), 99); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 99), 99) - LLV(L, 99); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";

            // The longest lookback, 110 bars, needs 220 bars of history before REF has a value to
            // compare.
            FormulaData bp50 = HHV(H, 110) - REF(LLV(L, 110), 110); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 110), 110) - LLV(L, 110); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // 110 / 11 makes BandWidth 10. The eleven bands below therefore step from 100 down to
            // 0, matching the levels Total can take.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band subtracts one more BandWidth from the one above: band1 = 100, band2 = 90,
            // and so on to band11 = 0.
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

            // Votes 1 when the 11-bar trigger is zero or positive, which is when buying pressure
            // is at least selling pressure.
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

            // Ten 0/1 votes times 10 gives a value from 0 to 100 in steps of 10. For example, 7
            // non-negative lookbacks give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total, so it trails changes in the vote count.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Marks the bars where Total moves from at or below TotalA to above it, such as the
            // count rising from 50 to 70 while the average is still near 57.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // Event is the package's only output, with an empty string as the second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name matches the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
