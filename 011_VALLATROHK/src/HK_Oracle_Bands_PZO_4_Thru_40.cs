/*
 * Builds a chart indicator from closing prices. A signed close series is smoothed by ten
 * exponential averages with periods 4 through 40 in steps of 4. Each average is divided by an
 * equal-period average of the close and scaled by 100, then reduced to a 0/1 flag for being at or
 * above zero. The flags feed a Total line (ten times the count of set flags) with its 3-bar
 * average, and a stack of ten horizontal strips on a fixed 0 to 110 scale, one per period, each
 * filled with one brush when its flag is set and another when it is clear. All of the computation
 * happens in Run, which returns only the plotted series, in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_PZO_4_Thru_40 : FormulaBase
    {

        /// <summary>
        /// Nothing needs setting up here, because every series is built fresh inside Run on each
        /// call.
        /// </summary>
        public HK_Oracle_Bands_PZO_4_Thru_40()
        {

        }
        /// <summary>
        /// R, the oscillators, the bands and the flags are only intermediates; the returned package
        /// holds just the Total lines, the track pairs and their fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series such as C is read below, so those series are built
            // from the provider passed in.
            DataProvider = DP;

            // Operational Code -- link to Program Logic

            FormulaData R = IF(C > REF(C, 1), C, -C);
            // R carries the close with a sign: positive when the close rose from the prior bar,
            // negative otherwise, so an unchanged close counts as negative (a close of 50 after 50
            // gives R = -50).
            R.Name = "R";

            // Each oscillator divides the EMA of R by the EMA of the close over the same period
            // and scales by 100. With positive closes it stays between -100 and 100: if every
            // close in the window rose, R equals C and the value is 100.
            FormulaData PZO5 = 100.0 * EMA(R, 4.0) / EMA(C, 4.0);
            PZO5.Name = "PZO5";
            // The ten periods run 4, 8, 12 and so on up to 40; only the period argument changes
            // from one oscillator to the next.
            FormulaData PZO2 = 100.0 * EMA(R, 8.0) / EMA(C, 8.0);
            PZO2.Name = "PZO10";
            FormulaData PZO1 = 100.0 * EMA(R, 12.0) / EMA(C, 12.0);
            PZO1.Name = "PZO15";

            FormulaData PZO0 = 100.0 * EMA(R, 16.0) / EMA(C, 16.0);
            PZO0.Name = "PZO20";

            FormulaData PZO_1 = 100.0 * EMA(R, 20.0) / EMA(C, 20.0);
            PZO_1.Name = "PZO25";

            FormulaData PZO_2 = 100.0 * EMA(R, 24.0) / EMA(C, 24.0);
            PZO_2.Name = "PZO30";

            FormulaData PZO_3 = 100.0 * EMA(R, 28.0) / EMA(C, 28.0);
            PZO_3.Name = "PZO35";

            FormulaData PZO_4 = 100.0 * EMA(R, 32.0) / EMA(C, 32.0);
            PZO_4.Name = "PZO40";

            FormulaData PZO_5 = 100.0 * EMA(R, 36.0) / EMA(C, 36.0);
            PZO_5.Name = "PZO45";

            FormulaData PZO_6 = 100.0 * EMA(R, 40.0) / EMA(C, 40.0);
            PZO_6.Name = "PZO50";

            // Primaty Variable Definators
            FormulaData width = 11.0;
            // width, lowest and highest are constant series that fix the strip scale independently
            // of price.
            width.Name = "width";

            FormulaData lowest = 0.0;
            lowest.Name = "lowest";

            FormulaData highest = 110.0;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10 units per strip; changing width, lowest or highest moves every
            // band, and with them every track and fill below.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Oscillator Thresholds -- Program Logic
            FormulaData band1 = highest - BandWidth;
            // Each band steps 10 down from the one above: band1 = 100, band2 = 90, and so on,
            // giving eleven levels that bound ten strips, one per oscillator.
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
            // band11 = 100 - 10 × 10 = 0, which equals lowest, so the bottom strip ends at the
            // floor of the scale.
            band11.SetAttrs("Width2,ColorBlack");

            // IF states -- Program Logic

            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            // Each flag is 1 when its oscillator is at or above zero and 0 otherwise, so a reading
            // of exactly zero counts as positive.
            A5.Name = "A5";

            FormulaData A10 = IF(PZO2 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(PZO1 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(PZO0 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(PZO_1 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(PZO_2 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(PZO_3 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(PZO_4 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(PZO_5 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(PZO_6 >= 0, 1, 0);
            A50.Name = "A50";

            // Summing the ten flags and scaling by 10 puts Total between 0 and 100, on the same
            // scale as the bands; for example, seven non-negative oscillators give 70, which lies
            // on band4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; 
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // MA over 3 bars lets TotalA fall between multiples of 10, and it lags Total; Totals
            // of 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
 
            // The period-40 tracks span the top strip between band1 (100) and band2 (90). The flag
            // only decides which band each track takes, and the two swap when the flag is 0, so
            // the strip stays in place while the order of the pair flips.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where the flag is 1. The matching fill below
            // uses the other brush on bars where the flag is 0, so each bar meets exactly one of
            // the two conditions.
            FormulaData fill_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fill_AR50.SetAttrs("Brush#70008000");

            FormulaData fill_AR50_Neg = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fill_AR50_Neg.SetAttrs("Brush#70800000");

            // Each later group repeats the pattern one strip lower: period 36 sits on band2 to
            // band3 (90 to 80), period 32 on band3 to band4, and so on.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fill_AR45.SetAttrs("Brush#70008000");

            FormulaData fill_AR45_Neg = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fill_AR45_Neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fill_AR40.SetAttrs("Brush#70008000");

            FormulaData fill_AR40_Neg = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fill_AR40_Neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fill_AR35.SetAttrs("Brush#70008000");

            FormulaData fill_AR35_Neg = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fill_AR35_Neg.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fill_AR30.SetAttrs("Brush#70008000");
            
            FormulaData fill_AR30_Neg = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fill_AR30_Neg.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fill_AR25.SetAttrs("Brush#70008000");

            FormulaData fill_AR25_Neg = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fill_AR25_Neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fill_AR20.SetAttrs("Brush#70008000");

            FormulaData fill_AR20_Neg = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill_AR20_Neg.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fill_AR15.SetAttrs("Brush#70008000");

            FormulaData fill_AR15_Neg = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill_AR15_Neg.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fill_AR10.SetAttrs("Brush#70008000");

            FormulaData fill_AR10_Neg = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill_AR10_Neg.SetAttrs("Brush#70800000");

            // The period-4 oscillator takes the bottom strip, band10 to band11 (10 to 0), so
            // shorter periods sit lower and the period-40 oscillator sits at the top.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fill_AR5.SetAttrs("Brush#70008000");

            FormulaData fill_AR5_Neg = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill_AR5_Neg.SetAttrs("Brush#70800000");

            // Remove Clutter

            SETTEXTVISIBLE(track1_AR5, false);
            // Text display is turned off for both tracks of every period, twenty series in all;
            // Total, TotalA and the fills are not passed here.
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
            
            // The series are listed in this order: Total and TotalA first, then, for each period
            // from 40 down to 4, its two tracks, its flag-1 fill and its flag-0 fill, 42 series in
            // all.
            return new FormulaPackage(
                                      new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fill_AR50, fill_AR50_Neg, track1_AR45, track2_AR45, fill_AR45, fill_AR45_Neg, track1_AR40, track2_AR40, fill_AR40, fill_AR40_Neg, track1_AR35, track2_AR35, fill_AR35, fill_AR35_Neg, track1_AR30, track2_AR30, fill_AR30, fill_AR30_Neg, track1_AR25, track2_AR25, fill_AR25, fill_AR25_Neg, track1_AR20, track2_AR20, fill_AR20, fill_AR20_Neg, track1_AR15, track2_AR15, fill_AR15, fill_AR15_Neg, track1_AR10, track2_AR10, fill_AR10, fill_AR10_Neg, track1_AR5, track2_AR5, fill_AR5, fill_AR5_Neg },
								"");
        }

        /// <summary>
        /// Returns a fixed string that does not reflect the periods or the scale set in Run.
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
                return "";
            }
        }
    }
}
