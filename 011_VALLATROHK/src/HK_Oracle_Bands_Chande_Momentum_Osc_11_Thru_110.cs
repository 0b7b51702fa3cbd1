/*
 * Scores the price trend over ten lookback windows and draws the result as a stacked grid of
 * shaded rows. Close-to-close rises and falls are summed over windows of 11, 22, up to 110 bars,
 * and each pair of sums gives an oscillator from -100 to 100. Each oscillator is reduced to a 0/1
 * flag for whether it is at or above zero. The flags are added into a 0–100 score with a 3-bar
 * average, and each flag also picks the shading of one 10-unit row between fixed levels 0 and 110.
 * Everything is built in one pass inside Run and returned as a single package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
    /// <summary>
    /// Formula with no fields of its own: all state lives in the series values built inside Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110 : FormulaBase {
        public HK_Oracle_Bands_Chande_Momentum_Osc_11_Thru_110() : base() { }
        /// <summary>
        /// Builds every series from the close series C, which it reads as a whole; no intermediate
        /// value outlives the call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored on the formula before any expression over C is built.
            this.DataProvider = DP;
            // Up-move per bar: for closes 10 then 12, inc is 2 and dec is 0; for an unchanged
            // close both are 0. This keeps every summed value non-negative.
            var inc = FormulaBase.IF((C > FormulaBase.REF(C, 1)), (C - FormulaBase.REF(C, 1)), 0); inc.Name = "inc";
            // Down-move per bar, the mirror of inc, so on any bar at most one of inc and dec is
            // non-zero.
            var dec = FormulaBase.IF((FormulaBase.REF(C, 1) > C), (FormulaBase.REF(C, 1) - C), 0); dec.Name = "dec";
            // The suffix in the names runs 5, 10, … 50, but the windows actually used are 11 times
            // the row index: 11, 22, … 110 bars.
            var sumInc5 = FormulaBase.SUM(inc, 11); sumInc5.Name = "sumInc5";
            var sumDec5 = FormulaBase.SUM(dec, 11); sumDec5.Name = "sumDec5";
            // Net share of movement, scaled to -100..100. For sumInc5 = 6 and sumDec5 = 2:
            // (6-2)/(6+2)*100 = 50. The zero test avoids dividing by zero when the window holds no
            // price change and gives 0 in that case.
            var B5 = FormulaBase.IF((sumInc5 + sumDec5) == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100); B5.Name = "B5";
            // Repeats the same inc/dec summing and the same divide-by-zero guard for a 22-bar
            // window. Each following pair of sums and its B value adds another 11 bars, up to 110.
            var sumInc10 = FormulaBase.SUM(inc, 22); sumInc10.Name = "sumInc10";
            var sumDec10 = FormulaBase.SUM(dec, 22); sumDec10.Name = "sumDec10";
            var B10 = FormulaBase.IF((sumInc10 + sumDec10) == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100); B10.Name = "B10";
            var sumInc15 = FormulaBase.SUM(inc, 33); sumInc15.Name = "sumInc15";
            var sumDec15 = FormulaBase.SUM(dec, 33); sumDec15.Name = "sumDec15";
            var B15 = FormulaBase.IF((sumInc15 + sumDec15) == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100); B15.Name = "B15";
            var sumInc20 = FormulaBase.SUM(inc, 44); sumInc20.Name = "sumInc20";
            var sumDec20 = FormulaBase.SUM(dec, 44); sumDec20.Name = "sumDec20";
            var B20 = FormulaBase.IF((sumInc20 + sumDec20) == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100); B20.Name = "B20";
            var sumInc25 = FormulaBase.SUM(inc, 55); sumInc25.Name = "sumInc25";
            var sumDec25 = FormulaBase.SUM(dec, 55); sumDec25.Name = "sumDec25";
            var B25 = FormulaBase.IF((sumInc25 + sumDec25) == 0, 0, ((sumInc25 - sumDec25) / (sumInc25 + sumDec25)) * 100); B25.Name = "B25";
            var sumInc30 = FormulaBase.SUM(inc, 66); sumInc30.Name = "sumInc30";
            var sumDec30 = FormulaBase.SUM(dec, 66); sumDec30.Name = "sumDec30";
            var B30 = FormulaBase.IF((sumInc30 + sumDec30) == 0, 0, ((sumInc30 - sumDec30) / (sumInc30 + sumDec30)) * 100); B30.Name = "B30";
            var sumInc35 = FormulaBase.SUM(inc, 77); sumInc35.Name = "sumInc35";
            var sumDec35 = FormulaBase.SUM(dec, 77); sumDec35.Name = "sumDec35";
            var B35 = FormulaBase.IF((sumInc35 + sumDec35) == 0, 0, ((sumInc35 - sumDec35) / (sumInc35 + sumDec35)) * 100); B35.Name = "B35";
            var sumInc40 = FormulaBase.SUM(inc, 88); sumInc40.Name = "sumInc40";
            var sumDec40 = FormulaBase.SUM(dec, 88); sumDec40.Name = "sumDec40";
            var B40 = FormulaBase.IF((sumInc40 + sumDec40) == 0, 0, ((sumInc40 - sumDec40) / (sumInc40 + sumDec40)) * 100); B40.Name = "B40";
            var sumInc45 = FormulaBase.SUM(inc, 99); sumInc45.Name = "sumInc45";
            var sumDec45 = FormulaBase.SUM(dec, 99); sumDec45.Name = "sumDec45";
            var B45 = FormulaBase.IF((sumInc45 + sumDec45) == 0, 0, ((sumInc45 - sumDec45) / (sumInc45 + sumDec45)) * 100); B45.Name = "B45";
            var sumInc50 = FormulaBase.SUM(inc, 110); sumInc50.Name = "sumInc50";
            var sumDec50 = FormulaBase.SUM(dec, 110); sumDec50.Name = "sumDec50";
            var B50 = FormulaBase.IF((sumInc50 + sumDec50) == 0, 0, ((sumInc50 - sumDec50) / (sumInc50 + sumDec50)) * 100); B50.Name = "B50";
            // Flag is 1 when the oscillator is zero or positive, so a window with no movement
            // counts as up. Only these flags, not the B magnitudes, reach the plotted output.
            var A5 = FormulaBase.IF((B5 >= 0), 1, 0); A5.Name = "A5";
            var A10 = FormulaBase.IF((B10 >= 0), 1, 0); A10.Name = "A10";
            var A15 = FormulaBase.IF((B15 >= 0), 1, 0); A15.Name = "A15";
            var A20 = FormulaBase.IF((B20 >= 0), 1, 0); A20.Name = "A20";
            var A25 = FormulaBase.IF((B25 >= 0), 1, 0); A25.Name = "A25";
            var A30 = FormulaBase.IF((B30 >= 0), 1, 0); A30.Name = "A30";
            var A35 = FormulaBase.IF((B35 >= 0), 1, 0); A35.Name = "A35";
            var A40 = FormulaBase.IF((B40 >= 0), 1, 0); A40.Name = "A40";
            var A45 = FormulaBase.IF((B45 >= 0), 1, 0); A45.Name = "A45";
            var A50 = FormulaBase.IF((B50 >= 0), 1, 0); A50.Name = "A50";
            // Fixed scale: 110 at the top and 0 at the bottom, split into 11 steps, so BandWidth
            // is (110 - 0) / 11 = 10.
            var Highest = (FormulaData)110; Highest.Name = "Highest";
            var Lowest = (FormulaData)(0); Lowest.Name = "Lowest";
            var Width = (FormulaData)11; Width.Name = "Width";
            var BandWidth = (Highest - Lowest) / Width; BandWidth.Name = "BandWidth";
            // Levels fall by BandWidth from the top: band1 = 100, band2 = 90, down to band11 = 0.
            // That gives ten 10-unit rows between band1 and band11, one row per flag.
            var band1 = (Highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Counts the flags that are 1 and scales by 10. With seven windows at or above zero,
            // Total is 70. The range 0..100 matches the band levels, so the score line sits on the
            // same scale as the rows.
            var Total = ((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10); Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // Simple 3-bar average of Total, which smooths steps as flags switch on and off.
            var TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The 110-bar flag drives the top row (band1 = 100 to band2 = 90). When the flag is 1,
            // track1 takes the upper level and track2 the lower. When it is 0, the two swap, so
            // the pair of lines always bounds the same row.
            var track1_AR50 = FormulaBase.IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = FormulaBase.IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same bounding tracks but have opposite conditions. On each
            // bar exactly one of them applies, so the row always gets one of the two brushes,
            // chosen by the flag.
            var FillColor_AR50 = this.FILLRGN((A50 == 1), track1_AR50, track2_AR50); FillColor_AR50.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR50 = this.FILLRGN((A50 == 0), track1_AR50, track2_AR50); FillColor2_AR50.SetAttrs("extendLR,Brush#70800000");
            // Same row pattern one step lower (band2 to band3), driven by the 99-bar flag. Each
            // following block steps down one band with the next shorter window.
            var track1_AR45 = FormulaBase.IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = FormulaBase.IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var FillColor_AR45 = this.FILLRGN((A45 == 1), track1_AR45, track2_AR45); FillColor_AR45.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR45 = this.FILLRGN((A45 == 0), track1_AR45, track2_AR45); FillColor2_AR45.SetAttrs("extendLR,Brush#70800000");
            var track1_AR40 = FormulaBase.IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = FormulaBase.IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var FillColor_AR40 = this.FILLRGN((A40 == 1), track1_AR40, track2_AR40); FillColor_AR40.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR40 = this.FILLRGN((A40 == 0), track1_AR40, track2_AR40); FillColor2_AR40.SetAttrs("extendLR,Brush#70800000");
            var track1_AR35 = FormulaBase.IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = FormulaBase.IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var FillColor_AR35 = this.FILLRGN((A35 == 1), track1_AR35, track2_AR35); FillColor_AR35.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR35 = this.FILLRGN((A35 == 0), track1_AR35, track2_AR35); FillColor2_AR35.SetAttrs("extendLR,Brush#70800000");
            var track1_AR30 = FormulaBase.IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = FormulaBase.IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var FillColor_AR30 = this.FILLRGN((A30 == 1), track1_AR30, track2_AR30); FillColor_AR30.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR30 = this.FILLRGN((A30 == 0), track1_AR30, track2_AR30); FillColor2_AR30.SetAttrs("extendLR,Brush#70800000");
            var track1_AR25 = FormulaBase.IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = FormulaBase.IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var FillColor_AR25 = this.FILLRGN((A25 == 1), track1_AR25, track2_AR25); FillColor_AR25.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR25 = this.FILLRGN((A25 == 0), track1_AR25, track2_AR25); FillColor2_AR25.SetAttrs("extendLR,Brush#70800000");
            var track1_AR20 = FormulaBase.IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = FormulaBase.IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var FillColor_AR20 = this.FILLRGN((A20 == 1), track1_AR20, track2_AR20); FillColor_AR20.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR20 = this.FILLRGN((A20 == 0), track1_AR20, track2_AR20); FillColor2_AR20.SetAttrs("extendLR,Brush#70800000");
            var track1_AR15 = FormulaBase.IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = FormulaBase.IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var FillColor_AR15 = this.FILLRGN((A15 == 1), track1_AR15, track2_AR15); FillColor_AR15.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR15 = this.FILLRGN((A15 == 0), track1_AR15, track2_AR15); FillColor2_AR15.SetAttrs("extendLR,Brush#70800000");
            var track1_AR10 = FormulaBase.IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = FormulaBase.IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var FillColor_AR10 = this.FILLRGN((A10 == 1), track1_AR10, track2_AR10); FillColor_AR10.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR10 = this.FILLRGN((A10 == 0), track1_AR10, track2_AR10); FillColor2_AR10.SetAttrs("extendLR,Brush#70800000");
            // Bottom row (band10 = 10 to band11 = 0), driven by the 11-bar flag. The shortest
            // window sits lowest and the longest sits on top.
            var track1_AR5 = FormulaBase.IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = FormulaBase.IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var FillColor_AR5 = this.FILLRGN((A5 == 1), track1_AR5, track2_AR5); FillColor_AR5.SetAttrs("extendLR,Brush#70008000");
            var FillColor2_AR5 = this.FILLRGN((A5 == 0), track1_AR5, track2_AR5); FillColor2_AR5.SetAttrs("extendLR,Brush#70800000");
            // Hides the value labels of all twenty track series. Their levels only outline the
            // shaded rows, and the labels would repeat the fixed band values.
            this.SETTEXTVISIBLE(track1_AR5, false);
            this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR10, false);
            this.SETTEXTVISIBLE(track2_AR10, false);
            this.SETTEXTVISIBLE(track1_AR15, false);
            this.SETTEXTVISIBLE(track2_AR15, false);
            this.SETTEXTVISIBLE(track1_AR20, false);
            this.SETTEXTVISIBLE(track2_AR20, false);
            this.SETTEXTVISIBLE(track1_AR25, false);
            this.SETTEXTVISIBLE(track2_AR25, false);
            this.SETTEXTVISIBLE(track1_AR30, false);
            this.SETTEXTVISIBLE(track2_AR30, false);
            this.SETTEXTVISIBLE(track1_AR35, false);
            this.SETTEXTVISIBLE(track2_AR35, false);
            this.SETTEXTVISIBLE(track1_AR40, false);
            this.SETTEXTVISIBLE(track2_AR40, false);
            this.SETTEXTVISIBLE(track1_AR45, false);
            this.SETTEXTVISIBLE(track2_AR45, false);
            this.SETTEXTVISIBLE(track1_AR50, false);
            this.SETTEXTVISIBLE(track2_AR50, false);
            // Output order is the score, then its average, then four series per row from the top
            // row (110-bar) down to the bottom row (11-bar). Each row's four are track1, track2,
            // the flag-1 fill and the flag-0 fill.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillColor_AR50, FillColor2_AR50, track1_AR45, track2_AR45, FillColor_AR45, FillColor2_AR45, track1_AR40, track2_AR40, FillColor_AR40, FillColor2_AR40, track1_AR35, track2_AR35, FillColor_AR35, FillColor2_AR35, track1_AR30, track2_AR30, FillColor_AR30, FillColor2_AR30, track1_AR25, track2_AR25, FillColor_AR25, FillColor2_AR25, track1_AR20, track2_AR20, FillColor_AR20, FillColor2_AR20, track1_AR15, track2_AR15, FillColor_AR15, FillColor2_AR15, track1_AR10, track2_AR10, FillColor_AR10, FillColor2_AR10, track1_AR5, track2_AR5, FillColor_AR5, FillColor2_AR5 }, "");
        }
        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Empty description text.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
