/*
 * Computes, for each bar, a signed-close series and ten ratios of its EMA to the EMA of the close,
 * over periods 5 through 50 in steps of 5, and reduces each ratio to a 0/1 flag by its sign. The
 * flags feed two outputs. One is a 0–100 score worth ten points per non-negative ratio, plus its
 * 3-bar average. The other is a stack of ten filled rows, one per period, whose fill brush follows
 * that period's flag. Row edges come from constants that cut the 0–110 range into steps of 10, so
 * the score and the rows share one vertical scale.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Has no fields. All work happens inside Run, and every output is rebuilt from the data
    /// provider on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_5_Thru_50 : FormulaBase
    {
        #region Construction
        /// <summary>
        /// Default Constructor
        /// </summary>
        public HK_Oracle_Bands_PZO_5_Thru_50() { }
        #endregion

        #region Interface
        /// <summary>
        /// This function is called to calculate the formula package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Be sure to save data provider for functions
            DataProvider = DP;

            // A close equal to the previous close fails the strict comparison, so a flat bar
            // counts as down and contributes -C. For example, closes 10, 11, 11 give R values 11
            // and -11 on the second and third bars.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // Because R is plus or minus C, each ratio lies between -100 (every bar down) and 100
            // (every bar up). While closes are positive, EMA(C) is positive too, so the sign of
            // the ratio is the sign of EMA(R). That sign is all the A flags below use. The same
            // pattern repeats for each period up to 50.
            FormulaData PZO5 = 100 * (EMA(R, 5) / EMA(C, 5));
            PZO5.Name = "PZO5";

            FormulaData PZO10 = 100 * (EMA(R, 10) / EMA(C, 10));
            PZO10.Name = "PZO10";

            FormulaData PZO15 = 100 * (EMA(R, 15) / EMA(C, 15));
            PZO15.Name = "PZO15";

            FormulaData PZO20 = 100 * (EMA(R, 20) / EMA(C, 20));
            PZO20.Name = "PZO20";

            FormulaData PZO25 = 100 * (EMA(R, 25) / EMA(C, 25));
            PZO25.Name = "PZO25";

            FormulaData PZO30 = 100 * (EMA(R, 30) / EMA(C, 30));
            PZO30.Name = "PZO30";

            FormulaData PZO35 = 100 * (EMA(R, 35) / EMA(C, 35));
            PZO35.Name = "PZO35";

            FormulaData PZO40 = 100 * (EMA(R, 40) / EMA(C, 40));
            PZO40.Name = "PZO40";

            FormulaData PZO45 = 100 * (EMA(R, 45) / EMA(C, 45));
            PZO45.Name = "PZO45";

            FormulaData PZO50 = 100 * (EMA(R, 50) / EMA(C, 50));
            PZO50.Name = "PZO50";

            // Eleven equal steps span lowest to highest. The ten period rows use the boundaries
            // between band1 and band11, and the span from highest down to band1 stays empty above
            // the top row.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // With the constants above, (110 - 0) / 11 = 10. This makes band1 through band11 equal
            // 100, 90, 80 and so on down to 0. Changing width, lowest or highest moves every row
            // and shifts them against the 0–100 range of Total.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the previous one minus BandWidth. The chain must run in this order
            // because every band reads the one before it.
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

            // band11 is 110 - 11 × 10 = 0, which equals lowest. It is the bottom edge of the
            // period-5 row.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The flag is 1 when the ratio is zero or positive and 0 when it is negative. Total
            // and every row's fill choice read these ten flags.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags of 0 or 1, times 10, give a value from 0 to 100 in steps of 10. For
            // example, seven non-negative periods give 70. This places the score on the same scale
            // as the rows.
            FormulaData Total = ((A5) + (A10) + (A15) + (A20) + (A25) + (A30) + (A35) + (A40) + (A45) + (A50)) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a simple 3-bar average of the stepped score. For example, scores of 60, 70
            // and 80 give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Each row uses the same pair of adjacent bands in both flag states. The flag only
            // decides which track takes the upper level. When A50 is 1, track1 is 100 and track2
            // is 90; when it is 0, they swap. Period 50 gets the top row, band1 to band2, and each
            // shorter period sits one row lower.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills for a row share the same pair of tracks but use complementary
            // conditions, A50 == 1 and A50 == 0. On any bar only one of them has its condition
            // met, so each row shows one brush or the other depending on the flag.
            FormulaData fg_AR50_green = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fg_AR50_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR50_red = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fg_AR50_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR45_green = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fg_AR45_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR45_red = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fg_AR45_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR40_green = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fg_AR40_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR40_red = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fg_AR40_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR35_green = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fg_AR35_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR35_red = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fg_AR35_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR30_green = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fg_AR30_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR30_red = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fg_AR30_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR25_green = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fg_AR25_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR25_red = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fg_AR25_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR20_green = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fg_AR20_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR20_red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fg_AR20_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR15_green = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fg_AR15_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR15_red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fg_AR15_red.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR10_green = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fg_AR10_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR10_red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fg_AR10_red.SetAttrs("Brush#70800000");

            // Period 5 takes the bottom row, between band10 (10) and band11 (0). Its tracks and
            // fills follow the same swap pattern as every other period.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fg_AR5_green = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fg_AR5_green.SetAttrs("Brush#70008000");

            FormulaData fg_AR5_red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fg_AR5_red.SetAttrs("Brush#70800000");

            // Turns off the text display for both tracks of every row. The track series still
            // appear in the returned package.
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

            // The order is the score and its average first, then each row's two tracks and two
            // fills, from period 50 down to period 5. R, the PZO ratios, the A flags and the band
            // constants are used only to build these series and are not in the package.
            return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                fg_AR50_green,
                fg_AR50_red,
                track1_AR45,
                track2_AR45,
                fg_AR45_green,
                fg_AR45_red,
                track1_AR40,
                track2_AR40,
                fg_AR40_green,
                fg_AR40_red,
                track1_AR35,
                track2_AR35,
                fg_AR35_green,
                fg_AR35_red,
                track1_AR30,
                track2_AR30,
                fg_AR30_green,
                fg_AR30_red,
                track1_AR25,
                track2_AR25,
                fg_AR25_green,
                fg_AR25_red,
                track1_AR20,
                track2_AR20,
                fg_AR20_green,
                fg_AR20_red,
                track1_AR15,
                track2_AR15,
                fg_AR15_green,
                fg_AR15_red,
                track1_AR10,
                track2_AR10,
                fg_AR10_green,
                fg_AR10_red,
                track1_AR5,
                track2_AR5,
                fg_AR5_green,
                fg_AR5_red }, "");
        }

        /// <summary>
        /// Long name for formula.
        /// </summary>
        public override string LongName
        {
            // Returns the fixed long name for the formula. It does not depend on the data provider
            // or any computed series.
            get
            {
                return "Bands";
            }
        }


        /// <summary>
        /// Description for formula.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion

    }
}
