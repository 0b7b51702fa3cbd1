/*
 * Builds a stacked band chart from one volume-weighted price momentum series. Run computes that
 * series and smooths it with twenty exponential averages, with periods from 4 to 80 in steps of 4.
 * Each average becomes a 0/1 flag that is 1 when the average is non-negative. Each flag drives one
 * horizontal strip, two units tall on a fixed 0 to 42 scale, and one of two fill series paints the
 * strip depending on the flag; the longest period sits at the top. A bottom strip instead shows
 * whether the count of set flags rose or held against the prior bar, and the track and fill series
 * come back together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
    {
        /// <summary>
        /// Places the formula under the "LANDERA" category in the formula list.
        /// </summary>
        [JalveVel.Edge.UserCategory("HK")]
        public class HK_Oracle_Bands_20_Weltara_4_Thru_80_Bands: FormulaBase
        {
          /// <summary>
          /// Parameterless constructor with no setup; every series is built inside Run on each
          /// call.
          /// </summary>
          public HK_Oracle_Bands_20_Weltara_4_Thru_80_Bands()
          {
          }
          /// <summary>
          /// Builds every series from the price and volume data reached through DP and returns the
          /// strip series in top-to-bottom order. Nothing is stored in fields of this class between
          /// calls, so each call rebuilds the whole chart.
          /// </summary>
          public override FormulaPackage Run(IDataProvider DP)
          {
            // Comes first because the inherited price, volume and window functions used below (C,
            // H, L, V, HHV, LLV, REF, EMA) are called on this formula, which holds DP as its data
            // source.
            DataProvider = DP;
            // Per-bar change scaled by the two-bar range, then weighted by the average of this
            // bar's and the previous bar's volume. The expression evaluates left to right as ((C -
            // prev C) / range) * (V + prev V) / 2. Example: C 101, prev C 100, HHV(H,2) 102,
            // LLV(L,2) 99 gives 1/3; volumes 1000 and 2000 average to 1500, so A = 500. The
            // divisor is zero when both bars share one single price, and A is then 0.
            var A =  IF((HHV(H, 2.0) - LLV(L, 2.0)) == 0, 0, ((C- REF(C, 1.0)) / (HHV(H, 2.0) - LLV(L, 2.0)) *(V+REF(V, 1.0))/ (FormulaData)2.0)) ; A.Name = "A";
            // The flag is 1 where the 4-bar EMA of A is zero or above and 0 where it is negative.
            // The lines below repeat this with periods growing by 4, so Ak uses period 4k, up to
            // 80 for A20. The exact values 1 and 0 matter, because every strip below tests the
            // flags with ==1.0 and ==0.0.
            var A1 =  IF(EMA(A, 4.0)>=0.0 , 1, 0) ; A1.Name = "A1";
            var A2 =  IF(EMA(A, 8.0)>=0.0 , 1, 0) ; A2.Name = "A2";
            var A3 =  IF(EMA(A, 12.0)>=0.0 , 1, 0) ; A3.Name = "A3";
            var A4 =  IF(EMA(A, 16.0)>=0.0 , 1, 0) ; A4.Name = "A4";
            var A5 =  IF(EMA(A, 20.0)>=0.0 , 1, 0) ; A5.Name = "A5";
            var A6 =  IF(EMA(A, 24.0)>=0.0 , 1, 0) ; A6.Name = "A6";
            var A7 =  IF(EMA(A, 28.0)>=0.0 , 1, 0) ; A7.Name = "A7";
            var A8 =  IF(EMA(A, 32.0)>=0.0 , 1, 0) ; A8.Name = "A8";
            var A9 =  IF(EMA(A, 36.0)>=0.0 , 1, 0) ; A9.Name = "A9";
            // A10, with period 40, is the last flag whose strip uses the upper pair of brush
            // values; A1 to A10 sit below it on a second pair.
            var A10 = IF(EMA(A, 40.0)>=0.0 , 1, 0) ; A10.Name = "A10";
            var A11 = IF(EMA(A, 44.0)>=0.0 , 1, 0) ; A11.Name = "A11";
            var A12 = IF(EMA(A, 48.0)>=0.0 , 1, 0) ; A12.Name = "A12";
            var A13 = IF(EMA(A, 52.0)>=0.0 , 1, 0) ; A13.Name = "A13";
            var A14 = IF(EMA(A, 56.0)>=0.0 , 1, 0) ; A14.Name = "A14";
            var A15 = IF(EMA(A, 60.0)>=0.0 , 1, 0) ; A15.Name = "A15";
            var A16 = IF(EMA(A, 64.0)>=0.0 , 1, 0) ; A16.Name = "A16";
            var A17 = IF(EMA(A, 68.0)>=0.0 , 1, 0) ; A17.Name = "A17";
            var A18 = IF(EMA(A, 72.0)>=0.0 , 1, 0) ; A18.Name = "A18";
            var A19 = IF(EMA(A, 76.0)>=0.0 , 1, 0) ; A19.Name = "A19";
            // A20, with period 80, drives the top strip. Longer EMA periods respond more slowly to
            // changes in A, so the upper strips tend to switch state less often than the lower
            // ones.
            var A20 = IF(EMA(A, 80.0)>=0.0 , 1, 0) ; A20.Name = "A20";
            // Total counts how many of the twenty flags are 1, so it ranges from 0 to 20 on each
            // bar. Example: if the EMAs with periods 4 through 48 are non-negative and the rest
            // are negative, A1 to A12 are 1 and Total is 12. Below, only its change against the
            // prior bar is used, by the bottom strip.
            var Total = (((((((((((((((((((A1 +A2)+A3)+A4)+A5)+A6)+A7)+A8)+A9)+
                            A10)+A11)+A12)+A13)+A14)+A15)+A16)+A17)+A18)+A19)+A20
                            ) ; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total,5.0) ; TotalA.Name = "TotalA"; TotalA.SetAttrs(
                            "Width3,ColorRed");
            // These three constants fix the vertical scale of the chart independently of price:
            // the span from lowest to highest is split into width equal steps.
            var width = (FormulaData)21.0 ; width.Name = "width";
            var lowest = (FormulaData)0.0 ; lowest.Name = "lowest";
            var highest = (FormulaData)42.0 ; highest.Name = "highest";
            // (42 - 0) / 21 = 2, so each strip is two units tall.
            var BandWidth = (highest-lowest)/width ; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from the one above, so bandk = 42 - 2k: band1 =
            // 40, band10 = 22, band20 = 2, band21 = 0 and band22 = -2. Twenty-two levels bound
            // twenty-one strips, one per flag plus one for Total, and changing width, lowest or
            // highest moves every level at once.
            var band1 = highest-BandWidth ; band1.Name = "band1";
            var band2 = band1-BandWidth ; band2.Name = "band2";
            var band3 = band2-BandWidth ; band3.Name = "band3";
            var band4 = band3-BandWidth ; band4.Name = "band4";
            var band5 = band4-BandWidth ; band5.Name = "band5";
            var band6 = band5-BandWidth ; band6.Name = "band6";
            var band7 = band6-BandWidth ; band7.Name = "band7";
            var band8 = band7-BandWidth ; band8.Name = "band8";
            var band9 = band8-BandWidth ; band9.Name = "band9";
            var band10 = band9-BandWidth ; band10.Name = "band10";
            var band11 = band10-BandWidth ; band11.Name = "band11";
            var band12 = band11-BandWidth ; band12.Name = "band12";
            var band13 = band12-BandWidth ; band13.Name = "band13";
            var band14 = band13-BandWidth ; band14.Name = "band14";
            var band15 = band14-BandWidth ; band15.Name = "band15";
            var band16 = band15-BandWidth ; band16.Name = "band16";
            var band17 = band16-BandWidth ; band17.Name = "band17";
            var band18 = band17-BandWidth ; band18.Name = "band18";
            var band19 = band18-BandWidth ; band19.Name = "band19";
            var band20 = band19-BandWidth ; band20.Name = "band20";
            var band21 = band20-BandWidth ; band21.Name = "band21";
            var band22 = band21-BandWidth ; band22.Name = "band22";
            // The top strip, for A20, spans band1 to band2 (40 to 38). Both tracks hold the same
            // two levels on every bar, only swapped: when A20 is 1 track1 takes the upper level,
            // otherwise track2 does. So the strip never moves, and only its fill and the order of
            // its edges change.
            var track1_AR20 = IF((A20==1.0), band1, band2); track1_AR20.Name = 
                            "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF((A20==1.0), band2, band1); track2_AR20.Name = 
                            "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            // Fills between the two A20 tracks on bars where A20 is 1.
            var AR20 = FILLRGN((A20==1.0), track1_AR20, track2_AR20); AR20.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            // Fills the same strip on bars where A20 is 0. Since A20 can only be 0 or 1, exactly
            // one of the two fill conditions holds on each bar.
            var AR20reverse = FILLRGN((A20==0.0), track1_AR20, track2_AR20); 
                            AR20reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each following group repeats the pattern one strip lower, pairing flag Ak with bandm
            // and bandm+1, where m = 21 - k. Here A19 gets band2 and band3 (38 to 36), and A18
            // below gets band3 and band4 (36 to 34).
            var track1_AR19 = IF((A19==1.0), band2, band3); track1_AR19.Name = 
                            "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF((A19==1.0), band3, band2); track2_AR19.Name = 
                            "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            var AR19 = FILLRGN((A19==1.0), track1_AR19, track2_AR19); AR19.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR19reverse = FILLRGN((A19==0.0), track1_AR19, track2_AR19); 
                            AR19reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF((A18==1.0), band3, band4); track1_AR18.Name = 
                            "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF((A18==1.0), band4, band3); track2_AR18.Name = 
                            "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            var AR18 = FILLRGN((A18==1.0), track1_AR18, track2_AR18); AR18.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR18reverse = FILLRGN((A18==0.0), track1_AR18, track2_AR18); 
                            AR18reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF((A17==1.0), band4, band5); track1_AR17.Name = 
                            "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF((A17==1.0), band5, band4); track2_AR17.Name = 
                            "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            var AR17 = FILLRGN((A17==1.0), track1_AR17, track2_AR17); AR17.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR17reverse = FILLRGN((A17==0.0), track1_AR17, track2_AR17); 
                            AR17reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF((A16==1.0), band5, band6); track1_AR16.Name = 
                            "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF((A16==1.0), band6, band5); track2_AR16.Name = 
                            "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            var AR16 = FILLRGN((A16==1.0), track1_AR16, track2_AR16); AR16.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR16reverse = FILLRGN((A16==0.0), track1_AR16, track2_AR16); 
                            AR16reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF((A15==1.0), band6, band7); track1_AR15.Name = 
                            "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF((A15==1.0), band7, band6); track2_AR15.Name = 
                            "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15 = FILLRGN((A15==1.0), track1_AR15, track2_AR15); AR15.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR15reverse = FILLRGN((A15==0.0), track1_AR15, track2_AR15); 
                            AR15reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF((A14==1.0), band7, band8); track1_AR14.Name = 
                            "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF((A14==1.0), band8, band7); track2_AR14.Name = 
                            "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            var AR14 = FILLRGN((A14==1.0), track1_AR14, track2_AR14); AR14.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR14reverse = FILLRGN((A14==0.0), track1_AR14, track2_AR14); 
                            AR14reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF((A13==1.0), band8, band9); track1_AR13.Name = 
                            "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF((A13==1.0), band9, band8); track2_AR13.Name = 
                            "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            var AR13 = FILLRGN((A13==1.0), track1_AR13, track2_AR13); AR13.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR13reverse = FILLRGN((A13==0.0), track1_AR13, track2_AR13); 
                            AR13reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF((A12==1.0), band9, band10); track1_AR12.Name = 
                            "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF((A12==1.0), band10, band9); track2_AR12.Name = 
                            "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            var AR12 = FILLRGN((A12==1.0), track1_AR12, track2_AR12); AR12.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR12reverse = FILLRGN((A12==0.0), track1_AR12, track2_AR12); 
                            AR12reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF((A11==1.0), band10, band11); track1_AR11.Name = 
                            "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF((A11==1.0), band11, band10); track2_AR11.Name = 
                            "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            var AR11 = FILLRGN((A11==1.0), track1_AR11, track2_AR11); AR11.SetAttrs(
                            "ExtendLR,Brush#FF0000FF");
            var AR11reverse = FILLRGN((A11==0.0), track1_AR11, track2_AR11); 
                            AR11reverse.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR10 = IF((A10==1.0), band11, band12); track1_AR10.Name = 
                            "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF((A10==1.0), band12, band11); track2_AR10.Name = 
                            "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 downward both fill series switch to a second pair of brush values. This
            // visually separates the strips for periods 4 through 40 from those for periods 44
            // through 80.
            var AR10 = FILLRGN((A10==1.0), track1_AR10, track2_AR10); AR10.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR10reverse = FILLRGN((A10==0.0), track1_AR10, track2_AR10); 
                            AR10reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A9 uses band12 and band13 (18 to 16), following m = 21 - 9 = 12.
            var track1_AR9 = IF((A9==1.0), band12, band13); track1_AR9.Name = 
                            "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF((A9==1.0), band13, band12); track2_AR9.Name = 
                            "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            var AR9 = FILLRGN((A9==1.0), track1_AR9, track2_AR9); AR9.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR9reverse = FILLRGN((A9==0.0), track1_AR9, track2_AR9); 
                            AR9reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF((A8==1.0), band13, band14); track1_AR8.Name = 
                            "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF((A8==1.0), band14, band13); track2_AR8.Name = 
                            "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            var AR8 = FILLRGN((A8==1.0), track1_AR8, track2_AR8); AR8.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR8reverse = FILLRGN((A8==0.0), track1_AR8, track2_AR8); 
                            AR8reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF((A7==1.0), band14, band15); track1_AR7.Name = 
                            "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF((A7==1.0), band15, band14); track2_AR7.Name = 
                            "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            var AR7 = FILLRGN((A7==1.0), track1_AR7, track2_AR7); AR7.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR7reverse = FILLRGN((A7==0.0), track1_AR7, track2_AR7); 
                            AR7reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF((A6==1.0), band15, band16); track1_AR6.Name = 
                            "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF((A6==1.0), band16, band15); track2_AR6.Name = 
                            "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            var AR6 = FILLRGN((A6==1.0), track1_AR6, track2_AR6); AR6.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR6reverse = FILLRGN((A6==0.0), track1_AR6, track2_AR6); 
                            AR6reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF((A5==1.0), band16, band17); track1_AR5.Name = 
                            "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF((A5==1.0), band17, band16); track2_AR5.Name = 
                            "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5 = FILLRGN((A5==1.0), track1_AR5, track2_AR5); AR5.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR5reverse = FILLRGN((A5==0.0), track1_AR5, track2_AR5); 
                            AR5reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF((A4==1.0), band17, band18); track1_AR4.Name = 
                            "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF((A4==1.0), band18, band17); track2_AR4.Name = 
                            "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            var AR4 = FILLRGN((A4==1.0), track1_AR4, track2_AR4); AR4.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR4reverse = FILLRGN((A4==0.0), track1_AR4, track2_AR4); 
                            AR4reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF((A3==1.0), band18, band19); track1_AR3.Name = 
                            "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF((A3==1.0), band19, band18); track2_AR3.Name = 
                            "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            var AR3 = FILLRGN((A3==1.0), track1_AR3, track2_AR3); AR3.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR3reverse = FILLRGN((A3==0.0), track1_AR3, track2_AR3); 
                            AR3reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF((A2==1.0), band19, band20); track1_AR2.Name = 
                            "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF((A2==1.0), band20, band19); track2_AR2.Name = 
                            "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            var AR2 = FILLRGN((A2==1.0), track1_AR2, track2_AR2); AR2.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            var AR2reverse = FILLRGN((A2==0.0), track1_AR2, track2_AR2); 
                            AR2reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the fastest EMA (period 4), gets the lowest flag strip, from band20 to band21 (2
            // to 0).
            var track1_AR1 = IF((A1==1.0), band20, band21); track1_AR1.Name = 
                            "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF((A1==1.0), band21, band20); track2_AR1.Name = 
                            "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            var AR1 = FILLRGN((A1==1.0), track1_AR1, track2_AR1); AR1.SetAttrs(
                            "ExtendLR,Brush#FF00FFFF");
            // Paints the lowest flag strip on bars where the 4-bar EMA of A is negative.
            var AR1reverse = FILLRGN((A1==0.0), track1_AR1, track2_AR1); 
                            AR1reverse.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, from band21 to band22 (0 to -2), lies below the zero level and
            // tracks Total instead of a single flag. Its condition is whether Total is at least
            // its value one bar earlier. Example: Total 12 after 11, or 12 after 12, is true; 11
            // after 12 is false.
            var track1_AR0 = IF((Total>=REF(Total, 1.0)), band21, band22); 
                            track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs(
                            "width2,ColorBlack");
            var track2_AR0 = IF((Total>=REF(Total, 1.0)), band22, band21); 
                            track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs(
                            "width2,ColorBlack");
            // Fills the bottom strip on bars where Total held or rose.
            var AR0 = FILLRGN((Total>=REF(Total, 1.0)), track1_AR0, track2_AR0);
                            AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Fills the bottom strip on bars where Total fell. This condition is the exact
            // complement of the one above, and it uses a third pair of brush values distinct from
            // both flag-strip pairs.
            var AR0reverse = FILLRGN((Total<REF(Total, 1.0)), track1_AR0, 
                            track2_AR0); AR0reverse.SetAttrs("ExtendLR,Brush#FF800000");
            // Text display is turned off for all 42 track series, two for each of the 21 strips.
            // This affects only how the tracks are shown, not their values.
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
            // The package holds 84 series, four per strip: both tracks, then the fill for the true
            // case, then the reverse fill. Strips are listed from the top one (A20) down to the
            // Total strip, and the package name argument is empty.
            return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, AR20, AR20reverse,
                            track1_AR19, track2_AR19, AR19, AR19reverse, track1_AR18, track2_AR18,
                            AR18, AR18reverse, track1_AR17, track2_AR17, AR17, AR17reverse,
                            track1_AR16, track2_AR16, AR16, AR16reverse, track1_AR15,
                            track2_AR15, AR15, AR15reverse, track1_AR14, track2_AR14, AR14,
                            AR14reverse, track1_AR13, track2_AR13, AR13, AR13reverse,
                            track1_AR12, track2_AR12, AR12, AR12reverse, track1_AR11,
                            track2_AR11, AR11, AR11reverse, track1_AR10, track2_AR10, AR10,
                            AR10reverse, track1_AR9, track2_AR9, AR9, AR9reverse, track1_AR8,
                            track2_AR8, AR8, AR8reverse, track1_AR7, track2_AR7, AR7,
                            AR7reverse, track1_AR6, track2_AR6, AR6, AR6reverse, track1_AR5,
                            track2_AR5, AR5, AR5reverse, track1_AR4, track2_AR4, AR4,
                            AR4reverse, track1_AR3, track2_AR3, AR3, AR3reverse, track1_AR2,
                            track2_AR2, AR2, AR2reverse, track1_AR1, track2_AR1, AR1,
                            AR1reverse, track1_AR0, track2_AR0, AR0, AR0reverse}, "");
          }
          /// <summary>
          /// Short name the host shows for this formula.
          /// </summary>
          public override string LongName
          {
            get { return "Bands"; }
          }
          public override string Description
          {
            // The description text is an empty string.
            get { return ""; }
          }
        }
        
    }
