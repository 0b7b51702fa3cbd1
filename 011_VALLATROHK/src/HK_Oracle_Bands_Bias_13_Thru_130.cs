/*
 * Builds a chart indicator that scores, bar by bar, how far the closing price sits above or below
 * ten simple moving averages of increasing length. Run computes the percent gap between CLOSE and
 * its average for periods 13 through 130 in steps of 13 and turns each gap into a 0 or 1 flag. It
 * sums the flags, times ten, into Total and smooths that over three bars into TotalA. The same
 * flags also pick a fill for ten horizontal stripes on a fixed 0 to 100 scale, with the longest
 * period at the top. All series are built in one pass inside Run and handed back together in a
 * single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Shown under the "HK" category. CLOSE, MA, IF, FILLRGN, SETTEXTVISIBLE and the DataProvider
    /// property are called unqualified, so they come from FormulaBase.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Bias_13_Thru_130 : FormulaBase
    {

        /// <summary>
        /// Nothing is set up here; every series is created fresh inside Run.
        /// </summary>
        public HK_Oracle_Bands_Bias_13_Thru_130()
        {

        }

        public override string LongName
        {
            get
            {
                // Only this fixed display name is returned, whatever the class name.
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

        /// <summary>
        /// Works as a fixed pipeline: percent gaps, then 0/1 flags, then the Total score and its
        /// average, then ten stripe blocks that each read one flag. Each later step only reads
        /// series made earlier, so the blocks must stay in this order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before CLOSE is first read, since every series below starts
            // from CLOSE.
            DataProvider = DP;
            FormulaData BIAS5;
            // Percent gap of the close from its 13-bar average. For example, a close of 105
            // against an average of 100 gives (105 - 100) / 100 * 100 = 5, and a close of 95 gives
            // -5. The nine series after this one repeat the formula and change only the period:
            // 26, 39, 52 and so on up to 130.
            BIAS5 = (CLOSE - MA(CLOSE, 13)) / MA(CLOSE, 13) * 100;
            BIAS5.Name = "BIAS5";
            FormulaData BIAS10;
            BIAS10 = (CLOSE - MA(CLOSE, 26)) / MA(CLOSE, 26) * 100;
            BIAS10.Name = "BIAS10";
            FormulaData BIAS15;
            BIAS15 = (CLOSE - MA(CLOSE, 39)) / MA(CLOSE, 39) * 100;
            BIAS15.Name = "BIAS15";
            FormulaData BIAS20;
            BIAS20 = (CLOSE - MA(CLOSE, 52)) / MA(CLOSE, 52) * 100;
            BIAS20.Name = "BIAS20";
            FormulaData BIAS25;
            BIAS25 = (CLOSE - MA(CLOSE, 65)) / MA(CLOSE, 65) * 100;
            BIAS25.Name = "BIAS25";
            FormulaData BIAS30;
            BIAS30 = (CLOSE - MA(CLOSE, 78)) / MA(CLOSE, 78) * 100;
            BIAS30.Name = "BIAS30";
            FormulaData BIAS35;
            BIAS35 = (CLOSE - MA(CLOSE, 91)) / MA(CLOSE, 91) * 100;
            BIAS35.Name = "BIAS35";
            FormulaData BIAS40;
            BIAS40 = (CLOSE - MA(CLOSE, 104)) / MA(CLOSE, 104) * 100;
            BIAS40.Name = "BIAS40";
            FormulaData BIAS45;
            BIAS45 = (CLOSE - MA(CLOSE, 117)) / MA(CLOSE, 117) * 100;
            BIAS45.Name = "BIAS45";
            FormulaData BIAS50;
            BIAS50 = (CLOSE - MA(CLOSE, 130)) / MA(CLOSE, 130) * 100;
            BIAS50.Name = "BIAS50";
            FormulaData width;
            // The band layout is set by these three constants. BandWidth = (highest - lowest) /
            // width = (110 - 0) / 11 = 10, so changing any of them moves every band level and
            // stripe edge.
            width = 11;
            width.Name = "width";
            FormulaData lowest;
            lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest;
            highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth;
            BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1;
            // band1 = 110 - 10 = 100, and each later band is 10 lower, so band11 = 0. The eleven
            // levels bound ten stripes, one for each flag, on the same 0 to 100 scale as Total.
            band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2;
            band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3;
            band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4;
            band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5;
            band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6;
            band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7;
            band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8;
            band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9;
            band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10;
            band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11;
            band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            FormulaData A5;
            // Flag is 1 when the gap is zero or positive, meaning the close is at or above the
            // 13-bar average, and 0 otherwise. The flags below do the same for the longer periods.
            A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10;
            A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15;
            A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20;
            A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25;
            A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30;
            A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35;
            A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40;
            A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45;
            A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50;
            A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";
            FormulaData Total;
            // Counts the flags that are set and scales the count to 0..100. For example, 7 closes
            // at or above their averages give 7 * 10 = 70, which lines up with band4 (70) on the
            // stripe scale.
            Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            FormulaData TotalA;
            // Three-bar simple average of Total. For example, Totals of 60, 70 and 80 give (60 +
            // 70 + 80) / 3 = 70.
            TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // ================== BIAS50 ==================
            FormulaData track1_AR50;
            // Top stripe, driven by the 130-bar flag. When A50 is 1, track1 is band1 (100) and
            // track2 is band2 (90); when A50 is 0 the two swap. On every bar the pair spans the
            // same 90 to 100 stripe, and only which line is first changes.
            track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50;
            track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData AR50_UP;
            // A50 is always 0 or 1, so on each bar exactly one of this fill and the one below has
            // a true condition. Both fills use the same two tracks and differ only in their brush,
            // which is how the flag picks the stripe colour.
            AR50_UP = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR50_DW;
            AR50_DW = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS45 ==================
            FormulaData track1_AR45;
            // Same pattern one stripe lower, band2 to band3 (80 to 90), for the 117-bar flag. Each
            // block that follows moves down by one band and uses the next shorter period.
            track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45;
            track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_UP;
            AR45_UP = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR45_DW;
            AR45_DW = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS40 ==================
            FormulaData track1_AR40;
            track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40;
            track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_UP;
            AR40_UP = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR40_DW;
            AR40_DW = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS35 ==================
            FormulaData track1_AR35;
            track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35;
            track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_UP;
            AR35_UP = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR35_DW;
            AR35_DW = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS30 ==================
            FormulaData track1_AR30;
            // Middle stripe, band5 to band6 (50 to 60), for the 78-bar flag.
            track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30;
            track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_UP;
            AR30_UP = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR30_DW;
            AR30_DW = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS25 ==================
            FormulaData track1_AR25;
            track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25;
            track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_UP;
            AR25_UP = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR25_DW;
            AR25_DW = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS20 ==================
            FormulaData track1_AR20;
            track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20;
            track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_UP;
            AR20_UP = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR20_DW;
            AR20_DW = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS15 ==================
            FormulaData track1_AR15;
            track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15;
            track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_UP;
            AR15_UP = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR15_DW;
            AR15_DW = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS10 ==================
            FormulaData track1_AR10;
            track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10;
            track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_UP;
            AR10_UP = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR10_DW;
            AR10_DW = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10_DW.SetAttrs("extendLR,Brush#70800000");

            // ================== BIAS5 ==================
            FormulaData track1_AR5;
            // Bottom stripe, band10 to band11 (10 to 0), for the 13-bar flag. Adding a stripe
            // takes a new band, a new flag, a block like this one and four more entries in the
            // returned array.
            track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5;
            track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_UP;
            AR5_UP = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5_UP.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR5_DW;
            AR5_DW = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_DW.SetAttrs("extendLR,Brush#70800000");

            // Passes false for all twenty track series so that no text is shown for them; Total
            // and TotalA are left as they are.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // Only Total, TotalA and the four series of each stripe are returned, top stripe
            // first. The gap series, flags and band levels serve as inputs here and are not
            // returned.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, AR50_UP, AR50_DW,
                track1_AR45, track2_AR45, AR45_UP, AR45_DW,
                track1_AR40, track2_AR40, AR40_UP, AR40_DW,
                track1_AR35, track2_AR35, AR35_UP, AR35_DW,
                track1_AR30, track2_AR30, AR30_UP, AR30_DW,
                track1_AR25, track2_AR25, AR25_UP, AR25_DW,
                track1_AR20, track2_AR20, AR20_UP, AR20_DW,
                track1_AR15, track2_AR15, AR15_UP, AR15_DW,
                track1_AR10, track2_AR10, AR10_UP, AR10_DW,
                track1_AR5, track2_AR5, AR5_UP, AR5_DW
            }, "");
        }
    }
}
