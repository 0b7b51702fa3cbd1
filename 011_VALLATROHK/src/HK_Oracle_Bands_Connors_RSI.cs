/*
 * Builds a chart indicator from the close series. Seven composite oscillators are each the mean of
 * a price RSI, an RSI of STREAK(C) and a shared ranking of one-bar percent change. Each composite
 * is reduced to an at-or-above-50 flag. The flags drive a Total line, which counts how many flags
 * are set and scales the count onto the band levels, and seven horizontal strips, each filled with
 * one brush when its flag is 1 and another when it is 0. All work happens in Run, which must
 * assign the data provider before any series such as C is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula registered under the HK user category; what it plots is whatever Run packages, and
    /// LongName supplies the display name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI : FormulaBase
    {
        public HK_Oracle_Bands_Connors_RSI()
        {

        }

        /// <summary>
        /// Computes every series as a straight chain of declarations, each using only series
        /// declared above it, then returns the plotted subset. The RSI, rank, flag and band series
        /// are not in the returned package, so they serve only as inputs to Total, the tracks and
        /// the fills.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // assign data provider -- DO NOT REMOVE THIS CODE
            DataProvider = DP;

            // START FORMULA

            // indicator formula starts here

            // RSI3
            FormulaData RSI3 = RSI(C, 3);
            RSI3.Name = "RSI3";

            // RSIStreak2
            FormulaData RSISTREAK2 = RSI(STREAK(C), 2);
            RSISTREAK2.Name = "RSISTREAK2";

            // Price RSI periods run 3, 5, 8, 13, 21, 34, 55, and each streak RSI uses the
            // preceding period in that sequence: 2 with 3, 3 with 5, up to 34 with 55. The
            // composites below pair them that way, so changing one period shifts which terms a
            // composite mixes.
            FormulaData RSI5 = RSI(C, 5);
            RSI5.Name = "RSI5";

            // RSIStreak3
            FormulaData RSISTREAK3 = RSI(STREAK(C), 3);
            RSISTREAK3.Name = "RSISTREAK3";

            FormulaData RSI8 = RSI(C, 8);
            RSI8.Name = "RSI8";

            FormulaData RSISTREAK5 = RSI(STREAK(C), 5);
            RSISTREAK5.Name = "RSISTREAK5";

            FormulaData RSI13 = RSI(C, 13);
            RSI13.Name = "RSI13";

            FormulaData RSISTREAK8 = RSI(STREAK(C), 8);
            RSISTREAK8.Name = "RSISTREAK8";

            FormulaData RSI21 = RSI(C, 21);
            RSI21.Name = "RSI21";

            FormulaData RSISTREAK13 = RSI(STREAK(C), 13);
            RSISTREAK13.Name = "RSISTREAK13";

            FormulaData RSI34 = RSI(C, 34);
            RSI34.Name = "RSI34";

            FormulaData RSISTREAK21 = RSI(STREAK(C), 21);
            RSISTREAK21.Name = "RSISTREAK21";

            FormulaData RSI55 = RSI(C, 55);
            RSI55.Name = "RSI55";

            FormulaData RSISTREAK34 = RSI(STREAK(C), 34);
            RSISTREAK34.Name = "RSISTREAK34";

            // One-bar percent change of the close; a move from 50 to 51 gives 100 * 1 / 50 = 2.
            // REF(C, 1) is the divisor, so a previous close of zero makes the denominator zero.
            FormulaData PCTCHG = (FormulaData)100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHG.Name = "PCTCHG";

            // Ranks the percent change over a 100-bar window. The same PRANK series is shared by
            // all seven composites, so only their two RSI terms tell them apart.
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";

            // Connors RSI3
            FormulaData CONNORSRSI3 = (RSI3 + RSISTREAK2 + PRANK) / (FormulaData)3;
            // Each composite is the equally weighted mean of its three terms; with RSI3 at 70,
            // RSISTREAK2 at 40 and PRANK at 55, CONNORSRSI3 is 165 / 3 = 55.
            CONNORSRSI3.Name = "CONNORSRSI3";

            // Connors RSI5
            FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / (FormulaData)3;
            CONNORSRSI5.Name = "CONNORSRSI5";

            // Connors RSI8
            FormulaData CONNORSRSI8 = (RSI8 + RSISTREAK5 + PRANK) / (FormulaData)3;
            CONNORSRSI8.Name = "CONNORSRSI8";

            // Connors RSI13
            FormulaData CONNORSRSI13 = (RSI13 + RSISTREAK8 + PRANK) / (FormulaData)3;
            CONNORSRSI13.Name = "CONNORSRSI13";

            // Connors RSI21
            FormulaData CONNORSRSI21 = (RSI21 + RSISTREAK13 + PRANK) / (FormulaData)3;
            CONNORSRSI21.Name = "CONNORSRSI21";

            // Connors RSI34
            FormulaData CONNORSRSI34 = (RSI34 + RSISTREAK21 + PRANK) / (FormulaData)3;
            CONNORSRSI34.Name = "CONNORSRSI34";

            // Connors RSI55
            FormulaData CONNORSRSI55 = (RSI55 + RSISTREAK34 + PRANK) / (FormulaData)3;
            CONNORSRSI55.Name = "CONNORSRSI55";

            // bands
            FormulaData width = (FormulaData)8;
            width.Name = "width";

            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";

            FormulaData highest = (FormulaData)114.24;
            highest.Name = "highest";

            // BandWidth is (114.24 - 0) / 8 = 14.28, so band1 to band8 step down through 99.96,
            // 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0, subject to floating-point rounding.
            // Each band is built from the one before it, so these declarations must stay in this
            // order.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";

            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            // bands to lines
            FormulaData A3 = IF(CONNORSRSI3 >= 50, (FormulaData)1, (FormulaData)0);
            // Each flag is 1 when its composite is at or above 50 and 0 otherwise, so a composite
            // of exactly 50 counts as set.
            A3.Name = "A3";

            FormulaData A5 = IF(CONNORSRSI5 >= 50, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";

            FormulaData A8 = IF(CONNORSRSI8 >= 50, (FormulaData)1, (FormulaData)0);
            A8.Name = "A8";

            FormulaData A13 = IF(CONNORSRSI13 >= 50, (FormulaData)1, (FormulaData)0);
            A13.Name = "A13";

            FormulaData A21 = IF(CONNORSRSI21 >= 50, (FormulaData)1, (FormulaData)0);
            A21.Name = "A21";

            FormulaData A34 = IF(CONNORSRSI34 >= 50, (FormulaData)1, (FormulaData)0);
            A34.Name = "A34";

            FormulaData A55 = IF(CONNORSRSI55 >= 50, (FormulaData)1, (FormulaData)0);
            A55.Name = "A55";

            // Total is the number of set flags times 14.28, giving steps 0, 14.28, ... up to
            // 99.96; four set flags give 57.12, the level of band4. The multiplier is a literal
            // rather than BandWidth, so editing highest, lowest or width moves the bands without
            // moving Total's steps.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * (FormulaData)14.28;
            Total.Name = "Total";
            Total.SetAttrs("Width3,colorBlack");

            // arrows
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2);
            // The period-3 strip lies between band1 and band2. When A3 is 1, track1 is the upper
            // edge and track2 the lower; when A3 is 0 they swap. The pair therefore covers the
            // same strip on every bar and only the order of its edges changes.
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR3 = IF(A3 == 1, band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");

            // FILLRGN fills between the two tracks on bars where its condition holds. The green
            // and red fills use the conditions A3 == 1 and A3 == 0, which are complementary for
            // the values the flag is built from.
            FormulaData FillGreen3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            FillGreen3.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            FillRed3.SetAttrs("ExpandLLR,Brush#70800000");

            // Each longer period takes the next strip down: 5 uses band2 to band3, 8 uses band3 to
            // band4, and so on until 55 uses band7 to band8. The seven strips thus stack without
            // overlap from 99.96 down to 0, ordered by period.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");

            FormulaData FillGreen5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillGreen5.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillRed5.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(A8 == 1, band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");

            FormulaData FillGreen8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            FillGreen8.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            FillRed8.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(A13 == 1, band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");

            FormulaData FillGreen13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            FillGreen13.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            FillRed13.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR21 = IF(A21 == 1, band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR21 = IF(A21 == 1, band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");

            FormulaData FillGreen21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21);
            FillGreen21.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed21 = FILLRGN(A21 == 0, track1_AR21, track2_AR21);
            FillRed21.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(A34 == 1, band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR34 = IF(A34 == 1, band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");

            FormulaData FillGreen34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34);
            FillGreen34.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed34 = FILLRGN(A34 == 0, track1_AR34, track2_AR34);
            FillRed34.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR55 = IF(A55 == 1, band7, band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR55 = IF(A55 == 1, band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");

            FormulaData FillGreen55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55);
            FillGreen55.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData FillRed55 = FILLRGN(A55 == 0, track1_AR55, track2_AR55);
            FillRed55.SetAttrs("ExpandLR,Brush#70800000");

            //---------- text
            SETTEXTVISIBLE(track1_AR3, false);
            // Text is hidden for all fourteen track lines; Total and the fills are not passed to
            // SETTEXTVISIBLE, so their text setting is left as it is.
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // The package lists Total first, then for each period its two tracks followed by its
            // two fills, in ascending period order. Only series placed in this array are returned
            // to the caller.
            return new FormulaPackage(new FormulaData[] { Total,

                track1_AR3, track2_AR3, FillGreen3, FillRed3,
                track1_AR5, track2_AR5, FillGreen5, FillRed5,
                track1_AR8, track2_AR8, FillGreen8, FillRed8,
                track1_AR13, track2_AR13, FillGreen13, FillRed13,
                track1_AR21, track2_AR21, FillGreen21, FillRed21,
                track1_AR34, track2_AR34, FillGreen34, FillRed34,
                track1_AR55, track2_AR55, FillGreen55, FillRed55 }, "");
        }

        /// <summary>
        /// Name the host shows for this formula; Description returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
