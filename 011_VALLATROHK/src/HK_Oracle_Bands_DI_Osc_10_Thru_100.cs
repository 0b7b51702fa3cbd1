/*
 * Computes ten directional oscillators, each the PDI line minus the MDI line over high, low and
 * close, for lengths 10, 20 and so on up to 100. Each oscillator becomes a flag that is 1 when it
 * is at or above zero. Run sums the flags into Total on a 0 to 100 scale and adds a 3-bar average
 * of it. It also draws one horizontal strip per length between fixed levels 10 apart, filled with
 * one brush while its flag is 1 and with another while it is 0. LongName and Description only
 * return fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is listed under the LANDERA category and shows the name Bands; the oscillator
    /// line and the ten strips share one 0 to 100 scale, so the strips give a per-length breakdown
    /// of the count that Total adds up.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_10_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Adds nothing to the base constructor; all series are built in Run each time it is
        /// called.
        /// </summary>
        public HK_Oracle_Bands_DI_Osc_10_Thru_100() : base()
        {
        }

        /// <summary>
        /// Every FormulaData here is a whole series, so each operator and IF below works bar by
        /// bar. The returned package holds Total and TotalA first, then the strips from the
        /// length-100 one at the top down to the length-10 one.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before anything else so that HIGH, LOW, CLOSE and the indicator calls below
            // read the bars of the provider passed in.
            this.DataProvider = DP;

            // The number in each name is not the length: DIOsc5 uses 10, and each following
            // oscillator adds 10, so DIOsc50 uses 100. A positive value means PDI is above MDI
            // over that length.
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 10) - MDI(HIGH, LOW, CLOSE, 10);
            DIOsc5.Name = "DIOsc5";

            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20);
            DIOsc10.Name = "DIOsc10";

            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30);
            DIOsc15.Name = "DIOsc15";

            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40);
            DIOsc20.Name = "DIOsc20";

            FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 50) - MDI(HIGH, LOW, CLOSE, 50);
            DIOsc25.Name = "DIOsc25";

            FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60);
            DIOsc30.Name = "DIOsc30";

            FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 70) - MDI(HIGH, LOW, CLOSE, 70);
            DIOsc35.Name = "DIOsc35";

            FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 80) - MDI(HIGH, LOW, CLOSE, 80);
            DIOsc40.Name = "DIOsc40";

            FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 90) - MDI(HIGH, LOW, CLOSE, 90);
            DIOsc45.Name = "DIOsc45";

            FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 100) - MDI(HIGH, LOW, CLOSE, 100);
            DIOsc50.Name = "DIOsc50";

            // The test is >= 0, so a bar where PDI equals MDI exactly scores 1, the same as a
            // positive one. Each of the ten flags is built the same way and can only be 1 or 0.
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(DIOsc25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(DIOsc30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(DIOsc35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(DIOsc40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(DIOsc45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(DIOsc50 >= 0, 1, 0);
            A50.Name = "A50";

            // The sum counts the flags set and times 10 turns that into a 0 to 100 reading in
            // steps of 10. For example, seven oscillators at or above zero give 7 * 10 = 70, and
            // all ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple average of the last three Total values. For example, 60, 70 and 80 give 70,
            // while 60, 80 and 80 give 73.3, so this line can sit between the steps of 10.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These three constants set the strip grid. Every band below is derived from them, so
            // changing any one moves all eleven levels and the twenty track lines built on them.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, so eleven levels come out 10 apart, which bound exactly ten
            // strips, one per oscillator.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the one above minus BandWidth. With the values above, band1 = 110 - 10
            // = 100, band2 = 90, and so on down to band11 = 0.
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

            // Top strip, for the length-100 oscillator, between band1 (100) and band2 (90). When
            // A50 is 1, track1 takes the upper level and track2 the lower; when it is 0 they swap.
            // Both lines therefore always cover the same two levels, and only their order follows
            // the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills use the opposite conditions A50 == 1 and A50 == 0 over the same pair
            // of tracks, so they never apply on the same bar. The A brush marks bars with the flag
            // set and the R brush bars without it.
            FormulaData FillRegion_AR50A = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillRegion_AR50A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR50R = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillRegion_AR50R.SetAttrs("Brush#70800000");

            // Same pattern one band lower: the length-90 oscillator, between band2 (90) and band3
            // (80). Each following block moves down one band in the same way.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR45A = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillRegion_AR45A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR45R = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillRegion_AR45R.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR40A = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillRegion_AR40A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR40R = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillRegion_AR40R.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR35A = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillRegion_AR35A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR35R = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillRegion_AR35R.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR30A = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillRegion_AR30A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR30R = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillRegion_AR30R.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR25A = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillRegion_AR25A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR25R = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillRegion_AR25R.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR20A = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillRegion_AR20A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR20R = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillRegion_AR20R.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR15A = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillRegion_AR15A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR15R = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillRegion_AR15R.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR10A = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillRegion_AR10A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR10R = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillRegion_AR10R.SetAttrs("Brush#70800000");

            // Bottom strip, for the length-10 oscillator, between band10 (10) and band11 (0). The
            // strips thus run from the longest length at the top to the shortest at the bottom,
            // the reverse of the order in which the oscillators were computed.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FillRegion_AR5A = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillRegion_AR5A.SetAttrs("Brush#70008000");

            FormulaData FillRegion_AR5R = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillRegion_AR5R.SetAttrs("Brush#70800000");

            // Switches text display off for all twenty track lines. Total and TotalA are not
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

            // The array holds 42 series: Total, TotalA, then four per strip (two tracks and two
            // fills) for ten strips, from the length-100 strip down to the length-10 one. The
            // oscillators, flags and band levels are not in the package; they reach the output
            // only through these series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillRegion_AR50A, FillRegion_AR50R, track1_AR45, track2_AR45, FillRegion_AR45A, FillRegion_AR45R, track1_AR40, track2_AR40, FillRegion_AR40A, FillRegion_AR40R, track1_AR35, track2_AR35, FillRegion_AR35A, FillRegion_AR35R, track1_AR30, track2_AR30, FillRegion_AR30A, FillRegion_AR30R, track1_AR25, track2_AR25, FillRegion_AR25A, FillRegion_AR25R, track1_AR20, track2_AR20, FillRegion_AR20A, FillRegion_AR20R, track1_AR15, track2_AR15, FillRegion_AR15A, FillRegion_AR15R, track1_AR10, track2_AR10, FillRegion_AR10A, FillRegion_AR10R, track1_AR5, track2_AR5, FillRegion_AR5A, FillRegion_AR5R }, "");
        }

        /// <summary>
        /// Name shown for the indicator, returned as the fixed string "Bands".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// No description text is given; the getter returns an empty string.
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
