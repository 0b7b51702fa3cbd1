/*
 * Computes ten percentage price oscillators from pairs of exponential moving averages of the close
 * and turns each into a 1/0 flag that is 1 when the oscillator is zero or above. The flags are
 * charted two ways. Total is the flag count times 10 and TotalA is its 3-bar average. The range 0
 * to 110 is also cut into levels ten apart, and each flag gets its own strip between two
 * neighbouring levels, filled with one brush when it is 1 and another when it is 0. Run assigns
 * the data provider first and builds every other series after it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PPO_v1_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_7_Thru_70()
        {
        }

        /// <summary>
        /// Returns the gap between the fast and slow EMA of the close as a percentage of the slow
        /// EMA, so it is positive exactly when the fast average is above the slow one. For example,
        /// a fast EMA of 102 and a slow EMA of 100 give (102 - 100) / 100 * 100 = 2. The slow EMA
        /// is built twice, once for the difference and once for the divisor.
        /// </summary>
        private FormulaData Ppo(double fastPeriod, double slowPeriod)
        {
            return (EMA(CLOSE, fastPeriod) - EMA(CLOSE, slowPeriod)) / EMA(CLOSE, slowPeriod) * (FormulaData)100d;
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so CLOSE and the EMAs below all work from the
            // provider passed in.
            DataProvider = DP;

            // Each slow period is reused as the fast period of the next pair: 3/7, 7/14, 14/21 and
            // so on up to 63/70. Every pair after the first is seven bars apart, but the first is
            // only four. The number in each name grows by 5 while the periods grow by 7, so the
            // names are labels only and not periods.
            FormulaData PPO5 = Ppo(3d, 7d);
            PPO5.Name = "PPO5";
            FormulaData PPO10 = Ppo(7d, 14d);
            PPO10.Name = "PPO10";
            FormulaData PPO15 = Ppo(14d, 21d);
            PPO15.Name = "PPO15";
            FormulaData PPO20 = Ppo(21d, 28d);
            PPO20.Name = "PPO20";
            FormulaData PPO25 = Ppo(28d, 35d);
            PPO25.Name = "PPO25";
            FormulaData PPO30 = Ppo(35d, 42d);
            PPO30.Name = "PPO30";
            FormulaData PPO35 = Ppo(42d, 49d);
            PPO35.Name = "PPO35";
            FormulaData PPO40 = Ppo(49d, 56d);
            PPO40.Name = "PPO40";
            FormulaData PPO45 = Ppo(56d, 63d);
            PPO45.Name = "PPO45";
            FormulaData PPO50 = Ppo(63d, 70d);
            PPO50.Name = "PPO50";

            // These three constants set the vertical scale of the band grid: BandWidth = (110 - 0)
            // / 11 = 10.
            FormulaData Width = (FormulaData)11d;
            Width.Name = "width";
            FormulaData LowestDataValue = (FormulaData)0d;
            LowestDataValue.Name = "lowest";
            FormulaData HighestDataValue = (FormulaData)110d;
            HighestDataValue.Name = "highest";
            FormulaData BandWidth = (HighestDataValue - LowestDataValue) / Width;
            BandWidth.Name = "BandWidth";

            // Each level is one BandWidth below the one before it, giving T1 = 100, T2 = 90, down
            // to T11 = 0. The eleven levels bound ten strips, one for each flag.
            FormulaData T1 = HighestDataValue - BandWidth;
            T1.Name = "band1";
            T1.SetAttrs("Width2,ColorBlack");
            FormulaData T2 = T1 - BandWidth;
            T2.Name = "band2";
            T2.SetAttrs("Width2,ColorBlack");
            FormulaData T3 = T2 - BandWidth;
            T3.Name = "band3";
            T3.SetAttrs("Width2,ColorBlack");
            FormulaData T4 = T3 - BandWidth;
            T4.Name = "band4";
            T4.SetAttrs("Width2,ColorBlack");
            FormulaData T5 = T4 - BandWidth;
            T5.Name = "band5";
            T5.SetAttrs("Width2,ColorBlack");
            FormulaData T6 = T5 - BandWidth;
            T6.Name = "band6";
            T6.SetAttrs("Width2,ColorBlack");
            FormulaData T7 = T6 - BandWidth;
            T7.Name = "band7";
            T7.SetAttrs("Width2,ColorBlack");
            FormulaData T8 = T7 - BandWidth;
            T8.Name = "band8";
            T8.SetAttrs("Width2,ColorBlack");
            FormulaData T9 = T8 - BandWidth;
            T9.Name = "band9";
            T9.SetAttrs("Width2,ColorBlack");
            FormulaData T10 = T9 - BandWidth;
            T10.Name = "band10";
            T10.SetAttrs("Width2,ColorBlack");
            FormulaData T11 = T10 - BandWidth;
            T11.Name = "band11";
            T11.SetAttrs("Width2,ColorBlack");

            // The comparison uses >= so an oscillator of exactly zero counts as 1, not 0. Each
            // flag is therefore always either 1 or 0, which the equality tests in the strip code
            // below depend on.
            FormulaData AR5 = IF(PPO5 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR5.Name = "A5";
            FormulaData AR10 = IF(PPO10 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR10.Name = "A10";
            FormulaData AR15 = IF(PPO15 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR15.Name = "A15";
            FormulaData AR20 = IF(PPO20 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR20.Name = "A20";
            FormulaData AR25 = IF(PPO25 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR25.Name = "A25";
            FormulaData AR30 = IF(PPO30 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR30.Name = "A30";
            FormulaData AR35 = IF(PPO35 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR35.Name = "A35";
            FormulaData AR40 = IF(PPO40 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR40.Name = "A40";
            FormulaData AR45 = IF(PPO45 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR45.Name = "A45";
            FormulaData AR50 = IF(PPO50 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            AR50.Name = "A50";

            // Adds the ten flags and scales by 10, so Total runs from 0 to 100 in steps of 10 and
            // matches the band levels. For example, seven oscillators at or above zero give 7 * 10
            // = 70.
            FormulaData Total = (AR5 + AR10 + AR15 + AR20 + AR25 + AR30 + AR35 + AR40 + AR45 + AR50) * (FormulaData)10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with a 3-bar simple average. For example, Totals of 70, 80 and 90 give
            // 80, so TotalA can fall between the 10-point steps.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The slowest pair gets the top strip, between T1 (100) and T2 (90). When AR50 is 1,
            // track1 is the upper edge and track2 the lower. When it is 0 the two are swapped, so
            // the same strip is covered either way and only which series holds which edge changes.
            FormulaData track1_AR50 = IF(AR50 == (FormulaData)1d, T1, T2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(AR50 == (FormulaData)1d, T2, T1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use opposite conditions on the same flag, so on each bar exactly one
            // of them covers the strip. That shows the flag as one of two colours. If either
            // condition were changed, a bar could end up unfilled or filled twice.
            FormulaData fillUp_AR50 = FILLRGN(AR50 == (FormulaData)1d, track1_AR50, track2_AR50);
            fillUp_AR50.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR50 = FILLRGN(AR50 == (FormulaData)0d, track1_AR50, track2_AR50);
            fillDown_AR50.SetAttrs("Brush#70800000");

            // Same pattern one strip lower: AR45 occupies 90 to 80. Each following block steps
            // down ten more, so AR(5k) sits between T(11-k) and T(12-k).
            FormulaData track1_AR45 = IF(AR45 == (FormulaData)1d, T2, T3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(AR45 == (FormulaData)1d, T3, T2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR45 = FILLRGN(AR45 == (FormulaData)1d, track1_AR45, track2_AR45);
            fillUp_AR45.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR45 = FILLRGN(AR45 == (FormulaData)0d, track1_AR45, track2_AR45);
            fillDown_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(AR40 == (FormulaData)1d, T3, T4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(AR40 == (FormulaData)1d, T4, T3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR40 = FILLRGN(AR40 == (FormulaData)1d, track1_AR40, track2_AR40);
            fillUp_AR40.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR40 = FILLRGN(AR40 == (FormulaData)0d, track1_AR40, track2_AR40);
            fillDown_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(AR35 == (FormulaData)1d, T4, T5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(AR35 == (FormulaData)1d, T5, T4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR35 = FILLRGN(AR35 == (FormulaData)1d, track1_AR35, track2_AR35);
            fillUp_AR35.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR35 = FILLRGN(AR35 == (FormulaData)0d, track1_AR35, track2_AR35);
            fillDown_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(AR30 == (FormulaData)1d, T5, T6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(AR30 == (FormulaData)1d, T6, T5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR30 = FILLRGN(AR30 == (FormulaData)1d, track1_AR30, track2_AR30);
            fillUp_AR30.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR30 = FILLRGN(AR30 == (FormulaData)0d, track1_AR30, track2_AR30);
            fillDown_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(AR25 == (FormulaData)1d, T6, T7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(AR25 == (FormulaData)1d, T7, T6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR25 = FILLRGN(AR25 == (FormulaData)1d, track1_AR25, track2_AR25);
            fillUp_AR25.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR25 = FILLRGN(AR25 == (FormulaData)0d, track1_AR25, track2_AR25);
            fillDown_AR25.SetAttrs("Brush#70800000");

            // AR20 occupies the strip from 40 to 30.
            FormulaData track1_AR20 = IF(AR20 == (FormulaData)1d, T7, T8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(AR20 == (FormulaData)1d, T8, T7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR20 = FILLRGN(AR20 == (FormulaData)1d, track1_AR20, track2_AR20);
            fillUp_AR20.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR20 = FILLRGN(AR20 == (FormulaData)0d, track1_AR20, track2_AR20);
            fillDown_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(AR15 == (FormulaData)1d, T8, T9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(AR15 == (FormulaData)1d, T9, T8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR15 = FILLRGN(AR15 == (FormulaData)1d, track1_AR15, track2_AR15);
            fillUp_AR15.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR15 = FILLRGN(AR15 == (FormulaData)0d, track1_AR15, track2_AR15);
            fillDown_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(AR10 == (FormulaData)1d, T9, T10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(AR10 == (FormulaData)1d, T10, T9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR10 = FILLRGN(AR10 == (FormulaData)1d, track1_AR10, track2_AR10);
            fillUp_AR10.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR10 = FILLRGN(AR10 == (FormulaData)0d, track1_AR10, track2_AR10);
            fillDown_AR10.SetAttrs("Brush#70800000");

            // The fastest pair, 3/7, gets the bottom strip, between T10 (10) and T11 (0), so
            // reading upward the strips go from the shortest periods to the longest.
            FormulaData track1_AR5 = IF(AR5 == (FormulaData)1d, T10, T11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(AR5 == (FormulaData)1d, T11, T10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR5 = FILLRGN(AR5 == (FormulaData)1d, track1_AR5, track2_AR5);
            fillUp_AR5.SetAttrs("Brush#70008000");
            FormulaData fillDown_AR5 = FILLRGN(AR5 == (FormulaData)0d, track1_AR5, track2_AR5);
            fillDown_AR5.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series. Total and TotalA, and the
            // fill series, are not touched here.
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

            // Only Total, TotalA and the four series of each strip are returned, strips ordered
            // from AR50 down to AR5. The oscillators, flags, levels and BandWidth are not in the
            // package, so they serve only as inputs to what is drawn. To chart a new series, it
            // must be added to this array.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA,
                track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50,
                track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45,
                track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40,
                track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35,
                track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30,
                track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25,
                track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20,
                track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15,
                track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10,
                track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5
            }, "");
        }

        /// <summary>
        /// The display name reported for this formula.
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
