/*
 * Builds a chart study that turns ten EMA distance tests on the close into a stack of coloured
 * rows plus a count line. For each EMA period from 8 to 80, in steps of 8, the close's percentage
 * distance from that EMA is smoothed over 3 bars and reduced to a 0/1 flag. The flags are summed
 * and scaled into Total (0 to 100) and its 3-bar average TotalA. Each flag also drives one row, 10
 * units high, between fixed band levels, filled with one brush when the flag is 1 and another when
 * it is 0. Everything is built inside Run in dependency order (bands, then flags, then rows) and
 * returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula in the HK category; it keeps no fields of its own, so each Run call rebuilds
    /// every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_8_thru_80 : FormulaBase
    {
        /// <summary>
        /// Nothing to set up here; every series is created inside Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_Abstand_8_thru_80()
        { }

        /// <summary>
        /// The IF, EMA, MA and FILLRGN calls combine whole FormulaData series, so the method has no
        /// loop of its own and only builds series in an order where each input already exists.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            #region "INITIALIZATION"

            // Set first, before any formula below reads C.
            DataProvider = DP;

            //##################################
            //##################################
            //## B A N D S

            FormulaData width = 11; width.Name = "width";
            // lowest and highest bound the band scale, and width is the number of equal divisions
            // between them.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // (110 - 0) / 11 = 10, so each band sits 10 below the one before it.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100, so the top 10 units between band1 and highest get no row.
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
            // Counting down by 10 gives band2 = 90 through band10 = 10 and band11 = 0, which
            // equals lowest. These eleven levels bound ten rows over 0 to 100, the same range
            // Total spans.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            #endregion

            #region  "PREDEFINED VARS"

            //##################################
            //##################################
            //## Pct_ABSTAND_THETA  :   8 .. 80 
            //##############################################

            FormulaData A5 =
            IF(EMA((C - EMA(C, 8))*100/C, 3) >= 0, 1, 0); A5.Name = "A5";
            // Each flag follows the A5 pattern with its own EMA period (A5 uses 8, A10 uses 16, up
            // to A50 with 80). The distance (C - EMA) * 100 / C is smoothed by a 3-bar EMA and
            // mapped to 1 when it is zero or above, else 0. Example: C = 102 over an EMA of 100
            // gives about 1.96, so the flag is 1 unless smoothing pulls it below zero. With
            // positive closes, the sign matches the sign of C - EMA.
            FormulaData A10 =
            IF(EMA((C - EMA(C, 16))*100/C, 3) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 =
            IF(EMA((C - EMA(C, 24))*100/C, 3) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 =
            IF(EMA((C - EMA(C, 32))*100/C, 3) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 =
            IF(EMA((C - EMA(C, 40))*100/C, 3) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 =
            IF(EMA((C - EMA(C, 48))*100/C, 3) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 =
            IF(EMA((C - EMA(C, 56))*100/C, 3) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 =
            IF(EMA((C - EMA(C, 64))*100/C, 3) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 =
            IF(EMA((C - EMA(C, 72))*100/C, 3) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 =
            IF(EMA((C - EMA(C, 80))*100/C, 3) >= 0, 1, 0); A50.Name = "A50";
            // Counts the flags that are 1 and scales by 10, so Total runs from 0 to 100 in steps
            // of 10; seven flags at 1 give 70.
            FormulaData Total =
            (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total. For Totals of 70, 80 and 90 it reads 80, so it
            // lags Total and can land between the steps of 10.
            FormulaData TotalA =
            MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

            #endregion

            // *Track1_AR50*
            //-------------------------------
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // The A50 row spans band1 (100) and band2 (90). Both tracks always hold that same pair
            // of levels; the flag only swaps which track carries the upper one.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the A50 row with the first brush on bars where the flag is 1.
            FormulaData col_A50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);col_A50.SetAttrs("Brush#70008000");
            // Fills the same row with the second brush where the flag is 0. A50 is only ever 0 or
            // 1, so each bar of the row gets exactly one of the two fills.
            FormulaData col_A50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);col_A50_0.SetAttrs("Brush#70800000");

            // *Track1_AR45*
            //-------------------------------
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            // Same pattern one row down: A45 fills between band2 (90) and band3 (80), and each
            // later block moves down another 10.
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData col_A45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); col_A45.SetAttrs("Brush#70008000");
            FormulaData col_A45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); col_A45_0.SetAttrs("Brush#70800000");

            // *Track1_AR40*
            //-------------------------------
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData col_A40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); col_A40.SetAttrs("Brush#70008000");
            FormulaData col_A40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); col_A40_0.SetAttrs("Brush#70800000");

            // *Track1_AR35*
            //-------------------------------
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData col_A35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); col_A35.SetAttrs("Brush#70008000");
            FormulaData col_A35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); col_A35_0.SetAttrs("Brush#70800000");

            // *Track1_AR30*
            //-------------------------------
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData col_A30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); col_A30.SetAttrs("Brush#70008000");
            FormulaData col_A30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); col_A30_0.SetAttrs("Brush#70800000");

            // *Track1_AR25*
            //-------------------------------
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData col_A25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); col_A25.SetAttrs("Brush#70008000");
            FormulaData col_A25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); col_A25_0.SetAttrs("Brush#70800000");

            // *Track1_AR20*
            //-------------------------------
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData col_A20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); col_A20.SetAttrs("Brush#70008000");
            FormulaData col_A20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); col_A20_0.SetAttrs("Brush#70800000");

            // *Track1_AR15*
            //-------------------------------
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData col_A15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); col_A15.SetAttrs("Brush#70008000");
            FormulaData col_A15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); col_A15_0.SetAttrs("Brush#70800000");

            // *Track1_AR10*
            //-------------------------------
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData col_A10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); col_A10.SetAttrs("Brush#70008000");
            FormulaData col_A10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); col_A10_0.SetAttrs("Brush#70800000");

            // *Track1_AR5*
            //-------------------------------
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            // A5, the shortest period, takes the bottom row from band10 (10) to band11 (0). The
            // rows therefore stack from period 8 at the bottom to period 80 at the top.
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData col_A5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); col_A5.SetAttrs("Brush#70008000");
            FormulaData col_A5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); col_A5_0.SetAttrs("Brush#70800000");


            // Text visibility is switched off for all twenty track lines; Total, TotalA and the
            // fills are not passed here.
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


            #region "FRMLPKG"
            // The package holds 42 series: Total and TotalA first, then four per row from A50 down
            // to A5 (two tracks and two fills). Only series listed in this array are returned, so
            // any new series must be added here.
            return new FormulaPackage(
                new FormulaData[] {
                    Total, TotalA, track1_AR50, track2_AR50, col_A50, col_A50_0, track1_AR45, track2_AR45, col_A45, col_A45_0,
                    track1_AR40, track2_AR40, col_A40, col_A40_0, track1_AR35, track2_AR35, col_A35, col_A35_0,
                    track1_AR30, track2_AR30, col_A30, col_A30_0, track1_AR25, track2_AR25, col_A25, col_A25_0,
                    track1_AR20, track2_AR20, col_A20, col_A20_0, track1_AR15, track2_AR15, col_A15, col_A15_0,
                    track1_AR10, track2_AR10, col_A10, col_A10_0, track1_AR5, track2_AR5, col_A5, col_A5_0
                }
                , "");
            #endregion
        }

        /// <summary>
        /// Display name this formula reports to the platform.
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
