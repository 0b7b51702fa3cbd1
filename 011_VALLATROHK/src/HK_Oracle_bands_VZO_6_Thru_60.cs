/*
 * Builds a chart indicator that scores, bar by bar, how many of ten volume-based ratios are zero
 * or positive. A signed volume series feeds ten ratios of exponential averages with periods 6 to
 * 60 in steps of 6. Each ratio becomes a 0/1 flag, and the flags sum into a 0–100 score that also
 * gets a 3-bar average. Each flag also drives a horizontal strip between two fixed levels, filled
 * with one of two brushes depending on the flag. The host calls Run with a data provider and draws
 * the returned series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula grouped under the HK category; Run rebuilds every output series from scratch on each
    /// call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_bands_VZO_6_Thru_60()
        {
        }

        /// <summary>
        /// Returns 42 series in a fixed order: the score and its average, then four series per
        /// period from the longest period to the shortest. Those four are the two track lines and
        /// their two fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series below is built, and all of them are
            // derived from the data it supplies.
            this.DataProvider = DP;
            // Signed volume: a bar whose close is above the previous close contributes +V, and any
            // other bar contributes -V, including one with an unchanged close. Example: closes 10,
            // 11, 11 with volume 500 on the last two bars give +500 and then -500.
            FormulaData R = IF(C > REF(C, 1), V, -V);

            R.Name = "R";
            // Each ratio divides the EMA of signed volume by the EMA of raw volume over the same
            // period and scales by 100. With non-negative volume it therefore stays within -100 to
            // 100, and it reads 100 after a run of only rising closes. The suffix in each name
            // does not match its period: VZO5 uses 6 and VZO50 uses 60.
            FormulaData VZO5 = 100 * (EMA(R, 6) / EMA(V, 6));
            VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(R, 12) / EMA(V, 12));
            VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 18) / EMA(V, 18));
            VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 24) / EMA(V, 24));
            VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 30) / EMA(V, 30));
            VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 36) / EMA(V, 36));
            VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 42) / EMA(V, 42));
            VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 48) / EMA(V, 48));
            VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 54) / EMA(V, 54));
            VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(R, 60) / EMA(V, 60));
            VZO50.Name = "VZO50";

            // These constants only set the drawing grid. The three values are plain numbers
            // wrapped as series so they can be combined with the other series.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // BandWidth = (110 - 0) / 11 = 10. Each band steps down by that amount, from band1 =
            // 100 and band2 = 90 down to band11 = 0. That yields ten 10-point strips covering the
            // same 0–100 range as Total.
            FormulaData BandWidth = (highest - lowest) / width;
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
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Each flag is 1 when its ratio is zero or positive and 0 otherwise. These flags are
            // the only link between the ratios and everything drawn below.
            FormulaData A5 = IF(VZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(VZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(VZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(VZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(VZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(VZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(VZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(VZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(VZO50 >= 0, 1, 0);
            A50.Name = "A50";
            // Counts the ratios that are non-negative and scales by 10, so Total moves in steps of
            // 10 from 0 to 100. For example, seven flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score; scores of 70, 80 and 90 on consecutive bars
            // give 80 on the last one.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The strip for the 60-period ratio sits at the top, between band1 and band2 (100 and
            // 90). When the flag is 1, track1 is the upper line and track2 the lower one; when it
            // is 0 they swap. The pair therefore always spans the same strip, and only the order
            // of the two lines records the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of lines. Because a flag
            // can only be 0 or 1, each bar's strip is covered by exactly one brush: the first when
            // the flag is 1, the second when it is 0.
            FormulaData FILLTRACK1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FILLTRACK1_AR50.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILLTRACK2_AR50.SetAttrs("Brush#70800000");

            // The same pattern repeats one strip lower for each shorter period: here the 54-period
            // flag fills the strip from 90 to 80. Changing one block's bands or brushes affects
            // only that strip.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILLTRACK1_AR45.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILLTRACK2_AR45.SetAttrs("Brush#70800000");

            // The 48-period flag occupies the strip from 80 to 70; the strips must not overlap, or
            // one fill would hide another.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILLTRACK1_AR40.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILLTRACK2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILLTRACK1_AR35.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILLTRACK2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILLTRACK1_AR30.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILLTRACK2_AR30.SetAttrs("Brush#70800000");

            // The 30-period flag covers the strip from 50 to 40, the midpoint of the stack.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILLTRACK1_AR25.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILLTRACK2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILLTRACK1_AR20.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILLTRACK2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILLTRACK1_AR15.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILLTRACK2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILLTRACK1_AR10.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLTRACK2_AR10.SetAttrs("Brush#70800000");

            // The 6-period flag takes the bottom strip, between band10 and band11 (10 and 0),
            // which completes the ten strips.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLTRACK1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLTRACK1_AR5.SetAttrs("Brush#70008000");
            FormulaData FILLTRACK2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLTRACK2_AR5.SetAttrs("Brush#70800000");

            // Hides the value text of all twenty track lines; the fills and the Total and TotalA
            // series are left untouched here.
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

            // Series are handed back with Total and TotalA first, then the strips from top to
            // bottom, matching band1 at the top. Reordering this array changes only the sequence
            // of the returned series, not their values.
            return new FormulaPackage(new FormulaData[] { 
                Total, TotalA, 
                track1_AR50, track2_AR50,FILLTRACK1_AR50, FILLTRACK2_AR50,
                track1_AR45, track2_AR45, FILLTRACK1_AR45, FILLTRACK2_AR45, 
                track1_AR40, track2_AR40, FILLTRACK1_AR40, FILLTRACK2_AR40, 
                track1_AR35, track2_AR35, FILLTRACK1_AR35, FILLTRACK2_AR35, 
                track1_AR30, track2_AR30, FILLTRACK1_AR30, FILLTRACK2_AR30, 
                track1_AR25, track2_AR25, FILLTRACK1_AR25, FILLTRACK2_AR25, 
                track1_AR20, track2_AR20, FILLTRACK1_AR20, FILLTRACK2_AR20, 
                track1_AR15, track2_AR15, FILLTRACK1_AR15, FILLTRACK2_AR15, 
                track1_AR10, track2_AR10, FILLTRACK1_AR10, FILLTRACK2_AR10,
                track1_AR5, track2_AR5, FILLTRACK1_AR5, FILLTRACK2_AR5
            }, "");
        }

        /// <summary>
        /// Display name the host shows for this formula.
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
