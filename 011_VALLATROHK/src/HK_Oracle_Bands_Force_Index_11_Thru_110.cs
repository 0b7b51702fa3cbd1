/*
 * Computes a volume-weighted price-change series, smooths it with ten exponential averages of
 * lengths 11 through 110, and turns each average's sign into a 1/0 flag. The flags are summed into
 * a 0–100 score (Total), with a three-bar average of it (TotalA). Each flag also colours one
 * horizontal stripe of a band chart laid out between 0 and 100. Everything is built in one pass
 * inside Run: flags come before the score and the stripes, and band levels before the tracks that
 * pick between them. Run returns the two score lines plus, for each stripe, two track lines and
 * two fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_11_Thru_110 : FormulaBase
    {
        /// <summary>
        /// Builds every series from the given provider and hands back only the plotted ones. The
        /// intermediate flags, RAW and band levels stay inside this method.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression is evaluated, and every
            // expression below, starting with V and C, comes after this assignment.
            DataProvider = DP;

            // Define RAW with name
            FormulaData RAW = V * (C - REF(C, 1));
            // RAW is volume times the change in close from the previous bar. For example, a close
            // moving from 50 to 52 on volume 1000 gives 2000, and the same move downward gives
            // −2000.
            RAW.Name = "RAW";

            // Define A5 to A50
            FormulaData A5 = IF(EMA(RAW, 11) >= 0, 1, 0);
            // Each flag is 1 when the EMA of RAW over its length is zero or above, and 0 when it
            // is negative, so an average of exactly zero counts as 1. The lengths step by 11, from
            // 11 for A5 up to 110 for A50.
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(RAW, 22) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(RAW, 33) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(RAW, 44) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(RAW, 55) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(RAW, 66) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(RAW, 77) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(RAW, 88) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(RAW, 99) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(RAW, 110) >= 0, 1, 0);
            A50.Name = "A50";

            // Calculate Total and TotalA
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Ten flags of 0 or 1, summed and multiplied by 10, give a value from 0 to 100 in
            // steps of 10. For example, seven non-negative averages give 70.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A three-bar simple average of Total, so bars of 70, 80 and 90 give 80. This line can
            // land between the steps of 10 that Total keeps to.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Set width and calculate limits
            FormulaData width = 11;
            // The layout constants enter the series arithmetic below as FormulaData. Changing
            // lowest, highest or width moves every band and stripe at once.
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // Calculate BandWidth
            FormulaData BandWidth = (highest - lowest) / width;
            // With these values, (110 − 0) / 11 = 10, the height of each stripe.
            BandWidth.Name = "BandWidth";

            // Define bands and set attributes
            FormulaData band1 = highest - BandWidth;
            // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so
            // on down to band10 = 10 and band11 = 0. These eleven levels bound ten stripes, one
            // per flag.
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

            // Define track1_AR and track2_AR paths and fills
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // The A50 stripe spans band1 to band2, that is 100 to 90. Both tracks always take
            // these same two values, and the flag only swaps which track holds the upper one. A50
            // = 1 gives track1 = 100 and track2 = 90, while A50 = 0 gives 90 and 100.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // fill1 takes A50 == 1 as its condition and fill2 takes A50 == 0, each with its own
            // brush, between the same two tracks. Since a flag is only ever 1 or 0, one of the two
            // conditions holds on each bar, and that condition picks the brush for the stripe.
            FormulaData fill1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fill1_AR50.SetAttrs("Brush#70008000");

            FormulaData fill2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fill2_AR50.SetAttrs("Brush#70800000");

            // The same track-and-fill pattern repeats one stripe lower for each flag. A45 uses
            // band2 to band3 (90 to 80), and so on down, so longer averages sit higher on the
            // chart.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fill1_AR45.SetAttrs("Brush#70008000");

            FormulaData fill2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fill2_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fill1_AR40.SetAttrs("Brush#70008000");

            FormulaData fill2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fill2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fill1_AR35.SetAttrs("Brush#70008000");

            FormulaData fill2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fill2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fill1_AR30.SetAttrs("Brush#70008000");

            FormulaData fill2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fill2_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fill1_AR25.SetAttrs("Brush#70008000");

            FormulaData fill2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fill2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fill1_AR20.SetAttrs("Brush#70008000");

            FormulaData fill2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fill2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fill1_AR15.SetAttrs("Brush#70008000");

            FormulaData fill2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fill2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fill1_AR10.SetAttrs("Brush#70008000");

            FormulaData fill2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fill2_AR10.SetAttrs("Brush#70800000");

            // The bottom stripe, from 10 down to 0, belongs to A5, the flag built from the
            // shortest average (length 11).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fill1_AR5.SetAttrs("Brush#70008000");

            FormulaData fill2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fill2_AR5.SetAttrs("Brush#70800000");

            // Hide text for track1 and track2
            SETTEXTVISIBLE(track1_AR5, false);
            // Text display is turned off for all twenty track lines, while Total and TotalA are
            // left unchanged. Any new stripe's tracks would need the same two calls.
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

            // Outputs are ordered with the two score lines first, then the stripes from top (A50)
            // to bottom (A5). Each stripe is given as track1, track2, fill1, fill2. The flags, RAW
            // and band levels reach the chart only through these series, and an empty string is
            // passed as the second argument.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR50, track2_AR50, fill1_AR50, fill2_AR50,
                track1_AR45, track2_AR45, fill1_AR45, fill2_AR45, 
                track1_AR40, track2_AR40, fill1_AR40, fill2_AR40,
                track1_AR35, track2_AR35, fill1_AR35, fill2_AR35, 
                track1_AR30, track2_AR30, fill1_AR30, fill2_AR30,
                track1_AR25, track2_AR25, fill1_AR25, fill2_AR25, 
                track1_AR20, track2_AR20, fill1_AR20, fill2_AR20,
                track1_AR15, track2_AR15, fill1_AR15, fill2_AR15, 
                track1_AR10, track2_AR10, fill1_AR10, fill2_AR10,
                track1_AR5, track2_AR5, fill1_AR5, fill2_AR5 }, "");
        }

        /// <summary>
        /// "Bands" is the display name this formula reports, and its description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
