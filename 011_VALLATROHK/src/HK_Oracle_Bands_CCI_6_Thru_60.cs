/*
 * Builds a chart indicator that evaluates the CCI ratio (typical price minus its moving average,
 * divided by 0.015 times its average deviation) over ten look-back windows of 6, 12, … 60 bars and
 * reduces each to a 1/0 flag for "at or above zero". The flags are summed and scaled into a 0–100
 * score, which is plotted along with a 3-bar average of that score. Each flag also drives one
 * horizontal strip on a fixed 0–110 scale. The strip is drawn as two swapping track lines whose
 * gap is filled with one brush when the flag is 1 and another when it is 0. All the series are
 * built in Run and handed back in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class for the HK category; all its work happens in Run, and the two property
    /// overrides only supply display text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_6_Thru_60()
        {
        }

        /// <summary>
        /// Computes every series from the supplied data provider and returns them in drawing order.
        /// Nothing is kept between calls except the DataProvider assignment.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, so the base-class price series HIGH, LOW and
            // CLOSE used further down are read against this provider.
            this.DataProvider = DP;

            // The scale is fixed, not taken from data: 110 points from lowest to highest, split
            // into 11 equal steps.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so every band sits 10 points below the one before it.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The bands step down from the top: band1 = 100, band2 = 90, and so on. Each one is
            // derived from the previous one, so changing width, lowest or highest moves all of
            // them together.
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
            // band11 = 0, which equals lowest. The 11 bands therefore bound exactly 10 strips, one
            // for each flag A5…A50.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Typical price per bar, used as the input to all ten CCI calculations.
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // The flag is 1 when the 6-bar CCI is zero or above and 0 otherwise; only the sign of
            // the ratio matters, so the 0.015 factor does not change the result. Each following
            // flag repeats this with a window 6 bars longer.
            FormulaData A5 = IF(((TYP - MA(TYP, 6)) / (0.015 * AVEDEV(TYP, 6))) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((TYP - MA(TYP, 12)) / (0.015 * AVEDEV(TYP, 12))) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((TYP - MA(TYP, 18)) / (0.015 * AVEDEV(TYP, 18))) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((TYP - MA(TYP, 24)) / (0.015 * AVEDEV(TYP, 24))) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30))) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((TYP - MA(TYP, 36)) / (0.015 * AVEDEV(TYP, 36))) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((TYP - MA(TYP, 42)) / (0.015 * AVEDEV(TYP, 42))) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((TYP - MA(TYP, 48)) / (0.015 * AVEDEV(TYP, 48))) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((TYP - MA(TYP, 54)) / (0.015 * AVEDEV(TYP, 54))) >= 0, 1, 0);
            A45.Name = "A45";
            // The widest window, 60 bars. A50 drives the top strip and A5 the bottom one.
            FormulaData A50 = IF(((TYP - MA(TYP, 60)) / (0.015 * AVEDEV(TYP, 60))) >= 0, 1, 0);
            A50.Name = "A50";
            // Counts the flags that are at or above zero and scales the count by 10, so the score
            // runs from 0 to 100 in steps of 10. For example, seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // A 3-bar simple average of the score that smooths its steps. For example, scores of
            // 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Top strip, between band1 (100) and band2 (90). The two tracks always hold those two
            // values but trade places with A50, so one sits on each edge of the strip whatever the
            // flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Mirror image of track1_AR50. Because the two tracks are always in opposite
            // positions, the region between them is always the full strip.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same area under opposite conditions, A50 == 1 and A50 == 0, so
            // exactly one brush colours the strip on every bar. The two brush strings differ only
            // in colour.
            FormulaData track1_AR50sfsolid = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            track1_AR50sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR50sfsolidtemp1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            track1_AR50sfsolidtemp1.SetAttrs("extendLR,Brush#70800000");
            // Same pattern one strip lower, between band2 (90) and band3 (80), driven by A45.
            // Every following block moves down one band and one flag.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR45sfsolid = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            track1_AR45sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR45sfsolidtemp2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            track1_AR45sfsolidtemp2.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR40sfsolid = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            track1_AR40sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR40sfsolidtemp3 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            track1_AR40sfsolidtemp3.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR35sfsolid = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            track1_AR35sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR35sfsolidtemp4 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            track1_AR35sfsolidtemp4.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR30sfsolid = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            track1_AR30sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR30sfsolidtemp5 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            track1_AR30sfsolidtemp5.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR25sfsolid = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            track1_AR25sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR25sfsolidtemp6 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            track1_AR25sfsolidtemp6.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR20sfsolid = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            track1_AR20sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR20sfsolidtemp7 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            track1_AR20sfsolidtemp7.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR15sfsolid = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            track1_AR15sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR15sfsolidtemp8 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            track1_AR15sfsolidtemp8.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR10sfsolid = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            track1_AR10sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR10sfsolidtemp9 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            track1_AR10sfsolidtemp9.SetAttrs("extendLR,Brush#70800000");
            // Bottom strip, between band10 (10) and band11 (0), driven by A5, the 6-bar flag.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR5sfsolid = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            track1_AR5sfsolid.SetAttrs("extendLR,Brush#70008000");
            FormulaData track1_AR5sfsolidtemp10 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            track1_AR5sfsolidtemp10.SetAttrs("extendLR,Brush#70800000");
            // SETTEXTVISIBLE is called with false for all twenty track series, while the fill
            // series and the two score lines are left untouched.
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
            // The bands themselves are not returned; they only position the tracks. Each strip
            // contributes its two tracks and then its two fills, from the top strip (A50) down to
            // the bottom one (A5), after Total and TotalA.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, track1_AR50sfsolid, track1_AR50sfsolidtemp1, track1_AR45, track2_AR45, track1_AR45sfsolid, track1_AR45sfsolidtemp2,
                track1_AR40, track2_AR40, track1_AR40sfsolid, track1_AR40sfsolidtemp3, track1_AR35, track2_AR35, track1_AR35sfsolid, track1_AR35sfsolidtemp4, track1_AR30, track2_AR30,
                track1_AR30sfsolid, track1_AR30sfsolidtemp5, track1_AR25, track2_AR25, track1_AR25sfsolid, track1_AR25sfsolidtemp6, track1_AR20, track2_AR20, track1_AR20sfsolid,
                track1_AR20sfsolidtemp7, track1_AR15, track2_AR15, track1_AR15sfsolid, track1_AR15sfsolidtemp8, track1_AR10, track2_AR10, track1_AR10sfsolid, track1_AR10sfsolidtemp9,
                track1_AR5, track2_AR5, track1_AR5sfsolid, track1_AR5sfsolidtemp10 }, "");
        }

        /// <summary>
        /// Display name returned to the platform for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// No description text is supplied; the getter returns an empty string.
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
