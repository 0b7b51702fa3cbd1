/*
 * Builds a chart study of ten trend flags, each showing whether the close is at or above a
 * weighted blend of three weighted moving averages. The flags are counted into a 0 to 100 score
 * and a 3-bar average of that score. Each flag also gets its own 10-unit horizontal strip, filled
 * with one of two brushes depending on the flag's value. Everything happens in one pass of Run. It
 * sets the data provider, derives the band levels, computes the flags, builds the score and
 * strips, and returns the plotted series.
 */
using System.Xml.Serialization;

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    ///-----------------------------------------------------------
    /// Name: Bands-DeTrended-Osc_Wilders_7_thru_70
    ///-----------------------------------------------------------
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_7_Thru_70 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Osc_Wilders_7_Thru_70()
        {
        }

        /// <summary>
        /// Run builds every series from the close series C. The order of statements matters only
        /// because each series uses ones defined above it. The bands feed the strips, the flags
        /// feed both the score and the strips, and only the series listed in the returned package
        /// are handed back.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider for this run is stored before any series is built from C.
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10. Changing
            // any of the three shifts every band level below.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // The bands step down from highest by BandWidth, so band1 = 100, band2 = 90, and so on
            // to band11 = 0. That gives ten adjacent pairs, one strip per flag.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when C - WMA(C,n) + 2*(C - WMA(C,n+7)) + 3*(C - WMA(C,n+14)) is at or
            // above zero, and 0 otherwise. Dividing by 6 cannot change the sign, so only the
            // weighted sum decides. For example, gaps of -3, 1 and 1 give (-3 + 2 + 3) / 6 = 0.33,
            // so the flag is 1. A gap exactly at zero also counts as 1.
            FormulaData A5 = IF(((C - WMA(C, 7) + 2 * (C - WMA(C, 14)) + 3 * (C - WMA(C, 21))) / 6 >= 0), 1, 0); A5.Name = "A5";
            // Each later flag moves all three periods up by 7, so A10 uses 14/21/28 and A50 ends
            // at 70/77/84. The longest flag needs the most history before its averages exist.
            FormulaData A10 = IF(((C - WMA(C, 14) + 2 * (C - WMA(C, 21)) + 3 * (C - WMA(C, 28))) / 6 >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(((C - WMA(C, 21) + 2 * (C - WMA(C, 28)) + 3 * (C - WMA(C, 35))) / 6 >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(((C - WMA(C, 28) + 2 * (C - WMA(C, 35)) + 3 * (C - WMA(C, 42))) / 6 >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(((C - WMA(C, 35) + 2 * (C - WMA(C, 42)) + 3 * (C - WMA(C, 49))) / 6 >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(((C - WMA(C, 42) + 2 * (C - WMA(C, 49)) + 3 * (C - WMA(C, 56))) / 6 >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(((C - WMA(C, 49) + 2 * (C - WMA(C, 56)) + 3 * (C - WMA(C, 63))) / 6 >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(((C - WMA(C, 56) + 2 * (C - WMA(C, 63)) + 3 * (C - WMA(C, 70))) / 6 >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(((C - WMA(C, 63) + 2 * (C - WMA(C, 70)) + 3 * (C - WMA(C, 77))) / 6 >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(((C - WMA(C, 70) + 2 * (C - WMA(C, 77)) + 3 * (C - WMA(C, 84))) / 6 >= 0), 1, 0); A50.Name = "A50";
            // The score is ten times the number of flags that are 1, so it only takes the values
            // 0, 10, ..., 100. For example, seven flags at 1 give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width3,ColorBlack");
            // A 3-bar simple average of the score, so it lags the score and can fall between the
            // steps of 10. For example, scores of 70, 80 and 100 give 83.3.
            FormulaData totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width3,ColorRed");
            // The longest-period flag A50 owns the top strip between band1 (100) and band2 (90).
            // The two tracks hold the same two levels but swap places with the flag. When A50 is
            // 1, track1 is the upper edge. When A50 is 0, track1 is the lower edge.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use the same pair of tracks with opposite conditions. For any bar,
            // exactly one of them applies, depending on whether the flag is 1 or 0.
            FormulaData FILLGREEN_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); FILLGREEN_AR50.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50); FILLRED_AR50.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter flag. A45 sits between
            // band2 and band3 (90 to 80), and each later block drops another 10.
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); FILLGREEN_AR45.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45); FILLRED_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); FILLGREEN_AR40.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40); FILLRED_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); FILLGREEN_AR35.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35); FILLRED_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); FILLGREEN_AR30.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30); FILLRED_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); FILLGREEN_AR25.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25); FILLRED_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); FILLGREEN_AR20.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); FILLRED_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); FILLGREEN_AR15.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); FILLRED_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); FILLGREEN_AR10.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); FILLRED_AR10.SetAttrs("Brush#70800000");
            // The shortest-period flag A5 owns the bottom strip between band10 (10) and band11
            // (0). The strips run from longest periods at the top to shortest at the bottom.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLGREEN_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); FILLGREEN_AR5.SetAttrs("Brush#70008000");
            FormulaData FILLRED_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); FILLRED_AR5.SetAttrs("Brush#70800000");
            // Each of the twenty track series is passed to SETTEXTVISIBLE with false. The score
            // and its average are not passed, so their text settings are left unchanged.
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
            // The package holds 42 series in a fixed order. It starts with the score and its
            // average. Then come four series per flag, from A50 down to A5: track1, track2, the
            // fill when the flag is 1, and the fill when it is 0. The band series and the flags
            // themselves are computed but not included.
            return new FormulaPackage(new FormulaData[] { total, totalA, track1_AR50, track2_AR50, FILLGREEN_AR50, FILLRED_AR50, track1_AR45, track2_AR45, FILLGREEN_AR45, FILLRED_AR45, track1_AR40, track2_AR40, FILLGREEN_AR40, FILLRED_AR40, track1_AR35, track2_AR35, FILLGREEN_AR35, FILLRED_AR35, track1_AR30, track2_AR30, FILLGREEN_AR30, FILLRED_AR30, track1_AR25, track2_AR25, FILLGREEN_AR25, FILLRED_AR25, track1_AR20, track2_AR20, FILLGREEN_AR20, FILLRED_AR20, track1_AR15, track2_AR15, FILLGREEN_AR15, FILLRED_AR15, track1_AR10, track2_AR10, FILLGREEN_AR10, FILLRED_AR10, track1_AR5, track2_AR5, FILLGREEN_AR5, FILLRED_AR5 }, "");
        }

        /// <summary>
        /// The short name reported for this formula is the fixed text "Bands".
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get
            {
                string desc = "";
                return desc;
            }
        }
    }
}
