/*
 * Draws a ten-strip heat map in a chart pane from a single price-position series. Each bar's close
 * is placed within a range that also covers the previous close, and this gives a value between -1
 * and +1. That value is smoothed by weighted averages of 5 to 50 bars, and each average is tested
 * for being above zero. The count of positive averages becomes a 0–100 score, which is plotted
 * with a 3-bar mean. Each test also fills one fixed horizontal strip, with one brush when its
 * average is positive and the other brush otherwise.
 */
using System;


using JalveVel;

using JalveVel.Edge;

using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK

{
    /// <summary>
    /// Formula placed in the "HK" user category; all of its work happens in Run, which builds the
    /// series and returns them for drawing.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]

    public class HK_Oracle_Bands_Coffee : FormulaBase

    {



        public HK_Oracle_Bands_Coffee()

        {



        }





        /// <summary>
        /// Builds every series from the provider's price data and returns the score lines plus
        /// twenty fills; the strips are at fixed heights, so they do not move with price.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)

        {

            // Set before any price series such as CLOSE or HIGH is read below.
            DataProvider = DP;





            // Range runs from close 1 day ago

            FormulaData MaxHigh = MAX(REF(CLOSE, 1), HIGH); MaxHigh.Name = "MaxHigh";

            // Together with MaxHigh, this widens the bar's range to take in a gap from the
            // previous close, so the close always lies between MinLow and MaxHigh.
            FormulaData MinLow = MIN(REF(CLOSE, 1), LOW); MinLow.Name = "MinLow";

            FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";

            // A zero range happens only when close equals both extremes; then the numerator is
            // also zero, so Coffee becomes 0 / 0.0001 = 0 instead of a division by zero.
            FormulaData Divisor = IF(Range == 0d, 0.0001d, Range); Divisor.Name = "Divisor";



            // Equals (2·close − MinLow − MaxHigh) / range, which runs from -1 at the low to +1 at
            // the high. Example: MinLow 10, MaxHigh 14, close 13 gives (3 − 1) / 4 = 0.5.
            FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor; Coffee.Name = "Coffee";



            // Each A flag is exactly 1 or 0, so the later == 1 and == 0 tests split every bar into
            // two cases with no overlap.
            FormulaData A5 = IF(WMA(Coffee, 5d) > 0d, 1d, 0d); A5.Name = "A5";

            FormulaData A10 = IF(WMA(Coffee, 10d) > 0d, 1d, 0d); A10.Name = "A10";

            FormulaData A15 = IF(WMA(Coffee, 15d) > 0d, 1d, 0d); A15.Name = "A15";

            FormulaData A20 = IF(WMA(Coffee, 20d) > 0d, 1d, 0d); A20.Name = "A20";

            FormulaData A25 = IF(WMA(Coffee, 25d) > 0d, 1d, 0d); A25.Name = "A25";

            FormulaData A30 = IF(WMA(Coffee, 30d) > 0d, 1d, 0d); A30.Name = "A30";

            FormulaData A35 = IF(WMA(Coffee, 35d) > 0d, 1d, 0d); A35.Name = "A35";

            FormulaData A40 = IF(WMA(Coffee, 40d) > 0d, 1d, 0d); A40.Name = "A40";

            FormulaData A45 = IF(WMA(Coffee, 45d) > 0d, 1d, 0d); A45.Name = "A45";

            FormulaData A50 = IF(WMA(Coffee, 50d) > 0d, 1d, 0d); A50.Name = "A50";



            // Counts the positive averages and scales by 10, giving a score from 0 to 100 in steps
            // of 10. Example: seven positive averages give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d; Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple mean of the score, drawn with it as a slower line.
            FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width2,ColorRed");

            

            // Eleven equal divisions over 0–110 make BandWidth 10, so the score's 0–100 range fits
            // below the top edge.
            FormulaData width = 11; width.Name = "width";

            FormulaData lowest = 0; lowest.Name = "lowest";

            FormulaData highest = 110; highest.Name = "highest";



            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band is one BandWidth below the one before it: band1 = 100, band2 = 90, and so
            // on down to band11 = 0.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            

            // The two tracks always cover the strip between band1 and band2 (100 to 90); the flag
            // only sets which one is first.
            FormulaData track1_AR5 = IF(A5 == 1, band1, band2); track1_AR5.Name = "track1_AR5";

            FormulaData track2_AR5 = IF(A5 == 1, band2, band1); track2_AR5.Name = "track2_AR5";

            

            

            // Exactly one of this pair of fills applies on each bar. The first brush marks a
            // positive 5-bar average, and the second marks a zero or negative one.
            FormulaData fill01 = FILLRGN((A5 == (FormulaData)1), track1_AR5, track2_AR5); fill01.SetAttrs("Brush#70008000");

            

            FormulaData fill02 = FILLRGN((A5 == (FormulaData)0), track1_AR5, track2_AR5); fill02.SetAttrs("Brush#70800000");

            

            // The 10-bar strip sits from 90 to 80. The later pairs step down 10 each time, so the
            // 50-bar strip runs from 10 to 0. Shorter averages are drawn higher up.
            FormulaData track1_AR10 = IF(A10 == 1, band2, band3); track1_AR10.Name = "track1_AR10";

            FormulaData track2_AR10 = IF(A10 == 1, band3, band2); track2_AR10.Name = "track2_AR10";

            

            FormulaData fill03 = FILLRGN((A10 == (FormulaData)1), track1_AR10, track2_AR10); fill03.SetAttrs("Brush#70008000");

            FormulaData fill04 = FILLRGN((A10 == (FormulaData)0), track1_AR10, track2_AR10); fill04.SetAttrs("Brush#70800000");



            FormulaData track1_AR15 = IF(A15 == 1, band3, band4); track1_AR15.Name = "track1_AR15";

            FormulaData track2_AR15 = IF(A15 == 1, band4, band3); track2_AR15.Name = "track2_AR15";

            

         

            FormulaData fill05 = FILLRGN((A15 == (FormulaData)1), track1_AR15, track2_AR15); fill05.SetAttrs("Brush#70008000");

            FormulaData fill06 = FILLRGN((A15 == (FormulaData)0), track1_AR15, track2_AR15); fill06.SetAttrs("Brush#70800000");



            FormulaData track1_AR20 = IF(A20 == 1, band4, band5); track1_AR20.Name = "track1_AR20";

            FormulaData track2_AR20 = IF(A20 == 1, band5, band4); track2_AR20.Name = "track2_AR20";

            

          

            FormulaData fill07 = FILLRGN((A20 == (FormulaData)1), track1_AR20, track2_AR20); fill07.SetAttrs("Brush#70008000");

            FormulaData fill08 = FILLRGN((A20 == (FormulaData)0), track1_AR20, track2_AR20); fill08.SetAttrs("Brush#70800000");



            FormulaData track1_AR25 = IF(A25 == 1, band5, band6); track1_AR25.Name = "track1_AR25";

            FormulaData track2_AR25 = IF(A25 == 1, band6, band5); track2_AR25.Name = "track2_AR25";

            

           

            FormulaData fill09 = FILLRGN((A25 == (FormulaData)1), track1_AR25, track2_AR25); fill09.SetAttrs("Brush#70008000");

            FormulaData fill10 = FILLRGN((A25 == (FormulaData)0), track1_AR25, track2_AR25); fill10.SetAttrs("Brush#70800000");



            FormulaData track1_AR30 = IF(A30 == 1, band6, band7); track1_AR30.Name = "track1_AR30";

            FormulaData track2_AR30 = IF(A30 == 1, band7, band6); track2_AR30.Name = "track2_AR30";

            

            

            FormulaData fill11 = FILLRGN((A30 == (FormulaData)1), track1_AR30, track2_AR30); fill11.SetAttrs("Brush#70008000");

            FormulaData fill12 = FILLRGN((A30 == (FormulaData)0), track1_AR30, track2_AR30); fill12.SetAttrs("Brush#70800000");



            FormulaData track1_AR35 = IF(A35 == 1, band7, band8); track1_AR35.Name = "track1_AR35";

            FormulaData track2_AR35 = IF(A35 == 1, band8, band7); track2_AR35.Name = "track2_AR35";

            

           

            FormulaData fill13 = FILLRGN((A35 == (FormulaData)1), track1_AR35, track2_AR35); fill13.SetAttrs("Brush#70008000");

            FormulaData fill14 = FILLRGN((A35 == (FormulaData)0), track1_AR35, track2_AR35); fill14.SetAttrs("Brush#70800000");



            FormulaData track1_AR40 = IF(A40 == 1, band8, band9); track1_AR40.Name = "track1_AR40";

            FormulaData track2_AR40 = IF(A40 == 1, band9, band8); track2_AR40.Name = "track2_AR40";

            

            

            FormulaData fill15 = FILLRGN((A40 == (FormulaData)1), track1_AR40, track2_AR40); fill15.SetAttrs("Brush#70008000");

            FormulaData fill16 = FILLRGN((A40 == (FormulaData)0), track1_AR40, track2_AR40); fill16.SetAttrs("Brush#70800000");



            FormulaData track1_AR45 = IF(A45 == 1, band9, band10); track1_AR45.Name = "track1_AR45";

            FormulaData track2_AR45 = IF(A45 == 1, band10, band9); track2_AR45.Name = "track2_AR45";

            

           

            FormulaData fill17 = FILLRGN((A45 == (FormulaData)1), track1_AR45, track2_AR45); fill17.SetAttrs("Brush#70008000");

            FormulaData fill18 = FILLRGN((A45 == (FormulaData)0), track1_AR45, track2_AR45); fill18.SetAttrs("Brush#70800000");



            FormulaData track1_AR50 = IF(A50 == 1, band10, band11); track1_AR50.Name = "track1_AR50";

            FormulaData track2_AR50 = IF(A50 == 1, band11, band10); track2_AR50.Name = "track2_AR50";

            

            

            FormulaData fill19 = FILLRGN((A50 == (FormulaData)1), track1_AR50, track2_AR50); fill19.SetAttrs("Brush#70008000");

            FormulaData fill20 = FILLRGN((A50 == (FormulaData)0), track1_AR50, track2_AR50); fill20.SetAttrs("Brush#70800000");



            // The track series are not returned themselves; this hides the text for each one that
            // the fills use.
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



            // Output order: score, its mean, then the fills in pairs from the top strip (5 bars)
            // to the bottom strip (50 bars).
            return new FormulaPackage(new FormulaData[] { Total, TotalA, fill01, fill02, fill03, fill04, fill05, fill06, fill07, fill08, fill09, fill10, fill11, fill12, fill13, fill14, fill15, fill16, fill17, fill18, fill19, fill20 }, "");



        }



        /// <summary>
        /// Display name shown for the formula.
        /// </summary>
        public override string LongName {



            get { return "Bands"; }



        }



        /// <summary>
        /// Left empty; no description text is supplied.
        /// </summary>
        public override string Description {



            get { return ""; }



        }

        

    }



}
