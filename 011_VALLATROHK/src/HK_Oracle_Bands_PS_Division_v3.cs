/*
 * Builds a chart indicator that checks, for ten regression lookbacks from 5 to 50 bars, whether
 * the close's normalized regression slope was last above or below its own 15-bar average. Run
 * first binds the data provider. It then turns each lookback into a 0/1 Long flag and sums the
 * flags into a Total on a 0–100 scale, with a 3-bar average. It also lays out eleven fixed levels
 * spaced 10 apart. Each lookback gets its own horizontal strip between two adjacent levels, filled
 * green when its flag is 1 and red otherwise, with the 5-bar lookback at the top and the 50-bar
 * lookback at the bottom.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Lists the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v3()
        {
        }
        /// <summary>
        /// Builds every series in one pass from the given provider and returns the plotted ones
        /// together. Later series are derived from earlier locals, so the statements must keep
        /// their order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must run before any series is built, because C and the series functions below are
            // taken from the base class that holds this provider.
            base.DataProvider = DP;

            // Dividing the linear-regression slope by the close turns it into a slope per unit of
            // price. For example, a slope of 0.5 at a close of 50 gives 0.01, so different price
            // levels compare on one scale.
            FormulaData Var5 = SLOPELR(C, 5) / C; Var5.Name = "Var5";
            // A5 and B5 use strict comparisons. On a bar where Var5 exactly equals its 15-bar
            // average, neither condition holds.
            FormulaData A5 = Var5 > MA(Var5, 15); A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, 15); B5.Name = "B5";
            // Long5 is 1 when A5 was true more recently than B5. For example, if A5 last held 2
            // bars ago and B5 held 5 bars ago, then 2 < 5 and Long5 = 1. The flag stays set until
            // B5 next becomes true.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // This is the mirror of Long5. When the two bar counts are equal, both Long5 and
            // Short5 are 0.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Each block repeats the same five steps with only the SLOPELR length changed. The
            // averaging length stays at 15 in all ten blocks.
            FormulaData Var10 = SLOPELR(C, 10) / C; Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, 15); A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, 15); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData Var15 = SLOPELR(C, 15) / C; Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, 15); A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, 15); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData Var20 = SLOPELR(C, 20) / C; Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, 15); A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, 15); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData Var25 = SLOPELR(C, 25) / C; Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, 15); A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, 15); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            // At 30 bars and beyond, the regression window is longer than the 15-bar average it is
            // compared against.
            FormulaData Var30 = SLOPELR(C, 30) / C; Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, 15); A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, 15); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData Var35 = SLOPELR(C, 35) / C; Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, 15); A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, 15); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData Var40 = SLOPELR(C, 40) / C; Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, 15); A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, 15); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData Var45 = SLOPELR(C, 45) / C; Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, 15); A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, 15); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // This is the longest lookback. It needs the most history before SLOPELR yields
            // values.
            FormulaData Var50 = SLOPELR(C, 50) / C; Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, 15); A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, 15); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, so the sum of ten flags times 10 ranges from 0 to 100. For
            // example, seven lookbacks in the Long state give 70, which equals the number of green
            // strips times 10.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total that smooths one-bar flips in any single lookback.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each strip is 10 units tall. Changing highest, lowest or
            // width moves every band and strip together.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 = 110 − 10 = 100. Each following band is 10 lower, ending at band11 = 0, so
            // the bands span the same 0–100 range as Total.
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

            // Each lookback pairs two adjacent bands: the 5-bar lookback uses band1 (100) and
            // band2 (90). When Long5 is 1, track1 is the upper edge and track2 the lower one;
            // otherwise the two swap. Either way the pair covers the same 90–100 strip.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // The 10-bar lookback takes the next strip down, between band2 and band3 (80–90). Each
            // later lookback moves down one band in the same way.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            // The 50-bar lookback takes the bottom strip, between band10 (10) and band11 (0).
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");

            // Fills the area between the two track edges on bars where Long5 is 1, painting the
            // lookback's strip with the green brush.
            FormulaData track1_Green5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); track1_Green5.SetAttrs("Brush#70008000");
            // Fills the same strip with the red brush wherever Long5 is 0. This includes bars
            // where the A5 and B5 counts tie, so every bar in the strip is painted one of the two
            // colors.
            FormulaData track1_Red5 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); track1_Red5.SetAttrs("Brush#70800000");
            FormulaData track1_Green10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); track1_Green10.SetAttrs("Brush#70008000");
            FormulaData track1_Red10 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); track1_Red10.SetAttrs("Brush#70800000");
            FormulaData track1_Green15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); track1_Green15.SetAttrs("Brush#70008000");
            FormulaData track1_Red15 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); track1_Red15.SetAttrs("Brush#70800000");
            FormulaData track1_Green20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); track1_Green20.SetAttrs("Brush#70008000");
            FormulaData track1_Red20 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); track1_Red20.SetAttrs("Brush#70800000");
            FormulaData track1_Green25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); track1_Green25.SetAttrs("Brush#70008000");
            FormulaData track1_Red25 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); track1_Red25.SetAttrs("Brush#70800000");
            FormulaData track1_Green30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); track1_Green30.SetAttrs("Brush#70008000");
            FormulaData track1_Red30 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); track1_Red30.SetAttrs("Brush#70800000");
            FormulaData track1_Green35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); track1_Green35.SetAttrs("Brush#70008000");
            FormulaData track1_Red35 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); track1_Red35.SetAttrs("Brush#70800000");
            FormulaData track1_Green40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); track1_Green40.SetAttrs("Brush#70008000");
            FormulaData track1_Red40 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); track1_Red40.SetAttrs("Brush#70800000");
            FormulaData track1_Green45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); track1_Green45.SetAttrs("Brush#70008000");
            FormulaData track1_Red45 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); track1_Red45.SetAttrs("Brush#70800000");
            FormulaData track1_Green50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); track1_Green50.SetAttrs("Brush#70008000");
            FormulaData track1_Red50 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); track1_Red50.SetAttrs("Brush#70800000");

            // Turns off the value text for all twenty track series. They act only as fill edges,
            // and their fixed band values would otherwise crowd the display.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);

            // Returns Total and TotalA first, then four series per lookback: both track edges
            // followed by the green and red fills, from 5 bars down to 50. The Var, A, B and Short
            // series are computed but not placed in the package.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA,
                track1_Long5, track2_Long5, track1_Green5, track1_Red5,
                track1_Long10, track2_Long10, track1_Green10, track1_Red10,
                track1_Long15, track2_Long15, track1_Green15, track1_Red15,
                track1_Long20, track2_Long20, track1_Green20, track1_Red20,
                track1_Long25, track2_Long25, track1_Green25, track1_Red25,
                track1_Long30, track2_Long30, track1_Green30, track1_Red30,
                track1_Long35, track2_Long35, track1_Green35, track1_Red35,
                track1_Long40, track2_Long40, track1_Green40, track1_Red40,
                track1_Long45, track2_Long45, track1_Green45, track1_Red45,
                track1_Long50, track2_Long50, track1_Green50, track1_Red50
            }, "");
        }

        /// <summary>
        /// This is the display name for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // The description text is empty.
            get { return ""; }
        }
    }
}
