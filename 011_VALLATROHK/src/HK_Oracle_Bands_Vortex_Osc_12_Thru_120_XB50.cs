/*
 * Computes ten vortex-style oscillators over look-back windows of 12, 24, 36 and so on up to 120
 * bars, and turns them into one signal. For each window it sums the upward and the downward
 * bar-to-bar movement, divides each sum by the summed one-bar ATR of the same window, and takes
 * the difference. Each difference then casts a vote of 1 when it is zero or above. The votes are
 * scaled to a 0–100 Total. The single series handed back to the caller is Event, which is the
 * cross of Total below 50.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Lists the formula under the "HK" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_12_Thru_120_XB50 : FormulaBase
    {
        /// <summary>
        /// Has no setup of its own, so every series is built inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_Vortex_Osc_12_Thru_120_XB50()
        {
        }

        /// <summary>
        /// Assigns the provider before anything else, so that every price series and function call
        /// below is built against the data passed in. It then chains the series in order: window
        /// oscillators, then votes, then Total, then Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Sums ATR(1) over the last 12 bars and uses the result as the divisor for both
            // movement sums of this window. It is zero only when the range is flat across the
            // whole window, and the IF guards below then yield 0 instead of dividing by zero.
            FormulaData trsum5 = SUM(ATR(1), 12);
            trsum5.Name = "trSum5";
            // Adds up, over the same 12 bars, the distance from each bar's high to the previous
            // bar's low, then divides by the ATR sum. For example, a movement sum of 9 against an
            // ATR sum of 6 gives 1.5.
            FormulaData VtxP5 = IF(trsum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trsum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // Mirrors the line above, using the distance from each bar's low to the previous bar's
            // high. It shares the same divisor, so the two values can be compared directly.
            FormulaData VtxM5 = IF(trsum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trsum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // Is positive when upward movement outweighs downward over the window. For example,
            // 1.5 minus 1.2 gives 0.3, while 1.2 minus 1.5 gives −0.3.
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            // Repeats the same three-step recipe with a 24-bar window. The blocks that follow use
            // 36, 48, 60, 72, 84, 96, 108 and 120 bars, so every window is a multiple of 12.
            FormulaData trsum10 = SUM(ATR(1), 24);
            trsum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trsum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trsum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trsum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trsum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");

            FormulaData trsum15 = SUM(ATR(1), 36);
            trsum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trsum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trsum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trsum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trsum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            FormulaData trsum20 = SUM(ATR(1), 48);
            trsum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trsum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trsum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trsum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trsum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");
            FormulaData trsum25 = SUM(ATR(1), 60);
            trsum25.Name = "trSum25";
            FormulaData VtxP25 = IF(trsum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trsum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            FormulaData VtxM25 = IF(trsum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trsum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            FormulaData OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");
            FormulaData trsum30 = SUM(ATR(1), 72);
            trsum30.Name = "trSum30";
            FormulaData VtxP30 = IF(trsum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trsum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            FormulaData VtxM30 = IF(trsum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trsum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            FormulaData OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");
            FormulaData trsum35 = SUM(ATR(1), 84);
            trsum35.Name = "trSum35";
            FormulaData VtxP35 = IF(trsum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 84) / trsum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            FormulaData VtxM35 = IF(trsum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 84) / trsum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            FormulaData OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");
            FormulaData trsum40 = SUM(ATR(1), 96);
            trsum40.Name = "trSum40";
            FormulaData VtxP40 = IF(trsum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 96) / trsum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            FormulaData VtxM40 = IF(trsum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 96) / trsum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            FormulaData OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");
            FormulaData trsum45 = SUM(ATR(1), 108);
            trsum45.Name = "trSum45";
            FormulaData VtxP45 = IF(trsum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 108) / trsum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            FormulaData VtxM45 = IF(trsum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 108) / trsum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            FormulaData OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");
            // Uses the longest window, 120 bars, so this oscillator reacts most slowly to a change
            // in direction.
            FormulaData trsum50 = SUM(ATR(1), 120);
            trsum50.Name = "trSum50";
            FormulaData VtxP50 = IF(trsum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 120) / trsum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            FormulaData VtxM50 = IF(trsum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 120) / trsum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            FormulaData OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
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
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Turns each oscillator into a 0/1 vote. A value of exactly zero counts as 1. That
            // includes a flat window, where both guarded ratios become 0 and their difference is
            // 0.
            FormulaData A5 = IF(OST5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(OST10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(OST15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(OST20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(OST25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(OST30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(OST35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(OST40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(OST45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(OST50 >= 0, 1, 0);
            A50.Name = "A50";
            
            // Counts the nonnegative oscillators and multiplies by 10. The result is a value from
            // 0 to 100 in steps of 10; for example, seven of ten windows at or above zero give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35+ A40 + A45 + A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks the bar where Total crosses below the 50 line. Because Total moves in steps of
            // 10, a typical trigger is a drop from 60 to 40, when six nonnegative windows fall to
            // four within one bar.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");


            // Packs only Event into the result, so it is the one series the caller receives. The
            // second argument is left as an empty string.
            FormulaData[] fda = new FormulaData[1];
            fda[0] = Event;
            return new FormulaPackage(fda, "");
        }

        /// <summary>
        /// Returns the same text as the name of the returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
