/*
 * Counts, bar by bar, how many of twenty filter pairs have the faster filter above the slower, and
 * draws the result as stacked coloured strips. Run smooths the bar midpoint, (OPEN + CLOSE) / 2,
 * with 34 two-pole Butterworth filters. Each flag A1..A20 is 1 when a filter divided by the one
 * with three times its period exceeds 1, else 0. The flags become twenty horizontal strips on a
 * fixed 0 to 42 scale, with A20 at the top and A1 at the bottom, and their sum Total drives one
 * more strip just below zero. Only the strip lines and fills are returned; the filters, flags and
 * band levels stay local to Run.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// A FormulaBase whose whole output is built in Run; it keeps no fields, so each call
    /// recomputes every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X3_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Does no setup; nothing is cached between calls, so constructing the formula has no
        /// effect on what Run returns.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Divide_BMA_X3_3_Thru_60_Bands()
        {
        }

        /// <summary>
        /// Builds the series in dependency order: filters, then flags, then the Total sum, then the
        /// fixed band levels, then the tracks and fills for each flag row and the Total row. Each
        /// step reads only series built earlier in the method. It returns them packaged for the
        /// chart in the order listed at the end.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the caller's provider on the base class before any series below is computed
            // from OPEN and CLOSE.
            base.DataProvider = DP;
            // B1 through B21 use periods 3 to 63 in steps of 3. Every filter takes the same
            // midpoint input, so the B series differ only in their period.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 3d);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 6d);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 9d);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 12d);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 15d);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 18d);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 21d);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 24d);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 27d);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 30d);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 33d);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 36d);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 39d);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 42d);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 45d);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 48d);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 51d);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 54d);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 57d);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 60d);
            B20.Name = "B20";
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 63d);
            B21.Name = "B21";
            // From B22 on, the step widens to 9, giving periods 72, 81, …, 180. These are exactly
            // three times the periods of B8 through B20, so every flag below can pair period p
            // with period 3p.
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 72d);
            B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 81d);
            B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 90d);
            B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 99d);
            B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 108d);
            B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 117d);
            B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 126d);
            B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 135d);
            B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 144d);
            B30.Name = "B30";
            FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 153d);
            B31.Name = "B31";
            FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 162d);
            B32.Name = "B32";
            FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 171d);
            B33.Name = "B33";
            FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, 180d);
            B34.Name = "B34";
            // Each A flag is 1 when the faster filter divided by the slower one is above 1. For
            // positive filter values this means the faster filter lies above the slower. Example:
            // B1 = 101 and B3 = 100 give a ratio of 1.01, so A1 = 1. Equal values give exactly 1,
            // which is not above 1, so the flag is 0.
            FormulaData A1 = IF(B1 / B3 > 1d, 1d, 0d);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 / B6 > 1d, 1d, 0d);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 / B9 > 1d, 1d, 0d);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 / B12 > 1d, 1d, 0d);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 / B15 > 1d, 1d, 0d);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 / B18 > 1d, 1d, 0d);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 / B21 > 1d, 1d, 0d);
            A7.Name = "A7";
            // A8 is the first pair that reaches into the step-9 set: B8 (period 24) against B22
            // (period 72). The pattern of period 3k against period 9k for flag Ak is kept through
            // A20, which pairs 60 with 180.
            FormulaData A8 = IF(B8 / B22 > 1d, 1d, 0d);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 / B23 > 1d, 1d, 0d);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 / B24 > 1d, 1d, 0d);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 / B25 > 1d, 1d, 0d);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 / B26 > 1d, 1d, 0d);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 / B27 > 1d, 1d, 0d);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 / B28 > 1d, 1d, 0d);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 / B29 > 1d, 1d, 0d);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 / B30 > 1d, 1d, 0d);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 / B31 > 1d, 1d, 0d);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 / B32 > 1d, 1d, 0d);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 / B33 > 1d, 1d, 0d);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 / B34 > 1d, 1d, 0d);
            A20.Name = "A20";
            // Adds the twenty 0/1 flags, so Total ranges from 0 to 20. Example: if thirteen flags
            // are 1 on a bar, Total is 13 for that bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Fixed constants, not derived from price. BandWidth = (42 − 0) / 21 = 2, so every
            // strip below is 2 units tall whatever the instrument.
            FormulaData Width = 21d;
            Width.Name = "width";
            FormulaData Lowest = 0d;
            Lowest.Name = "lowest";
            FormulaData Highest = 42d;
            Highest.Name = "highest";
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";
            // Each band is one BandWidth below the previous, so Band n = 42 − 2n. Band1 = 40,
            // Band2 = 38, and so on down to Band21 = 0.
            FormulaData Band1 = Highest - BandWidth;
            Band1.Name = "band1";
            FormulaData Band2 = Band1 - BandWidth;
            Band2.Name = "band2";

            FormulaData Band3 = Band2 - BandWidth;
            Band3.Name = "band3";

            FormulaData Band4 = Band3 - BandWidth;
            Band4.Name = "band4";

            FormulaData Band5 = Band4 - BandWidth;
            Band5.Name = "band5";

            FormulaData Band6 = Band5 - BandWidth;
            Band6.Name = "band6";

            FormulaData Band7 = Band6 - BandWidth;
            Band7.Name = "band7";

            FormulaData Band8 = Band7 - BandWidth;
            Band8.Name = "band8";

            FormulaData Band9 = Band8 - BandWidth;
            Band9.Name = "band9";

            FormulaData Band10 = Band9 - BandWidth;
            Band10.Name = "band10";

            FormulaData Band11 = Band10 - BandWidth;
            Band11.Name = "band11";

            FormulaData Band12 = Band11 - BandWidth;
            Band12.Name = "band12";

            FormulaData Band13 = Band12 - BandWidth;
            Band13.Name = "band13";

            FormulaData Band14 = Band13 - BandWidth;
            Band14.Name = "band14";
            FormulaData Band15 = Band14 - BandWidth;
            Band15.Name = "band15";

            FormulaData Band16 = Band15 - BandWidth;
            Band16.Name = "band16";

            FormulaData Band17 = Band16 - BandWidth;
            Band17.Name = "band17";

            FormulaData Band18 = Band17 - BandWidth;
            Band18.Name = "band18";
            FormulaData Band19 = Band18 - BandWidth;
            Band19.Name = "band19";
            FormulaData Band20 = Band19 - BandWidth;
            Band20.Name = "band20";

            FormulaData Band21 = Band20 - BandWidth;
            Band21.Name = "band21";

            // Band22 = −2 lies below Lowest. This gives the Total row its own strip between 0 and
            // −2, under the twenty flag strips.
            FormulaData Band22 = Band21 - BandWidth;
            Band22.Name = "band22";

            // The A20 row occupies the top strip, between Band1 (40) and Band2 (38). Both tracks
            // always take those two values; the flag only decides which track carries the upper
            // one. When A20 is 1, track1 is 40 and track2 is 38. When A20 is 0, they swap.
            FormulaData A20_Track1_AR20 = IF(A20 == 1d, Band1, Band2);
            A20_Track1_AR20.Name = "track1_AR20";
            A20_Track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData A20_Track2_AR20 = IF(A20 == 1d, Band2, Band1);
            A20_Track2_AR20.Name = "track2_AR20";
            A20_Track2_AR20.SetAttrs("width2,ColorBlack");
            // Exactly one of the two fills applies on any bar, because A20 is always 0 or 1. Each
            // fill covers the same strip between the two tracks, and the flag picks which brush
            // shows. Rows A20 down to A11 share this brush pair.
            FormulaData A20_AR20_Bull = FILLRGN(A20 == 1d, A20_Track1_AR20, A20_Track2_AR20);
            A20_AR20_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A20_AR20_Bear = FILLRGN(A20 == 0d, A20_Track1_AR20, A20_Track2_AR20);
            A20_AR20_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower-numbered flag moves down one strip: A19 sits between Band2 and Band3 (38
            // to 36). A18 sits between 36 and 34, and so on, so the row of flag Ak spans 42 − 2(21
            // − k) down to 40 − 2(21 − k).
            FormulaData A19_Track1_AR19 = IF(A19 == 1d, Band2, Band3);
            A19_Track1_AR19.Name = "track1_AR19";
            A19_Track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData A19_Track2_AR19 = IF(A19 == 1d, Band3, Band2);
            A19_Track2_AR19.Name = "track2_AR19";
            A19_Track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData A19_AR19_Bull = FILLRGN(A19 == 1d, A19_Track1_AR19, A19_Track2_AR19);
            A19_AR19_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A19_AR19_Bear = FILLRGN(A19 == 0d, A19_Track1_AR19, A19_Track2_AR19);
            A19_AR19_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A18_Track1_AR18 = IF(A18 == 1d, Band3, Band4);
            A18_Track1_AR18.Name = "track1_AR18";
            A18_Track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData A18_Track2_AR18 = IF(A18 == 1d, Band4, Band3);
            A18_Track2_AR18.Name = "track2_AR18";
            A18_Track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData A18_AR18_Bull = FILLRGN(A18 == 1d, A18_Track1_AR18, A18_Track2_AR18);
            A18_AR18_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A18_AR18_Bear = FILLRGN(A18 == 0d, A18_Track1_AR18, A18_Track2_AR18);
            A18_AR18_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A17_Track1_AR17 = IF(A17 == 1d, Band4, Band5);
            A17_Track1_AR17.Name = "track1_AR17";
            A17_Track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData A17_Track2_AR17 = IF(A17 == 1d, Band5, Band4);
            A17_Track2_AR17.Name = "track2_AR17";
            A17_Track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData A17_AR17_Bull = FILLRGN(A17 == 1d, A17_Track1_AR17, A17_Track2_AR17);
            A17_AR17_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A17_AR17_Bear = FILLRGN(A17 == 0d, A17_Track1_AR17, A17_Track2_AR17);
            A17_AR17_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A16_Track1_AR16 = IF(A16 == 1d, Band5, Band6);
            A16_Track1_AR16.Name = "track1_AR16";
            A16_Track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData A16_Track2_AR16 = IF(A16 == 1d, Band6, Band5);
            A16_Track2_AR16.Name = "track2_AR16";
            A16_Track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData A16_AR16_Bull = FILLRGN(A16 == 1d, A16_Track1_AR16, A16_Track2_AR16);
            A16_AR16_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A16_AR16_Bear = FILLRGN(A16 == 0d, A16_Track1_AR16, A16_Track2_AR16);
            A16_AR16_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A15_Track1_AR15 = IF(A15 == 1d, Band6, Band7);
            A15_Track1_AR15.Name = "track1_AR15";
            A15_Track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData A15_Track2_AR15 = IF(A15 == 1d, Band7, Band6);
            A15_Track2_AR15.Name = "track2_AR15";
            A15_Track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData A15_AR15_Bull = FILLRGN(A15 == 1d, A15_Track1_AR15, A15_Track2_AR15);
            A15_AR15_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A15_AR15_Bear = FILLRGN(A15 == 0d, A15_Track1_AR15, A15_Track2_AR15);
            A15_AR15_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A14_Track1_AR14 = IF(A14 == 1d, Band7, Band8);
            A14_Track1_AR14.Name = "track1_AR14";
            A14_Track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData A14_Track2_AR14 = IF(A14 == 1d, Band8, Band7);
            A14_Track2_AR14.Name = "track2_AR14";
            A14_Track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData A14_AR14_Bull = FILLRGN(A14 == 1d, A14_Track1_AR14, A14_Track2_AR14);
            A14_AR14_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A14_AR14_Bear = FILLRGN(A14 == 0d, A14_Track1_AR14, A14_Track2_AR14);
            A14_AR14_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A13_Track1_AR13 = IF(A13 == 1d, Band8, Band9);
            A13_Track1_AR13.Name = "track1_AR13";
            A13_Track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData A13_Track2_AR13 = IF(A13 == 1d, Band9, Band8);
            A13_Track2_AR13.Name = "track2_AR13";
            A13_Track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData A13_AR13_Bull = FILLRGN(A13 == 1d, A13_Track1_AR13, A13_Track2_AR13);
            A13_AR13_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A13_AR13_Bear = FILLRGN(A13 == 0d, A13_Track1_AR13, A13_Track2_AR13);
            A13_AR13_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A12_Track1_AR12 = IF(A12 == 1d, Band9, Band10);
            A12_Track1_AR12.Name = "track1_AR12";
            A12_Track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData A12_Track2_AR12 = IF(A12 == 1d, Band10, Band9);
            A12_Track2_AR12.Name = "track2_AR12";
            A12_Track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData A12_AR12_Bull = FILLRGN(A12 == 1d, A12_Track1_AR12, A12_Track2_AR12);
            A12_AR12_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A12_AR12_Bear = FILLRGN(A12 == 0d, A12_Track1_AR12, A12_Track2_AR12);
            A12_AR12_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A11_Track1_AR11 = IF(A11 == 1d, Band10, Band11);
            A11_Track1_AR11.Name = "track1_AR11";
            A11_Track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData A11_Track2_AR11 = IF(A11 == 1d, Band11, Band10);
            A11_Track2_AR11.Name = "track2_AR11";
            A11_Track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData A11_AR11_Bull = FILLRGN(A11 == 1d, A11_Track1_AR11, A11_Track2_AR11);
            A11_AR11_Bull.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData A11_AR11_Bear = FILLRGN(A11 == 0d, A11_Track1_AR11, A11_Track2_AR11);
            A11_AR11_Bear.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData A10_Track1_AR10 = IF(A10 == 1d, Band11, Band12);
            A10_Track1_AR10.Name = "track1_AR10";
            A10_Track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData A10_Track2_AR10 = IF(A10 == 1d, Band12, Band11);
            A10_Track2_AR10.Name = "track2_AR10";
            A10_Track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 down, the Bull and Bear fills use a second brush pair. This visually
            // separates the ten slower pairs from the ten faster ones in the lower half of the
            // stack.
            FormulaData A10_AR10_Bull = FILLRGN(A10 == 1d, A10_Track1_AR10, A10_Track2_AR10);
            A10_AR10_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A10_AR10_Bear = FILLRGN(A10 == 0d, A10_Track1_AR10, A10_Track2_AR10);
            A10_AR10_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A9_Track1_AR9 = IF(A9 == 1d, Band12, Band13);
            A9_Track1_AR9.Name = "track1_AR9";
            A9_Track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData A9_Track2_AR9 = IF(A9 == 1d, Band13, Band12);
            A9_Track2_AR9.Name = "track2_AR9";
            A9_Track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData A9_AR9_Bull = FILLRGN(A9 == 1d, A9_Track1_AR9, A9_Track2_AR9);
            A9_AR9_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A9_AR9_Bear = FILLRGN(A9 == 0d, A9_Track1_AR9, A9_Track2_AR9);
            A9_AR9_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A8_Track1_AR8 = IF(A8 == 1d, Band13, Band14);
            A8_Track1_AR8.Name = "track1_AR8";
            A8_Track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData A8_Track2_AR8 = IF(A8 == 1d, Band14, Band13);
            A8_Track2_AR8.Name = "track2_AR8";
            A8_Track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData A8_AR8_Bull = FILLRGN(A8 == 1d, A8_Track1_AR8, A8_Track2_AR8);
            A8_AR8_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A8_AR8_Bear = FILLRGN(A8 == 0d, A8_Track1_AR8, A8_Track2_AR8);
            A8_AR8_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A7_Track1_AR7 = IF(A7 == 1d, Band14, Band15);
            A7_Track1_AR7.Name = "track1_AR7";
            A7_Track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData A7_Track2_AR7 = IF(A7 == 1d, Band15, Band14);
            A7_Track2_AR7.Name = "track2_AR7";
            A7_Track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData A7_AR7_Bull = FILLRGN(A7 == 1d, A7_Track1_AR7, A7_Track2_AR7);
            A7_AR7_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A7_AR7_Bear = FILLRGN(A7 == 0d, A7_Track1_AR7, A7_Track2_AR7);
            A7_AR7_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A6_Track1_AR6 = IF(A6 == 1d, Band15, Band16);
            A6_Track1_AR6.Name = "track1_AR6";
            A6_Track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData A6_Track2_AR6 = IF(A6 == 1d, Band16, Band15);
            A6_Track2_AR6.Name = "track2_AR6";
            A6_Track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData A6_AR6_Bull = FILLRGN(A6 == 1d, A6_Track1_AR6, A6_Track2_AR6);
            A6_AR6_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A6_AR6_Bear = FILLRGN(A6 == 0d, A6_Track1_AR6, A6_Track2_AR6);
            A6_AR6_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A5_Track1_AR5 = IF(A5 == 1d, Band16, Band17);
            A5_Track1_AR5.Name = "track1_AR5";
            A5_Track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData A5_Track2_AR5 = IF(A5 == 1d, Band17, Band16);
            A5_Track2_AR5.Name = "track2_AR5";
            A5_Track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData A5_AR5_Bull = FILLRGN(A5 == 1d, A5_Track1_AR5, A5_Track2_AR5);
            A5_AR5_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A5_AR5_Bear = FILLRGN(A5 == 0d, A5_Track1_AR5, A5_Track2_AR5);
            A5_AR5_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A4_Track1_AR4 = IF(A4 == 1d, Band17, Band18);
            A4_Track1_AR4.Name = "track1_AR4";
            A4_Track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData A4_Track2_AR4 = IF(A4 == 1d, Band18, Band17);
            A4_Track2_AR4.Name = "track2_AR4";
            A4_Track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData A4_AR4_Bull = FILLRGN(A4 == 1d, A4_Track1_AR4, A4_Track2_AR4);
            A4_AR4_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A4_AR4_Bear = FILLRGN(A4 == 0d, A4_Track1_AR4, A4_Track2_AR4);
            A4_AR4_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A3_Track1_AR3 = IF(A3 == 1d, Band18, Band19);
            A3_Track1_AR3.Name = "track1_AR3";
            A3_Track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData A3_Track2_AR3 = IF(A3 == 1d, Band19, Band18);
            A3_Track2_AR3.Name = "track2_AR3";
            A3_Track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData A3_AR3_Bull = FILLRGN(A3 == 1d, A3_Track1_AR3, A3_Track2_AR3);
            A3_AR3_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A3_AR3_Bear = FILLRGN(A3 == 0d, A3_Track1_AR3, A3_Track2_AR3);
            A3_AR3_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData A2_Track1_AR2 = IF(A2 == 1d, Band19, Band20);
            A2_Track1_AR2.Name = "track1_AR2";
            A2_Track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData A2_Track2_AR2 = IF(A2 == 1d, Band20, Band19);
            A2_Track2_AR2.Name = "track2_AR2";
            A2_Track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData A2_AR2_Bull = FILLRGN(A2 == 1d, A2_Track1_AR2, A2_Track2_AR2);
            A2_AR2_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A2_AR2_Bear = FILLRGN(A2 == 0d, A2_Track1_AR2, A2_Track2_AR2);
            A2_AR2_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom flag row: A1, the fastest pair (periods 3 and 9), fills between Band20
            // (2) and Band21 (0).
            FormulaData A1_Track1_AR1 = IF(A1 == 1d, Band20, Band21);
            A1_Track1_AR1.Name = "track1_AR1";
            A1_Track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData A1_Track2_AR1 = IF(A1 == 1d, Band21, Band20);
            A1_Track2_AR1.Name = "track2_AR1";
            A1_Track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData A1_AR1_Bull = FILLRGN(A1 == 1d, A1_Track1_AR1, A1_Track2_AR1);
            A1_AR1_Bull.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData A1_AR1_Bear = FILLRGN(A1 == 0d, A1_Track1_AR1, A1_Track2_AR1);
            A1_AR1_Bear.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The Total row compares Total with its value one bar earlier. A bar where Total is
            // unchanged counts with the rising case, because the test is >=. So track1 takes
            // Band21 (0) on rises and flats and Band22 (−2) on falls.
            FormulaData Total_Track1_AR0 = IF(Total >= REF(Total, 1d), Band21, Band22);
            Total_Track1_AR0.Name = "track1_AR0";
            Total_Track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData Total_Track2_AR0 = IF(Total >= REF(Total, 1d), Band22, Band21);
            Total_Track2_AR0.Name = "track2_AR0";
            Total_Track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL condenses the change in Total into three states: 1 when it rose, −1 when it
            // fell, 0 when it is unchanged from the previous bar.
            FormulaData BSL = IF(Total > REF(Total, 1d), 1d, IF(Total < REF(Total, 1d), -1d, 0d));
            BSL.Name = "BSL";
            // In each condition, == and != bind tighter than &, so `BSL == 1d & REF(BSL, 1d) !=
            // 1d` means BSL is 1 now and was not 1 on the prior bar. A rise after a flat bar (BSL
            // 0 then 1) therefore counts as a new start, just like a rise after a fall. BBR passes
            // the switch-to-rising signal as the first argument of BARSSINCEWITHRESET and the
            // switch-to-falling signal as the second. The result is its fill condition over the
            // Total strip.
            FormulaData BBR = FILLRGN(BARSSINCEWITHRESET(BSL == 1d & REF(BSL, 1d) != 1d, (BSL == -1d) & REF(BSL, 1d) != -1d), Total_Track1_AR0, Total_Track2_AR0);
            BBR.SetAttrs("ExtendLR,Brush#FF00FF00");
            // SSR is BBR with the two signal arguments swapped: the switch to −1 comes first and
            // the switch to 1 second. It fills the same Total strip with its own brush.
            FormulaData SSR = FILLRGN(BARSSINCEWITHRESET(((BSL == -1d) & REF(BSL, 1d) != -1d), BSL == 1d & REF(BSL, 1d) != 1d), Total_Track1_AR0, Total_Track2_AR0);
            SSR.SetAttrs("ExtendLR,Brush#FF800000");
            // Hides the value text for all 42 track lines: two for each of the twenty flag rows
            // and two for the Total row. Only the lines and fills are shown for them.
            SETTEXTVISIBLE(A1_Track1_AR1, false);
            SETTEXTVISIBLE(A1_Track2_AR1, false);
            SETTEXTVISIBLE(A2_Track1_AR2, false);
            SETTEXTVISIBLE(A2_Track2_AR2, false);
            SETTEXTVISIBLE(A3_Track1_AR3, false);
            SETTEXTVISIBLE(A3_Track2_AR3, false);
            SETTEXTVISIBLE(A4_Track1_AR4, false);
            SETTEXTVISIBLE(A4_Track2_AR4, false);
            SETTEXTVISIBLE(A5_Track1_AR5, false);
            SETTEXTVISIBLE(A5_Track2_AR5, false);
            SETTEXTVISIBLE(A6_Track1_AR6, false);
            SETTEXTVISIBLE(A6_Track2_AR6, false);
            SETTEXTVISIBLE(A7_Track1_AR7, false);
            SETTEXTVISIBLE(A7_Track2_AR7, false);
            SETTEXTVISIBLE(A8_Track1_AR8, false);
            SETTEXTVISIBLE(A8_Track2_AR8, false);
            SETTEXTVISIBLE(A9_Track1_AR9, false);
            SETTEXTVISIBLE(A9_Track2_AR9, false);
            SETTEXTVISIBLE(A10_Track1_AR10, false);
            SETTEXTVISIBLE(A10_Track2_AR10, false);
            SETTEXTVISIBLE(A11_Track1_AR11, false);
            SETTEXTVISIBLE(A11_Track2_AR11, false);
            SETTEXTVISIBLE(A12_Track1_AR12, false);
            SETTEXTVISIBLE(A12_Track2_AR12, false);
            SETTEXTVISIBLE(A13_Track1_AR13, false);
            SETTEXTVISIBLE(A13_Track2_AR13, false);
            SETTEXTVISIBLE(A14_Track1_AR14, false);
            SETTEXTVISIBLE(A14_Track2_AR14, false);
            SETTEXTVISIBLE(A15_Track1_AR15, false);
            SETTEXTVISIBLE(A15_Track2_AR15, false);
            SETTEXTVISIBLE(A16_Track1_AR16, false);
            SETTEXTVISIBLE(A16_Track2_AR16, false);
            SETTEXTVISIBLE(A17_Track1_AR17, false);
            SETTEXTVISIBLE(A17_Track2_AR17, false);
            SETTEXTVISIBLE(A18_Track1_AR18, false);
            SETTEXTVISIBLE(A18_Track2_AR18, false);
            SETTEXTVISIBLE(A19_Track1_AR19, false);
            SETTEXTVISIBLE(A19_Track2_AR19, false);
            SETTEXTVISIBLE(A20_Track1_AR20, false);
            SETTEXTVISIBLE(A20_Track2_AR20, false);
            SETTEXTVISIBLE(Total_Track1_AR0, false);
            SETTEXTVISIBLE(Total_Track2_AR0, false);
            // Returns 84 series, four per flag row from A20 down to A1, then the Total row's two
            // tracks and its BBR and SSR fills. The B filters, A flags, band levels and BSL are
            // not part of the package; they reach the chart only through these tracks and fills.
            return new FormulaPackage(new FormulaData[] { 
                A20_Track1_AR20, A20_Track2_AR20, A20_AR20_Bull, A20_AR20_Bear, A19_Track1_AR19, A19_Track2_AR19, A19_AR19_Bull, A19_AR19_Bear, A18_Track1_AR18, A18_Track2_AR18, A18_AR18_Bull, A18_AR18_Bear, A17_Track1_AR17, A17_Track2_AR17, A17_AR17_Bull, A17_AR17_Bear, 
                A16_Track1_AR16, A16_Track2_AR16, A16_AR16_Bull, A16_AR16_Bear, A15_Track1_AR15, A15_Track2_AR15, A15_AR15_Bull, A15_AR15_Bear, A14_Track1_AR14, A14_Track2_AR14, A14_AR14_Bull, A14_AR14_Bear, A13_Track1_AR13, A13_Track2_AR13, A13_AR13_Bull, A13_AR13_Bear, 
                A12_Track1_AR12, A12_Track2_AR12, A12_AR12_Bull, A12_AR12_Bear, A11_Track1_AR11, A11_Track2_AR11, A11_AR11_Bull, A11_AR11_Bear, A10_Track1_AR10, A10_Track2_AR10, A10_AR10_Bull, A10_AR10_Bear, A9_Track1_AR9, A9_Track2_AR9, A9_AR9_Bull, A9_AR9_Bear, 
                A8_Track1_AR8, A8_Track2_AR8, A8_AR8_Bull, A8_AR8_Bear, A7_Track1_AR7, A7_Track2_AR7, A7_AR7_Bull, A7_AR7_Bear, A6_Track1_AR6, A6_Track2_AR6, A6_AR6_Bull, A6_AR6_Bear, A5_Track1_AR5, A5_Track2_AR5, A5_AR5_Bull, A5_AR5_Bear, 
                A4_Track1_AR4, A4_Track2_AR4, A4_AR4_Bull, A4_AR4_Bear, A3_Track1_AR3, A3_Track2_AR3, A3_AR3_Bull, A3_AR3_Bear, A2_Track1_AR2, A2_Track2_AR2, A2_AR2_Bull, A2_AR2_Bear, A1_Track1_AR1, A1_Track2_AR1, A1_AR1_Bull, A1_AR1_Bear, 
                Total_Track1_AR0, Total_Track2_AR0, BBR, SSR
             }, "");
        }

        // Properties
        public override string LongName => "Bands";

        /// <summary>
        /// Returns an empty string, so no descriptive text is supplied alongside the Bands long
        /// name.
        /// </summary>
        public override string Description => "";
    }
}
