using System.Drawing;


using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator is listed under the LANDERA category in the formula picker.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_6_Thru_60()
        {
        }

        /// <summary>
        /// This builds every series from the current DataProvider. Only the series in the returned
        /// array are drawn, and the order of that array sets which series are plotted and filled
        /// first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must be set before the first EMA call, because CLOSE and the EMA helpers read
            // from the provider.
            DataProvider = DP;

            // Calculate PPO values for different periods
            FormulaData ppo5 = (EMA(CLOSE, 3.0D) - EMA(CLOSE, 6.0D)) / EMA(CLOSE, 6.0D) * 100.0D;
            // The number in the name is not an EMA length. PPO5 uses a fast EMA of 3 and a slow
            // EMA of 6, and each later name adds 5 while the pair moves up by 6.
            ppo5.Name = "PPO5";
            // Each signal line is an EMA of the PPO over the same length as the PPO's slow EMA,
            // here 6. The same pattern holds down to PPO50 (3/6 up to 54/60, signal 60), so longer
            // lengths react later.
            FormulaData m5 = EMA(ppo5, 6.0D);
            m5.Name = "M5";

            FormulaData ppo10 = (EMA(CLOSE, 6.0D) - EMA(CLOSE, 12.0D)) / EMA(CLOSE, 12.0D) * 100.0D;
            ppo10.Name = "PPO10";
            FormulaData m10 = EMA(ppo10, 12.0D);
            m10.Name = "M10";

            FormulaData ppo15 = (EMA(CLOSE, 12.0D) - EMA(CLOSE, 18.0D)) / EMA(CLOSE, 18.0D) * 100.0D;
            ppo15.Name = "PPO15";
            FormulaData m15 = EMA(ppo15, 18.0D);
            m15.Name = "M15";

            FormulaData ppo20 = (EMA(CLOSE, 18.0D) - EMA(CLOSE, 24.0D)) / EMA(CLOSE, 24.0D) * 100.0D;
            ppo20.Name = "PPO20";
            FormulaData m20 = EMA(ppo20, 24.0D);
            m20.Name = "M20";

            FormulaData ppo25 = (EMA(CLOSE, 24.0D) - EMA(CLOSE, 30.0D)) / EMA(CLOSE, 30.0D) * 100.0D;
            ppo25.Name = "PPO25";
            FormulaData m25 = EMA(ppo25, 30.0D);
            m25.Name = "M25";

            FormulaData ppo30 = (EMA(CLOSE, 30.0D) - EMA(CLOSE, 36.0D)) / EMA(CLOSE, 36.0D) * 100.0D;
            ppo30.Name = "PPO30";
            FormulaData m30 = EMA(ppo30, 36.0D);
            m30.Name = "M30";

            FormulaData ppo35 = (EMA(CLOSE, 36.0D) - EMA(CLOSE, 42.0D)) / EMA(CLOSE, 42.0D) * 100.0D;
            ppo35.Name = "PPO35";
            FormulaData m35 = EMA(ppo35, 42.0D);
            m35.Name = "M35";

            FormulaData ppo40 = (EMA(CLOSE, 42.0D) - EMA(CLOSE, 48.0D)) / EMA(CLOSE, 48.0D) * 100.0D;
            ppo40.Name = "PPO40";
            FormulaData m40 = EMA(ppo40, 48.0D);
            m40.Name = "M40";

            FormulaData ppo45 = (EMA(CLOSE, 48.0D) - EMA(CLOSE, 54.0D)) / EMA(CLOSE, 54.0D) * 100.0D;
            ppo45.Name = "PPO45";
            FormulaData m45 = EMA(ppo45, 54.0D);
            m45.Name = "M45";

            FormulaData ppo50 = (EMA(CLOSE, 54.0D) - EMA(CLOSE, 60.0D)) / EMA(CLOSE, 60.0D) * 100.0D;
            ppo50.Name = "PPO50";
            FormulaData m50 = EMA(ppo50, 60.0D);
            m50.Name = "M50";

            // Define constants
            FormulaData width = 11.0D;
            width.Name = "width";

            // Lowest and highest are series constants, not inputs, so the band layout is fixed for
            // every chart.
            FormulaData lowest = 0.0D;
            lowest.Name = "lowest";

            FormulaData highest = 110.0D;
            highest.Name = "highest";

            // With highest 110 and width 11 this gives 10, so band1..band11 step down 100, 90,
            // ..., 10, 0 and split the 0–100 range into ten strips of 10 points, one per length.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Define bands
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            // The band lines are built only to position the tracks. They do not appear in the
            // returned package, so these attributes have no visible effect on their own.
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Signals for each timeframe
            FormulaData a5 = IF(ppo5 >= m5, 1.0D, 0.0D);
            // The test uses >=, so a bar where the PPO equals its own average counts as rising and
            // adds 10 to the total.
            a5.Name = "A5";

            FormulaData a10 = IF(ppo10 >= m10, 1.0D, 0.0D);
            a10.Name = "A10";

            FormulaData a15 = IF(ppo15 >= m15, 1.0D, 0.0D);
            a15.Name = "A15";

            FormulaData a20 = IF(ppo20 >= m20, 1.0D, 0.0D);
            a20.Name = "A20";

            FormulaData a25 = IF(ppo25 >= m25, 1.0D, 0.0D);
            a25.Name = "A25";

            FormulaData a30 = IF(ppo30 >= m30, 1.0D, 0.0D);
            a30.Name = "A30";

            FormulaData a35 = IF(ppo35 >= m35, 1.0D, 0.0D);
            a35.Name = "A35";

            FormulaData a40 = IF(ppo40 >= m40, 1.0D, 0.0D);
            a40.Name = "A40";

            FormulaData a45 = IF(ppo45 >= m45, 1.0D, 0.0D);
            a45.Name = "A45";

            FormulaData a50 = IF(ppo50 >= m50, 1.0D, 0.0D);
            a50.Name = "A50";

            // Calculate Total
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10.0D;
            // Ten flags of 0 or 1 each weigh 10 points, so Total only takes the values 0, 10, ...,
            // 100. For example, seven rising lengths give 70.
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");

            // Calculate TotalA
            FormulaData totalA = MA(total, 3.0D);
            // A 3-bar simple average of Total lags it and smooths the 10-point steps. With totals
            // of 60, 70 and 80 it reads 70.
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // Oracle's plotting logic for bands and regions  
            FormulaData track1_AR50 = IF(a50 == 1.0D, band1, band2);
            // The PPO50 signal owns the top strip (band1 = 100 down to band2 = 90), and each
            // shorter length sits one strip lower, so PPO5 ends in the bottom strip from 10 to 0.
            // Moving a band or changing width shifts every strip below it.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(a50 == 1.0D, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two tracks trade places when A50 flips, so the fill spans the same strip either
            // way. The condition only picks which of the two fills is drawn, green when rising and
            // red when falling.
            FormulaData fill1_AR50 = FILLRGN(a50 == 1.0D, track1_AR50, track2_AR50);
            fill1_AR50.SetAttrs("Brush#70008000");

            // This is the exact complement of the fill above because A50 is only ever 0 or 1, so
            // each bar in the strip gets exactly one colour.
            FormulaData fill2_AR50 = FILLRGN(a50 == 0.0D, track1_AR50, track2_AR50);
            fill2_AR50.SetAttrs("Brush#70800000");

            FormulaData track1_AR45 = IF(a45 == 1.0D, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(a45 == 1.0D, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR45 = FILLRGN(a45 == 1.0D, track1_AR45, track2_AR45);
            fill1_AR45.SetAttrs("Brush#70008000");

            FormulaData fill2_AR45 = FILLRGN(a45 == 0.0D, track1_AR45, track2_AR45);
            fill2_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(a40 == 1.0D, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(a40 == 1.0D, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR40 = FILLRGN(a40 == 1.0D, track1_AR40, track2_AR40);
            fill1_AR40.SetAttrs("Brush#70008000");

            FormulaData fill2_AR40 = FILLRGN(a40 == 0.0D, track1_AR40, track2_AR40);
            fill2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(a35 == 1.0D, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(a35 == 1.0D, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR35 = FILLRGN(a35 == 1.0D, track1_AR35, track2_AR35);
            fill1_AR35.SetAttrs("Brush#70008000");

            FormulaData fill2_AR35 = FILLRGN(a35 == 0.0D, track1_AR35, track2_AR35);
            fill2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(a30 == 1.0D, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(a30 == 1.0D, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR30 = FILLRGN(a30 == 1.0D, track1_AR30, track2_AR30);
            fill1_AR30.SetAttrs("Brush#70008000");

            FormulaData fill2_AR30 = FILLRGN(a30 == 0.0D, track1_AR30, track2_AR30);
            fill2_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(a25 == 1.0D, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(a25 == 1.0D, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR25 = FILLRGN(a25 == 1.0D, track1_AR25, track2_AR25);
            fill1_AR25.SetAttrs("Brush#70008000");

            FormulaData fill2_AR25 = FILLRGN(a25 == 0.0D, track1_AR25, track2_AR25);
            fill2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(a20 == 1.0D, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(a20 == 1.0D, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR20 = FILLRGN(a20 == 1.0D, track1_AR20, track2_AR20);
            fill1_AR20.SetAttrs("Brush#70008000");

            FormulaData fill2_AR20 = FILLRGN(a20 == 0.0D, track1_AR20, track2_AR20);
            fill2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(a15 == 1.0D, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(a15 == 1.0D, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR15 = FILLRGN(a15 == 1.0D, track1_AR15, track2_AR15);
            fill1_AR15.SetAttrs("Brush#70008000");

            FormulaData fill2_AR15 = FILLRGN(a15 == 0.0D, track1_AR15, track2_AR15);
            fill2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(a10 == 1.0D, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(a10 == 1.0D, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR10 = FILLRGN(a10 == 1.0D, track1_AR10, track2_AR10);
            fill1_AR10.SetAttrs("Brush#70008000");

            FormulaData fill2_AR10 = FILLRGN(a10 == 0.0D, track1_AR10, track2_AR10);
            fill2_AR10.SetAttrs("Brush#70800000");

            // The bottom strip, from 10 to 0, belongs to the shortest length, PPO5.
            FormulaData track1_AR5 = IF(a5 == 1.0D, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(a5 == 1.0D, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData fill1_AR5 = FILLRGN(a5 == 1.0D, track1_AR5, track2_AR5);
            fill1_AR5.SetAttrs("Brush#70008000");

            FormulaData fill2_AR5 = FILLRGN(a5 == 0.0D, track1_AR5, track2_AR5);
            fill2_AR5.SetAttrs("Brush#70800000");

            // This hides the value labels for the tracks. Without it, twenty track values would
            // crowd the chart text next to Total and TotalA.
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

            return new FormulaPackage(new FormulaData[]
            {
                total, totalA, track1_AR50, track2_AR50, fill1_AR50, fill2_AR50,
                track1_AR45, track2_AR45, fill1_AR45, fill2_AR45, track1_AR40, track2_AR40,
                fill1_AR40, fill2_AR40, track1_AR35, track2_AR35, fill1_AR35, fill2_AR35,
                track1_AR30, track2_AR30, fill1_AR30, fill2_AR30, track1_AR25, track2_AR25,
                fill1_AR25, fill2_AR25, track1_AR20, track2_AR20, fill1_AR20, fill2_AR20,
                track1_AR15, track2_AR15, fill1_AR15, fill2_AR15, track1_AR10, track2_AR10,
                fill1_AR10, fill2_AR10, track1_AR5, track2_AR5, fill1_AR5, fill2_AR5
            }, "");
        }

        public override string LongName
        {
            // This is the name the chart shows for the indicator.
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
