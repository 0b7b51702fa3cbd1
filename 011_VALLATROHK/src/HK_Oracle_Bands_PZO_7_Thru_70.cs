/*
 * Builds a ten-row heat-map style chart from closing prices, plus a summary line. A signed close
 * series is averaged over ten periods from 7 to 70 bars, in steps of 7, and each average is
 * divided by the same-period average of the close. Each ratio becomes a 0/1 flag depending on its
 * sign. The flags are counted into Total, and each flag also selects one of two fills for its own
 * horizontal strip on a 0–100 scale. All work happens in Run, which builds every series in order
 * and returns them in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" category; its only computed output comes from Run, and the
    /// two properties supply a display name and an empty description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PZO_7_Thru_70() { }

        /// <summary>
        /// Builds the whole chart in one pass: signed close, ten ratios, flags, count, band levels,
        /// then strip tracks and fills, each stage feeding the next.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored first so that C and the functions used below have data to
            // work on.
            DataProvider = DP;

            // Keeps the close when it rose from the previous bar and negates it otherwise, so an
            // unchanged close counts as a down bar. For example, closes 10, 11, 11 give R values
            // at the second and third bars of 11 and −11.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // Ratio of the EMA of the signed close to the EMA of the close, scaled by 100. If
            // every close rises, R equals C and the ratio is 100. If every close falls, it is
            // −100. With positive prices its sign follows EMA(R) alone. The remaining nine lines
            // repeat this with periods 14 to 70.
            FormulaData PZO5 = 100 * (EMA(R, 7) / EMA(C, 7));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 14) / EMA(C, 14));
            PZO10.Name = "PZO10";
            FormulaData PZO15= 100 * (EMA(R, 21) / EMA(C, 21));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 28) / EMA(C, 28));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 35) / EMA(C, 35));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 42) / EMA(C, 42));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 49) / EMA(C, 49));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 56) / EMA(C, 56));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 63) / EMA(C, 63));
            PZO45.Name = "PZO45";
            FormulaData PZO50= 100 * (EMA(R, 70) / EMA(C, 70));
            PZO50.Name = "PZO50";


            // Band geometry: the 0–110 range is split into 11 steps, so BandWidth is (110 − 0) /
            // 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";


            // Each band is one BandWidth below the previous one, giving band1 = 100, band2 = 90,
            // down to band11 = 0. The ten strips between neighbouring bands therefore cover 0 to
            // 100.
            FormulaData band1 = highest - BandWidth ;
            band1.Name = "band1";	band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth ;
            band2.Name = "band2";	band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth ;
            band3.Name = "band3";	band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth ;
            band4.Name = "band4";	band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth ;
            band5.Name = "band5";	band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth ;
            band6.Name = "band6";	band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth ;
            band7.Name = "band7";	band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth ;
            band8.Name = "band8";	band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth ;
            band9.Name = "band9";	band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth ;
            band10.Name = "band10";	band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth ;
            band11.Name = "band11";	band11.SetAttrs("Width2,ColorBlack");

            // A ratio of exactly zero counts as 1, the same as a positive one. Each flag later
            // picks a strip's fill and adds to Total.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Counts the flags at or above zero and scales by 10, so Total runs from 0 to 100 in
            // steps of 10. For example, seven non-negative ratios give 70, and this matches the
            // number of strips filled with the first brush.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, drawn as a second line to smooth the step changes
            // in the count.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The longest period (70, flag A50) gets the top strip between band1 and band2 (100 to
            // 90). Each block below moves one band lower, ending with the 7-period flag A5 in the
            // 10-to-0 strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";  track1_AR50.SetAttrs("width2,ColorBlack");
            // Both tracks always cover the same two band levels; only which one is first flips
            // with the flag. When A50 is 1, track1 is 100 and track2 is 90; when it is 0 they
            // swap.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";  track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN conditions test the same flag for 1 and for 0, so on any bar just
            // one of the two brushes fills the strip between the tracks.
            FormulaData band_AR50bull = FILLRGN(A50 == 1, track1_AR50, track2_AR50); band_AR50bull.SetAttrs("Brush#70008000");
            FormulaData band_AR50bear = FILLRGN(A50 == 0, track1_AR50, track2_AR50); band_AR50bear.SetAttrs("Brush#70800000");

            // The 63-period flag A45, laid out the same way in the next strip down, between 90 and
            // 80.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";  track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";  track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData band_AR45bull = FILLRGN(A45 == 1, track1_AR45, track2_AR45); band_AR45bull.SetAttrs("Brush#70008000");
            FormulaData band_AR45bear = FILLRGN(A45 == 0, track1_AR45, track2_AR45); band_AR45bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";  track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";  track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData band_AR40bull = FILLRGN(A40 == 1, track1_AR40, track2_AR40); band_AR40bull.SetAttrs("Brush#70008000");
            FormulaData band_AR40bear = FILLRGN(A40 == 0, track1_AR40, track2_AR40); band_AR40bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";  track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";  track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData band_AR35bull = FILLRGN(A35 == 1, track1_AR35, track2_AR35); band_AR35bull.SetAttrs("Brush#70008000");
            FormulaData band_AR35bear = FILLRGN(A35 == 0, track1_AR35, track2_AR35); band_AR35bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";  track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";  track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData band_AR30bull = FILLRGN(A30 == 1, track1_AR30, track2_AR30); band_AR30bull.SetAttrs("Brush#70008000");
            FormulaData band_AR30bear = FILLRGN(A30 == 0, track1_AR30, track2_AR30); band_AR30bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";  track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";  track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData band_AR25bull = FILLRGN(A25 == 1, track1_AR25, track2_AR25); band_AR25bull.SetAttrs("Brush#70008000");
            FormulaData band_AR25bear = FILLRGN(A25 == 0, track1_AR25, track2_AR25); band_AR25bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";  track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";  track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData band_AR20bull = FILLRGN(A20 == 1, track1_AR20, track2_AR20); band_AR20bull.SetAttrs("Brush#70008000");
            FormulaData band_AR20bear = FILLRGN(A20 == 0, track1_AR20, track2_AR20); band_AR20bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";  track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";  track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData band_AR15bull = FILLRGN(A15 == 1, track1_AR15, track2_AR15); band_AR15bull.SetAttrs("Brush#70008000");
            FormulaData band_AR15bear = FILLRGN(A15 == 0, track1_AR15, track2_AR15); band_AR15bear.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";  track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";  track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData band_AR10bull = FILLRGN(A10 == 1, track1_AR10, track2_AR10); band_AR10bull.SetAttrs("Brush#70008000");
            FormulaData band_AR10bear = FILLRGN(A10 == 0, track1_AR10, track2_AR10); band_AR10bear.SetAttrs("Brush#70800000");

            // The shortest period, 7 bars, fills the bottom strip from 10 to 0, so short-term sign
            // changes show at the base of the chart.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";  track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";  track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData band_AR5bull = FILLRGN(A5 == 1, track1_AR5, track2_AR5); band_AR5bull.SetAttrs("Brush#70008000");
            FormulaData band_AR5bear = FILLRGN(A5 == 0, track1_AR5, track2_AR5); band_AR5bear.SetAttrs("Brush#70800000");

            // Turns off the text display for all twenty track series, which exist only as edges
            // for the fills.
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

            // Output order is Total and TotalA first, then four series per strip from the top
            // strip (period 70) down to the bottom one (period 7). The unused band and ratio
            // series are not returned.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, band_AR50bull, band_AR50bear,
                track1_AR45, track2_AR45, band_AR45bull, band_AR45bear,
                track1_AR40, track2_AR40, band_AR40bull, band_AR40bear,
                track1_AR35, track2_AR35, band_AR35bull, band_AR35bear,
                track1_AR30, track2_AR30, band_AR30bull, band_AR30bear,
                track1_AR25, track2_AR25, band_AR25bull, band_AR25bear,
                track1_AR20, track2_AR20, band_AR20bull, band_AR20bear,
                track1_AR15, track2_AR15, band_AR15bull, band_AR15bear,
                track1_AR10, track2_AR10, band_AR10bull, band_AR10bear,
                track1_AR5, track2_AR5, band_AR5bull, band_AR5bear
            }, "");
        }

        /// <summary>
        /// Display name shown for the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// No description text is supplied; an empty string is returned.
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
