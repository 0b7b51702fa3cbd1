/*
 * Builds a chart study of 21 stacked horizontal strips, each showing on every bar which of two
 * states one momentum condition is in. Run takes the percent change of the close over 20 lookbacks
 * spaced 4 bars apart (4 to 80 bars) and turns each into a 1/0 flag for a change that is zero or
 * positive. It also counts the flags into a total from 0 to 20. Fixed band levels from 40 down to
 * -2, in steps of 2, give each flag its own two-unit strip: the 80-bar flag is on top and the
 * 4-bar flag at the bottom. A last strip below them shows whether the total rose or held against
 * the previous bar. Each strip is returned as two boundary tracks plus two conditional fills, one
 * per state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category. The class declares no fields, so Run rebuilds every
    /// series from the provider it is given on each call and carries nothing between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_ROC_V1_4_Thru_80_Bands : FormulaBase
    {
        //-------------------------------------------------------------------
        /// <summary>
        /// 构造器
        /// </summary>
        public HK_Oracle_Bands_20_ROC_V1_4_Thru_80_Bands()
        {

        }

        //-------------------------------------------------------------------
        /// <summary>
        /// 公式执行入口: 每当需要计算公式时，程序就会调用Run函数
        /// </summary>
        /// <param name="DP">数据提供类</param>
        /// <returns>公式计算结果包</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the CLOSE expressions below are evaluated
            // against the provider passed to this call.
            DataProvider = DP;

            // Percent rate of change over 4 bars: the close now minus the close 4 bars back,
            // divided by the close 4 bars back, times 100. For example, a close of 110 against 100
            // four bars earlier gives (110 - 100) / 100 * 100 = 10.
            var vFRMLACC_ROC1 = (CLOSE - REF(CLOSE, 4)) / REF(CLOSE, 4) * 100;vFRMLACC_ROC1.Name = "ROC1";
            // The remaining lines repeat the same formula with the lookback growing by 4 each
            // time, so ROCn always looks back n * 4 bars. ROC2 uses 8 bars and ROC10 uses 40. The
            // strip order further down relies on this index-to-lookback pairing.
            var vFRMLACC_ROC2 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100;vFRMLACC_ROC2.Name = "ROC2";
            var vFRMLACC_ROC3 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100;vFRMLACC_ROC3.Name = "ROC3";
            var vFRMLACC_ROC4 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100;vFRMLACC_ROC4.Name = "ROC4";
            var vFRMLACC_ROC5 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100;vFRMLACC_ROC5.Name = "ROC5";
            var vFRMLACC_ROC6 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100;vFRMLACC_ROC6.Name = "ROC6";
            var vFRMLACC_ROC7 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100;vFRMLACC_ROC7.Name = "ROC7";
            var vFRMLACC_ROC8 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100;vFRMLACC_ROC8.Name = "ROC8";
            var vFRMLACC_ROC9 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100;vFRMLACC_ROC9.Name = "ROC9";
            var vFRMLACC_ROC10 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100;vFRMLACC_ROC10.Name = "ROC10";
            var vFRMLACC_ROC11 = (CLOSE - REF(CLOSE, 44)) / REF(CLOSE, 44) * 100;vFRMLACC_ROC11.Name = "ROC11";
            var vFRMLACC_ROC12 = (CLOSE - REF(CLOSE, 48)) / REF(CLOSE, 48) * 100;vFRMLACC_ROC12.Name = "ROC12";
            var vFRMLACC_ROC13 = (CLOSE - REF(CLOSE, 52)) / REF(CLOSE, 52) * 100;vFRMLACC_ROC13.Name = "ROC13";
            var vFRMLACC_ROC14 = (CLOSE - REF(CLOSE, 56)) / REF(CLOSE, 56) * 100;vFRMLACC_ROC14.Name = "ROC14";
            var vFRMLACC_ROC15 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100;vFRMLACC_ROC15.Name = "ROC15";
            var vFRMLACC_ROC16 = (CLOSE - REF(CLOSE, 64)) / REF(CLOSE, 64) * 100;vFRMLACC_ROC16.Name = "ROC16";
            var vFRMLACC_ROC17 = (CLOSE - REF(CLOSE, 68)) / REF(CLOSE, 68) * 100;vFRMLACC_ROC17.Name = "ROC17";
            var vFRMLACC_ROC18 = (CLOSE - REF(CLOSE, 72)) / REF(CLOSE, 72) * 100;vFRMLACC_ROC18.Name = "ROC18";
            var vFRMLACC_ROC19 = (CLOSE - REF(CLOSE, 76)) / REF(CLOSE, 76) * 100;vFRMLACC_ROC19.Name = "ROC19";
            // Longest lookback, 80 bars; its flag drives the topmost strip.
            var vFRMLACC_ROC20 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100;vFRMLACC_ROC20.Name = "ROC20";

            // Each flag is 1 when its rate of change is zero or positive and 0 when it is
            // negative, so a flat price counts as 1. With ROC1 = 10 from the example above, A1 is
            // 1, while ROC1 = -0.5 gives 0. The flags only ever hold 0 or 1, and the ==1 and ==0
            // tests on each strip rely on this to pick one of its two fills.
            var vFRMLACC_A1 = IF(vFRMLACC_ROC1 >= 0, 1, 0);vFRMLACC_A1.Name = "A1";
            var vFRMLACC_A2 = IF(vFRMLACC_ROC2 >= 0, 1, 0);vFRMLACC_A2.Name = "A2";
            var vFRMLACC_A3 = IF(vFRMLACC_ROC3 >= 0, 1, 0);vFRMLACC_A3.Name = "A3";
            var vFRMLACC_A4 = IF(vFRMLACC_ROC4 >= 0, 1, 0);vFRMLACC_A4.Name = "A4";
            var vFRMLACC_A5 = IF(vFRMLACC_ROC5 >= 0, 1, 0);vFRMLACC_A5.Name = "A5";
            var vFRMLACC_A6 = IF(vFRMLACC_ROC6 >= 0, 1, 0);vFRMLACC_A6.Name = "A6";
            var vFRMLACC_A7 = IF(vFRMLACC_ROC7 >= 0, 1, 0);vFRMLACC_A7.Name = "A7";
            var vFRMLACC_A8 = IF(vFRMLACC_ROC8 >= 0, 1, 0);vFRMLACC_A8.Name = "A8";
            var vFRMLACC_A9 = IF(vFRMLACC_ROC9 >= 0, 1, 0);vFRMLACC_A9.Name = "A9";
            var vFRMLACC_A10 = IF(vFRMLACC_ROC10 >= 0, 1, 0);vFRMLACC_A10.Name = "A10";
            var vFRMLACC_A11 = IF(vFRMLACC_ROC11 >= 0, 1, 0);vFRMLACC_A11.Name = "A11";
            var vFRMLACC_A12 = IF(vFRMLACC_ROC12 >= 0, 1, 0);vFRMLACC_A12.Name = "A12";
            var vFRMLACC_A13 = IF(vFRMLACC_ROC13 >= 0, 1, 0);vFRMLACC_A13.Name = "A13";
            var vFRMLACC_A14 = IF(vFRMLACC_ROC14 >= 0, 1, 0);vFRMLACC_A14.Name = "A14";
            var vFRMLACC_A15 = IF(vFRMLACC_ROC15 >= 0, 1, 0);vFRMLACC_A15.Name = "A15";
            var vFRMLACC_A16 = IF(vFRMLACC_ROC16 >= 0, 1, 0);vFRMLACC_A16.Name = "A16";
            var vFRMLACC_A17 = IF(vFRMLACC_ROC17 >= 0, 1, 0);vFRMLACC_A17.Name = "A17";
            var vFRMLACC_A18 = IF(vFRMLACC_ROC18 >= 0, 1, 0);vFRMLACC_A18.Name = "A18";
            var vFRMLACC_A19 = IF(vFRMLACC_ROC19 >= 0, 1, 0);vFRMLACC_A19.Name = "A19";
            var vFRMLACC_A20 = IF(vFRMLACC_ROC20 >= 0, 1, 0);vFRMLACC_A20.Name = "A20";

            // Number of lookbacks whose change is zero or positive: an integer from 0, when all 20
            // are negative, to 20, when none are. For instance, if the 4- to 40-bar changes are up
            // and the 44- to 80-bar ones are down, Total is 10. The bottom strip compares this
            // value with its own value one bar earlier.
            var vFRMLACC_Total = vFRMLACC_A1 + vFRMLACC_A2 + vFRMLACC_A3 + vFRMLACC_A4 + vFRMLACC_A5 + vFRMLACC_A6 + vFRMLACC_A7 + vFRMLACC_A8 + vFRMLACC_A9 + vFRMLACC_A10 + vFRMLACC_A11 + vFRMLACC_A12 + vFRMLACC_A13 + vFRMLACC_A14 + vFRMLACC_A15 + vFRMLACC_A16 + vFRMLACC_A17 + vFRMLACC_A18 + vFRMLACC_A19 + vFRMLACC_A20;
            vFRMLACC_Total.Name = "Total";vFRMLACC_Total.SetAttrs("Width3,ColorBlack");
            // Five-bar simple moving average of Total. For example, totals of 10, 11, 12, 12 and
            // 15 on the last five bars average to 60 / 5 = 12.
            var vFRMLACC_TotalA = MA(vFRMLACC_Total, 5);
            vFRMLACC_TotalA.Name = "TotalA";vFRMLACC_TotalA.SetAttrs("Width3,ColorRed");

            // Strip geometry: the span from lowest to highest is divided into width equal steps,
            // which gives BandWidth = (42 - 0) / 21 = 2. Every band level is derived from
            // BandWidth, so changing width, lowest or highest rescales all strips together.
            var vFRMLCPT_width = (FormulaData)(21);vFRMLCPT_width.Name = "width";
            var vFRMLCPT_lowest = (FormulaData)(0);vFRMLCPT_lowest.Name = "lowest";
            var vFRMLCPT_highest = (FormulaData)(42);vFRMLCPT_highest.Name = "highest";
            var vFRMLCPT_BandWidth = (vFRMLCPT_highest-vFRMLCPT_lowest)/vFRMLCPT_width;vFRMLCPT_BandWidth.Name = "BandWidth";
            // Bands count down from highest one step at a time, so bandN = 42 - 2N: band1 = 40,
            // band2 = 38, band20 = 2, band21 = 0 and band22 = -2. The 20 flag strips use band1
            // through band21. The total's strip uses band21 to band22, so band22 sits one step
            // below lowest.
            var vFRMLCPT_band1 = vFRMLCPT_highest-vFRMLCPT_BandWidth;vFRMLCPT_band1.Name = "band1";
            // Each band is built from the one above it rather than from highest. Inserting or
            // removing a line here therefore shifts every lower level by one step.
            var vFRMLCPT_band2 = vFRMLCPT_band1-vFRMLCPT_BandWidth;vFRMLCPT_band2.Name = "band2";
            var vFRMLCPT_band3 = vFRMLCPT_band2-vFRMLCPT_BandWidth;vFRMLCPT_band3.Name = "band3";
            var vFRMLCPT_band4 = vFRMLCPT_band3-vFRMLCPT_BandWidth;vFRMLCPT_band4.Name = "band4";
            var vFRMLCPT_band5 = vFRMLCPT_band4-vFRMLCPT_BandWidth;vFRMLCPT_band5.Name = "band5";
            var vFRMLCPT_band6 = vFRMLCPT_band5-vFRMLCPT_BandWidth;vFRMLCPT_band6.Name = "band6";
            var vFRMLCPT_band7 = vFRMLCPT_band6-vFRMLCPT_BandWidth;vFRMLCPT_band7.Name = "band7";
            var vFRMLCPT_band8 = vFRMLCPT_band7-vFRMLCPT_BandWidth;vFRMLCPT_band8.Name = "band8";
            var vFRMLCPT_band9 = vFRMLCPT_band8-vFRMLCPT_BandWidth;vFRMLCPT_band9.Name = "band9";
            var vFRMLCPT_band10 = vFRMLCPT_band9-vFRMLCPT_BandWidth;vFRMLCPT_band10.Name = "band10";
            var vFRMLCPT_band11 = vFRMLCPT_band10-vFRMLCPT_BandWidth;vFRMLCPT_band11.Name = "band11";
            var vFRMLCPT_band12 = vFRMLCPT_band11-vFRMLCPT_BandWidth;vFRMLCPT_band12.Name = "band12";
            var vFRMLCPT_band13 = vFRMLCPT_band12-vFRMLCPT_BandWidth;vFRMLCPT_band13.Name = "band13";
            var vFRMLCPT_band14 = vFRMLCPT_band13-vFRMLCPT_BandWidth;vFRMLCPT_band14.Name = "band14";
            var vFRMLCPT_band15 = vFRMLCPT_band14-vFRMLCPT_BandWidth;vFRMLCPT_band15.Name = "band15";
            var vFRMLCPT_band16 = vFRMLCPT_band15-vFRMLCPT_BandWidth;vFRMLCPT_band16.Name = "band16";
            var vFRMLCPT_band17 = vFRMLCPT_band16-vFRMLCPT_BandWidth;vFRMLCPT_band17.Name = "band17";
            var vFRMLCPT_band18 = vFRMLCPT_band17-vFRMLCPT_BandWidth;vFRMLCPT_band18.Name = "band18";
            var vFRMLCPT_band19 = vFRMLCPT_band18-vFRMLCPT_BandWidth;vFRMLCPT_band19.Name = "band19";
            var vFRMLCPT_band20 = vFRMLCPT_band19-vFRMLCPT_BandWidth;vFRMLCPT_band20.Name = "band20";
            var vFRMLCPT_band21 = vFRMLCPT_band20-vFRMLCPT_BandWidth;vFRMLCPT_band21.Name = "band21";
            var vFRMLCPT_band22 = vFRMLCPT_band21-vFRMLCPT_BandWidth;vFRMLCPT_band22.Name = "band22";

            //20_HK_ROC_V1.4_Thru_80_Bands
            var track1_AR20 = IF(vFRMLACC_A20==1,vFRMLCPT_band1,vFRMLCPT_band2);track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
            // Strip AR20, whose first track is built on the line above, lies between band1 (40)
            // and band2 (38) and follows A20, the 80-bar flag. When A20 is 1, track1 takes the
            // upper level and track2 the lower one. When A20 is 0 they trade places, so the pair
            // always spans the same two levels and only their order follows the flag.
            var track2_AR20 = IF(vFRMLACC_A20==1,vFRMLCPT_band2,vFRMLCPT_band1);track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
            // The Long fill is drawn between the two tracks on bars where the flag is 1, and the
            // Short fill where it is 0. Because the flag is only ever 0 or 1, each bar falls under
            // exactly one of the two. The two fills are given different brushes, so the chart
            // shows the strip's state.
            var fillAR20_Long = FILLRGN(vFRMLACC_A20==1,track1_AR20,track2_AR20);fillAR20_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR20_Short = FILLRGN(vFRMLACC_A20==0,track1_AR20,track2_AR20);fillAR20_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each following group repeats the same pattern one band step lower, using the next
            // shorter lookback. AR19 spans band2 to band3 (38 to 36), and in general ARk spans
            // band(21 - k) to band(22 - k).
            var track1_AR19 = IF(vFRMLACC_A19==1,vFRMLCPT_band2,vFRMLCPT_band3);track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF(vFRMLACC_A19==1,vFRMLCPT_band3,vFRMLCPT_band2);track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
            var fillAR19_Long = FILLRGN(vFRMLACC_A19==1,track1_AR19,track2_AR19);fillAR19_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR19_Short = FILLRGN(vFRMLACC_A19==0,track1_AR19,track2_AR19);fillAR19_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR18 = IF(vFRMLACC_A18==1,vFRMLCPT_band3,vFRMLCPT_band4);track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(vFRMLACC_A18==1,vFRMLCPT_band4,vFRMLCPT_band3);track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
            var fillAR18_Long = FILLRGN(vFRMLACC_A18==1,track1_AR18,track2_AR18);fillAR18_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR18_Short = FILLRGN(vFRMLACC_A18==0,track1_AR18,track2_AR18);fillAR18_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF(vFRMLACC_A17==1,vFRMLCPT_band4,vFRMLCPT_band5);track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(vFRMLACC_A17==1,vFRMLCPT_band5,vFRMLCPT_band4);track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
            var fillAR17_Long = FILLRGN(vFRMLACC_A17==1,track1_AR17,track2_AR17);fillAR17_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR17_Short = FILLRGN(vFRMLACC_A17==0,track1_AR17,track2_AR17);fillAR17_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF(vFRMLACC_A16==1,vFRMLCPT_band5,vFRMLCPT_band6);track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(vFRMLACC_A16==1,vFRMLCPT_band6,vFRMLCPT_band5);track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
            var fillAR16_Long = FILLRGN(vFRMLACC_A16==1,track1_AR16,track2_AR16);fillAR16_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR16_Short = FILLRGN(vFRMLACC_A16==0,track1_AR16,track2_AR16);fillAR16_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF(vFRMLACC_A15==1,vFRMLCPT_band6,vFRMLCPT_band7);track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(vFRMLACC_A15==1,vFRMLCPT_band7,vFRMLCPT_band6);track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
            var fillAR15_Long = FILLRGN(vFRMLACC_A15==1,track1_AR15,track2_AR15);fillAR15_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR15_Short = FILLRGN(vFRMLACC_A15==0,track1_AR15,track2_AR15);fillAR15_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR14 = IF(vFRMLACC_A14==1,vFRMLCPT_band7,vFRMLCPT_band8);track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(vFRMLACC_A14==1,vFRMLCPT_band8,vFRMLCPT_band7);track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
            var fillAR14_Long = FILLRGN(vFRMLACC_A14==1,track1_AR14,track2_AR14);fillAR14_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR14_Short = FILLRGN(vFRMLACC_A14==0,track1_AR14,track2_AR14);fillAR14_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF(vFRMLACC_A13==1,vFRMLCPT_band8,vFRMLCPT_band9);track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(vFRMLACC_A13==1,vFRMLCPT_band9,vFRMLCPT_band8);track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
            var fillAR13_Long = FILLRGN(vFRMLACC_A13==1,track1_AR13,track2_AR13);fillAR13_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR13_Short = FILLRGN(vFRMLACC_A13==0,track1_AR13,track2_AR13);fillAR13_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF(vFRMLACC_A12==1,vFRMLCPT_band9,vFRMLCPT_band10);track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(vFRMLACC_A12==1,vFRMLCPT_band10,vFRMLCPT_band9);track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
            var fillAR12_Long = FILLRGN(vFRMLACC_A12==1,track1_AR12,track2_AR12);fillAR12_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR12_Short = FILLRGN(vFRMLACC_A12==0,track1_AR12,track2_AR12);fillAR12_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF(vFRMLACC_A11==1,vFRMLCPT_band10,vFRMLCPT_band11);track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(vFRMLACC_A11==1,vFRMLCPT_band11,vFRMLCPT_band10);track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
            var fillAR11_Long = FILLRGN(vFRMLACC_A11==1,track1_AR11,track2_AR11);fillAR11_Long.SetAttrs("ExtendLR,Brush#FF0000FF");
            var fillAR11_Short = FILLRGN(vFRMLACC_A11==0,track1_AR11,track2_AR11);fillAR11_Short.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR10 = IF(vFRMLACC_A10==1,vFRMLCPT_band11,vFRMLCPT_band12);track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(vFRMLACC_A10==1,vFRMLCPT_band12,vFRMLCPT_band11);track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
            // From AR10 down, the Long and Short fills use a second pair of brushes. This sets the
            // strips for lookbacks of 40 bars and less apart from the 44- to 80-bar strips above
            // them.
            var fillAR10_Long = FILLRGN(vFRMLACC_A10==1,track1_AR10,track2_AR10);fillAR10_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR10_Short = FILLRGN(vFRMLACC_A10==0,track1_AR10,track2_AR10);fillAR10_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF(vFRMLACC_A9==1,vFRMLCPT_band12,vFRMLCPT_band13);track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(vFRMLACC_A9==1,vFRMLCPT_band13,vFRMLCPT_band12);track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
            var fillAR9_Long = FILLRGN(vFRMLACC_A9==1,track1_AR9,track2_AR9);fillAR9_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR9_Short = FILLRGN(vFRMLACC_A9==0,track1_AR9,track2_AR9);fillAR9_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF(vFRMLACC_A8==1,vFRMLCPT_band13,vFRMLCPT_band14);track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(vFRMLACC_A8==1,vFRMLCPT_band14,vFRMLCPT_band13);track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
            var fillAR8_Long = FILLRGN(vFRMLACC_A8==1,track1_AR8,track2_AR8);fillAR8_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR8_Short = FILLRGN(vFRMLACC_A8==0,track1_AR8,track2_AR8);fillAR8_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF(vFRMLACC_A7==1,vFRMLCPT_band14,vFRMLCPT_band15);track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(vFRMLACC_A7==1,vFRMLCPT_band15,vFRMLCPT_band14);track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
            var fillAR7_Long = FILLRGN(vFRMLACC_A7==1,track1_AR7,track2_AR7);fillAR7_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR7_Short = FILLRGN(vFRMLACC_A7==0,track1_AR7,track2_AR7);fillAR7_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF(vFRMLACC_A6==1,vFRMLCPT_band15,vFRMLCPT_band16);track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(vFRMLACC_A6==1,vFRMLCPT_band16,vFRMLCPT_band15);track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
            var fillAR6_Long = FILLRGN(vFRMLACC_A6==1,track1_AR6,track2_AR6);fillAR6_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR6_Short = FILLRGN(vFRMLACC_A6==0,track1_AR6,track2_AR6);fillAR6_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR5 = IF(vFRMLACC_A5==1,vFRMLCPT_band16,vFRMLCPT_band17);track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(vFRMLACC_A5==1,vFRMLCPT_band17,vFRMLCPT_band16);track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
            var fillAR5_Long = FILLRGN(vFRMLACC_A5==1,track1_AR5,track2_AR5);fillAR5_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR5_Short = FILLRGN(vFRMLACC_A5==0,track1_AR5,track2_AR5);fillAR5_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF(vFRMLACC_A4==1,vFRMLCPT_band17,vFRMLCPT_band18);track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(vFRMLACC_A4==1,vFRMLCPT_band18,vFRMLCPT_band17);track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
            var fillAR4_Long = FILLRGN(vFRMLACC_A4==1,track1_AR4,track2_AR4);fillAR4_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR4_Short = FILLRGN(vFRMLACC_A4==0,track1_AR4,track2_AR4);fillAR4_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF(vFRMLACC_A3==1,vFRMLCPT_band18,vFRMLCPT_band19);track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(vFRMLACC_A3==1,vFRMLCPT_band19,vFRMLCPT_band18);track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
            var fillAR3_Long = FILLRGN(vFRMLACC_A3==1,track1_AR3,track2_AR3);fillAR3_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR3_Short = FILLRGN(vFRMLACC_A3==0,track1_AR3,track2_AR3);fillAR3_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF(vFRMLACC_A2==1,vFRMLCPT_band19,vFRMLCPT_band20);track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(vFRMLACC_A2==1,vFRMLCPT_band20,vFRMLCPT_band19);track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
            var fillAR2_Long = FILLRGN(vFRMLACC_A2==1,track1_AR2,track2_AR2);fillAR2_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR2_Short = FILLRGN(vFRMLACC_A2==0,track1_AR2,track2_AR2);fillAR2_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // AR1 follows the 4-bar flag and is the lowest flag strip, between band20 (2) and
            // band21 (0). Its lower level is the upper level of the total's strip below it.
            var track1_AR1 = IF(vFRMLACC_A1==1,vFRMLCPT_band20,vFRMLCPT_band21);track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(vFRMLACC_A1==1,vFRMLCPT_band21,vFRMLCPT_band20);track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
            var fillAR1_Long = FILLRGN(vFRMLACC_A1==1,track1_AR1,track2_AR1);fillAR1_Long.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var fillAR1_Short = FILLRGN(vFRMLACC_A1==0,track1_AR1,track2_AR1);fillAR1_Short.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Bottom strip AR0, between band21 (0) and band22 (-2), follows the flag count instead
            // of a single flag. It is in the Long state when Total is at least its value one bar
            // earlier. For example, a Total of 12 after 11, or 12 after 12, is Long, while 11
            // after 12 is Short. The tracks swap order on the same test the flag strips use.
            var track1_AR0 = IF(vFRMLACC_Total >= REF(vFRMLACC_Total, 1), vFRMLCPT_band21, vFRMLCPT_band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            var track2_AR0 = IF(vFRMLACC_Total >= REF(vFRMLACC_Total, 1), vFRMLCPT_band22, vFRMLCPT_band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // The two fills test >= and < on the same pair of values, so whenever both totals are
            // comparable, only one fill applies on a bar. This mirrors the ==1 and ==0 pair on the
            // flag strips. These fills take a third pair of brushes, distinct from both flag
            // groups.
            var fillAR0_Long = FILLRGN(vFRMLACC_Total >= REF(vFRMLACC_Total, 1), track1_AR0, track2_AR0); fillAR0_Long.SetAttrs("ExtendLR,Brush#FF00FF00");
            var fillAR0_Short = FILLRGN(vFRMLACC_Total < REF(vFRMLACC_Total, 1), track1_AR0, track2_AR0); fillAR0_Short.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off text display for each boundary track: two per strip across 21 strips, 42
            // calls in all. No such call is made for the fill series.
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
            // The bottom strip's tracks are handled the same way. The package returned next lists
            // the strips from AR20 at the top down to AR0, four series each, 84 series in all. A
            // new strip needs both its tracks added here and its four series added to that list.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // Return the result of this formula to system and
            // the last parameter is description for error
            // No error will be ""
            return new FormulaPackage(new FormulaData[] {
                  track1_AR20, track2_AR20, fillAR20_Long, fillAR20_Short
                , track1_AR19, track2_AR19, fillAR19_Long, fillAR19_Short
                , track1_AR18, track2_AR18, fillAR18_Long, fillAR18_Short
                , track1_AR17, track2_AR17, fillAR17_Long, fillAR17_Short
                , track1_AR16, track2_AR16, fillAR16_Long, fillAR16_Short
                , track1_AR15, track2_AR15, fillAR15_Long, fillAR15_Short
                , track1_AR14, track2_AR14, fillAR14_Long, fillAR14_Short
                , track1_AR13, track2_AR13, fillAR13_Long, fillAR13_Short
                , track1_AR12, track2_AR12, fillAR12_Long, fillAR12_Short
                , track1_AR11, track2_AR11, fillAR11_Long, fillAR11_Short
                , track1_AR10, track2_AR10, fillAR10_Long, fillAR10_Short
                , track1_AR9, track2_AR9, fillAR9_Long, fillAR9_Short
                , track1_AR8, track2_AR8, fillAR8_Long, fillAR8_Short
                , track1_AR7, track2_AR7, fillAR7_Long, fillAR7_Short
                , track1_AR6, track2_AR6, fillAR6_Long, fillAR6_Short
                , track1_AR5, track2_AR5, fillAR5_Long, fillAR5_Short
                , track1_AR4, track2_AR4, fillAR4_Long, fillAR4_Short
                , track1_AR3, track2_AR3, fillAR3_Long, fillAR3_Short
                , track1_AR2, track2_AR2, fillAR2_Long, fillAR2_Short
                , track1_AR1, track2_AR1, fillAR1_Long, fillAR1_Short
                , track1_AR0, track2_AR0, fillAR0_Long, fillAR0_Short
            }  ,"" );
        }

        //-------------------------------------------------------------------
        public override string LongName
        {
            // Fixed display name of the formula, the same on every call.
            get
            {
                return "Bands";
            }
        }

        //-------------------------------------------------------------------
        public override string Description
        {
            // No description text is supplied; the getter returns an empty string.
            get
            {
                return "";
            }
        }
    }
}
