/*
 * Draws a stack of strips on a fixed grid, one for each smoothed price series, and colours each
 * strip by whether that series is rising. The bar midpoint (OPEN + CLOSE) / 2 goes through twenty
 * two-pole Butterworth filters with periods 4 to 80 in steps of 4. Each filter gives a 1/0 flag
 * for being at or above its value one bar earlier. The flags are summed into Total, whose
 * bar-to-bar change colours an extra bottom strip. Constant levels from 40 down to -2 give each
 * strip its two edges, and FILLRGN shades between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and overrides Run, which produces the plotted series, and the
    /// LongName and Description properties; the UserCategory attribute files it under HK.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Buttered_MA_4_Thru_80_Bands : FormulaBase
    {
        #region Constructors
        /// <summary>
        /// Declares no fields of its own, so there is nothing to set up here; every series is
        /// rebuilt inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_20_Buttered_MA_4_Thru_80_Bands()
        { }
        #endregion

        #region Methods

        /// <summary>
        /// Builds every series from the provider it is given and returns the lines and fills to
        /// draw. The flow only moves forward: B1 to B20 feed A1 to A20, the flags feed Total and
        /// BSL, and the constant levels together with the flags pick the boundary lines that each
        /// FILLRGN call shades between. Each variable is assigned once, so statements can only be
        /// reordered as long as every expression still comes after the variables it uses.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //Function Parameters
            DataProvider = DP;
            // DP is stored on the inherited DataProvider just above, before any OPEN or CLOSE
            // reference. Every filter takes the bar midpoint as input; for example, open 10 and
            // close 12 give 11. B1 uses the shortest period, 4.0.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4.0);
                B1.Name = "B1";
            
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8.0);
                B2.Name = "B2";
                
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12.0);
                B3.Name = "B3";
                
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16.0);
                B4.Name = "B4";
                
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20.0);
                B5.Name = "B5";
                
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24.0);
                B6.Name = "B6";
                
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28.0);
                B7.Name = "B7";
                
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32.0);
                B8.Name = "B8";
                
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36.0);
                B9.Name = "B9";
                
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40.0);
                B10.Name = "B10";
                
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44.0);
                B11.Name = "B11";
                
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48.0);
                B12.Name = "B12";
                
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52.0);
                B13.Name = "B13";
                
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56.0);
                B14.Name = "B14";
                
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60.0);
                B15.Name = "B15";
                
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64.0);
                B16.Name = "B16";
                
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68.0);
                B17.Name = "B17";
                
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72.0);
                B18.Name = "B18";
                
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76.0);
                B19.Name = "B19";
                
            // The periods are 4 times the filter's index, so B20 at 80 is the slowest of the
            // twenty and reacts last to a turn in price.
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80.0);
                B20.Name = "B20";
                
            // A1 is 1.0 when B1 is greater than or equal to its own value one bar back, and 0.0
            // otherwise, so a flat filter counts as rising. The flags hold only the exact values
            // 1.0 and 0.0, so the later tests A1 == 1 and A1 == 0 compare exactly and never both
            // hold on the same bar.
            FormulaData A1 = IF(B1 >= REF(B1, 1), 1.0, 0.0);
                A1.Name = "A1";
            
            FormulaData A2 = IF(B2 >= REF(B2, 1), 1.0, 0.0);
                A2.Name = "A2";
                
            FormulaData A3 = IF(B3 >= REF(B3, 1), 1.0, 0.0);
                A3.Name = "A3";
                
            FormulaData A4 = IF(B4 >= REF(B4, 1), 1.0, 0.0);
                A4.Name = "A4";
                
            FormulaData A5 = IF(B5 >= REF(B5, 1), 1.0, 0.0);
                A5.Name = "A5";
                
            FormulaData A6 = IF(B6 >= REF(B6, 1), 1.0, 0.0);
                A6.Name = "A6";
                
            FormulaData A7 = IF(B7 >= REF(B7, 1), 1.0, 0.0);
                A7.Name = "A7";
            
            FormulaData A8 = IF(B8 >= REF(B8, 1), 1.0, 0.0);
                A8.Name = "A8";
                
            FormulaData A9 = IF(B9 >= REF(B9, 1), 1.0, 0.0);
                A9.Name = "A9";
                
            FormulaData A10 = IF(B10 >= REF(B10, 1), 1.0, 0.0);
                A10.Name = "A10";
                
            FormulaData A11 = IF(B11 >= REF(B11, 1), 1.0, 0.0);
                A11.Name = "A11";
                
            FormulaData A12 = IF(B12 >= REF(B12, 1), 1.0, 0.0);
                A12.Name = "A12";
                
            FormulaData A13 = IF(B13 >= REF(B13, 1), 1.0, 0.0);
                A13.Name = "A13";
                
            FormulaData A14 = IF(B14 >= REF(B14, 1), 1.0, 0.0);
                A14.Name = "A14";
                
            FormulaData A15 = IF(B15 >= REF(B15, 1), 1.0, 0.0);
                A15.Name = "A15";
                
            FormulaData A16 = IF(B16 >= REF(B16, 1), 1.0, 0.0);
                A16.Name = "A16";
                
            FormulaData A17 = IF(B17 >= REF(B17, 1), 1.0, 0.0);
                A17.Name = "A17";
                
            FormulaData A18 = IF(B18 >= REF(B18, 1), 1.0, 0.0);
                A18.Name = "A18";
                
            FormulaData A19 = IF(B19 >= REF(B19, 1), 1.0, 0.0);
                A19.Name = "A19";
                
            // A20 follows the slowest filter and is drawn in the top strip of the ladder; A1
            // follows the fastest and is drawn in the lowest flag strip.
            FormulaData A20 = IF(B20 >= REF(B20, 1), 1.0, 0.0);
                A20.Name = "A20";
                
            // Total counts how many of the twenty filters are not falling on the bar, from 0 to
            // 20. For example, if A1 to A12 are 1 and A13 to A20 are 0, Total is 12. It is not
            // placed on the ladder; it drives only the bottom strip, through its change from one
            // bar to the next.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack"); 
            
            FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed"); 
            
            // The ladder is a fixed grid in its own units and does not depend on price. width sets
            // how many equal steps span lowest to highest, and the levels are then counted down
            // from highest.
            FormulaData width = 21;
                width.Name = "width";
            FormulaData lowest = 0;
                lowest.Name = "lowest";
            FormulaData highest = 42;
                highest.Name = "highest";
                
            // With highest 42, lowest 0 and width 21, BandWidth is 42 / 21 = 2. Level n is
            // therefore 42 - 2n: band1 = 40, band2 = 38, and so on down to band21 = 0 and band22 =
            // -2.
            FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";
            
            // Each level is the one above it minus BandWidth, so changing width, lowest or highest
            // moves every level together. The chain has to stay in this order because each line
            // reads the level defined just before it.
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
                
            // band21 lands exactly on lowest (0 here). band22 sits one step below it at -2, which
            // gives the ladder a 22nd boundary so the Total strip fits under the 20 flag strips.
            FormulaData band21 = band20 - BandWidth;
                band21.Name = "band21";
                
            FormulaData band22 = band21 - BandWidth;
                band22.Name = "band22";
            
            // Each flag strip uses two boundary series holding the same pair of levels, swapped by
            // the flag. For A20 the pair is band1 (40) and band2 (38). When A20 is 1, track1_AR20
            // is the upper level 40 and track2_AR20 the lower 38; when A20 is 0 they trade places.
            // The strip always spans 38 to 40; only which series is on top changes.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack"); 
                
            // UpFillRegion shades between the two A20 boundaries on bars where A20 is 1. It has
            // its own brush, separate from the fill that follows.
            FormulaData UpFillRegion = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
                UpFillRegion.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            // The second fill of each pair uses the opposite test and the other brush of that
            // pair. Because a flag is either 1 or 0, at most one fill of the pair applies on a
            // bar, and the strip's colour flips as soon as its flag flips.
            FormulaData DnFillRegion = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
                DnFillRegion.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            // The same pattern repeats one strip lower for each flag. A19 sits between band2 (38)
            // and band3 (36). In general Ak sits between band(21 - k) and band(22 - k), which
            // works out to the range 2k - 2 to 2k. The fill variables keep counting upward: track3
            // and track4 here, track5 and track6 for A18, and so on.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
                track1_AR19.Name = "track1_AR19";
                track1_AR19.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
                track2_AR19.Name = "track2_AR19";
                track2_AR19.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track3_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
                track3_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track4_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
                track4_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
                track1_AR18.Name = "track1_AR18";
                track1_AR18.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
                track2_AR18.Name = "track2_AR18";
                track2_AR18.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track5_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
                track5_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track6_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
                track6_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
                track1_AR17.Name = "track1_AR17";
                track1_AR17.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
                track2_AR17.Name = "track2_AR17";
                track2_AR17.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track7_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
                track7_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track8_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
                track8_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
                track1_AR16.Name = "track1_AR16";
                track1_AR16.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
                track2_AR16.Name = "track2_AR16";
                track2_AR16.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track9_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
                track9_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track10_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
                track10_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");
                
            FormulaData track11_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
                track11_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track12_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
                track12_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
                track1_AR14.Name = "track1_AR14";
                track1_AR14.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
                track2_AR14.Name = "track2_AR14";
                track2_AR14.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track13_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
                track13_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track14_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
                track14_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
                track1_AR13.Name = "track1_AR13";
                track1_AR13.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
                track2_AR13.Name = "track2_AR13";
                track2_AR13.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track15_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
                track15_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track16_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
                track16_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
                track1_AR12.Name = "track1_AR12";
                track1_AR12.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
                track2_AR12.Name = "track2_AR12";
                track2_AR12.SetAttrs("width2,ColorBlack");
                
            FormulaData track17_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
                track17_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track18_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
                track18_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
                track1_AR11.Name = "track1_AR11";
                track1_AR11.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
                track2_AR11.Name = "track2_AR11";
                track2_AR11.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track19_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
                track19_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            
            FormulaData track20_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
                track20_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
                
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack"); 
                
            // From A10 down to A1, the up and down fills switch to a second pair of brushes. The
            // ten faster filters in the lower half of the ladder are therefore coloured
            // differently from the ten slower ones above them.
            FormulaData track21_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
                track21_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track22_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
                track22_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
                track1_AR9.Name = "track1_AR9";
                track1_AR9.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
                track2_AR9.Name = "track2_AR9";
                track2_AR9.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track23_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
                track23_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track24_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
                track24_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
                track1_AR8.Name = "track1_AR8";
                track1_AR8.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
                track2_AR8.Name = "track2_AR8";
                track2_AR8.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track25_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
                track25_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track26_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
                track26_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
                track1_AR7.Name = "track1_AR7";
                track1_AR7.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
                track2_AR7.Name = "track2_AR7";
                track2_AR7.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track27_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
                track27_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track28_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
                track28_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
                track1_AR6.Name = "track1_AR6";
                track1_AR6.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
                track2_AR6.Name = "track2_AR6";
                track2_AR6.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track29_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
                track29_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track30_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
                track30_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track31_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
                track31_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track32_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
                track32_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
                track1_AR4.Name = "track1_AR4";
                track1_AR4.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
                track2_AR4.Name = "track2_AR4";
                track2_AR4.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track33_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
                track33_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track34_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
                track34_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
                track1_AR3.Name = "track1_AR3";
                track1_AR3.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
                track2_AR3.Name = "track2_AR3";
                track2_AR3.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track35_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
                track35_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track36_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
                track36_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
                track1_AR2.Name = "track1_AR2";
                track1_AR2.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
                track2_AR2.Name = "track2_AR2";
                track2_AR2.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track37_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
                track37_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track38_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
                track38_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            // A1, the period-4 filter, fills the lowest flag strip, from band20 (2) to band21 (0).
            // This matches the general rule: with k = 1, 2k - 2 = 0 and 2k = 2.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
                track1_AR1.Name = "track1_AR1";
                track1_AR1.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
                track2_AR1.Name = "track2_AR1";
                track2_AR1.SetAttrs("width2,ColorBlack"); 
                
            FormulaData track39_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
                track39_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            
            FormulaData track40_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
                track40_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
                
            // The bottom strip, band21 (0) to band22 (-2), follows Total's own direction rather
            // than a flag. When Total is at or above its previous value, track1_AR0 is the upper
            // level 0; otherwise it is -2, and track2_AR0 is always the other level. For example,
            // Total staying at 12 from one bar to the next counts as up here.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
                track1_AR0.Name = "track1_AR0";
                track1_AR0.SetAttrs("width2,ColorBlack"); 
            
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
                track2_AR0.Name = "track2_AR0";
                track2_AR0.SetAttrs("width2,ColorBlack"); 
            
            // BSL reduces Total's change to a sign: 1 when Total rose since the previous bar, -1
            // when it fell, and 0 when it is unchanged. For example, Total going 12, 14, 14, 11
            // gives BSL 1, 0, -1 on the last three bars. Unlike the >= test above, an unchanged
            // Total is its own case here.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
                BSL.Name = "BSL";
                
            // BullTan's fill condition is BARSSINCEWITHRESET with two events. The start event is
            // BSL becoming 1 (1 on this bar, not 1 on the previous bar), and the reset event is
            // BSL becoming -1. In the sequence BSL 0, 1, 1, -1, the start event falls on the
            // second bar and the reset event on the fourth. BullTan shades the bottom strip with
            // its own brush.
            FormulaData BullTan = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
                BullTan.SetAttrs("ExtendLR,Brush#FF00FF00");
            
            // BearTan mirrors BullTan with the two events swapped: BSL becoming -1 is the start
            // and BSL becoming 1 is the reset. Both fills shade between the same two bottom
            // boundaries, each with its own brush.
            FormulaData BearTan = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
                BearTan.SetAttrs("ExtendLR,Brush#FF800000");
               
                // SETTEXTVISIBLE is called with false on all 42 boundary series, the two for each
                // flag strip plus the two for the bottom strip. None of the fill series is passed
                // to it.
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
                
            // Only the series in this array go back in the package. The filters, flags, Total, BSL
            // and the levels reach the output only through the boundaries and fills built from
            // them. The order runs from the top strip A20 down to A1, each strip giving its two
            // boundaries and two fills. The bottom strip's two boundaries, BullTan and BearTan
            // come last, for 84 entries in all.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, UpFillRegion, DnFillRegion, track1_AR19, 
                track2_AR19, track3_AR19, track4_AR19, track1_AR18, track2_AR18, track5_AR18, track6_AR18, track1_AR17, track2_AR17, track7_AR17,
                track8_AR17, track1_AR16, track2_AR16, track9_AR16, track10_AR16, track1_AR15, track2_AR15, track11_AR15,
                track12_AR15, track1_AR14, track2_AR14, track13_AR14, track14_AR14, track1_AR13, track2_AR13, track15_AR13,
                track16_AR13, track1_AR12, track2_AR12, track17_AR12, track18_AR12, track1_AR11, track2_AR11, track19_AR11,
                track20_AR11, track1_AR10, track2_AR10, track21_AR10, track22_AR10, track1_AR9, track2_AR9, track23_AR9, track24_AR9,
                track1_AR8, track2_AR8, track25_AR8, track26_AR8, track1_AR7, track2_AR7, track27_AR7, track28_AR7, track1_AR6,
                track2_AR6, track29_AR6, track30_AR6, track1_AR5, track2_AR5, track31_AR5, track32_AR5, track1_AR4, track2_AR4,
                track33_AR4, track34_AR4, track1_AR3, track2_AR3, track35_AR3, track36_AR3, track1_AR2, track2_AR2, track37_AR2,
                track38_AR2, track1_AR1, track2_AR1, track39_AR1, track40_AR1, track1_AR0, track2_AR0, BullTan, BearTan}, "");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the fixed text Bands, which does not depend on any input or series.
        /// </summary>
        public override string LongName
        { // the long name of a formula
            get { return "Bands"; }
        }


        public override string Description
        { // a description of a formula
            get { return ""; }
        }

        
        #endregion

    }
}
