/*
 * Draws a stacked status chart of ten flags, one for each period from 5 to 50 in steps of 5. Each
 * flag is 1 when MA(C, n) is at least MA(O, n) and 0 otherwise. Each flag owns one horizontal
 * strip 10 units tall, cut from a fixed 0 to 110 scale, and its strip is filled with one of two
 * brushes depending on the flag. A Total line, the count of set flags times ten, and TotalA, its
 * MA over 3, are drawn on the same scale. All of the work is one pass in Run, which builds the
 * formula expressions in dependency order and returns the ones to plot.
 */
using System;
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using Expr = JalveVel.Edge.Scripting.FormulaData;
using Console = System.Console;

namespace VALLATRO.HK
{
    /// <summary>
    /// Stateless indicator: it has no fields, and every value is rebuilt as an expression each time
    /// Run is called.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_5_Thru_50 : FormulaBase
    {

        public HK_Oracle_Bands_OC_v2_5_Thru_50()
        {
        }

        /// <summary>
        /// Builds the band levels first, then the flags, then the Total lines, and then the track
        /// and fill pairs that read both the bands and the flags; each expression must be declared
        /// after the ones it uses.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any expression is built, so that the C and O series used below come
            // from the provider passed in.
            DataProvider = DP;
            Expr width = 11;           width.Name = "width";
            Expr lowest = 0;         lowest.Name = "lowest";
            Expr highest = 110;       highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, each band is (110 - 0) / 11 = 10 units
            // tall.
            Expr BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Starting one BandWidth below highest gives band1 = 100; each following line
            // subtracts another 10, ending at band11 = 0. Changing width alone does not add or
            // remove band lines, so the eleven bands would no longer reach lowest.
            Expr band1 = (highest) - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            Expr band2 = (band1) - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            Expr band3 = (band2) - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            Expr band4 = (band3) - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            Expr band5 = (band4) - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            Expr band6 = (band5) - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            Expr band7 = (band6) - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            Expr band8 = (band7) - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            Expr band9 = (band8) - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            Expr band10 = (band9) - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            Expr band11 = (band10) - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag can only be 1 or 0, which the fill pairs below rely on to pick exactly one
            // brush per bar.
            Expr A5 = IF(MA(C, 5) >= MA(O, 5), 1, 0); A5.Name = "A5";
            Expr A10 = IF(MA(C, 10) >= MA(O, 10), 1, 0); A10.Name = "A10";
            Expr A15 = IF(MA(C, 15) >= MA(O, 15), 1, 0); A15.Name = "A15";
            Expr A20 = IF(MA(C, 20) >= MA(O, 20), 1, 0); A20.Name = "A20";
            Expr A25 = IF(MA(C, 25) >= MA(O, 25), 1, 0); A25.Name = "A25";
            Expr A30 = IF(MA(C, 30) >= MA(O, 30), 1, 0); A30.Name = "A30";
            Expr A35 = IF(MA(C, 35) >= MA(O, 35), 1, 0); A35.Name = "A35";
            Expr A40 = IF(MA(C, 40) >= MA(O, 40), 1, 0); A40.Name = "A40";
            Expr A45 = IF(MA(C, 45) >= MA(O, 45), 1, 0); A45.Name = "A45";
            Expr A50 = IF(MA(C, 50) >= MA(O, 50), 1, 0); A50.Name = "A50";
            // The flags are summed and multiplied by ten, so Total runs from 0 to 100 in steps of
            // 10; for example, seven set flags give 70. This puts Total on the same scale as the
            // band lines.
            Expr Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            Expr TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The 50-period flag takes the top strip, between band1 (100) and band2 (90). Both
            // tracks always bound that same strip; the flag only decides which of them sits on
            // band1. With A50 = 1, track1 is 100 and track2 is 90, and with A50 = 0 the two swap.
            Expr track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.SetAttrs("width2,ColorBlack"); track1_AR50.Name = "track1_AR50";
            Expr track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.SetAttrs("width2,ColorBlack"); track2_AR50.Name = "track2_AR50";
            // The two fills test the flag as == 1 and == 0. Because A50 is always one of those,
            // every bar in this strip gets exactly one of the two brushes.
            Expr AR50u = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50u.SetAttrs("Brush#70008000");
            Expr AR50d = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50d.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter period. A45 uses band2 to
            // band3, and so on, down to A5 at band10 to band11 (10 to 0).
            Expr track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.SetAttrs("width2,ColorBlack"); track1_AR45.Name = "track1_AR45";
            Expr track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.SetAttrs("width2,ColorBlack"); track2_AR45.Name = "track2_AR45";
            Expr AR45u = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45u.SetAttrs("Brush#70008000");
            Expr AR45d = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45d.SetAttrs("Brush#70800000");
            Expr track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.SetAttrs("width2,ColorBlack"); track1_AR40.Name = "track1_AR40";
            Expr track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.SetAttrs("width2,ColorBlack"); track2_AR40.Name = "track2_AR40";
            Expr AR40u = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40u.SetAttrs("Brush#70008000");
            Expr AR40d = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40d.SetAttrs("Brush#70800000");
            Expr track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.SetAttrs("width2,ColorBlack"); track1_AR35.Name = "track1_AR35";
            Expr track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.SetAttrs("width2,ColorBlack"); track2_AR35.Name = "track2_AR35";
            Expr AR35u = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35u.SetAttrs("Brush#70008000");
            Expr AR35d = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35d.SetAttrs("Brush#70800000");
            Expr track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.SetAttrs("width2,ColorBlack"); track1_AR30.Name = "track1_AR30";
            Expr track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.SetAttrs("width2,ColorBlack"); track2_AR30.Name = "track2_AR30";
            Expr AR30u = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30u.SetAttrs("Brush#70008000");
            Expr AR30d = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30d.SetAttrs("Brush#70800000");
            Expr track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.SetAttrs("width2,ColorBlack"); track1_AR25.Name = "track1_AR25";
            Expr track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.SetAttrs("width2,ColorBlack"); track2_AR25.Name = "track2_AR25";
            Expr AR25u = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25u.SetAttrs("Brush#70008000");
            Expr AR25d = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25d.SetAttrs("Brush#70800000");
            Expr track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.SetAttrs("width2,ColorBlack"); track1_AR20.Name = "track1_AR20";
            Expr track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.SetAttrs("width2,ColorBlack"); track2_AR20.Name = "track2_AR20";
            Expr AR20u = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20u.SetAttrs("Brush#70008000");
            Expr AR20d = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20d.SetAttrs("Brush#70800000");
            Expr track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.SetAttrs("width2,ColorBlack"); track1_AR15.Name = "track1_AR15";
            Expr track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.SetAttrs("width2,ColorBlack"); track2_AR15.Name = "track2_AR15";
            Expr AR15u = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15u.SetAttrs("Brush#70008000");
            Expr AR15d = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15d.SetAttrs("Brush#70800000");
            Expr track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.SetAttrs("width2,ColorBlack"); track1_AR10.Name = "track1_AR10";
            Expr track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.SetAttrs("width2,ColorBlack"); track2_AR10.Name = "track2_AR10";
            Expr AR10u = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10u.SetAttrs("Brush#70008000");
            Expr AR10d = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10d.SetAttrs("Brush#70800000");
            Expr track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.SetAttrs("width2,ColorBlack"); track1_AR5.Name = "track1_AR5";
            Expr track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.SetAttrs("width2,ColorBlack"); track2_AR5.Name = "track2_AR5";
            Expr AR5u = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5u.SetAttrs("Brush#70008000");
            Expr AR5d = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5d.SetAttrs("Brush#70800000");
            // Text display is switched off for all twenty track lines, each period's pair alike,
            // while their lines and fills stay in the returned package. Total and TotalA are not
            // listed here.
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
            // Only these expressions are plotted. Total and TotalA come first, then for each
            // period from 50 down to 5 its two tracks and two fills. BandWidth, the band lines and
            // the A flags are left out, so they are used only to compute the others.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50u, AR50d, track1_AR45, track2_AR45, AR45u, AR45d, track1_AR40, track2_AR40, AR40u, AR40d, track1_AR35, track2_AR35, AR35u, AR35d, track1_AR30, track2_AR30, AR30u, AR30d, track1_AR25, track2_AR25, AR25u, AR25d, track1_AR20, track2_AR20, AR20u, AR20d, track1_AR15, track2_AR15, AR15u, AR15d, track1_AR10, track2_AR10, AR10u, AR10d, track1_AR5, track2_AR5, AR5u, AR5d
            }, "");
        }
        /// <summary>
        /// The display name is fixed as "Bands", and the description is an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
