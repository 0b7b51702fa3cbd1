/*
 * Draws a multi-period momentum ribbon: each of ten look-back lengths from 5 to 50 bars is reduced
 * to a yes/no flag, and each flag is painted as one fixed horizontal strip. Run builds everything
 * as whole series in one pass. First it derives bar-to-bar up and down moves from the close, then
 * sums them over each length to form an oscillator between -100 and 100. It then thresholds each
 * oscillator at zero, counts the flags into a 0–100 score with its 3-bar average, and lays the
 * strips on an 11-step grid whose spacing matches the score's step of 10.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_5_Thru_50()
        {
        }

        /// <summary>
        /// Returns the two score lines first, then four series per look-back length from 50 down to
        /// 5; every series is computed from the provider passed in here.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so that the close series C and the functions below
            // have the provider to read from.
            DataProvider = DP;

            // Up move per bar: the rise in close since the previous bar, otherwise 0. With closes
            // 10, 12, 11 this gives 2 on the second bar and 0 on the third; an unchanged close
            // gives 0 here and in dec.
            FormulaData inc = IF((C > REF(C, 1)), (C - REF(C, 1)), 0);
            inc.Name = "inc";
            // Down move per bar, the mirror of inc. At each bar at most one of inc and dec is
            // non-zero, so their sum over a window is the total absolute change in close.
            FormulaData dec = IF((REF(C, 1) > C), (REF(C, 1) - C), 0);
            dec.Name = "dec";
            // Every length from 5 to 50 reuses the same inc and dec series; only the SUM window
            // changes between the blocks below.
            FormulaData sumInc5 = SUM(inc, 5);
            sumInc5.Name = "sumInc5";
            FormulaData sumDec5 = SUM(dec, 5);
            sumDec5.Name = "sumDec5";
            // Net up move as a percentage of total movement, so it stays between -100 and 100. For
            // example, sumInc5 = 6 and sumDec5 = 2 give (6-2)/(6+2)*100 = 50. A window with no
            // change in close would divide by zero, so it yields 0 instead.
            FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, ((sumInc5 - sumDec5) / (sumInc5 + sumDec5)) * 100);
            B5.Name = "B5";

            // Same calculation over 10 bars; the blocks for 15 to 50 differ only in the window
            // length, so a change to the formula has to be made in all ten blocks.
            FormulaData sumInc10 = SUM(inc, 10);
            sumInc10.Name = "sumInc10";
            FormulaData sumDec10 = SUM(dec, 10);
            sumDec10.Name = "sumDec10";
            FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, ((sumInc10 - sumDec10) / (sumInc10 + sumDec10)) * 100);
            B10.Name = "B10";

            FormulaData sumInc15 = SUM(inc, 15);
            sumInc15.Name = "sumInc15";
            FormulaData sumDec15 = SUM(dec, 15);
            sumDec15.Name = "sumDec15";
            FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, ((sumInc15 - sumDec15) / (sumInc15 + sumDec15)) * 100);
            B15.Name = "B15";

            FormulaData sumInc20 = SUM(inc, 20);
            sumInc20.Name = "sumInc20";
            FormulaData sumDec20 = SUM(dec, 20);
            sumDec20.Name = "sumDec20";
            FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, ((sumInc20 - sumDec20) / (sumInc20 + sumDec20)) * 100);
            B20.Name = "B20";

            FormulaData sumInc25 = SUM(inc, 25);
            sumInc25.Name = "sumInc25";
            FormulaData sumDec25 = SUM(dec, 25);
            sumDec25.Name = "sumDec25";
            FormulaData B25 = IF((sumInc25 + sumDec25) == 0, 0, ((sumInc25 - sumDec25) / (sumInc25 + sumDec25)) * 100);
            B25.Name = "B25";

            FormulaData sumInc30 = SUM(inc, 30);
            sumInc30.Name = "sumInc30";
            FormulaData sumDec30 = SUM(dec, 30);
            sumDec30.Name = "sumDec30";
            FormulaData B30 = IF((sumInc30 + sumDec30) == 0, 0, ((sumInc30 - sumDec30) / (sumInc30 + sumDec30)) * 100);
            B30.Name = "B30";

            FormulaData sumInc35 = SUM(inc, 35);
            sumInc35.Name = "sumInc35";
            FormulaData sumDec35 = SUM(dec, 35);
            sumDec35.Name = "sumDec35";
            FormulaData B35 = IF((sumInc35 + sumDec35) == 0, 0, ((sumInc35 - sumDec35) / (sumInc35 + sumDec35)) * 100);
            B35.Name = "B35";

            FormulaData sumInc40 = SUM(inc, 40);
            sumInc40.Name = "sumInc40";
            FormulaData sumDec40 = SUM(dec, 40);
            sumDec40.Name = "sumDec40";
            FormulaData B40 = IF((sumInc40 + sumDec40) == 0, 0, ((sumInc40 - sumDec40) / (sumInc40 + sumDec40)) * 100);
            B40.Name = "B40";

            FormulaData sumInc45 = SUM(inc, 45);
            sumInc45.Name = "sumInc45";
            FormulaData sumDec45 = SUM(dec, 45);
            sumDec45.Name = "sumDec45";
            FormulaData B45 = IF((sumInc45 + sumDec45) == 0, 0, ((sumInc45 - sumDec45) / (sumInc45 + sumDec45)) * 100);
            B45.Name = "B45";

            FormulaData sumInc50 = SUM(inc, 50);
            sumInc50.Name = "sumInc50";
            FormulaData sumDec50 = SUM(dec, 50);
            sumDec50.Name = "sumDec50";
            FormulaData B50 = IF((sumInc50 + sumDec50) == 0, 0, ((sumInc50 - sumDec50) / (sumInc50 + sumDec50)) * 100);
            B50.Name = "B50";

            // Flags each oscillator as 1 when it is zero or above and 0 when it is below. Because
            // of the zero guard above, a window with no price change counts as 1.
            FormulaData A5 = IF((B5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((B10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((B15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((B20 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((B25 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((B30 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((B35 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((B40 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((B45 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((B50 >= 0), 1, 0);
            A50.Name = "A50";

            // Fixed scale for the strip grid. The grid does not depend on price or on the
            // oscillators; it is the same on every bar.
            FormulaData Highest = 110;
            Highest.Name = "Highest";
            FormulaData Lowest = 0;
            Lowest.Name = "Lowest";
            FormulaData Width = 11;
            Width.Name = "Width";

            // (110 - 0) / 11 = 10. This spacing is also the step of Total, so the strips and the
            // score line share one vertical scale.
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth from Highest: band1 = 100, band2 = 90, and so on
            // to band11 = 110 - 11*10 = 0. Changing Highest, Lowest or Width moves every strip,
            // and the score line no longer meets the grid at the same levels.
            FormulaData band1 = Highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Count of non-negative oscillators times 10, so it runs from 0 to 100 in steps of 10.
            // For example, seven flags at 1 give 70, which falls on band4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");

            // 3-bar simple average of Total; scores of 70, 80 and 90 give 80. It can fall between
            // grid lines, for example 70, 70, 80 gives about 73.3.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The 50-bar flag owns the top strip, between band1 (100) and band2 (90). Each shorter
            // length takes the next strip down, ending with the 5-bar flag between band10 and
            // band11 (10 to 0). The two track series trade places with the flag: when A50 is 1,
            // track1 is the upper edge, and when it is 0, track1 is the lower edge. Either way the
            // pair spans the same strip.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the strip only on bars where the flag is 1. AR50R below fills the same edges
            // where it is 0 with the other brush. The two conditions exclude each other, so each
            // bar of the strip gets exactly one of the two fills.
            FormulaData AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR50R = FILLRGN((A50 == 0), track1_AR50, track2_AR50); AR50R.SetAttrs("extendLR,Brush#70800000");
            // The 45-bar strip sits one band lower. The same four-series pattern repeats for each
            // length, and each length is tied to its pair of bands only by these lines.
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR45R = FILLRGN((A45 == 0), track1_AR45, track2_AR45); AR45R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR40R = FILLRGN((A40 == 0), track1_AR40, track2_AR40); AR40R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR35R = FILLRGN((A35 == 0), track1_AR35, track2_AR35); AR35R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR30R = FILLRGN((A30 == 0), track1_AR30, track2_AR30); AR30R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR25R = FILLRGN((A25 == 0), track1_AR25, track2_AR25); AR25R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR20R = FILLRGN((A20 == 0), track1_AR20, track2_AR20); AR20R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR15R = FILLRGN((A15 == 0), track1_AR15, track2_AR15); AR15R.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR10R = FILLRGN((A10 == 0), track1_AR10, track2_AR10); AR10R.SetAttrs("extendLR,Brush#70800000");
            // The 5-bar flag uses the bottom strip, band10 to band11, which is 10 down to 0.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData AR5R = FILLRGN((A5 == 0), track1_AR5, track2_AR5); AR5R.SetAttrs("extendLR,Brush#70800000");

            // Hides the text for all twenty track series. The fills and the score lines are not
            // listed here.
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

            // Total and TotalA come first. Then comes one group of four series per length, in
            // strip order from top to bottom, so adding or removing a length means editing this
            // array along with the blocks above.
            return new FormulaPackage(new FormulaData[]{Total,
                                      TotalA,
                                      track1_AR50,
                                      track2_AR50,
                                      AR50,
                                      AR50R,
                                      track1_AR45,
                                      track2_AR45,
                                      AR45,
                                      AR45R,
                                      track1_AR40,
                                      track2_AR40,
                                      AR40,
                                      AR40R,
                                      track1_AR35,
                                      track2_AR35,
                                      AR35,
                                      AR35R,
                                      track1_AR30,
                                      track2_AR30,
                                      AR30,
                                      AR30R,
                                      track1_AR25,
                                      track2_AR25,
                                      AR25,
                                      AR25R,
                                      track1_AR20,
                                      track2_AR20,
                                      AR20,
                                      AR20R,
                                      track1_AR15,
                                      track2_AR15,
                                      AR15,
                                      AR15R,
                                      track1_AR10,
                                      track2_AR10,
                                      AR10,
                                      AR10R,
                                      track1_AR5,
                                      track2_AR5,
                                      AR5,
                                      AR5R}, "");
        }

        #region FormulaDesc
        /// <summary>
        /// Display name reported for the formula; the ribbon's settings are all fixed inside Run
        /// and none are exposed as inputs.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Empty description string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }
}
