/*
 * Builds a chart study of ten stacked strips and two summary lines, all from the one series C
 * minus O. Ten flags test MA(C - O, n) >= 0 for n from 6 to 60 in steps of 6. Their sum times ten
 * gives Total, and MA of Total over 3 gives TotalA. Eleven fixed band levels from 100 down to 0
 * mark out ten strips. Each flag sets the order of the two band lines that bound its strip and
 * picks which of two fills is drawn there. Everything is built inside Run and handed back as one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Places the study under the LANDERA category in the formula list.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_Qstick_6_Thru_60 : FormulaBase
{
    public HK_Oracle_Bands_Qstick_6_Thru_60()
    {
    }

    /// <summary>
    /// Later lines combine the series built above them, so the order must hold: bands, then flags,
    /// then tracks, then fills.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        // Functions Used
        // MA
        // IF
        // FILLRGN
        // SETTEXTVISIBLE
        FormulaData width = 11;
        // Here width is the number of equal parts the range from lowest to highest is cut into,
        // not a line width, since bandWidth divides that range by it.
        width.Name = "width";
        FormulaData lowest = 0;
        lowest.Name = "lowest";
        FormulaData highest = 110;
        highest.Name = "highest";
        // With highest 110, lowest 0 and width 11 this is 110 / 11 = 10. Changing width or either
        // limit moves every band and strip at once.
        FormulaData bandWidth = (highest - lowest) / (width);
        bandWidth.Name = "BandWidth";
        // Each band steps one bandWidth below the one before, so band1 is 100, band2 is 90 and
        // band11 is 0. The bands are not in the returned package, so they reach the chart only
        // through the tracks built from them.
        FormulaData band1 = highest - (bandWidth);
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = band1 - (bandWidth);
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2 - (bandWidth);
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3 - (bandWidth);
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4 - (bandWidth);
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5 - (bandWidth);
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6 - (bandWidth);
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7 - (bandWidth);
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8 - (bandWidth);
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9 - (bandWidth);
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11 = band10 - (bandWidth);
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
        // Each flag is set by the IF to 1 when MA(C - O, n) >= 0 and to 0 when not. The lengths
        // run 6, 12, ... 60 while the names count by fives, so A5 uses 6 and A50 uses 60.
        FormulaData A5 = IF((MA(C - (O), 6) >= (0)), 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF((MA(C - (O), 12) >= (0)), 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF((MA(C - (O), 18) >= (0)), 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF((MA(C - (O), 24) >= (0)), 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF((MA(C - (O), 30) >= (0)), 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF((MA(C - (O), 36) >= (0)), 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF((MA(C - (O), 42) >= (0)), 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF((MA(C - (O), 48) >= (0)), 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF((MA(C - (O), 54) >= (0)), 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF((MA(C - (O), 60) >= (0)), 1, 0);
        A50.Name = "A50";
        // Sums the ten 0-or-1 flags and scales by ten, so Total runs from 0 to 100 in steps of 10.
        // With seven flags at 1 it is 70, which matches one of the band levels.
        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (10);
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        // TotalA is MA(Total, 3), drawn in red over the black Total so the two can be told apart.
        FormulaData TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // The longest flag, A50, drives the top strip between band1 (100) and band2 (90). When A50
        // is 1, track1 is 100 and track2 is 90; when it is 0 they swap. The two lines therefore
        // cover the same pair of levels either way, and only their order follows the flag.
        FormulaData track1_AR50 = IF((A50 == (1)), band1, band2);
        track1_AR50.Name = "track1_AR50";
        track1_AR50.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR50 = IF((A50 == (1)), band2, band1);
        track2_AR50.Name = "track2_AR50";
        track2_AR50.SetAttrs("width2,ColorBlack");
        // The two fills share the same bounding tracks and differ only in condition and brush. The
        // first fills where the flag is 1 and the second where it is 0, so a bar whose flag is 1
        // or 0 gets exactly one of them.
        FormulaData AR50_UP1 = FILLRGN((A50 == (1)), track1_AR50, track2_AR50);
        AR50_UP1.SetAttrs("Brush#70008000");
        FormulaData AR50_DN1 = FILLRGN((A50 == (0)), track1_AR50, track2_AR50);
        AR50_DN1.SetAttrs("Brush#70800000");
        // The same pattern repeats one strip lower for each shorter flag: A45 uses band2 and
        // band3, and so on down to A5 between band10 (10) and band11 (0). A new strip needs its
        // own adjacent band pair, its own flag and matching entries in the package.
        FormulaData track1_AR45 = IF((A45 == (1)), band2, band3);
        track1_AR45.Name = "track1_AR45";
        track1_AR45.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR45 = IF((A45 == (1)), band3, band2);
        track2_AR45.Name = "track2_AR45";
        track2_AR45.SetAttrs("width2,ColorBlack");
        FormulaData AR45_UP2 = FILLRGN((A45 == (1)), track1_AR45, track2_AR45);
        AR45_UP2.SetAttrs("Brush#70008000");
        FormulaData AR45_DN2 = FILLRGN((A45 == (0)), track1_AR45, track2_AR45);
        AR45_DN2.SetAttrs("Brush#70800000");
        FormulaData track1_AR40 = IF((A40 == (1)), band3, band4);
        track1_AR40.Name = "track1_AR40";
        track1_AR40.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR40 = IF((A40 == (1)), band4, band3);
        track2_AR40.Name = "track2_AR40";
        track2_AR40.SetAttrs("width2,ColorBlack");
        FormulaData AR40_UP3 = FILLRGN((A40 == (1)), track1_AR40, track2_AR40);
        AR40_UP3.SetAttrs("Brush#70008000");
        FormulaData AR40_DN3 = FILLRGN((A40 == (0)), track1_AR40, track2_AR40);
        AR40_DN3.SetAttrs("Brush#70800000");
        FormulaData track1_AR35 = IF((A35 == (1)), band4, band5);
        track1_AR35.Name = "track1_AR35";
        track1_AR35.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR35 = IF((A35 == (1)), band5, band4);
        track2_AR35.Name = "track2_AR35";
        track2_AR35.SetAttrs("width2,ColorBlack");
        FormulaData AR35_UP4 = FILLRGN((A35 == (1)), track1_AR35, track2_AR35);
        AR35_UP4.SetAttrs("Brush#70008000");
        FormulaData AR35_DN4 = FILLRGN((A35 == (0)), track1_AR35, track2_AR35);
        AR35_DN4.SetAttrs("Brush#70800000");
        FormulaData track1_AR30 = IF((A30 == (1)), band5, band6);
        track1_AR30.Name = "track1_AR30";
        track1_AR30.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR30 = IF((A30 == (1)), band6, band5);
        track2_AR30.Name = "track2_AR30";
        track2_AR30.SetAttrs("width2,ColorBlack");
        FormulaData AR30_UP5 = FILLRGN((A30 == (1)), track1_AR30, track2_AR30);
        AR30_UP5.SetAttrs("Brush#70008000");
        FormulaData AR30_DN5 = FILLRGN((A30 == (0)), track1_AR30, track2_AR30);
        AR30_DN5.SetAttrs("Brush#70800000");
        FormulaData track1_AR25 = IF((A25 == (1)), band6, band7);
        track1_AR25.Name = "track1_AR25";
        track1_AR25.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR25 = IF((A25 == (1)), band7, band6);
        track2_AR25.Name = "track2_AR25";
        track2_AR25.SetAttrs("width2,ColorBlack");
        FormulaData AR25_UP6 = FILLRGN((A25 == (1)), track1_AR25, track2_AR25);
        AR25_UP6.SetAttrs("Brush#70008000");
        FormulaData AR25_DN6 = FILLRGN((A25 == (0)), track1_AR25, track2_AR25);
        AR25_DN6.SetAttrs("Brush#70800000");
        FormulaData track1_AR20 = IF((A20 == (1)), band7, band8);
        track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR20 = IF((A20 == (1)), band8, band7);
        track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");
        FormulaData AR20_UP7 = FILLRGN((A20 == (1)), track1_AR20, track2_AR20);
        AR20_UP7.SetAttrs("Brush#70008000");
        FormulaData AR20_DN7 = FILLRGN((A20 == (0)), track1_AR20, track2_AR20);
        AR20_DN7.SetAttrs("Brush#70800000");
        FormulaData track1_AR15 = IF((A15 == (1)), band8, band9);
        track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR15 = IF((A15 == (1)), band9, band8);
        track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");
        FormulaData AR15_UP8 = FILLRGN((A15 == (1)), track1_AR15, track2_AR15);
        AR15_UP8.SetAttrs("Brush#70008000");
        FormulaData AR15_DN8 = FILLRGN((A15 == (0)), track1_AR15, track2_AR15);
        AR15_DN8.SetAttrs("Brush#70800000");
        FormulaData track1_AR10 = IF((A10 == (1)), band9, band10);
        track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR10 = IF((A10 == (1)), band10, band9);
        track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");
        FormulaData AR10_UP9 = FILLRGN((A10 == (1)), track1_AR10, track2_AR10);
        AR10_UP9.SetAttrs("Brush#70008000");
        FormulaData AR10_DN9 = FILLRGN((A10 == (0)), track1_AR10, track2_AR10);
        AR10_DN9.SetAttrs("Brush#70800000");
        FormulaData track1_AR5 = IF((A5 == (1)), band10, band11);
        track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");
        FormulaData track2_AR5 = IF((A5 == (1)), band11, band10);
        track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");
        FormulaData AR5_UP10 = FILLRGN((A5 == (1)), track1_AR5, track2_AR5);
        AR5_UP10.SetAttrs("Brush#70008000");
        FormulaData AR5_DN10 = FILLRGN((A5 == (0)), track1_AR5, track2_AR5);
        AR5_DN10.SetAttrs("Brush#70800000");
        // Hides the text shown for each of the twenty track lines, so only the lines and fills
        // appear for the strips.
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

        // The package holds Total and TotalA first. Then come the strips from top to bottom, each
        // as its two tracks followed by its up and down fills. The flags and band lines are not
        // included, so they are not returned as output series.
        return new FormulaPackage(new FormulaData[] {
            Total
            , TotalA
            , track1_AR50
            , track2_AR50
            , AR50_UP1
            , AR50_DN1
            , track1_AR45
            , track2_AR45
            , AR45_UP2
            , AR45_DN2
            , track1_AR40
            , track2_AR40
            , AR40_UP3
            , AR40_DN3
            , track1_AR35
            , track2_AR35
            , AR35_UP4
            , AR35_DN4
            , track1_AR30
            , track2_AR30
            , AR30_UP5
            , AR30_DN5
            , track1_AR25
            , track2_AR25
            , AR25_UP6
            , AR25_DN6
            , track1_AR20
            , track2_AR20
            , AR20_UP7
            , AR20_DN7
            , track1_AR15
            , track2_AR15
            , AR15_UP8
            , AR15_DN8
            , track1_AR10
            , track2_AR10
            , AR10_UP9
            , AR10_DN9
            , track1_AR5
            , track2_AR5
            , AR5_UP10
            , AR5_DN10
        }, "");
    }

    /// <summary>
    /// The name shown for the study is "Bands". Description below returns an empty string.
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
