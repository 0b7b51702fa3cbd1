/*
 * Builds a chart indicator from ten exponential moving averages of C, with periods 8 through 80 in
 * steps of 8. Each average's ROR over 2 bars becomes a 0/1 flag. The flags are summed and scaled
 * into a 0–100 score, Total, which is then smoothed over 3 bars. The same flags also switch the
 * edges of ten stacked horizontal lanes, so that FILLRGN shades each lane with one brush when its
 * flag is 1 and another when it is 0. Everything is computed in a single Run call and returned as
 * one package of series.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_8_Thru_80 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_8_Thru_80() : base() { }
        /// <summary>
        /// Builds every series from the given provider, with no inputs. The result depends only on
        /// the provider's data and the constants below.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Given formula has no Input's
            DataProvider = DP;

            // Calculations and formula results
            var EMA5 = EMA(C, 8D); EMA5.Name = @"EMA5"; ;
            // The numeric suffixes do not match the periods: EMA5 uses 8 and EMA50 uses 80, so
            // each period is the suffix times 1.6. Every slope uses the same ROR length of 2.
            var SLOPE5 = ROR(EMA5, 2D); SLOPE5.Name = @"SLOPE5"; ;
            var EMA10 = EMA(C, 16D); EMA10.Name = @"EMA10"; ;
            var SLOPE10 = ROR(EMA10, 2D); SLOPE10.Name = @"SLOPE10"; ;
            var EMA15 = EMA(C, 24D); EMA15.Name = @"EMA15"; ;
            var SLOPE15 = ROR(EMA15, 2D); SLOPE15.Name = @"SLOPE15"; ;
            var EMA20 = EMA(C, 32D); EMA20.Name = @"EMA20"; ;
            var SLOPE20 = ROR(EMA20, 2D); SLOPE20.Name = @"SLOPE20"; ;
            var EMA25 = EMA(C, 40D); EMA25.Name = @"EMA25"; ;
            var SLOPE25 = ROR(EMA25, 2D); SLOPE25.Name = @"SLOPE25"; ;
            var EMA30 = EMA(C, 48D); EMA30.Name = @"EMA30"; ;
            var SLOPE30 = ROR(EMA30, 2D); SLOPE30.Name = @"SLOPE30"; ;
            var EMA35 = EMA(C, 56D); EMA35.Name = @"EMA35"; ;
            var SLOPE35 = ROR(EMA35, 2D); SLOPE35.Name = @"SLOPE35"; ;
            var EMA40 = EMA(C, 64D); EMA40.Name = @"EMA40"; ;
            var SLOPE40 = ROR(EMA40, 2D); SLOPE40.Name = @"SLOPE40"; ;
            var EMA45 = EMA(C, 72D); EMA45.Name = @"EMA45"; ;
            var SLOPE45 = ROR(EMA45, 2D); SLOPE45.Name = @"SLOPE45"; ;
            var EMA50 = EMA(C, 80D); EMA50.Name = @"EMA50"; ;
            var SLOPE50 = ROR(EMA50, 2D); SLOPE50.Name = @"SLOPE50"; ;
            // With width 11, lowest 0 and highest 110, BandWidth is (110 − 0) / 11 = 10. Changing
            // any of these three moves every band and lane below.
            var width = (FormulaData)11D; width.Name = @"width"; ;
            var lowest = (FormulaData)0D; lowest.Name = @"lowest"; ;
            var highest = (FormulaData)110D; highest.Name = @"highest"; ;
            var BandWidth = (highest - lowest) / width; BandWidth.Name = @"BandWidth"; ;
            // Each band steps down one BandWidth from the previous one: band1 = 100, band2 = 90,
            // and so on down to band11 = 0. The strip from 100 to 110 is never drawn, and highest
            // itself is not returned.
            var band1 = highest - BandWidth; band1.Name = @"band1"; band1.SetAttrs(@"Width2,ColorBlack"); ;
            var band2 = band1 - BandWidth; band2.Name = @"band2"; band2.SetAttrs(@"Width2,ColorBlack"); ;
            var band3 = band2 - BandWidth; band3.Name = @"band3"; band3.SetAttrs(@"Width2,ColorBlack"); ;
            var band4 = band3 - BandWidth; band4.Name = @"band4"; band4.SetAttrs(@"Width2,ColorBlack"); ;
            var band5 = band4 - BandWidth; band5.Name = @"band5"; band5.SetAttrs(@"Width2,ColorBlack"); ;
            var band6 = band5 - BandWidth; band6.Name = @"band6"; band6.SetAttrs(@"Width2,ColorBlack"); ;
            var band7 = band6 - BandWidth; band7.Name = @"band7"; band7.SetAttrs(@"Width2,ColorBlack"); ;
            var band8 = band7 - BandWidth; band8.Name = @"band8"; band8.SetAttrs(@"Width2,ColorBlack"); ;
            var band9 = band8 - BandWidth; band9.Name = @"band9"; band9.SetAttrs(@"Width2,ColorBlack"); ;
            var band10 = band9 - BandWidth; band10.Name = @"band10"; band10.SetAttrs(@"Width2,ColorBlack"); ;
            var band11 = band10 - BandWidth; band11.Name = @"band11"; band11.SetAttrs(@"Width2,ColorBlack"); ;
            // The test uses >= 0, so a flat slope of exactly zero counts as 1, the same as a
            // rising one.
            var A5 = IF(SLOPE5 >= 0D, 1D, 0D); A5.Name = @"A5"; ;
            var A10 = IF(SLOPE10 >= 0D, 1D, 0D); A10.Name = @"A10"; ;
            var A15 = IF(SLOPE15 >= 0D, 1D, 0D); A15.Name = @"A15"; ;
            var A20 = IF(SLOPE20 >= 0D, 1D, 0D); A20.Name = @"A20"; ;
            var A25 = IF(SLOPE25 >= 0D, 1D, 0D); A25.Name = @"A25"; ;
            var A30 = IF(SLOPE30 >= 0D, 1D, 0D); A30.Name = @"A30"; ;
            var A35 = IF(SLOPE35 >= 0D, 1D, 0D); A35.Name = @"A35"; ;
            var A40 = IF(SLOPE40 >= 0D, 1D, 0D); A40.Name = @"A40"; ;
            var A45 = IF(SLOPE45 >= 0D, 1D, 0D); A45.Name = @"A45"; ;
            var A50 = IF(SLOPE50 >= 0D, 1D, 0D); A50.Name = @"A50"; ;
            // Each flag adds 10, so Total runs from 0 to 100 in steps of 10. For example, seven
            // non-negative slopes give 70. This matches the 0–100 band scale, so the score line
            // sits over the lanes.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10D; Total.Name = @"Total"; Total.SetAttrs(@"Width2,ColorBlack"); ;
            // TotalA is a 3-bar MA of Total, so it lags the raw score and can take values between
            // the steps of 10.
            var TotalA = MA(Total, 3D); TotalA.Name = @"TotalA"; TotalA.SetAttrs(@"Width2,ColorRed"); ;
            // The longest average, A50, owns the top lane between band1 and band2 (100 to 90).
            // When A50 is 1, track1 is the upper edge; when it is 0, the two edges swap. The
            // lane's position stays fixed while the order of its edges follows the flag.
            var track1_AR50 = IF(A50 == 1D, band1, band2); track1_AR50.Name = @"track1_AR50"; track1_AR50.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR50 = IF(A50 == 1D, band2, band1); track2_AR50.Name = @"track2_AR50"; track2_AR50.SetAttrs(@"width2,ColorBlack"); ;
            // The two FILLRGN calls use complementary conditions on the same pair of tracks. On
            // each bar the flag is either 1 or 0, so exactly one of the two brushes covers this
            // lane.
            var Brush_Seg1 = FILLRGN(A50 == 1D, track1_AR50, track2_AR50); Brush_Seg1.SetAttrs(@"Brush#70008000");
            var Brush_Seg2 = FILLRGN(A50 == 0D, track1_AR50, track2_AR50); Brush_Seg2.SetAttrs(@"Brush#70800000");
            // A45 takes the next lane down, from band2 to band3 (90 to 80). Each later block moves
            // one band lower, using the same swap and fill pattern.
            var track1_AR45 = IF(A45 == 1D, band2, band3); track1_AR45.Name = @"track1_AR45"; track1_AR45.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR45 = IF(A45 == 1D, band3, band2); track2_AR45.Name = @"track2_AR45"; track2_AR45.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg3 = FILLRGN(A45 == 1D, track1_AR45, track2_AR45); Brush_Seg3.SetAttrs(@"Brush#70008000");
            var Brush_Seg4 = FILLRGN(A45 == 0D, track1_AR45, track2_AR45); Brush_Seg4.SetAttrs(@"Brush#70800000");
            var track1_AR40 = IF(A40 == 1D, band3, band4); track1_AR40.Name = @"track1_AR40"; track1_AR40.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR40 = IF(A40 == 1D, band4, band3); track2_AR40.Name = @"track2_AR40"; track2_AR40.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg5 = FILLRGN(A40 == 1D, track1_AR40, track2_AR40); Brush_Seg5.SetAttrs(@"Brush#70008000");
            var Brush_Seg6 = FILLRGN(A40 == 0D, track1_AR40, track2_AR40); Brush_Seg6.SetAttrs(@"Brush#70800000");
            var track1_AR35 = IF(A35 == 1D, band4, band5); track1_AR35.Name = @"track1_AR35"; track1_AR35.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR35 = IF(A35 == 1D, band5, band4); track2_AR35.Name = @"track2_AR35"; track2_AR35.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg7 = FILLRGN(A35 == 1D, track1_AR35, track2_AR35); Brush_Seg7.SetAttrs(@"Brush#70008000");
            var Brush_Seg8 = FILLRGN(A35 == 0D, track1_AR35, track2_AR35); Brush_Seg8.SetAttrs(@"Brush#70800000");
            // A30 occupies band5 to band6, which is 60 to 50, just above the middle of the scale.
            var track1_AR30 = IF(A30 == 1D, band5, band6); track1_AR30.Name = @"track1_AR30"; track1_AR30.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR30 = IF(A30 == 1D, band6, band5); track2_AR30.Name = @"track2_AR30"; track2_AR30.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg9 = FILLRGN(A30 == 1D, track1_AR30, track2_AR30); Brush_Seg9.SetAttrs(@"Brush#70008000");
            var Brush_Seg10 = FILLRGN(A30 == 0D, track1_AR30, track2_AR30); Brush_Seg10.SetAttrs(@"Brush#70800000");
            var track1_AR25 = IF(A25 == 1D, band6, band7); track1_AR25.Name = @"track1_AR25"; track1_AR25.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR25 = IF(A25 == 1D, band7, band6); track2_AR25.Name = @"track2_AR25"; track2_AR25.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg11 = FILLRGN(A25 == 1D, track1_AR25, track2_AR25); Brush_Seg11.SetAttrs(@"Brush#70008000");
            var Brush_Seg12 = FILLRGN(A25 == 0D, track1_AR25, track2_AR25); Brush_Seg12.SetAttrs(@"Brush#70800000");
            var track1_AR20 = IF(A20 == 1D, band7, band8); track1_AR20.Name = @"track1_AR20"; track1_AR20.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR20 = IF(A20 == 1D, band8, band7); track2_AR20.Name = @"track2_AR20"; track2_AR20.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg13 = FILLRGN(A20 == 1D, track1_AR20, track2_AR20); Brush_Seg13.SetAttrs(@"Brush#70008000");
            var Brush_Seg14 = FILLRGN(A20 == 0D, track1_AR20, track2_AR20); Brush_Seg14.SetAttrs(@"Brush#70800000");
            // A15 occupies band8 to band9, which is 30 to 20.
            var track1_AR15 = IF(A15 == 1D, band8, band9); track1_AR15.Name = @"track1_AR15"; track1_AR15.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR15 = IF(A15 == 1D, band9, band8); track2_AR15.Name = @"track2_AR15"; track2_AR15.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg15 = FILLRGN(A15 == 1D, track1_AR15, track2_AR15); Brush_Seg15.SetAttrs(@"Brush#70008000");
            var Brush_Seg16 = FILLRGN(A15 == 0D, track1_AR15, track2_AR15); Brush_Seg16.SetAttrs(@"Brush#70800000");
            var track1_AR10 = IF(A10 == 1D, band9, band10); track1_AR10.Name = @"track1_AR10"; track1_AR10.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR10 = IF(A10 == 1D, band10, band9); track2_AR10.Name = @"track2_AR10"; track2_AR10.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg17 = FILLRGN(A10 == 1D, track1_AR10, track2_AR10); Brush_Seg17.SetAttrs(@"Brush#70008000");
            var Brush_Seg18 = FILLRGN(A10 == 0D, track1_AR10, track2_AR10); Brush_Seg18.SetAttrs(@"Brush#70800000");
            // The shortest average, A5, owns the bottom lane from band10 to band11 (10 to 0). This
            // completes ten lanes that tile 0 to 100 with no gap.
            var track1_AR5 = IF(A5 == 1D, band10, band11); track1_AR5.Name = @"track1_AR5"; track1_AR5.SetAttrs(@"width2,ColorBlack"); ;
            var track2_AR5 = IF(A5 == 1D, band11, band10); track2_AR5.Name = @"track2_AR5"; track2_AR5.SetAttrs(@"width2,ColorBlack"); ;
            var Brush_Seg19 = FILLRGN(A5 == 1D, track1_AR5, track2_AR5); Brush_Seg19.SetAttrs(@"Brush#70008000");
            var Brush_Seg20 = FILLRGN(A5 == 0D, track1_AR5, track2_AR5); Brush_Seg20.SetAttrs(@"Brush#70800000");
            // Text display is turned off for all twenty track series, so the lane edges show no
            // labels. Total and TotalA keep their text.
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
            // The package lists Total and TotalA first, then one group per lane from top to
            // bottom. Each group holds two tracks and their two fills. The band series are not
            // included, so only the tracks outline the lanes.
            return new FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, Brush_Seg1, Brush_Seg2, track1_AR45, track2_AR45, Brush_Seg3, Brush_Seg4, track1_AR40, track2_AR40, Brush_Seg5, Brush_Seg6, track1_AR35, track2_AR35, Brush_Seg7, Brush_Seg8, track1_AR30, track2_AR30, Brush_Seg9, Brush_Seg10, track1_AR25, track2_AR25, Brush_Seg11, Brush_Seg12, track1_AR20, track2_AR20, Brush_Seg13, Brush_Seg14, track1_AR15, track2_AR15, Brush_Seg15, Brush_Seg16, track1_AR10, track2_AR10, Brush_Seg17, Brush_Seg18, track1_AR5, track2_AR5, Brush_Seg19, Brush_Seg20 }, "");
        }

        /// <summary>
        /// The display name comes from LongName, not from the class name.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => @"";
    }

}
