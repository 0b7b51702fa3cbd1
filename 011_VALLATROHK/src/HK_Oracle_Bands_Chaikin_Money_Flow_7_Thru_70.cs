/*
 * Builds a chart study that tests, for ten lookback lengths from 7 to 70 bars in steps of 7,
 * whether a Chaikin-style money flow ratio is zero or positive, and draws each result as a filled
 * strip. Run first derives a per-bar accumulation/distribution volume. It averages that value and
 * volume over each length and turns each ratio into a 0/1 flag. The flags are summed into a 0–100
 * score with a 3-bar smoothing. Each flag also sets the track order and fill of one 10-unit row in
 * a fixed 0–110 grid.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_7_Thru_70()
        {
        }

        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }

        /// <summary>
        /// Builds every series in one pass and returns them together. Each FormulaData expression
        /// combines whole series, so no explicit loop over bars appears.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores DP on the base class before any formula below is evaluated.
            DataProvider = DP;
            //Simple band showing different periods of price movement strength. Helps show when a breakout is starting, etc.

            FormulaData D = HIGH - LOW; D.Name = "D";
            // Weights volume by where the close sits in the bar's range: ((C-L)-(H-C))/(H-L) runs
            // from -1 at the low to +1 at the high. Example: H=12, L=10, C=11.5, VOL=1000 gives
            // (1.5-0.5)/2*1000 = 500. A bar with H equal to L yields 0 rather than a division by
            // zero.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL) ; AD.Name = "AD";
            // Each MVn holds a volume average whose period is n×7/5: MV5 averages 7 bars, MV10 14,
            // and so on up to MV50 at 70.
            FormulaData MV5 = MA(VOL, 7); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 14); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 21); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 28); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 35); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 42); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 49); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 56); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 63); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 70); MV50.Name = "MV50";
            // A5 is 1 when MA(AD,7)/MV5 is zero or positive, else 0. Both averages share the same
            // period, so the ratio equals summed AD over summed volume. Example: MA(AD,7)=-120 and
            // MV5=800 give -0.15, so A5 is 0. When MV5 is 0 the inner IF yields 0, which passes
            // >=0, so a zero-volume window counts as 1.
            FormulaData A5 = IF((IF(MV5 == 0, 0, (MA(AD, 7) / MV5 )) >= 0), 1, 0) ; A5.Name = "A5";
            // The nine lines from here repeat A5 with periods 14 through 70. Each pairs MA(AD,n)
            // with the volume average of the same n, so changing one period means changing both.
            FormulaData A10 = IF((IF(MV10 == 0, 0, (MA(AD, 14) / MV10 )) >= 0 ), 1, 0) ; A10.Name = "A10";
            FormulaData A15 = IF((IF(MV15 == 0, 0, (MA(AD, 21) / MV15 )) >= 0 ), 1, 0) ; A15.Name = "A15";
            FormulaData A20 = IF((IF(MV20 == 0, 0, (MA(AD, 28) / MV20 )) >= 0 ), 1, 0) ; A20.Name = "A20";
            FormulaData A25 = IF((IF(MV25 == 0, 0, (MA(AD, 35) / MV25 )) >= 0 ), 1, 0) ; A25.Name = "A25";
            FormulaData A30 = IF((IF(MV30 == 0, 0, (MA(AD, 42) / MV30 )) >= 0 ), 1, 0) ; A30.Name = "A30";
            FormulaData A35 = IF((IF(MV35 == 0, 0, (MA(AD, 49) / MV35 )) >= 0 ), 1, 0) ; A35.Name = "A35";
            FormulaData A40 = IF((IF(MV40 == 0, 0, (MA(AD, 56) / MV40 )) >= 0 ), 1, 0) ; A40.Name = "A40";
            FormulaData A45 = IF((IF(MV45 == 0, 0, (MA(AD, 63) / MV45 )) >= 0 ), 1, 0) ; A45.Name = "A45";
            FormulaData A50 = IF((IF(MV50 == 0, 0, (MA(AD, 70) / MV50 )) >= 0 ), 1, 0) ; A50.Name = "A50";
            // width, lowest and highest fix the grid: (110-0)/11 gives a BandWidth of 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width ; BandWidth.Name = "BandWidth";
            // band1 through band11 step down by BandWidth: 100, 90, …, 10, 0. Consecutive bands
            // bound ten 10-unit rows.
            FormulaData band1 = highest - BandWidth ; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth ; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth ; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth ; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth ; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth ; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth ; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth ; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth ; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth ; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth ; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Counts the flags that are 1 and scales by 10, so Total runs from 0 to 100 on the
            // same scale as the band grid. For example, seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10 ; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // Smooths Total over 3 bars; for example, 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Each row pairs one flag with two adjacent bands, longest period at the top. A50
            // spans band1–band2 (100 to 90), and A5 spans band10–band11 (10 to 0). When the flag
            // is 1, track1 takes the upper band and track2 the lower. When it is 0 they trade
            // places, so track1 sits above track2 only on bars where the row's flag is 1.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // L1 fills between the two tracks on bars where A50 is 1, and L2 where it is 0, each
            // with its own brush. A50 is only ever 0 or 1, so each bar of the row gets exactly one
            // of the two fills.
            FormulaData L1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); L1.SetAttrs("extendLR,Brush#70008000");
            FormulaData L2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); L2.SetAttrs("extendLR,Brush#70800000");
            // The remaining rows repeat the same track-and-fill pattern, each one band lower, down
            // to A5 in the bottom row.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3 , band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData L3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); L3.SetAttrs("extendLR,Brush#70008000");
            FormulaData L4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); L4.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData L5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); L5.SetAttrs("extendLR,Brush#70008000");
            FormulaData L6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); L6.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData L7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); L7.SetAttrs("extendLR,Brush#70008000");
            FormulaData L8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); L8.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData L9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); L9.SetAttrs("extendLR,Brush#70008000");
            FormulaData L10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); L10.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1 , band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData L11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); L11.SetAttrs("extendLR,Brush#70008000");
            FormulaData L12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); L12.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData L13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); L13.SetAttrs("extendLR,Brush#70008000");
            FormulaData L14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); L14.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9 , band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData L15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); L15.SetAttrs("extendLR,Brush#70008000");
            FormulaData L16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); L16.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData L17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); L17.SetAttrs("extendLR,Brush#70008000");
            FormulaData L18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); L18.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData L19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); L19.SetAttrs("extendLR,Brush#70008000");
            FormulaData L20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); L20.SetAttrs("extendLR,Brush#70800000");
            // Hides the text of all twenty track series; the fills and the Total and TotalA lines
            // are not touched here.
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
            // Lists Total and TotalA first, then each row's two tracks followed by its two fills,
            // from A50 down to A5. AD, the volume averages, the flags and the bands are not
            // returned themselves; they reach the chart only through Total, the tracks and the
            // fills.
            return new FormulaPackage(new FormulaData[] { Total,
            TotalA,
            track1_AR50,
            track2_AR50,
            L1,
            L2,
            track1_AR45,
            track2_AR45,
            L3,
            L4,
            track1_AR40,
            track2_AR40,
            L5,
            L6,
            track1_AR35,
            track2_AR35,
            L7,
            L8,
            track1_AR30,
            track2_AR30,
            L9,
            L10,
            track1_AR25,
            track2_AR25,
            L11,
            L12,
            track1_AR20,
            track2_AR20,
            L13,
            L14,
            track1_AR15,
            track2_AR15,
            L15,
            L16,
            track1_AR10,
            track2_AR10,
            L17,
            L18,
            track1_AR5,
            track2_AR5,
            L19,
            L20 }, "");
        }
    }
}
