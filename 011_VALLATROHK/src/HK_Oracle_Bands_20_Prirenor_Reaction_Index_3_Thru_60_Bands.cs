/*
 * Turns each bar's high, low, close and volume into a chart of 21 stacked horizontal strips: one
 * for each look-back period from 3 to 60 in steps of 3, plus a bottom strip that follows the count
 * of those periods. Run first derives a 0/1 flag per period and sums the flags into Total. It then
 * lays out fixed levels 2 units apart, from 42 down to -2. Each flag sets the order of two track
 * lines on its strip and picks which of two fills is drawn between them. All tracks and fills are
 * returned together, longest period first, with every track's text switched off.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Prirenor_Reaction_Index_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here; Run stores the provider itself on each call, so a new instance
        /// needs no other setup.
        /// </summary>
        public HK_Oracle_Bands_20_Prirenor_Reaction_Index_3_Thru_60_Bands() { }

        /// <summary>
        /// Each FormulaData below is a whole series that the library operators evaluate bar by bar,
        /// so no loop appears. The A flags and Total feed the tracks and fills, but only tracks and
        /// fills go into the returned package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, since every formula below reads
            // H, L, C and V after this line.
            DataProvider = DP;
            // (H - L) / EMA(H - L, 3) is the bar's range against its 3-bar average, and V / EMA(V,
            // 3) is the volume against its average. Their quotient is multiplied by the 3-bar
            // close change, and the flag is 1 when the product is zero or positive. With a
            // positive range and volume both ratios are positive, so the sign follows the close
            // change: a close of 105 now against 100 three bars ago gives +5 times a positive
            // ratio, flag 1, while a close of 95 gives flag 0. A flat close, or a bar with H equal
            // to L, makes the product zero and also counts as 1.
            FormulaData A1 = IF(((H - L) / EMA(H - L, 3) / (V / EMA(V, 3)) * (C - REF(C, 3)) >= 0), 1, 0); A1.Name = "A1";
            // A2 to A20 repeat A1's test with the period rising by 3 each time. The period appears
            // three times on every line, twice in EMA and once in REF, and all three must change
            // together or the range, volume and price terms cover different spans.
            FormulaData A2 = IF(((H - L) / EMA(H - L, 6) / (V / EMA(V, 6)) * (C - REF(C, 6)) >= 0), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(((H - L) / EMA(H - L, 9) / (V / EMA(V, 9)) * (C - REF(C, 9)) >= 0), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(((H - L) / EMA(H - L, 15) / (V / EMA(V, 15)) * (C - REF(C, 15)) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(((H - L) / EMA(H - L, 18) / (V / EMA(V, 18)) * (C - REF(C, 18)) >= 0), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(((H - L) / EMA(H - L, 21) / (V / EMA(V, 21)) * (C - REF(C, 21)) >= 0), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(((H - L) / EMA(H - L, 27) / (V / EMA(V, 27)) * (C - REF(C, 27)) >= 0), 1, 0); A9.Name = "A9";
            // A10 (period 30) is the last flag drawn with the shorter-period brush pair used
            // further down.
            FormulaData A10 = IF(((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(((H - L) / EMA(H - L, 33) / (V / EMA(V, 33)) * (C - REF(C, 33)) >= 0), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(((H - L) / EMA(H - L, 39) / (V / EMA(V, 39)) * (C - REF(C, 39)) >= 0), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(((H - L) / EMA(H - L, 42) / (V / EMA(V, 42)) * (C - REF(C, 42)) >= 0), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(((H - L) / EMA(H - L, 45) / (V / EMA(V, 45)) * (C - REF(C, 45)) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(((H - L) / EMA(H - L, 51) / (V / EMA(V, 51)) * (C - REF(C, 51)) >= 0), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(((H - L) / EMA(H - L, 54) / (V / EMA(V, 54)) * (C - REF(C, 54)) >= 0), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(((H - L) / EMA(H - L, 57) / (V / EMA(V, 57)) * (C - REF(C, 57)) >= 0), 1, 0); A19.Name = "A19";
            // A20 uses the longest period, so it compares the close with the one 60 bars back; its
            // flag drives the top strip, between band1 and band2.
            FormulaData A20 = IF(((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0), 1, 0); A20.Name = "A20";
            // Total counts how many of the 20 periods pass their test, so it ranges from 0 to 20.
            // For example, 14 periods with a non-negative product and 6 with a negative one give
            // 14.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; 
            Total.Name = "Total";
            // Only the bottom strip reads Total, through its bar-to-bar change; Total is not
            // itself part of the returned package.
            Total.SetAttrs("Width3,ColorBlack");
            // MA(Total, 5) averages Total over 5 bars; totals of 10, 12, 14, 16 and 18 average to
            // 14.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // width splits the span from lowest to highest into 21 equal steps, one per strip.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            // highest is 42, which is width times 2, so BandWidth comes out whole; a highest not
            // divisible by 21 would put every level on a fraction.
            FormulaData highest = 42;
            highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2, the height of each strip. Changing width, lowest or
            // highest moves every level below at once.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from highest by BandWidth, so bandk = 42 - 2k: band1 = 40, band2 =
            // 38 and so on down to band20 = 2 and band21 = 0. The step from 42 to 40 holds no
            // strip.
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
            // band22 = -2 lies one step below lowest; it gives the Total strip its bottom edge, so
            // the 21 strips span 40 down to -2.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // Strip for A20 (period 60), between band1 = 40 and band2 = 38. When the flag is 1,
            // track1 sits on the upper level and track2 on the lower; when it is 0, the two swap.
            // Both lines stay on the same two levels either way, so only their order follows the
            // flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // IF gives A20 only 1 or 0, so on each bar exactly one of the two fills holds. The buy
            // fill draws where the flag is 1 and the sell fill where it is 0, both between the
            // same two tracks.
            FormulaData band_fill_AR20_buy = FILLRGN(A20 == 1, track1_AR20, track2_AR20); 
            // Strips A11 to A20 (periods 33 to 60) share this buy brush and the sell brush below;
            // A10 and lower switch to a second pair.
            band_fill_AR20_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR20_sell = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            band_fill_AR20_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each block below repeats the pattern one strip lower: An lies between band(21 - n)
            // and band(22 - n). For example, A19 (period 57) sits between band2 = 38 and band3 =
            // 36, and A11 between band10 = 22 and band11 = 20.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR19_buy = FILLRGN(A19 == 1, track1_AR19, track2_AR19); 
            band_fill_AR19_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR19_sell = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            band_fill_AR19_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR18_buy = FILLRGN(A18 == 1, track1_AR18, track2_AR18); 
            band_fill_AR18_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR18_sell = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            band_fill_AR18_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR17_buy = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            band_fill_AR17_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR17_sell = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            band_fill_AR17_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR16_buy = FILLRGN(A16 == 1, track1_AR16, track2_AR16); 
            band_fill_AR16_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR16_sell = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            band_fill_AR16_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR15_buy = FILLRGN(A15 == 1, track1_AR15, track2_AR15); 
            band_fill_AR15_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR15_sell = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            band_fill_AR15_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR14_buy = FILLRGN(A14 == 1, track1_AR14, track2_AR14); 
            band_fill_AR14_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR14_sell = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            band_fill_AR14_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR13_buy = FILLRGN(A13 == 1, track1_AR13, track2_AR13); 
            band_fill_AR13_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR13_sell = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            band_fill_AR13_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR12_buy = FILLRGN(A12 == 1, track1_AR12, track2_AR12); 
            band_fill_AR12_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR12_sell = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            band_fill_AR12_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A11 (period 33) is the lowest strip drawn with the longer-period brushes; its upper
            // edge, band10, meets A12's lower edge.
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR11_buy = FILLRGN(A11 == 1, track1_AR11, track2_AR11); 
            band_fill_AR11_buy.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_fill_AR11_sell = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            band_fill_AR11_sell.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A10 (period 30) takes band11 = 20 to band12 = 18, the first strip below the midpoint
            // of the 0 to 40 range.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR10_buy = FILLRGN(A10 == 1, track1_AR10, track2_AR10); 
            // From A10 down to A1, the buy and sell brushes change, setting the periods 3 to 30
            // apart in colour from the periods 33 to 60 above.
            band_fill_AR10_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR10_sell = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            band_fill_AR10_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR9_buy = FILLRGN(A9 == 1, track1_AR9, track2_AR9); 
            band_fill_AR9_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR9_sell = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            band_fill_AR9_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR8_buy = FILLRGN(A8 == 1, track1_AR8, track2_AR8); 
            band_fill_AR8_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR8_sell = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            band_fill_AR8_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR7_buy = FILLRGN(A7 == 1, track1_AR7, track2_AR7); 
            band_fill_AR7_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR7_sell = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            band_fill_AR7_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR6_buy = FILLRGN(A6 == 1, track1_AR6, track2_AR6); 
            band_fill_AR6_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR6_sell = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            band_fill_AR6_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR5_buy = FILLRGN(A5 == 1, track1_AR5, track2_AR5); 
            band_fill_AR5_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR5_sell = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            band_fill_AR5_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR4_buy = FILLRGN(A4 == 1, track1_AR4, track2_AR4); 
            band_fill_AR4_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR4_sell = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            band_fill_AR4_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A3 (period 9) takes band18 = 6 to band19 = 4; the track and fill conditions must
            // test the same flag, or the lines and colours would disagree on a bar.
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR3_buy = FILLRGN(A3 == 1, track1_AR3, track2_AR3); 
            band_fill_AR3_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR3_sell = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            band_fill_AR3_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR2_buy = FILLRGN(A2 == 1, track1_AR2, track2_AR2); 
            band_fill_AR2_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR2_sell = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            band_fill_AR2_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the 3-bar test, takes the lowest period strip, from band20 = 2 down to band21 =
            // 0, which is the lowest value.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData band_fill_AR1_buy = FILLRGN(A1 == 1, track1_AR1, track2_AR1); 
            band_fill_AR1_buy.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_fill_AR1_sell = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            band_fill_AR1_sell.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from band21 = 0 to band22 = -2, follows Total's direction rather
            // than a single flag. A Total equal to or above the previous bar's, such as 12 after
            // 11 or 12 after 12, selects the buy order and fill; 11 after 12 selects the sell
            // side.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // The same comparison must appear in both tracks and in this fill so the line order
            // and fill colour agree on every bar.
            FormulaData band_fill_AR0_buy = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); 
            band_fill_AR0_buy.SetAttrs("ExtendLR,Brush#FF00FF00");
            // This uses the strict opposite of the buy test, so on any bar with a previous Total
            // exactly one of the two bottom fills applies. Its brushes differ from both period
            // groups.
            FormulaData band_fill_AR0_sell = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); 
            band_fill_AR0_sell.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is switched off for all 42 track lines, two per strip across all 21
            // strips; the fills are not passed here.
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
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package lists each strip's four series in a fixed order: track1, track2, buy
            // fill, sell fill. It runs from AR20 at the top down to AR0, 84 entries in all, with
            // an empty string as the second argument. A new strip needs its four series added here
            // too, or they will not appear in the output.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, band_fill_AR20_buy, band_fill_AR20_sell, track1_AR19, track2_AR19, band_fill_AR19_buy, band_fill_AR19_sell, track1_AR18, track2_AR18, band_fill_AR18_buy, band_fill_AR18_sell, track1_AR17, track2_AR17, band_fill_AR17_buy, band_fill_AR17_sell, track1_AR16, track2_AR16, band_fill_AR16_buy, band_fill_AR16_sell, track1_AR15, track2_AR15, band_fill_AR15_buy, band_fill_AR15_sell, track1_AR14, track2_AR14, band_fill_AR14_buy, band_fill_AR14_sell, track1_AR13, track2_AR13, band_fill_AR13_buy, band_fill_AR13_sell, track1_AR12, track2_AR12, band_fill_AR12_buy, band_fill_AR12_sell, track1_AR11, track2_AR11, band_fill_AR11_buy, band_fill_AR11_sell, track1_AR10, track2_AR10, band_fill_AR10_buy, band_fill_AR10_sell, track1_AR9, track2_AR9, band_fill_AR9_buy, band_fill_AR9_sell, track1_AR8, track2_AR8, band_fill_AR8_buy, band_fill_AR8_sell, track1_AR7, track2_AR7, band_fill_AR7_buy, band_fill_AR7_sell, track1_AR6, track2_AR6, band_fill_AR6_buy, band_fill_AR6_sell, track1_AR5, track2_AR5, band_fill_AR5_buy, band_fill_AR5_sell, track1_AR4, track2_AR4, band_fill_AR4_buy, band_fill_AR4_sell, track1_AR3, track2_AR3, band_fill_AR3_buy, band_fill_AR3_sell, track1_AR2, track2_AR2, band_fill_AR2_buy, band_fill_AR2_sell, track1_AR1, track2_AR1, band_fill_AR1_buy, band_fill_AR1_sell, track1_AR0, track2_AR0, band_fill_AR0_buy, band_fill_AR0_sell }, "");
        }

        public override string LongName
        {
            // LongName is a fixed string, and Description below returns an empty one.
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
