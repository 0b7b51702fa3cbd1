/*
 * Builds a chart indicator from ten weighted moving averages, with lengths 4 to 40 in steps of 4.
 * For each length, the average is compared with its own REF at offset 1, and the BARSSINCE counts
 * of the rising and falling bars are then compared to give a 0/1 flag. The ten flags feed two
 * things: a summed score, Total, with a length-3 MA over it, and a stack of ten horizontal strips.
 * Each strip is drawn between two adjacent band levels and shaded by one of two FILLRGN calls,
 * chosen by the flag. Everything is built in one pass through Run, in order, since each series is
 * made from series defined above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the HK category; the class overrides Run, LongName and Description of
    /// FormulaBase and declares no fields of its own.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_4_Thru_40 : FormulaBase
    {
        /// <summary>
        /// No setup happens here; all data arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_4_Thru_40()
            : base()
        {
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call and returns them in one package, so
        /// nothing carries over between calls.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is computed, so everything below works against the
            // provider given in this call.
            base.DataProvider = DP;

            // A5 is set where WMA of length 4 is strictly above the same average at REF offset 1,
            // and B5 where it is strictly below. Where the two are equal, neither is set, so flat
            // bars count toward neither side.
            FormulaData A5 = WMA(C, 4) > REF(WMA(C, 4), 1); A5.Name = "A5";
            FormulaData B5 = WMA(C, 4) < REF(WMA(C, 4), 1); B5.Name = "B5";
            // Long5 compares the two counts numerically. With BARSSINCE(A5) = 2 and BARSSINCE(B5)
            // = 5, 2 < 5 gives Long5 = 1 and Short5 = 0, while equal counts give 0 for both.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // The same four steps with length 8. Each later block repeats them with the length
            // raised by 4, while the number in the names rises by 5.
            FormulaData A10 = WMA(C, 8) > REF(WMA(C, 8), 1); A10.Name = "A10";
            FormulaData B10 = WMA(C, 8) < REF(WMA(C, 8), 1); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData A15 = WMA(C, 12) > REF(WMA(C, 12), 1); A15.Name = "A15";
            FormulaData B15 = WMA(C, 12) < REF(WMA(C, 12), 1); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData A20 = WMA(C, 16) > REF(WMA(C, 16), 1); A20.Name = "A20";
            FormulaData B20 = WMA(C, 16) < REF(WMA(C, 16), 1); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData A25 = WMA(C, 20) > REF(WMA(C, 20), 1); A25.Name = "A25";
            FormulaData B25 = WMA(C, 20) < REF(WMA(C, 20), 1); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            FormulaData A30 = WMA(C, 24) > REF(WMA(C, 24), 1); A30.Name = "A30";
            FormulaData B30 = WMA(C, 24) < REF(WMA(C, 24), 1); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData A35 = WMA(C, 28) > REF(WMA(C, 28), 1); A35.Name = "A35";
            FormulaData B35 = WMA(C, 28) < REF(WMA(C, 28), 1); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData A40 = WMA(C, 32) > REF(WMA(C, 32), 1); A40.Name = "A40";
            FormulaData B40 = WMA(C, 32) < REF(WMA(C, 32), 1); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData A45 = WMA(C, 36) > REF(WMA(C, 36), 1); A45.Name = "A45";
            FormulaData B45 = WMA(C, 36) < REF(WMA(C, 36), 1); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // Last block, length 40; Long50 drives the bottom strip.
            FormulaData A50 = WMA(C, 40) > REF(WMA(C, 40), 1); A50.Name = "A50";
            FormulaData B50 = WMA(C, 40) < REF(WMA(C, 40), 1); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Ten flags of 0 or 1 are summed and multiplied by 10, giving a score from 0 to 100 in
            // steps of 10. For example, seven flags at 1 give 7 * 10 = 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA of Total with length 3, drawn with the same width as Total but a
            // different color.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // width, lowest and highest are constant series that fix the band grid. Changing width
            // alters BandWidth, but the number of band lines written out below stays at eleven.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a BandWidth of 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth from the one above it: band1 = 100, band2 = 90,
            // and so on, so the top line sits one BandWidth below highest.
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
            // band11 = 110 - 11 * 10 = 0, so it lands exactly on lowest only because eleven steps
            // of 10 use up the whole range.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // The length-4 strip lies between band1 and band2 (100 and 90). When Long5 is 1,
            // track1 is the upper edge and track2 the lower; when it is 0 they swap. The strip
            // therefore covers 90 to 100 either way, and only the order of its edges follows the
            // flag.
            FormulaData track1_Long5 = IF(Long5 == 1, band1, band2); track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Both fills use the same two edges, one gated on Long5 == 1 and the other on Long5 ==
            // 0, each with its own brush. Since the flag is 0 or 1, every bar of the strip falls
            // under exactly one of the two conditions.
            FormulaData FILLRGN5 = FILLRGN(Long5 == 1, track1_Long5, track2_Long5); FILLRGN5.SetAttrs("Brush#70008000");
            FormulaData FILLRGN5a = FILLRGN(Long5 == 0, track1_Long5, track2_Long5); FILLRGN5a.SetAttrs("Brush#70800000");

            // Each following block moves down one band: Long10 uses band2 and band3 (90 to 80),
            // Long15 uses band3 and band4, and so on.
            FormulaData track1_Long10 = IF(Long10 == 1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN10 = FILLRGN(Long10 == 1, track1_Long10, track2_Long10); FILLRGN10.SetAttrs("Brush#70008000");
            FormulaData FILLRGN10a = FILLRGN(Long10 == 0, track1_Long10, track2_Long10); FILLRGN10a.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == 1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN15 = FILLRGN(Long15 == 1, track1_Long15, track2_Long15); FILLRGN15.SetAttrs("Brush#70008000");
            FormulaData FILLRGN15a = FILLRGN(Long15 == 0, track1_Long15, track2_Long15); FILLRGN15a.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == 1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN20 = FILLRGN(Long20 == 1, track1_Long20, track2_Long20); FILLRGN20.SetAttrs("Brush#70008000");
            FormulaData FILLRGN20a = FILLRGN(Long20 == 0, track1_Long20, track2_Long20); FILLRGN20a.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == 1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN25 = FILLRGN(Long25 == 1, track1_Long25, track2_Long25); FILLRGN25.SetAttrs("Brush#70008000");
            FormulaData FILLRGN25a = FILLRGN(Long25 == 0, track1_Long25, track2_Long25); FILLRGN25a.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == 1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN30 = FILLRGN(Long30 == 1, track1_Long30, track2_Long30); FILLRGN30.SetAttrs("Brush#70008000");
            FormulaData FILLRGN30a = FILLRGN(Long30 == 0, track1_Long30, track2_Long30); FILLRGN30a.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == 1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN35 = FILLRGN(Long35 == 1, track1_Long35, track2_Long35); FILLRGN35.SetAttrs("Brush#70008000");
            FormulaData FILLRGN35a = FILLRGN(Long35 == 0, track1_Long35, track2_Long35); FILLRGN35a.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == 1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1, band9, band8); track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN40 = FILLRGN(Long40 == 1, track1_Long40, track2_Long40); FILLRGN40.SetAttrs("Brush#70008000");
            FormulaData FILLRGN40a = FILLRGN(Long40 == 0, track1_Long40, track2_Long40); FILLRGN40a.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == 1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN45 = FILLRGN(Long45 == 1, track1_Long45, track2_Long45); FILLRGN45.SetAttrs("Brush#70008000");
            FormulaData FILLRGN45a = FILLRGN(Long45 == 0, track1_Long45, track2_Long45); FILLRGN45a.SetAttrs("Brush#70800000");

            // The bottom strip lies between band10 and band11 (10 and 0). With ten strips of
            // height 10, the stack spans 0 to 100, the same range as Total.
            FormulaData track1_Long50 = IF(Long50 == 1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN50 = FILLRGN(Long50 == 1, track1_Long50, track2_Long50); FILLRGN50.SetAttrs("Brush#70008000");
            FormulaData FILLRGN50a = FILLRGN(Long50 == 0, track1_Long50, track2_Long50); FILLRGN50a.SetAttrs("Brush#70800000");

            // SETTEXTVISIBLE is called with false once for each of the twenty track series, after
            // all of them have been built.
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

            // The array holds Total and TotalA first, then for each length from 4 to 40 its two
            // tracks and two fills in that order, 42 series in all. The band lines and Long flags
            // are not listed; they serve only as inputs to the series that are. The second
            // argument is an empty string.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, FILLRGN5, FILLRGN5a, track1_Long10, track2_Long10, FILLRGN10, FILLRGN10a, track1_Long15, track2_Long15, FILLRGN15, FILLRGN15a
                , track1_Long20, track2_Long20, FILLRGN20, FILLRGN20a, track1_Long25, track2_Long25, FILLRGN25, FILLRGN25a, track1_Long30, track2_Long30, FILLRGN30, FILLRGN30a
                , track1_Long35, track2_Long35, FILLRGN35, FILLRGN35a, track1_Long40, track2_Long40, FILLRGN40, FILLRGN40a, track1_Long45, track2_Long45, FILLRGN45, FILLRGN45a
                , track1_Long50, track2_Long50, FILLRGN50, FILLRGN50a }, "");
        }
        /// <summary>
        /// The long name is "Bands", and Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
