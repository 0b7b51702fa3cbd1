/*
 * Builds a chart indicator from closing prices. Ten percentage oscillators are computed, each
 * being the gap between a shorter and a longer EMA of CLOSE divided by the longer EMA. Each
 * oscillator is reduced to a 1/0 flag per bar that says whether it is non-negative. The flags are
 * summed into a 0–100 score with a 3-bar moving average, and each flag also colours its own
 * horizontal strip between fixed band levels running from 100 down to 0. Run does all the work in
 * one pass, and the returned package holds only the score lines and the strip series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// 5'lük 50'ye Kadar Osilatör + Bantlar (v1.4)
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_4_Thru_40 : FormulaBase
    {
        #region Set Properties
        /// <summary>
        /// Called by the host with a data provider. It builds every series as a whole-column
        /// FormulaData expression rather than looping over bars, then returns the chosen series
        /// packaged for plotting.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base class before anything else, because every series below is derived
            // from CLOSE through the base-class helpers.
            DataProvider = DP;

            // Percentage gap between EMA(2) and EMA(4) of the close, positive when the faster
            // average is above the slower one. For example, averages of 102 and 100 give (102 -
            // 100) / 100 * 100 = 2.
            FormulaData ppo5 = (EMA(CLOSE, 2) - EMA(CLOSE, 4)) / EMA(CLOSE, 4) * 100;
            ppo5.Name = "PPO5";
            // Each later oscillator shifts both periods by four: ppo10 uses 4/8, then 8/12, and so
            // on up to 36/40 for ppo50. Neighbouring oscillators therefore share one EMA period.
            FormulaData ppo10 = (EMA(CLOSE, 4) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100;
            ppo10.Name = "PPO10";
            FormulaData ppo15 = (EMA(CLOSE, 8) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
            ppo15.Name = "PPO15";
            FormulaData ppo20 = (EMA(CLOSE, 12) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100;
            ppo20.Name = "PPO20";
            FormulaData ppo25 = (EMA(CLOSE, 16) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * 100;
            ppo25.Name = "PPO25";
            FormulaData ppo30 = (EMA(CLOSE, 20) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
            ppo30.Name = "PPO30";
            FormulaData ppo35 = (EMA(CLOSE, 24) - EMA(CLOSE, 28)) / EMA(CLOSE, 28) * 100;
            ppo35.Name = "PPO35";
            FormulaData ppo40 = (EMA(CLOSE, 28) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100;
            ppo40.Name = "PPO40";
            FormulaData ppo45 = (EMA(CLOSE, 32) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * 100;
            ppo45.Name = "PPO45";
            FormulaData ppo50 = (EMA(CLOSE, 36) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100;
            ppo50.Name = "PPO50";

            // Fixed band geometry splits the range 0 to 110 into 11 equal steps. These constants
            // become series, so every bar gets the same band levels.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one above it: band1 = 100, band2 = 90, and so
            // on down to band11 = 0. Changing width, lowest or highest moves all eleven levels
            // together, and each of the ten strips below uses one adjacent pair of these levels.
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

            // The flag is 1 when the oscillator is zero or above and 0 when it is negative, so an
            // exact zero counts the same as a positive value.
            FormulaData A5 = IF(ppo5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(ppo10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(ppo15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(ppo20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(ppo25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(ppo30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(ppo35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(ppo40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(ppo45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(ppo50 >= 0, 1, 0);
            A50.Name = "A50";

            // Counts the non-negative oscillators and scales by 10, so Total runs from 0 to 100 in
            // steps of 10; seven flags at 1 give 70. This matches the band scale, so the score
            // line can be read against the strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of Total, drawn in red beside the black Total line to
            // smooth its 10-point jumps.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The ppo50 strip uses the top pair, band1 and band2 (100 to 90). When A50 is 1,
            // track1 is the upper band and track2 the lower; when A50 is 0 they trade places. The
            // pair always spans the same strip, and only its order follows the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, using the first brush.
            // AR50minus fills the same strip with the second brush on bars where A50 is 0. The two
            // conditions cannot both hold, so no bar gets both fills.
            FormulaData AR50plus = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50plus.SetAttrs("Brush#70008000");
            FormulaData AR50minus = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50minus.SetAttrs("Brush#70800000");


            // Same pattern one strip lower: ppo45 owns band2 to band3 (90 to 80). Each shorter
            // oscillator below moves down one band, ending with ppo5.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45plus = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45plus.SetAttrs("Brush#70008000");
            FormulaData AR45minus = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40plus = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40plus.SetAttrs("Brush#70008000");
            FormulaData AR40minus = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35plus = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35plus.SetAttrs("Brush#70008000");
            FormulaData AR35minus = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30plus = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30plus.SetAttrs("Brush#70008000");
            FormulaData AR30minus = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25plus = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25plus.SetAttrs("Brush#70008000");
            FormulaData AR25minus = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20plus = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20plus.SetAttrs("Brush#70008000");
            FormulaData AR20minus = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15plus = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15plus.SetAttrs("Brush#70008000");
            FormulaData AR15minus = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15minus.SetAttrs("Brush#70800000");


            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10plus = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10plus.SetAttrs("Brush#70008000");
            FormulaData AR10minus = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10minus.SetAttrs("Brush#70800000");


            // The shortest oscillator takes the bottom strip, band10 to band11 (10 to 0). The
            // strips therefore read top to bottom from the slowest EMA pair to the fastest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5plus = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5plus.SetAttrs("Brush#70008000");
            FormulaData AR5minus = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5minus.SetAttrs("Brush#70800000");

            // Hides the value text of the twenty track series. They still draw as black lines and
            // bound the fills, but their numbers would only repeat the fixed band levels.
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

            // Output
            FormulaPackage myFP = new FormulaPackage(
                    new FormulaData [] 
                    {
                        Total, TotalA, track1_AR50, track2_AR50, AR50plus, AR50minus, 
                        track1_AR45, track2_AR45, AR45plus, AR45minus, 
                        track1_AR40, track2_AR40, AR40plus, AR40minus, 
                        track1_AR35, track2_AR35, AR35plus, AR35minus, 
                        track1_AR30, track2_AR30, AR30plus, AR30minus, 
                        track1_AR25, track2_AR25, AR25plus, AR25minus, 
                        track1_AR20, track2_AR20, AR20plus, AR20minus, 
                        track1_AR15, track2_AR15, AR15plus, AR15minus, 
                        track1_AR10, track2_AR10, AR10plus, AR10minus, 
                        track1_AR5,  track2_AR5,  AR5plus,  AR5minus
                }, "");

            // The package lists Total and TotalA first, then each strip's two tracks and two fills
            // from the top strip down. The oscillators, flags and bands are not in it and serve
            // only as inputs to these series.
            return myFP;
        }
        #endregion

        /// <summary>
        /// Display name supplied to the host, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // Left empty, so no description text is supplied to the host.
            get { return ""; }
        }
    }
}
