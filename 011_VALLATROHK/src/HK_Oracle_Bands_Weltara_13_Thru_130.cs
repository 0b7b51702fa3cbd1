/*
 * Builds a chart indicator that scores how many of ten exponential averages of a volume-weighted
 * price-change series sit at or above zero, and draws each average's sign as a colored horizontal
 * strip. Run computes the per-bar value, takes ten EMAs of it with periods 13, 26, up to 130,
 * turns each into a 0 or 1 flag, then sums the flags into a 0 to 100 score plus its 3-bar average.
 * The same flags are laid out as ten strips stacked between 0 and 100, one strip per period. All
 * work happens inside Run, and the returned package carries the two score lines followed by two
 * track lines and two fills for every strip.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the category string HK through UserCategoryAttribute.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Weltara_13_Thru_130 : FormulaBase
    {
        /// <summary>
        /// Nothing to set up here; every input the indicator uses is a constant inside Run.
        /// </summary>
        public HK_Oracle_Bands_Weltara_13_Thru_130()
        {
        }

        /// <summary>
        /// Builds every output series in one pass and returns them together; there is no state kept
        /// between calls apart from DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored on the instance before any series is built; H, L, C, V and the series
            // functions used below are inherited from FormulaBase rather than declared here.
            this.DataProvider = DP;
            // Width, lowest and highest fix the strip grid that the band levels below are derived
            // from.
            FormulaData width = (11);
            width.Name = "width";
            FormulaData lowest = (0);
            lowest.Name = "lowest";
            FormulaData highest = (110);
            highest.Name = "highest";
            // With the constants above this is (110 - 0) / 11 = 10, the height of each strip.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            // Each band steps one band width down from the previous, so band1 through band11 land
            // at 100, 90, 80 and so on down to 10 and 0. That gives eleven levels bounding ten
            // strips; the space from 100 up to highest (110) is never drawn.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Per-bar volume-weighted price change: close change divided by the two-bar high-low
            // range, scaled by the average of this bar's and last bar's volume. If the two-bar
            // high equals the two-bar low the divisor is zero, so flat bars feed 0 into
            // every EMA below.
            FormulaData a = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
            a.Name = "A";
            // Each flag is 1 when its EMA of a is zero or positive and 0 when negative. The
            // periods rise in steps of 13: 13 for A5, 26 for A10, and so on to 130 for A50.
            FormulaData a5 = IF(EMA(a, 13) >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(EMA(a, 26) >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(EMA(a, 39) >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(EMA(a, 52) >= 0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(EMA(a, 65) >= 0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(EMA(a, 78) >= 0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(EMA(a, 91) >= 0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(EMA(a, 104) >= 0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(EMA(a, 117) >= 0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(EMA(a, 130) >= 0, 1, 0);
            a50.Name = "A50";
            // Ten flags times 10 gives a score from 0 to 100 in steps of 10; for example seven
            // non-negative EMAs give 70. This matches the 0 to 100 span of the band grid, so the
            // score line shares a scale with the strips.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple moving average of the score, which smooths single-bar flips; scores
            // of 60, 70 and 80 give 70.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The longest EMA (130) gets the top strip, between band1 at 100 and band2 at 90. For
            // either flag value the two tracks cover the same two levels; the flag only swaps
            // which track carries the upper edge.
            FormulaData track1AR50 = IF(a50 == 1, band1, band2);
            track1AR50.Name = "track1_AR50";
            track1AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2AR50 = IF(a50 == 1, band2, band1);
            track2AR50.Name = "track2_AR50";
            track2AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip with opposite conditions, a50 == 1 and a50 == 0,
            // and since the flag is only ever 0 or 1, exactly one of the two brushes paints the
            // strip on each bar.
            FormulaData fillUpAR50 = FILLRGN(a50 == 1, track1AR50, track2AR50);
            fillUpAR50.SetAttrs("Brush#70008000");
            FormulaData fillDownAR50 = FILLRGN(a50 == 0, track1AR50, track2AR50);
            fillDownAR50.SetAttrs("Brush#70800000");
            // The same four-series pattern repeats one strip lower for each shorter period, so A45
            // uses band2 to band3 and each later block moves down by one band.
            FormulaData track1AR45 = IF(a45 == 1, band2, band3);
            track1AR45.Name = "track1_AR45";
            track1AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2AR45 = IF(a45 == 1, band3, band2);
            track2AR45.Name = "track2_AR45";
            track2AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR45 = FILLRGN(a45 == 1, track1AR45, track2AR45);
            fillUpAR45.SetAttrs("Brush#70008000");
            FormulaData fillDownAR45 = FILLRGN(a45 == 0, track1AR45, track2AR45);
            fillDownAR45.SetAttrs("Brush#70800000");
            FormulaData track1AR40 = IF(a40 == 1, band3, band4);
            track1AR40.Name = "track1_AR40";
            track1AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2AR40 = IF(a40 == 1, band4, band3);
            track2AR40.Name = "track2_AR40";
            track2AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR40 = FILLRGN(a40 == 1, track1AR40, track2AR40);
            fillUpAR40.SetAttrs("Brush#70008000");
            FormulaData fillDownAR40 = FILLRGN(a40 == 0, track1AR40, track2AR40);
            fillDownAR40.SetAttrs("Brush#70800000");
            FormulaData track1AR35 = IF(a35 == 1, band4, band5);
            track1AR35.Name = "track1_AR35";
            track1AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2AR35 = IF(a35 == 1, band5, band4);
            track2AR35.Name = "track2_AR35";
            track2AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR35 = FILLRGN(a35 == 1, track1AR35, track2AR35);
            fillUpAR35.SetAttrs("Brush#70008000");
            FormulaData fillDownAR35 = FILLRGN(a35 == 0, track1AR35, track2AR35);
            fillDownAR35.SetAttrs("Brush#70800000");
            FormulaData track1AR30 = IF(a30 == 1, band5, band6);
            track1AR30.Name = "track1_AR30";
            track1AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2AR30 = IF(a30 == 1, band6, band5);
            track2AR30.Name = "track2_AR30";
            track2AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR30 = FILLRGN(a30 == 1, track1AR30, track2AR30);
            fillUpAR30.SetAttrs("Brush#70008000");
            FormulaData fillDownAR30 = FILLRGN(a30 == 0, track1AR30, track2AR30);
            fillDownAR30.SetAttrs("Brush#70800000");
            FormulaData track1AR25 = IF(a25 == 1, band6, band7);
            track1AR25.Name = "track1_AR25";
            track1AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2AR25 = IF(a25 == 1, band7, band6);
            track2AR25.Name = "track2_AR25";
            track2AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR25 = FILLRGN(a25 == 1, track1AR25, track2AR25);
            fillUpAR25.SetAttrs("Brush#70008000");
            FormulaData fillDownAR25 = FILLRGN(a25 == 0, track1AR25, track2AR25);
            fillDownAR25.SetAttrs("Brush#70800000");
            FormulaData track1AR20 = IF(a20 == 1, band7, band8);
            track1AR20.Name = "track1_AR20";
            track1AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2AR20 = IF(a20 == 1, band8, band7);
            track2AR20.Name = "track2_AR20";
            track2AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR20 = FILLRGN(a20 == 1, track1AR20, track2AR20);
            fillUpAR20.SetAttrs("Brush#70008000");
            FormulaData fillDownAR20 = FILLRGN(a20 == 0, track1AR20, track2AR20);
            fillDownAR20.SetAttrs("Brush#70800000");
            FormulaData track1AR15 = IF(a15 == 1, band8, band9);
            track1AR15.Name = "track1_AR15";
            track1AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2AR15 = IF(a15 == 1, band9, band8);
            track2AR15.Name = "track2_AR15";
            track2AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR15 = FILLRGN(a15 == 1, track1AR15, track2AR15);
            fillUpAR15.SetAttrs("Brush#70008000");
            FormulaData fillDownAR15 = FILLRGN(a15 == 0, track1AR15, track2AR15);
            fillDownAR15.SetAttrs("Brush#70800000");
            FormulaData track1AR10 = IF(a10 == 1, band9, band10);
            track1AR10.Name = "track1_AR10";
            track1AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2AR10 = IF(a10 == 1, band10, band9);
            track2AR10.Name = "track2_AR10";
            track2AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR10 = FILLRGN(a10 == 1, track1AR10, track2AR10);
            fillUpAR10.SetAttrs("Brush#70008000");
            FormulaData fillDownAR10 = FILLRGN(a10 == 0, track1AR10, track2AR10);
            fillDownAR10.SetAttrs("Brush#70800000");
            // The shortest EMA (13) takes the bottom strip, from band10 at 10 down to band11 at 0,
            // so shorter periods sit lower on the chart and longer ones higher.
            FormulaData track1AR5 = IF(a5 == 1, band10, band11);
            track1AR5.Name = "track1_AR5";
            track1AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2AR5 = IF(a5 == 1, band11, band10);
            track2AR5.Name = "track2_AR5";
            track2AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR5 = FILLRGN(a5 == 1, track1AR5, track2AR5);
            fillUpAR5.SetAttrs("Brush#70008000");
            FormulaData fillDownAR5 = FILLRGN(a5 == 0, track1AR5, track2AR5);
            fillDownAR5.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is called with false for all twenty track series; total and totalA
            // are not passed to it.
            SETTEXTVISIBLE(track1AR5, false);
            SETTEXTVISIBLE(track2AR5, false);
            SETTEXTVISIBLE(track1AR10, false);
            SETTEXTVISIBLE(track2AR10, false);
            SETTEXTVISIBLE(track1AR15, false);
            SETTEXTVISIBLE(track2AR15, false);
            SETTEXTVISIBLE(track1AR20, false);
            SETTEXTVISIBLE(track2AR20, false);
            SETTEXTVISIBLE(track1AR25, false);
            SETTEXTVISIBLE(track2AR25, false);
            SETTEXTVISIBLE(track1AR30, false);
            SETTEXTVISIBLE(track2AR30, false);
            SETTEXTVISIBLE(track1AR35, false);
            SETTEXTVISIBLE(track2AR35, false);
            SETTEXTVISIBLE(track1AR40, false);
            SETTEXTVISIBLE(track2AR40, false);
            SETTEXTVISIBLE(track1AR45, false);
            SETTEXTVISIBLE(track2AR45, false);
            SETTEXTVISIBLE(track1AR50, false);
            SETTEXTVISIBLE(track2AR50, false);
            // Output order is the score, its average, then for each strip from the 130-period one
            // down to the 13-period one its two tracks, up fill and down fill, 42 series in all.
            return new FormulaPackage(new FormulaData[] {total, totalA, track1AR50, track2AR50, fillUpAR50, fillDownAR50, track1AR45, track2AR45, fillUpAR45, fillDownAR45, track1AR40, track2AR40, fillUpAR40, fillDownAR40, track1AR35, track2AR35, fillUpAR35, fillDownAR35, track1AR30, track2AR30, fillUpAR30, fillDownAR30, track1AR25, track2AR25, fillUpAR25, fillDownAR25, track1AR20, track2AR20, fillUpAR20, fillDownAR20, track1AR15, track2AR15, fillUpAR15, fillDownAR15, track1AR10, track2AR10, fillUpAR10, fillDownAR10, track1AR5, track2AR5, fillUpAR5, fillDownAR5}, "");
        }

        /// <summary>
        /// Display name handed to the host for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The description is left as an empty string.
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
