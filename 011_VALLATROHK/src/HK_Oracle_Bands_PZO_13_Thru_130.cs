/*
 * Builds a chart study from closing prices. Each bar's close gets a sign by whether it rose, and
 * the EMA of that signed series is divided by the EMA of the plain close and scaled by 100, at ten
 * lookbacks from 13 to 130 bars. Each ratio is reduced to a 1/0 flag for being at or above zero.
 * The flags are summed into a 0–100 score with a three-bar average. Each flag also colours one
 * strip in a stack of ten horizontal strips. Run stores the provider first, then derives every
 * series from it in one pass.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Study with no fields or setup of its own; all of its output comes from Run.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_13_Thru_130 : FormulaBase
    {
        #region Public Constructors

        public HK_Oracle_Bands_PZO_13_Thru_130()
        {
        }

        #endregion

        #region Public Properties

        public override string LongName => "Bands";

        public override string Description => "";

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds every series as a whole-series expression on the supplied provider and returns
        /// only the score lines and the strip drawings. The EMAs, flags and band levels stay
        /// internal.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any use of C, so that C and the functions built on it read bars from this
            // provider.
            DataProvider = DP;
            // Only a strictly higher close counts as rising, so an unchanged close is negated. For
            // example, closes of 10 then 10 give R = -10, and 10 then 11 give R = 11.
            FormulaData R = IF((C > REF(C, 1)), C, -C);
            R.Name = "R";
            // The ten lookbacks are the multiples of 13 from 13 to 130; the numeric suffixes in
            // the names are labels only. If every bar in the window rose, R equals C and the ratio
            // is 100. If every bar fell, it is -100. Mixed bars fall in between.
            FormulaData PZO5 = 100 * (EMA(R, 13) / EMA(C, 13));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 26) / EMA(C, 26));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 39) / EMA(C, 39));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 52) / EMA(C, 52));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 65) / EMA(C, 65));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 78) / EMA(C, 78));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 91) / EMA(C, 91));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 104) / EMA(C, 104));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 117) / EMA(C, 117));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 130) / EMA(C, 130));
            PZO50.Name = "PZO50";
            // The 0–110 span is split into 11 equal steps. Eleven band levels bound the ten
            // strips, one strip per flag.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so adjacent bands are 10 apart.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The bands step down from the top, so band1 = 100, band2 = 90, and so on to band11 =
            // 0. The values are constant on every bar.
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
            // A ratio of exactly zero counts as set. The flag is 1 for any value of 0 or above and
            // 0 only for negative values.
            FormulaData A5 = IF((PZO5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((PZO10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((PZO15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((PZO20 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((PZO25 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((PZO30 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((PZO35 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((PZO40 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((PZO45 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((PZO50 >= 0), 1, 0);
            A50.Name = "A50";
            // Each set flag adds 10, so the score runs from 0 to 100 in steps of 10. For example,
            // seven flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple three-bar average of the score. For example, scores of 60, 70 and 80 give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The longest lookback owns the top strip, between band1 (100) and band2 (90). Each
            // shorter lookback sits one strip lower. When the flag is 1, track1 is the upper band
            // and track2 the lower. When it is 0 they swap, so the pair always spans the same
            // strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of tracks. On each bar
            // exactly one of them applies, so a set flag paints the strip with this brush and a
            // clear flag with the other.
            FormulaData FL_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FL_AR50.SetAttrs("Brush#70008000");
            FormulaData FL2_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FL2_AR50.SetAttrs("Brush#70800000");
            // Same pattern one strip lower, between band2 (90) and band3 (80).
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FL_AR45.SetAttrs("Brush#70008000");
            FormulaData FL2_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FL2_AR45.SetAttrs("Brush#70800000");
            // Third strip from the top, between 80 and 70.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FL_AR40.SetAttrs("Brush#70008000");
            FormulaData FL2_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FL2_AR40.SetAttrs("Brush#70800000");
            // Fourth strip, between 70 and 60.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FL_AR35.SetAttrs("Brush#70008000");
            FormulaData FL2_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FL2_AR35.SetAttrs("Brush#70800000");
            // Fifth strip, between 60 and 50.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FL_AR30.SetAttrs("Brush#70008000");
            FormulaData FL2_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FL2_AR30.SetAttrs("Brush#70800000");
            // Sixth strip, between 50 and 40.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FL_AR25.SetAttrs("Brush#70008000");
            FormulaData FL2_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FL2_AR25.SetAttrs("Brush#70800000");
            // Seventh strip, between 40 and 30.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FL_AR20.SetAttrs("Brush#70008000");
            FormulaData FL2_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FL2_AR20.SetAttrs("Brush#70800000");
            // Eighth strip, between 30 and 20.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FL_AR15.SetAttrs("Brush#70008000");
            FormulaData FL2_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FL2_AR15.SetAttrs("Brush#70800000");
            // Ninth strip, between 20 and 10.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FL_AR10.SetAttrs("Brush#70008000");
            FormulaData FL2_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FL2_AR10.SetAttrs("Brush#70800000");
            // The shortest lookback owns the bottom strip, between band10 (10) and band11 (0).
            // Every other strip sits above it.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FL_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FL_AR5.SetAttrs("Brush#70008000");
            FormulaData FL2_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FL2_AR5.SetAttrs("Brush#70800000");
            // Turns text visibility off for all twenty track series. Total and TotalA are not
            // passed here, so their text setting is left unchanged.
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
            // Total and TotalA come first. Each strip follows from top to bottom as its two tracks
            // and then its set and clear fills. Reordering the array changes what the package
            // holds in each position. The ratios, flags and band levels are not returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FL_AR50, FL2_AR50, track1_AR45, track2_AR45, FL_AR45, FL2_AR45, track1_AR40, track2_AR40, FL_AR40, FL2_AR40, track1_AR35, track2_AR35, FL_AR35, FL2_AR35, track1_AR30, track2_AR30, FL_AR30, FL2_AR30, track1_AR25, track2_AR25, FL_AR25, FL2_AR25, track1_AR20, track2_AR20, FL_AR20, FL2_AR20, track1_AR15, track2_AR15, FL_AR15, FL2_AR15, track1_AR10, track2_AR10, FL_AR10, FL2_AR10, track1_AR5, track2_AR5, FL_AR5, FL2_AR5 }, "");
        }

        #endregion
    }
}
