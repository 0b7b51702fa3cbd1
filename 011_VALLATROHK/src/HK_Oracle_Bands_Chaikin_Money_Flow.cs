/*
 * Draws a money-flow indicator on a fixed 0 to 114.24 scale split into eight equal bands. Run
 * turns each bar's high, low, close and volume into an accumulation/distribution value. For seven
 * periods (3, 5, 8, 13, 21, 34 and 55 bars) it then reduces the average of that value over the
 * period's average volume to a 1 or 0 flag. The flags are summed into a score with a smoothed
 * copy. Each flag also colours its own strip between two adjacent bands green or red. Everything
 * is built in one pass of Run and returned together as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series is used, so HIGH, LOW, CLOSE and VOL below are read
            // through this provider.
            DataProvider = DP;
            FormulaData width = 8;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 114.24;
            highest.Name = "highest";
            // (114.24 - 0) / 8 gives 14.28, the same weight Total gives each flag. Stepping down
            // from highest gives band1 = 99.96, band2 = 85.68, 71.40, 57.12, 42.84, 28.56, 14.28
            // and band8 = 0.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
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

            // A bar whose high equals its low gives 0 here, which the next line checks before
            // dividing.
            var DiffPrices = HIGH - LOW;
            DiffPrices.Name = "D";
            // Where the close sits in the bar's range, from -1 at the low to +1 at the high,
            // scaled by volume. For example, high 10, low 8 and close 9.5 give ((1.5) - (0.5)) / 2
            // = 0.5, times VOL. Bars with no range add 0 instead of dividing by zero.
            var AD = IF(DiffPrices == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / DiffPrices * VOL);
            AD.Name = "AD";
            // Volume averages for each period, used below as the divisor of the matching average
            // of AD.
            var MV3 = MA(VOL, 3);
            MV3.Name = "MV3";

            var MV5 = MA(VOL, 5);
            MV5.Name = "MV5";

            var MV8 = MA(VOL, 8);
            MV8.Name = "MV8";

            var MV13 = MA(VOL, 13);
            MV13.Name = "MV13";

            var MV21 = MA(VOL, 21);
            MV21.Name = "MV21";
            var MV34 = MA(VOL, 34);
            MV34.Name = "MV34";
            var MV55 = MA(VOL, 55);
            MV55.Name = "MV55";

            // The ratio is only tested for sign: 1 when the 3-bar average of AD is zero or
            // positive, 0 when negative. If the volume average is 0, the inner IF gives 0, and 0
            // >= 0 still sets the flag to 1. The six lines that follow repeat this for the longer
            // periods.
            var A3 = IF((IF(MV3 == 0, 0, MA(AD, 3) / MV3) >= 0), 1, 0);
            A3.Name = "A3";
            var A5 = IF((IF(MV5 == 0, 0, MA(AD, 5) / MV5) >= 0), 1, 0);
            A5.Name = "A5";
            var A8 = IF((IF(MV8 == 0, 0, MA(AD, 8) / MV8) >= 0), 1, 0);
            A8.Name = "A8";
            var A13 = IF((IF(MV13 == 0, 0, MA(AD, 13) / MV13) >= 0), 1, 0);
            A13.Name = "A13";
            var A21 = IF((IF(MV21 == 0, 0, MA(AD, 21) / MV21) >= 0), 1, 0);
            A21.Name = "A21";
            var A34 = IF((IF(MV34 == 0, 0, MA(AD, 34) / MV34) >= 0), 1, 0);
            A34.Name = "A34";
            var A55 = IF((IF(MV55 == 0, 0, MA(AD, 55) / MV55) >= 0), 1, 0);
            A55.Name = "A55";
            // Each positive flag adds 14.28, so Total runs from 0 to 99.96 and lands on a band
            // level. For example, five of seven positive flags give 71.40, which is band3.
            var Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 14.28;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A 3-bar moving average of Total, drawn in red over the black Total line.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The two track lines trade band1 and band2 when A3 changes, so together they always
            // bound the strip from 99.96 down to 85.68. The fills below cover that strip, one
            // where A3 is 1 and the other where it is 0.
            var track1_AR3 = IF((A3 == 1), band1, band2);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF((A3 == 1), band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");
            var filled_green3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
            filled_green3.SetAttrs("Brush#70008000");
            var filled_red3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
            filled_red3.SetAttrs("Brush#70800000");
            // Same pattern one strip lower for the 5-bar flag, between band2 and band3. Each
            // longer period moves down by one more strip.
            var track1_AR5 = IF((A5 == 1), band2, band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF((A5 == 1), band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var filled_green5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            filled_green5.SetAttrs("Brush#70008000");
            var filled_red5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            filled_red5.SetAttrs("Brush#70800000");
            var track1_AR8 = IF((A8 == 1), band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF((A8 == 1), band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var filled_green8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
            filled_green8.SetAttrs("Brush#70008000");
            var filled_red8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
            filled_red8.SetAttrs("Brush#70800000");
            var track1_AR13 = IF((A13 == 1), band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF((A13 == 1), band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var filled_green13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
            filled_green13.SetAttrs("Brush#70008000");
            var filled_red13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
            filled_red13.SetAttrs("Brush#70800000");
            var track1_AR21 = IF((A21 == 1), band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("width2,ColorBlack");
            var track2_AR21 = IF((A21 == 1), band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("width2,colorBlack");
            var filled_green21 = FILLRGN((A21 == 1), track1_AR21, track2_AR21);
            filled_green21.SetAttrs("Brush#70008000");
            var filled_red21 = FILLRGN((A21 == 0), track1_AR21, track2_AR21);
            filled_red21.SetAttrs("Brush#70800000");
            var track1_AR34 = IF((A34 == 1), band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,colorBlack");
            var track2_AR34 = IF((A34 == 1), band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            var filled_green34 = FILLRGN((A34 == 1), track1_AR34, track2_AR34);
            filled_green34.SetAttrs("Brush#70008000");
            var filled_red34 = FILLRGN((A34 == 0), track1_AR34, track2_AR34);
            filled_red34.SetAttrs("Brush#70800000");
            // The 55-bar flag takes the lowest strip, between band7 (14.28) and band8 (0).
            var track1_AR55 = IF((A55 == 1), band7, band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("width2,ColorBlack");
            var track2_AR55 = IF((A55 == 1), band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            var filled_green55 = FILLRGN((A55 == 1), track1_AR55, track2_AR55);
            filled_green55.SetAttrs("Brush#70008000");
            var filled_red55 = FILLRGN((A55 == 0), track1_AR55, track2_AR55);
            filled_red55.SetAttrs("Brush#70800000");

            // Hides the text for the fourteen track lines only; Total and TotalA are not passed
            // here.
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

            // The order is Total and TotalA, then one group per period from shortest to longest,
            // each group holding two track lines and two fills. The band series are not in this
            // list; they only set where the tracks are drawn.
            return new FormulaPackage(new FormulaData[] {

                Total,
                TotalA,
                track1_AR3,
                track2_AR3,
                filled_green3,
                filled_red3,
                track1_AR5,
                track2_AR5,
                filled_green5,
                filled_red5,
                track1_AR8,
                track2_AR8,
                filled_green8,
                filled_red8,
                track1_AR13,
                track2_AR13,
                filled_green13,
                filled_red13,
                track1_AR21,
                track2_AR21,
                filled_green21,
                filled_red21,
                track1_AR34,
                track2_AR34,
                filled_green34,
                filled_red34,
                track1_AR55,
                track2_AR55,
                filled_green55,
                filled_red55
            }, "");
        }



        /// <summary>
        /// The name shown for this formula is "Bands", and its description is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
