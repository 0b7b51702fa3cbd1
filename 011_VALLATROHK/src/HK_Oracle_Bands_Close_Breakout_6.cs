/*
 * Builds a ten-row breakout map and a score line for a chart indicator. For each of ten windows (6
 * to 60 bars), Run tests whether the close sits more than two 10-bar ATRs above that window's
 * lowest low. Each result drives one horizontal row on a fixed 0 to 110 scale. The row is filled
 * with one brush when the test holds and another when it does not. The same ten results are summed
 * into Total (0 to 100 in steps of 10), and TotalA smooths Total over three bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category; an instance keeps no state of its own besides the
    /// DataProvider that Run assigns.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_6 : FormulaBase
    {
        /// <summary>
        /// Adds nothing to the base constructor; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout_6(): base()
        {
        }

        /// <summary>
        /// Returns 42 series: Total and TotalA first, then four per window, from the 60-bar row at
        /// the top down to the 6-bar row at the bottom. Band and A series reach the package only
        /// through the tracks, fills and Total built from them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series is built, because C, L, H and the indicator calls below
            // take no provider argument of their own.
            DataProvider = DP;
            // Upward test for the shortest window is 1 when the close beats the lowest low of the
            // last 6 bars by more than 2 × ATR(10), else 0. Example: lowest low 100, ATR 1.5 and
            // close 103.5 give 103.5 > 103, so 1.
            FormulaData A5 = C > LLV(L,6) + 2 * ATR(10);
            A5.Name = "A5";
            // Mirror of the upward test, true when the close is more than 2 × ATR(10) below the
            // highest high of the last 6 bars.
            FormulaData B5 = C < HHV(H,6) - 2 * ATR(10);
            B5.Name = "B5";
            // 1 while the upward test fired more recently than the downward one (smaller
            // bars-since count), 0 otherwise. Because the comparison is strict, both firing on the
            // same bar gives 0.
            FormulaData AB5 = IF((BARSSINCE(A5) < BARSSINCE(B5)),1,0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            // The same three steps repeat for each suffix N from 10 to 50, with a window of 1.2 ×
            // N bars (10 gives 12, 50 gives 60). Only the window changes; the ATR period stays at
            // 10.
            FormulaData A10 = C > LLV(L,12) + 2 * ATR(10);
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H,12) - 2 * ATR(10);
            B10.Name = "B10";
            FormulaData AB10 = IF((BARSSINCE(A10) < BARSSINCE(B10)),1,0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            FormulaData A15 = C > LLV(L,18) + 2 * ATR(10);
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H,18) - 2 * ATR(10);
            B15.Name = "B15";
            FormulaData AB15 = IF((BARSSINCE(A15) < BARSSINCE(B15)),1,0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            FormulaData A20 = C > LLV(L,24) + 2 * ATR(10);
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H,24) - 2 * ATR(10);
            B20.Name = "B20";
            FormulaData AB20 = IF((BARSSINCE(A20) < BARSSINCE(B20)),1,0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            FormulaData A25 = C > LLV(L,30) + 2 * ATR(10);
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H,30) - 2 * ATR(10);
            B25.Name = "B25";
            FormulaData AB25 = IF((BARSSINCE(A25) < BARSSINCE(B25)),1,0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            FormulaData A30 = C > LLV(L,36) + 2 * ATR(10);
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H,36) - 2 * ATR(10);
            B30.Name = "B30";
            FormulaData AB30 = IF((BARSSINCE(A30) < BARSSINCE(B30)),1,0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            FormulaData A35 = C > LLV(L,42) + 2 * ATR(10);
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H,42) - 2 * ATR(10);
            B35.Name = "B35";
            FormulaData AB35 = IF((BARSSINCE(A35) < BARSSINCE(B35)),1,0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            FormulaData A40 = C > LLV(L,48) + 2 * ATR(10);
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H,48) - 2 * ATR(10);
            B40.Name = "B40";
            FormulaData AB40 = IF((BARSSINCE(A40) < BARSSINCE(B40)),1,0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            FormulaData A45 = C > LLV(L,54) + 2 * ATR(10);
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H,54) - 2 * ATR(10);
            B45.Name = "B45";
            FormulaData AB45 = IF((BARSSINCE(A45) < BARSSINCE(B45)),1,0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            FormulaData A50 = C > LLV(L,60) + 2 * ATR(10);
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H,60) - 2 * ATR(10);
            B50.Name = "B50";
            FormulaData AB50 = IF((BARSSINCE(A50) < BARSSINCE(B50)),1,0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            // Fixed vertical layout: the span from lowest to highest (0 to 110) is cut into width
            // (11) equal rows.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // BandWidth is (110 − 0) / 11 = 10, the height of one row and also the weight each
            // passing test adds to Total.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before. band1 is 100, band2 is 90, and so
            // on to band11 at 0, so bandK = 110 − 10K.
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
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Counts how many of the ten upward tests hold and scales by 10. The result runs from
            // 0 to 100, the same span as band11 to band1. Example: seven passing tests give 70,
            // which lands on band4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // Average of Total over the last 3 bars. Example: 40, 60 and 70 give about 56.7.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Top row, for the 60-bar test, spans band2 to band1 (90 to 100). When A50 is 1,
            // track1 takes the upper band and track2 the lower. When A50 is 0 they swap, so the
            // two lines always cover 90 and 100 and only their order changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both fills use the same pair of lines with opposite conditions, so on a bar where
            // A50 is 0 or 1 exactly one brush covers the row. Both fills are marked extendLR.
            FormulaData fillup_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillup_AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fill_AR50.SetAttrs("extendLR,Brush#70800000");
            // Each later row moves down one band and to a shorter window: A45 on 80 to 90, A40 on
            // 70 to 80, and so on. The track swap and the fill pair are the same as in the row
            // above.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillup_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fill_AR45.SetAttrs("extendLR,Brush#70800000");
            // A40 row, between band4 (70) and band3 (80).
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillup_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fill_AR40.SetAttrs("extendLR,Brush#70800000");
            // A35 row, between band5 (60) and band4 (70).
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillup_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fill_AR35.SetAttrs("extendLR,Brush#70800000");
            // A30 row, between band6 (50) and band5 (60).
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillup_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fill_AR30.SetAttrs("extendLR,Brush#70800000");
            // A25 row, between band7 (40) and band6 (50).
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillup_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fill_AR25.SetAttrs("extendLR,Brush#70800000");
            // A20 row, between band8 (30) and band7 (40).
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillup_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill_AR20.SetAttrs("extendLR,Brush#70800000");
            // A15 row, between band9 (20) and band8 (30).
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillup_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill_AR15.SetAttrs("extendLR,Brush#70800000");
            // A10 row, between band10 (10) and band9 (20).
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillup_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill_AR10.SetAttrs("extendLR,Brush#70800000");
            // Bottom row, for the 6-bar test, between band11 (0) and band10 (10). Adding a row
            // would mean another band and another step in width.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillup_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillup_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData fill_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill_AR5.SetAttrs("extendLR,Brush#70800000");
            // Turns text off for all twenty track lines; Total, TotalA and the fills are not
            // passed to these calls.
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
            // Array order is Total and TotalA, then rows from A50 down to A5, each given as
            // track1, track2, the fill for a passing test and the fill for a failing one. The name
            // argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fillup_AR50, fill_AR50, track1_AR45, track2_AR45, fillup_AR45, fill_AR45, track1_AR40, track2_AR40, fillup_AR40, fill_AR40, track1_AR35, track2_AR35, fillup_AR35, fill_AR35, track1_AR30, track2_AR30, fillup_AR30, fill_AR30, track1_AR25, track2_AR25, fillup_AR25, fill_AR25, track1_AR20, track2_AR20, fillup_AR20, fill_AR20, track1_AR15, track2_AR15, fillup_AR15, fill_AR15, track1_AR10, track2_AR10, fillup_AR10, fill_AR10, track1_AR5, track2_AR5, fillup_AR5, fill_AR5 }, "");
        }
        

        /// <summary>
        /// Display name reported for the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty verbatim string, so the indicator has no description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
