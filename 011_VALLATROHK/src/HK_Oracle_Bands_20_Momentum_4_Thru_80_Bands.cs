/*
 * Builds a chart indicator that shows, for twenty look-back lengths from 4 to 80 bars in steps of
 * 4, whether the close is at or above the close that many bars earlier. Run turns each look-back
 * into a 0/1 flag. It lays the flags out as horizontal strips of height 2 on a fixed scale from 42
 * down to -2, with the longest look-back at the top. A bottom strip instead compares the count of
 * set flags with that count one bar earlier. Each strip is drawn as two track lines plus two fills
 * whose conditions are complementary. Everything is rebuilt inside Run from the provider passed
 * in, and nothing is kept between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Momentum_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Holds no state: every series is rebuilt inside Run, so there is nothing to initialise
        /// here.
        /// </summary>
        public HK_Oracle_Bands_20_Momentum_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Builds every series by combining whole FormulaData series with operators and with REF,
        /// IF and FILLRGN, rather than looping over bars. The result is 84 plot series, four per
        /// strip, wrapped in one FormulaPackage. Intermediate series such as the momentum values,
        /// flags and Total reach the chart only through the tracks and fills built from them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, so that every series below, starting with CLOSE, is evaluated after
            // this call's provider is in place.
            DataProvider = DP;            
            {
                // Momentum over 4 bars: this bar's close minus the close 4 bars back. For example,
                // a close of 105 against 100 four bars earlier gives 5. On the first bars of a
                // look-back there is no earlier close, so what the difference holds there rests on
                // how REF handles missing history.
                FormulaData MTM1 = CLOSE - REF( CLOSE, 4);
                MTM1.Name = "MTM1";
                // Look-backs grow by 4 bars per step, and MTMn uses 4×n bars. For example, MTM2
                // looks 8 bars back, MTM13 looks 52 bars back and MTM20 looks 80 bars back.
                FormulaData MTM2 = CLOSE - REF( CLOSE, 8);
                MTM2.Name = "MTM2";
                FormulaData MTM3 = CLOSE - REF( CLOSE, 12);
                MTM3.Name = "MTM3";
                FormulaData MTM4 = CLOSE - REF( CLOSE, 16);
                MTM4.Name = "MTM4";
                FormulaData MTM5 = CLOSE - REF( CLOSE, 20);
                MTM5.Name = "MTM5";
                FormulaData MTM6 = CLOSE - REF( CLOSE, 24);
                MTM6.Name = "MTM6";
                FormulaData MTM7 = CLOSE - REF( CLOSE, 28);
                MTM7.Name = "MTM7";
                FormulaData MTM8 = CLOSE - REF( CLOSE, 32);
                MTM8.Name = "MTM8";
                FormulaData MTM9 = CLOSE - REF( CLOSE, 36);
                MTM9.Name = "MTM9";
                FormulaData MTM10 = CLOSE - REF( CLOSE, 40);
                MTM10.Name = "MTM10";
                FormulaData MTM11 = CLOSE - REF( CLOSE, 44);
                MTM11.Name = "MTM11";
                FormulaData MTM12 = CLOSE - REF( CLOSE, 48);
                MTM12.Name = "MTM12";
                FormulaData MTM13 = CLOSE - REF( CLOSE, 52);
                MTM13.Name = "MTM13";
                FormulaData MTM14 = CLOSE - REF( CLOSE, 56);
                MTM14.Name = "MTM14";
                FormulaData MTM15 = CLOSE - REF( CLOSE, 60);
                MTM15.Name = "MTM15";
                FormulaData MTM16 = CLOSE - REF( CLOSE, 64);
                MTM16.Name = "MTM16";
                FormulaData MTM17 = CLOSE - REF( CLOSE, 68);
                MTM17.Name = "MTM17";
                FormulaData MTM18 = CLOSE - REF( CLOSE, 72);
                MTM18.Name = "MTM18";
                FormulaData MTM19 = CLOSE - REF( CLOSE, 76);
                MTM19.Name = "MTM19";
                // The longest look-back, 80 bars, so the top strip needs the most history before
                // it has an earlier close to compare with.
                FormulaData MTM20 = CLOSE - REF( CLOSE, 80);
                MTM20.Name = "MTM20";
                // Turns MTM1 into a flag: 1 when the close has not fallen over the look-back,
                // otherwise 0, and zero counts as up. For example, MTM1 = 5 gives 1, MTM1 = 0
                // gives 1 and MTM1 = -0.5 gives 0. The strips and fills below test these flags
                // with == 1 and == 0, so the flags must stay exactly 0 or 1.
                FormulaData A1 = IF( ( MTM1 >= 0 ), 1, 0);
                A1.Name = "A1";
                FormulaData A2 = IF( ( MTM2 >= 0 ), 1, 0);
                A2.Name = "A2";
                FormulaData A3 = IF( ( MTM3 >= 0 ), 1, 0);
                A3.Name = "A3";
                FormulaData A4 = IF( ( MTM4 >= 0 ), 1, 0);
                A4.Name = "A4";
                FormulaData A5 = IF( ( MTM5 >= 0 ), 1, 0);
                A5.Name = "A5";
                FormulaData A6 = IF( ( MTM6 >= 0 ), 1, 0);
                A6.Name = "A6";
                FormulaData A7 = IF( ( MTM7 >= 0 ), 1, 0);
                A7.Name = "A7";
                FormulaData A8 = IF( ( MTM8 >= 0 ), 1, 0);
                A8.Name = "A8";
                FormulaData A9 = IF( ( MTM9 >= 0 ), 1, 0);
                A9.Name = "A9";
                FormulaData A10 = IF( ( MTM10 >= 0 ), 1, 0);
                A10.Name = "A10";
                FormulaData A11 = IF( ( MTM11 >= 0 ), 1, 0);
                A11.Name = "A11";
                FormulaData A12 = IF( ( MTM12 >= 0 ), 1, 0);
                A12.Name = "A12";
                FormulaData A13 = IF( ( MTM13 >= 0 ), 1, 0);
                A13.Name = "A13";
                FormulaData A14 = IF( ( MTM14 >= 0 ), 1, 0);
                A14.Name = "A14";
                FormulaData A15 = IF( ( MTM15 >= 0 ), 1, 0);
                A15.Name = "A15";
                FormulaData A16 = IF( ( MTM16 >= 0 ), 1, 0);
                A16.Name = "A16";
                FormulaData A17 = IF( ( MTM17 >= 0 ), 1, 0);
                A17.Name = "A17";
                FormulaData A18 = IF( ( MTM18 >= 0 ), 1, 0);
                A18.Name = "A18";
                FormulaData A19 = IF( ( MTM19 >= 0 ), 1, 0);
                A19.Name = "A19";
                // Flag for the 80-bar look-back. It drives the top strip, so the strips read from
                // the longest look-back at the top to the shortest at the bottom.
                FormulaData A20 = IF( ( MTM20 >= 0 ), 1, 0);
                A20.Name = "A20";
                // Counts how many of the twenty look-backs are non-negative, so Total runs from 0
                // to 20. For example, A1..A15 at 1 and A16..A20 at 0 give 15. Only its bar-to-bar
                // change feeds the bottom strip.
                FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
                FormulaData TotalA = MA( Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
                // The layout constants do not depend on price, so every strip sits at the same
                // height on every bar. The scale between lowest and highest is split into 21
                // strips.
                FormulaData width = 21;
                width.Name = "width";
                // The twenty flag strips end exactly on this level, because band21 works out equal
                // to it.
                FormulaData lowest = 0;
                lowest.Name = "lowest";
                // highest is twice width, which is what makes BandWidth come out as exactly 2.
                FormulaData highest = 42;
                highest.Name = "highest";
                // (42 - 0) / 21 = 2, the height of one strip. Changing highest, lowest or width
                // moves every band level below, and width must stay non-zero for the division.
                FormulaData BandWidth = ( highest - lowest) / width;
                BandWidth.Name = "BandWidth";
                // Band levels step down from highest by BandWidth: band1 = 40, band2 = 38, and in
                // general bandN = 42 - 2N. Traced to the end, band21 = 0 and band22 = -2.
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
                // The only level below lowest. It is used solely by the bottom strip, which gets
                // its own room under the twenty flag strips.
                FormulaData band22 = band21 - BandWidth;
                band22.Name = "band22";
                // Top strip, for the 80-bar flag A20, spanning band1 to band2 (40 to 38). When A20
                // is 1, track1 takes the upper level 40 and track2 the lower level 38. When A20 is
                // 0 they swap, so track1 is 38 and track2 is 40. Either way, the pair bounds the
                // same 2-unit strip and only their order follows the flag.
                FormulaData track1_AR20 = IF( A20 == 1, band1, band2);
                track1_AR20.Name = "track1_AR20";
                // Every track line gets the same width and colour attributes, so strip borders
                // look alike whatever the flag.
                track1_AR20.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR20 = IF( A20 == 1, band2, band1);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");
                // Fills between the two tracks on bars where A20 is 1, while Bear20 fills the same
                // span on bars where it is 0. Because the flag is always 0 or 1, each bar of the
                // strip meets the condition of one of the two fills. ExtendLR goes with every fill
                // in the file.
                FormulaData Bull20 = FILLRGN( A20 == 1, track1_AR20, track2_AR20);
                Bull20.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear20 = FILLRGN( A20 == 0, track1_AR20, track2_AR20);
                Bear20.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Strip for the 76-bar flag, one band lower at band2 to band3 (38 to 36). Its
                // tracks and fills repeat the A20 pattern, and each following block moves down one
                // more band.
                FormulaData track1_AR19 = IF( A19 == 1, band2, band3);
                track1_AR19.Name = "track1_AR19";
                track1_AR19.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR19 = IF( A19 == 1, band3, band2);
                track2_AR19.Name = "track2_AR19";
                track2_AR19.SetAttrs("width2,ColorBlack");
                FormulaData Bull19 = FILLRGN( A19 == 1, track1_AR19, track2_AR19);
                Bull19.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear19 = FILLRGN( A19 == 0, track1_AR19, track2_AR19);
                Bear19.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Strip for the 72-bar flag, band3 to band4 (36 to 34). The row number and the
                // band index always add up to 21 for the upper level, which keeps the strips from
                // overlapping.
                FormulaData track1_AR18 = IF( A18 == 1, band3, band4);
                track1_AR18.Name = "track1_AR18";
                track1_AR18.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR18 = IF( A18 == 1, band4, band3);
                track2_AR18.Name = "track2_AR18";
                track2_AR18.SetAttrs("width2,ColorBlack");
                FormulaData Bull18 = FILLRGN( A18 == 1, track1_AR18, track2_AR18);
                Bull18.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear18 = FILLRGN( A18 == 0, track1_AR18, track2_AR18);
                Bear18.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR17 = IF( A17 == 1, band4, band5);
                track1_AR17.Name = "track1_AR17";
                track1_AR17.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR17 = IF( A17 == 1, band5, band4);
                track2_AR17.Name = "track2_AR17";
                track2_AR17.SetAttrs("width2,ColorBlack");
                FormulaData Bull17 = FILLRGN( A17 == 1, track1_AR17, track2_AR17);
                Bull17.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear17 = FILLRGN( A17 == 0, track1_AR17, track2_AR17);
                Bear17.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR16 = IF( A16 == 1, band5, band6);
                track1_AR16.Name = "track1_AR16";
                track1_AR16.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR16 = IF( A16 == 1, band6, band5);
                track2_AR16.Name = "track2_AR16";
                track2_AR16.SetAttrs("width2,ColorBlack");
                FormulaData Bull16 = FILLRGN( A16 == 1, track1_AR16, track2_AR16);
                Bull16.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear16 = FILLRGN( A16 == 0, track1_AR16, track2_AR16);
                Bear16.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR15 = IF( A15 == 1, band6, band7);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR15 = IF( A15 == 1, band7, band6);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");
                FormulaData Bull15 = FILLRGN( A15 == 1, track1_AR15, track2_AR15);
                Bull15.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear15 = FILLRGN( A15 == 0, track1_AR15, track2_AR15);
                Bear15.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR14 = IF( A14 == 1, band7, band8);
                track1_AR14.Name = "track1_AR14";
                track1_AR14.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR14 = IF( A14 == 1, band8, band7);
                track2_AR14.Name = "track2_AR14";
                track2_AR14.SetAttrs("width2,ColorBlack");
                FormulaData Bull14 = FILLRGN( A14 == 1, track1_AR14, track2_AR14);
                Bull14.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear14 = FILLRGN( A14 == 0, track1_AR14, track2_AR14);
                Bear14.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR13 = IF( A13 == 1, band8, band9);
                track1_AR13.Name = "track1_AR13";
                track1_AR13.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR13 = IF( A13 == 1, band9, band8);
                track2_AR13.Name = "track2_AR13";
                track2_AR13.SetAttrs("width2,ColorBlack");
                FormulaData Bull13 = FILLRGN( A13 == 1, track1_AR13, track2_AR13);
                Bull13.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear13 = FILLRGN( A13 == 0, track1_AR13, track2_AR13);
                Bear13.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Strip for the 48-bar flag, band9 to band10 (24 to 22).
                FormulaData track1_AR12 = IF( A12 == 1, band9, band10);
                track1_AR12.Name = "track1_AR12";
                track1_AR12.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR12 = IF( A12 == 1, band10, band9);
                track2_AR12.Name = "track2_AR12";
                track2_AR12.SetAttrs("width2,ColorBlack");
                FormulaData Bull12 = FILLRGN( A12 == 1, track1_AR12, track2_AR12);
                Bull12.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear12 = FILLRGN( A12 == 0, track1_AR12, track2_AR12);
                Bear12.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Strip for the 44-bar flag, band10 to band11 (22 to 20). It is the last strip
                // that uses the first pair of bull and bear brushes.
                FormulaData track1_AR11 = IF( A11 == 1, band10, band11);
                track1_AR11.Name = "track1_AR11";
                track1_AR11.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR11 = IF( A11 == 1, band11, band10);
                track2_AR11.Name = "track2_AR11";
                track2_AR11.SetAttrs("width2,ColorBlack");
                FormulaData Bull11 = FILLRGN( A11 == 1, track1_AR11, track2_AR11);
                Bull11.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData Bear11 = FILLRGN( A11 == 0, track1_AR11, track2_AR11);
                Bear11.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Strip for the 40-bar flag, band11 to band12 (20 to 18). It is the first strip of
                // the lower half of the scale.
                FormulaData track1_AR10 = IF( A10 == 1, band11, band12);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR10 = IF( A10 == 1, band12, band11);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");
                // From A10 down, the bull and bear fills use a second pair of brushes. This
                // colours the strips for look-backs of 40 bars or less apart from the 44-to-80-bar
                // strips above them.
                FormulaData Bull10 = FILLRGN( A10 == 1, track1_AR10, track2_AR10);
                Bull10.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear10 = FILLRGN( A10 == 0, track1_AR10, track2_AR10);
                Bear10.SetAttrs("ExtendLR,Brush#FFFF00FF");
                // Strip for the 36-bar flag, band12 to band13 (18 to 16).
                FormulaData track1_AR9 = IF( A9 == 1, band12, band13);
                track1_AR9.Name = "track1_AR9";
                track1_AR9.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR9 = IF( A9 == 1, band13, band12);
                track2_AR9.Name = "track2_AR9";
                track2_AR9.SetAttrs("width2,ColorBlack");
                FormulaData Bull9 = FILLRGN( A9 == 1, track1_AR9, track2_AR9);
                Bull9.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear9 = FILLRGN( A9 == 0, track1_AR9, track2_AR9);
                Bear9.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR8 = IF( A8 == 1, band13, band14);
                track1_AR8.Name = "track1_AR8";
                track1_AR8.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR8 = IF( A8 == 1, band14, band13);
                track2_AR8.Name = "track2_AR8";
                track2_AR8.SetAttrs("width2,ColorBlack");
                FormulaData Bull8 = FILLRGN( A8 == 1, track1_AR8, track2_AR8);
                Bull8.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear8 = FILLRGN( A8 == 0, track1_AR8, track2_AR8);
                Bear8.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR7 = IF( A7 == 1, band14, band15);
                track1_AR7.Name = "track1_AR7";
                track1_AR7.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR7 = IF( A7 == 1, band15, band14);
                track2_AR7.Name = "track2_AR7";
                track2_AR7.SetAttrs("width2,ColorBlack");
                FormulaData Bull7 = FILLRGN( A7 == 1, track1_AR7, track2_AR7);
                Bull7.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear7 = FILLRGN( A7 == 0, track1_AR7, track2_AR7);
                Bear7.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR6 = IF( A6 == 1, band15, band16);
                track1_AR6.Name = "track1_AR6";
                track1_AR6.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR6 = IF( A6 == 1, band16, band15);
                track2_AR6.Name = "track2_AR6";
                track2_AR6.SetAttrs("width2,ColorBlack");
                FormulaData Bull6 = FILLRGN( A6 == 1, track1_AR6, track2_AR6);
                Bull6.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear6 = FILLRGN( A6 == 0, track1_AR6, track2_AR6);
                Bear6.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR5 = IF( A5 == 1, band16, band17);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR5 = IF( A5 == 1, band17, band16);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");
                FormulaData Bull5 = FILLRGN( A5 == 1, track1_AR5, track2_AR5);
                Bull5.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear5 = FILLRGN( A5 == 0, track1_AR5, track2_AR5);
                Bear5.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR4 = IF( A4 == 1, band17, band18);
                track1_AR4.Name = "track1_AR4";
                track1_AR4.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR4 = IF( A4 == 1, band18, band17);
                track2_AR4.Name = "track2_AR4";
                track2_AR4.SetAttrs("width2,ColorBlack");
                FormulaData Bull4 = FILLRGN( A4 == 1, track1_AR4, track2_AR4);
                Bull4.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear4 = FILLRGN( A4 == 0, track1_AR4, track2_AR4);
                Bear4.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR3 = IF( A3 == 1, band18, band19);
                track1_AR3.Name = "track1_AR3";
                track1_AR3.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR3 = IF( A3 == 1, band19, band18);
                track2_AR3.Name = "track2_AR3";
                track2_AR3.SetAttrs("width2,ColorBlack");
                FormulaData Bull3 = FILLRGN( A3 == 1, track1_AR3, track2_AR3);
                Bull3.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear3 = FILLRGN( A3 == 0, track1_AR3, track2_AR3);
                Bear3.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR2 = IF( A2 == 1, band19, band20);
                track1_AR2.Name = "track1_AR2";
                track1_AR2.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR2 = IF( A2 == 1, band20, band19);
                track2_AR2.Name = "track2_AR2";
                track2_AR2.SetAttrs("width2,ColorBlack");
                FormulaData Bull2 = FILLRGN( A2 == 1, track1_AR2, track2_AR2);
                Bull2.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear2 = FILLRGN( A2 == 0, track1_AR2, track2_AR2);
                Bear2.SetAttrs("ExtendLR,Brush#FFFF00FF");
                // Bottom flag strip, for the 4-bar look-back A1, spanning band20 to band21 (2 to
                // 0), so it ends exactly at lowest.
                FormulaData track1_AR1 = IF( A1 == 1, band20, band21);
                track1_AR1.Name = "track1_AR1";
                track1_AR1.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR1 = IF( A1 == 1, band21, band20);
                track2_AR1.Name = "track2_AR1";
                track2_AR1.SetAttrs("width2,ColorBlack");
                FormulaData Bull1 = FILLRGN( A1 == 1, track1_AR1, track2_AR1);
                Bull1.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData Bear1 = FILLRGN( A1 == 0, track1_AR1, track2_AR1);
                Bear1.SetAttrs("ExtendLR,Brush#FFFF00FF");
                // Bottom strip, band21 to band22 (0 to -2). It tests Total against its own value
                // one bar earlier instead of a flag. For example, Total going from 12 to 12 or
                // from 12 to 14 counts as up, and 12 to 11 counts as down. Ties count as up, in
                // line with the >= used for the momentum flags.
                FormulaData track1_AR0 = IF( Total >= REF(Total, 1), band21, band22);
                track1_AR0.Name = "track1_AR0";
                track1_AR0.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR0 = IF( Total >= REF(Total, 1), band22, band21);
                track2_AR0.Name = "track2_AR0";
                track2_AR0.SetAttrs("width2,ColorBlack");
                // The conditions Total >= REF(Total, 1) and Total < REF(Total, 1) are
                // complementary. This strip has its own brush pair, set apart from both flag
                // groups. On the first bar there is no earlier Total, so which fill applies there
                // rests on what REF returns.
                FormulaData Bull0 = FILLRGN( Total >= REF(Total, 1), track1_AR0, track2_AR0);
                Bull0.SetAttrs("ExtendLR,Brush#FF00FF00");
                FormulaData Bear0 = FILLRGN( Total < REF(Total, 1), track1_AR0, track2_AR0);
                Bear0.SetAttrs("ExtendLR,Brush#FF800000");
                // Turns text visibility off for all 42 track series, both tracks of every strip
                // from AR1 to AR20 and then AR0. The values of those tracks are only band levels,
                // which say nothing beyond which strip a line belongs to.
                SETTEXTVISIBLE( track1_AR1, false);
                SETTEXTVISIBLE( track2_AR1, false);
                SETTEXTVISIBLE( track1_AR2, false);
                SETTEXTVISIBLE( track2_AR2, false);
                SETTEXTVISIBLE( track1_AR3, false);
                SETTEXTVISIBLE( track2_AR3, false);
                SETTEXTVISIBLE( track1_AR4, false);
                SETTEXTVISIBLE( track2_AR4, false);
                SETTEXTVISIBLE( track1_AR5, false);
                SETTEXTVISIBLE( track2_AR5, false);
                SETTEXTVISIBLE( track1_AR6, false);
                SETTEXTVISIBLE( track2_AR6, false);
                SETTEXTVISIBLE( track1_AR7, false);
                SETTEXTVISIBLE( track2_AR7, false);
                SETTEXTVISIBLE( track1_AR8, false);
                SETTEXTVISIBLE( track2_AR8, false);
                SETTEXTVISIBLE( track1_AR9, false);
                SETTEXTVISIBLE( track2_AR9, false);
                SETTEXTVISIBLE( track1_AR10, false);
                SETTEXTVISIBLE( track2_AR10, false);
                SETTEXTVISIBLE( track1_AR11, false);
                SETTEXTVISIBLE( track2_AR11, false);
                SETTEXTVISIBLE( track1_AR12, false);
                SETTEXTVISIBLE( track2_AR12, false);
                SETTEXTVISIBLE( track1_AR13, false);
                SETTEXTVISIBLE( track2_AR13, false);
                SETTEXTVISIBLE( track1_AR14, false);
                SETTEXTVISIBLE( track2_AR14, false);
                SETTEXTVISIBLE( track1_AR15, false);
                SETTEXTVISIBLE( track2_AR15, false);
                SETTEXTVISIBLE( track1_AR16, false);
                SETTEXTVISIBLE( track2_AR16, false);
                SETTEXTVISIBLE( track1_AR17, false);
                SETTEXTVISIBLE( track2_AR17, false);
                SETTEXTVISIBLE( track1_AR18, false);
                SETTEXTVISIBLE( track2_AR18, false);
                SETTEXTVISIBLE( track1_AR19, false);
                SETTEXTVISIBLE( track2_AR19, false);
                SETTEXTVISIBLE( track1_AR20, false);
                SETTEXTVISIBLE( track2_AR20, false);
                SETTEXTVISIBLE( track1_AR0, false);
                SETTEXTVISIBLE( track2_AR0, false);

                // Returns 84 series, four per strip in the order track1, track2, Bull, Bear,
                // running from the top strip AR20 down to AR0. Each strip's tracks are listed just
                // before the fills drawn between them.
                return new FormulaPackage(new FormulaData[]
                {
                    track1_AR20,
                    track2_AR20,
                    Bull20,
                    Bear20,
                    track1_AR19,
                    track2_AR19,
                    Bull19,
                    Bear19,
                    track1_AR18,
                    track2_AR18,
                    Bull18,
                    Bear18,
                    track1_AR17,
                    track2_AR17,
                    Bull17,
                    Bear17,
                    track1_AR16,
                    track2_AR16,
                    Bull16,
                    Bear16,
                    track1_AR15,
                    track2_AR15,
                    Bull15,
                    Bear15,
                    track1_AR14,
                    track2_AR14,
                    Bull14,
                    Bear14,
                    track1_AR13,
                    track2_AR13,
                    Bull13,
                    Bear13,
                    track1_AR12,
                    track2_AR12,
                    Bull12,
                    Bear12,
                    track1_AR11,
                    track2_AR11,
                    Bull11,
                    Bear11,
                    track1_AR10,
                    track2_AR10,
                    Bull10,
                    Bear10,
                    track1_AR9,
                    track2_AR9,
                    Bull9,
                    Bear9,
                    track1_AR8,
                    track2_AR8,
                    Bull8,
                    Bear8,
                    track1_AR7,
                    track2_AR7,
                    Bull7,
                    Bear7,
                    track1_AR6,
                    track2_AR6,
                    Bull6,
                    Bear6,
                    track1_AR5,
                    track2_AR5,
                    Bull5,
                    Bear5,
                    track1_AR4,
                    track2_AR4,
                    Bull4,
                    Bear4,
                    track1_AR3,
                    track2_AR3,
                    Bull3,
                    Bear3,
                    track1_AR2,
                    track2_AR2,
                    Bull2,
                    Bear2,
                    track1_AR1,
                    track2_AR1,
                    Bull1,
                    Bear1,
                    track1_AR0,
                    track2_AR0,
                    Bull0,
                    Bear0
                }, "");
            }
        }

        /// <summary>
        /// A fixed name that stays the same whatever data Run sees. It carries neither the 4-to-80
        /// look-back range nor the strip count.
        /// </summary>
        public override string LongName => @"Bands";

        public override string Description => @"";
    }
}
