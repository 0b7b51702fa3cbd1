/*
 * Builds a chart indicator that turns a volume-weighted price-change series into twenty on/off
 * flags, one per smoothing period, and draws each flag as a coloured horizontal strip. The raw
 * series A scales each bar's close-to-close change by the two-bar high–low range and by the mean
 * of the last two volumes. Each flag is 1 when an EMA of A is at or above zero, with periods from
 * 5 to 100 in steps of 5. The strips sit on a fixed scale from 42 down to -2, with the longest
 * period at the top. A bottom strip shows whether the count of set flags rose or fell against the
 * previous bar. Run stores the data provider, builds every series from it in order, and returns
 * only the track lines and fills in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Weltara_5_Thru_100_Bands : FormulaBase
    {
        public override string LongName => "Bands";
        public override string Description => "";
        public HK_Oracle_Bands_20_Weltara_5_Thru_100_Bands() { }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any series is built, because the H, L, C and
            // V series used below are all taken after this point.
            this.DataProvider = DP;
            // Divides the one-bar close change by the high–low range over the last two bars, then
            // multiplies by the average of this bar's and the previous bar's volume. A zero range
            // yields 0 instead of dividing by zero. Example: highest high 12, lowest low 10, close
            // 11 after 10, volumes 1000 and 3000 give (1/2)*2000 = 1000. The sign of A follows the
            // close change, because the range and volume factors are not negative for ordinary
            // bars.
            var A = IF((HHV(H,2.0)-LLV(L,2.0))==0, 0, (((C-REF(C,1.0))/(HHV(H,2.0)-LLV(L,2.0)))*((V+REF(V,1.0))/2.0)));
            A.Name = "A";
            // Each flag An is 1 when the EMA of A over 5*n bars is zero or above, and 0 otherwise,
            // so every flag holds only 0 or 1. A1 uses the shortest period (5) and A20 the longest
            // (100). A value of exactly zero counts as set.
            var A1 = IF(EMA(A,5.0)>=0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(EMA(A,10.0)>=0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(EMA(A,15.0)>=0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(EMA(A,20.0)>=0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(EMA(A,25.0)>=0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(EMA(A,30.0)>=0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(EMA(A,35.0)>=0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(EMA(A,40.0)>=0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(EMA(A,45.0)>=0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(EMA(A,50.0)>=0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(EMA(A,55.0)>=0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(EMA(A,60.0)>=0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(EMA(A,65.0)>=0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(EMA(A,70.0)>=0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(EMA(A,75.0)>=0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(EMA(A,80.0)>=0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(EMA(A,85.0)>=0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(EMA(A,90.0)>=0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(EMA(A,95.0)>=0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(EMA(A,100.0)>=0, 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty EMAs are at or above zero, so Total runs from 0 to 20.
            // For example, 13 set flags give 13. Only its bar-to-bar change is used below, to
            // drive the bottom strip.
            var Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total,5.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The vertical layout is fixed: the scale runs from lowest (0) to highest (42) in
            // width (21) steps, so BandWidth is (42-0)/21 = 2.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            var BandWidth = ((highest-lowest)/width);
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the last, so band k = 42 - 2k: band1 is 40,
            // band20 is 2, band21 is 0 and band22 is -2. band21 lands exactly on lowest only while
            // the number of steps down to it equals width. Changing width without adding or
            // removing bands moves the bottom of the stack off zero.
            var band1 = highest-BandWidth;
            band1.Name = "band1";
            var band2 = band1-BandWidth;
            band2.Name = "band2";
            var band3 = band2-BandWidth;
            band3.Name = "band3";
            var band4 = band3-BandWidth;
            band4.Name = "band4";
            var band5 = band4-BandWidth;
            band5.Name = "band5";
            var band6 = band5-BandWidth;
            band6.Name = "band6";
            var band7 = band6-BandWidth;
            band7.Name = "band7";
            var band8 = band7-BandWidth;
            band8.Name = "band8";
            var band9 = band8-BandWidth;
            band9.Name = "band9";
            var band10 = band9-BandWidth;
            band10.Name = "band10";
            var band11 = band10-BandWidth;
            band11.Name = "band11";
            var band12 = band11-BandWidth;
            band12.Name = "band12";
            var band13 = band12-BandWidth;
            band13.Name = "band13";
            var band14 = band13-BandWidth;
            band14.Name = "band14";
            var band15 = band14-BandWidth;
            band15.Name = "band15";
            var band16 = band15-BandWidth;
            band16.Name = "band16";
            var band17 = band16-BandWidth;
            band17.Name = "band17";
            var band18 = band17-BandWidth;
            band18.Name = "band18";
            var band19 = band18-BandWidth;
            band19.Name = "band19";
            var band20 = band19-BandWidth;
            band20.Name = "band20";
            var band21 = band20-BandWidth;
            band21.Name = "band21";
            var band22 = band21-BandWidth;
            band22.Name = "band22";
            // The top strip, between band1 (40) and band2 (38), belongs to A20, the 100-bar EMA.
            // Both tracks always cover the same two levels. The flag only decides which of the two
            // levels track1 takes and which track2 takes, so the pair swaps order when A20
            // changes.
            var track1_AR20 = IF(A20==1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20==1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of tracks. Because A20
            // is only 0 or 1, each bar of the strip is filled by exactly one of the two brushes.
            var AR20Blue = FILLRGN(A20==1, track1_AR20, track2_AR20);
            AR20Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR20Red = FILLRGN(A20==0, track1_AR20, track2_AR20);
            AR20Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A19 (95-bar EMA) gets the strip from band2 (38) to band3 (36). Each following block
            // moves one band lower as the period drops by 5.
            var track1_AR19 = IF(A19==1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF(A19==1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var AR19Blue = FILLRGN(A19==1, track1_AR19, track2_AR19);
            AR19Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR19Red = FILLRGN(A19==0, track1_AR19, track2_AR19);
            AR19Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A18 (90-bar EMA) covers 36 to 34, using the same swap-and-fill pattern as the blocks
            // above.
            var track1_AR18 = IF(A18==1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(A18==1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var AR18Blue = FILLRGN(A18==1, track1_AR18, track2_AR18);
            AR18Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR18Red = FILLRGN(A18==0, track1_AR18, track2_AR18);
            AR18Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A17 (85-bar EMA) covers 34 to 32.
            var track1_AR17 = IF(A17==1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(A17==1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var AR17Blue = FILLRGN(A17==1, track1_AR17, track2_AR17);
            AR17Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR17Red = FILLRGN(A17==0, track1_AR17, track2_AR17);
            AR17Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A16 (80-bar EMA) covers 32 to 30.
            var track1_AR16 = IF(A16==1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(A16==1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var AR16Blue = FILLRGN(A16==1, track1_AR16, track2_AR16);
            AR16Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR16Red = FILLRGN(A16==0, track1_AR16, track2_AR16);
            AR16Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A15 (75-bar EMA) covers 30 to 28.
            var track1_AR15 = IF(A15==1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15==1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15Blue = FILLRGN(A15==1, track1_AR15, track2_AR15);
            AR15Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR15Red = FILLRGN(A15==0, track1_AR15, track2_AR15);
            AR15Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A14 (70-bar EMA) covers 28 to 26.
            var track1_AR14 = IF(A14==1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(A14==1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var AR14Blue = FILLRGN(A14==1, track1_AR14, track2_AR14);
            AR14Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR14Red = FILLRGN(A14==0, track1_AR14, track2_AR14);
            AR14Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A13 (65-bar EMA) covers 26 to 24.
            var track1_AR13 = IF(A13==1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(A13==1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var AR13Blue = FILLRGN(A13==1, track1_AR13, track2_AR13);
            AR13Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR13Red = FILLRGN(A13==0, track1_AR13, track2_AR13);
            AR13Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A12 (60-bar EMA) covers 24 to 22.
            var track1_AR12 = IF(A12==1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(A12==1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var AR12Blue = FILLRGN(A12==1, track1_AR12, track2_AR12);
            AR12Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR12Red = FILLRGN(A12==0, track1_AR12, track2_AR12);
            AR12Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A11 (55-bar EMA) covers 22 to 20. It is the last strip to use the first pair of
            // brushes.
            var track1_AR11 = IF(A11==1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(A11==1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var AR11Blue = FILLRGN(A11==1, track1_AR11, track2_AR11);
            AR11Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            var AR11Red = FILLRGN(A11==0, track1_AR11, track2_AR11);
            AR11Red.SetAttrs("ExtendLR,Brush#FFFF0000");
            // A10 (50-bar EMA) covers 20 to 18. From this strip down to A1, the set and clear
            // states use a second pair of brushes. This splits the stack into an upper half for
            // periods 55–100 and a lower half for periods 5–50.
            var track1_AR10 = IF(A10==1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10==1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10Cyan = FILLRGN(A10==1, track1_AR10, track2_AR10);
            AR10Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR10Mag = FILLRGN(A10==0, track1_AR10, track2_AR10);
            AR10Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A9 (45-bar EMA) covers 18 to 16.
            var track1_AR9 = IF(A9==1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(A9==1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var AR9Cyan = FILLRGN(A9==1, track1_AR9, track2_AR9);
            AR9Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR9Mag = FILLRGN(A9==0, track1_AR9, track2_AR9);
            AR9Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A8 (40-bar EMA) covers 16 to 14.
            var track1_AR8 = IF(A8==1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8==1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var AR8Cyan = FILLRGN(A8==1, track1_AR8, track2_AR8);
            AR8Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR8Mag = FILLRGN(A8==0, track1_AR8, track2_AR8);
            AR8Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A7 (35-bar EMA) covers 14 to 12.
            var track1_AR7 = IF(A7==1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(A7==1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var AR7Cyan = FILLRGN(A7==1, track1_AR7, track2_AR7);
            AR7Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR7Mag = FILLRGN(A7==0, track1_AR7, track2_AR7);
            AR7Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A6 (30-bar EMA) covers 12 to 10.
            var track1_AR6 = IF(A6==1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(A6==1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var AR6Cyan = FILLRGN(A6==1, track1_AR6, track2_AR6);
            AR6Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR6Mag = FILLRGN(A6==0, track1_AR6, track2_AR6);
            AR6Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A5 (25-bar EMA) covers 10 to 8.
            var track1_AR5 = IF(A5==1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5==1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5Cyan = FILLRGN(A5==1, track1_AR5, track2_AR5);
            AR5Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR5Mag = FILLRGN(A5==0, track1_AR5, track2_AR5);
            AR5Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A4 (20-bar EMA) covers 8 to 6.
            var track1_AR4 = IF(A4==1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(A4==1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var AR4Cyan = FILLRGN(A4==1, track1_AR4, track2_AR4);
            AR4Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR4Mag = FILLRGN(A4==0, track1_AR4, track2_AR4);
            AR4Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A3 (15-bar EMA) covers 6 to 4.
            var track1_AR3 = IF(A3==1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3==1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var AR3Cyan = FILLRGN(A3==1, track1_AR3, track2_AR3);
            AR3Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR3Mag = FILLRGN(A3==0, track1_AR3, track2_AR3);
            AR3Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A2 (10-bar EMA) covers 4 to 2.
            var track1_AR2 = IF(A2==1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(A2==1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var AR2Cyan = FILLRGN(A2==1, track1_AR2, track2_AR2);
            AR2Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR2Mag = FILLRGN(A2==0, track1_AR2, track2_AR2);
            AR2Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1 (5-bar EMA) covers the lowest flag strip, from band20 (2) to band21 (0).
            var track1_AR1 = IF(A1==1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(A1==1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            var AR1Cyan = FILLRGN(A1==1, track1_AR1, track2_AR1);
            AR1Cyan.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var AR1Mag = FILLRGN(A1==0, track1_AR1, track2_AR1);
            AR1Mag.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The extra strip below zero, from band21 (0) to band22 (-2), is driven by Total
            // against its value one bar earlier. An unchanged count is treated the same as a rise.
            // For example, 12 after 12 takes the first branch, while 11 after 12 takes the second.
            var track1_AR0 = IF(Total>=(REF(Total,1.0)), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF(Total>=(REF(Total,1.0)), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The conditions >= and < on the same comparison are complementary, so each bar of
            // this strip gets one of the two fills. The 1.00 offset is the same one-bar lag as the
            // 1.0 used for the tracks.
            var AR0Green = FILLRGN(Total>=(REF(Total,1.00)), track1_AR0, track2_AR0);
            AR0Green.SetAttrs("ExtendLR,Brush#FF00FF00");
            var AR0Maroon = FILLRGN(Total<(REF(Total,1.0)), track1_AR0, track2_AR0);
            AR0Maroon.SetAttrs("ExtendLR,Brush#FF800000");
            // Turns off the text display for both tracks of every strip, including the bottom one,
            // so only the coloured strips and their lines stand out.
            SETTEXTVISIBLE(track1_AR1,false);
            SETTEXTVISIBLE(track2_AR1,false);
            SETTEXTVISIBLE(track1_AR2,false);
            SETTEXTVISIBLE(track2_AR2,false);
            SETTEXTVISIBLE(track1_AR3,false);
            SETTEXTVISIBLE(track2_AR3,false);
            SETTEXTVISIBLE(track1_AR4,false);
            SETTEXTVISIBLE(track2_AR4,false);
            SETTEXTVISIBLE(track1_AR5,false);
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR6,false);
            SETTEXTVISIBLE(track2_AR6,false);
            SETTEXTVISIBLE(track1_AR7,false);
            SETTEXTVISIBLE(track2_AR7,false);
            SETTEXTVISIBLE(track1_AR8,false);
            SETTEXTVISIBLE(track2_AR8,false);
            SETTEXTVISIBLE(track1_AR9,false);
            SETTEXTVISIBLE(track2_AR9,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR11,false);
            SETTEXTVISIBLE(track2_AR11,false);
            SETTEXTVISIBLE(track1_AR12,false);
            SETTEXTVISIBLE(track2_AR12,false);
            SETTEXTVISIBLE(track1_AR13,false);
            SETTEXTVISIBLE(track2_AR13,false);
            SETTEXTVISIBLE(track1_AR14,false);
            SETTEXTVISIBLE(track2_AR14,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR16,false);
            SETTEXTVISIBLE(track2_AR16,false);
            SETTEXTVISIBLE(track1_AR17,false);
            SETTEXTVISIBLE(track2_AR17,false);
            SETTEXTVISIBLE(track1_AR18,false);
            SETTEXTVISIBLE(track2_AR18,false);
            SETTEXTVISIBLE(track1_AR19,false);
            SETTEXTVISIBLE(track2_AR19,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR0,false);
            SETTEXTVISIBLE(track2_AR0,false);
            // The package holds, for each strip from A20 down to the Total strip, its two tracks
            // followed by its set fill and its clear fill. The intermediate series A, A1–A20,
            // Total and the bands only feed these outputs and are not returned themselves.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20,
                track2_AR20,
                AR20Blue,
                AR20Red,
                track1_AR19,
                track2_AR19,
                AR19Blue,
                AR19Red,
                track1_AR18,
                track2_AR18,
                AR18Blue,
                AR18Red,
                track1_AR17,
                track2_AR17,
                AR17Blue,
                AR17Red,
                track1_AR16,
                track2_AR16,
                AR16Blue,
                AR16Red,
                track1_AR15,
                track2_AR15,
                AR15Blue,
                AR15Red,
                track1_AR14,
                track2_AR14,
                AR14Blue,
                AR14Red,
                track1_AR13,
                track2_AR13,
                AR13Blue,
                AR13Red,
                track1_AR12,
                track2_AR12,
                AR12Blue,
                AR12Red,
                track1_AR11,
                track2_AR11,
                AR11Blue,
                AR11Red,
                track1_AR10,
                track2_AR10,
                AR10Cyan,
                AR10Mag,
                track1_AR9,
                track2_AR9,
                AR9Cyan,
                AR9Mag,
                track1_AR8,
                track2_AR8,
                AR8Cyan,
                AR8Mag,
                track1_AR7,
                track2_AR7,
                AR7Cyan,
                AR7Mag,
                track1_AR6,
                track2_AR6,
                AR6Cyan,
                AR6Mag,
                track1_AR5,
                track2_AR5,
                AR5Cyan,
                AR5Mag,
                track1_AR4,
                track2_AR4,
                AR4Cyan,
                AR4Mag,
                track1_AR3,
                track2_AR3,
                AR3Cyan,
                AR3Mag,
                track1_AR2,
                track2_AR2,
                AR2Cyan,
                AR2Mag,
                track1_AR1,
                track2_AR1,
                AR1Cyan,
                AR1Mag,
                track1_AR0,
                track2_AR0,
                AR0Green,
                AR0Maroon
            }, "");
        }
    }
}
