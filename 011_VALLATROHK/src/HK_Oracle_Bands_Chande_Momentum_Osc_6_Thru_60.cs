/*
 * Builds a chart indicator that measures price momentum over ten look-back lengths and draws the
 * result as a stack of colored strips. Run splits each bar's close-to-close change into an up part
 * and a down part, sums each part over 6, 12 and so on up to 60 bars, and turns each pair of sums
 * into an oscillator between -100 and 100. The sign of each oscillator becomes a 0 or 1 flag. The
 * ten flags are counted into a 0 to 100 score and a 3-bar average of it, and each flag also picks
 * the fill brush for its own strip, which is one band width tall, with the longest window at the
 * top. Only the score, its average and the strip edges and fills are returned, and the class keeps
 * no state between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute places this formula under the HK category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// The constructor sets nothing, and all series are built again from scratch on each call
        /// to Run.
        /// </summary>
        public HK_Oracle_Bands_Chande_Momentum_Osc_6_Thru_60()
        {
        }
        /// <summary>
        /// Each expression below yields a series and relies only on series declared above it, so
        /// the blocks read top to bottom: raw moves, sums, oscillators, flags, band grid, score,
        /// and then the strips.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The provider passed in is stored before the first reference to C, so every series
            // below is formed after it is set.
            DataProvider = DP;

            // inc := IF(CLOSE > REF(CLOSE, 1), CLOSE - REF(CLOSE, 1), 0);
            FormulaData inc = IF((C > REF(C, 1.0)), (C - REF(C, 1.0)), 0.0);
            // On a rising bar inc holds the size of the rise, and otherwise it holds 0, so it is
            // never negative. A close of 10 then 12 gives 2, and a close of 12 then 11 gives 0. A
            // flat bar adds 0 to both inc and dec.
            inc.Name = "inc";

            // dec := IF(REF(CLOSE, 1) > CLOSE, REF(CLOSE, 1) - CLOSE, 0);
            FormulaData dec = IF((REF(C, 1.0) > C), (REF(C, 1.0) - C), 0.0);
            // dec mirrors inc for falling bars and is also never negative, so on any bar at most
            // one of inc and dec is nonzero.
            dec.Name = "dec";

            // sumInc5 := SUM(inc, 6);
            FormulaData sumInc5 = SUM(inc, 6.0);
            // The suffix in the name is not the window length: sumInc5 adds the last 6 inc values.
            // Each later pair uses a window of its suffix times 1.2, reaching 60 bars for
            // sumInc50.
            sumInc5.Name = "sumInc5";

            // sumDec5 := SUM(dec, 6);
            FormulaData sumDec5 = SUM(dec, 6.0);
            // This sum uses the same 6 bars as sumInc5 so the two can be set against each other in
            // B5.
            sumDec5.Name = "sumDec5";

            // B5 := IF(sumInc5 + sumDec5 = 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
            FormulaData B5 = IF((sumInc5 + sumDec5 == 0.0), 0.0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100.0);
            // B5 is total up movement minus total down movement, divided by total movement, times
            // 100, so it stays within -100 to 100. For example, sumInc5 = 3 and sumDec5 = 1 give
            // (3 - 1) / 4 * 100 = 50. If nothing moved in the window the sum is 0, and B5 is set
            // to 0 instead of dividing by zero.
            B5.Name = "B5";

            // sumInc10 := SUM(inc, 12);
            FormulaData sumInc10 = SUM(inc, 12.0);
            // The next nine blocks repeat the same three steps with windows of 12, 18, 24, 30, 36,
            // 42, 48, 54 and 60 bars. Changing one length affects only its own oscillator, its
            // flag and its strip.
            sumInc10.Name = "sumInc10";

            // sumDec10 := SUM(dec, 12);
            FormulaData sumDec10 = SUM(dec, 12.0);
            sumDec10.Name = "sumDec10";

            // B10 := IF(sumInc10 + sumDec10 = 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
            FormulaData B10 = IF((sumInc10 + sumDec10 == 0.0), 0.0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100.0);
            // B10 is an all-up window when it equals 100 and an all-down window when it equals
            // -100. The same bounds hold for every B below.
            B10.Name = "B10";

            // sumInc15 := SUM(inc, 18);
            FormulaData sumInc15 = SUM(inc, 18.0);
            sumInc15.Name = "sumInc15";

            // sumDec15 := SUM(dec, 18);
            FormulaData sumDec15 = SUM(dec, 18.0);
            sumDec15.Name = "sumDec15";

            // B15 := IF(sumInc15 + sumDec15 = 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
            FormulaData B15 = IF((sumInc15 + sumDec15 == 0.0), 0.0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100.0);
            B15.Name = "B15";

            // sumInc20 := SUM(inc, 24);
            FormulaData sumInc20 = SUM(inc, 24.0);
            sumInc20.Name = "sumInc20";

            // sumDec20 := SUM(dec, 24);
            FormulaData sumDec20 = SUM(dec, 24.0);
            sumDec20.Name = "sumDec20";

            // B20 := IF(sumInc20 + sumDec20 = 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
            FormulaData B20 = IF((sumInc20 + sumDec20 == 0.0), 0.0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100.0);
            B20.Name = "B20";

            // sumInc25 := SUM(inc, 30);
            FormulaData sumInc25 = SUM(inc, 30.0);
            sumInc25.Name = "sumInc25";

            // sumDec25 := SUM(dec, 30);
            FormulaData sumDec25 = SUM(dec, 30.0);
            sumDec25.Name = "sumDec25";

            // B25 := IF(sumInc25 + sumDec25 = 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);
            FormulaData B25 = IF((sumInc25 + sumDec25 == 0.0), 0.0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100.0);
            B25.Name = "B25";

            // sumInc30 := SUM(inc, 36);
            FormulaData sumInc30 = SUM(inc, 36.0);
            sumInc30.Name = "sumInc30";

            // sumDec30 := SUM(dec, 36);
            FormulaData sumDec30 = SUM(dec, 36.0);
            sumDec30.Name = "sumDec30";

            // B30 := IF(sumInc30 + sumDec30 = 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);
            FormulaData B30 = IF((sumInc30 + sumDec30 == 0.0), 0.0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100.0);
            B30.Name = "B30";

            // sumInc35 := SUM(inc, 42);
            FormulaData sumInc35 = SUM(inc, 42.0);
            sumInc35.Name = "sumInc35";

            // sumDec35 := SUM(dec, 42);
            FormulaData sumDec35 = SUM(dec, 42.0);
            sumDec35.Name = "sumDec35";

            // B35 := IF(sumInc35 + sumDec35 = 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);
            FormulaData B35 = IF((sumInc35 + sumDec35 == 0.0), 0.0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100.0);
            B35.Name = "B35";

            // sumInc40 := SUM(inc, 48);
            FormulaData sumInc40 = SUM(inc, 48.0);
            sumInc40.Name = "sumInc40";

            // sumDec40 := SUM(dec, 48);
            FormulaData sumDec40 = SUM(dec, 48.0);
            sumDec40.Name = "sumDec40";

            // B40 := IF(sumInc40 + sumDec40 = 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);
            FormulaData B40 = IF((sumInc40 + sumDec40 == 0.0), 0.0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100.0);
            B40.Name = "B40";

            // sumInc45 := SUM(inc, 54);
            FormulaData sumInc45 = SUM(inc, 54.0);
            sumInc45.Name = "sumInc45";

            // sumDec45 := SUM(dec, 54);
            FormulaData sumDec45 = SUM(dec, 54.0);
            sumDec45.Name = "sumDec45";

            // B45 := IF(sumInc45 + sumDec45 = 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);
            FormulaData B45 = IF((sumInc45 + sumDec45 == 0.0), 0.0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100.0);
            B45.Name = "B45";

            // sumInc50 := SUM(inc, 60);
            FormulaData sumInc50 = SUM(inc, 60.0);
            sumInc50.Name = "sumInc50";

            // sumDec50 := SUM(dec, 60);
            FormulaData sumDec50 = SUM(dec, 60.0);
            sumDec50.Name = "sumDec50";

            // B50 := IF(sumInc50 + sumDec50 = 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);
            FormulaData B50 = IF((sumInc50 + sumDec50 == 0.0), 0.0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100.0);
            // B50 covers the longest window, 60 bars, and drives the top strip. The shorter
            // windows below it are summed over fewer bars.
            B50.Name = "B50";

            // A5 := IF(B5 >= 0, 1, 0);
            FormulaData A5 = IF((B5 >= 0.0), 1.0, 0.0);
            // A5 reduces B5 to a flag: 1 when B5 is zero or above, and 0 when it is below zero. A
            // window with no movement, where B5 was forced to 0, therefore counts as 1.
            A5.Name = "A5";

            // A10 := IF(B10 >= 0, 1, 0);
            FormulaData A10 = IF((B10 >= 0.0), 1.0, 0.0);
            A10.Name = "A10";

            // A15 := IF(B15 >= 0, 1, 0);
            FormulaData A15 = IF((B15 >= 0.0), 1.0, 0.0);
            A15.Name = "A15";

            // A20 := IF(B20 >= 0, 1, 0);
            FormulaData A20 = IF((B20 >= 0.0), 1.0, 0.0);
            A20.Name = "A20";

            // A25 := IF(B25 >= 0, 1, 0);
            FormulaData A25 = IF((B25 >= 0.0), 1.0, 0.0);
            A25.Name = "A25";

            // A30 := IF(B30 >= 0, 1, 0);
            FormulaData A30 = IF((B30 >= 0.0), 1.0, 0.0);
            A30.Name = "A30";

            // A35 := IF(B35 >= 0, 1, 0);
            FormulaData A35 = IF((B35 >= 0.0), 1.0, 0.0);
            A35.Name = "A35";

            // A40 := IF(B40 >= 0, 1, 0);
            FormulaData A40 = IF((B40 >= 0.0), 1.0, 0.0);
            A40.Name = "A40";

            // A45 := IF(B45 >= 0, 1, 0);
            FormulaData A45 = IF((B45 >= 0.0), 1.0, 0.0);
            A45.Name = "A45";

            // A50 := IF(B50 >= 0, 1, 0);
            FormulaData A50 = IF((B50 >= 0.0), 1.0, 0.0);
            // Every flag is only 0 or 1. The strip tests below rely on this, comparing each flag
            // with exactly 1.0 or 0.0 so that on each bar exactly one of each pair of tests holds.
            A50.Name = "A50";

            // Highest := 110;
            FormulaData Highest = 110.0;
            // Highest, Lowest and Width are constant series that set the strip grid, cutting the
            // range from 0 to 110 into 11 equal steps.
            Highest.Name = "Highest";

            // Lowest := 0;
            FormulaData Lowest = 0.0;
            Lowest.Name = "Lowest";

            // Width := 11;
            FormulaData Width = 11.0;
            Width.Name = "Width";

            // BandWidth := (Highest - Lowest) / Width;
            FormulaData BandWidth = (Highest - Lowest) / Width;
            // BandWidth is (110 - 0) / 11 = 10, so every band falls on a whole ten.
            BandWidth.Name = "BandWidth";

            // band1 := Highest - BandWidth;
            FormulaData band1 = Highest - BandWidth;
            // band1 is 110 - 10 = 100, and each band after it is 10 lower, ending with band11 at
            // 0. The ten gaps between neighbouring bands are the ten strips, from 90 to 100 down
            // to 0 to 10.
            band1.Name = "band1";
            // Every band gets the same attribute string. The range from 100 to 110, above band1,
            // holds no strip.
            band1.SetAttrs("Width2,ColorBlack");

            // band2 := band1 - BandWidth;
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            // band3 := band2 - BandWidth;
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            // band4 := band3 - BandWidth;
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            // band5 := band4 - BandWidth;
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            // band6 := band5 - BandWidth;
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            // band7 := band6 - BandWidth;
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            // band8 := band7 - BandWidth;
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            // band9 := band8 - BandWidth;
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            // band10 := band9 - BandWidth;
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 := band10 - BandWidth;
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            // band11 equals Highest minus 11 times BandWidth, which lands on Lowest only while
            // Width stays 11 and there are eleven bands.
            band11.SetAttrs("Width2,ColorBlack");

            // Total := (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0;
            // Total counts how many of the ten flags are 1 and multiplies that count by 10, giving
            // 0 to 100 in steps of 10. For example, seven rising windows give 70. The result uses
            // the same 0 to 100 scale as the strips.
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // TotalA := MA(Total, 3);
            FormulaData TotalA = MA(Total, 3.0);
            // TotalA averages the last 3 Total values, so 60, 70 and 80 give 70. It moves by less
            // than one full step of 10 when the count changes for a single bar.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // track1_AR50 := IF(A50 = 1, band1, band2);
            FormulaData track1_AR50 = IF((A50 == 1.0), band1, band2);
            // The two track series always sit on band1 and band2, at 100 and 90. A50 only decides
            // which of them comes first: when A50 is 1, track1_AR50 is the upper edge, and when
            // A50 is 0 it is the lower edge.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // track2_AR50 := IF(A50 = 1, band2, band1);
            FormulaData track2_AR50 = IF((A50 == 1.0), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // FILLRGN(A50 = 1, track1_AR50, track2_AR50), extendLR, ColorRGB(0,128,0);
            FormulaData sI_1 = FILLRGN((A50 == 1.0), track1_AR50, track2_AR50);
            // Both FILLRGN calls use the same two edges with opposite conditions, so on each bar
            // exactly one of them fills the strip from 90 to 100. The brush used depends on
            // whether A50 is 1.
            sI_1.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A50 = 0, track1_AR50, track2_AR50), extendLR, ColorRGB(128,0,0);
            FormulaData sI_2 = FILLRGN((A50 == 0.0), track1_AR50, track2_AR50);
            // This second brush marks bars where A50 is 0, which means B50 is below zero.
            sI_2.SetAttrs("extendLR,Brush#70800000");

            // track1_AR45 := IF(A45 = 1, band2, band3);
            FormulaData track1_AR45 = IF((A45 == 1.0), band2, band3);
            // Each lower strip repeats the pattern one band lower. The A45 strip spans band2 to
            // band3, from 90 down to 80, and the pattern continues down to the A5 strip.
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            // track2_AR45 := IF(A45 = 1, band3, band2);
            FormulaData track2_AR45 = IF((A45 == 1.0), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            // FILLRGN(A45 = 1, track1_AR45, track2_AR45), extendLR, ColorRGB(0,128,0);
            FormulaData sI_3 = FILLRGN((A45 == 1.0), track1_AR45, track2_AR45);
            // The fills repeat the same two brush strings for every strip, so each row is colored
            // only by its own flag.
            sI_3.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A45 = 0, track1_AR45, track2_AR45), extendLR, ColorRGB(128,0,0);
            FormulaData sI_4 = FILLRGN((A45 == 0.0), track1_AR45, track2_AR45);
            sI_4.SetAttrs("extendLR,Brush#70800000");

            // track1_AR40 := IF(A40 = 1, band3, band4);
            FormulaData track1_AR40 = IF((A40 == 1.0), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            // track2_AR40 := IF(A40 = 1, band4, band3);
            FormulaData track2_AR40 = IF((A40 == 1.0), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            // FILLRGN(A40 = 1, track1_AR40, track2_AR40), extendLR, ColorRGB(0,128,0);
            FormulaData sI_5 = FILLRGN((A40 == 1.0), track1_AR40, track2_AR40);
            sI_5.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A40 = 0, track1_AR40, track2_AR40), extendLR, ColorRGB(128,0,0);
            FormulaData sI_6 = FILLRGN((A40 == 0.0), track1_AR40, track2_AR40);
            sI_6.SetAttrs("extendLR,Brush#70800000");

            // track1_AR35 := IF(A35 = 1, band4, band5);
            FormulaData track1_AR35 = IF((A35 == 1.0), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            // track2_AR35 := IF(A35 = 1, band5, band4);
            FormulaData track2_AR35 = IF((A35 == 1.0), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            // FILLRGN(A35 = 1, track1_AR35, track2_AR35), extendLR, ColorRGB(0,128,0);
            FormulaData sI_7 = FILLRGN((A35 == 1.0), track1_AR35, track2_AR35);
            sI_7.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A35 = 0, track1_AR35, track2_AR35), extendLR, ColorRGB(128,0,0);
            FormulaData sI_8 = FILLRGN((A35 == 0.0), track1_AR35, track2_AR35);
            sI_8.SetAttrs("extendLR,Brush#70800000");

            // track1_AR30 := IF(A30 = 1, band5, band6);
            FormulaData track1_AR30 = IF((A30 == 1.0), band5, band6);
            // The A30 strip runs from band5 to band6, 60 down to 50, and follows the 36-bar
            // window.
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            // track2_AR30 := IF(A30 = 1, band6, band5);
            FormulaData track2_AR30 = IF((A30 == 1.0), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            // FILLRGN(A30 = 1, track1_AR30, track2_AR30), extendLR, ColorRGB(0,128,0);
            FormulaData sI_9 = FILLRGN((A30 == 1.0), track1_AR30, track2_AR30);
            sI_9.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A30 = 0, track1_AR30, track2_AR30), extendLR, ColorRGB(128,0,0);
            FormulaData sI_10 = FILLRGN((A30 == 0.0), track1_AR30, track2_AR30);
            sI_10.SetAttrs("extendLR,Brush#70800000");

            // track1_AR25 := IF(A25 = 1, band6, band7);
            FormulaData track1_AR25 = IF((A25 == 1.0), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            // track2_AR25 := IF(A25 = 1, band7, band6);
            FormulaData track2_AR25 = IF((A25 == 1.0), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            // FILLRGN(A25 = 1, track1_AR25, track2_AR25), extendLR, ColorRGB(0,128,0);
            FormulaData sI_11 = FILLRGN((A25 == 1.0), track1_AR25, track2_AR25);
            sI_11.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A25 = 0, track1_AR25, track2_AR25), extendLR, ColorRGB(128,0,0);
            FormulaData sI_12 = FILLRGN((A25 == 0.0), track1_AR25, track2_AR25);
            sI_12.SetAttrs("extendLR,Brush#70800000");

            // track1_AR20 := IF(A20 = 1, band7, band8);
            FormulaData track1_AR20 = IF((A20 == 1.0), band7, band8);
            // The A20 strip spans 40 down to 30 and shows the sign of the 24-bar oscillator.
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // track2_AR20 := IF(A20 = 1, band8, band7);
            FormulaData track2_AR20 = IF((A20 == 1.0), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // FILLRGN(A20 = 1, track1_AR20, track2_AR20), extendLR, ColorRGB(0,128,0);
            FormulaData sI_13 = FILLRGN((A20 == 1.0), track1_AR20, track2_AR20);
            sI_13.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A20 = 0, track1_AR20, track2_AR20), extendLR, ColorRGB(128,0,0);
            FormulaData sI_14 = FILLRGN((A20 == 0.0), track1_AR20, track2_AR20);
            sI_14.SetAttrs("extendLR,Brush#70800000");

            // track1_AR15 := IF(A15 = 1, band8, band9);
            FormulaData track1_AR15 = IF((A15 == 1.0), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            // track2_AR15 := IF(A15 = 1, band9, band8);
            FormulaData track2_AR15 = IF((A15 == 1.0), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            // FILLRGN(A15 = 1, track1_AR15, track2_AR15), extendLR, ColorRGB(0,128,0);
            FormulaData sI_15 = FILLRGN((A15 == 1.0), track1_AR15, track2_AR15);
            sI_15.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A15 = 0, track1_AR15, track2_AR15), extendLR, ColorRGB(128,0,0);
            FormulaData sI_16 = FILLRGN((A15 == 0.0), track1_AR15, track2_AR15);
            sI_16.SetAttrs("extendLR,Brush#70800000");

            // track1_AR10 := IF(A10 = 1, band9, band10);
            FormulaData track1_AR10 = IF((A10 == 1.0), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            // track2_AR10 := IF(A10 = 1, band10, band9);
            FormulaData track2_AR10 = IF((A10 == 1.0), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            // FILLRGN(A10 = 1, track1_AR10, track2_AR10), extendLR, ColorRGB(0,128,0);
            FormulaData sI_17 = FILLRGN((A10 == 1.0), track1_AR10, track2_AR10);
            sI_17.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A10 = 0, track1_AR10, track2_AR10), extendLR, ColorRGB(128,0,0);
            FormulaData sI_18 = FILLRGN((A10 == 0.0), track1_AR10, track2_AR10);
            sI_18.SetAttrs("extendLR,Brush#70800000");

            // track1_AR5 := IF(A5 = 1, band10, band11);
            FormulaData track1_AR5 = IF((A5 == 1.0), band10, band11);
            // The A5 strip, from band10 to band11, 10 down to 0, is the bottom row and follows the
            // 6-bar window.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            // track2_AR5 := IF(A5 = 1, band11, band10);
            FormulaData track2_AR5 = IF((A5 == 1.0), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            // FILLRGN(A5 = 1, track1_AR5, track2_AR5), extendLR, ColorRGB(0,128,0);
            FormulaData sI_19 = FILLRGN((A5 == 1.0), track1_AR5, track2_AR5);
            // This fill uses the same two edges as the other A5 fill with the opposite condition,
            // so together they cover every bar in the bottom strip.
            sI_19.SetAttrs("extendLR,Brush#70008000");

            // FILLRGN(A5 = 0, track1_AR5, track2_AR5), extendLR, ColorRGB(128,0,0);
            FormulaData sI_20 = FILLRGN((A5 == 0.0), track1_AR5, track2_AR5);
            // After this fill, all twenty track series have their text turned off. The fills,
            // Total and TotalA are left as they are.
            sI_20.SetAttrs("extendLR,Brush#70800000");

            // SETTEXTVISIBLE(track1_AR5, 0);
            SETTEXTVISIBLE(track1_AR5, false);

            // SETTEXTVISIBLE(track2_AR5, 0);
            SETTEXTVISIBLE(track2_AR5, false);

            // SETTEXTVISIBLE(track1_AR10, 0);
            SETTEXTVISIBLE(track1_AR10, false);

            // SETTEXTVISIBLE(track2_AR10, 0);
            SETTEXTVISIBLE(track2_AR10, false);

            // SETTEXTVISIBLE(track1_AR15, 0);
            SETTEXTVISIBLE(track1_AR15, false);

            // SETTEXTVISIBLE(track2_AR15, 0);
            SETTEXTVISIBLE(track2_AR15, false);

            // SETTEXTVISIBLE(track1_AR20, 0);
            SETTEXTVISIBLE(track1_AR20, false);

            // SETTEXTVISIBLE(track2_AR20, 0);
            SETTEXTVISIBLE(track2_AR20, false);

            // SETTEXTVISIBLE(track1_AR25, 0);
            SETTEXTVISIBLE(track1_AR25, false);

            // SETTEXTVISIBLE(track2_AR25, 0);
            SETTEXTVISIBLE(track2_AR25, false);

            // SETTEXTVISIBLE(track1_AR30, 0);
            SETTEXTVISIBLE(track1_AR30, false);

            // SETTEXTVISIBLE(track2_AR30, 0);
            SETTEXTVISIBLE(track2_AR30, false);

            // SETTEXTVISIBLE(track1_AR35, 0);
            SETTEXTVISIBLE(track1_AR35, false);

            // SETTEXTVISIBLE(track2_AR35, 0);
            SETTEXTVISIBLE(track2_AR35, false);

            // SETTEXTVISIBLE(track1_AR40, 0);
            SETTEXTVISIBLE(track1_AR40, false);

            // SETTEXTVISIBLE(track2_AR40, 0);
            SETTEXTVISIBLE(track2_AR40, false);

            // SETTEXTVISIBLE(track1_AR45, 0);
            SETTEXTVISIBLE(track1_AR45, false);

            // SETTEXTVISIBLE(track2_AR45, 0);
            SETTEXTVISIBLE(track2_AR45, false);

            // SETTEXTVISIBLE(track1_AR50, 0);
            SETTEXTVISIBLE(track1_AR50, false);

            // SETTEXTVISIBLE(track2_AR50, 0);
            SETTEXTVISIBLE(track2_AR50, false);

            // The package lists Total and TotalA first, then for each strip from A50 down to A5
            // its two tracks and two fills, 42 series in all. The raw moves, sums, oscillators,
            // flags and band lines are computed but not returned. Adding a new strip means adding
            // its four series here in the same pattern.
            return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, sI_1, sI_2, track1_AR45, track2_AR45, sI_3, sI_4, track1_AR40, track2_AR40, sI_5, sI_6, track1_AR35, track2_AR35, sI_7, sI_8, track1_AR30, track2_AR30, sI_9, sI_10, track1_AR25, track2_AR25, sI_11, sI_12, track1_AR20, track2_AR20, sI_13, sI_14, track1_AR15, track2_AR15, sI_15, sI_16, track1_AR10, track2_AR10, sI_17, sI_18, track1_AR5, track2_AR5, sI_19, sI_20 }, "");
        }

        public override string LongName
        {
            get
            {
                // LongName always returns the fixed text "Bands", whatever the class name.
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // Description is always the empty string.
                return "";
            }
        }

    }
}
