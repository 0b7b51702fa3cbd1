/*
 * Draws a stacked strip chart in which each of 21 rows changes colour bar by bar. For windows of 3
 * to 60 bars in steps of 3, it tests whether the close is more than two 10-bar ATRs above the
 * window's lowest low (A1..A20) or below its highest high (B1..B20). Each A/B pair becomes a 0/1
 * state (AB1..AB20), and these are summed into Total. The output gives each row's raw A condition
 * a fixed 2-unit strip on a 0..42 scale, filled in one of two colours, with one extra strip at the
 * bottom coloured by whether Total held or rose versus fell. All series are built inside Run from
 * the provider it is passed, and nothing is kept between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" category. The whole indicator lives in Run, and the two properties at
    /// the end only supply its display name and an empty description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Close_Breakout_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing to initialise; every series is rebuilt on each call of Run, so instances hold no
        /// state of their own.
        /// </summary>
        public HK_Oracle_Bands_20_Close_Breakout_3_Thru_60_Bands()
        {
        }

        /// <summary>
        /// Builds all series from the provider and returns a package holding only the band lines
        /// and fills, ordered from the top row (60-bar window) down to the Total-trend row.
        /// A1..A20, B1..B20, AB1..AB20, Total and TotalA are intermediates and are not part of the
        /// returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any of the series expressions below (C,
            // L, H, ATR and the rest) are built.
            DataProvider = DP;
            // Row 1 uses a 3-bar window. For example, with LLV(L,3)=100 and ATR(10)=1.5 the upper
            // threshold is 100+3=103, so a close of 104 sets A1. With HHV(H,3)=106 the lower
            // threshold is 106-3=103, so B1 needs a close below 103. AB1 is 1 when A1 was true
            // more recently than B1. If both fire on the same bar, the two BARSSINCE values are
            // equal, the strict < fails, and AB1 is 0.
            FormulaData A1 = C > LLV(L, 3) + (2 * ATR(10)); A1.Name = "A1"; FormulaData B1 = C < HHV(H, 3) - (2 * ATR(10)); B1.Name = "B1"; FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0); AB1.Name = "AB1"; AB1.SetAttrs("Colorstick");
            // Same test as row 1 with a 6-bar window. Each following row adds 3 bars, so row k
            // looks back 3k bars, while the ATR term stays at 2 × ATR(10) on every row.
            FormulaData A2 = C > LLV(L, 6) + (2 * ATR(10)); A2.Name = "A2"; FormulaData B2 = C < HHV(H, 6) - (2 * ATR(10)); B2.Name = "B2"; FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0); AB2.Name = "AB2"; AB2.SetAttrs("Colorstick");
            FormulaData A3 = C > LLV(L, 9) + (2 * ATR(10)); A3.Name = "A3"; FormulaData B3 = C < HHV(H, 9) - (2 * ATR(10)); B3.Name = "B3"; FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0); AB3.Name = "AB3"; AB3.SetAttrs("Colorstick");
            FormulaData A4 = C > LLV(L, 12) + (2 * ATR(10)); A4.Name = "A4"; FormulaData B4 = C < HHV(H, 12) - (2 * ATR(10)); B4.Name = "B4"; FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0); AB4.Name = "AB4"; AB4.SetAttrs("Colorstick");
            FormulaData A5 = C > LLV(L, 15) + (2 * ATR(10)); A5.Name = "A5"; FormulaData B5 = C < HHV(H, 15) - (2 * ATR(10)); B5.Name = "B5"; FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");
            // Widening the window lowers LLV and raises HHV (or leaves them unchanged), so longer
            // rows need a larger move away from the window's extreme before A or B fires.
            FormulaData A6 = C > LLV(L, 18) + (2 * ATR(10)); A6.Name = "A6"; FormulaData B6 = C < HHV(H, 18) - (2 * ATR(10)); B6.Name = "B6"; FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0); AB6.Name = "AB6"; AB6.SetAttrs("Colorstick");
            FormulaData A7 = C > LLV(L, 21) + (2 * ATR(10)); A7.Name = "A7"; FormulaData B7 = C < HHV(H, 21) - (2 * ATR(10)); B7.Name = "B7"; FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0); AB7.Name = "AB7"; AB7.SetAttrs("Colorstick");
            FormulaData A8 = C > LLV(L, 24) + (2 * ATR(10)); A8.Name = "A8"; FormulaData B8 = C < HHV(H, 24) - (2 * ATR(10)); B8.Name = "B8"; FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0); AB8.Name = "AB8"; AB8.SetAttrs("Colorstick");
            FormulaData A9 = C > LLV(L, 27) + (2 * ATR(10)); A9.Name = "A9"; FormulaData B9 = C < HHV(H, 27) - (2 * ATR(10)); B9.Name = "B9"; FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0); AB9.Name = "AB9"; AB9.SetAttrs("Colorstick");
            FormulaData A10 = C > LLV(L, 30) + (2 * ATR(10)); A10.Name = "A10"; FormulaData B10 = C < HHV(H, 30) - (2 * ATR(10)); B10.Name = "B10"; FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");
            FormulaData A11 = C > LLV(L, 33) + (2 * ATR(10)); A11.Name = "A11"; FormulaData B11 = C < HHV(H, 33) - (2 * ATR(10)); B11.Name = "B11"; FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0); AB11.Name = "AB11"; AB11.SetAttrs("Colorstick");
            FormulaData A12 = C > LLV(L, 36) + (2 * ATR(10)); A12.Name = "A12"; FormulaData B12 = C < HHV(H, 36) - (2 * ATR(10)); B12.Name = "B12"; FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0); AB12.Name = "AB12"; AB12.SetAttrs("Colorstick");
            FormulaData A13 = C > LLV(L, 39) + (2 * ATR(10)); A13.Name = "A13"; FormulaData B13 = C < HHV(H, 39) - (2 * ATR(10)); B13.Name = "B13"; FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0); AB13.Name = "AB13"; AB13.SetAttrs("Colorstick");
            FormulaData A14 = C > LLV(L, 42) + (2 * ATR(10)); A14.Name = "A14"; FormulaData B14 = C < HHV(H, 42) - (2 * ATR(10)); B14.Name = "B14"; FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0); AB14.Name = "AB14"; AB14.SetAttrs("Colorstick");
            FormulaData A15 = C > LLV(L, 45) + (2 * ATR(10)); A15.Name = "A15"; FormulaData B15 = C < HHV(H, 45) - (2 * ATR(10)); B15.Name = "B15"; FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");
            FormulaData A16 = C > LLV(L, 48) + (2 * ATR(10)); A16.Name = "A16"; FormulaData B16 = C < HHV(H, 48) - (2 * ATR(10)); B16.Name = "B16"; FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0); AB16.Name = "AB16"; AB16.SetAttrs("Colorstick");
            FormulaData A17 = C > LLV(L, 51) + (2 * ATR(10)); A17.Name = "A17"; FormulaData B17 = C < HHV(H, 51) - (2 * ATR(10)); B17.Name = "B17"; FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0); AB17.Name = "AB17"; AB17.SetAttrs("Colorstick");
            FormulaData A18 = C > LLV(L, 54) + (2 * ATR(10)); A18.Name = "A18"; FormulaData B18 = C < HHV(H, 54) - (2 * ATR(10)); B18.Name = "B18"; FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0); AB18.Name = "AB18"; AB18.SetAttrs("Colorstick");
            FormulaData A19 = C > LLV(L, 57) + (2 * ATR(10)); A19.Name = "A19"; FormulaData B19 = C < HHV(H, 57) - (2 * ATR(10)); B19.Name = "B19"; FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0); AB19.Name = "AB19"; AB19.SetAttrs("Colorstick");
            // Row 20 is the widest window, 60 bars. It is drawn at the top of the chart, so window
            // length grows upward through the rows.
            FormulaData A20 = C > LLV(L, 60) + (2 * ATR(10)); A20.Name = "A20"; FormulaData B20 = C < HHV(H, 60) - (2 * ATR(10)); B20.Name = "B20"; FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");
            // Counts how many of the 20 windows currently have the rise as their latest signal,
            // giving a value from 0 (none) to 20 (all).
            FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Moving average of Total over 5 bars.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Scale constants for the chart. The 21 strips (20 A rows plus the Total row) share
            // the 0..42 range.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // (42 - 0) / 21 = 2, so every strip is 2 units tall. Changing width, lowest or highest
            // moves every band line below.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // band1 = 42 - 2 = 40. Each later band steps down by another BandWidth, so bandN = 42
            // - 2N.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            // band21 = 42 - 42 = 0, which is the value of lowest.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = -2, one BandWidth below lowest. It gives the Total-trend row its own strip
            // under the A rows.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // Row 20 spans band1 to band2 (40 to 38). Both tracks always cover these same two
            // levels. A20 only chooses which of them is returned as track1 and which as track2, so
            // the fill never changes height, only which of the two FILLRGN calls applies.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack"); FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Since A20 is a comparison result, A20 == 1 and A20 == 0 are complementary. On each
            // bar exactly one of this fill and the next one covers the strip between the two
            // tracks.
            FormulaData FILLRGN20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN20_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Fills the same strip with the second brush on bars where the 60-bar rise condition
            // is false. Rows 11 to 20 use blue (true) and red (false).
            FormulaData FILLRGN20_2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 19 (57-bar window) takes the next strip down, band2 to band3. Row k always sits
            // between band(21-k) and band(22-k).
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack"); FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN19_1 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); FILLRGN19_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN19_2 = FILLRGN(A19 == 0, track1_AR19, track2_AR19); FILLRGN19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack"); FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN18_1 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); FILLRGN18_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN18_2 = FILLRGN(A18 == 0, track1_AR18, track2_AR18); FILLRGN18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack"); FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN17_1 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); FILLRGN17_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN17_2 = FILLRGN(A17 == 0, track1_AR17, track2_AR17); FILLRGN17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack"); FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN16_1 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); FILLRGN16_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN16_2 = FILLRGN(A16 == 0, track1_AR16, track2_AR16); FILLRGN16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack"); FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN15_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN15_2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack"); FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN14_1 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); FILLRGN14_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN14_2 = FILLRGN(A14 == 0, track1_AR14, track2_AR14); FILLRGN14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack"); FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN13_1 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); FILLRGN13_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN13_2 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); FILLRGN13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack"); FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN12_1 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); FILLRGN12_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN12_2 = FILLRGN(A12 == 0, track1_AR12, track2_AR12); FILLRGN12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack"); FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN11_1 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); FILLRGN11_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILLRGN11_2 = FILLRGN(A11 == 0, track1_AR11, track2_AR11); FILLRGN11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack"); FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From row 10 downward the brushes switch to cyan (true) and magenta (false). This
            // visually separates the ten shorter windows (3 to 30 bars) from the ten longer ones.
            FormulaData FILLRGN10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN10_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN10_2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack"); FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN9_1 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); FILLRGN9_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN9_2 = FILLRGN(A9 == 0, track1_AR9, track2_AR9); FILLRGN9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack"); FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN8_1 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); FILLRGN8_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN8_2 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); FILLRGN8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack"); FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN7_1 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); FILLRGN7_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN7_2 = FILLRGN(A7 == 0, track1_AR7, track2_AR7); FILLRGN7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack"); FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN6_1 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); FILLRGN6_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN6_2 = FILLRGN(A6 == 0, track1_AR6, track2_AR6); FILLRGN6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack"); FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN5_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN5_2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack"); FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN4_1 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); FILLRGN4_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN4_2 = FILLRGN(A4 == 0, track1_AR4, track2_AR4); FILLRGN4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack"); FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN3_1 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); FILLRGN3_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN3_2 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); FILLRGN3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack"); FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN2_1 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); FILLRGN2_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN2_2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2); FILLRGN2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 1, the 3-bar window, occupies the lowest A strip, band20 to band21 (2 to 0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack"); FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData FILLRGN1_1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); FILLRGN1_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILLRGN1_2 = FILLRGN(A1 == 0, track1_AR1, track2_AR1); FILLRGN1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 0 does not test any window. It compares Total with its own value one bar earlier
            // (REF(Total,1)) and places the result in the strip from band21 to band22 (0 to -2).
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack"); FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // Covers the bars where Total is unchanged or higher than on the previous bar, so a
            // flat Total still counts as the green state.
            FormulaData FILLRGN0_1 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); FILLRGN0_1.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Uses the strict opposite of the condition above, so on each bar one of the two Total
            // fills covers the strip, in maroon when Total has dropped.
            FormulaData FILLRGN0_2 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); FILLRGN0_2.SetAttrs("ExtendLR,Brush#FF800000");
            // Calls SETTEXTVISIBLE with false on every track line, including the row-0 pair, so
            // the text display of all 42 track series is switched off.
            SETTEXTVISIBLE(track1_AR1, false); SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false); SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false); SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false); SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false); SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false); SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false); SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false); SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false); SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false); SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false); SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false); SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false); SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false); SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false); SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false); SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false); SETTEXTVISIBLE(track2_AR0, false);
            // Each row contributes its two tracks followed by its two fills, from row 20 down to
            // row 0. The empty string is passed as the package's second argument.
            return new FormulaPackage(new[] { 
                track1_AR20, track2_AR20, FILLRGN20_1, FILLRGN20_2,
                track1_AR19, track2_AR19, FILLRGN19_1, FILLRGN19_2,
                track1_AR18, track2_AR18, FILLRGN18_1, FILLRGN18_2,
                track1_AR17, track2_AR17, FILLRGN17_1, FILLRGN17_2,
                track1_AR16, track2_AR16, FILLRGN16_1, FILLRGN16_2,
                track1_AR15, track2_AR15, FILLRGN15_1, FILLRGN15_2,
                track1_AR14, track2_AR14, FILLRGN14_1, FILLRGN14_2,
                track1_AR13, track2_AR13, FILLRGN13_1, FILLRGN13_2,
                track1_AR12, track2_AR12, FILLRGN12_1, FILLRGN12_2,
                track1_AR11, track2_AR11, FILLRGN11_1, FILLRGN11_2,
                track1_AR10, track2_AR10, FILLRGN10_1, FILLRGN10_2,
                track1_AR9, track2_AR9, FILLRGN9_1, FILLRGN9_2,
                track1_AR8, track2_AR8, FILLRGN8_1, FILLRGN8_2,
                track1_AR7, track2_AR7, FILLRGN7_1, FILLRGN7_2,
                track1_AR6, track2_AR6, FILLRGN6_1, FILLRGN6_2,
                track1_AR5, track2_AR5, FILLRGN5_1, FILLRGN5_2,
                track1_AR4, track2_AR4, FILLRGN4_1, FILLRGN4_2,
                track1_AR3, track2_AR3, FILLRGN3_1, FILLRGN3_2,
                track1_AR2, track2_AR2, FILLRGN2_1, FILLRGN2_2,
                track1_AR1, track2_AR1, FILLRGN1_1, FILLRGN1_2,
                track1_AR0, track2_AR0, FILLRGN0_1, FILLRGN0_2,
            }, "");
        }

        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty verbatim string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return @""; }
        }
    }
}
