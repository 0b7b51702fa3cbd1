/*
 * Builds a chart study from ten detrended price oscillators on the close, with moving-average
 * periods from 7 to 70 in steps of 7. Each oscillator becomes a 0 or 1 flag. The flags are summed
 * into a score, Total, that runs from 0 to 100, and Total is plotted beside its 3-bar average and
 * a constant line at 50. The same flags drive ten stacked filled rows between fixed levels from
 * 100 down to 0, one row per oscillator. Each row is filled with one brush when its flag is 1 and
 * another when it is 0. Everything is computed inside Run from the data provider that Run stores
 * first.
 */
using System;




using JalveVel.Edge.Scripting;




using JalveVel.Edge;



namespace VALLATRO.HK 



{
    /// <summary>
    /// The formula has no state of its own: every series is rebuilt on each call to Run, and the
    /// empty constructor does nothing.
    /// </summary>
    [UserCategory("HK")]

    public class HK_Oracle_Bands_DeTrended_Price_Osc_7_Thru_70 : FormulaBase

    {

        public HK_Oracle_Bands_DeTrended_Price_Osc_7_Thru_70()

        {

        

        }



        /// <summary>
        /// Run returns the whole study as a package: the score, its average, the 50 line and twenty
        /// fill regions.
        /// </summary>
        public override FormulaPackage  Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored on the base before any price series is referenced, so every
            // expression below reads this call's data.
            DataProvider = DP;
            // Oracle Bands - De-Trended Price Osc 7 Thru 70.efs            
            FormulaData DPO5 = C - REF(MA(CLOSE, 7), 4);
            // Each DPO series is the close minus a moving average of the close taken from an
            // earlier bar, so it is positive when price sits above that lagged average.
            DPO5.Name = "DPO5";

            // Each shift equals the period halved with integer division plus one: 14 gives 8, and
            // 21 gives 10 + 1 = 11.
            FormulaData DPO10 = C - REF(MA(CLOSE, 14), 8);
            DPO10.Name = "DPO10";
            
            FormulaData DPO15 = C - REF(MA(CLOSE, 21), 11);
            DPO15.Name = "DPO15";

            FormulaData DPO20 = C - REF(MA(CLOSE, 28), 15);
            DPO20.Name = "DPO20";

            FormulaData DPO25 = C - REF(MA(CLOSE, 35), 18);
            DPO25.Name = "DPO25";

            FormulaData DPO30 = C - REF(MA(CLOSE, 42), 22);
            DPO30.Name = "DPO30";

            FormulaData DPO35 = C - REF(MA(CLOSE, 49), 25);
            DPO35.Name = "DPO35";

            FormulaData DPO40 = C - REF(MA(CLOSE, 56), 29);
            DPO40.Name = "DPO40";

            FormulaData DPO45 = C - REF(MA(CLOSE, 63), 32);
            DPO45.Name = "DPO45";

            FormulaData DPO50 = C - REF(MA(CLOSE, 70), 36);
            DPO50.Name = "DPO50";



            // Each flag is 1 when its oscillator is zero or above and 0 otherwise, so an
            // oscillator exactly equal to zero counts as positive.
            FormulaData A5 = IF((DPO5 >= 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((DPO10 >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((DPO15 >= 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((DPO20 >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((DPO25 >= 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((DPO30 >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((DPO35 >= 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((DPO40 >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((DPO45 >= 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((DPO50 >= 0), 1, 0);
            A50.Name = "A50";



            // Ten flags times 10 gives a score in steps of 10 from 0 to 100; for example, seven
            // non-negative oscillators give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");



            // A 3-bar simple average smooths the score, so its values need not be multiples of 10.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");



            // The constant 50 marks the point where half of the ten oscillators are non-negative.
            FormulaData Line50 = 50;
            Line50.SetAttrs(" Color#FF000000,Width2,Label50");



            // The width of 11 with the range 0 to 110 sets the spacing of the fixed row levels.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives a spacing of exactly 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The levels step down by 10 from 110, so band1 is 100, band2 is 90 and band11 is 0,
            // leaving ten rows of height 10 between 100 and 0.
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


            // The two tracks hold the same pair of levels, swapped according to the flag; the fill
            // covers the 100 to 90 row either way. The top row belongs to the 70-period
            // oscillator.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";

            // This region is filled only on bars where the flag is 1, with the first brush.
            FormulaData fill_bar_in_range_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fill_bar_in_range_AR50.SetAttrs("Brush#70008000");
            // The complementary region is filled on bars where the flag is 0, with the second
            // brush, so every bar of the row is filled by exactly one of the two.
            FormulaData fill_bar_notin_range_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fill_bar_notin_range_AR50.SetAttrs("Brush#70800000");



            // Each next oscillator moves one row down; the 63-period flag fills the 90 to 80 row.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";

            FormulaData fill_bar_in_range_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fill_bar_in_range_AR45.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fill_bar_notin_range_AR45.SetAttrs("Brush#70800000");


            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";

            FormulaData fill_bar_in_range_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fill_bar_in_range_AR40.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fill_bar_notin_range_AR40.SetAttrs("Brush#70800000");



            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";

            FormulaData fill_bar_in_range_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fill_bar_in_range_AR35.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fill_bar_notin_range_AR35.SetAttrs("Brush#70800000");



            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";

            FormulaData fill_bar_in_range_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fill_bar_in_range_AR30.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fill_bar_notin_range_AR30.SetAttrs("Brush#70800000");



            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";

            FormulaData fill_bar_in_range_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fill_bar_in_range_AR25.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fill_bar_notin_range_AR25.SetAttrs("Brush#70800000");



            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";

            FormulaData fill_bar_in_range_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fill_bar_in_range_AR20.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill_bar_notin_range_AR20.SetAttrs("Brush#70800000");



            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";

            FormulaData fill_bar_in_range_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fill_bar_in_range_AR15.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill_bar_notin_range_AR15.SetAttrs("Brush#70800000");



            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";

            FormulaData fill_bar_in_range_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fill_bar_in_range_AR10.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill_bar_notin_range_AR10.SetAttrs("Brush#70800000");



            // The 7-period oscillator fills the bottom row, between 10 and 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";

            FormulaData fill_bar_in_range_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fill_bar_in_range_AR5.SetAttrs("Brush#70008000");
            FormulaData fill_bar_notin_range_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill_bar_notin_range_AR5.SetAttrs("Brush#70800000");


            // Only these series are returned. For each oscillator, both of its fill regions are
            // returned as an adjacent pair.
            return new FormulaPackage(

            new FormulaData[]

            {Total,TotalA,Line50,

            fill_bar_in_range_AR50,fill_bar_notin_range_AR50,

            fill_bar_in_range_AR45,fill_bar_notin_range_AR45,

            fill_bar_in_range_AR40,fill_bar_notin_range_AR40,

            fill_bar_in_range_AR35,fill_bar_notin_range_AR35,

            fill_bar_in_range_AR30,fill_bar_notin_range_AR30,

            fill_bar_in_range_AR25,fill_bar_notin_range_AR25,

            fill_bar_in_range_AR20,fill_bar_notin_range_AR20,

            fill_bar_in_range_AR15,fill_bar_notin_range_AR15,

            fill_bar_in_range_AR10,fill_bar_notin_range_AR10,

            fill_bar_in_range_AR5,fill_bar_notin_range_AR5

            }, "");

        }


        /// <summary>
        /// The platform shows this name for the study.
        /// </summary>
        public override String LongName { get { return "Bands"; } }


        public override String Description
       { get { return "" ; } }
    }
}
