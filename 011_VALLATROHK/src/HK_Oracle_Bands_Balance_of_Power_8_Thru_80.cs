/*
 * Computes a balance-of-power score for each bar from open, high, low and close, then smooths it
 * with ten EMAs whose periods run from 8 to 80 in steps of 8. Each EMA becomes a 0/1 flag for
 * whether it is non-negative. The flags are summed into a 0–100 Total line, drawn with a 3-bar
 * average and a line at 50. Each flag also paints one 10-unit strip of a stacked band chart, with
 * one brush when it is 1 and the other when it is 0. The longest period sits in the top strip and
 * the shortest in the bottom strip.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_8_Thru_80() { }

        /// <summary>
        /// Builds every series as a chain of expressions inside one call, so each step can only
        /// read series defined above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base before the first price series is referenced.
            DataProvider = DP;
            // A bar with no range (H equal to L) would divide by zero in every ratio below, so the
            // range is replaced by .00001. When O and C lie inside that bar's range, every
            // numerator is then zero, so all the ratios come out 0.
            FormulaData THL = IF(H - L == 0, .00001, H - L); THL.Name = "THL";
            // When O and C lie within [L, H], each of these four ratios is in [0, 1]. The open
            // pair sums to 1, and so does the close pair.
            FormulaData BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // Only one of this pair can be non-zero for a bar. When C equals O, the bearish side
            // takes the branch but gets (O - C) = 0, so both are 0.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // Averages the three bullish ratios, then subtracts the average of the three bearish
            // ones, giving a value in [-1, 1]. For example, O=10, H=12, L=9 and C=11.5 give THL=3,
            // a bullish sum of (2+2.5+1.5)/3 = 2 and a bearish sum of (1+0.5+0)/3 = 0.5. BOP is
            // then 2/3 − 0.5/3 = 0.5.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3; BOP.Name = "BOP";
            // Each flag is 1 when its EMA of BOP is at or above zero, so an exact zero counts as
            // 1. The suffix times 8/5 gives the EMA period, so A5 uses 8 and A50 uses 80.
            FormulaData A5 = IF(EMA(BOP, 8) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(BOP, 16) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(BOP, 24) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(BOP, 32) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(BOP, 40) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(BOP, 48) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(BOP, 56) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(BOP, 64) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(BOP, 72) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(BOP, 80) >= 0, 1, 0); A50.Name = "A50";
            // Counts how many of the ten flags are 1 and scales the count by 10, so Total moves in
            // steps of 10 from 0 to 100. Seven non-negative EMAs give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A 3-bar simple average of Total, which smooths the single-bar jumps of 10.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Constant reference line at 50, the midpoint of Total's range.
            FormulaData X50 = 50; X50.SetAttrs(" Color#FF000000,Width2,Label50");
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a BandWidth of 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Eleven levels, stepping down by 10 each time: band1 = 100, band2 = 90, and so on
            // down to band11 = 0. The gaps between them form ten strips, one for each flag.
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
            // The top strip (90–100) shows the 80-period flag. A flag of 1 puts track1 on the
            // upper level and track2 on the lower level, and a flag of 0 swaps them. Either way
            // the pair bounds the same strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // OVER and UNDER use complementary conditions on the same pair of tracks, so on each
            // bar only one of the two brushes fills this strip.
            FormulaData OVER50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); OVER50.SetAttrs("Brush#70008000");
            FormulaData UNDER50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); UNDER50.SetAttrs("Brush#70800000");
            // The same pattern moves down one strip for each shorter EMA: the 72-period flag fills
            // 80–90.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData OVER45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); OVER45.SetAttrs("Brush#70008000");
            FormulaData UNDER45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); UNDER45.SetAttrs("Brush#70800000");
            // The 64-period flag fills 70–80.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData OVER40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); OVER40.SetAttrs("Brush#70008000");
            FormulaData UNDER40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); UNDER40.SetAttrs("Brush#70800000");
            // The 56-period flag fills 60–70.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData OVER35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); OVER35.SetAttrs("Brush#70008000");
            FormulaData UNDER35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); UNDER35.SetAttrs("Brush#70800000");
            // The 48-period flag fills 50–60, directly above the 50 reference line.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData OVER30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); OVER30.SetAttrs("Brush#70008000");
            FormulaData UNDER30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); UNDER30.SetAttrs("Brush#70800000");
            // The 40-period flag fills 40–50.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData OVER25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); OVER25.SetAttrs("Brush#70008000");
            FormulaData UNDER25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); UNDER25.SetAttrs("Brush#70800000");
            // The 32-period flag fills 30–40.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData OVER20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); OVER20.SetAttrs("Brush#70008000");
            FormulaData UNDER20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); UNDER20.SetAttrs("Brush#70800000");
            // The 24-period flag fills 20–30.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData OVER15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); OVER15.SetAttrs("Brush#70008000");
            FormulaData UNDER15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); UNDER15.SetAttrs("Brush#70800000");
            // The 16-period flag fills 10–20.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData OVER10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); OVER10.SetAttrs("Brush#70008000");
            FormulaData UNDER10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); UNDER10.SetAttrs("Brush#70800000");
            // The bottom strip, 0–10, shows the fastest EMA, period 8.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData OVER5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); OVER5.SetAttrs("Brush#70008000");
            FormulaData UNDER5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); UNDER5.SetAttrs("Brush#70800000");
            // Turns off the text display for all twenty track series.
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
            // The package returns 43 series in this order: Total, TotalA and X50, then four series
            // per strip from the top strip down. BOP, the flags and the band levels are not in the
            // list; they only feed the returned series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, X50, track1_AR50, track2_AR50, OVER50, UNDER50, track1_AR45, track2_AR45, OVER45, UNDER45, track1_AR40, track2_AR40, OVER40, UNDER40, track1_AR35, track2_AR35, OVER35, UNDER35, track1_AR30, track2_AR30, OVER30, UNDER30, track1_AR25, track2_AR25, OVER25, UNDER25, track1_AR20, track2_AR20, OVER20, UNDER20, track1_AR15, track2_AR15, OVER15, UNDER15, track1_AR10, track2_AR10, OVER10, UNDER10, track1_AR5, track2_AR5, OVER5, UNDER5 }, "");
        }

        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
