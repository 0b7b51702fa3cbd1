/*
 * Computes twenty DeMarker-style ratios of rising highs against falling lows, over lookbacks of 3
 * to 60 bars in steps of 3. Each ratio becomes a 0/1 flag by testing it against 50, and each flag
 * is drawn as a colored horizontal strip in a stacked layout. Run builds the per-bar rise and fall
 * series, the ratios D1..D20, the flags A1..A20 and their sum Total. It then lays out 22 fixed
 * band levels and, for each flag, a pair of band lines with two complementary fills between them.
 * Only those track lines and fills go into the returned package, stacked from the 60-bar strip at
 * the top down to a strip showing changes in Total at the bottom.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    using VALLATRO;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
    /// <summary>
    /// Registered under the HK user category; the class declares no fields of its own, so every
    /// value is a local series inside Run.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_DeMarker_1_3_Thru_60_Bands : FormulaBase
    {
        #region implemented abstract members of FormulaBase

        /// <summary>
        /// Adds nothing to the base constructor; all of the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_20_DeMarker_1_3_Thru_60_Bands() : base() { }

        /// <summary>
        /// Builds every series anew on each call and returns a new package. Each block reads only
        /// series declared above it: ratios before flags, flags before Total, bands before tracks,
        /// and tracks before fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set on the base class before H and L are read below.
            DataProvider = DP;
            // Rise in the high from the previous bar, or 0 when the high did not rise. For
            // example, a high of 10 after 9 gives 1 and a high of 8 after 9 gives 0, so A is never
            // negative.
            FormulaData A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // Fall in the low from the previous bar, or 0 when the low rose. A low of 5 after 6
            // gives 1, a low of 7 after 6 gives 0, and an unchanged low gives 6 - 6 = 0, so B is
            // never negative either.
            FormulaData B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";


            // Share of the average rise in the sum of average rise and average fall over 3 bars,
            // scaled to 0..100. For example, MA(A,3) = 2 and MA(B,3) = 1 give 100 * 2 / 3 ≈ 66.7.
            // The blocks below repeat this with lookbacks 6, 9 and so on up to 60, so Dk always
            // uses 3k bars.
            FormulaData D1 = 100 * (MA(A, (3)) / (MA(A, (3)) + MA(B, (3))));
            D1.Name = "D1";
            D1.SetAttrs("ColorGreen");

            FormulaData D2 = 100 * (MA(A, (6)) / (MA(A, (6)) + MA(B, (6))));
            D2.Name = "D2";
            D2.SetAttrs("ColorGreen");

            FormulaData D3 = 100 * (MA(A, (9)) / (MA(A, (9)) + MA(B, (9))));
            D3.Name = "D3";
            D3.SetAttrs("ColorGreen");

            FormulaData D4 = 100 * (MA(A, (12)) / (MA(A, (12)) + MA(B, (12))));
            D4.Name = "D4";
            D4.SetAttrs("ColorGreen");


            FormulaData D5 = 100 * (MA(A, (15)) / (MA(A, (15)) + MA(B, (15))));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");

            FormulaData D6 = 100 * (MA(A, (18)) / (MA(A, (18)) + MA(B, (18))));
            D6.Name = "D6";
            D6.SetAttrs("ColorGreen");

            FormulaData D7 = 100 * (MA(A, (21)) / (MA(A, (21)) + MA(B, (21))));
            D7.Name = "D7";
            D7.SetAttrs("ColorGreen");

            FormulaData D8 = 100 * (MA(A, (24)) / (MA(A, (24)) + MA(B, (24))));
            D8.Name = "D8";
            D8.SetAttrs("ColorGreen");

            FormulaData D9 = 100 * (MA(A, (27)) / (MA(A, (27)) + MA(B, (27))));
            D9.Name = "D9";
            D9.SetAttrs("ColorGreen");

            FormulaData D10 = 100 * (MA(A, (30)) / (MA(A, (30)) + MA(B, (30))));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");

            FormulaData D11 = 100 * (MA(A, (33)) / (MA(A, (33)) + MA(B, (33))));
            D11.Name = "D11";
            D11.SetAttrs("ColorGreen");

            FormulaData D12 = 100 * (MA(A, (36)) / (MA(A, (36)) + MA(B, (36))));
            D12.Name = "D12";
            D12.SetAttrs("ColorGreen");

            FormulaData D13 = 100 * (MA(A, (39)) / (MA(A, (39)) + MA(B, (39))));
            D13.Name = "D13";
            D13.SetAttrs("ColorGreen");

            FormulaData D14 = 100 * (MA(A, (42)) / (MA(A, (42)) + MA(B, (42))));
            D14.Name = "D14";
            D14.SetAttrs("ColorGreen");

            FormulaData D15 = 100 * (MA(A, (45)) / (MA(A, (45)) + MA(B, (45))));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");

            FormulaData D16 = 100 * (MA(A, (48)) / (MA(A, (48)) + MA(B, (48))));
            D16.Name = "D16";
            D16.SetAttrs("ColorGreen");

            FormulaData D17 = 100 * (MA(A, (51)) / (MA(A, (51)) + MA(B, (51))));
            D17.Name = "D17";
            D17.SetAttrs("ColorGreen");



            FormulaData D18 = 100 * (MA(A, (54)) / (MA(A, (54)) + MA(B, (54))));
            D18.Name = "D18";
            D18.SetAttrs("ColorGreen");


            FormulaData D19 = 100 * (MA(A, (57)) / (MA(A, (57)) + MA(B, (57))));
            D19.Name = "D19";
            D19.SetAttrs("ColorGreen");


            // Longest lookback, 60 bars; through A20 it becomes the top strip of the layout.
            FormulaData D20 = 100 * (MA(A, (60)) / (MA(A, (60)) + MA(B, (60))));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");

            // The flag is 1 when the ratio is at least 50, so a ratio of exactly 50 counts as 1.
            // The 66.7 above gives 1 and a ratio of 40 gives 0. A2 through A20 apply the same test
            // to D2 through D20.
            FormulaData A1 = IF(D1 >= 50, 1, 0);
            A1.Name = "A1";

            FormulaData A2 = IF(D2 >= 50, 1, 0);
            A2.Name = "A2";

            FormulaData A3 = IF(D3 >= 50, 1, 0);
            A3.Name = "A3";

            FormulaData A4 = IF(D4 >= 50, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";

            FormulaData A6 = IF(D6 >= 50, 1, 0);
            A6.Name = "A6";

            FormulaData A7 = IF(D7 >= 50, 1, 0);
            A7.Name = "A7";

            FormulaData A8 = IF(D8 >= 50, 1, 0);
            A8.Name = "A8";

            FormulaData A9 = IF(D9 >= 50, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";


            FormulaData A11 = IF(D11 >= 50, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(D12 >= 50, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(D13 >= 50, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(D14 >= 50, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(D16 >= 50, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(D17 >= 50, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(D18 >= 50, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(D19 >= 50, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";



            // Number of lookbacks whose flag is 1 on this bar, from 0 to 20. The bottom strip
            // compares it with its value on the previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData ATotal = MA(Total, 5);
            ATotal.Name = "TotalA";
            ATotal.SetAttrs("Width3,ColorRed");


            //To change to other band-width, change the width and lowest
            FormulaData width = 21;
            // BandWidth splits highest - lowest into this many equal steps. That count, 21, equals
            // the number of strips drawn: twenty flag strips plus the Total strip.
            width.Name = "width";
            // lowest enters the layout only through BandWidth; every band level is measured down
            // from highest.
            FormulaData lowest = 0;
            lowest.Name = "lowest";


            // highest is the top of the layout, but no strip reaches it, because band1 already
            // sits one BandWidth below it.
            FormulaData highest = 42;
            highest.Name = "highest";

            // With the values above, (42 - 0) / 21 = 2, so each strip is 2 units tall.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";



            // Each band steps down by BandWidth, so bandk = highest - k * BandWidth. That gives
            // band1 = 40, band2 = 38, band20 = 2, band21 = 0 (equal to lowest) and band22 = -2,
            // one step below lowest.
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
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";



            // The A20 strip spans band2 to band1 (38 to 40). Both tracks always hold those same
            // two levels and only swap which one each carries, so the filled area never moves. A20
            // decides only which of the two fills below is drawn.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // The two fills use the same pair of tracks with opposite conditions. A20 is always 0
            // or 1, so exactly one fill covers the strip on any bar: one brush for flag 1, another
            // for flag 0.
            FormulaData FILL20u = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILL20u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILL20.SetAttrs("ExtendLR,Brush#FFFF0000");




            // Each shorter lookback gets the next strip down: A19 spans band3 to band2 (36 to 38),
            // continuing until A1 at band21 to band20.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData FILL19u = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            FILL19u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            FILL19.SetAttrs("ExtendLR,Brush#FFFF0000");




            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData FILL18u = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            FILL18u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            FILL18.SetAttrs("ExtendLR,Brush#FFFF0000");




            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData FILL17u = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            FILL17u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            FILL17.SetAttrs("ExtendLR,Brush#FFFF0000");






            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData FILL16u = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            FILL16u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            FILL16.SetAttrs("ExtendLR,Brush#FFFF0000");



            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FILL15u = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILL15u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILL15.SetAttrs("ExtendLR,Brush#FFFF0000");



            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData FILL14u = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            FILL14u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            FILL14.SetAttrs("ExtendLR,Brush#FFFF0000");




            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData FILL13u = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            FILL13u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            FILL13.SetAttrs("ExtendLR,Brush#FFFF0000");



            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData FILL12u = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            FILL12u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            FILL12.SetAttrs("ExtendLR,Brush#FFFF0000");




            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData FILL11u = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            FILL11u.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData FILL11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            FILL11.SetAttrs("ExtendLR,Brush#FFFF0000");




            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // From A10 down, the fills use a different pair of brushes than strips 20 through 11.
            // The ten lookbacks of 30 bars or fewer are therefore colored apart from the ten
            // longer ones.
            FormulaData FILL10u = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILL10u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILL10.SetAttrs("ExtendLR,Brush#FFFF00FF");


            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData FILL9u = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            FILL9u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            FILL9.SetAttrs("ExtendLR,Brush#FFFF00FF");




            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData FILL8u = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            FILL8u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            FILL8.SetAttrs("ExtendLR,Brush#FFFF00FF");





            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData FILL7u = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            FILL7u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            FILL7.SetAttrs("ExtendLR,Brush#FFFF00FF");




            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData FILL6u = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            FILL6u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            FILL6.SetAttrs("ExtendLR,Brush#FFFF00FF");


            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FILL5u = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILL5u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILL5.SetAttrs("ExtendLR,Brush#FFFF00FF");







            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData FILL4u = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            FILL4u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            FILL4.SetAttrs("ExtendLR,Brush#FFFF00FF");




            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData FILL3u = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            FILL3u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            FILL3.SetAttrs("ExtendLR,Brush#FFFF00FF");




            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData FILL2u = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            FILL2u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            FILL2.SetAttrs("ExtendLR,Brush#FFFF00FF");






            // The shortest lookback, 3 bars, gets the lowest flag strip, band21 to band20, which
            // is 0 to 2 with the default values.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData FILL1u = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            FILL1u.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData FILL1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            FILL1.SetAttrs("ExtendLR,Brush#FFFF00FF");





            // The bottom strip, band22 to band21 (-2 to 0), tracks the change in Total rather than
            // any single flag. Total 12 after 11 or 12 selects the first branch; Total 10 after 11
            // selects the second.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // Total >= previous and Total < previous are complementary wherever both values exist,
            // so one of these two fills covers the strip on such bars. They use a third pair of
            // brushes, distinct from both flag groups.
            FormulaData FILL0u = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
            FILL0u.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData FILL0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            FILL0.SetAttrs("ExtendLR,Brush#FF800000");



            //Don't want to see text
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

            // The Total strip's tracks are hidden the same way, so text is turned off for every
            // one of the 42 track lines in the package, while the fills are left untouched.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);





            // The array holds 84 series: 42 tracks and 42 fills, in groups of two tracks and two
            // fills from the 60-bar strip down to the Total strip. None of the ratio, flag, Total
            // or band series is in it; they reach the chart only through the tracks and fills. The
            // second argument is an empty string.
            return new FormulaPackage(
                new[]
                {
                        track1_AR20,  track2_AR20,
                    FILL20u ,         FILL20,

                        track1_AR19,     track2_AR19,
                    FILL19u ,            FILL19,

                   track1_AR18,   track2_AR18,
                    FILL18u ,             FILL18,

                    track1_AR17 ,  track2_AR17,
                    FILL17u ,             FILL17,

                        track1_AR16, track2_AR16,
                     FILL16u ,             FILL16,

                        track1_AR15, track2_AR15,
                     FILL15u ,        FILL15,

                        track1_AR14, track2_AR14,
                     FILL14u ,         FILL14,

                        track1_AR13 ,track2_AR13,
                       FILL13u ,         FILL13,

                        track1_AR12, track2_AR12,
                       FILL12u ,         FILL12,

                        track1_AR11 ,track2_AR11,
                       FILL11u ,         FILL11,


                        track1_AR10 ,track2_AR10,
                       FILL10u ,         FILL10,

                        track1_AR9, track2_AR9,
                      FILL9u,            FILL9,

                       track1_AR8,  track2_AR8,
                       FILL8u ,        FILL8,

                        track1_AR7, track2_AR7,
                       FILL7u ,         FILL7,

                        track1_AR6 ,track2_AR6,
                       FILL6u ,         FILL6,

                        track1_AR5 ,track2_AR5,
                       FILL5u ,          FILL5,

                        track1_AR4, track2_AR4,
                       FILL4u ,        FILL4 ,

                        track1_AR3 ,track2_AR3,
                       FILL3u ,         FILL3,


                        track1_AR2 ,track2_AR2,
                       FILL2u ,         FILL2,

                        track1_AR1, track2_AR1,
                        FILL1u,         FILL1 ,

                        track1_AR0, track2_AR0,
                        FILL0u ,         FILL0

                }, ""
                );

        }
        #endregion

        #region implemented abstract members of FormulaBase

        /// <summary>
        /// Display name of the formula, a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The description is always the empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }

}
