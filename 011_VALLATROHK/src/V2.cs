/*
 * Turns price bars into a breakout-breadth score and a signal series, in two chart formulas that
 * differ only in their trigger. For each lookback from 5 to 50 bars in steps of 5, a bar counts as
 * an upward break when C is more than two ATR(10) above the lowest L of that window. It counts as
 * a downward break when C is more than two ATR(10) below the highest H. Each lookback holds 1
 * while its latest upward break is more recent than its latest downward break. The ten flags are
 * summed and scaled into Total, smoothed into TotalA, and a cross of Total becomes the only series
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This variant fires when the breadth score Total crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_5_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_5_XA50() { }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // A5 and B5 can both hold on one bar when the 5-bar range is wider than four ATR(10).
            // BARSSINCE then gives equal counts, and because the test below is strict, AB5 is 0.
            FormulaData A1 = (C > LLV(L, 5) + 2 * ATR(10));
            A1.Name = "A5";
            FormulaData B1 = (C < HHV(H, 5) - 2 * ATR(10));
            B1.Name = "B5";
            // Example: A5 last true 2 bars ago and B5 last true 7 bars ago gives 2 < 7, so AB5 is
            // 1. Swap the two and AB5 is 0.
            FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);
            AB1.Name = "AB5";
            AB1.SetAttrs("Colorstick");

            // This block repeats the one above with only the LLV/HHV window widened, while ATR
            // stays at 10. A longer window can only lower LLV and raise HHV, so both conditions
            // are at least as easy to meet as in shorter windows.
            FormulaData A2 = (C > LLV(L, 10) + 2 * ATR(10));
            A2.Name = "A10";
            FormulaData B2 = (C < HHV(H, 10) - 2 * ATR(10));
            B2.Name = "B10";
            FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);
            AB2.Name = "AB10";
            AB2.SetAttrs("Colorstick");

            FormulaData A3 = (C > LLV(L, 15) + 2 * ATR(10));
            A3.Name = "A15";
            FormulaData B3 = (C < HHV(H, 15) - 2 * ATR(10));
            B3.Name = "B15";
            FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);
            AB3.Name = "AB15";
            AB3.SetAttrs("Colorstick");

            FormulaData A4 = (C > LLV(L, 20) + 2 * ATR(10));
            A4.Name = "A20";
            FormulaData B4 = (C < HHV(H, 20) - 2 * ATR(10));
            B4.Name = "B20";
            FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);
            AB4.Name = "AB20";
            AB4.SetAttrs("Colorstick");

            FormulaData A5 = (C > LLV(L, 25) + 2 * ATR(10));
            A5.Name = "A25";
            FormulaData B5 = (C < HHV(H, 25) - 2 * ATR(10));
            B5.Name = "B25";
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB25";
            AB5.SetAttrs("Colorstick");

            FormulaData A6 = (C > LLV(L, 30) + 2 * ATR(10));
            A6.Name = "A30";
            FormulaData B6 = (C < HHV(H, 30) - 2 * ATR(10));
            B6.Name = "B30";
            FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);
            AB6.Name = "AB30";
            AB6.SetAttrs("Colorstick");

            FormulaData A7 = (C > LLV(L, 35) + 2 * ATR(10));
            A7.Name = "A35";
            FormulaData B7 = (C < HHV(H, 35) - 2 * ATR(10));
            B7.Name = "B35";
            FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);
            AB7.Name = "AB35";
            AB7.SetAttrs("Colorstick");

            FormulaData A8 = (C > LLV(L, 40) + 2 * ATR(10));
            A8.Name = "A40";
            FormulaData B8 = (C < HHV(H, 40) - 2 * ATR(10));
            B8.Name = "B40";
            FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);
            AB8.Name = "AB40";
            AB8.SetAttrs("Colorstick");

            FormulaData A9 = (C > LLV(L, 45) + 2 * ATR(10));
            A9.Name = "A45";
            FormulaData B9 = (C < HHV(H, 45) - 2 * ATR(10));
            B9.Name = "B45";
            FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);
            AB9.Name = "AB45";
            AB9.SetAttrs("Colorstick");

            FormulaData A10 = (C > LLV(L, 50) + 2 * ATR(10));
            A10.Name = "A50";
            FormulaData B10 = (C < HHV(H, 50) - 2 * ATR(10));
            B10.Name = "B50";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB50";
            AB10.SetAttrs("Colorstick");

            // Each flag is 0 or 1, so Total is a multiple of 10 from 0 to 100. Example: if the six
            // lookbacks 5 through 30 are up and the rest are down, Total is 60.
            FormulaData Total = (AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // TotalA is the three-bar moving average of Total. It is named and styled here, but
            // only the cross of Total against 50 decides this class's signal.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Total moves in steps of 10, so being above 50 means reaching at least 60, which is
            // six or more of the ten lookbacks in the upward state.
            FormulaData result = CROSSABOVE(Total, 50);
            result.Name = "Event";
            result.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { result }, "");
        }

        /// <summary>
        /// Both classes report the same LongName "Event" and an empty Description, so these two
        /// properties do not tell the variants apart.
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

    /// <summary>
    /// This variant runs the same computation as the class above, but triggers when Total crosses
    /// its own three-bar average TotalA instead of a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_5_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_5_LANDANIX() { }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The per-lookback blocks repeat the first class line for line. A change to the
            // thresholds, the ATR length or the lookbacks must be made in both classes to keep
            // their signals comparable.
            FormulaData A1 = (C > LLV(L, 5) + 2 * ATR(10));    A1.Name = "A5";
            FormulaData B1 = (C < HHV(H, 5) - 2 * ATR(10));    B1.Name = "B5";
            FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);       AB1.Name = "AB5";
            AB1.SetAttrs("Colorstick");

            FormulaData A2 = (C > LLV(L, 10) + 2 * ATR(10));    A2.Name = "A10";
            FormulaData B2 = (C < HHV(H, 10) - 2 * ATR(10));    B2.Name = "B10";
            FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);      AB2.Name = "AB10";
            AB2.SetAttrs("Colorstick");

            FormulaData A3 = (C > LLV(L, 15) + 2 * ATR(10));    A3.Name = "A15";
            FormulaData B3 = (C < HHV(H, 15) - 2 * ATR(10));    B3.Name = "B15";
            FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);      AB3.Name = "AB15";
            AB3.SetAttrs("Colorstick");

            FormulaData A4 = (C > LLV(L, 20) + 2 * ATR(10));    A4.Name = "A20";
            FormulaData B4 = (C < HHV(H, 20) - 2 * ATR(10));    B4.Name = "B20";
            FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);      AB4.Name = "AB20";
            AB4.SetAttrs("Colorstick");

            FormulaData A5 = (C > LLV(L, 25) + 2 * ATR(10));    A5.Name = "A25";
            FormulaData B5 = (C < HHV(H, 25) - 2 * ATR(10));    B5.Name = "B25";
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);      AB5.Name = "AB25";
            AB5.SetAttrs("Colorstick");

            FormulaData A6 = (C > LLV(L, 30) + 2 * ATR(10));    A6.Name = "A30";
            FormulaData B6 = (C < HHV(H, 30) - 2 * ATR(10));    B6.Name = "B30";
            FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);      AB6.Name = "AB30";
            AB6.SetAttrs("Colorstick");

            FormulaData A7 = (C > LLV(L, 35) + 2 * ATR(10));    A7.Name = "A35";
            FormulaData B7 = (C < HHV(H, 35) - 2 * ATR(10));    B7.Name = "B35";
            FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);      AB7.Name = "AB35";
            AB7.SetAttrs("Colorstick");

            FormulaData A8 = (C > LLV(L, 40) + 2 * ATR(10));    A8.Name = "A40";
            FormulaData B8 = (C < HHV(H, 40) - 2 * ATR(10));    B8.Name = "B40";
            FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);      AB8.Name = "AB40";
            AB8.SetAttrs("Colorstick");

            FormulaData A9 = (C > LLV(L, 45) + 2 * ATR(10));    A9.Name = "A45";
            FormulaData B9 = (C < HHV(H, 45) - 2 * ATR(10));    B9.Name = "B45";
            FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);      AB9.Name = "AB45";
            AB9.SetAttrs("Colorstick");

            FormulaData A10 = (C > LLV(L, 50) + 2 * ATR(10));   A10.Name = "A50";
            FormulaData B10 = (C < HHV(H, 50) - 2 * ATR(10));   B10.Name = "B50";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);   AB10.Name = "AB50";
            AB10.SetAttrs("Colorstick");

            // As in the first class, Total ranges from 0 to 100 in steps of 10, one step per
            // lookback in the upward state.
            FormulaData Total = (AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 +AB10)*10; Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            
            // Example: if Total reads 40, 40 and 70 on three bars, TotalA is 50 on the third bar.
            // Total at 70 then sits above its average after being level with it, which is where
            // the cross below can fire.
            FormulaData TotalA = MA(Total, 3);  TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Because TotalA trails Total, this trigger reacts to a rise in breadth from any
            // starting level, not only to a move past the midpoint.
            FormulaData result = CROSSABOVE(Total, TotalA); result.Name = "Event";
            result.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { result }, "");
        }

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
