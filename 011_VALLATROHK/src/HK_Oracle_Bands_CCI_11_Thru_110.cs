/*
 * Draws a ten-strip chart indicator from bar prices. It takes the typical price and tests it
 * against its own moving average over ten lengths, 11 to 110 bars in steps of 11, giving a 1 or 0
 * flag per length. The flags are summed into a 0–100 score and a 3-bar average of that score. Each
 * flag also picks between two fills on its own 10-unit horizontal strip. Everything is returned as
 * one package of series, with the score pair first and then the strips from top to bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_11_Thru_110 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_CCI_11_Thru_110() { }
        /// <summary>
        /// Builds every series on each call. The flags are computed first because both the score
        /// and the strips read them. The bands are built before the strips, which pick among them.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is stored on the base class before any HIGH, LOW or CLOSE is read
            // further down in this method.
            base.DataProvider = DP;

            // Width is the number of strips, not a line thickness. With lowest 0 and highest 110
            // it sets the strip height below.
            FormulaData Width = (FormulaData)11.0;
            Width.Name = "width";
            FormulaData lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110.0;
            highest.Name = "highest";

            // (110 − 0) / 11 = 10, so each strip is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / Width;
            BandWidth.Name = "BandWidth";
            // Each band steps 10 below the one before, so band k = 110 − 10k: band1 is 100, band2
            // is 90, and band11 is 0. The gaps between band1 and band11 give the ten strips used
            // below, from 90–100 down to 0–10.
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

            // Typical price of each bar, the mean of high, low and close.
            FormulaData TYP = (base.HIGH + base.LOW + base.CLOSE) / (FormulaData)3.0;
            TYP.Name = "TYP";
            // A flag is 1 when the ratio is at or above zero and 0 otherwise. Whenever the average
            // deviation is above zero, the 0.015 factor and the deviation are positive, so the
            // sign comes from TYP minus its moving average alone. Example: TYP 50.4 against an
            // 11-bar average of 50 gives a positive ratio, so A5 = 1. The suffix is not the
            // length: A5 uses 11 bars and A50 uses 110.
            FormulaData A5 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 11.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 11.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A5.Name = "A5";
            // Each following flag adds 11 bars to the length, so every flag compares the same
            // typical price against a slower average.
            FormulaData A10 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 22.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 22.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A10.Name = "A10";
            FormulaData A15 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 33.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 33.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A15.Name = "A15";
            FormulaData A20 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 44.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 44.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A20.Name = "A20";
            FormulaData A25 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 55.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 55.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A25.Name = "A25";
            FormulaData A30 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 66.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 66.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A30.Name = "A30";
            FormulaData A35 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 77.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 77.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A35.Name = "A35";
            FormulaData A40 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 88.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 88.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A40.Name = "A40";
            FormulaData A45 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 99.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 99.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A45.Name = "A45";
            // The longest length, 110 bars, matches the 110 in the class name.
            FormulaData A50 = FormulaBase.IF(((TYP - FormulaBase.MA(TYP, 110.0)) / ((FormulaData)0.015 * FormulaBase.AVEDEV(TYP, 110.0)) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A50.Name = "A50";

            // The ten flags sum to a count from 0 to 10. Multiplying by 10 gives a score from 0 to
            // 100 in steps of 10. Example: four flags at 1 gives Total = 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10.0;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // A 3-bar moving average of the score. Example: Totals of 40, 50 and 60 give TotalA =
            // 50.
            FormulaData TotalA = FormulaBase.MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The 110-bar flag owns the top strip, between band1 (100) and band2 (90). When A50 is
            // 1, track1 is the upper edge and track2 the lower. When A50 is 0 the two lines swap
            // places, but they still bound the same strip.
            FormulaData track1_AR50 = FormulaBase.IF(A50 == (FormulaData)1.0, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // This is the mirror of track1, so the pair always covers exactly band1 to band2
            // whatever the flag is.
            FormulaData track2_AR50 = FormulaBase.IF(A50 == (FormulaData)1.0, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use opposite conditions, A50 == 1 and A50 == 0. Since the flag is only
            // ever 1 or 0, one brush or the other fills the strip on each bar.
            FormulaData FILLRegion1 = base.FILLRGN(A50 == (FormulaData)1.0, track1_AR50, track2_AR50);
            FILLRegion1.SetAttrs("extendLR,Brush#70008000");
            // This brush covers the bars where the 110-bar flag is 0.
            FormulaData FILLRegion2 = base.FILLRGN(A50 == (FormulaData)0.0, track1_AR50, track2_AR50);
            FILLRegion2.SetAttrs("extendLR,Brush#70800000");

            // The 99-bar flag uses the strip from 90 (band2) down to 80 (band3), the same way as
            // the top strip.
            FormulaData track1_AR45 = FormulaBase.IF(A45 == (FormulaData)1.0, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = FormulaBase.IF(A45 == (FormulaData)1.0, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion3 = base.FILLRGN(A45 == (FormulaData)1.0, track1_AR45, track2_AR45);
            FILLRegion3.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion4 = base.FILLRGN(A45 == (FormulaData)0.0, track1_AR45, track2_AR45);
            FILLRegion4.SetAttrs("extendLR,Brush#70800000");

            // The 88-bar flag uses the strip from 80 to 70.
            FormulaData track1_AR40 = FormulaBase.IF(A40 == (FormulaData)1.0, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = FormulaBase.IF(A40 == (FormulaData)1.0, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion5 = base.FILLRGN(A40 == (FormulaData)1.0, track1_AR40, track2_AR40);
            FILLRegion5.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion6 = base.FILLRGN(A40 == (FormulaData)0.0, track1_AR40, track2_AR40);
            FILLRegion6.SetAttrs("extendLR,Brush#70800000");

            // The 77-bar flag uses the strip from 70 to 60.
            FormulaData track1_AR35 = FormulaBase.IF(A35 == (FormulaData)1.0, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = FormulaBase.IF(A35 == (FormulaData)1.0, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion7 = base.FILLRGN(A35 == (FormulaData)1.0, track1_AR35, track2_AR35);
            FILLRegion7.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion8 = base.FILLRGN(A35 == (FormulaData)0.0, track1_AR35, track2_AR35);
            FILLRegion8.SetAttrs("extendLR,Brush#70800000");

            // The 66-bar flag uses the strip from 60 to 50.
            FormulaData track1_AR30 = FormulaBase.IF(A30 == (FormulaData)1.0, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = FormulaBase.IF(A30 == (FormulaData)1.0, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion9 = base.FILLRGN(A30 == (FormulaData)1.0, track1_AR30, track2_AR30);
            FILLRegion9.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion10 = base.FILLRGN(A30 == (FormulaData)0.0, track1_AR30, track2_AR30);
            FILLRegion10.SetAttrs("extendLR,Brush#70800000");

            // The 55-bar flag uses the strip from 50 to 40.
            FormulaData track1_AR25 = FormulaBase.IF(A25 == (FormulaData)1.0, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = FormulaBase.IF(A25 == (FormulaData)1.0, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion11 = base.FILLRGN(A25 == (FormulaData)1.0, track1_AR25, track2_AR25);
            FILLRegion11.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion12 = base.FILLRGN(A25 == (FormulaData)0.0, track1_AR25, track2_AR25);
            FILLRegion12.SetAttrs("extendLR,Brush#70800000");

            // The 44-bar flag uses the strip from 40 to 30.
            FormulaData track1_AR20 = FormulaBase.IF(A20 == (FormulaData)1.0, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = FormulaBase.IF(A20 == (FormulaData)1.0, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion13 = base.FILLRGN(A20 == (FormulaData)1.0, track1_AR20, track2_AR20);
            FILLRegion13.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion14 = base.FILLRGN(A20 == (FormulaData)0.0, track1_AR20, track2_AR20);
            FILLRegion14.SetAttrs("extendLR,Brush#70800000");

            // The 33-bar flag uses the strip from 30 to 20.
            FormulaData track1_AR15 = FormulaBase.IF(A15 == (FormulaData)1.0, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = FormulaBase.IF(A15 == (FormulaData)1.0, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion15 = base.FILLRGN(A15 == (FormulaData)1.0, track1_AR15, track2_AR15);
            FILLRegion15.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion16 = base.FILLRGN(A15 == (FormulaData)0.0, track1_AR15, track2_AR15);
            FILLRegion16.SetAttrs("extendLR,Brush#70800000");

            // The 22-bar flag uses the strip from 20 to 10.
            FormulaData track1_AR10 = FormulaBase.IF(A10 == (FormulaData)1.0, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = FormulaBase.IF(A10 == (FormulaData)1.0, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion17 = base.FILLRGN(A10 == (FormulaData)1.0, track1_AR10, track2_AR10);
            FILLRegion17.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion18 = base.FILLRGN(A10 == (FormulaData)0.0, track1_AR10, track2_AR10);
            FILLRegion18.SetAttrs("extendLR,Brush#70800000");

            // The shortest, 11-bar flag uses the bottom strip, from band10 (10) to band11 (0).
            // Longer lengths sit higher on the chart.
            FormulaData track1_AR5 = FormulaBase.IF(A5 == (FormulaData)1.0, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = FormulaBase.IF(A5 == (FormulaData)1.0, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLRegion19 = base.FILLRGN(A5 == (FormulaData)1.0, track1_AR5, track2_AR5);
            FILLRegion19.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLRegion20 = base.FILLRGN(A5 == (FormulaData)0.0, track1_AR5, track2_AR5);
            FILLRegion20.SetAttrs("extendLR,Brush#70800000");

            // Text visibility is turned off for all twenty track series. Total, TotalA and the
            // fills are not passed here, so their text setting is left as it was.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);
            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);
            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);
            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);
            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);
            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);

            // The package holds 42 series: the score and its average, then four per strip (two
            // tracks and two fills) from the top strip to the bottom. The band lines themselves
            // are not in the package. Adding a strip means adding its four entries to this array.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, FILLRegion1, FILLRegion2,
                track1_AR45, track2_AR45, FILLRegion3, FILLRegion4,
                track1_AR40, track2_AR40, FILLRegion5, FILLRegion6,
                track1_AR35, track2_AR35, FILLRegion7, FILLRegion8,
                track1_AR30, track2_AR30, FILLRegion9, FILLRegion10,
                track1_AR25, track2_AR25, FILLRegion11, FILLRegion12,
                track1_AR20, track2_AR20, FILLRegion13, FILLRegion14,
                track1_AR15, track2_AR15, FILLRegion15, FILLRegion16,
                track1_AR10, track2_AR10, FILLRegion17, FILLRegion18,
                track1_AR5, track2_AR5, FILLRegion19, FILLRegion20
            }, "");
        }
        /// <summary>
        /// The description is empty. LongName below gives the display name "Bands".
        /// </summary>
        public override string Description { get { return ""; } }
        public override string LongName { get { return "Bands"; } }
    }
}
