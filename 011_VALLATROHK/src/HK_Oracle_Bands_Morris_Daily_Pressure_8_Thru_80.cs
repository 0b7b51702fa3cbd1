/*
 * Charts how each bar's open and close sit inside its high-low range, smoothed at ten speeds and
 * shown both as a count and as ten stacked strips. Run first fixes eleven horizontal levels ten
 * units apart. It then turns the smoothed range score for each of ten exponential-average lengths,
 * 8 through 80, into a 0/1 flag. The flags are summed into a 0–100 count with a three-bar average,
 * and each flag also drives a pair of track lines and two conditional fills inside its own
 * ten-unit strip. Everything is built in one Run call and handed back as a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_8_Thru_80()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            #region Variables

            // Stored on the base class before any H, L, O, C, EMA or MA expression below is
            // evaluated.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With width 11, lowest 0 and highest 110 this is 10. Each band then steps down by it:
            // band1 = 100, band2 = 90, and so on to band11 = 0. That gives ten strips of height 10
            // between neighbouring bands. band11 equals lowest only because the step count matches
            // width, so change width together with the band list.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            // The bands get names and attributes but are not in the returned package; they only
            // supply the levels that the tracks below switch between.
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
            // Per bar the score is (H − O + C − L) / (2H − 2L), which stays within 0 to 1 while O
            // and C lie inside the bar. For example O = 102, H = 110, L = 100 and C = 108 give (8
            // + 8) / 20 = 0.8. A bar with H equal to L scores a neutral 0.5 instead of dividing by
            // zero. The score is smoothed by an 8-bar EMA and scaled to percent. A value of
            // exactly 50 counts as 1.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 8) * 100 >= 50, 1, 0);
            A5.Name = "A5";
            // The nine flags that follow repeat the same score, and only the EMA length changes,
            // growing by 8 each step up to 80 for A50. A50 is therefore the slowest to flip and A5
            // the fastest.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 16) * 100 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 32) * 100 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 56) * 100 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 64) * 100 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 72) * 100 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 80) * 100 >= 50, 1, 0);
            A50.Name = "A50";
            // This counts the flags at 1 and multiplies by 10, so it moves in steps of 10 from 0
            // to 100, the same range the bands span. For example, seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar MA of Total. With a plain average, Total values of 60, 70 and 80 give
            // 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The A50 strip lies between band1 (100) and band2 (90). Both tracks always hold that
            // same pair of levels, and the flag only swaps them: A50 = 1 puts track1 at 100 and
            // track2 at 90, and A50 = 0 reverses them. The conditions of Fill50up and Fill50dn are
            // opposites, so on any bar exactly one of the two brushes covers the strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData Fill50up = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            Fill50up.SetAttrs("Brush#70008000");
            FormulaData Fill50dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            Fill50dn.SetAttrs("Brush#70800000");
            // Each strip below repeats this pattern one band lower: A45 uses band2 and band3 (90
            // to 80), down to A5 on band10 and band11 (10 to 0). A flag, its pair of bands and its
            // four series must be changed together, or a strip will overlap or leave a gap.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData Fill45up = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            Fill45up.SetAttrs("Brush#70008000");
            FormulaData Fill45dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            Fill45dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData Fill40up = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            Fill40up.SetAttrs("Brush#70008000");
            FormulaData Fill40dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            Fill40dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData Fill35up = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            Fill35up.SetAttrs("Brush#70008000");
            FormulaData Fill35dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            Fill35dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData Fill30up = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            Fill30up.SetAttrs("Brush#70008000");
            FormulaData Fill30dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            Fill30dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData Fill25up = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            Fill25up.SetAttrs("Brush#70008000");
            FormulaData Fill25dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            Fill25dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData Fill20up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            Fill20up.SetAttrs("Brush#70008000");
            FormulaData Fill20dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            Fill20dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData Fill15up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            Fill15up.SetAttrs("Brush#70008000");
            FormulaData Fill15dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            Fill15dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData Fill10up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            Fill10up.SetAttrs("Brush#70008000");
            FormulaData Fill10dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            Fill10dn.SetAttrs("Brush#70800000");
            // The bottom strip, from 10 down to 0, carries the fastest average.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData Fill5up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            Fill5up.SetAttrs("Brush#70008000");
            FormulaData Fill5dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            Fill5dn.SetAttrs("Brush#70800000");
            // Text is switched off for each of the twenty track series. The fills, Total and
            // TotalA are not passed here.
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
            #endregion
            
            // The package holds 42 series in a fixed order. Total and TotalA come first, followed
            // by four series per strip from A50 down to A5: track1, track2, up fill, then down
            // fill. The bands and the A flags are left out and reach the chart only through these
            // series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Fill50up, Fill50dn, track1_AR45, track2_AR45, Fill45up, Fill45dn, track1_AR40, track2_AR40, Fill40up, Fill40dn, track1_AR35, track2_AR35 ,Fill35up , Fill35dn , track1_AR30 , track2_AR30 , Fill30up , Fill30dn , track1_AR25 , track2_AR25 , Fill25up , Fill25dn , track1_AR20 , track2_AR20 , Fill20up , Fill20dn , track1_AR15 , track2_AR15 , Fill15up , Fill15dn ,track1_AR10 ,track2_AR10 , Fill10up , Fill10dn , track1_AR5 , track2_AR5, Fill5up , Fill5dn  }, "");
        }

        /// <summary>
        /// The display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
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
    }

}
