/*
 * Builds a chart formula that compares, over ten look-back windows from 7 to 70 bars in steps of
 * 7, how far each bar's high reaches past the prior low against how far its low reaches past the
 * prior high. Both amounts are taken as shares of the summed one-period ATR for the same window.
 * Each window's difference becomes a 1 or 0 vote, and the ten votes form a score from 0 to 100.
 * The only series handed back is the signal where that score crosses below 50; the other series
 * are named and styled but not placed in the package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_7_Thru_70_XB50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Vortex_Osc_7_Thru_70_XB50()
        {
        }

        /// <summary>
        /// Each block below repeats one pattern with a longer window. Only the bar count passed to
        /// SUM changes from block to block, so a change to the formula has to be made in all ten
        /// places.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned first, ahead of every series expression built in this method.
            DataProvider = DP;

            // The denominator for both shares in this window is the one-period ATR summed over 7
            // bars.
            var trSum5 = SUM(ATR(1), 7);
            trSum5.Name = "trSum5";
            // Sums the distance from each high to the previous bar's low over the same 7 bars as
            // the denominator. When the denominator is zero, the guard gives 0 instead of
            // dividing.
            var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 7) / trSum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // This is the mirror of the line above, using each low against the previous bar's
            // high. A zero denominator also gives 0 here, so the two shares stay comparable.
            var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 7) / trSum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // A positive value means upward reach outweighed downward reach over the window. If
            // the zero guard fired, both shares are 0 and this difference is exactly 0.
            var OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");

            // The window grows to 14 bars here, and then in steps of 7 up to 70 bars in the last
            // block. The numeric suffix on each name stays as it stands.
            var trSum10 = SUM(ATR(1), 14);
            trSum10.Name = "trSum10";
            var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 14) / trSum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 14) / trSum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            var OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");

            var trSum15 = SUM(ATR(1), 21);
            trSum15.Name = "trSum15";
            var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 21) / trSum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 21) / trSum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            var OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");

            var trSum20 = SUM(ATR(1), 28);
            trSum20.Name = "trSum20";
            var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / trSum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / trSum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            var OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");

            var trSum25 = SUM(ATR(1), 35);
            trSum25.Name = "trSum25";
            var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 35) / trSum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 35) / trSum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            var OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");

            var trSum30 = SUM(ATR(1), 42);
            trSum30.Name = "trSum30";
            var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 42) / trSum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 42) / trSum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            var OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");

            var trSum35 = SUM(ATR(1), 49);
            trSum35.Name = "trSum35";
            var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 49) / trSum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 49) / trSum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            var OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");

            var trSum40 = SUM(ATR(1), 56);
            trSum40.Name = "trSum40";
            var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            var OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");

            var trSum45 = SUM(ATR(1), 63);
            trSum45.Name = "trSum45";
            var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 63) / trSum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 63) / trSum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            var OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");

            var trSum50 = SUM(ATR(1), 70);
            trSum50.Name = "trSum50";
            var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 70) / trSum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 70) / trSum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            var OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");

            // Every window casts a vote of 1 when its difference is zero or above, otherwise 0.
            // Because the test is >= 0, a window whose zero guard fired still votes 1.
            var A5 = IF(OST5 >= 0, 1, 0);
            A5.Name = "A5";
            var A10 = IF(OST10 >= 0, 1, 0);
            A10.Name = "A10";
            var A15 = IF(OST15 >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(OST20 >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(OST25 >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(OST30 >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(OST35 >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(OST40 >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(OST45 >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(OST50 >= 0, 1, 0);
            A50.Name = "A50";
            // The score can only be a multiple of 10 between 0 and 100. For example, if 6 windows
            // vote 1 the score is 60.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar moving average of the score, drawn in red. It is not part of the
            // returned package.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // This marks bars where the score crosses below the 50 line. For example, a score of
            // 60 on one bar followed by 40 on the next counts as a crossing.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // The package holds just this one signal series, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The host shows this name, which matches the name given to the returned signal series.
        /// </summary>
        public override String LongName { get { return "Event"; } }
        public override String Description { get { return ""; } }
    }
}
