/*
 * Plots a stacked ribbon chart from a Chaikin-style money flow measure: each bar's close position
 * within its high-low range, weighted by volume, is averaged over ten lookbacks from 11 to 110
 * bars and divided by average volume over the same lookback. Each of the ten ratios is reduced to
 * a 1 or 0 flag for non-negative or negative, and each flag fills its own horizontal strip on a
 * fixed 0 to 100 scale with one brush or the other. The flags are also summed into a 0 to 100
 * score with a 3-bar smoothing. Everything is computed as whole series inside Run, which returns
 * the score lines, the track lines and the fills together.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_11_Thru_110()
       
        {
        }

        /// <summary>
        /// Builds every series from the current data provider and returns them as one package; no
        /// state is kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so the HIGH, LOW, CLOSE and VOL series below come
            // from the provider passed to this call.
            this.DataProvider = DP;

            FormulaData D = HIGH - LOW; D.Name = "D";
            // Per-bar money flow volume: ((C-L)-(H-C))/(H-L)*V, which runs from -V when the close
            // is at the low to +V when it is at the high. For example, H=12, L=10, C=11.5, V=1000
            // gives (1.5-0.5)/2*1000 = 500. A zero-range bar (H equals L) gives 0 instead of
            // dividing by zero.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            // MV5 through MV50 are average volume over 11, 22, … 110 bars, in steps of 11; each is
            // the denominator for the flag with the same suffix.
            FormulaData MV5 = MA(VOL, 11); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 22); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 33); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 44); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 55); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 66); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 77); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 88); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 99); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 110); MV50.Name = "MV50";
            // Flag is 1 when the 11-bar average of AD divided by the 11-bar average volume is at
            // least 0, otherwise 0. When average volume is 0 the ratio is forced to 0, so the flag
            // becomes 1. The following nine lines repeat this for 22 through 110 bars, and each
            // average of AD must use the same length as its paired volume average.
            FormulaData A5 = IF((IF(MV5 == 0, 0, MA(AD, 11) / MV5) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((IF(MV10 == 0, 0, MA(AD, 22) / MV10) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((IF(MV15 == 0, 0, MA(AD, 33) / MV15) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((IF(MV20 == 0, 0, MA(AD, 44) / MV20) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((IF(MV25 == 0, 0, MA(AD, 55) / MV25) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((IF(MV30 == 0, 0, MA(AD, 66) / MV30) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((IF(MV35 == 0, 0, MA(AD, 77) / MV35) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((IF(MV40 == 0, 0, MA(AD, 88) / MV40) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((IF(MV45 == 0, 0, MA(AD, 99) / MV45) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((IF(MV50 == 0, 0, MA(AD, 110) / MV50) >= 0), 1, 0); A50.Name = "A50";
            // width, lowest and highest set the strip grid: (110-0)/11 gives BandWidth = 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Band edges step down by BandWidth from highest: band1 = 100, band2 = 90, and so on
            // to band11 = 0. The ten strips between neighbouring bands give one strip per flag, so
            // changing width, lowest or highest moves every strip.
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
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag adds 10, so Total runs from 0 when all ten ratios are negative to 100 when
            // all are non-negative. For example, seven non-negative flags give 70. This matches
            // the 0 to 100 span of the bands, so the score line sits on the same scale as the
            // strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // Three-bar moving average of Total, drawn as a second line over it.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The strip for the 110-bar flag lies between band1 (100) and band2 (90), at the top.
            // Shorter lookbacks sit lower, down to the 11-bar flag at 10 to 0. The two tracks swap
            // edges with the flag, so the strip covers the same 100 to 90 span either way.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills share one pair of tracks with opposite conditions, so on any bar exactly
            // one brush paints the strip: the first brush when the flag is 1, the second when it
            // is 0.
            FormulaData FILLCOLOR_AR50_upper = FILLRGN((A50 == 1), track1_AR50, track2_AR50); FILLCOLOR_AR50_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR50_lower = FILLRGN((A50 == 0), track1_AR50, track2_AR50); FILLCOLOR_AR50_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR45_upper = FILLRGN((A45 == 1), track1_AR45, track2_AR45); FILLCOLOR_AR45_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR45_lower = FILLRGN((A45 == 0), track1_AR45, track2_AR45); FILLCOLOR_AR45_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR40_upper = FILLRGN((A40 == 1), track1_AR40, track2_AR40); FILLCOLOR_AR40_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR40_lower = FILLRGN((A40 == 0), track1_AR40, track2_AR40); FILLCOLOR_AR40_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR35_upper = FILLRGN((A35 == 1), track1_AR35, track2_AR35); FILLCOLOR_AR35_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR35_lower = FILLRGN((A35 == 0), track1_AR35, track2_AR35); FILLCOLOR_AR35_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR30_upper = FILLRGN((A30 == 1), track1_AR30, track2_AR30); FILLCOLOR_AR30_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR30_lower = FILLRGN((A30 == 0), track1_AR30, track2_AR30); FILLCOLOR_AR30_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR25_upper = FILLRGN((A25 == 1), track1_AR25, track2_AR25); FILLCOLOR_AR25_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR25_lower = FILLRGN((A25 == 0), track1_AR25, track2_AR25); FILLCOLOR_AR25_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR20_upper = FILLRGN((A20 == 1), track1_AR20, track2_AR20); FILLCOLOR_AR20_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR20_lower = FILLRGN((A20 == 0), track1_AR20, track2_AR20); FILLCOLOR_AR20_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR15_upper = FILLRGN((A15 == 1), track1_AR15, track2_AR15); FILLCOLOR_AR15_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR15_lower = FILLRGN((A15 == 0), track1_AR15, track2_AR15); FILLCOLOR_AR15_lower.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR10_upper = FILLRGN((A10 == 1), track1_AR10, track2_AR10); FILLCOLOR_AR10_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR10_lower = FILLRGN((A10 == 0), track1_AR10, track2_AR10); FILLCOLOR_AR10_lower.SetAttrs("extendLR,Brush#70800000");
            // The bottom strip, between band10 (10) and band11 (0), is driven by the shortest,
            // 11-bar flag.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FILLCOLOR_AR5_upper = FILLRGN((A5 == 1), track1_AR5, track2_AR5); FILLCOLOR_AR5_upper.SetAttrs("extendLR,Brush#70008000");
            FormulaData FILLCOLOR_AR5_lower = FILLRGN((A5 == 0), track1_AR5, track2_AR5); FILLCOLOR_AR5_lower.SetAttrs("extendLR,Brush#70800000");
            // Turns off text display for all twenty track lines; Total and TotalA are not passed
            // here.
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

            // Output order is Total and TotalA first, then one group of four per lookback from 110
            // bars down to 11: two tracks, then the fill for flag 1 and the fill for flag 0. The
            // band and flag series are not in the package; they reach the chart only through the
            // tracks and fills built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLCOLOR_AR50_upper, FILLCOLOR_AR50_lower, track1_AR45, track2_AR45, FILLCOLOR_AR45_upper, FILLCOLOR_AR45_lower, track1_AR40, track2_AR40, FILLCOLOR_AR40_upper, FILLCOLOR_AR40_lower, track1_AR35, track2_AR35, FILLCOLOR_AR35_upper, FILLCOLOR_AR35_lower, track1_AR30, track2_AR30, FILLCOLOR_AR30_upper, FILLCOLOR_AR30_lower, track1_AR25, track2_AR25, FILLCOLOR_AR25_upper, FILLCOLOR_AR25_lower, track1_AR20, track2_AR20, FILLCOLOR_AR20_upper, FILLCOLOR_AR20_lower, track1_AR15, track2_AR15, FILLCOLOR_AR15_upper, FILLCOLOR_AR15_lower, track1_AR10, track2_AR10, FILLCOLOR_AR10_upper, FILLCOLOR_AR10_lower, track1_AR5, track2_AR5, FILLCOLOR_AR5_upper, FILLCOLOR_AR5_lower }, "");
        }




        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// No description text is supplied; an empty string is returned.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }


    }
}
