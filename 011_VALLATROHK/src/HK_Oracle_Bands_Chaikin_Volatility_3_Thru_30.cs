/*
 * Builds a chart indicator that checks, for ten lookback periods of 3, 6, … 30 bars, whether the
 * smoothed high-low range has grown or shrunk compared with that many bars earlier. Run reads HIGH
 * and LOW through the assigned data provider and turns each period into a 0/1 rising flag. It sums
 * the flags into a 0–100 Total line with a three-bar average. It also maps each flag onto its own
 * ten-unit horizontal strip between fixed levels 0 and 100, so the ten periods show as stacked
 * fills. All series are built inside Run and returned together in one FormulaPackage.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Tags the class with the "HK" user category attribute from the scripting library.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30()
        {
        }
        /// <summary>
        /// Computes every series in order: range EMAs, percent changes, flags, fixed band levels,
        /// Total and its average, then the per-period strip tracks and fills. Later steps depend
        /// only on earlier variables, so the order of the blocks matters only where a variable is
        /// read before it is assigned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider has to be assigned before HIGH and LOW are read below, because
            // those series come from this.DataProvider.
            this.DataProvider = DP;
            // Each EC series is an exponential moving average of the bar range (HIGH minus LOW).
            // The name suffix is not the period: EC5 uses 3, EC10 uses 6, and so on up to EC50
            // with 30.
            FormulaData EC5 = EMA(this.HIGH - this.LOW, 3d);
            EC5.Name = "EC5";
            // Percent change of the smoothed range against its own value the same number of bars
            // back (3 here). For example, EC5 = 2.4 now and 2.0 three bars ago gives (2.4 − 2.0) /
            // 2.0 × 100 = 20.
            FormulaData CV5 = (EC5 - REF(EC5, 3d)) / REF(EC5, 3d) * 100d;
            CV5.Name = "CV5";
            // Same construction as EC5/CV5 with period 6. Each following pair steps the period up
            // by 3, and the REF lag always equals the EMA period of the same pair.
            FormulaData EC10 = EMA(this.HIGH - this.LOW, 6d);
            EC10.Name = "EC10";
            FormulaData CV10 = (EC10 - REF(EC10, 6d)) / REF(EC10, 6d) * 100d;
            CV10.Name = "CV10";
            FormulaData EC15 = EMA(this.HIGH - this.LOW, 9d);
            EC15.Name = "EC15";
            FormulaData CV15 = (EC15 - REF(EC15, 9d)) / REF(EC15, 9d) * 100d;
            CV15.Name = "CV15";
            FormulaData EC20 = EMA(this.HIGH - this.LOW, 12d);
            EC20.Name = "EC20";
            FormulaData CV20 = (EC20 - REF(EC20, 12d)) / REF(EC20, 12d) * 100d;
            CV20.Name = "CV20";
            FormulaData EC25 = EMA(this.HIGH - this.LOW, 15d);
            EC25.Name = "EC25";
            FormulaData CV25 = (EC25 - REF(EC25, 15d)) / REF(EC25, 15d) * 100d;
            CV25.Name = "CV25";
            FormulaData EC30 = EMA(this.HIGH - this.LOW, 18d);
            EC30.Name = "EC30";
            FormulaData CV30 = (EC30 - REF(EC30, 18d)) / REF(EC30, 18d) * 100d;
            CV30.Name = "CV30";
            FormulaData EC35 = EMA(this.HIGH - this.LOW, 21d);
            EC35.Name = "EC35";
            FormulaData CV35 = (EC35 - REF(EC35, 21d)) / REF(EC35, 21d) * 100d;
            CV35.Name = "CV35";
            FormulaData EC40 = EMA(this.HIGH - this.LOW, 24d);
            EC40.Name = "EC40";
            FormulaData CV40 = (EC40 - REF(EC40, 24d)) / REF(EC40, 24d) * 100d;
            CV40.Name = "CV40";
            FormulaData EC45 = EMA(this.HIGH - this.LOW, 27d);
            EC45.Name = "EC45";
            FormulaData CV45 = (EC45 - REF(EC45, 27d)) / REF(EC45, 27d) * 100d;
            CV45.Name = "CV45";
            FormulaData EC50 = EMA(this.HIGH - this.LOW, 30d);
            EC50.Name = "EC50";
            FormulaData CV50 = (EC50 - REF(EC50, 30d)) / REF(EC50, 30d) * 100d;
            CV50.Name = "CV50";
            // Each A flag is 1 when its CV is zero or positive, else 0, so an unchanged range
            // counts as rising. These ten flags drive both Total and the strip fills.
            FormulaData A5 = IF(CV5 >= 0d, 1d, 0d);
            A5.Name = "A5";
            FormulaData A10 = IF(CV10 >= 0d, 1d, 0d);
            A10.Name = "A10";
            FormulaData A15 = IF(CV15 >= 0d, 1d, 0d);
            A15.Name = "A15";
            FormulaData A20 = IF(CV20 >= 0d, 1d, 0d);
            A20.Name = "A20";
            FormulaData A25 = IF(CV25 >= 0d, 1d, 0d);
            A25.Name = "A25";
            FormulaData A30 = IF(CV30 >= 0d, 1d, 0d);
            A30.Name = "A30";
            FormulaData A35 = IF(CV35 >= 0d, 1d, 0d);
            A35.Name = "A35";
            FormulaData A40 = IF(CV40 >= 0d, 1d, 0d);
            A40.Name = "A40";
            FormulaData A45 = IF(CV45 >= 0d, 1d, 0d);
            A45.Name = "A45";
            FormulaData A50 = IF(CV50 >= 0d, 1d, 0d);
            A50.Name = "A50";
            // Fixed layout constants: the 0–110 span split into 11 equal parts gives the spacing
            // between the strip boundary levels.
            FormulaData width = 11d;
            width.Name = "width";
            FormulaData lowest = 0d;
            lowest.Name = "lowest";
            FormulaData highest = 110d;
            highest.Name = "highest";
            // (110 − 0) / 11 = 10, so every band sits 10 units below the previous one.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 110 − 10 = 100. The chain then walks down to band11 = 100 − 10 × 10 = 0.
            // That gives ten strips, each 10 units high, covering 0 to 100, the same range Total
            // can take.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 is the lowest boundary (0) and only serves as the bottom edge of the AR5
            // strip.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Counts how many of the ten flags are set and scales by 10, so Total is always one of
            // 0, 10, … 100. For example, seven rising periods give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // Three-bar moving average of Total, which smooths the jumps between the 10-unit
            // steps. For example, Total values 70, 80, 90 give 80.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The longest period (A50, period 30) gets the top strip between band1 (100) and band2
            // (90). The shorter periods take successively lower strips, down to A5 in the bottom
            // strip.
            FormulaData track1_AR50 = IF(A50 == 1d, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // track2 is the mirror of track1. When the flag is 1, track1 is the upper band and
            // track2 the lower one; when it is 0 they swap. Both tracks still bound the same
            // 10-unit strip either way.
            FormulaData track2_AR50 = IF(A50 == 1d, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN fills between the two tracks on bars where the flag is 1. The next fill
            // covers the bars where it is 0 with a different brush string. Because the flag is
            // always exactly 0 or 1, each bar of the strip gets exactly one of the two fills.
            FormulaData AR50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50);
            AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR50_Falling = FILLRGN(A50 == 0d, track1_AR50, track2_AR50);
            AR50_Falling.SetAttrs("extendLR,Brush#70800000");
            // Same pattern for A45 (period 27), one strip lower: band2 (90) to band3 (80).
            FormulaData track1_AR45 = IF(A45 == 1d, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1d, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45);
            AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR45_Falling = FILLRGN(A45 == 0d, track1_AR45, track2_AR45);
            AR45_Falling.SetAttrs("extendLR,Brush#70800000");
            // A40 (period 24) uses the strip between band3 and band4, that is 80 to 70.
            FormulaData track1_AR40 = IF(A40 == 1d, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1d, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40);
            AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR40_Falling = FILLRGN(A40 == 0d, track1_AR40, track2_AR40);
            AR40_Falling.SetAttrs("extendLR,Brush#70800000");
            // A35 (period 21) uses band4 to band5, that is 70 to 60.
            FormulaData track1_AR35 = IF(A35 == 1d, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1d, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35);
            AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR35_Falling = FILLRGN(A35 == 0d, track1_AR35, track2_AR35);
            AR35_Falling.SetAttrs("extendLR,Brush#70800000");
            // A30 (period 18) uses band5 to band6, that is 60 to 50.
            FormulaData track1_AR30 = IF(A30 == 1d, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1d, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30);
            AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR30_Falling = FILLRGN(A30 == 0d, track1_AR30, track2_AR30);
            AR30_Falling.SetAttrs("extendLR,Brush#70800000");
            // A25 (period 15) uses band6 to band7, that is 50 to 40.
            FormulaData track1_AR25 = IF(A25 == 1d, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1d, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25);
            AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR25_Falling = FILLRGN(A25 == 0d, track1_AR25, track2_AR25);
            AR25_Falling.SetAttrs("extendLR,Brush#70800000");
            // A20 (period 12) uses band7 to band8, that is 40 to 30.
            FormulaData track1_AR20 = IF(A20 == 1d, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1d, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20);
            AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR20_Falling = FILLRGN(A20 == 0d, track1_AR20, track2_AR20);
            AR20_Falling.SetAttrs("extendLR,Brush#70800000");
            // A15 (period 9) uses band8 to band9, that is 30 to 20.
            FormulaData track1_AR15 = IF(A15 == 1d, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1d, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15);
            AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR15_Falling = FILLRGN(A15 == 0d, track1_AR15, track2_AR15);
            AR15_Falling.SetAttrs("extendLR,Brush#70800000");
            // A10 (period 6) uses band9 to band10, that is 20 to 10.
            FormulaData track1_AR10 = IF(A10 == 1d, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1d, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10);
            AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR10_Falling = FILLRGN(A10 == 0d, track1_AR10, track2_AR10);
            AR10_Falling.SetAttrs("extendLR,Brush#70800000");
            // A5 (period 3) uses the bottom strip, band10 (10) to band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1d, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1d, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5);
            AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR5_Falling = FILLRGN(A5 == 0d, track1_AR5, track2_AR5);
            AR5_Falling.SetAttrs("extendLR,Brush#70800000");
            // Turns off text display for all twenty track series. The fills and the Total and
            // TotalA lines are not passed here.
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
            // Output order is Total, TotalA, then one group of four per period (track1, track2,
            // rising fill, falling fill) from the top strip (AR50) down to the bottom one (AR5).
            // The band lines, CV series and flags are only intermediate values and are not
            // included.
            return new FormulaPackage(new FormulaData[] {
                        Total,
                        TotalA,
                        track1_AR50,
                        track2_AR50,
                        AR50,
                        AR50_Falling,
                        track1_AR45,
                        track2_AR45,
                        AR45,
                        AR45_Falling,
                        track1_AR40,
                        track2_AR40,
                        AR40,
                        AR40_Falling,
                        track1_AR35,
                        track2_AR35,
                        AR35,
                        AR35_Falling,
                        track1_AR30,
                        track2_AR30,
                        AR30,
                        AR30_Falling,
                        track1_AR25,
                        track2_AR25,
                        AR25,
                        AR25_Falling,
                        track1_AR20,
                        track2_AR20,
                        AR20,
                        AR20_Falling,
                        track1_AR15,
                        track2_AR15,
                        AR15,
                        AR15_Falling,
                        track1_AR10,
                        track2_AR10,
                        AR10,
                        AR10_Falling,
                        track1_AR5,
                        track2_AR5,
                        AR5,
                        AR5_Falling}, "");
        }
        /// <summary>
        /// Display name reported for the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
