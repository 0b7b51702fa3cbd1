namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the category string "HK"; the class keeps no fields, so each Run call
    /// starts from nothing.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_CCI_7_Thru_70 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_CCI_7_Thru_70()
        {
        }

        /// <summary>
        /// Builds every series from the provider passed in and returns them as one package; nothing
        /// is cached between calls.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series below is built, as the first step of Run.
            DataProvider = DP;

            #region Arguments

            #endregion
            #region PreRun (BarNum = -1)

            #endregion
            #region Formulas

            // Number of equal steps between lowest and highest; changing it changes the band
            // spacing but not how many band variables exist below.
            JalveVel.Edge.Scripting.FormulaData width = 11;
            width.Name = "width";

            JalveVel.Edge.Scripting.FormulaData lowest = 0;
            lowest.Name = "lowest";

            // Top of the scale, 110, so that dividing by width 11 gives a whole step.
            JalveVel.Edge.Scripting.FormulaData highest = 11 * 10;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, the height of each row and the step between the band lines
            // below.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 = 110 - 10 = 100; each later band subtracts another 10, so band2 = 90 and on
            // down to band11 = 0, which is the same 0..100 range that Total can take.
            var band1 = (highest) - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = (band1) - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = (band2) - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            var band4 = (band3) - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = (band4) - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            var band6 = (band5) - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = (band6) - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            var band8 = (band7) - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = (band8) - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            var band10 = (band9) - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            var band11 = (band10) - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Typical price of each bar, the input to all ten CCI tests.
            var TYP = ((HIGH) + (LOW) + (CLOSE)) / 3;
            TYP.Name = "TYP";

            // Standard CCI formula with the 0.015 constant, reduced to its sign. When the 7-bar
            // mean deviation is positive, the ratio is >= 0 exactly when TYP is at or above its
            // 7-bar average, so A5 is 1 then and 0 otherwise.
            var A5 = IF(((TYP - (MA(TYP, 7))) / ((0.015) * (AVEDEV(TYP, 7)))) >= 0, 1, 0);
            A5.Name = "A5";

            // Same test as A5, with the period stepping by 7 for each flag up to 70 in A50; only
            // the period differs.
            var A10 = IF(((TYP - (MA(TYP, 14))) / ((0.015) * (AVEDEV(TYP, 14)))) >= 0, 1, 0);
            A10.Name = "A10";

            var A15 = IF(((TYP - (MA(TYP, 21))) / ((0.015) * (AVEDEV(TYP, 21)))) >= 0, 1, 0);
            A15.Name = "A15";

            var A20 = IF(((TYP - (MA(TYP, 28))) / ((0.015) * (AVEDEV(TYP, 28)))) >= 0, 1, 0);
            A20.Name = "A20";

            var A25 = IF(((TYP - (MA(TYP, 35))) / ((0.015) * (AVEDEV(TYP, 35)))) >= 0, 1, 0);
            A25.Name = "A25";

            var A30 = IF(((TYP - (MA(TYP, 42))) / ((0.015) * (AVEDEV(TYP, 42)))) >= 0, 1, 0);
            A30.Name = "A30";

            var A35 = IF(((TYP - (MA(TYP, 49))) / ((0.015) * (AVEDEV(TYP, 49)))) >= 0, 1, 0);
            A35.Name = "A35";

            var A40 = IF(((TYP - (MA(TYP, 56))) / ((0.015) * (AVEDEV(TYP, 56)))) >= 0, 1, 0);
            A40.Name = "A40";

            var A45 = IF(((TYP - (MA(TYP, 63))) / ((0.015) * (AVEDEV(TYP, 63)))) >= 0, 1, 0);
            A45.Name = "A45";

            var A50 = IF(((TYP - (MA(TYP, 70))) / ((0.015) * (AVEDEV(TYP, 70)))) >= 0, 1, 0);
            A50.Name = "A50";

            // Counts the flags that are 1 and scales by 10. For example, six non-negative periods
            // give 60, and all ten give 100, the same value as the band1 line.
            var Total = ((A5) + (A10) + (A15) + (A20) + (A25) + (A30) + (A35) + (A40) + (A45) + (A50)) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // Three-bar simple average of Total; for Totals of 60, 70 and 80 it reads 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The longest period, A50, owns the top row between band1 (100) and band2 (90). Both
            // tracks always hold these two levels, and the flag only swaps which track carries
            // which.
            var track1_AR50 = IF(((A50) == (1)), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // Mirror of track1_AR50, so the pair stays 90/100 or 100/90 and never collapses to one
            // level.
            var track2_AR50 = IF(((A50) == (1)), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills between the two tracks on bars where A50 is 1, with the first brush.
            var AR50_plus = this.FILLRGN(((A50) == (1)), track1_AR50, track2_AR50);
            AR50_plus.SetAttrs("extendLR,Brush#70008000");

            // Conditions are complementary, because IF only yields 0 or 1, so on each bar exactly
            // one of the two fills covers the row.
            var AR50_minus = this.FILLRGN(((A50) == (0)), track1_AR50, track2_AR50);
            AR50_minus.SetAttrs("extendLR,Brush#70800000");

            // Same pattern one row lower: A45 owns band2..band3 (90..80). Each shorter period
            // moves down one row, so the row order from top to bottom follows the period from 70
            // to 7.
            var track1_AR45 = IF(((A45) == (1)), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            var track2_AR45 = IF(((A45) == (1)), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            var AR45_plus = this.FILLRGN(((A45) == (1)), track1_AR45, track2_AR45);
            AR45_plus.SetAttrs("extendLR,Brush#70008000");

            var AR45_minus = this.FILLRGN(((A45) == (0)), track1_AR45, track2_AR45);
            AR45_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR40 = IF(((A40) == (1)), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            var track2_AR40 = IF(((A40) == (1)), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            var AR40_plus = this.FILLRGN(((A40) == (1)), track1_AR40, track2_AR40);
            AR40_plus.SetAttrs("extendLR,Brush#70008000");

            var AR40_minus = this.FILLRGN(((A40) == (0)), track1_AR40, track2_AR40);
            AR40_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR35 = IF(((A35) == (1)), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            var track2_AR35 = IF(((A35) == (1)), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            var AR35_plus = this.FILLRGN(((A35) == (1)), track1_AR35, track2_AR35);
            AR35_plus.SetAttrs("extendLR,Brush#70008000");

            var AR35_minus = this.FILLRGN(((A35) == (0)), track1_AR35, track2_AR35);
            AR35_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR30 = IF(((A30) == (1)), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            var track2_AR30 = IF(((A30) == (1)), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            var AR30_plus = this.FILLRGN(((A30) == (1)), track1_AR30, track2_AR30);
            AR30_plus.SetAttrs("extendLR,Brush#70008000");

            var AR30_minus = this.FILLRGN(((A30) == (0)), track1_AR30, track2_AR30);
            AR30_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR25 = IF(((A25) == (1)), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            var track2_AR25 = IF(((A25) == (1)), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            var AR25_plus = this.FILLRGN(((A25) == (1)), track1_AR25, track2_AR25);
            AR25_plus.SetAttrs("extendLR,Brush#70008000");

            var AR25_minus = this.FILLRGN(((A25) == (0)), track1_AR25, track2_AR25);
            AR25_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR20 = IF(((A20) == (1)), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            var track2_AR20 = IF(((A20) == (1)), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            var AR20_plus = this.FILLRGN(((A20) == (1)), track1_AR20, track2_AR20);
            AR20_plus.SetAttrs("extendLR,Brush#70008000");

            var AR20_minus = this.FILLRGN(((A20) == (0)), track1_AR20, track2_AR20);
            AR20_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR15 = IF(((A15) == (1)), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = IF(((A15) == (1)), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var AR15_plus = this.FILLRGN(((A15) == (1)), track1_AR15, track2_AR15);
            AR15_plus.SetAttrs("extendLR,Brush#70008000");

            var AR15_minus = this.FILLRGN(((A15) == (0)), track1_AR15, track2_AR15);
            AR15_minus.SetAttrs("extendLR,Brush#70800000");

            var track1_AR10 = IF(((A10) == (1)), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = IF(((A10) == (1)), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            var AR10_plus = this.FILLRGN(((A10) == (1)), track1_AR10, track2_AR10);
            AR10_plus.SetAttrs("extendLR,Brush#70008000");

            var AR10_minus = this.FILLRGN(((A10) == (0)), track1_AR10, track2_AR10);
            AR10_minus.SetAttrs("extendLR,Brush#70800000");

            // Bottom row: A5, the 7-bar period, sits between band10 (10) and band11 (0).
            var track1_AR5 = IF(((A5) == (1)), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = IF(((A5) == (1)), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var AR5_plus = this.FILLRGN(((A5) == (1)), track1_AR5, track2_AR5);
            AR5_plus.SetAttrs("extendLR,Brush#70008000");

            var AR5_minus = this.FILLRGN(((A5) == (0)), track1_AR5, track2_AR5);
            AR5_minus.SetAttrs("extendLR,Brush#70800000");

            // Each of the twenty track series goes through SETTEXTVISIBLE with false. Total,
            // TotalA and the fill series are not passed here.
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

            #endregion

            // Package order is Total, then TotalA, then for each period from 70 down to 7: track1,
            // track2, the plus fill and the minus fill. That makes 42 series, and the band and
            // flag series are left out.
            return new JalveVel.Edge.Scripting.FormulaPackage(
            new JalveVel.Edge.Scripting.FormulaData[]
            { Total,TotalA,track1_AR50,track2_AR50,AR50_plus,AR50_minus,track1_AR45,track2_AR45,AR45_plus,AR45_minus,track1_AR40,track2_AR40,AR40_plus,AR40_minus,track1_AR35,track2_AR35,AR35_plus,AR35_minus,track1_AR30,track2_AR30,AR30_plus,AR30_minus,track1_AR25,track2_AR25,AR25_plus,AR25_minus,track1_AR20,track2_AR20,AR20_plus,AR20_minus,track1_AR15,track2_AR15,AR15_plus,AR15_minus,track1_AR10,track2_AR10,AR10_plus,AR10_minus,track1_AR5,track2_AR5,AR5_plus,AR5_minus }
            , "");
        }

        /// <summary>
        /// Display name returned to the host; it is a fixed string and does not depend on any
        /// settings.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // Returns an empty description; only LongName carries text.
                return "";
            }
        }

    }
}
