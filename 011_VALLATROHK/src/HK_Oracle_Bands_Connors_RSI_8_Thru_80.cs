/*
 * Builds a chart indicator that turns ten composite oscillators into stacked on/off strips plus a
 * count line. Each composite averages an RSI of C, an RSI of STREAK(C) and a 100-bar percentile
 * rank of the one-bar percent change of C. Each composite is then reduced to a 0/1 flag by testing
 * it against 50. Eleven horizontal levels 10 apart, from 100 down to 0, frame ten strips, one per
 * flag; each strip's two boundary lines and fill are chosen by its flag. The flags are also summed
 * and scaled so the count line shares the 0..100 scale of the strips.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    /// <summary>
    /// The attribute files the class under the "HK" user category; the host reaches it through the
    /// FormulaBase overrides Run, LongName and Description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// No setup is needed here; all the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_Connors_RSI_8_Thru_80() { }
        /// <summary>
        /// Builds every series in one pass and returns only the ones to draw. The RSI, composite
        /// and flag series are intermediate and reach the output only through Total and the strips,
        /// so each variable just has to be defined before it is used.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series is built, so every call below runs with the
            // provider already in place.
            DataProvider = DP;
            // Each close-based RSI pairs with the STREAK-based RSI on the next line. The period
            // arguments run 8, 16, 24 … 80 for C and 4, 8, 16 … 72 for STREAK(C). The suffixes in
            // the variable names are labels, not these periods, so pair the series by position, as
            // the composites below do.
            var RSI5 = RSI(C, 8); RSI5.Name = "RSI5";
            var RSISTREAK3 = RSI(STREAK(C), 4); RSISTREAK3.Name = "RSISTREAK3";
            var RSI10 = RSI(C, 16); RSI10.Name = "RSI10";
            var RSISTREAK5 = RSI(STREAK(C), 8); RSISTREAK5.Name = "RSISTREAK5";
            var RSI15 = RSI(C, 24); RSI15.Name = "RSI15";
            var RSISTREAK10 = RSI(STREAK(C), 16); RSISTREAK10.Name = "RSISTREAK10";
            var RSI20 = RSI(C, 32); RSI20.Name = "RSI20";
            var RSISTREAK15 = RSI(STREAK(C), 24); RSISTREAK15.Name = "RSISTREAK15";
            var RSI25 = RSI(C, 40); RSI25.Name = "RSI25";
            var RSISTREAK20 = RSI(STREAK(C), 32); RSISTREAK20.Name = "RSISTREAK20";
            var RSI30 = RSI(C, 48); RSI30.Name = "RSI30";
            var RSISTREAK25 = RSI(STREAK(C), 40); RSISTREAK25.Name = "RSISTREAK25";
            var RSI35 = RSI(C, 56); RSI35.Name = "RSI35";
            var RSISTREAK30 = RSI(STREAK(C), 48); RSISTREAK30.Name = "RSISTREAK30";
            var RSI40 = RSI(C, 64); RSI40.Name = "RSI40";
            var RSISTREAK35 = RSI(STREAK(C), 56); RSISTREAK35.Name = "RSISTREAK35";
            var RSI45 = RSI(C, 72); RSI45.Name = "RSI45";
            var RSISTREAK40 = RSI(STREAK(C), 64); RSISTREAK40.Name = "RSISTREAK40";
            var RSI50 = RSI(C, 80); RSI50.Name = "RSI50";
            var RSISTREAK45 = RSI(STREAK(C), 72); RSISTREAK45.Name = "RSISTREAK45";
            // One-bar percent change of C taken against the previous bar's value. For example, a
            // move from 50 to 51 gives 100 * 1 / 50 = 2.
            var PCTCHG = (100 * (C - REF(C, 1))) / REF(C, 1); PCTCHG.Name = "PCTCHG";
            // Ranked over 100 bars. This one shared PRANK feeds all ten composites, so only the
            // two RSI terms differ between them.
            var PRANK = PCTRANK(PCTCHG, 100); PRANK.Name = "PRANK";
            // Plain mean of three terms. For example, RSI5 at 60, RSISTREAK3 at 40 and PRANK at 80
            // give 180 / 3 = 60.
            var CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3; CONNORSRSI5.Name = "CONNORSRSI5";
            var CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3; CONNORSRSI10.Name = "CONNORSRSI10";
            var CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3; CONNORSRSI15.Name = "CONNORSRSI15";
            var CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3; CONNORSRSI20.Name = "CONNORSRSI20";
            var CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3; CONNORSRSI25.Name = "CONNORSRSI25";
            var CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3; CONNORSRSI30.Name = "CONNORSRSI30";
            var CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3; CONNORSRSI35.Name = "CONNORSRSI35";
            var CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3; CONNORSRSI40.Name = "CONNORSRSI40";
            var CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3; CONNORSRSI45.Name = "CONNORSRSI45";
            var CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3; CONNORSRSI50.Name = "CONNORSRSI50";
            // Each flag is 1 on bars where its composite is at least 50 and 0 otherwise, so a
            // value of exactly 50 counts as 1. These flags drive both Total and the fill choice of
            // each strip.
            var A5 = IF(CONNORSRSI5 >= 50, (FormulaData)1, (FormulaData)0); A5.Name = "A5";
            var A10 = IF(CONNORSRSI10 >= 50, (FormulaData)1, (FormulaData)0); A10.Name = "A10";
            var A15 = IF(CONNORSRSI15 >= 50, (FormulaData)1, (FormulaData)0); A15.Name = "A15";
            var A20 = IF(CONNORSRSI20 >= 50, (FormulaData)1, (FormulaData)0); A20.Name = "A20";
            var A25 = IF(CONNORSRSI25 >= 50, (FormulaData)1, (FormulaData)0); A25.Name = "A25";
            var A30 = IF(CONNORSRSI30 >= 50, (FormulaData)1, (FormulaData)0); A30.Name = "A30";
            var A35 = IF(CONNORSRSI35 >= 50, (FormulaData)1, (FormulaData)0); A35.Name = "A35";
            var A40 = IF(CONNORSRSI40 >= 50, (FormulaData)1, (FormulaData)0); A40.Name = "A40";
            var A45 = IF(CONNORSRSI45 >= 50, (FormulaData)1, (FormulaData)0); A45.Name = "A45";
            var A50 = IF(CONNORSRSI50 >= 50, (FormulaData)1, (FormulaData)0); A50.Name = "A50";
            // Band geometry: with highest 110, lowest 0 and width 11, BandWidth works out to 110 /
            // 11 = 10.
            var width = (FormulaData)11; width.Name = "width";
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)110; highest.Name = "highest";
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each level steps down by BandWidth from highest: band1 is 100, band2 is 90, and so
            // on to band11 at 0. Changing width, lowest or highest moves every level and every
            // strip together.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Counts the flags at 1 and scales by 10 so Total lands on the same 0..100 scale as
            // the bands. For example, four flags at 1 give 40, the level of band7.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Three-bar MA of Total, so it smooths the ten-point steps that Total takes as flags
            // change.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The top strip, between band1 (100) and band2 (90), is driven by A50. The strips then
            // step down one band each, ending with A5 between band10 and band11. Here track1 is
            // band1 when A50 is 1 and band2 otherwise.
            var track1_AR50 = IF(A50 == (FormulaData)1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // track2 takes the opposite band, so on every bar the pair spans the same strip and
            // only swaps which line is on top; the flag decides which.
            var track2_AR50 = IF(A50 == (FormulaData)1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use the same pair of tracks with complementary conditions, A50 equal
            // to 1 and A50 equal to 0. Since A50 is only ever 0 or 1, each bar meets exactly one
            // condition, so the strip gets one brush or the other.
            var trackUp_AR50 = FILLRGN(A50 == (FormulaData)1, track1_AR50, track2_AR50); trackUp_AR50.SetAttrs("Brush#70008000");
            var trackDn_AR50 = FILLRGN(A50 == (FormulaData)0, track1_AR50, track2_AR50); trackDn_AR50.SetAttrs("Brush#70800000");
            var track1_AR45 = IF(A45 == (FormulaData)1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == (FormulaData)1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var trackUp_AR45 = FILLRGN(A45 == (FormulaData)1, track1_AR45, track2_AR45); trackUp_AR45.SetAttrs("Brush#70008000");
            var trackDn_AR45 = FILLRGN(A45 == (FormulaData)0, track1_AR45, track2_AR45); trackDn_AR45.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(A40 == (FormulaData)1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == (FormulaData)1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var trackUp_AR40 = FILLRGN(A40 == (FormulaData)1, track1_AR40, track2_AR40); trackUp_AR40.SetAttrs("Brush#70008000");
            var trackDn_AR40 = FILLRGN(A40 == (FormulaData)0, track1_AR40, track2_AR40); trackDn_AR40.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(A35 == (FormulaData)1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == (FormulaData)1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var trackUp_AR35 = FILLRGN(A35 == (FormulaData)1, track1_AR35, track2_AR35); trackUp_AR35.SetAttrs("Brush#70008000");
            var trackDn_AR35 = FILLRGN(A35 == (FormulaData)0, track1_AR35, track2_AR35); trackDn_AR35.SetAttrs("Brush#70800000");
            var track1_AR30 = IF(A30 == (FormulaData)1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == (FormulaData)1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var trackUp_AR30 = FILLRGN(A30 == (FormulaData)1, track1_AR30, track2_AR30); trackUp_AR30.SetAttrs("Brush#70008000");
            var trackDn_AR30 = FILLRGN(A30 == (FormulaData)0, track1_AR30, track2_AR30); trackDn_AR30.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(A25 == (FormulaData)1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == (FormulaData)1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var trackUp_AR25 = FILLRGN(A25 == (FormulaData)1, track1_AR25, track2_AR25); trackUp_AR25.SetAttrs("Brush#70008000");
            var trackDn_AR25 = FILLRGN(A25 == (FormulaData)0, track1_AR25, track2_AR25); trackDn_AR25.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20 == (FormulaData)1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == (FormulaData)1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var trackUp_AR20 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20); trackUp_AR20.SetAttrs("Brush#70008000");
            var trackDn_AR20 = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20); trackDn_AR20.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15 == (FormulaData)1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == (FormulaData)1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var trackUp_AR15 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15); trackUp_AR15.SetAttrs("Brush#70008000");
            var trackDn_AR15 = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15); trackDn_AR15.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10 == (FormulaData)1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == (FormulaData)1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var trackUp_AR10 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10); trackUp_AR10.SetAttrs("Brush#70008000");
            var trackDn_AR10 = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10); trackDn_AR10.SetAttrs("Brush#70800000");
            // The bottom strip, driven by A5, lies between band10 (10) and band11 (0) and follows
            // the same pattern as the strips above it.
            var track1_AR5 = IF(A5 == (FormulaData)1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == (FormulaData)1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var trackUp_AR5 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5); trackUp_AR5.SetAttrs("Brush#70008000");
            var trackDn_AR5 = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5); trackDn_AR5.SetAttrs("Brush#70800000");
            // Hides the text of all twenty track lines. Total, TotalA and the fills are not passed
            // here, so they keep their text.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false); SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false); SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false); SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false); SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false); SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false); SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false); SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false); SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false); SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);
            // Output order is Total and TotalA, then four series per strip, from A50 at the top
            // down to A5 at the bottom. A new strip appears only if it is both computed above and
            // listed here.
            return new FormulaPackage(new FormulaData[]{ Total, TotalA, track1_AR50, track2_AR50, trackUp_AR50, trackDn_AR50, track1_AR45, track2_AR45, trackUp_AR45, trackDn_AR45, track1_AR40, track2_AR40, trackUp_AR40, trackDn_AR40, track1_AR35, track2_AR35, trackUp_AR35, trackDn_AR35, track1_AR30, track2_AR30, trackUp_AR30, trackDn_AR30, track1_AR25, track2_AR25, trackUp_AR25, trackDn_AR25, track1_AR20, track2_AR20, trackUp_AR20, trackDn_AR20, track1_AR15, track2_AR15, trackUp_AR15, trackDn_AR15, track1_AR10, track2_AR10, trackUp_AR10, trackDn_AR10, track1_AR5, track2_AR5, trackUp_AR5, trackDn_AR5 }, "");
        }
        /// <summary>
        /// Name the host shows for this formula; Description below is left empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
