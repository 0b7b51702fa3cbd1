/*
 * Draws a stacked strip chart of money-flow readings on a fixed vertical scale. Run first computes
 * each bar's money flow volume from high, low, close and volume. For the lookbacks 4, 8, … 80 it
 * reduces the ratio of averaged money flow to averaged volume to a 0/1 flag. The twenty flags are
 * summed into Total, and Total's rise or fall drives the bottom row. Each of the 21 rows is two
 * lines on adjacent band levels plus two fills, one for each flag state, and all rows are returned
 * together in one FormulaPackage. LongName and Description supply the label and an empty
 * description.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the "HK" user category; the class adds no fields, so all state
    /// lives in the series built inside Run.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Chaikin_Money_Flow_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Empty constructor; all work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_20_Chaikin_Money_Flow_4_Thru_80_Bands() : base()
        {

        }

        /// <summary>
        /// Rebuilds every series on each call and returns 84 of them: four per row for 21 rows. The
        /// rows run from the 80-bar lookback at the top of the scale down to the Total row at the
        /// bottom.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before HIGH, LOW, CLOSE and VOL are used, so the series below are
            // built from the provider passed to this call.
            base.DataProvider = DP;
            // The bar's range. It is zero on a bar whose high equals its low, and the next line
            // guards against that case.
            FormulaData D = HIGH - LOW; D.Name = "D";
            // Money flow volume: the close's position in the range, scaled from -1 to +1, times
            // volume. Close at the high gives (D - 0)/D = +1, so AD = VOL. Close at the low gives
            // -VOL, and close at mid-range gives 0. When D is 0, AD is set to 0 rather than
            // dividing by zero.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";

            // MA(AD, 4) / MA(VOL, 4) equals the 4-bar sum of AD over the 4-bar sum of volume,
            // because both averages divide by 4. A1 is 1 when that ratio is zero or positive and 0
            // when it is negative. For example, AD summing to -300 over volume of 1000 gives -0.3,
            // so A1 = 0. If average volume is 0, the ratio is forced to 0 and A1 becomes 1.
            FormulaData MV1 = MA(VOL, 4); MV1.Name = "MV1"; FormulaData A1 = IF(IF(MV1 == 0, 0, MA(AD, 4) / MV1) >= 0, 1, 0); A1.Name = "A1"; 
            // Same test as A1 with each line's lookback 4 bars longer. Ak uses a period of 4 × k,
            // so A2 uses 8 bars and A10 uses 40.
            FormulaData MV2 = MA(VOL, 8); MV2.Name = "MV2"; FormulaData A2 = IF(IF(MV2 == 0, 0, MA(AD, 8) / MV2) >= 0, 1, 0); A2.Name = "A2"; 
            FormulaData MV3 = MA(VOL, 12); MV3.Name = "MV3"; FormulaData A3 = IF(IF(MV3 == 0, 0, MA(AD, 12) / MV3) >= 0, 1, 0); A3.Name = "A3"; 
            FormulaData MV4 = MA(VOL, 16); MV4.Name = "MV4"; FormulaData A4 = IF(IF(MV4 == 0, 0, MA(AD, 16) / MV4) >= 0, 1, 0); A4.Name = "A4"; 
            FormulaData MV5 = MA(VOL, 20); MV5.Name = "MV5"; FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 20) / MV5) >= 0, 1, 0); A5.Name = "A5"; 
            FormulaData MV6 = MA(VOL, 24); MV6.Name = "MV6"; FormulaData A6 = IF(IF(MV6 == 0, 0, MA(AD, 24) / MV6) >= 0, 1, 0); A6.Name = "A6"; 
            FormulaData MV7 = MA(VOL, 28); MV7.Name = "MV7"; FormulaData A7 = IF(IF(MV7 == 0, 0, MA(AD, 28) / MV7) >= 0, 1, 0); A7.Name = "A7"; 
            FormulaData MV8 = MA(VOL, 32); MV8.Name = "MV8"; FormulaData A8 = IF(IF(MV8 == 0, 0, MA(AD, 32) / MV8) >= 0, 1, 0); A8.Name = "A8"; 
            FormulaData MV9 = MA(VOL, 36); MV9.Name = "MV9"; FormulaData A9 = IF(IF(MV9 == 0, 0, MA(AD, 36) / MV9) >= 0, 1, 0); A9.Name = "A9"; 
            FormulaData MV10 = MA(VOL, 40); MV10.Name = "MV10"; FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 40) / MV10) >= 0, 1, 0); A10.Name = "A10"; 
            FormulaData MV11 = MA(VOL, 44); MV11.Name = "MV11"; FormulaData A11 = IF(IF(MV11 == 0, 0, MA(AD, 44) / MV11) >= 0, 1, 0); A11.Name = "A11"; 
            FormulaData MV12 = MA(VOL, 48); MV12.Name = "MV12"; FormulaData A12 = IF(IF(MV12 == 0, 0, MA(AD, 48) / MV12) >= 0, 1, 0); A12.Name = "A12"; 
            FormulaData MV13 = MA(VOL, 52); MV13.Name = "MV13"; FormulaData A13 = IF(IF(MV13 == 0, 0, MA(AD, 52) / MV13) >= 0, 1, 0); A13.Name = "A13"; 
            FormulaData MV14 = MA(VOL, 56); MV14.Name = "MV14"; FormulaData A14 = IF(IF(MV14 == 0, 0, MA(AD, 56) / MV14) >= 0, 1, 0); A14.Name = "A14"; 
            FormulaData MV15 = MA(VOL, 60); MV15.Name = "MV15"; FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 60) / MV15) >= 0, 1, 0); A15.Name = "A15"; 
            FormulaData MV16 = MA(VOL, 64); MV16.Name = "MV16"; FormulaData A16 = IF(IF(MV16 == 0, 0, MA(AD, 64) / MV16) >= 0, 1, 0); A16.Name = "A16"; 
            FormulaData MV17 = MA(VOL, 68); MV17.Name = "MV17"; FormulaData A17 = IF(IF(MV17 == 0, 0, MA(AD, 68) / MV17) >= 0, 1, 0); A17.Name = "A17"; 
            FormulaData MV18 = MA(VOL, 72); MV18.Name = "MV18"; FormulaData A18 = IF(IF(MV18 == 0, 0, MA(AD, 72) / MV18) >= 0, 1, 0); A18.Name = "A18";
            FormulaData MV19 = MA(VOL, 76); MV19.Name = "MV19"; FormulaData A19 = IF(IF(MV19 == 0, 0, MA(AD, 76) / MV19) >= 0, 1, 0); A19.Name = "A19";
            // Longest lookback, 80 bars; A20 drives the top row of the chart.
            FormulaData MV20 = MA(VOL, 80); MV20.Name = "MV20"; FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 80) / MV20) >= 0, 1, 0); A20.Name = "A20";

            // Counts how many of the twenty lookbacks show zero or positive money flow, so Total
            // lies between 0 and 20. For example, if only the 4- and 8-bar ratios are negative,
            // Total is 18. The bottom row compares Total with its previous bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The scale is fixed and does not depend on the data: levels run from 42 down in equal
            // steps.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            // (42 - 0) / 21 gives a step of 2 between adjacent band levels.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one step below the last, so bandk = 42 - 2k: band1 = 40, band2 = 38,
            // band10 = 22.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            // band21 = 0 and band22 = -2. The step from band21 to band22 goes one level below
            // lowest and holds the Total row beneath the twenty flag rows.
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";

            // AR20
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // Both tracks always sit on the same two levels; the flag only decides which track
            // takes the upper level. When A20 is 1, track1 is at 40 and track2 at 38; when A20 is
            // 0, they swap.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            // The two fills use opposite conditions on A20, so on any bar exactly one of them
            // shades the row between its two tracks. This choice of fill is what shows the flag's
            // state.
            FormulaData AR20_Red = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR20_Blue = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");


            // AR19
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData AR19_Red = FILLRGN(A19 == 1, track1_AR19, track2_AR19); AR19_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR19_Blue = FILLRGN(A19 == 0, track1_AR19, track2_AR19); AR19_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR18
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData AR18_Red = FILLRGN(A18 == 1, track1_AR18, track2_AR18); AR18_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR18_Blue = FILLRGN(A18 == 0, track1_AR18, track2_AR18); AR18_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR17
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData AR17_Red = FILLRGN(A17 == 1, track1_AR17, track2_AR17); AR17_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR17_Blue = FILLRGN(A17 == 0, track1_AR17, track2_AR17); AR17_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR16
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData AR16_Red = FILLRGN(A16 == 1, track1_AR16, track2_AR16); AR16_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR16_Blue = FILLRGN(A16 == 0, track1_AR16, track2_AR16); AR16_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR15
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AR15_Red = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR15_Blue = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR14
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData AR14_Red = FILLRGN(A14 == 1, track1_AR14, track2_AR14); AR14_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR14_Blue = FILLRGN(A14 == 0, track1_AR14, track2_AR14); AR14_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR13
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData AR13_Red = FILLRGN(A13 == 1, track1_AR13, track2_AR13); AR13_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR13_Blue = FILLRGN(A13 == 0, track1_AR13, track2_AR13); AR13_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR12
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData AR12_Red = FILLRGN(A12 == 1, track1_AR12, track2_AR12); AR12_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR12_Blue = FILLRGN(A12 == 0, track1_AR12, track2_AR12); AR12_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR11
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData AR11_Red = FILLRGN(A11 == 1, track1_AR11, track2_AR11); AR11_Red.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData AR11_Blue = FILLRGN(A11 == 0, track1_AR11, track2_AR11); AR11_Blue.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR10
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            // From this row down to A1, the fills use a second pair of brush strings, which
            // visually separates the ten shorter lookbacks from the ten longer ones. The variable
            // names stay Red and Blue.
            FormulaData AR10_Red = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR10_Blue = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR9
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData AR9_Red = FILLRGN(A9 == 1, track1_AR9, track2_AR9); AR9_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR9_Blue = FILLRGN(A9 == 0, track1_AR9, track2_AR9); AR9_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR8
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData AR8_Red = FILLRGN(A8 == 1, track1_AR8, track2_AR8); AR8_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR8_Blue = FILLRGN(A8 == 0, track1_AR8, track2_AR8); AR8_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR7
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData AR7_Red = FILLRGN(A7 == 1, track1_AR7, track2_AR7); AR7_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR7_Blue = FILLRGN(A7 == 0, track1_AR7, track2_AR7); AR7_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR6
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData AR6_Red = FILLRGN(A6 == 1, track1_AR6, track2_AR6); AR6_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR6_Blue = FILLRGN(A6 == 0, track1_AR6, track2_AR6); AR6_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR5
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AR5_Red = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR5_Blue = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR4
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData AR4_Red = FILLRGN(A4 == 1, track1_AR4, track2_AR4); AR4_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR4_Blue = FILLRGN(A4 == 0, track1_AR4, track2_AR4); AR4_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR3
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData AR3_Red = FILLRGN(A3 == 1, track1_AR3, track2_AR3); AR3_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR3_Blue = FILLRGN(A3 == 0, track1_AR3, track2_AR3); AR3_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR2
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData AR2_Red = FILLRGN(A2 == 1, track1_AR2, track2_AR2); AR2_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR2_Blue = FILLRGN(A2 == 0, track1_AR2, track2_AR2); AR2_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR1
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData AR1_Red = FILLRGN(A1 == 1, track1_AR1, track2_AR1); AR1_Red.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData AR1_Blue = FILLRGN(A1 == 0, track1_AR1, track2_AR1); AR1_Blue.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom row, band21 to band22 (0 to -2), is driven by whether Total is at least
            // its value one bar earlier. It does not use a single flag. For example, Total going
            // from 12 to 12 or from 12 to 15 takes the first branch, and 12 to 9 takes the second.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");

            // The fill conditions split on Total >= REF(Total, 1) versus Total < REF(Total, 1), so
            // this row gets its own brush pair for rising-or-unchanged and falling bars.
            FormulaData AR0_Red = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0); AR0_Red.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR0_Blue = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0); AR0_Blue.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is switched off for all 42 track series, one call for each track of
            // each row.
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
            SETTEXTVISIBLE(track2_AR0, false);
            SETTEXTVISIBLE(track1_AR0, false);

            // The order is fixed per row: track1, track2, then the two fills. Rows run from the
            // 80-bar row down to the Total row. Adding or removing a row means keeping this list,
            // the band levels and the hide calls in step.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20,        track2_AR20,
                AR20_Red, AR20_Blue,
                track1_AR19,        track2_AR19,
                AR19_Red, AR19_Blue,
                track1_AR18,        track2_AR18,
                AR18_Red, AR18_Blue,
                track1_AR17,        track2_AR17,
                AR17_Red, AR17_Blue,
                track1_AR16,        track2_AR16,
                AR16_Red, AR16_Blue,
                track1_AR15,        track2_AR15,
                AR15_Red, AR15_Blue,
                track1_AR14,        track2_AR14,
                AR14_Red, AR14_Blue,
                track1_AR13,        track2_AR13,
                AR13_Red, AR13_Blue,
                track1_AR12,        track2_AR12,
                AR12_Red, AR12_Blue,
                track1_AR11,        track2_AR11,
                AR11_Red, AR11_Blue,
                track1_AR10,        track2_AR10,
                AR10_Red, AR10_Blue,
                track1_AR9,        track2_AR9,
                AR9_Red, AR9_Blue,
                track1_AR8,        track2_AR8,
                AR8_Red, AR8_Blue,
                track1_AR7,        track2_AR7,
                AR7_Red, AR7_Blue,
                track1_AR6,        track2_AR6,
                AR6_Red, AR6_Blue,
                track1_AR5,        track2_AR5,
                AR5_Red, AR5_Blue,
                track1_AR4,        track2_AR4,
                AR4_Red, AR4_Blue,
                track1_AR3,        track2_AR3,
                AR3_Red, AR3_Blue,
                track1_AR2,        track2_AR2,
                AR2_Red, AR2_Blue,
                track1_AR1,        track2_AR1,
                AR1_Red, AR1_Blue,
                track1_AR0,        track2_AR0,
                AR0_Red, AR0_Blue,
            }, "");
        }


        /// <summary>
        /// The label this indicator is listed under.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
