/*
 * Builds a chart indicator that measures, for seven EMA lengths from 10 to 200, how far the close
 * sits from that average as a percentage of the close, smoothed over 5 bars. Each result is
 * reduced to a 0/1 flag. The flags are summed into a score with a 3-bar average, and each flag
 * also drives its own fixed horizontal strip on the chart. The strips lie between eight evenly
 * spaced constant levels. Each strip spans two neighbouring levels and is filled with one brush
 * when its flag is 1 and another when it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand()
        {
        }

        /// <summary>
        /// Assigns the provider before any series is built, since C and the series functions below
        /// work over the data it supplies. Everything after it is built as whole series, so no
        /// per-bar loop appears here.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each oscillator is the close's distance from its N-bar EMA, as a percentage of the
            // close, then smoothed by a 5-bar EMA. Example: a close of 102 against an EMA of 100
            // gives (102-100)*100/102 ≈ 1.96 before smoothing. Only the sign of each oscillator is
            // used later.
            FormulaData Osc1 = EMA((C - EMA(C, 10)) * 100 / C, 5); Osc1.Name = "Osc1";
            FormulaData Osc2 = EMA((C - EMA(C, 20)) * 100 / C, 5); Osc2.Name = "Osc2";
            FormulaData Osc3 = EMA((C - EMA(C, 40)) * 100 / C, 5); Osc3.Name = "Osc3";
            FormulaData Osc4 = EMA((C - EMA(C, 50)) * 100 / C, 5); Osc4.Name = "Osc4";
            FormulaData Osc5 = EMA((C - EMA(C, 100)) * 100 / C, 5); Osc5.Name = "Osc5";
            FormulaData Osc6 = EMA((C - EMA(C, 150)) * 100 / C, 5); Osc6.Name = "Osc6";
            FormulaData Osc7 = EMA((C - EMA(C, 200)) * 100 / C, 5); Osc7.Name = "Osc7";

            // These constant series set the strip layout: the range from 0 to 114.24 is split into
            // 8 equal steps, so BandWidth = 114.24 / 8 = 14.28.
            FormulaData Width = (FormulaData)8; Width.Name = "width";
            FormulaData Lowest = (FormulaData)0; Lowest.Name = "lowest";
            FormulaData Highest = (FormulaData)114.24; Highest.Name = "highest";
            FormulaData BandWidth = (Highest - Lowest) / Width; BandWidth.Name = "BandWidth";

            // The levels step down from the top: band1 = 99.96, band2 = 85.68, and so on down to
            // band8 = 114.24 - 8*14.28 = 0. The seven oscillators use the seven gaps between these
            // eight levels, with the shortest EMA at the top.
            FormulaData band1 = Highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            // A flag is 1 when its smoothed oscillator is zero or positive, and 0 otherwise.
            FormulaData A3 = IF(Osc1 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A5 = IF(Osc2 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(Osc3 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(Osc4 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(Osc5 >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(Osc6 >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(Osc7 >= 0, 1, 0); A55.Name = "A55";

            // Each set flag adds 12.5, so Total runs from 0 with no flags to 87.5 with all seven;
            // for example, four set flags give 50. TotalA is its 3-bar moving average.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // When the flag is 1, track1 takes the upper level and track2 the lower one. When the
            // flag is 0 they swap, so the pair still spans the same strip between band1 and band2.
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");

            // The two fills use complementary conditions on the same strip, so on any bar exactly
            // one of them paints it, and its brush shows the flag's state.
            FormulaData AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); AR3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR3a = FILLRGN(A3 == 0, track1_AR3, track2_AR3); AR3a.SetAttrs("ExpandLLR,Brush#70800000");


            // The remaining six blocks repeat the same pattern, each one gap lower: Osc2's flag
            // uses band2 and band3, down to Osc7's flag on band7 and band8.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");

            FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR5a = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5a.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");

            FormulaData AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); AR8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR8a = FILLRGN(A8 == 0, track1_AR8, track2_AR8); AR8a.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");

            FormulaData AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); AR13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR13a = FILLRGN(A13 == 0, track1_AR13, track2_AR13); AR13a.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");

            FormulaData AR21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21); AR21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR21a = FILLRGN(A21 == 0, track1_AR21, track2_AR21); AR21a.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");

            FormulaData AR34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34); AR34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR34a = FILLRGN(A34 == 0, track1_AR34, track2_AR34); AR34a.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");

            FormulaData AR55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55); AR55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData AR55a = FILLRGN(A55 == 0, track1_AR55, track2_AR55); AR55a.SetAttrs("ExpandLR,Brush#70800000");

            // Hides the text of all fourteen track series; the score, its average and the fills
            // are left as they are.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // Output order: the score and its average come first, then, for each flag from Osc1 to
            // Osc7, its two tracks followed by its two fills. The oscillators, flags and bands are
            // not returned and serve only as inputs.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, AR3, AR3a, track1_AR5, track2_AR5, AR5, AR5a, track1_AR8, track2_AR8, AR8, AR8a, track1_AR13, track2_AR13, AR13, AR13a, track1_AR21, track2_AR21, AR21, AR21a, track1_AR34, track2_AR34, AR34, AR34a, track1_AR55, track2_AR55, AR55, AR55a }, "");
        }

        /// <summary>
        /// Name reported for this formula; the description below is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
