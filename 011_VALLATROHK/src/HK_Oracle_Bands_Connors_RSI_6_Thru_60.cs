/*
 * Builds a chart study that turns ten Connors-style RSI composites into a stacked ribbon of on/off
 * strips and a 0 to 100 count line. Run takes the close series from the data provider and builds
 * each composite as the mean of a price RSI, a streak RSI and one shared 100-bar percent rank of
 * the one-bar change, then flags it at 50. The flags are summed into Total and a 3-bar average of
 * it. Each flag also colours its own 10-point strip between fixed horizontal levels. All drawn
 * series are handed back together in a single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" user category; it keeps no fields, so every output comes
    /// from the single Run call.
    /// </summary>
    [UserCategory("HK")] public class HK_Oracle_Bands_Connors_RSI_6_Thru_60 : FormulaBase {
        public HK_Oracle_Bands_Connors_RSI_6_Thru_60() {
        }

        /// <summary>
        /// Computes every series in one pass, in dependency order: RSIs, percent rank, composites,
        /// flags, band levels, totals, strip tracks and fills. Only the series placed in the
        /// returned package reach the chart; the intermediate RSIs, composites, flags and bands are
        /// just inputs to them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Set before any series is built, so that C and every series derived from it come from
            // the provider passed to this call.
            DataProvider = DP;
            // The price RSIs use periods 6, 12, 18 and so on up to 60, in steps of 6. The number
            // in each variable name differs from the period, so go by the argument when changing a
            // period.
            var RSI5 = RSI(C, 6); RSI5.Name = "RSI5";
            // RSI taken over STREAK of the close rather than over the price itself. The streak
            // periods are 3, then 6 through 54 in steps of 6, so each composite pairs a price
            // period with the streak period one step shorter.
            var RSISTREAK3 = RSI(STREAK(C), 3); RSISTREAK3.Name = "RSISTREAK3";
            var RSI10 = RSI(C, 12); RSI10.Name = "RSI10";
            var RSISTREAK5 = RSI(STREAK(C), 6); RSISTREAK5.Name = "RSISTREAK5";
            var RSI15 = RSI(C, 18); RSI15.Name = "RSI15";
            var RSISTREAK10 = RSI(STREAK(C), 12); RSISTREAK10.Name = "RSISTREAK10";
            var RSI20 = RSI(C, 24); RSI20.Name = "RSI20";
            var RSISTREAK15 = RSI(STREAK(C), 18); RSISTREAK15.Name = "RSISTREAK15";
            var RSI25 = RSI(C, 30); RSI25.Name = "RSI25";
            var RSISTREAK20 = RSI(STREAK(C), 24); RSISTREAK20.Name = "RSISTREAK20";
            var RSI30 = RSI(C, 36); RSI30.Name = "RSI30";
            var RSISTREAK25 = RSI(STREAK(C), 30); RSISTREAK25.Name = "RSISTREAK25";
            var RSI35 = RSI(C, 42); RSI35.Name = "RSI35";
            var RSISTREAK30 = RSI(STREAK(C), 36); RSISTREAK30.Name = "RSISTREAK30";
            var RSI40 = RSI(C, 48); RSI40.Name = "RSI40";
            var RSISTREAK35 = RSI(STREAK(C), 42); RSISTREAK35.Name = "RSISTREAK35";
            var RSI45 = RSI(C, 54); RSI45.Name = "RSI45";
            var RSISTREAK40 = RSI(STREAK(C), 48); RSISTREAK40.Name = "RSISTREAK40";
            var RSI50 = RSI(C, 60); RSI50.Name = "RSI50";
            var RSISTREAK45 = RSI(STREAK(C), 54); RSISTREAK45.Name = "RSISTREAK45";
            // One-bar percentage change of the close: a close of 102 after 100 gives 100*(2)/100 =
            // 2.
            var PCTCHG = 100*(C - REF(C, 1))/REF(C, 1); PCTCHG.Name = "PCTCHG";
            // Percent rank of that change over the last 100 bars. It is computed once and reused
            // unchanged in all ten composites, so only the two RSI terms differ between them.
            var PRANK = PCTRANK(PCTCHG, 100); PRANK.Name = "PRANK";
            // Each composite is the plain mean of its three parts: a price RSI of 60, a streak RSI
            // of 45 and a rank of 30 give 135/3 = 45.
            var CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK)/3; CONNORSRSI5.Name = "CONNORSRSI5";
            var CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK)/3; CONNORSRSI10.Name = "CONNORSRSI10";
            var CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK)/3; CONNORSRSI15.Name = "CONNORSRSI15";
            var CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK)/3; CONNORSRSI20.Name = "CONNORSRSI20";
            var CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK)/3; CONNORSRSI25.Name = "CONNORSRSI25";
            var CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK)/3; CONNORSRSI30.Name = "CONNORSRSI30";
            var CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK)/3; CONNORSRSI35.Name = "CONNORSRSI35";
            var CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK)/3; CONNORSRSI40.Name = "CONNORSRSI40";
            var CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK)/3; CONNORSRSI45.Name = "CONNORSRSI45";
            var CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK)/3; CONNORSRSI50.Name = "CONNORSRSI50";
            // Reduces each composite to a 0/1 flag. A value of exactly 50 counts as 1, and the 45
            // from the example above gives 0.
            var A5 = IF(CONNORSRSI5 >= 50, 1, 0); A5.Name = "A5";
            var A10 = IF(CONNORSRSI10 >= 50, 1, 0); A10.Name = "A10";
            var A15 = IF(CONNORSRSI15 >= 50, 1, 0); A15.Name = "A15";
            var A20 = IF(CONNORSRSI20 >= 50, 1, 0); A20.Name = "A20";
            var A25 = IF(CONNORSRSI25 >= 50, 1, 0); A25.Name = "A25";
            var A30 = IF(CONNORSRSI30 >= 50, 1, 0); A30.Name = "A30";
            var A35 = IF(CONNORSRSI35 >= 50, 1, 0); A35.Name = "A35";
            var A40 = IF(CONNORSRSI40 >= 50, 1, 0); A40.Name = "A40";
            var A45 = IF(CONNORSRSI45 >= 50, 1, 0); A45.Name = "A45";
            var A50 = IF(CONNORSRSI50 >= 50, 1, 0); A50.Name = "A50";
            // Band geometry: (110 - 0)/11 gives a step of 10, so band1 through band11 sit at 100,
            // 90, 80 and so on down to 0. Changing width, lowest or highest moves every band and
            // every strip, because all of them are derived from these three values.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            var BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
            // Each band is the one above it minus one step, so the bands must be built top-down in
            // this order.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs(@"Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs(@"Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs(@"Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs(@"Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs(@"Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs(@"Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs(@"Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs(@"Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs(@"Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs(@"Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs(@"Width2,ColorBlack");
            // Counts the set flags and scales the count by 10, giving a range of 0 to 100 that
            // lines up with the band levels. For example, 7 flags set gives 70.
            var Total = (A50 + A45 + A40 + A35 + A30 + A25 + A20 + A15 + A10 + A5)*10; Total.Name = "Total"; Total.SetAttrs(@"Width3,ColorBlack");
            // Three-bar moving average of Total, drawn as a second, smoothed count line.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs(@"Width3,ColorRed");
            // Flag A50 owns the top strip, between band1 (100) and band2 (90). The track1/track2
            // pair always sits on those two levels, and the flag only decides which of the pair
            // lies on the upper level.
            var track1_AR50 = IF(A50==1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs(@"width2,ColorBlack");
            var track2_AR50 = IF(A50==1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs(@"width2,ColorBlack");
            // Two fills share the same pair of tracks with opposite conditions. On any bar exactly
            // one of them applies, so the strip takes one brush when the flag is 1 and the other
            // brush when it is 0.
            var track1_AR50_UP_DOWN = FILLRGN(A50==1, track1_AR50, track2_AR50); track1_AR50_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR50_DOWN_UP = FILLRGN(A50==0, track1_AR50, track2_AR50); track1_AR50_DOWN_UP.SetAttrs(@"Brush#70800000");
            // The same pattern repeats one step lower for each shorter period: A45 uses band2 and
            // band3, A40 uses band3 and band4, and so on down the stack.
            var track1_AR45 = IF(A45==1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs(@"width2,ColorBlack");
            var track2_AR45 = IF(A45==1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs(@"width2,ColorBlack");
            var track1_AR45_UP_DOWN = FILLRGN(A45==1, track1_AR45, track2_AR45); track1_AR45_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR45_DOWN_UP = FILLRGN(A45==0, track1_AR45, track2_AR45); track1_AR45_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR40 = IF(A40==1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs(@"width2,ColorBlack");
            var track2_AR40 = IF(A40==1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs(@"width2,ColorBlack");
            var track1_AR40_UP_DOWN = FILLRGN(A40==1, track1_AR40, track2_AR40); track1_AR40_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR40_DOWN_UP = FILLRGN(A40==0, track1_AR40, track2_AR40); track1_AR40_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR35 = IF(A35==1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs(@"width2,ColorBlack");
            var track2_AR35 = IF(A35==1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs(@"width2,ColorBlack");
            var track1_AR35_UP_DOWN = FILLRGN(A35==1, track1_AR35, track2_AR35); track1_AR35_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR35_DOWN_UP = FILLRGN(A35==0, track1_AR35, track2_AR35); track1_AR35_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR30 = IF(A30==1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs(@"width2,ColorBlack");
            var track2_AR30 = IF(A30==1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs(@"width2,ColorBlack");
            var track1_AR30_UP_DOWN = FILLRGN(A30==1, track1_AR30, track2_AR30); track1_AR30_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR30_DOWN_UP = FILLRGN(A30==0, track1_AR30, track2_AR30); track1_AR30_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR25 = IF(A25==1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs(@"width2,ColorBlack");
            var track2_AR25 = IF(A25==1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs(@"width2,ColorBlack");
            var track1_AR25_UP_DOWN = FILLRGN(A25==1, track1_AR25, track2_AR25); track1_AR25_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR25_DOWN_UP = FILLRGN(A25==0, track1_AR25, track2_AR25); track1_AR25_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR20 = IF(A20==1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs(@"width2,ColorBlack");
            var track2_AR20 = IF(A20==1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs(@"width2,ColorBlack");
            var track1_AR20_UP_DOWN = FILLRGN(A20==1, track1_AR20, track2_AR20); track1_AR20_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR20_DOWN_UP = FILLRGN(A20==0, track1_AR20, track2_AR20); track1_AR20_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR15 = IF(A15==1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs(@"width2,ColorBlack");
            var track2_AR15 = IF(A15==1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs(@"width2,ColorBlack");
            var track1_AR15_UP_DOWN = FILLRGN(A15==1, track1_AR15, track2_AR15); track1_AR15_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR15_DOWN_UP = FILLRGN(A15==0, track1_AR15, track2_AR15); track1_AR15_DOWN_UP.SetAttrs(@"Brush#70800000");
            var track1_AR10 = IF(A10==1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs(@"width2,ColorBlack");
            var track2_AR10 = IF(A10==1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs(@"width2,ColorBlack");
            var track1_AR10_UP_DOWN = FILLRGN(A10==1, track1_AR10, track2_AR10); track1_AR10_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR10_DOWN_UP = FILLRGN(A10==0, track1_AR10, track2_AR10); track1_AR10_DOWN_UP.SetAttrs(@"Brush#70800000");
            // A5, built from the shortest periods, owns the bottom strip between band10 (10) and
            // band11 (0).
            var track1_AR5 = IF(A5==1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs(@"width2,ColorBlack");
            var track2_AR5 = IF(A5==1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs(@"width2,ColorBlack");
            var track1_AR5_UP_DOWN = FILLRGN(A5==1, track1_AR5, track2_AR5); track1_AR5_UP_DOWN.SetAttrs(@"Brush#70008000");
            var track1_AR5_DOWN_UP = FILLRGN(A5==0, track1_AR5, track2_AR5); track1_AR5_DOWN_UP.SetAttrs(@"Brush#70800000");
            // Turns off the text for all twenty track lines, so only the fills and the two total
            // lines show values. The fills have no Name set here.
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
            // The array order fixes the order in which the series are passed to the host: the two
            // total lines come first, followed by the strips from the top strip (A50) down to the
            // bottom strip (A5), each as two tracks and two fills.
            return new FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, track1_AR50_UP_DOWN, track1_AR50_DOWN_UP, track1_AR45, track2_AR45, track1_AR45_UP_DOWN, track1_AR45_DOWN_UP, track1_AR40, track2_AR40, track1_AR40_UP_DOWN, track1_AR40_DOWN_UP, track1_AR35, track2_AR35, track1_AR35_UP_DOWN, track1_AR35_DOWN_UP, track1_AR30, track2_AR30, track1_AR30_UP_DOWN, track1_AR30_DOWN_UP, track1_AR25, track2_AR25, track1_AR25_UP_DOWN, track1_AR25_DOWN_UP, track1_AR20, track2_AR20, track1_AR20_UP_DOWN, track1_AR20_DOWN_UP, track1_AR15, track2_AR15, track1_AR15_UP_DOWN, track1_AR15_DOWN_UP, track1_AR10, track2_AR10, track1_AR10_UP_DOWN, track1_AR10_DOWN_UP, track1_AR5, track2_AR5, track1_AR5_UP_DOWN, track1_AR5_DOWN_UP }, "");
        }

        /// <summary>
        /// Display name reported to the host; the description is left empty.
        /// </summary>
        public override string LongName { get { return @"Bands"; } }
        public override string Description { get { return @""; } }
    }

 }
