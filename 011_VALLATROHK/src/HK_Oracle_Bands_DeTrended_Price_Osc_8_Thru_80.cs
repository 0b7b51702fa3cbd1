/*
 * Builds a chart indicator that compares the close with ten lagged moving averages of closes, with
 * lengths from 8 to 80 bars, and turns each comparison into a 0 or 1 flag. The flags are added up
 * and scaled into a score from 0 to 100, and a three-bar average of that score is also produced.
 * Each flag also drives its own ten-unit horizontal strip; the ten strips are stacked between 0
 * and 100, and each is filled with one brush when its flag is 1 and another when it is 0. All of
 * this happens in a single call to Run, which receives a data provider and returns the score lines
 * and strip series as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the HK category; its behaviour comes entirely from overriding the base
    /// formula members below.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Price_Osc_8_Thru_80()
        {
        }

        /// <summary>
        /// Each FormulaData built here is a series holding one value per bar, not a single number,
        /// so every line defines a whole column derived from the provider's price history.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the supplied provider on the base class before any series below is built from
            // price data such as C and CLOSE.
            this.DataProvider = DP;

            // On each bar this is the close minus the 8-bar average of closes as it stood 5 bars
            // earlier; for example, a close of 105 against a lagged average of 100 gives 5.
            FormulaData dpo5 = C - REF(MA(CLOSE, 8d), 5d); dpo5.Name = "DPO5";
            // Each following line adds 8 bars to the average length and 4 bars to the lag, so the
            // pairs run 8/5, 16/9, 24/13 and so on up to 80/41, where each lag is half the length
            // plus one.
            FormulaData dpo10 = C - REF(MA(CLOSE, 16d), 9d); dpo10.Name = "DPO10";
            FormulaData dpo15 = C - REF(MA(CLOSE, 24d), 13d); dpo15.Name = "DPO15";
            FormulaData dpo20 = C - REF(MA(CLOSE, 32d), 17d); dpo20.Name = "DPO20";
            FormulaData dpo25 = C - REF(MA(CLOSE, 40d), 21d); dpo25.Name = "DPO25";
            FormulaData dpo30 = C - REF(MA(CLOSE, 48d), 25d); dpo30.Name = "DPO30";
            FormulaData dpo35 = C - REF(MA(CLOSE, 56d), 29d); dpo35.Name = "DPO35";
            FormulaData dpo40 = C - REF(MA(CLOSE, 64d), 33d); dpo40.Name = "DPO40";
            FormulaData dpo45 = C - REF(MA(CLOSE, 72d), 37d); dpo45.Name = "DPO45";
            FormulaData dpo50 = C - REF(MA(CLOSE, 80d), 41d); dpo50.Name = "DPO50";

            // '-----------------------------------------------------------------------------------------
            // '       A5, A10, ... , A50
            // '-----------------------------------------------------------------------------------------
            FormulaData A5 = IF(dpo5 >= 0d, 1d, 0d); A5.Name = "A5";
            // Uses the same test as A5 but on the 16-bar oscillator; a value of exactly zero
            // counts as at or above the lagged average and so gives 1, not 0.
            FormulaData A10 = IF(dpo10 >= 0d, 1d, 0d); A10.Name = "A10";
            FormulaData A15 = IF(dpo15 >= 0d, 1d, 0d); A15.Name = "A15";
            FormulaData A20 = IF(dpo20 >= 0d, 1d, 0d); A20.Name = "A20";
            FormulaData A25 = IF(dpo25 >= 0d, 1d, 0d); A25.Name = "A25";
            FormulaData A30 = IF(dpo30 >= 0d, 1d, 0d); A30.Name = "A30";
            FormulaData A35 = IF(dpo35 >= 0d, 1d, 0d); A35.Name = "A35";
            FormulaData A40 = IF(dpo40 >= 0d, 1d, 0d); A40.Name = "A40";
            FormulaData A45 = IF(dpo45 >= 0d, 1d, 0d); A45.Name = "A45";
            // A50 comes from the longest, 80-bar oscillator, and it drives the topmost strip
            // further down.
            FormulaData A50 = IF(dpo50 >= 0d, 1d, 0d); A50.Name = "A50";

            // '-----------------------------------------------------------------------------------------
            // ' Define equal width bands
            // '-----------------------------------------------------------------------------------------

            FormulaData width = 11d; width.Name = "width";


            // The lowest and highest levels are fixed constants, so the strips stay on a 0 to 100
            // scale whatever the price level is.
            FormulaData lowest = 0d; lowest.Name = "lowest";
            FormulaData highest = 110d; highest.Name = "highest";


            // (110 - 0) / 11 gives a BandWidth of 10, and this spacing also matches the step of 10
            // in Total.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 is 110 - 10 = 100, and each following band is 10 lower: band2 is 90, band3 is
            // 80, and so on.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 works out to 0, the same as lowest, so the eleven levels from 100 down to 0
            // mark the edges of ten strips.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // '-----------------------------------------------------------------------------------------
            // '   Total the DO values
            // '-----------------------------------------------------------------------------------------
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Averages Total over the current and previous two bars; totals of 60, 70 and 80 give
            // 70.
            FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // '----------------------( A50 )------------------------------
            FormulaData track1_AR50 = IF(A50 == 1d, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // When A50 is 1, track1 is 100 and track2 is 90; when A50 is 0 the two swap. Either
            // way the pair spans the strip from 90 to 100, and only the order depends on the flag.
            FormulaData track2_AR50 = IF(A50 == 1d, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the strip with the first brush on bars where A50 is 1. The next line fills the
            // remaining bars, where A50 is 0, with the second brush. Because the flag is always 0
            // or 1, each bar of the strip gets exactly one of the two fills.
            FormulaData AR50_a = FILLRGN(A50 == 1d, track1_AR50, track2_AR50); AR50_a.SetAttrs("Brush#70008000");
            FormulaData AR50_b = FILLRGN(A50 == 0d, track1_AR50, track2_AR50); AR50_b.SetAttrs("Brush#70800000");

            // '----------------------( A45 )------------------------------
            FormulaData track1_AR45 = IF(A45 == 1d, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            // Uses the same swap-and-fill pattern as A50, one strip lower, between band2 at 90 and
            // band3 at 80.
            FormulaData track2_AR45 = IF(A45 == 1d, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_a = FILLRGN(A45 == 1d, track1_AR45, track2_AR45); AR45_a.SetAttrs("Brush#70008000");
            FormulaData AR45_b = FILLRGN(A45 == 0d, track1_AR45, track2_AR45); AR45_b.SetAttrs("Brush#70800000");

            // '----------------------( A40 )------------------------------
            FormulaData track1_AR40 = IF(A40 == 1d, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            // The A40 strip lies between 80 and 70.
            FormulaData track2_AR40 = IF(A40 == 1d, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_a = FILLRGN(A40 == 1d, track1_AR40, track2_AR40); AR40_a.SetAttrs("Brush#70008000");
            FormulaData AR40_b = FILLRGN(A40 == 0d, track1_AR40, track2_AR40); AR40_b.SetAttrs("Brush#70800000");

            // '----------------------( A35 )------------------------------
            FormulaData track1_AR35 = IF(A35 == 1d, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            // The A35 strip lies between 70 and 60.
            FormulaData track2_AR35 = IF(A35 == 1d, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_a = FILLRGN(A35 == 1d, track1_AR35, track2_AR35); AR35_a.SetAttrs("Brush#70008000");
            FormulaData AR35_b = FILLRGN(A35 == 0d, track1_AR35, track2_AR35); AR35_b.SetAttrs("Brush#70800000");

            // '----------------------( A30 )------------------------------
            FormulaData track1_AR30 = IF(A30 == 1d, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            // The A30 strip lies between 60 and 50.
            FormulaData track2_AR30 = IF(A30 == 1d, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_a = FILLRGN(A30 == 1d, track1_AR30, track2_AR30); AR30_a.SetAttrs("Brush#70008000");
            FormulaData AR30_b = FILLRGN(A30 == 0d, track1_AR30, track2_AR30); AR30_b.SetAttrs("Brush#70800000");

            // '----------------------( A25 )------------------------------
            FormulaData track1_AR25 = IF(A25 == 1d, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            // The A25 strip lies between 50 and 40.
            FormulaData track2_AR25 = IF(A25 == 1d, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_a = FILLRGN(A25 == 1d, track1_AR25, track2_AR25); AR25_a.SetAttrs("Brush#70008000");
            FormulaData AR25_b = FILLRGN(A25 == 0d, track1_AR25, track2_AR25); AR25_b.SetAttrs("Brush#70800000");

            // '----------------------( A20 )------------------------------
            FormulaData track1_AR20 = IF(A20 == 1d, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            // The A20 strip lies between 40 and 30.
            FormulaData track2_AR20 = IF(A20 == 1d, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_a = FILLRGN(A20 == 1d, track1_AR20, track2_AR20); AR20_a.SetAttrs("Brush#70008000");
            FormulaData AR20_b = FILLRGN(A20 == 0d, track1_AR20, track2_AR20); AR20_b.SetAttrs("Brush#70800000");

            // '----------------------( A15 )------------------------------
            FormulaData track1_AR15 = IF(A15 == 1d, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            // The A15 strip lies between 30 and 20.
            FormulaData track2_AR15 = IF(A15 == 1d, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_a = FILLRGN(A15 == 1d, track1_AR15, track2_AR15); AR15_a.SetAttrs("Brush#70008000");
            FormulaData AR15_b = FILLRGN(A15 == 0d, track1_AR15, track2_AR15); AR15_b.SetAttrs("Brush#70800000");

            // '----------------------( A10 )------------------------------
            FormulaData track1_AR10 = IF(A10 == 1d, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            // The A10 strip lies between 20 and 10.
            FormulaData track2_AR10 = IF(A10 == 1d, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_a = FILLRGN(A10 == 1d, track1_AR10, track2_AR10); AR10_a.SetAttrs("Brush#70008000");
            FormulaData AR10_b = FILLRGN(A10 == 0d, track1_AR10, track2_AR10); AR10_b.SetAttrs("Brush#70800000");

            // '----------------------( A5 )------------------------------
            FormulaData track1_AR5 = IF(A5 == 1d, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            // A5, from the shortest oscillator, takes the bottom strip between band10 at 10 and
            // band11 at 0, so the strips go from short lookbacks at the bottom to long ones at the
            // top.
            FormulaData track2_AR5 = IF(A5 == 1d, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_a = FILLRGN(A5 == 1d, track1_AR5, track2_AR5); AR5_a.SetAttrs("Brush#70008000");
            FormulaData AR5_b = FILLRGN(A5 == 0d, track1_AR5, track2_AR5); AR5_b.SetAttrs("Brush#70800000");

            // Turns off text display for both track lines of every strip; Total and TotalA are not
            // passed here.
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

            // Returns only Total and TotalA followed by the four series of each strip, from the
            // top strip down. The oscillators, flags and band levels are not in the package, so
            // they reach the chart only through the series built from them.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, AR50_a, AR50_b,
                track1_AR45, track2_AR45, AR45_a, AR45_b,
                track1_AR40, track2_AR40, AR40_a, AR40_b,
                track1_AR35, track2_AR35, AR35_a, AR35_b,
                track1_AR30, track2_AR30, AR30_a, AR30_b,
                track1_AR25, track2_AR25, AR25_a, AR25_b,
                track1_AR20, track2_AR20, AR20_a, AR20_b,
                track1_AR15, track2_AR15, AR15_a, AR15_b,
                track1_AR10, track2_AR10, AR10_a, AR10_b,
                track1_AR5, track2_AR5, AR5_a, AR5_b
            }, "");
        }

        /// <summary>
        /// Gives Bands as the indicator's long display name.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override string Description => "";
    }
}
