/*
 * Builds a chart study of ten stacked horizontal lanes plus a summary line. Each lane shows, for
 * one EMA period, whether a 3-period EMA of the percentage gap between this.C and its EMA is zero
 * or more. Run first stores the data provider, then lays out eleven constant band levels from
 * fixed width, lowest and highest values. It then computes ten 0/1 flags for periods 4 to 40 in
 * steps of 4, sums them into Total and its MA, and lets each flag choose which of two brushes
 * fills its lane. Every series is returned in one FormulaPackage, and the only state Run writes is
 * DataProvider.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_4_thru_40 : JalveVel.Edge.Scripting.FormulaBase {

        public HK_Oracle_Bands_Pct_Abstand_4_thru_40() {
            // Empty constructor
        }

        /// <summary>
        /// Builds every output series as expressions over FormulaData, so each value below is a
        /// per-bar series, not a single number. Blocks depend on earlier ones: bands, then flags,
        /// then Total, then lanes. No loop is used; each of the ten periods and lanes is spelled
        /// out by hand.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any expression touches this.C, EMA or MA, so the base class holds
            // this run's provider while those series are built.
            this.DataProvider = DP;
            // width, lowest and highest are constant series that fix the band grid. With 11, 0 and
            // 110 the spacing is 10, and band1 to band11 land on 100, 90, ... 0. Changing these
            // moves every band, but the number of lanes stays ten because the lane blocks below
            // are written out one by one.
            var width_data_ref = (FormulaData)11;
            width_data_ref.Name = "width";
            var lowest_data_ref = (FormulaData)0;
            lowest_data_ref.Name = "lowest";
            var highest_data_ref = (FormulaData)110;
            highest_data_ref.Name = "highest";
            // Worked value: (110 - 0) / 11 = 10. Every band below steps down by this amount.
            var BandWidth_data_ref = ((highest_data_ref - lowest_data_ref) / width_data_ref);
            BandWidth_data_ref.Name = "BandWidth";
            // Each band is one BandWidth below the previous one, starting from highest. band1 =
            // 110 - 10 = 100, band2 = 90, and so on down to band11 = 100 - 10 * 10 = 0, which
            // equals lowest. Adjacent pairs (band1/band2 ... band10/band11) bound the ten lanes.
            var band1_data_ref = (highest_data_ref - BandWidth_data_ref);
            band1_data_ref.Name = "band1";
            band1_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band2_data_ref = (band1_data_ref - BandWidth_data_ref);
            band2_data_ref.Name = "band2";
            band2_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band3_data_ref = (band2_data_ref - BandWidth_data_ref);
            band3_data_ref.Name = "band3";
            band3_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band4_data_ref = (band3_data_ref - BandWidth_data_ref);
            band4_data_ref.Name = "band4";
            band4_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band5_data_ref = (band4_data_ref - BandWidth_data_ref);
            band5_data_ref.Name = "band5";
            band5_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band6_data_ref = (band5_data_ref - BandWidth_data_ref);
            band6_data_ref.Name = "band6";
            band6_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band7_data_ref = (band6_data_ref - BandWidth_data_ref);
            band7_data_ref.Name = "band7";
            band7_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band8_data_ref = (band7_data_ref - BandWidth_data_ref);
            band8_data_ref.Name = "band8";
            band8_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band9_data_ref = (band8_data_ref - BandWidth_data_ref);
            band9_data_ref.Name = "band9";
            band9_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band10_data_ref = (band9_data_ref - BandWidth_data_ref);
            band10_data_ref.Name = "band10";
            band10_data_ref.SetAttrs(@"Width2,ColorBlack");
            var band11_data_ref = (band10_data_ref - BandWidth_data_ref);
            band11_data_ref.Name = "band11";
            band11_data_ref.SetAttrs(@"Width2,ColorBlack");
            // Each flag takes the gap between this.C and EMA(this.C, n) as a percentage of this.C
            // and smooths it with EMA over 3. It yields 1 when the result is zero or more, else 0.
            // Example: this.C = 102 and EMA(this.C, 4) = 100 give (2 * 100) / 102 ≈ 1.96. If the
            // 3-period EMA of such values stays at or above 0, A5 is 1. The periods run 4, 8, 12
            // ... 40 for A5 through A50.
            var A5_data_ref = IF((EMA((((this.C - EMA(this.C, 4)) * 100) / this.C), 3) >= 0), 1, 0);
            A5_data_ref.Name = "A5";
            var A10_data_ref = IF((EMA((((this.C - EMA(this.C, 8)) * 100) / this.C), 3) >= 0), 1, 0);
            A10_data_ref.Name = "A10";
            var A15_data_ref = IF((EMA((((this.C - EMA(this.C, 12)) * 100) / this.C), 3) >= 0), 1, 0);
            A15_data_ref.Name = "A15";
            var A20_data_ref = IF((EMA((((this.C - EMA(this.C, 16)) * 100) / this.C), 3) >= 0), 1, 0);
            A20_data_ref.Name = "A20";
            var A25_data_ref = IF((EMA((((this.C - EMA(this.C, 20)) * 100) / this.C), 3) >= 0), 1, 0);
            A25_data_ref.Name = "A25";
            var A30_data_ref = IF((EMA((((this.C - EMA(this.C, 24)) * 100) / this.C), 3) >= 0), 1, 0);
            A30_data_ref.Name = "A30";
            var A35_data_ref = IF((EMA((((this.C - EMA(this.C, 28)) * 100) / this.C), 3) >= 0), 1, 0);
            A35_data_ref.Name = "A35";
            var A40_data_ref = IF((EMA((((this.C - EMA(this.C, 32)) * 100) / this.C), 3) >= 0), 1, 0);
            A40_data_ref.Name = "A40";
            var A45_data_ref = IF((EMA((((this.C - EMA(this.C, 36)) * 100) / this.C), 3) >= 0), 1, 0);
            A45_data_ref.Name = "A45";
            var A50_data_ref = IF((EMA((((this.C - EMA(this.C, 40)) * 100) / this.C), 3) >= 0), 1, 0);
            A50_data_ref.Name = "A50";
            // Counts how many of the ten flags are 1 and scales by 10, so Total is always one of
            // 0, 10, ... 100. Example: seven flags at 1 give 70. This range sits inside the 0 to
            // 110 band grid, so the line shares the lanes' vertical scale.
            var Total_data_ref = ((((((((((A5_data_ref + A10_data_ref) + A15_data_ref) + A20_data_ref) + A25_data_ref) + A30_data_ref) + A35_data_ref) + A40_data_ref) + A45_data_ref) + A50_data_ref) * 10);
            Total_data_ref.Name = "Total";
            Total_data_ref.SetAttrs(@"Width2,ColorBlack");
            // A 3-bar MA of Total, drawn with a red colour attribute so it can be told apart from
            // the black Total line.
            var TotalA_data_ref = MA(Total_data_ref, 3);
            TotalA_data_ref.Name = "TotalA";
            TotalA_data_ref.SetAttrs(@"Width2,ColorRed");
            // Lane mapping: the longest period (A50, EMA 40) takes the top lane between band1
            // (100) and band2 (90). Each shorter period takes the next lane down, ending with A5
            // in band10/band11 (10 to 0). When the flag is 1, track1 is the upper band and track2
            // the lower; when it is 0 the two trade values. Either way the pair spans the same
            // lane.
            var track1_AR50_data_ref = IF((A50_data_ref == 1), band1_data_ref, band2_data_ref);
            track1_AR50_data_ref.Name = "track1_AR50";
            track1_AR50_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR50_data_ref = IF((A50_data_ref == 1), band2_data_ref, band1_data_ref);
            track2_AR50_data_ref.Name = "track2_AR50";
            track2_AR50_data_ref.SetAttrs(@"width2,ColorBlack");
            // The two FILLRGN calls per lane use complementary conditions (flag == 1 and flag ==
            // 0). Since each flag is only 0 or 1, exactly one of them applies on any bar. The two
            // Brush attributes differ only in colour, so the lane's fill shows the flag's state
            // bar by bar.
            var FILLRGN_c277_data_ref = FILLRGN((A50_data_ref == 1), track1_AR50_data_ref, track2_AR50_data_ref);
            FILLRGN_c277_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_d408_data_ref = FILLRGN((A50_data_ref == 0), track1_AR50_data_ref, track2_AR50_data_ref);
            FILLRGN_d408_data_ref.SetAttrs(@"Brush#70800000");
            // Same pattern as the A50 lane, one band lower: A45 (EMA 36) fills between band2 (90)
            // and band3 (80).
            var track1_AR45_data_ref = IF((A45_data_ref == 1), band2_data_ref, band3_data_ref);
            track1_AR45_data_ref.Name = "track1_AR45";
            track1_AR45_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR45_data_ref = IF((A45_data_ref == 1), band3_data_ref, band2_data_ref);
            track2_AR45_data_ref.Name = "track2_AR45";
            track2_AR45_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_3764_data_ref = FILLRGN((A45_data_ref == 1), track1_AR45_data_ref, track2_AR45_data_ref);
            FILLRGN_3764_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_e480_data_ref = FILLRGN((A45_data_ref == 0), track1_AR45_data_ref, track2_AR45_data_ref);
            FILLRGN_e480_data_ref.SetAttrs(@"Brush#70800000");
            // A40 (EMA 32) owns the lane between band3 (80) and band4 (70), with the same swap and
            // paired fills.
            var track1_AR40_data_ref = IF((A40_data_ref == 1), band3_data_ref, band4_data_ref);
            track1_AR40_data_ref.Name = "track1_AR40";
            track1_AR40_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR40_data_ref = IF((A40_data_ref == 1), band4_data_ref, band3_data_ref);
            track2_AR40_data_ref.Name = "track2_AR40";
            track2_AR40_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_918f_data_ref = FILLRGN((A40_data_ref == 1), track1_AR40_data_ref, track2_AR40_data_ref);
            FILLRGN_918f_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_83c6_data_ref = FILLRGN((A40_data_ref == 0), track1_AR40_data_ref, track2_AR40_data_ref);
            FILLRGN_83c6_data_ref.SetAttrs(@"Brush#70800000");
            // A35 (EMA 28) owns the lane between band4 (70) and band5 (60).
            var track1_AR35_data_ref = IF((A35_data_ref == 1), band4_data_ref, band5_data_ref);
            track1_AR35_data_ref.Name = "track1_AR35";
            track1_AR35_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR35_data_ref = IF((A35_data_ref == 1), band5_data_ref, band4_data_ref);
            track2_AR35_data_ref.Name = "track2_AR35";
            track2_AR35_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_22fa_data_ref = FILLRGN((A35_data_ref == 1), track1_AR35_data_ref, track2_AR35_data_ref);
            FILLRGN_22fa_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_d72c_data_ref = FILLRGN((A35_data_ref == 0), track1_AR35_data_ref, track2_AR35_data_ref);
            FILLRGN_d72c_data_ref.SetAttrs(@"Brush#70800000");
            // A30 (EMA 24) owns the lane between band5 (60) and band6 (50).
            var track1_AR30_data_ref = IF((A30_data_ref == 1), band5_data_ref, band6_data_ref);
            track1_AR30_data_ref.Name = "track1_AR30";
            track1_AR30_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR30_data_ref = IF((A30_data_ref == 1), band6_data_ref, band5_data_ref);
            track2_AR30_data_ref.Name = "track2_AR30";
            track2_AR30_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_5423_data_ref = FILLRGN((A30_data_ref == 1), track1_AR30_data_ref, track2_AR30_data_ref);
            FILLRGN_5423_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_449e_data_ref = FILLRGN((A30_data_ref == 0), track1_AR30_data_ref, track2_AR30_data_ref);
            FILLRGN_449e_data_ref.SetAttrs(@"Brush#70800000");
            // A25 (EMA 20) owns the lane between band6 (50) and band7 (40).
            var track1_AR25_data_ref = IF((A25_data_ref == 1), band6_data_ref, band7_data_ref);
            track1_AR25_data_ref.Name = "track1_AR25";
            track1_AR25_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR25_data_ref = IF((A25_data_ref == 1), band7_data_ref, band6_data_ref);
            track2_AR25_data_ref.Name = "track2_AR25";
            track2_AR25_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_9e72_data_ref = FILLRGN((A25_data_ref == 1), track1_AR25_data_ref, track2_AR25_data_ref);
            FILLRGN_9e72_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_db3a_data_ref = FILLRGN((A25_data_ref == 0), track1_AR25_data_ref, track2_AR25_data_ref);
            FILLRGN_db3a_data_ref.SetAttrs(@"Brush#70800000");
            // A20 (EMA 16) owns the lane between band7 (40) and band8 (30).
            var track1_AR20_data_ref = IF((A20_data_ref == 1), band7_data_ref, band8_data_ref);
            track1_AR20_data_ref.Name = "track1_AR20";
            track1_AR20_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR20_data_ref = IF((A20_data_ref == 1), band8_data_ref, band7_data_ref);
            track2_AR20_data_ref.Name = "track2_AR20";
            track2_AR20_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_56bc_data_ref = FILLRGN((A20_data_ref == 1), track1_AR20_data_ref, track2_AR20_data_ref);
            FILLRGN_56bc_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_acd9_data_ref = FILLRGN((A20_data_ref == 0), track1_AR20_data_ref, track2_AR20_data_ref);
            FILLRGN_acd9_data_ref.SetAttrs(@"Brush#70800000");
            // A15 (EMA 12) owns the lane between band8 (30) and band9 (20).
            var track1_AR15_data_ref = IF((A15_data_ref == 1), band8_data_ref, band9_data_ref);
            track1_AR15_data_ref.Name = "track1_AR15";
            track1_AR15_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR15_data_ref = IF((A15_data_ref == 1), band9_data_ref, band8_data_ref);
            track2_AR15_data_ref.Name = "track2_AR15";
            track2_AR15_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_894a_data_ref = FILLRGN((A15_data_ref == 1), track1_AR15_data_ref, track2_AR15_data_ref);
            FILLRGN_894a_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_db9b_data_ref = FILLRGN((A15_data_ref == 0), track1_AR15_data_ref, track2_AR15_data_ref);
            FILLRGN_db9b_data_ref.SetAttrs(@"Brush#70800000");
            // A10 (EMA 8) owns the lane between band9 (20) and band10 (10).
            var track1_AR10_data_ref = IF((A10_data_ref == 1), band9_data_ref, band10_data_ref);
            track1_AR10_data_ref.Name = "track1_AR10";
            track1_AR10_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR10_data_ref = IF((A10_data_ref == 1), band10_data_ref, band9_data_ref);
            track2_AR10_data_ref.Name = "track2_AR10";
            track2_AR10_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_80a5_data_ref = FILLRGN((A10_data_ref == 1), track1_AR10_data_ref, track2_AR10_data_ref);
            FILLRGN_80a5_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_6704_data_ref = FILLRGN((A10_data_ref == 0), track1_AR10_data_ref, track2_AR10_data_ref);
            FILLRGN_6704_data_ref.SetAttrs(@"Brush#70800000");
            // A5 (EMA 4), the shortest period, owns the bottom lane between band10 (10) and band11
            // (0).
            var track1_AR5_data_ref = IF((A5_data_ref == 1), band10_data_ref, band11_data_ref);
            track1_AR5_data_ref.Name = "track1_AR5";
            track1_AR5_data_ref.SetAttrs(@"width2,ColorBlack");
            var track2_AR5_data_ref = IF((A5_data_ref == 1), band11_data_ref, band10_data_ref);
            track2_AR5_data_ref.Name = "track2_AR5";
            track2_AR5_data_ref.SetAttrs(@"width2,ColorBlack");
            var FILLRGN_bd5f_data_ref = FILLRGN((A5_data_ref == 1), track1_AR5_data_ref, track2_AR5_data_ref);
            FILLRGN_bd5f_data_ref.SetAttrs(@"Brush#70008000");
            var FILLRGN_56c6_data_ref = FILLRGN((A5_data_ref == 0), track1_AR5_data_ref, track2_AR5_data_ref);
            FILLRGN_56c6_data_ref.SetAttrs(@"Brush#70800000");
            // Applied to all twenty track series, from A5 up to A50. Total and TotalA are not
            // passed here, so their text setting is left as is.
            this.SETTEXTVISIBLE(track1_AR5_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR5_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR10_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR10_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR15_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR15_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR20_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR20_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR25_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR25_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR30_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR30_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR35_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR35_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR40_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR40_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR45_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR45_data_ref, false);
            this.SETTEXTVISIBLE(track1_AR50_data_ref, false);
            this.SETTEXTVISIBLE(track2_AR50_data_ref, false);
            // Output order is Total, TotalA, then one group of four per lane from the top lane
            // (A50) down to the bottom (A5): track1, track2, the fill for flag 1, then the fill
            // for flag 0. The band series and the A flags are not in this list; they reach the
            // output only through the tracks, fills and Total built from them.
            return new FormulaPackage(new FormulaData[] {
                Total_data_ref,
                TotalA_data_ref,
                track1_AR50_data_ref,
                track2_AR50_data_ref,
                FILLRGN_c277_data_ref,
                FILLRGN_d408_data_ref,
                track1_AR45_data_ref,
                track2_AR45_data_ref,
                FILLRGN_3764_data_ref,
                FILLRGN_e480_data_ref,
                track1_AR40_data_ref,
                track2_AR40_data_ref,
                FILLRGN_918f_data_ref,
                FILLRGN_83c6_data_ref,
                track1_AR35_data_ref,
                track2_AR35_data_ref,
                FILLRGN_22fa_data_ref,
                FILLRGN_d72c_data_ref,
                track1_AR30_data_ref,
                track2_AR30_data_ref,
                FILLRGN_5423_data_ref,
                FILLRGN_449e_data_ref,
                track1_AR25_data_ref,
                track2_AR25_data_ref,
                FILLRGN_9e72_data_ref,
                FILLRGN_db3a_data_ref,
                track1_AR20_data_ref,
                track2_AR20_data_ref,
                FILLRGN_56bc_data_ref,
                FILLRGN_acd9_data_ref,
                track1_AR15_data_ref,
                track2_AR15_data_ref,
                FILLRGN_894a_data_ref,
                FILLRGN_db9b_data_ref,
                track1_AR10_data_ref,
                track2_AR10_data_ref,
                FILLRGN_80a5_data_ref,
                FILLRGN_6704_data_ref,
                track1_AR5_data_ref,
                track2_AR5_data_ref,
                FILLRGN_bd5f_data_ref,
                FILLRGN_56c6_data_ref
            },"");
        }

        /// <summary>
        /// Returns the fixed display name "Bands" regardless of the data supplied to Run.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }

    }
}
