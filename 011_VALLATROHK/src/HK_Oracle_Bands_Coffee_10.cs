/*
 * Rates where each bar's close sits inside the span bounded by the current high and low and by the
 * close ten bars earlier, giving a value between -1 and +1 for ordinary bars. It smooths that
 * value with weighted moving averages of ten lengths, from 5 to 50 in steps of 5, and flags each
 * one as positive or not. The number of positive flags, times ten, is plotted with its own 3-bar
 * average. Each flag also colours one horizontal strip on the same 0 to 110 scale. Run stores the
 * provider, builds every series in order and returns the plotted ones.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_10 : FormulaBase
    {
        public HK_Oracle_Bands_Coffee_10()
        {
        }

        public override string LongName { get => "Bands"; }
        public override string Description { get => ""; }

        /// <summary>
        /// Run builds every series from scratch on each call; the provider is stored first, before
        /// any price series such as CLOSE or HIGH is used.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Per bar, the upper bound is the larger of the close ten bars back and today's high,
            // and the lower bound is the smaller of that close and today's low; e.g. old close
            // 100, high 104, low 98 gives MaxHigh 104 and MinLow 98.
            var MaxHigh = MAX(new[] { REF(CLOSE, 10), HIGH });
            MaxHigh.Name = "MaxHigh";
            var MinLow = MIN(new[] { REF(CLOSE, 10), LOW });
            MinLow.Name = "MinLow";
            var Range = MaxHigh - MinLow;
            Range.Name = "Range";
            // Range is zero only when both bounds meet, so 0.0001 stands in to avoid dividing by
            // zero; with well-formed bars the close then equals both bounds, the numerator is zero
            // and Coffee comes out 0.
            var Divisor = IF(Range == 0, 0.0001, Range);
            Divisor.Name = "Divisor";
            // This equals (2*CLOSE - MaxHigh - MinLow) / Range: +1 at the upper bound, -1 at the
            // lower, 0 at the midpoint; with the bounds above and a close of 103 it is (5 - 1) /
            // 6, about 0.667.
            var Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor;
            Coffee.Name = "Coffee";

            // Each flag is 1 only while its weighted average is strictly above zero; an average of
            // exactly 0 counts as 0.
            var A5 = IF(WMA(Coffee, 5) > 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(WMA(Coffee, 10) > 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(WMA(Coffee, 15) > 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(WMA(Coffee, 20) > 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(WMA(Coffee, 25) > 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(WMA(Coffee, 30) > 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(WMA(Coffee, 35) > 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(WMA(Coffee, 40) > 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(WMA(Coffee, 45) > 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(WMA(Coffee, 50) > 0, 1, 0);
            A50.Name = "A50";
            // Summing the ten 0/1 flags and scaling by 10 puts Total on 0..100 in steps of 10;
            // seven positive averages give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total, so it can fall between the steps; e.g.
            // 60, 70 and 80 give 70, while 60, 70 and 70 give about 66.7.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These constants set the strip grid: (110 - 0) / 11 gives BandWidth 10, so band1
            // through band11 fall at 100, 90, 80 down to 0, on the same scale as Total.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag owns one strip, longest average on top: A50 lies between band1 (100) and
            // band2 (90), A5 between band10 (10) and band11 (0). The flag only swaps which band is
            // track1 and which is track2, so the strip always spans the same two levels.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            // Every strip gets two fills with opposite conditions, one for flag 1 and one for flag
            // 0, each with its own brush, so on any bar exactly one colour covers that strip.
            var FILLRGN_AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FILLRGN_AR50_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILLRGN_AR50_0.SetAttrs("Brush#70800000");
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            var FILLRGN_AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILLRGN_AR45_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILLRGN_AR45_0.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            var FILLRGN_AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILLRGN_AR40_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILLRGN_AR40_0.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            var FILLRGN_AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILLRGN_AR35_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILLRGN_AR35_0.SetAttrs("Brush#70800000");
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            var FILLRGN_AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILLRGN_AR30_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILLRGN_AR30_0.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            var FILLRGN_AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILLRGN_AR25_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILLRGN_AR25_0.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            var FILLRGN_AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILLRGN_AR20_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILLRGN_AR20_0.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            var FILLRGN_AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILLRGN_AR15_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILLRGN_AR15_0.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            var FILLRGN_AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILLRGN_AR10_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLRGN_AR10_0.SetAttrs("Brush#70800000");
            // The bottom strip, for the 5-bar average, uses the last pair of bands, band10 and
            // band11; a new length would need its own band pair, and enough bands from the width
            // constant.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            var FILLRGN_AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLRGN_AR5_1.SetAttrs("Brush#70008000");
            var FILLRGN_AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLRGN_AR5_0.SetAttrs("Brush#70800000");
            // All twenty track series have text display switched off; they feed only the fills and
            // are not themselves in the returned package.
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
            // Only Total, TotalA and the twenty fills are returned, top strip first; the bands,
            // tracks and Coffee appear only through these series.
            return new FormulaPackage(new[]
            {
                Total, TotalA, FILLRGN_AR50_1, FILLRGN_AR50_0, FILLRGN_AR45_1, FILLRGN_AR45_0, FILLRGN_AR40_1,
                FILLRGN_AR40_0, FILLRGN_AR35_1, FILLRGN_AR35_0, FILLRGN_AR30_1, FILLRGN_AR30_0, FILLRGN_AR25_1,
                FILLRGN_AR25_0, FILLRGN_AR20_1, FILLRGN_AR20_0, FILLRGN_AR15_1, FILLRGN_AR15_0, FILLRGN_AR10_1,
                FILLRGN_AR10_0, FILLRGN_AR5_1, FILLRGN_AR5_0
            }, "");
        }
    }
}
