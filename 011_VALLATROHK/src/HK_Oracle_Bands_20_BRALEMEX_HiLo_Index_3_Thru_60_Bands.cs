/*
 * Compares each bar's close with the midpoint of past high-low ranges over twenty look-back
 * lengths, and draws the results as a stack of colored horizontal strips. For each length n = 3,
 * 6, …, 60 the comparison becomes a 0 or 1 flag. The flags are summed into a count. Each flag gets
 * its own strip two units tall, and so does the bar-to-bar direction of the count; the strips are
 * stacked from -2 up to 40. Run builds every series in one pass and returns the strip lines and
 * fills as one FormulaPackage, top strip first.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK 
{     
    /// <summary>
    /// Chart formula listed under the HK category. All of its drawn output comes from Run, and the
    /// two property overrides only supply text.
    /// </summary>
    [UserCategory("HK")] public class HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_3_Thru_60_Bands : FormulaBase
    {


        /// <summary>
        /// Does nothing. Every series is built inside Run instead.
        /// </summary>
        public HK_Oracle_Bands_20_BRALEMEX_HiLo_Index_3_Thru_60_Bands() 
        {
					
        }

        /// <summary>
        /// Builds the series in a fixed order: scores B, flags A, the count Total, the band levels,
        /// then two lines and two fills per strip. Each step reads only series made before it, so a
        /// block can move only as far as the series it depends on allow.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) 
        {
            
            
            // Every later line reads price series such as C, H and L through the base class, so
            // this assignment stays ahead of them at the top of Run.
            DataProvider = DP;

            //Index



            //B1
            var B1 = ((LOG((C / (REF(((HHV(H, 3) + LLV(L, 3)) / 2), 3)))) + 1)) * 50; B1.Name = "B1";
            // Each B line uses length n = 3 times its index, so B2 has n = 6 and B20 has n = 60.
            // REF(((HHV(H,n)+LLV(L,n))/2), n) is the midpoint of the n-bar high-low range as it
            // stood n bars before the current bar. The close is divided by that midpoint, passed
            // through LOG, shifted by 1 and scaled by 50. A close equal to the midpoint therefore
            // scores exactly 50.
            var B2 = ((LOG((C / (REF(((HHV(H, 6) + LLV(L, 6)) / 2), 6)))) + 1)) * 50; B2.Name = "B2";
            var B3 = ((LOG((C / (REF(((HHV(H, 9) + LLV(L, 9)) / 2), 9)))) + 1)) * 50; B3.Name = "B3";
            var B4 = ((LOG((C / (REF(((HHV(H, 12) + LLV(L, 12)) / 2), 12)))) + 1)) * 50; B4.Name = "B4";
            var B5 = ((LOG((C / (REF(((HHV(H, 15) + LLV(L, 15)) / 2), 15)))) + 1)) * 50; B5.Name = "B5";
            var B6 = ((LOG((C / (REF(((HHV(H, 18) + LLV(L, 18)) / 2), 18)))) + 1)) * 50; B6.Name = "B6";
            var B7 = ((LOG((C / (REF(((HHV(H, 21) + LLV(L, 21)) / 2), 21)))) + 1)) * 50; B7.Name = "B7";
            var B8 = ((LOG((C / (REF(((HHV(H, 24) + LLV(L, 24)) / 2), 24)))) + 1)) * 50; B8.Name = "B8";
            var B9 = ((LOG((C / (REF(((HHV(H, 27) + LLV(L, 27)) / 2), 27)))) + 1)) * 50; B9.Name = "B9";
            var B10 = ((LOG((C / (REF(((HHV(H, 30) + LLV(L, 30)) / 2), 30)))) + 1)) * 50; B10.Name = "B10";
            var B11 = ((LOG((C / (REF(((HHV(H, 33) + LLV(L, 33)) / 2), 33)))) + 1)) * 50; B11.Name = "B11";
            var B12 = ((LOG((C / (REF(((HHV(H, 36) + LLV(L, 36)) / 2), 36)))) + 1)) * 50; B12.Name = "B12";
            var B13 = ((LOG((C / (REF(((HHV(H, 39) + LLV(L, 39)) / 2), 39)))) + 1)) * 50; B13.Name = "B13";
            var B14 = ((LOG((C / (REF(((HHV(H, 42) + LLV(L, 42)) / 2), 42)))) + 1)) * 50; B14.Name = "B14";
            var B15 = ((LOG((C / (REF(((HHV(H, 45) + LLV(L, 45)) / 2), 45)))) + 1)) * 50; B15.Name = "B15";
            var B16 = ((LOG((C / (REF(((HHV(H, 48) + LLV(L, 48)) / 2), 48)))) + 1)) * 50; B16.Name = "B16";
            var B17 = ((LOG((C / (REF(((HHV(H, 51) + LLV(L, 51)) / 2), 51)))) + 1)) * 50; B17.Name = "B17";
            var B18 = ((LOG((C / (REF(((HHV(H, 54) + LLV(L, 54)) / 2), 54)))) + 1)) * 50; B18.Name = "B18";
            var B19 = ((LOG((C / (REF(((HHV(H, 57) + LLV(L, 57)) / 2), 57)))) + 1)) * 50; B19.Name = "B19";
            // Longest length. At bar t its REF of a 60-bar HHV/LLV window reaches bars t-119
            // through t-60, so this line needs 120 bars of history before its window is complete.
            var B20 = ((LOG((C / (REF(((HHV(H, 60) + LLV(L, 60)) / 2), 60)))) + 1)) * 50; B20.Name = "B20";

            // A flag is 1 when B is at least 50. LOG(x) + 1 >= 1 holds exactly when x >= 1, so for
            // positive prices the test means the close is at or above the past midpoint, whatever
            // the base of LOG. Example for n = 3: HHV 110 and LLV 90 three bars ago give midpoint
            // 100. A close of 105 gives ratio 1.05, a positive log, B above 50 and A1 = 1. A close
            // of 95 gives a negative log and A1 = 0.
            var A1 = (IF(B1 >= 50, 1, 0)); A1.Name = "A1";
            var A2 = (IF(B2 >= 50, 1, 0)); A2.Name = "A2";
            var A3 = (IF(B3 >= 50, 1, 0)); A3.Name = "A3";
            var A4 = (IF(B4 >= 50, 1, 0)); A4.Name = "A4";
            var A5 = (IF(B5 >= 50, 1, 0)); A5.Name = "A5";
            var A6 = (IF(B6 >= 50, 1, 0)); A6.Name = "A6";
            var A7 = (IF(B7 >= 50, 1, 0)); A7.Name = "A7";
            var A8 = (IF(B8 >= 50, 1, 0)); A8.Name = "A8";
            var A9 = (IF(B9 >= 50, 1, 0)); A9.Name = "A9";
            var A10 = (IF(B10 >= 50, 1, 0)); A10.Name = "A10";
            var A11 = (IF(B11 >= 50, 1, 0)); A11.Name = "A11";
            var A12 = (IF(B12 >= 50, 1, 0)); A12.Name = "A12";
            var A13 = (IF(B13 >= 50, 1, 0)); A13.Name = "A13";
            var A14 = (IF(B14 >= 50, 1, 0)); A14.Name = "A14";
            var A15 = (IF(B15 >= 50, 1, 0)); A15.Name = "A15";
            var A16 = (IF(B16 >= 50, 1, 0)); A16.Name = "A16";
            var A17 = (IF(B17 >= 50, 1, 0)); A17.Name = "A17";
            var A18 = (IF(B18 >= 50, 1, 0)); A18.Name = "A18";
            var A19 = (IF(B19 >= 50, 1, 0)); A19.Name = "A19";
            // IF yields only 1 or 0, so every A series is a strict binary flag. The strip fills
            // below rely on this, because they test each flag for == 1 and == 0.
            var A20 = (IF(B20 >= 50, 1, 0)); A20.Name = "A20";

            // Counts how many of the twenty flags are 1, so Total ranges from 0 to 20 on each bar.
            // It is not returned itself. It drives only the bottom strip, through its change from
            // the previous bar.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 +A13 +A14 +A15 +A16 +A17 +A18 +A19 +A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");


            //主IndexMA
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");;

            // These three constants fix the strip grid: 21 steps spread evenly from lowest 0 to
            // highest 42.
            var width = (FormulaData)21; width.Name = "width";
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)42; highest.Name = "highest";


            // (42 - 0) / 21 = 2, which is the height of each strip.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";




            // Levels step down from the top by BandWidth: band1 = 40, band2 = 38, and in general
            // bandk = 42 - 2k. That makes band21 = 0 and band22 = -2, one step below lowest.
            // Changing width, lowest or highest moves every level. The strip blocks below name
            // band1 to band22 directly, so adding or removing strips means editing those blocks
            // too.
            var band1 = (highest - BandWidth); band1.Name = "band1";
            var band2 = (band1 - BandWidth); band2.Name = "band2";
            var band3 = (band2 - BandWidth); band3.Name = "band3";
            var band4 = (band3 - BandWidth); band4.Name = "band4";
            var band5 = (band4 - BandWidth); band5.Name = "band5";
            var band6 = (band5 - BandWidth); band6.Name = "band6";
            var band7 = (band6 - BandWidth); band7.Name = "band7";
            var band8 = (band7 - BandWidth); band8.Name = "band8";
            var band9 = (band8 - BandWidth); band9.Name = "band9";
            var band10 = (band9 - BandWidth); band10.Name = "band10";
            var band11 = (band10 - BandWidth); band11.Name = "band11";
            var band12 = (band11 - BandWidth); band12.Name = "band12";
            var band13 = (band12 - BandWidth); band13.Name = "band13";
            var band14 = (band13 - BandWidth); band14.Name = "band14";
            var band15 = (band14 - BandWidth); band15.Name = "band15";
            var band16 = (band15 - BandWidth); band16.Name = "band16";
            var band17 = (band16 - BandWidth); band17.Name = "band17";
            var band18 = (band17 - BandWidth); band18.Name = "band18";
            var band19 = (band18 - BandWidth); band19.Name = "band19";
            var band20 = (band19 - BandWidth); band20.Name = "band20";
            var band21 = (band20 - BandWidth); band21.Name = "band21";
            // Only the bottom Total strip uses this level, which lies one step below lowest.
            var band22 = (band21 - BandWidth); band22.Name = "band22";



            // The strip for A20, the 60-bar flag, sits at the top between band1 (40) and band2
            // (38). Both tracks always hold those same two values; only which one each carries
            // flips with the flag. When A20 is 1, track1 is on the upper level; when A20 is 0,
            // track1 is on the lower level.
            var track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack"); ;
            var track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack"); ;
            // The two fills span the same pair of tracks on opposite conditions. Since A20 is only
            // ever 1 or 0, each bar meets exactly one of them, and the strip takes one brush for 1
            // and the other for 0.
            var FILLRGN20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FILLRGN20.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN20J = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FILLRGN20J.SetAttrs("ExtendLR,Brush#FFFF0000");


            // Each later block moves one strip down. Flag A_k uses band(21-k) and band(22-k),
            // which are the levels 2k and 2k-2. So A19 spans 38 down to 36, and consecutive strips
            // meet with no gap or overlap.
            var track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack"); ;
            var track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19); FILLRGN19.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN19J = FILLRGN(A19 == 0, track1_AR19, track2_AR19); FILLRGN19J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack"); ;
            var track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18); FILLRGN18.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN18J = FILLRGN(A18 == 0, track1_AR18, track2_AR18); FILLRGN18J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack"); ;
            var track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17); FILLRGN17.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN17J = FILLRGN(A17 == 0, track1_AR17, track2_AR17); FILLRGN17J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack"); ;
            var track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16); FILLRGN16.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN16J = FILLRGN(A16 == 0, track1_AR16, track2_AR16); FILLRGN16J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack"); ;
            var track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FILLRGN15.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN15J = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FILLRGN15J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack"); ;
            var track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14); FILLRGN14.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN14J = FILLRGN(A14 == 0, track1_AR14, track2_AR14); FILLRGN14J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack"); ;
            var track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); FILLRGN13.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN13J = FILLRGN(A13 == 0, track1_AR13, track2_AR13); FILLRGN13J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack"); ;
            var track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12); FILLRGN12.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN12J = FILLRGN(A12 == 0, track1_AR12, track2_AR12); FILLRGN12J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack"); ;
            var track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11); FILLRGN11.SetAttrs("ExtendLR,Brush#FF0000FF");
            var FILLRGN11J = FILLRGN(A11 == 0, track1_AR11, track2_AR11); FILLRGN11J.SetAttrs("ExtendLR,Brush#FFFF0000");

            var track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack"); ;
            var track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack"); ;
            // From A10 down to A1, the fills use a second pair of brushes, different from the pair
            // used for A20 through A11. The track and condition pattern is unchanged.
            var FILLRGN10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FILLRGN10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN10J = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FILLRGN10J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack"); ;
            var track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9); FILLRGN9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN9J = FILLRGN(A9 == 0, track1_AR9, track2_AR9); FILLRGN9J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack"); ;
            var track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); FILLRGN8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN8J = FILLRGN(A8 == 0, track1_AR8, track2_AR8); FILLRGN8J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack"); ;
            var track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7); FILLRGN7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN7J = FILLRGN(A7 == 0, track1_AR7, track2_AR7); FILLRGN7J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack"); ;
            var track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6); FILLRGN6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN6J = FILLRGN(A6 == 0, track1_AR6, track2_AR6); FILLRGN6J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack"); ;
            var track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FILLRGN5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN5J = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FILLRGN5J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack"); ;
            var track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4); FILLRGN4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN4J = FILLRGN(A4 == 0, track1_AR4, track2_AR4); FILLRGN4J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack"); ;
            var track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); FILLRGN3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN3J = FILLRGN(A3 == 0, track1_AR3, track2_AR3); FILLRGN3J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            var track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack"); ;
            var track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2); FILLRGN2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN2J = FILLRGN(A2 == 0, track1_AR2, track2_AR2); FILLRGN2J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the 3-bar flag, takes the lowest flag strip, from band20 (2) to band21 (0).
            var track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack"); ;
            var track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack"); ;
            var FILLRGN1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1); FILLRGN1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var FILLRGN1J = FILLRGN(A1 == 0, track1_AR1, track2_AR1); FILLRGN1J.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from band21 (0) to band22 (-2), shows no single flag. It shows
            // whether Total is at least its value on the previous bar. A move from 12 to 12 or
            // from 12 to 13 picks the first case; a move from 12 to 11 picks the second.
            var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack"); ;
            var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack"); ;
            // The conditions >= and < are complementary, so ties count with rises. This matches
            // the >= test used to order the tracks above.
            var FILLRGN0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); FILLRGN0.SetAttrs("ExtendLR,Brush#FF00FF00");
            var FILLRGN0J = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); FILLRGN0J.SetAttrs("ExtendLR,Brush#FF800000");


            // Hides the value text of all 42 track lines, two per strip for 21 strips. Their
            // values are only the fixed band levels, never the flags or counts.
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




            // Output runs strip by strip from the top, A20 down to the Total strip, with track1,
            // track2 and the two fills for each: 84 series in all. The B, A, Total and band series
            // are computed but are not part of the package.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, FILLRGN20, FILLRGN20J, track1_AR19, track2_AR19, FILLRGN19, FILLRGN19J, track1_AR18, track2_AR18, FILLRGN18, FILLRGN18J, track1_AR17, track2_AR17, FILLRGN17, FILLRGN17J, track1_AR16, track2_AR16, FILLRGN16, FILLRGN16J, track1_AR15, track2_AR15, FILLRGN15, FILLRGN15J, track1_AR14, track2_AR14, FILLRGN14, FILLRGN14J, track1_AR13, track2_AR13, FILLRGN13, FILLRGN13J, track1_AR12, track2_AR12, FILLRGN12, FILLRGN12J, track1_AR11, track2_AR11, FILLRGN11, FILLRGN11J, track1_AR10, track2_AR10, FILLRGN10, FILLRGN10J, track1_AR9, track2_AR9, FILLRGN9, FILLRGN9J, track1_AR8, track2_AR8, FILLRGN8, FILLRGN8J, track1_AR7, track2_AR7, FILLRGN7, FILLRGN7J, track1_AR6, track2_AR6, FILLRGN6, FILLRGN6J, track1_AR5, track2_AR5, FILLRGN5, FILLRGN5J, track1_AR4, track2_AR4, FILLRGN4, FILLRGN4J, track1_AR3, track2_AR3, FILLRGN3, FILLRGN3J, track1_AR2, track2_AR2, FILLRGN2, FILLRGN2J, track1_AR1, track2_AR1, FILLRGN1, FILLRGN1J, track1_AR0, track2_AR0, FILLRGN0, FILLRGN0J }, "");
        }



    /// <summary>
    /// Returns the fixed long name "Bands" for this formula.
    /// </summary>
    public override string LongName
    {   
      get 
      {   
        return "Bands";   
      }
    }
    
    
    
    public override string Description
    {   
      get 
      {   
        return "";   
      }
    }
    
    

    }
}
