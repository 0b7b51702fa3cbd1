/*
 * Computes, for weighted moving averages of the close with periods 5 through 50 in steps of 5,
 * whether each average last rose or last fell, and draws each period as a filled strip on a fixed
 * grid. Run first binds the data provider. It then builds rise and fall flags per period, turns
 * them into Long and Short states with BARSSINCE, and sums the Long states into Total with a 3-bar
 * average. It derives eleven band levels from 110 down to 0 and fills the strip between two
 * adjacent bands with one brush or another per period. Period 5 sits in the top strip (100 to 90)
 * and period 50 in the bottom one (10 to 0), and Total's 0–100 range lines up with that same grid.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// This category attribute places the indicator under the "LANDERA" group.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_5_Thru_50 : FormulaBase {
        
        /// <summary>
        /// Empty constructor; all work happens per call in Run, and the class holds no state of its
        /// own between calls.
        /// </summary>
        public HK_Oracle_Bands_PS_WMA_5_Thru_50() {
        }
        
        /// <summary>
        /// Builds every series from scratch on each call and returns only the plotted ones. A, B,
        /// Long, Short and the band levels feed the computation but are not in the returned
        /// package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Must come before any use of C or the series functions below, since they read bar
            // data through this provider.
            base.DataProvider = DP;
            // A5 is true on bars where the 5-period WMA is above its own value one bar earlier
            // (REF with offset 1). On the first bar there is no earlier value to compare with.
            FormulaData A5 = ((FormulaBase.WMA(C, 5)) > FormulaBase.REF(FormulaBase.WMA(C, 5), 1));
            A5.Name = "A5";
            // B5 is the strict opposite test. When the WMA is unchanged from the previous bar,
            // both A5 and B5 are false, so neither flag marks that bar.
            FormulaData B5 = ((FormulaBase.WMA(C, 5)) < FormulaBase.REF(FormulaBase.WMA(C, 5), 1));
            B5.Name = "B5";
            // Long5 holds when the most recent rise is newer than the most recent fall. For
            // example, WMA values 10, 11, 11 give a rise one bar ago and an older fall, so Long5
            // is 1 on the flat bar. An unchanged WMA therefore keeps the previous state instead of
            // flipping.
            FormulaData Long5 = (FormulaBase.BARSSINCE(A5) < FormulaBase.BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test. When the two BARSSINCE counts are equal, both Long5 and
            // Short5 are 0. Continuing the example, a next value of 10.5 makes BARSSINCE(B5)=0 and
            // BARSSINCE(A5)=2, so Short5 becomes 1.
            FormulaData Short5 = (FormulaBase.BARSSINCE(A5) > FormulaBase.BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Same rise, fall, Long and Short pattern repeated for period 10. Each later block
            // changes only the WMA period, in steps of 5 up to 50.
            FormulaData A10 = ((FormulaBase.WMA(C, 10)) > FormulaBase.REF(FormulaBase.WMA(C, 10), 1));
            A10.Name = "A10";
            FormulaData B10 = ((FormulaBase.WMA(C, 10)) < FormulaBase.REF(FormulaBase.WMA(C, 10), 1));
            B10.Name = "B10";
            FormulaData Long10 = (FormulaBase.BARSSINCE(A10) < FormulaBase.BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = (FormulaBase.BARSSINCE(A10) > FormulaBase.BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = ((FormulaBase.WMA(C, 15)) > FormulaBase.REF(FormulaBase.WMA(C, 15), 1));
            A15.Name = "A15";
            FormulaData B15 = ((FormulaBase.WMA(C, 15)) < FormulaBase.REF(FormulaBase.WMA(C, 15), 1));
            B15.Name = "B15";
            FormulaData Long15 = (FormulaBase.BARSSINCE(A15) < FormulaBase.BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = (FormulaBase.BARSSINCE(A15) > FormulaBase.BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = ((FormulaBase.WMA(C, 20)) > FormulaBase.REF(FormulaBase.WMA(C, 20), 1));
            A20.Name = "A20";
            FormulaData B20 = ((FormulaBase.WMA(C, 20)) < FormulaBase.REF(FormulaBase.WMA(C, 20), 1));
            B20.Name = "B20";
            FormulaData Long20 = (FormulaBase.BARSSINCE(A20) < FormulaBase.BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = (FormulaBase.BARSSINCE(A20) > FormulaBase.BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = ((FormulaBase.WMA(C, 25)) > FormulaBase.REF(FormulaBase.WMA(C, 25), 1));
            A25.Name = "A25";
            FormulaData B25 = ((FormulaBase.WMA(C, 25)) < FormulaBase.REF(FormulaBase.WMA(C, 25), 1));
            B25.Name = "B25";
            FormulaData Long25 = (FormulaBase.BARSSINCE(A25) < FormulaBase.BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = (FormulaBase.BARSSINCE(A25) > FormulaBase.BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = ((FormulaBase.WMA(C, 30)) > FormulaBase.REF(FormulaBase.WMA(C, 30), 1));
            A30.Name = "A30";
            FormulaData B30 = ((FormulaBase.WMA(C, 30)) < FormulaBase.REF(FormulaBase.WMA(C, 30), 1));
            B30.Name = "B30";
            FormulaData Long30 = (FormulaBase.BARSSINCE(A30) < FormulaBase.BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = (FormulaBase.BARSSINCE(A30) > FormulaBase.BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = ((FormulaBase.WMA(C, 35)) > FormulaBase.REF(FormulaBase.WMA(C, 35), 1));
            A35.Name = "A35";
            FormulaData B35 = ((FormulaBase.WMA(C, 35)) < FormulaBase.REF(FormulaBase.WMA(C, 35), 1));
            B35.Name = "B35";
            FormulaData Long35 = (FormulaBase.BARSSINCE(A35) < FormulaBase.BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = (FormulaBase.BARSSINCE(A35) > FormulaBase.BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = ((FormulaBase.WMA(C, 40)) > FormulaBase.REF(FormulaBase.WMA(C, 40), 1));
            A40.Name = "A40";
            FormulaData B40 = ((FormulaBase.WMA(C, 40)) < FormulaBase.REF(FormulaBase.WMA(C, 40), 1));
            B40.Name = "B40";
            FormulaData Long40 = (FormulaBase.BARSSINCE(A40) < FormulaBase.BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = (FormulaBase.BARSSINCE(A40) > FormulaBase.BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = ((FormulaBase.WMA(C, 45)) > FormulaBase.REF(FormulaBase.WMA(C, 45), 1));
            A45.Name = "A45";
            FormulaData B45 = ((FormulaBase.WMA(C, 45)) < FormulaBase.REF(FormulaBase.WMA(C, 45), 1));
            B45.Name = "B45";
            FormulaData Long45 = (FormulaBase.BARSSINCE(A45) < FormulaBase.BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = (FormulaBase.BARSSINCE(A45) > FormulaBase.BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // Last period block, period 50. Its Long state feeds both Total and the bottom strip
            // of the grid.
            FormulaData A50 = ((FormulaBase.WMA(C, 50)) > FormulaBase.REF(FormulaBase.WMA(C, 50), 1));
            A50.Name = "A50";
            FormulaData B50 = ((FormulaBase.WMA(C, 50)) < FormulaBase.REF(FormulaBase.WMA(C, 50), 1));
            B50.Name = "B50";
            FormulaData Long50 = (FormulaBase.BARSSINCE(A50) < FormulaBase.BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = (FormulaBase.BARSSINCE(A50) > FormulaBase.BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Counts how many of the ten periods are in the Long state and scales the count by 10.
            // For example, 7 periods long gives 70. A Short or undecided period adds 0, so Total
            // runs from 0 to 100 in steps of 10.
            FormulaData Total = ((((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total, for instance 60, 70 and 80 give 70. It smooths
            // single-bar jumps when one period flips.
            FormulaData TotalA = FormulaBase.MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constants broadcast across all bars. With 11 steps
            // over the span 110 − 0, BandWidth works out to 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // BandWidth = (110 − 0) / 11 = 10. Changing any of the three constants moves every
            // band level and every strip drawn from them.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // band1 = 110 − 10 = 100. Each following band subtracts another 10, so band2 = 90 and
            // so on down to band11 = 0. The eleven levels bound ten strips, one per period.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // When Long5 is 1, track1 takes the upper level (band1) and track2 the lower (band2).
            // Otherwise they swap, so the pair always spans the same two levels, 100 and 90, and
            // only their order depends on the state.
            FormulaData track1_Long5 = FormulaBase.IF((Long5 == 1), band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = FormulaBase.IF((Long5 == 1), band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks on bars where Long5 is 1, using the Long brush.
            FormulaData Long_5_FILLRGN = base.FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
            Long_5_FILLRGN.SetAttrs("Brush#70008000");
            // The Short fill tests Long5 == 0 rather than Short5, so it also covers bars where
            // neither state holds. Every bar of the strip gets exactly one of the two fills.
            FormulaData Short_5_FILLRGN = base.FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
            Short_5_FILLRGN.SetAttrs("Brush#70800000");
            // Period 10 uses the next strip down, band2 to band3 (90 to 80). Each later period
            // shifts down one band, keeping the strips adjacent and non-overlapping.
            FormulaData track1_Long10 = FormulaBase.IF((Long10 == 1), band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = FormulaBase.IF((Long10 == 1), band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData Long_10_FILLRGN = base.FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
            Long_10_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_10_FILLRGN = base.FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
            Short_10_FILLRGN.SetAttrs("Brush#70800000");
            // Period 15 occupies band3 to band4 (80 to 70) with the same swap-and-fill scheme as
            // the periods above.
            FormulaData track1_Long15 = FormulaBase.IF((Long15 == 1), band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = FormulaBase.IF((Long15 == 1), band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData Long_15_FILLRGN = base.FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
            Long_15_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_15_FILLRGN = base.FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
            Short_15_FILLRGN.SetAttrs("Brush#70800000");
            // Period 20 occupies band4 to band5 (70 to 60).
            FormulaData track1_Long20 = FormulaBase.IF((Long20 == 1), band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = FormulaBase.IF((Long20 == 1), band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData Long_20_FILLRGN = base.FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
            Long_20_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_20_FILLRGN = base.FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
            Short_20_FILLRGN.SetAttrs("Brush#70800000");
            // Period 25 occupies band5 to band6 (60 to 50).
            FormulaData track1_Long25 = FormulaBase.IF((Long25 == 1), band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = FormulaBase.IF((Long25 == 1), band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData Long_25_FILLRGN = base.FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
            Long_25_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_25_FILLRGN = base.FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
            Short_25_FILLRGN.SetAttrs("Brush#70800000");
            // Period 30 occupies band6 to band7 (50 to 40).
            FormulaData track1_Long30 = FormulaBase.IF((Long30 == 1), band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = FormulaBase.IF((Long30 == 1), band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData Long_30_FILLRGN = base.FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
            Long_30_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_30_FILLRGN = base.FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
            Short_30_FILLRGN.SetAttrs("Brush#70800000");
            // Period 35 occupies band7 to band8 (40 to 30).
            FormulaData track1_Long35 = FormulaBase.IF((Long35 == 1), band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = FormulaBase.IF((Long35 == 1), band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData Long_35_FILLRGN = base.FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
            Long_35_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_35_FILLRGN = base.FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
            Short_35_FILLRGN.SetAttrs("Brush#70800000");
            // Period 40 occupies band8 to band9 (30 to 20).
            FormulaData track1_Long40 = FormulaBase.IF((Long40 == 1), band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = FormulaBase.IF((Long40 == 1), band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData Long_40_FILLRGN = base.FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
            Long_40_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_40_FILLRGN = base.FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
            Short_40_FILLRGN.SetAttrs("Brush#70800000");
            // Period 45 occupies band9 to band10 (20 to 10).
            FormulaData track1_Long45 = FormulaBase.IF((Long45 == 1), band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = FormulaBase.IF((Long45 == 1), band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData Long_45_FILLRGN = base.FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
            Long_45_FILLRGN.SetAttrs("Brush#70008000");
            FormulaData Short_45_FILLRGN = base.FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
            Short_45_FILLRGN.SetAttrs("Brush#70800000");
            // Period 50 takes the bottom strip, band10 to band11 (10 to 0). Adding another period
            // would require another band below band11, or a larger width with the same span.
            FormulaData track1_Long50 = FormulaBase.IF((Long50 == 1), band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = FormulaBase.IF((Long50 == 1), band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            // Long fill for the bottom strip, shown on bars where the 50-period state is Long.
            FormulaData Long_50_FILLRGN = base.FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
            Long_50_FILLRGN.SetAttrs("Brush#70008000");
            // As with the other periods, this fill covers every bar where Long50 is not 1,
            // including bars with no decided state.
            FormulaData Short_50_FILLRGN = base.FILLRGN((Long50 == 0), track1_Long50, track2_Long50);
            Short_50_FILLRGN.SetAttrs("Brush#70800000");
            // Hides the text labels of all twenty track series so that only the lines and fills of
            // the strips show, not twenty value labels.
            base.SETTEXTVISIBLE(track1_Long5, false);
            base.SETTEXTVISIBLE(track2_Long5, false);
            base.SETTEXTVISIBLE(track1_Long10, false);
            base.SETTEXTVISIBLE(track2_Long10, false);
            base.SETTEXTVISIBLE(track1_Long15, false);
            base.SETTEXTVISIBLE(track2_Long15, false);
            base.SETTEXTVISIBLE(track1_Long20, false);
            base.SETTEXTVISIBLE(track2_Long20, false);
            base.SETTEXTVISIBLE(track1_Long25, false);
            base.SETTEXTVISIBLE(track2_Long25, false);
            base.SETTEXTVISIBLE(track1_Long30, false);
            base.SETTEXTVISIBLE(track2_Long30, false);
            base.SETTEXTVISIBLE(track1_Long35, false);
            base.SETTEXTVISIBLE(track2_Long35, false);
            base.SETTEXTVISIBLE(track1_Long40, false);
            base.SETTEXTVISIBLE(track2_Long40, false);
            base.SETTEXTVISIBLE(track1_Long45, false);
            base.SETTEXTVISIBLE(track2_Long45, false);
            base.SETTEXTVISIBLE(track1_Long50, false);
            base.SETTEXTVISIBLE(track2_Long50, false);
            // The returned order is Total, TotalA, then for each period from 5 to 50 its two
            // tracks followed by its Long and Short fills. The rise, fall, Long, Short and band
            // series are left out of the package.
            return new FormulaPackage(new FormulaData[] {
                        Total,
                        TotalA,
                        track1_Long5,
                        track2_Long5,
                        Long_5_FILLRGN,
                        Short_5_FILLRGN,
                        track1_Long10,
                        track2_Long10,
                        Long_10_FILLRGN,
                        Short_10_FILLRGN,
                        track1_Long15,
                        track2_Long15,
                        Long_15_FILLRGN,
                        Short_15_FILLRGN,
                        track1_Long20,
                        track2_Long20,
                        Long_20_FILLRGN,
                        Short_20_FILLRGN,
                        track1_Long25,
                        track2_Long25,
                        Long_25_FILLRGN,
                        Short_25_FILLRGN,
                        track1_Long30,
                        track2_Long30,
                        Long_30_FILLRGN,
                        Short_30_FILLRGN,
                        track1_Long35,
                        track2_Long35,
                        Long_35_FILLRGN,
                        Short_35_FILLRGN,
                        track1_Long40,
                        track2_Long40,
                        Long_40_FILLRGN,
                        Short_40_FILLRGN,
                        track1_Long45,
                        track2_Long45,
                        Long_45_FILLRGN,
                        Short_45_FILLRGN,
                        track1_Long50,
                        track2_Long50,
                        Long_50_FILLRGN,
                        Short_50_FILLRGN}, "");
        }
        
        /// <summary>
        /// Display name reported to the host for this indicator, separate from the class name and
        /// the "HK" category in the attribute.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }
        
        /// <summary>
        /// Returns an empty description string, so no descriptive text is supplied to the host.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
