/*
 * Builds a chart indicator that scores ten lookback periods, 5 to 50 in steps of 5, and draws each
 * period's state as a coloured strip on a fixed 0 to 110 scale. For each period, SLOPELR of C is
 * divided by C and compared with MA of that ratio over 10 bars. The two resulting conditions are
 * then turned into Long and Short flags by comparing their BARSSINCE counts. Run sums the ten Long
 * flags into Total, derives eleven evenly spaced band levels, and gives each period two track
 * series and two fill regions between adjacent bands. All of this happens in one Run call, which
 * stores the data provider first and returns everything in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula plugin listed under the "HK" category; it has no fields of its own, and all of its
    /// calculation lives in the Run override.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v2()
        {
        }

        /// <summary>
        /// Display name and an empty description; Run does not read either of them.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }


        /// <summary>
        /// Builds every series from the provider passed in and returns the ones to be drawn. The
        /// bars are not walked one by one here: each line combines whole FormulaData series through
        /// the inherited functions and operators. As a result, the order of statements only matters
        /// where one series is defined in terms of another.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the instance before any series is built, so every
            // inherited call below comes after it.
            this.DataProvider = DP;

            // Dividing SLOPELR by C expresses the slope as a fraction of C rather than in C's own
            // units, which lets the ten periods be judged the same way.
            FormulaData Var5 = SLOPELR(C, 5) / C; Var5.Name = "Var5";
            // A5 and B5 are strict comparisons against the same MA(Var5, 10), so on a bar where
            // Var5 equals that value both are false.
            FormulaData A5 = (Var5 > MA(Var5, 10)); A5.Name = "A5";
            FormulaData B5 = (Var5 < MA(Var5, 10)); B5.Name = "B5";
            // Long5 holds where BARSSINCE(A5) is smaller than BARSSINCE(B5), and Short5 where it
            // is larger. For example, counts of 2 and 7 give Long5 true and Short5 false. Equal
            // counts make both flags false, and that period then adds nothing to Total.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // The same five steps repeat for periods 10 through 50. Only the SLOPELR period
            // changes; the MA length stays at 10 in every block. A change to one block's logic has
            // to be copied into all ten to keep the strips comparable.
            FormulaData Var10 = SLOPELR(C, 10) / C; Var10.Name = "Var10";
            FormulaData A10 = (Var10 > MA(Var10, 10)); A10.Name = "A10";
            FormulaData B10 = (Var10 < MA(Var10, 10)); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(C, 15) / C; Var15.Name = "Var15";
            FormulaData A15 = (Var15 > MA(Var15, 10)); A15.Name = "A15";
            FormulaData B15 = (Var15 < MA(Var15, 10)); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(C, 20) / C; Var20.Name = "Var20";
            FormulaData A20 = (Var20 > MA(Var20, 10)); A20.Name = "A20";
            FormulaData B20 = (Var20 < MA(Var20, 10)); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(C, 25) / C; Var25.Name = "Var25";
            FormulaData A25 = (Var25 > MA(Var25, 10)); A25.Name = "A25";
            FormulaData B25 = (Var25 < MA(Var25, 10)); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(C, 30) / C; Var30.Name = "Var30";
            FormulaData A30 = (Var30 > MA(Var30, 10)); A30.Name = "A30";
            FormulaData B30 = (Var30 < MA(Var30, 10)); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(C, 35) / C; Var35.Name = "Var35";
            FormulaData A35 = (Var35 > MA(Var35, 10)); A35.Name = "A35";
            FormulaData B35 = (Var35 < MA(Var35, 10)); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(C, 40) / C; Var40.Name = "Var40";
            FormulaData A40 = (Var40 > MA(Var40, 10)); A40.Name = "A40";
            FormulaData B40 = (Var40 < MA(Var40, 10)); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(C, 45) / C; Var45.Name = "Var45";
            FormulaData A45 = (Var45 > MA(Var45, 10)); A45.Name = "A45";
            FormulaData B45 = (Var45 < MA(Var45, 10)); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData Var50 = SLOPELR(C, 50) / C; Var50.Name = "Var50";
            FormulaData A50 = (Var50 > MA(Var50, 10)); A50.Name = "A50";
            FormulaData B50 = (Var50 < MA(Var50, 10)); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // Adds the ten Long flags and multiplies by 10, which gives a score on the same 0 to
            // 100 scale as the bands. For example, seven periods in the Long state give 7 times 10
            // = 70, and all ten give 100.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Second line drawn over Total: MA of Total over 3 bars, styled red, where Total is
            // black.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series. Together they fix the band grid and
            // do not depend on any bar's data.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a BandWidth of 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so
            // on down to band11 = 0, which equals lowest. Changing width, lowest or highest moves
            // all eleven levels together.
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
            // Period 5 owns the strip between band1 and band2 (100 to 90). When Long5 is 1, track1
            // takes 100 and track2 takes 90; otherwise the two values swap. Either way the pair
            // bounds the same strip, and only which series is the upper edge changes.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Both fills span the same two tracks but use different brushes. FillRegion1 is drawn
            // on bars where Long5 == 1 and FillRegion2 on bars where Long5 == 0. For a flag that
            // is either 0 or 1, each bar of the strip therefore gets exactly one of the two
            // brushes.
            FormulaData FillRegion1 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); FillRegion1.SetAttrs("Brush#70008000");
            FormulaData FillRegion2 = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); FillRegion2.SetAttrs("Brush#70800000");
            // Each following period moves one band lower. Period 10 uses band2 and band3 (90 to
            // 80), period 15 uses 80 to 70, and so on, so the strips stack top to bottom in period
            // order.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            // Same pair of fills as for period 5: the first brush where Long10 == 1 and the second
            // where Long10 == 0. Fill numbering advances by two per period.
            FormulaData FillRegion3 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); FillRegion3.SetAttrs("Brush#70008000");
            FormulaData FillRegion4 = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); FillRegion4.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion5 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); FillRegion5.SetAttrs("Brush#70008000");
            FormulaData FillRegion6 = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); FillRegion6.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion7 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); FillRegion7.SetAttrs("Brush#70008000");
            FormulaData FillRegion8 = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); FillRegion8.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion9 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); FillRegion9.SetAttrs("Brush#70008000");
            FormulaData FillRegion10 = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); FillRegion10.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion11 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); FillRegion11.SetAttrs("Brush#70008000");
            FormulaData FillRegion12 = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); FillRegion12.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion13 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); FillRegion13.SetAttrs("Brush#70008000");
            FormulaData FillRegion14 = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); FillRegion14.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion15 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); FillRegion15.SetAttrs("Brush#70008000");
            FormulaData FillRegion16 = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); FillRegion16.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData FillRegion17 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); FillRegion17.SetAttrs("Brush#70008000");
            FormulaData FillRegion18 = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); FillRegion18.SetAttrs("Brush#70800000");
            // Period 50 takes the bottom strip, band10 to band11 (10 to 0). It ends exactly at
            // lowest, so the ten strips cover the whole 0 to 100 range without gaps or overlaps.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            // Last pair of fills. FillRegion19 and FillRegion20 close the sequence that started
            // with FillRegion1 and FillRegion2 for period 5.
            FormulaData FillRegion19 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); FillRegion19.SetAttrs("Brush#70008000");
            FormulaData FillRegion20 = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); FillRegion20.SetAttrs("Brush#70800000");
            // Called with false for each of the twenty track series, after all of them exist and
            // before they are packaged. A new period's track pair would need the same two calls.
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

            // Order of the series in the package: Total and TotalA come first, then four series
            // per period from 5 to 50, each as track1, track2, the Long == 1 fill and the Long ==
            // 0 fill. The package is built with an empty string as its second argument.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_Long5, track2_Long5, FillRegion1, FillRegion2,
                track1_Long10, track2_Long10, FillRegion3, FillRegion4,
                track1_Long15, track2_Long15, FillRegion5, FillRegion6,
                track1_Long20, track2_Long20, FillRegion7, FillRegion8,
                track1_Long25, track2_Long25, FillRegion9, FillRegion10,
                track1_Long30, track2_Long30, FillRegion11, FillRegion12,
                track1_Long35, track2_Long35, FillRegion13, FillRegion14,
                track1_Long40, track2_Long40, FillRegion15, FillRegion16,
                track1_Long45, track2_Long45, FillRegion17, FillRegion18,
                track1_Long50, track2_Long50, FillRegion19, FillRegion20
            }, "");
        }
    }
}
