/*
 * Scores on-balance volume against ten moving averages and draws the result as a 0 to 100 line
 * over a stack of ten shaded strips. Run signs each bar's volume by the close-to-close move and
 * sums it into OBV. It then averages OBV over 6 to 60 bars in steps of 6 and sets a 0/1 flag for
 * each average when OBV is at or above it. Ten times the flag count gives Total, which is smoothed
 * into TotalA. The same flags choose the green or red fill for ten 10-unit strips between 0 and
 * 100, so the shading and the line share one scale.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.ComponentModel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Has no fields of its own; every series is rebuilt from the provider each time Run is called.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_6_Thru_60()
        {
        }

        /// <summary>
        /// Builds the series in a fixed order: OBV, averages, flags, Total, bands, tracks, then
        /// fills. Each one uses only locals made before it, and only the plotted series are
        /// returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The CLOSE, VOL and REF reads below all come after this assignment, so they use the
            // provider passed to this call.
            this.DataProvider = DP;

            //code for up-date volumes accumulation :

            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            // The OBV expression above adds VOL when the close is above the previous close,
            // subtracts it when the close is lower, and adds 0 when they are equal. For example,
            // closes 10, 11, 11, 9 with volumes 5, 3, 4, 2 give steps of +3, 0 and -2 after the
            // first bar. SUM with period 0 then turns those steps into the OBV line.
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");

            // Each M series averages OBV over a multiple of 6 bars, from 6 here to 60 for M50. The
            // number in each name is not its period, so go by the MA argument when changing one.
            FormulaData M5 = MA(OBV, 6);
            M5.Name = "M5";

            FormulaData M10 = MA(OBV, 12);
            M10.Name = "M10";

            FormulaData M15 = MA(OBV, 18);
            M15.Name = "M15";

            FormulaData M20 = MA(OBV, 24);
            M20.Name = "M20";

            FormulaData M25 = MA(OBV, 30);
            M25.Name = "M25";

            FormulaData M30 = MA(OBV, 36);
            M30.Name = "M30";

            FormulaData M35 = MA(OBV, 42);
            M35.Name = "M35";

            FormulaData M40 = MA(OBV, 48);
            M40.Name = "M40";

            FormulaData M45 = MA(OBV, 54);
            M45.Name = "M45";

            FormulaData M50 = MA(OBV, 60);
            M50.Name = "M50";

            // Each A flag is 1 when OBV is at or above its average and 0 otherwise, so a tie
            // counts as above. A5 pairs with the 6-bar average and A50 with the 60-bar one.
            FormulaData A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(OBV >= M25, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(OBV >= M30, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(OBV >= M35, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(OBV >= M40, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(OBV >= M45, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(OBV >= M50, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 keeps Total between 0 and 100 in steps of 10. With seven flags
            // set, Total is 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Averages Total over the last 3 bars; Totals of 70, 80 and 100 give about 83.3.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //------------------------1111111111111111111111111-------------------------------------

            FormulaData width = 11;
            // The 0 to 110 range is split into 11 steps, so BandWidth below is (110 - 0) / 11 =
            // 10.
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one before it: band1 is 100, band2 is 90, and
            // so on down to band11 at 0. This matches the range Total can reach.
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

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            //-----------------------------2222222222222222222222222222-------------------------------------
            //Shading

            ////------------ A50

            //For A50
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // The A50 strip lies between band1 and band2, from 100 down to 90. When A50 is 1,
            // track1 takes the upper edge and track2 the lower; when it is 0 they swap. The pair
            // therefore always spans the same strip, and only the order of its edges follows the
            // flag.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Each of the two fills over this strip gets its own condition on A50. Since A50 is
            // only ever 0 or 1, exactly one of the two conditions holds on any bar.
            FormulaData FillRgn50green = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillRgn50green.SetAttrs("Brush#70008000");

            FormulaData FillRgn50red = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillRgn50red.SetAttrs("Brush#70800000");

            ////------------ A45

            //For A45
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            // The same pattern repeats one strip lower for each flag: A45 uses band2 and band3 (90
            // to 80), and so on down the stack. Longer averages therefore sit higher in the stack.
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn45green = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillRgn45green.SetAttrs("Brush#70008000");

            FormulaData FillRgn45red = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillRgn45red.SetAttrs("Brush#70800000");

            ////------------ A40

            //For A40
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn40green = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillRgn40green.SetAttrs("Brush#70008000");

            FormulaData FillRgn40red = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillRgn40red.SetAttrs("Brush#70800000");

            ////------------ A35

            //For A35
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn35green = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillRgn35green.SetAttrs("Brush#70008000");

            FormulaData FillRgn35red = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillRgn35red.SetAttrs("Brush#70800000");

            ////------------ A30

            //For A30
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn30green = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillRgn30green.SetAttrs("Brush#70008000");

            FormulaData FillRgn30red = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillRgn30red.SetAttrs("Brush#70800000");

            ////------------ A25

            //For A25
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn25green = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillRgn25green.SetAttrs("Brush#70008000");

            FormulaData FillRgn25red = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillRgn25red.SetAttrs("Brush#70800000");

            ////------------ A20

            //For A20
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn20green = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillRgn20green.SetAttrs("Brush#70008000");

            FormulaData FillRgn20red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillRgn20red.SetAttrs("Brush#70800000");

            ////------------ A15

            //For A15
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn15green = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillRgn15green.SetAttrs("Brush#70008000");

            FormulaData FillRgn15red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillRgn15red.SetAttrs("Brush#70800000");

            ////------------ A10

            //For A10
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn10green = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillRgn10green.SetAttrs("Brush#70008000");

            FormulaData FillRgn10red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillRgn10red.SetAttrs("Brush#70800000");

            ////------------ A5

            //For A5
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            // A5, the 6-bar flag, takes the bottom strip, from 10 down to 0.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FillRgn5green = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillRgn5green.SetAttrs("Brush#70008000");

            FormulaData FillRgn5red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillRgn5red.SetAttrs("Brush#70800000");


            // Every track is passed to SETTEXTVISIBLE with false, while the tracks themselves stay
            // in the returned package.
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
            // The package returned next holds 42 series: Total and TotalA, then four per flag from
            // A50 down to A5. OBV, the averages, the flags and the bands feed these series but are
            // not included in it.
            SETTEXTVISIBLE(track2_AR50, false);

            ////////-------------------------------
            return (new FormulaPackage(new FormulaData[]{
Total,TotalA,
track1_AR50,track2_AR50 ,FillRgn50green, FillRgn50red,
track1_AR45,track2_AR45 ,FillRgn45green, FillRgn45red,
track1_AR40,track2_AR40 ,FillRgn40green, FillRgn40red,
track1_AR35,track2_AR35 ,FillRgn35green, FillRgn35red,
track1_AR30,track2_AR30 ,FillRgn30green, FillRgn30red,
track1_AR25,track2_AR25 ,FillRgn25green, FillRgn25red,
track1_AR20,track2_AR20 ,FillRgn20green, FillRgn20red,
track1_AR15,track2_AR15 ,FillRgn15green, FillRgn15red,
track1_AR10,track2_AR10 ,FillRgn10green, FillRgn10red,
track1_AR5,track2_AR5 ,FillRgn5green , FillRgn5red ,
}, ""));
        }
        #region LongName Property
        /// <summary>
        /// A fixed display name that does not depend on the data.
        /// </summary>
        public override String LongName
        {
            get
            {
                return "Bands";
            }
        }
        #endregion
        #region Description Property
        public override String Description
        {
            get
            {
                return "";
            }
        }
        #endregion

    }
}
