/*
 * Builds a chart study of ten stacked horizontal strips plus two summary lines. Run splits the
 * span from lowest to highest into equal bands, computes ten flags from MA(C - O, n) for n from 12
 * to 120 in steps of 12, and gives each flag its own strip, with the longest period at the top.
 * Each strip is drawn as two lines that swap places when its flag changes, plus two conditional
 * fills, one for each flag value. The flags are also summed and scaled into Total, and TotalA is
 * MA(Total, 3). Everything is returned to the caller as one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Qstick_12_Thru_120() { }
        #region FormulaBase Overides
        /// <summary>
        /// Each call rebuilds every band, flag and fill from scratch; the only thing stored on the
        /// instance is DataProvider.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            ///////////////////////////////////////////////////////////////
            // Parameters
            ///////////////////////////////////////////////////////////////
            FormulaData FloodInPoints = 11;
            FloodInPoints.Name = "width";
            FormulaData LOW = 0;
            LOW.Name = "lowest";
            FormulaData HH = 110;
            HH.Name = "highest";

            ///////////////////////////////////////////////////////////////
            // Formula Logic
            ///////////////////////////////////////////////////////////////
            FormulaData Interval = (HH - LOW) / FloodInPoints;
            Interval.Name = "BandWidth";
            // Each band sits one Interval below the previous one, so the defaults give Band1 =
            // 100, Band2 = 90, and so on down to Band11 = 0. Each adjacent pair of bands forms one
            // of the ten strips drawn later.
            FormulaData Band1 = HH - Interval; Band1.Name = "band1"; Band1.SetAttrs("Width2,ColorBlack");
            FormulaData Band2 = Band1 - Interval; Band2.Name = "band2"; Band2.SetAttrs("Width2,ColorBlack");
            FormulaData Band3 = Band2 - Interval; Band3.Name = "band3"; Band3.SetAttrs("Width2,ColorBlack");
            FormulaData Band4 = Band3 - Interval; Band4.Name = "band4"; Band4.SetAttrs("Width2,ColorBlack");
            FormulaData Band5 = Band4 - Interval; Band5.Name = "band5"; Band5.SetAttrs("Width2,ColorBlack");
            FormulaData Band6 = Band5 - Interval; Band6.Name = "band6"; Band6.SetAttrs("Width2,ColorBlack");
            FormulaData Band7 = Band6 - Interval; Band7.Name = "band7"; Band7.SetAttrs("Width2,ColorBlack");
            FormulaData Band8 = Band7 - Interval; Band8.Name = "band8"; Band8.SetAttrs("Width2,ColorBlack");
            FormulaData Band9 = Band8 - Interval; Band9.Name = "band9"; Band9.SetAttrs("Width2,ColorBlack");
            FormulaData Band10 = Band9 - Interval; Band10.Name = "band10"; Band10.SetAttrs("Width2,ColorBlack");
            FormulaData Band11 = Band10 - Interval; Band11.Name = "band11"; Band11.SetAttrs("Width2,ColorBlack");

            // Each flag tests MA(C - O, n) against zero and takes the IF arm 1 or 0. A value of
            // exactly zero counts as 1 because the test is >=. The periods rise by 12 per flag,
            // from 12 here to 120 for Q50, while the variable names and series labels step by 5,
            // so a suffix is not the period.
            FormulaData Q5 = IF(MA(C - O, 12) >= 0, 1, 0); Q5.Name = "A5";
            FormulaData Q10 = IF(MA(C - O, 24) >= 0, 1, 0); Q10.Name = "A10";
            FormulaData Q15 = IF(MA(C - O, 36) >= 0, 1, 0); Q15.Name = "A15";
            FormulaData Q20 = IF(MA(C - O, 48) >= 0, 1, 0); Q20.Name = "A20";
            FormulaData Q25 = IF(MA(C - O, 60) >= 0, 1, 0); Q25.Name = "A25";
            FormulaData Q30 = IF(MA(C - O, 72) >= 0, 1, 0); Q30.Name = "A30";
            FormulaData Q35 = IF(MA(C - O, 84) >= 0, 1, 0); Q35.Name = "A35";
            FormulaData Q40 = IF(MA(C - O, 96) >= 0, 1, 0); Q40.Name = "A40";
            FormulaData Q45 = IF(MA(C - O, 108) >= 0, 1, 0); Q45.Name = "A45";
            FormulaData Q50 = IF(MA(C - O, 120) >= 0, 1, 0); Q50.Name = "A50";

            // Ten terms of 1 or 0, times 10, keep Total between 0 and 100 in steps of 10. For
            // example, seven flags at 1 give 70, the same value as Band4 with the defaults.
            FormulaData Total = (Q5 + Q10 + Q15 + Q20 + Q25 + Q30 + Q35 + Q40 + Q45 + Q50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA(Total, 3), drawn with its own attributes next to Total.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The Q50 strip spans Band1 to Band2, which is 100 to 90 with the defaults. track1
            // takes the upper band when the flag is 1 and the lower band when it is 0, and track2
            // takes the other. The two lines therefore trade places when the flag flips, while the
            // span they cover stays the same.
            FormulaData track1_AR50 = IF(Q50 == 1, Band1, Band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(Q50 == 1, Band2, Band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of tracks. On any bar
            // where Q50 is 1 or 0, exactly one of the two brushes paints the strip.
            FormulaData _Track3_AR50 = FILLRGN(Q50 == 1, track1_AR50, track2_AR50); _Track3_AR50.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR50 = FILLRGN(Q50 == 0, track1_AR50, track2_AR50); _Track4_AR50.SetAttrs("Brush#70800000");

            // The remaining nine blocks repeat the Q50 pattern one band lower each time, ending
            // with Q5 between Band10 and Band11. Any new strip needs both tracks, both fills, its
            // SETTEXTVISIBLE pair and its entries in the returned array.
            FormulaData track1_AR45 = IF(Q45 == 1, Band2, Band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(Q45 == 1, Band3, Band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR45 = FILLRGN(Q45 == 1, track1_AR45, track2_AR45); _Track3_AR45.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR45 = FILLRGN(Q45 == 0, track1_AR45, track2_AR45); _Track4_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(Q40 == 1, Band3, Band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(Q40 == 1, Band4, Band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR40 = FILLRGN(Q40 == 1, track1_AR40, track2_AR40); _Track3_AR40.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR40 = FILLRGN(Q40 == 0, track1_AR40, track2_AR40); _Track4_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(Q35 == 1, Band4, Band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(Q35 == 1, Band5, Band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR35 = FILLRGN(Q35 == 1, track1_AR35, track2_AR35); _Track3_AR35.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR35 = FILLRGN(Q35 == 0, track1_AR35, track2_AR35); _Track4_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(Q30 == 1, Band5, Band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(Q30 == 1, Band6, Band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR30 = FILLRGN(Q30 == 1, track1_AR30, track2_AR30); _Track3_AR30.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR30 = FILLRGN(Q30 == 0, track1_AR30, track2_AR30); _Track4_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(Q25 == 1, Band6, Band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(Q25 == 1, Band7, Band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR25 = FILLRGN(Q25 == 1, track1_AR25, track2_AR25); _Track3_AR25.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR25 = FILLRGN(Q25 == 0, track1_AR25, track2_AR25); _Track4_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(Q20 == 1, Band7, Band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(Q20 == 1, Band8, Band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR20 = FILLRGN(Q20 == 1, track1_AR20, track2_AR20); _Track3_AR20.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR20 = FILLRGN(Q20 == 0, track1_AR20, track2_AR20); _Track4_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(Q15 == 1, Band8, Band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(Q15 == 1, Band9, Band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR15 = FILLRGN(Q15 == 1, track1_AR15, track2_AR15); _Track3_AR15.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR15 = FILLRGN(Q15 == 0, track1_AR15, track2_AR15); _Track4_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(Q10 == 1, Band9, Band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(Q10 == 1, Band10, Band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR10 = FILLRGN(Q10 == 1, track1_AR10, track2_AR10); _Track3_AR10.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR10 = FILLRGN(Q10 == 0, track1_AR10, track2_AR10); _Track4_AR10.SetAttrs("Brush#70800000");

            // This is the shortest period and the bottom strip, spanning 10 to 0 with the
            // defaults.
            FormulaData track1_AR5 = IF(Q5 == 1, Band10, Band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(Q5 == 1, Band11, Band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData _Track3_AR5 = FILLRGN(Q5 == 1, track1_AR5, track2_AR5); _Track3_AR5.SetAttrs("Brush#70008000");
            FormulaData _Track4_AR5 = FILLRGN(Q5 == 0, track1_AR5, track2_AR5); _Track4_AR5.SetAttrs("Brush#70800000");

            // Text is switched off only for the twenty track lines; Total, TotalA and the fill
            // series are not passed here. The returned array lists Total and TotalA first, then
            // each strip's four series from Q50 down to Q5. The Band, Interval and flag series are
            // not in the array, so they appear only through the tracks and fills built from them.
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

            ///////////////////////////////////////////////////////////////
            // Return Package
            ///////////////////////////////////////////////////////////////
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, _Track3_AR50, _Track4_AR50, track1_AR45, track2_AR45, _Track3_AR45, _Track4_AR45, track1_AR40, track2_AR40, _Track3_AR40, _Track4_AR40, track1_AR35, track2_AR35, _Track3_AR35, _Track4_AR35, track1_AR30, track2_AR30, _Track3_AR30, _Track4_AR30, track1_AR25, track2_AR25, _Track3_AR25, _Track4_AR25, track1_AR20, track2_AR20, _Track3_AR20, _Track4_AR20, track1_AR15, track2_AR15, _Track3_AR15, _Track4_AR15, track1_AR10, track2_AR10, _Track3_AR10, _Track4_AR10, track1_AR5, track2_AR5, _Track3_AR5, _Track4_AR5 }, "");
        }

        /// <summary>
        /// LongName supplies the title "Bands", and Description is an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
