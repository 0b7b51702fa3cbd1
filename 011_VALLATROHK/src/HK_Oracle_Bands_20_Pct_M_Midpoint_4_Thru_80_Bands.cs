/*
 * Builds a chart of twenty horizontal stripes and one more below them. Each of the twenty belongs
 * to a lookback window, from 4 to 80 bars in steps of 4, and is coloured by whether the close sits
 * above or below the midpoint of that window's high-low range. The bottom stripe shows whether the
 * count of such windows held, rose or fell against the previous bar. Run does all of it in one
 * pass: each window becomes an oscillator B, B is thresholded into a 0/1 flag A, and the flags are
 * summed into Total. Fixed levels two units apart are then laid out, and each flag gets two
 * adjacent levels. Per row, two track lines hold the same two levels and two fills between them
 * use complementary conditions, so the row is painted by one brush or the other on each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Pct_M_Midpoint_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing to initialize; all state is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_Pct_M_Midpoint_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Every value here is a FormulaData series combined per bar by the library's operators and
        /// functions. The only ordering rule is that a series must be built before another
        /// expression refers to it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the instance before the first series expression, so it is in place when C,
            // H and L are read below.
            DataProvider = DP;

            // B1 measures where the close sits in the range of the last 4 bars, scaled so the
            // range high maps to +100, the low to -100 and the midpoint to 0. For example, with
            // HHV 110, LLV 90 and close 105: 100 * (210 - 110 - 90) / (110 - 90) = 100 * 10 / 20 =
            // 50. The denominator is zero when every high and low in the window is the same price.
            FormulaData B1 = 100 * (2 * C - HHV(H, 4) - LLV(L, 4)) / (HHV(H, 4) - LLV(L, 4));
            B1.Name = "B1";
            B1.SetAttrs("ColorGreen");
            // B2 through B20 repeat the B1 formula with the window growing by 4 each time, so Bk
            // uses 4k bars. The index k and the window length must move together if a row is added
            // or removed.
            FormulaData B2 = 100 * (2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8));
            B2.Name = "B2";
            B2.SetAttrs("ColorGreen");
            FormulaData B3 = 100 * (2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12));
            B3.Name = "B3";
            B3.SetAttrs("ColorGreen");
            FormulaData B4 = 100 * (2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16));
            B4.Name = "B4";
            B4.SetAttrs("ColorGreen");
            FormulaData B5 = 100 * (2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            FormulaData B6 = 100 * (2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24));
            B6.Name = "B6";
            B6.SetAttrs("ColorGreen");
            FormulaData B7 = 100 * (2 * C - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28));
            B7.Name = "B7";
            B7.SetAttrs("ColorGreen");
            FormulaData B8 = 100 * (2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32));
            B8.Name = "B8";
            B8.SetAttrs("ColorGreen");
            FormulaData B9 = 100 * (2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36));
            B9.Name = "B9";
            B9.SetAttrs("ColorGreen");
            FormulaData B10 = 100 * (2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            // B11 (44 bars) starts the group of longer windows whose rows use the upper pair of
            // brush strings further down.
            FormulaData B11 = 100 * (2 * C - HHV(H, 44) - LLV(L, 44)) / (HHV(H, 44) - LLV(L, 44));
            B11.Name = "B11";
            B11.SetAttrs("ColorGreen");
            FormulaData B12 = 100 * (2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48));
            B12.Name = "B12";
            B12.SetAttrs("ColorGreen");
            FormulaData B13 = 100 * (2 * C - HHV(H, 52) - LLV(L, 52)) / (HHV(H, 52) - LLV(L, 52));
            B13.Name = "B13";
            B13.SetAttrs("ColorGreen");
            FormulaData B14 = 100 * (2 * C - HHV(H, 56) - LLV(L, 56)) / (HHV(H, 56) - LLV(L, 56));
            B14.Name = "B14";
            B14.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * (2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            FormulaData B16 = 100 * (2 * C - HHV(H, 64) - LLV(L, 64)) / (HHV(H, 64) - LLV(L, 64));
            B16.Name = "B16";
            B16.SetAttrs("ColorGreen");
            FormulaData B17 = 100 * (2 * C - HHV(H, 68) - LLV(L, 68)) / (HHV(H, 68) - LLV(L, 68));
            B17.Name = "B17";
            B17.SetAttrs("ColorGreen");
            FormulaData B18 = 100 * (2 * C - HHV(H, 72) - LLV(L, 72)) / (HHV(H, 72) - LLV(L, 72));
            B18.Name = "B18";
            B18.SetAttrs("ColorGreen");
            FormulaData B19 = 100 * (2 * C - HHV(H, 76) - LLV(L, 76)) / (HHV(H, 76) - LLV(L, 76));
            B19.Name = "B19";
            B19.SetAttrs("ColorGreen");
            // B20 uses the widest window, 80 bars, and through A20 it drives the top row of the
            // chart.
            FormulaData B20 = 100 * (2 * C - HHV(H, 80) - LLV(L, 80)) / (HHV(H, 80) - LLV(L, 80));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");

            // A1 is 1 only when B1 is strictly positive, that is, when the close is above the
            // 4-bar midpoint. A close exactly at the midpoint gives B1 = 0 and so A1 = 0. With the
            // example above, B1 = 50 gives A1 = 1.
            FormulaData A1 = IF(B1 > 0, 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF(B2 > 0, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(B3 > 0, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(B4 > 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(B6 > 0, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(B7 > 0, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(B8 > 0, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(B9 > 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(B11 > 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(B12 > 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(B13 > 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(B14 > 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(B16 > 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(B17 > 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(B18 > 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(B19 > 0, 1, 0);
            A19.Name = "A19";

            // Like every Ak, A20 is always 0 or 1, which the track and fill conditions below rely
            // on when they test == 1 and == 0.
            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";

            // Counts how many of the twenty windows have the close above their midpoint, so it
            // ranges from 0 to 20. For instance, if only the 4-, 8- and 12-bar flags are 1, Total
            // is 3.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of Total; for Total values 3, 5, 4, 6 and 7 over five bars
            // it is 25 / 5 = 5.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // width, lowest and highest set the vertical layout: 21 rows, the twenty flag rows
            // plus the Total row, each one BandWidth high.
            FormulaData width = 21; // bands
            width.Name = "width";

            // lowest is where the A1 row ends; the Total row drops one BandWidth below it.
            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 42;
            highest.Name = "highest";

            // (42 - 0) / 21 = 2, the height of every stripe. Every level below is derived from
            // this, so changing width, lowest or highest rescales all rows at once.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Levels step down from highest by one BandWidth each, so bandk = 42 - 2k: band1 = 40,
            // band2 = 38 and so on. The value 42 itself is never a row edge.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";

            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";

            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";

            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";

            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";

            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";

            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";

            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";

            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";

            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";

            // band21 = 0, equal to lowest; it is the lower edge of the A1 row and the upper edge
            // of the Total row.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";

            // band22 = -2, one step below lowest, is used only as the lower edge of the Total row.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // The A20 row spans band1 to band2 (40 to 38). Both tracks always hold these same two
            // levels, and the flag only swaps which is which: when A20 is 1, track1 is 40 and
            // track2 is 38; when it is 0, track1 is 38 and track2 is 40.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // Mirror of track1_AR20, so the pair covers the full stripe whichever value A20 has.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks on bars where A20 is 1, with the first brush of this
            // row.
            FormulaData stripes_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            stripes_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");

            // Fills the same stripe on the bars where A20 is 0, with the second brush. The two
            // conditions are complements, so each bar of the row gets exactly one of the two
            // fills; both carry ExtendLR, as every fill in this method does.
            FormulaData F_stripes_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            F_stripes_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each following row moves down one level: A19 uses band2 to band3 (38 to 36), A18
            // uses band3 to band4, and in general Ak uses band(21 - k) to band(22 - k). Shorter
            // windows therefore sit lower on the chart.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            stripes_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            F_stripes_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            stripes_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            F_stripes_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            stripes_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            F_stripes_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            stripes_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            F_stripes_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            stripes_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            F_stripes_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            stripes_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            F_stripes_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            stripes_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            F_stripes_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            stripes_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            F_stripes_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            stripes_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData F_stripes_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            F_stripes_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // The A10 row spans band11 to band12 (20 to 18), the first row of the lower half.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // From A10 down to A1 the fills use a different pair of brush strings than rows A20 to
            // A11. This splits the flag rows into a lower group of short windows (4 to 40 bars)
            // and an upper group of long ones (44 to 80 bars).
            FormulaData stripes_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            stripes_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            F_stripes_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            stripes_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            F_stripes_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            stripes_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            F_stripes_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            stripes_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            F_stripes_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            stripes_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            F_stripes_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            stripes_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            F_stripes_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            stripes_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            F_stripes_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            stripes_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            F_stripes_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            stripes_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            F_stripes_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the 4-bar window, is the lowest flag row, spanning band20 to band21 (2 to 0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData stripes_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            stripes_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData F_stripes_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            F_stripes_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The Total row compares Total with its value one bar earlier through REF(Total, 1).
            // The test is >=, so an unchanged count lands on the same side as a rise: Total going
            // from 7 to 7 or from 7 to 9 takes the first branch, and 7 to 6 takes the second. The
            // row spans band21 to band22 (0 to -2), below every flag row.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");

            // Mirror of track1_AR0, holding the other of the two levels on each bar.
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // Fills the Total row on bars where the count held or rose, with a brush string not
            // used by any flag row.
            FormulaData stripes_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            stripes_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");

            // Total < REF(Total, 1) is the exact complement of the >= test above, so the two fills
            // divide every bar of the row between them.
            FormulaData F_stripes_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            F_stripes_AR0.SetAttrs("ExtendLR,Brush#FF800000");

            // SETTEXTVISIBLE is called with false on both tracks of every row, 42 series in all;
            // none of the fills are passed to it.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);

            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);

            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);

            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);

            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);

            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);

            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);

            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);

            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);

            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);

            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);

            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);

            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);

            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            // The Total row's tracks get the same call as the flag rows.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // Each row is listed as track1, track2, fill and complementary fill, from A20 down to
            // A1 and then the Total row, 84 series in all. The order matches the top-to-bottom
            // layout of the levels.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, stripes_AR20, F_stripes_AR20, track1_AR19, track2_AR19, stripes_AR19, F_stripes_AR19, track1_AR18, track2_AR18, stripes_AR18, F_stripes_AR18, track1_AR17, track2_AR17, stripes_AR17, F_stripes_AR17, track1_AR16, track2_AR16, stripes_AR16, F_stripes_AR16, track1_AR15, track2_AR15, stripes_AR15, F_stripes_AR15, track1_AR14, track2_AR14, stripes_AR14, F_stripes_AR14, track1_AR13, track2_AR13, stripes_AR13, F_stripes_AR13, track1_AR12, track2_AR12, stripes_AR12, F_stripes_AR12, track1_AR11, track2_AR11, stripes_AR11, F_stripes_AR11, track1_AR10, track2_AR10, stripes_AR10, F_stripes_AR10, track1_AR9, track2_AR9, stripes_AR9, F_stripes_AR9, track1_AR8, track2_AR8, stripes_AR8, F_stripes_AR8, track1_AR7, track2_AR7, stripes_AR7, F_stripes_AR7, track1_AR6, track2_AR6, stripes_AR6, F_stripes_AR6, track1_AR5, track2_AR5, stripes_AR5, F_stripes_AR5, track1_AR4, track2_AR4, stripes_AR4, F_stripes_AR4, track1_AR3, track2_AR3, stripes_AR3, F_stripes_AR3, track1_AR2, track2_AR2, stripes_AR2, F_stripes_AR2, track1_AR1, track2_AR1, stripes_AR1, F_stripes_AR1, track1_AR0, track2_AR0, stripes_AR0, F_stripes_AR0 }, "");
        }

        /// <summary>
        /// Display name for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
