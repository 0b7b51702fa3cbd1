/*
 * Builds a chart study from closing prices: for ten lookbacks from 5 to 50 it takes the percentage
 * gap between two EMAs five bars apart, smooths each gap with its own EMA, and flags bars where
 * the gap is at or above that smoothing. The ten flags are summed into a score from 0 to 100 with
 * a 3-bar moving average, and each flag also colours its own horizontal strip of a fixed 0 to 110
 * scale. Run builds every series in one pass and returns them in a fixed order for drawing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_5_Thru_50()
        {

        }
   

        /// <summary>
        /// Only locals and the inherited DataProvider are used, so each call rebuilds every series
        /// from the provider passed in and nothing carries over between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so CLOSE and the EMA and MA calls below work on
            // the data passed in as DP.
            DataProvider = DP;

            //Input PPO Lookback Periods Here from 5 to 50
            var PPO5 = (EMA(CLOSE, 5) - EMA(CLOSE, 10)) / EMA(CLOSE, 10) * 100d; PPO5.Name = "PPO5";
            // Each gap is (shorter EMA minus longer EMA) over the longer EMA, in percent; for
            // example EMA5 = 102 and EMA10 = 100 give PPO5 = 2. The signal periods run 3, 5, 10,
            // 15 up to 45, so after the first one each is five less than its lookback.
            var M5 = EMA(PPO5, 3); M5.Name = "M5";
            var PPO10 = (EMA(CLOSE, 10) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100d; PPO10.Name = "PPO10";
            var M10 = EMA(PPO10, 5); M10.Name = "M10";
            var PPO15 = (EMA(CLOSE, 15) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * 100d; PPO15.Name = "PPO15";
            var M15 = EMA(PPO15, 10); M15.Name = "M15";
            var PPO20 = (EMA(CLOSE, 20) - EMA(CLOSE, 25)) / EMA(CLOSE, 25) * 100d; PPO20.Name = "PPO20";
            var M20 = EMA(PPO20, 15); M20.Name = "M20";
            var PPO25 = (EMA(CLOSE, 25) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100d; PPO25.Name = "PPO25";
            var M25 = EMA(PPO25, 20); M25.Name = "M25";
            var PPO30 = (EMA(CLOSE, 30) - EMA(CLOSE, 35)) / EMA(CLOSE, 35) * 100d; PPO30.Name = "PPO30";
            var M30 = EMA(PPO30, 25); M30.Name = "M30";
            var PPO35 = (EMA(CLOSE, 35) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100d; PPO35.Name = "PPO35";
            var M35 = EMA(PPO35, 30); M35.Name = "M35";
            var PPO40 = (EMA(CLOSE, 40) - EMA(CLOSE, 45)) / EMA(CLOSE, 45) * 100d; PPO40.Name = "PPO40";
            var M40 = EMA(PPO40, 35); M40.Name = "M40";
            var PPO45 = (EMA(CLOSE, 45) - EMA(CLOSE, 50)) / EMA(CLOSE, 50) * 100d; PPO45.Name = "PPO45";
            var M45 = EMA(PPO45, 40); M45.Name = "M45";
            var PPO50 = (EMA(CLOSE, 50) - EMA(CLOSE, 55)) / EMA(CLOSE, 55) * 100d; PPO50.Name = "PPO50";
            var M50 = EMA(PPO50, 45); M50.Name = "M50";

            //Input the number of bands here
            FormulaData width = 11d; width.Name = "width";
            FormulaData lowest = 0d; lowest.Name = "lowest";
            FormulaData highest = 110d; highest.Name = "highest";
            // With width 11, lowest 0 and highest 110, BandWidth is 10, so band1 is 100, band2 is
            // 90 and so on down to band11 at 0. Each lookback owns the 10-unit strip between two
            // neighbouring bands, and the strips match the 10-point steps of Total. Changing width
            // or highest moves the strips, but Total stays on its 0 to 100 scale and there are
            // still exactly eleven bands.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            //Input the amount of bands tested upwards
            var A5 = IF(PPO5 >= M5, 1d, 0d); A5.Name = "A5";
            var A10 = IF(PPO10 >= M10, 1d, 0d); A10.Name = "A10";
            var A15 = IF(PPO15 >= M15, 1d, 0d); A15.Name = "A15";
            var A20 = IF(PPO20 >= M20, 1d, 0d); A20.Name = "A20";
            var A25 = IF(PPO25 >= M25, 1d, 0d); A25.Name = "A25";
            var A30 = IF(PPO30 >= M30, 1d, 0d); A30.Name = "A30";
            var A35 = IF(PPO35 >= M35, 1d, 0d); A35.Name = "A35";
            var A40 = IF(PPO40 >= M40, 1d, 0d); A40.Name = "A40";
            var A45 = IF(PPO45 >= M45, 1d, 0d); A45.Name = "A45";
            var A50 = IF(PPO50 >= M50, 1d, 0d); A50.Name = "A50";

            //Input numbers of bands below, Total should equal 100
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Plain 3-bar average of the score; scores of 60, 70 and 80 give 70.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The top strip, 90 to 100, belongs to the 50-bar lookback. Both tracks always cover
            // the same two bands, and only their order swaps with A50, so the strip keeps its
            // place whatever the flag.
            var track1_AR50 = IF(A50 == 1d, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1d, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            var FillGreen50 = FILLRGN(A50 == 1d, track1_AR50, track2_AR50); FillGreen50.SetAttrs("Brush#70008000");
            // A50 is only ever 0 or 1, so exactly one of the two fills holds on each bar and the
            // strip takes one of the two brushes. Both fills are given the same pair of tracks.
            var FillRed50 = FILLRGN(A50 == 0d, track1_AR50, track2_AR50); FillRed50.SetAttrs("Brush#70800000");

            // Each later block repeats the same pattern one band lower, with the next shorter
            // lookback, so the 45-bar flag owns 80 to 90.
            var track1_AR45 = IF(A45 == 1d, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1d, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var FillGreen45 = FILLRGN(A45 == 1d, track1_AR45, track2_AR45); FillGreen45.SetAttrs("Brush#70008000");
            var FillRed45 = FILLRGN(A45 == 0d, track1_AR45, track2_AR45); FillRed45.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1d, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1d, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var FillGreen40 = FILLRGN(A40 == 1d, track1_AR40, track2_AR40); FillGreen40.SetAttrs("Brush#70008000");
            var FillRed40 = FILLRGN(A40 == 0d, track1_AR40, track2_AR40); FillRed40.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == 1d, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1d, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var FillGreen35 = FILLRGN(A35 == 1d, track1_AR35, track2_AR35); FillGreen35.SetAttrs("Brush#70008000");
            var FillRed35 = FILLRGN(A35 == 0d, track1_AR35, track2_AR35); FillRed35.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1d, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1d, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var FillGreen30 = FILLRGN(A30 == 1d, track1_AR30, track2_AR30); FillGreen30.SetAttrs("Brush#70008000");
            var FillRed30 = FILLRGN(A30 == 0d, track1_AR30, track2_AR30); FillRed30.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == 1d, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1d, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var FillGreen25 = FILLRGN(A25 == 1d, track1_AR25, track2_AR25); FillGreen25.SetAttrs("Brush#70008000");
            var FillRed25 = FILLRGN(A25 == 0d, track1_AR25, track2_AR25); FillRed25.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == 1d, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1d, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var FillGreen20 = FILLRGN(A20 == 1d, track1_AR20, track2_AR20); FillGreen20.SetAttrs("Brush#70008000");
            var FillRed20 = FILLRGN(A20 == 0d, track1_AR20, track2_AR20); FillRed20.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1d, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1d, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var FillGreen15 = FILLRGN(A15 == 1d, track1_AR15, track2_AR15); FillGreen15.SetAttrs("Brush#70008000");
            var FillRed15 = FILLRGN(A15 == 0d, track1_AR15, track2_AR15); FillRed15.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == 1d, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1d, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var FillGreen10 = FILLRGN(A10 == 1d, track1_AR10, track2_AR10); FillGreen10.SetAttrs("Brush#70008000");
            var FillRed10 = FILLRGN(A10 == 0d, track1_AR10, track2_AR10); FillRed10.SetAttrs("Brush#70800000");

            // The 5-bar lookback takes the bottom strip, from band10 at 10 down to band11 at 0,
            // the last band built above.
            var track1_AR5 = IF(A5 == 1d, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1d, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var FillGreen5 = FILLRGN(A5 == 1d, track1_AR5, track2_AR5); FillGreen5.SetAttrs("Brush#70008000");
            var FillRed5 = FILLRGN(A5 == 0d, track1_AR5, track2_AR5); FillRed5.SetAttrs("Brush#70800000");

            // Text is turned off only for the twenty track series; Total and TotalA keep their
            // default text.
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

            // The score and its average come first, then for each lookback from 50 down to 5 its
            // two tracks followed by its two fills. A new lookback needs its tracks and fills
            // added here as well as being built above.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillGreen50, FillRed50, track1_AR45, track2_AR45, FillGreen45, FillRed45, track1_AR40, track2_AR40, FillGreen40, FillRed40, track1_AR35, track2_AR35, FillGreen35, FillRed35, track1_AR30, track2_AR30, FillGreen30, FillRed30, track1_AR25, track2_AR25, FillGreen25, FillRed25, track1_AR20, track2_AR20, FillGreen20, FillRed20, track1_AR15, track2_AR15, FillGreen15, FillRed15, track1_AR10, track2_AR10, FillGreen10, FillRed10, track1_AR5, track2_AR5, FillGreen5, FillRed5 }, "");
        }

        /// <summary>
        /// The display name is "Bands", and the description is an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return @""; } }

    }
}
