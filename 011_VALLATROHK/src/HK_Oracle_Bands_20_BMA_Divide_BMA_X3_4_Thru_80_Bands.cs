/*
 * Draws a stack of two-state strips showing whether fast filters of the bar midpoint sit above
 * slow ones. Run smooths (OPEN+CLOSE)/2 with 34 two-pole Butterworth filters and turns 20
 * fast/slow pairs into 0/1 flags. In every pair the slow period is three times the fast one, and
 * the flags are summed into Total. Each flag, and then Total's bar-to-bar direction, gets a fixed
 * horizontal strip two units tall on a scale from 40 down to -2. Each strip is filled with one of
 * two brushes by its state, and only the strip lines and fills are returned.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static System.Linq.Enumerable;


using System.Windows;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X3_4_Thru_80_Bands : FormulaBase
    {
 
        /// <summary>
        /// Builds every series in one straight pass, with no loops and no state kept between calls.
        /// Each FormulaData is a whole bar series, so arithmetic, comparisons and IF below work bar
        /// by bar. A series only has to be built before it is used.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so OPEN, CLOSE and the library functions called below
            // run after this call's provider is in place.
            DataProvider = DP;
   
            // Every filter takes the same input, the midpoint of each bar's open and close; a bar
            // with open 100 and close 104 feeds in 102. B1 through B21 use periods 4 to 84 in
            // steps of 4, so Bk has period 4k.
            FormulaData B1_Local1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 4); B1_Local1.Name = "B1";
FormulaData B2_Local2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 8); B2_Local2.Name = "B2";
FormulaData B3_Local3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 12); B3_Local3.Name = "B3";
FormulaData B4_Local4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 16); B4_Local4.Name = "B4";
FormulaData B5_Local5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 20); B5_Local5.Name = "B5";
FormulaData B6_Local6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 24); B6_Local6.Name = "B6";
FormulaData B7_Local7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 28); B7_Local7.Name = "B7";
FormulaData B8_Local8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 32); B8_Local8.Name = "B8";
FormulaData B9_Local9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 36); B9_Local9.Name = "B9";
FormulaData B10_Local10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 40); B10_Local10.Name = "B10";
FormulaData B11_Local11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 44); B11_Local11.Name = "B11";
FormulaData B12_Local12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 48); B12_Local12.Name = "B12";
FormulaData B13_Local13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 52); B13_Local13.Name = "B13";
FormulaData B14_Local14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 56); B14_Local14.Name = "B14";
FormulaData B15_Local15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 60); B15_Local15.Name = "B15";
FormulaData B16_Local16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 64); B16_Local16.Name = "B16";
FormulaData B17_Local17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 68); B17_Local17.Name = "B17";
FormulaData B18_Local18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 72); B18_Local18.Name = "B18";
FormulaData B19_Local19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 76); B19_Local19.Name = "B19";
FormulaData B20_Local20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 80); B20_Local20.Name = "B20";
// B21, at period 84, is the only step-of-4 filter past 80, and it is used only as the slow side of
// A7 (84 = 3 x 28).
FormulaData B21_Local21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 84); B21_Local21.Name = "B21";
// From B22 the step widens to 12, giving periods 96 to 240 for B22 through B34. These equal three
// times the periods of B8 through B20 (32 x 3 = 96, 80 x 3 = 240), which keeps the 1:3 ratio in
// the flags below.
FormulaData B22_Local22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 96); B22_Local22.Name = "B22";
FormulaData B23_Local23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 108); B23_Local23.Name = "B23";
FormulaData B24_Local24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 120); B24_Local24.Name = "B24";
FormulaData B25_Local25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 132); B25_Local25.Name = "B25";
FormulaData B26_Local26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 144); B26_Local26.Name = "B26";
FormulaData B27_Local27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 156); B27_Local27.Name = "B27";
FormulaData B28_Local28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 168); B28_Local28.Name = "B28";
FormulaData B29_Local29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 180); B29_Local29.Name = "B29";
FormulaData B30_Local30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 192); B30_Local30.Name = "B30";
FormulaData B31_Local31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 204); B31_Local31.Name = "B31";
FormulaData B32_Local32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 216); B32_Local32.Name = "B32";
FormulaData B33_Local33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 228); B33_Local33.Name = "B33";
FormulaData B34_Local34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE) / 2, 240); B34_Local34.Name = "B34";
// Each flag Ak is 1 when the filter of period 4k is above the filter of period 12k, and 0
// otherwise. Here B1 (period 4) is divided by B3 (period 12): with B1 = 101 and B3 = 100 the ratio
// is 1.01, so A1 is 1. Equal values give exactly 1, which is not greater, so A1 is 0. The ratio
// test matches B1 > B3 only while the slow filter is positive.
FormulaData A1_Local35 = IF(B1_Local1/B3_Local3 > 1 , 1 , 0); A1_Local35.Name = "A1";
FormulaData A2_Local36 = IF(B2_Local2/B6_Local6 > 1 , 1 , 0); A2_Local36.Name = "A2";
FormulaData A3_Local37 = IF(B3_Local3/B9_Local9 > 1 , 1 , 0); A3_Local37.Name = "A3";
FormulaData A4_Local38 = IF(B4_Local4/B12_Local12 > 1 , 1 , 0); A4_Local38.Name = "A4";
// For A1 through A7 the slow side is every third filter, B3, B6, ..., B21; here B15 is the
// period-60 filter against B5 at 20.
FormulaData A5_Local39 = IF(B5_Local5/B15_Local15 > 1 , 1 , 0); A5_Local39.Name = "A5";
FormulaData A6_Local40 = IF(B6_Local6/B18_Local18 > 1 , 1 , 0); A6_Local40.Name = "A6";
FormulaData A7_Local41 = IF(B7_Local7/B21_Local21 > 1 , 1 , 0); A7_Local41.Name = "A7";
// From A8 on, the slow side comes from the step-of-12 set and its index just runs on by one: B22
// (96) pairs with B8 (32), up to B34 (240) with B20 (80).
FormulaData A8_Local42 = IF(B8_Local8/B22_Local22 > 1 , 1 , 0); A8_Local42.Name = "A8";
FormulaData A9_Local43 = IF(B9_Local9/B23_Local23 > 1 , 1 , 0); A9_Local43.Name = "A9";
FormulaData A10_Local44 = IF(B10_Local10/B24_Local24 > 1 , 1 , 0); A10_Local44.Name = "A10";
FormulaData A11_Local45 = IF(B11_Local11/B25_Local25 > 1 , 1 , 0); A11_Local45.Name = "A11";
FormulaData A12_Local46 = IF(B12_Local12/B26_Local26 > 1 , 1 , 0); A12_Local46.Name = "A12";
FormulaData A13_Local47 = IF(B13_Local13/B27_Local27 > 1 , 1 , 0); A13_Local47.Name = "A13";
FormulaData A14_Local48 = IF(B14_Local14/B28_Local28 > 1 , 1 , 0); A14_Local48.Name = "A14";
FormulaData A15_Local49 = IF(B15_Local15/B29_Local29 > 1 , 1 , 0); A15_Local49.Name = "A15";
FormulaData A16_Local50 = IF(B16_Local16/B30_Local30 > 1 , 1 , 0); A16_Local50.Name = "A16";
FormulaData A17_Local51 = IF(B17_Local17/B31_Local31 > 1 , 1 , 0); A17_Local51.Name = "A17";
FormulaData A18_Local52 = IF(B18_Local18/B32_Local32 > 1 , 1 , 0); A18_Local52.Name = "A18";
FormulaData A19_Local53 = IF(B19_Local19/B33_Local33 > 1 , 1 , 0); A19_Local53.Name = "A19";
FormulaData A20_Local54 = IF(B20_Local20/B34_Local34 > 1 , 1 , 0); A20_Local54.Name = "A20";
// Total counts how many of the 20 pairs have the fast filter above the slow one, so it ranges from
// 0 to 20 on every bar; 13 flags at 1 give 13. It is not returned, but it drives the bottom strip
// through its change from the previous bar.
FormulaData Total_Local55 = A1_Local35+A2_Local36+A3_Local37+A4_Local38+A5_Local39+A6_Local40+A7_Local41+A8_Local42+A9_Local43+A10_Local44+A11_Local45+A12_Local46+A13_Local47+A14_Local48+A15_Local49+A16_Local50+A17_Local51+A18_Local52+A19_Local53+A20_Local54; Total_Local55.Name = "Total";
Total_Local55.SetAttrs("Width3,ColorBlack");
FormulaData TotalA_Local56 = MA(Total_Local55 , 5); TotalA_Local56.Name = "TotalA";
TotalA_Local56.SetAttrs("Width3,ColorRed");
// Fixed layout constants, not data: 21 strips fitted between lowest 0 and highest 42.
FormulaData width_Local57 = 21; width_Local57.Name = "width";
FormulaData lowest_Local58 = 0; lowest_Local58.Name = "lowest";
FormulaData highest_Local59 = 42; highest_Local59.Name = "highest";
// BandWidth is (42 - 0) / 21 = 2, the height of every strip. Changing width, lowest or highest
// moves all bands at once, because each band is derived from the one above it.
FormulaData BandWidth_Local60 = (highest_Local59-lowest_Local58)/width_Local57; BandWidth_Local60.Name = "BandWidth";
// Bands step down from highest by BandWidth: band1 = 40, band2 = 38, and in general bandk = 42 -
// 2k, so band20 = 2, band21 = 0 and band22 = -2. Nothing is drawn at highest itself; the top strip
// lies between band1 and band2.
FormulaData band1_Local61 = highest_Local59-BandWidth_Local60; band1_Local61.Name = "band1";
FormulaData band2_Local62 = band1_Local61-BandWidth_Local60; band2_Local62.Name = "band2";
FormulaData band3_Local63 = band2_Local62-BandWidth_Local60; band3_Local63.Name = "band3";
FormulaData band4_Local64 = band3_Local63-BandWidth_Local60; band4_Local64.Name = "band4";
FormulaData band5_Local65 = band4_Local64-BandWidth_Local60; band5_Local65.Name = "band5";
FormulaData band6_Local66 = band5_Local65-BandWidth_Local60; band6_Local66.Name = "band6";
FormulaData band7_Local67 = band6_Local66-BandWidth_Local60; band7_Local67.Name = "band7";
FormulaData band8_Local68 = band7_Local67-BandWidth_Local60; band8_Local68.Name = "band8";
FormulaData band9_Local69 = band8_Local68-BandWidth_Local60; band9_Local69.Name = "band9";
FormulaData band10_Local70 = band9_Local69-BandWidth_Local60; band10_Local70.Name = "band10";
FormulaData band11_Local71 = band10_Local70-BandWidth_Local60; band11_Local71.Name = "band11";
FormulaData band12_Local72 = band11_Local71-BandWidth_Local60; band12_Local72.Name = "band12";
FormulaData band13_Local73 = band12_Local72-BandWidth_Local60; band13_Local73.Name = "band13";
FormulaData band14_Local74 = band13_Local73-BandWidth_Local60; band14_Local74.Name = "band14";
FormulaData band15_Local75 = band14_Local74-BandWidth_Local60; band15_Local75.Name = "band15";
FormulaData band16_Local76 = band15_Local75-BandWidth_Local60; band16_Local76.Name = "band16";
FormulaData band17_Local77 = band16_Local76-BandWidth_Local60; band17_Local77.Name = "band17";
FormulaData band18_Local78 = band17_Local77-BandWidth_Local60; band18_Local78.Name = "band18";
FormulaData band19_Local79 = band18_Local78-BandWidth_Local60; band19_Local79.Name = "band19";
FormulaData band20_Local80 = band19_Local79-BandWidth_Local60; band20_Local80.Name = "band20";
FormulaData band21_Local81 = band20_Local80-BandWidth_Local60; band21_Local81.Name = "band21";
FormulaData band22_Local82 = band21_Local81-BandWidth_Local60; band22_Local82.Name = "band22";
// The strip for A20, the slowest pair (80 against 240), sits at the top between band1 (40) and
// band2 (38). track1 and track2 hold the same two levels but swap them with the flag. When A20 is
// 1, track1 is the upper edge 40 and track2 the lower 38; when A20 is 0 the roles reverse.
FormulaData track1_AR20_Local83 = IF(A20_Local54==1 , band1_Local61 , band2_Local62); track1_AR20_Local83.Name = "track1_AR20";
track1_AR20_Local83.SetAttrs("width2,ColorBlack");
FormulaData track2_AR20_Local84 = IF(A20_Local54==1 , band2_Local62 , band1_Local61); track2_AR20_Local84.Name = "track2_AR20";
track2_AR20_Local84.SetAttrs("width2,ColorBlack");
// The two fills share the same tracks and have opposite conditions, A20 == 1 and A20 == 0, so on
// each bar exactly one of them paints the strip. Brush#FF0000FF is used for 1 and Brush#FFFF0000
// for 0. Because IF builds A20 only from 1 or 0, no bar is left without a fill.
FormulaData fillrgn0_Local85 = FILLRGN( A20_Local54==1, track1_AR20_Local83, track2_AR20_Local84);
fillrgn0_Local85.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn1_Local86 = FILLRGN( A20_Local54==0, track1_AR20_Local83, track2_AR20_Local84);
fillrgn1_Local86.SetAttrs("ExtendLR,Brush#FFFF0000");
// Each lower strip repeats the same pattern one BandWidth down with the next faster pair. A19 uses
// band2 and band3 (38 and 36), A18 uses band3 and band4, and so on, so Ak occupies band(21-k) to
// band(22-k).
FormulaData track1_AR19_Local87 = IF(A19_Local53==1 , band2_Local62 , band3_Local63); track1_AR19_Local87.Name = "track1_AR19";
track1_AR19_Local87.SetAttrs("width2,ColorBlack");
FormulaData track2_AR19_Local88 = IF(A19_Local53==1 , band3_Local63 , band2_Local62); track2_AR19_Local88.Name = "track2_AR19";
track2_AR19_Local88.SetAttrs("width2,ColorBlack");
FormulaData fillrgn2_Local89 = FILLRGN( A19_Local53==1, track1_AR19_Local87, track2_AR19_Local88);
fillrgn2_Local89.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn3_Local90 = FILLRGN( A19_Local53==0, track1_AR19_Local87, track2_AR19_Local88);
fillrgn3_Local90.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR18_Local91 = IF(A18_Local52==1 , band3_Local63 , band4_Local64); track1_AR18_Local91.Name = "track1_AR18";
track1_AR18_Local91.SetAttrs("width2,ColorBlack");
FormulaData track2_AR18_Local92 = IF(A18_Local52==1 , band4_Local64 , band3_Local63); track2_AR18_Local92.Name = "track2_AR18";
track2_AR18_Local92.SetAttrs("width2,ColorBlack");
FormulaData fillrgn4_Local93 = FILLRGN( A18_Local52==1, track1_AR18_Local91, track2_AR18_Local92);
fillrgn4_Local93.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn5_Local94 = FILLRGN( A18_Local52==0, track1_AR18_Local91, track2_AR18_Local92);
fillrgn5_Local94.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR17_Local95 = IF(A17_Local51==1 , band4_Local64 , band5_Local65); track1_AR17_Local95.Name = "track1_AR17";
track1_AR17_Local95.SetAttrs("width2,ColorBlack");
FormulaData track2_AR17_Local96 = IF(A17_Local51==1 , band5_Local65 , band4_Local64); track2_AR17_Local96.Name = "track2_AR17";
track2_AR17_Local96.SetAttrs("width2,ColorBlack");
FormulaData fillrgn6_Local97 = FILLRGN( A17_Local51==1, track1_AR17_Local95, track2_AR17_Local96);
fillrgn6_Local97.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn7_Local98 = FILLRGN( A17_Local51==0, track1_AR17_Local95, track2_AR17_Local96);
fillrgn7_Local98.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR16_Local99 = IF(A16_Local50==1 , band5_Local65 , band6_Local66); track1_AR16_Local99.Name = "track1_AR16";
track1_AR16_Local99.SetAttrs("width2,ColorBlack");
FormulaData track2_AR16_Local100 = IF(A16_Local50==1 , band6_Local66 , band5_Local65); track2_AR16_Local100.Name = "track2_AR16";
track2_AR16_Local100.SetAttrs("width2,ColorBlack");
FormulaData fillrgn8_Local101 = FILLRGN( A16_Local50==1, track1_AR16_Local99, track2_AR16_Local100);
fillrgn8_Local101.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn9_Local102 = FILLRGN( A16_Local50==0, track1_AR16_Local99, track2_AR16_Local100);
fillrgn9_Local102.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR15_Local103 = IF(A15_Local49==1 , band6_Local66 , band7_Local67); track1_AR15_Local103.Name = "track1_AR15";
track1_AR15_Local103.SetAttrs("width2,ColorBlack");
FormulaData track2_AR15_Local104 = IF(A15_Local49==1 , band7_Local67 , band6_Local66); track2_AR15_Local104.Name = "track2_AR15";
track2_AR15_Local104.SetAttrs("width2,ColorBlack");
FormulaData fillrgn10_Local105 = FILLRGN( A15_Local49==1, track1_AR15_Local103, track2_AR15_Local104);
fillrgn10_Local105.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn11_Local106 = FILLRGN( A15_Local49==0, track1_AR15_Local103, track2_AR15_Local104);
fillrgn11_Local106.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR14_Local107 = IF(A14_Local48==1 , band7_Local67 , band8_Local68); track1_AR14_Local107.Name = "track1_AR14";
track1_AR14_Local107.SetAttrs("width2,ColorBlack");
FormulaData track2_AR14_Local108 = IF(A14_Local48==1 , band8_Local68 , band7_Local67); track2_AR14_Local108.Name = "track2_AR14";
track2_AR14_Local108.SetAttrs("width2,ColorBlack");
FormulaData fillrgn12_Local109 = FILLRGN( A14_Local48==1, track1_AR14_Local107, track2_AR14_Local108);
fillrgn12_Local109.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn13_Local110 = FILLRGN( A14_Local48==0, track1_AR14_Local107, track2_AR14_Local108);
fillrgn13_Local110.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR13_Local111 = IF(A13_Local47==1 , band8_Local68 , band9_Local69); track1_AR13_Local111.Name = "track1_AR13";
track1_AR13_Local111.SetAttrs("width2,ColorBlack");
FormulaData track2_AR13_Local112 = IF(A13_Local47==1 , band9_Local69 , band8_Local68); track2_AR13_Local112.Name = "track2_AR13";
track2_AR13_Local112.SetAttrs("width2,ColorBlack");
FormulaData fillrgn14_Local113 = FILLRGN( A13_Local47==1, track1_AR13_Local111, track2_AR13_Local112);
fillrgn14_Local113.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn15_Local114 = FILLRGN( A13_Local47==0, track1_AR13_Local111, track2_AR13_Local112);
fillrgn15_Local114.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR12_Local115 = IF(A12_Local46==1 , band9_Local69 , band10_Local70); track1_AR12_Local115.Name = "track1_AR12";
track1_AR12_Local115.SetAttrs("width2,ColorBlack");
FormulaData track2_AR12_Local116 = IF(A12_Local46==1 , band10_Local70 , band9_Local69); track2_AR12_Local116.Name = "track2_AR12";
track2_AR12_Local116.SetAttrs("width2,ColorBlack");
FormulaData fillrgn16_Local117 = FILLRGN( A12_Local46==1, track1_AR12_Local115, track2_AR12_Local116);
fillrgn16_Local117.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn17_Local118 = FILLRGN( A12_Local46==0, track1_AR12_Local115, track2_AR12_Local116);
fillrgn17_Local118.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR11_Local119 = IF(A11_Local45==1 , band10_Local70 , band11_Local71); track1_AR11_Local119.Name = "track1_AR11";
track1_AR11_Local119.SetAttrs("width2,ColorBlack");
FormulaData track2_AR11_Local120 = IF(A11_Local45==1 , band11_Local71 , band10_Local70); track2_AR11_Local120.Name = "track2_AR11";
track2_AR11_Local120.SetAttrs("width2,ColorBlack");
FormulaData fillrgn18_Local121 = FILLRGN( A11_Local45==1, track1_AR11_Local119, track2_AR11_Local120);
fillrgn18_Local121.SetAttrs("ExtendLR,Brush#FF0000FF");
FormulaData fillrgn19_Local122 = FILLRGN( A11_Local45==0, track1_AR11_Local119, track2_AR11_Local120);
fillrgn19_Local122.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData track1_AR10_Local123 = IF(A10_Local44==1 , band11_Local71 , band12_Local72); track1_AR10_Local123.Name = "track1_AR10";
track1_AR10_Local123.SetAttrs("width2,ColorBlack");
FormulaData track2_AR10_Local124 = IF(A10_Local44==1 , band12_Local72 , band11_Local71); track2_AR10_Local124.Name = "track2_AR10";
track2_AR10_Local124.SetAttrs("width2,ColorBlack");
FormulaData fillrgn20_Local125 = FILLRGN( A10_Local44==1, track1_AR10_Local123, track2_AR10_Local124);
// From the A10 strip downward, the fills use the brush pair Brush#FF00FFFF and Brush#FFFF00FF. The
// ten faster pairs are therefore painted with a different pair of brushes than the ten slower ones
// above.
fillrgn20_Local125.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn21_Local126 = FILLRGN( A10_Local44==0, track1_AR10_Local123, track2_AR10_Local124);
fillrgn21_Local126.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR9_Local127 = IF(A9_Local43==1 , band12_Local72 , band13_Local73); track1_AR9_Local127.Name = "track1_AR9";
track1_AR9_Local127.SetAttrs("width2,ColorBlack");
FormulaData track2_AR9_Local128 = IF(A9_Local43==1 , band13_Local73 , band12_Local72); track2_AR9_Local128.Name = "track2_AR9";
track2_AR9_Local128.SetAttrs("width2,ColorBlack");
FormulaData fillrgn22_Local129 = FILLRGN( A9_Local43==1, track1_AR9_Local127, track2_AR9_Local128);
fillrgn22_Local129.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn23_Local130 = FILLRGN( A9_Local43==0, track1_AR9_Local127, track2_AR9_Local128);
fillrgn23_Local130.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR8_Local131 = IF(A8_Local42==1 , band13_Local73 , band14_Local74); track1_AR8_Local131.Name = "track1_AR8";
track1_AR8_Local131.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8_Local132 = IF(A8_Local42==1 , band14_Local74 , band13_Local73); track2_AR8_Local132.Name = "track2_AR8";
track2_AR8_Local132.SetAttrs("width2,ColorBlack");
FormulaData fillrgn24_Local133 = FILLRGN( A8_Local42==1, track1_AR8_Local131, track2_AR8_Local132);
fillrgn24_Local133.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn25_Local134 = FILLRGN( A8_Local42==0, track1_AR8_Local131, track2_AR8_Local132);
fillrgn25_Local134.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR7_Local135 = IF(A7_Local41==1 , band14_Local74 , band15_Local75); track1_AR7_Local135.Name = "track1_AR7";
track1_AR7_Local135.SetAttrs("width2,ColorBlack");
FormulaData track2_AR7_Local136 = IF(A7_Local41==1 , band15_Local75 , band14_Local74); track2_AR7_Local136.Name = "track2_AR7";
track2_AR7_Local136.SetAttrs("width2,ColorBlack");
FormulaData fillrgn26_Local137 = FILLRGN( A7_Local41==1, track1_AR7_Local135, track2_AR7_Local136);
fillrgn26_Local137.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn27_Local138 = FILLRGN( A7_Local41==0, track1_AR7_Local135, track2_AR7_Local136);
fillrgn27_Local138.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR6_Local139 = IF(A6_Local40==1 , band15_Local75 , band16_Local76); track1_AR6_Local139.Name = "track1_AR6";
track1_AR6_Local139.SetAttrs("width2,ColorBlack");
FormulaData track2_AR6_Local140 = IF(A6_Local40==1 , band16_Local76 , band15_Local75); track2_AR6_Local140.Name = "track2_AR6";
track2_AR6_Local140.SetAttrs("width2,ColorBlack");
FormulaData fillrgn28_Local141 = FILLRGN( A6_Local40==1, track1_AR6_Local139, track2_AR6_Local140);
fillrgn28_Local141.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn29_Local142 = FILLRGN( A6_Local40==0, track1_AR6_Local139, track2_AR6_Local140);
fillrgn29_Local142.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR5_Local143 = IF(A5_Local39==1 , band16_Local76 , band17_Local77); track1_AR5_Local143.Name = "track1_AR5";
track1_AR5_Local143.SetAttrs("width2,ColorBlack");
FormulaData track2_AR5_Local144 = IF(A5_Local39==1 , band17_Local77 , band16_Local76); track2_AR5_Local144.Name = "track2_AR5";
track2_AR5_Local144.SetAttrs("width2,ColorBlack");
FormulaData fillrgn30_Local145 = FILLRGN( A5_Local39==1, track1_AR5_Local143, track2_AR5_Local144);
fillrgn30_Local145.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn31_Local146 = FILLRGN( A5_Local39==0, track1_AR5_Local143, track2_AR5_Local144);
fillrgn31_Local146.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR4_Local147 = IF(A4_Local38==1 , band17_Local77 , band18_Local78); track1_AR4_Local147.Name = "track1_AR4";
track1_AR4_Local147.SetAttrs("width2,ColorBlack");
FormulaData track2_AR4_Local148 = IF(A4_Local38==1 , band18_Local78 , band17_Local77); track2_AR4_Local148.Name = "track2_AR4";
track2_AR4_Local148.SetAttrs("width2,ColorBlack");
FormulaData fillrgn32_Local149 = FILLRGN( A4_Local38==1, track1_AR4_Local147, track2_AR4_Local148);
fillrgn32_Local149.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn33_Local150 = FILLRGN( A4_Local38==0, track1_AR4_Local147, track2_AR4_Local148);
fillrgn33_Local150.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR3_Local151 = IF(A3_Local37==1 , band18_Local78 , band19_Local79); track1_AR3_Local151.Name = "track1_AR3";
track1_AR3_Local151.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3_Local152 = IF(A3_Local37==1 , band19_Local79 , band18_Local78); track2_AR3_Local152.Name = "track2_AR3";
track2_AR3_Local152.SetAttrs("width2,ColorBlack");
FormulaData fillrgn34_Local153 = FILLRGN( A3_Local37==1, track1_AR3_Local151, track2_AR3_Local152);
fillrgn34_Local153.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn35_Local154 = FILLRGN( A3_Local37==0, track1_AR3_Local151, track2_AR3_Local152);
fillrgn35_Local154.SetAttrs("ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR2_Local155 = IF(A2_Local36==1 , band19_Local79 , band20_Local80); track1_AR2_Local155.Name = "track1_AR2";
track1_AR2_Local155.SetAttrs("width2,ColorBlack");
FormulaData track2_AR2_Local156 = IF(A2_Local36==1 , band20_Local80 , band19_Local79); track2_AR2_Local156.Name = "track2_AR2";
track2_AR2_Local156.SetAttrs("width2,ColorBlack");
FormulaData fillrgn36_Local157 = FILLRGN( A2_Local36==1, track1_AR2_Local155, track2_AR2_Local156);
fillrgn36_Local157.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn37_Local158 = FILLRGN( A2_Local36==0, track1_AR2_Local155, track2_AR2_Local156);
fillrgn37_Local158.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom flag strip belongs to A1, the fastest pair (4 against 12), and lies between band20
// (2) and band21 (0).
FormulaData track1_AR1_Local159 = IF(A1_Local35==1 , band20_Local80 , band21_Local81); track1_AR1_Local159.Name = "track1_AR1";
track1_AR1_Local159.SetAttrs("width2,ColorBlack");
FormulaData track2_AR1_Local160 = IF(A1_Local35==1 , band21_Local81 , band20_Local80); track2_AR1_Local160.Name = "track2_AR1";
track2_AR1_Local160.SetAttrs("width2,ColorBlack");
FormulaData fillrgn38_Local161 = FILLRGN( A1_Local35==1, track1_AR1_Local159, track2_AR1_Local160);
fillrgn38_Local161.SetAttrs("ExtendLR,Brush#FF00FFFF");
FormulaData fillrgn39_Local162 = FILLRGN( A1_Local35==0, track1_AR1_Local159, track2_AR1_Local160);
fillrgn39_Local162.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The last strip, between band21 (0) and band22 (-2), follows Total rather than a single flag. Its
// tracks swap on Total >= its previous value, so a flat Total counts the same as a rise. For
// example, Total going from 12 to 12 puts track1 at 0 and track2 at -2, just as a rise to 14
// would.
FormulaData track1_AR0_Local163 = IF(Total_Local55>=REF ( Total_Local55 ,1 ) , band21_Local81 , band22_Local82); track1_AR0_Local163.Name = "track1_AR0";
track1_AR0_Local163.SetAttrs("width2,ColorBlack");
FormulaData track2_AR0_Local164 = IF(Total_Local55>=REF ( Total_Local55 ,1 ) , band22_Local82 , band21_Local81); track2_AR0_Local164.Name = "track2_AR0";
track2_AR0_Local164.SetAttrs("width2,ColorBlack");
// BSL reduces Total's change to a direction: 1 when it rose since the prior bar, -1 when it fell,
// and 0 when unchanged. Unlike the track test above, a flat bar gets its own value here.
FormulaData BSL_Local167 = IF(Total_Local55>REF(Total_Local55, 1) , 1 ,IF(Total_Local55<REF(Total_Local55, 1) , -1 , 0)); BSL_Local167.Name = "BSL";
// The fill condition is the BARSSINCEWITHRESET value built from two edge events: BSL turning to 1
// from anything else, and BSL turning to -1 from anything else. The & with REF(BSL, 1) keeps only
// the first bar of each run; for BSL going 0, 1, 1, -1, the up event fires only on the second bar
// and the down event only on the fourth. This fill passes the up event first and the down event
// second.
FormulaData fillrgn42_Local168 = FILLRGN( BARSSINCEWITHRESET(BSL_Local167==1 & REF(BSL_Local167, 1)!=1,BSL_Local167==-1 & REF(BSL_Local167, 1)!=-1),track1_AR0_Local163, track2_AR0_Local164);
fillrgn42_Local168.SetAttrs("ExtendLR,Brush#FF00FF00");
// Mirrors the fill above with the two events in swapped positions, down event first and up event
// second. It is drawn with Brush#FF800000 over the same two tracks.
FormulaData fillrgn43_Local169 = FILLRGN( BARSSINCEWITHRESET(BSL_Local167==-1 & REF(BSL_Local167, 1)!=-1,BSL_Local167==1 & REF(BSL_Local167, 1)!=1),track1_AR0_Local163, track2_AR0_Local164);
fillrgn43_Local169.SetAttrs("ExtendLR,Brush#FF800000");
// SETTEXTVISIBLE(..., false) is applied to all 42 track series: two for each of the 20 flag strips
// and two for the Total strip.
SETTEXTVISIBLE(track1_AR1_Local159, false);
SETTEXTVISIBLE(track2_AR1_Local160, false);
SETTEXTVISIBLE(track1_AR2_Local155, false);
SETTEXTVISIBLE(track2_AR2_Local156, false);
SETTEXTVISIBLE(track1_AR3_Local151, false);
SETTEXTVISIBLE(track2_AR3_Local152, false);
SETTEXTVISIBLE(track1_AR4_Local147, false);
SETTEXTVISIBLE(track2_AR4_Local148, false);
SETTEXTVISIBLE(track1_AR5_Local143, false);
SETTEXTVISIBLE(track2_AR5_Local144, false);
SETTEXTVISIBLE(track1_AR6_Local139, false);
SETTEXTVISIBLE(track2_AR6_Local140, false);
SETTEXTVISIBLE(track1_AR7_Local135, false);
SETTEXTVISIBLE(track2_AR7_Local136, false);
SETTEXTVISIBLE(track1_AR8_Local131, false);
SETTEXTVISIBLE(track2_AR8_Local132, false);
SETTEXTVISIBLE(track1_AR9_Local127, false);
SETTEXTVISIBLE(track2_AR9_Local128, false);
SETTEXTVISIBLE(track1_AR10_Local123, false);
SETTEXTVISIBLE(track2_AR10_Local124, false);
SETTEXTVISIBLE(track1_AR11_Local119, false);
SETTEXTVISIBLE(track2_AR11_Local120, false);
SETTEXTVISIBLE(track1_AR12_Local115, false);
SETTEXTVISIBLE(track2_AR12_Local116, false);
SETTEXTVISIBLE(track1_AR13_Local111, false);
SETTEXTVISIBLE(track2_AR13_Local112, false);
SETTEXTVISIBLE(track1_AR14_Local107, false);
SETTEXTVISIBLE(track2_AR14_Local108, false);
SETTEXTVISIBLE(track1_AR15_Local103, false);
SETTEXTVISIBLE(track2_AR15_Local104, false);
SETTEXTVISIBLE(track1_AR16_Local99, false);
SETTEXTVISIBLE(track2_AR16_Local100, false);
SETTEXTVISIBLE(track1_AR17_Local95, false);
SETTEXTVISIBLE(track2_AR17_Local96, false);
SETTEXTVISIBLE(track1_AR18_Local91, false);
SETTEXTVISIBLE(track2_AR18_Local92, false);
SETTEXTVISIBLE(track1_AR19_Local87, false);
SETTEXTVISIBLE(track2_AR19_Local88, false);
SETTEXTVISIBLE(track1_AR20_Local83, false);
SETTEXTVISIBLE(track2_AR20_Local84, false);
SETTEXTVISIBLE(track1_AR0_Local163, false);
SETTEXTVISIBLE(track2_AR0_Local164, false);

            // Returns 84 series, only tracks and fills, grouped by strip from the top (A20) down
            // to A1 and then the Total strip. Each group holds track1, track2, the fill for state
            // 1 and the fill for state 0. The filters, flags, Total and band levels stay local to
            // Run.
            return new FormulaPackage(
            new FormulaData[] {
                track1_AR20_Local83, track2_AR20_Local84, fillrgn0_Local85, fillrgn1_Local86, track1_AR19_Local87, track2_AR19_Local88, fillrgn2_Local89, fillrgn3_Local90, track1_AR18_Local91, track2_AR18_Local92, fillrgn4_Local93, fillrgn5_Local94, track1_AR17_Local95, track2_AR17_Local96, fillrgn6_Local97, fillrgn7_Local98, track1_AR16_Local99, track2_AR16_Local100, fillrgn8_Local101, fillrgn9_Local102, track1_AR15_Local103, track2_AR15_Local104, fillrgn10_Local105, fillrgn11_Local106, track1_AR14_Local107, track2_AR14_Local108, fillrgn12_Local109, fillrgn13_Local110, track1_AR13_Local111, track2_AR13_Local112, fillrgn14_Local113, fillrgn15_Local114, track1_AR12_Local115, track2_AR12_Local116, fillrgn16_Local117, fillrgn17_Local118, track1_AR11_Local119, track2_AR11_Local120, fillrgn18_Local121, fillrgn19_Local122, track1_AR10_Local123, track2_AR10_Local124, fillrgn20_Local125, fillrgn21_Local126, track1_AR9_Local127, track2_AR9_Local128, fillrgn22_Local129, fillrgn23_Local130, track1_AR8_Local131, track2_AR8_Local132, fillrgn24_Local133, fillrgn25_Local134, track1_AR7_Local135, track2_AR7_Local136, fillrgn26_Local137, fillrgn27_Local138, track1_AR6_Local139, track2_AR6_Local140, fillrgn28_Local141, fillrgn29_Local142, track1_AR5_Local143, track2_AR5_Local144, fillrgn30_Local145, fillrgn31_Local146, track1_AR4_Local147, track2_AR4_Local148, fillrgn32_Local149, fillrgn33_Local150, track1_AR3_Local151, track2_AR3_Local152, fillrgn34_Local153, fillrgn35_Local154, track1_AR2_Local155, track2_AR2_Local156, fillrgn36_Local157, fillrgn37_Local158, track1_AR1_Local159, track2_AR1_Local160, fillrgn38_Local161, fillrgn39_Local162, track1_AR0_Local163, track2_AR0_Local164, fillrgn42_Local168, fillrgn43_Local169}
                , "");
        }
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
