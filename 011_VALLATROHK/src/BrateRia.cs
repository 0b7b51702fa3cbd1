/*
 * Two chart formulas score how many of ten lookback windows are in an upward breakout state and
 * emit a signal series when that score rises. For each window of 4, 8, …, 40 bars, a close more
 * than twice the 10-bar ATR above the window's lowest low counts as an up-break. A close that far
 * below the window's highest high counts as a down-break. A window scores 1 while its latest
 * up-break is more recent than its latest down-break, and the ten scores are summed and scaled by
 * 10 into Total, which ranges 0 to 100. The classes differ only in their trigger: one fires when
 * Total crosses the fixed level 50, the other when Total crosses its own 3-bar average TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fixed-threshold variant: the Event series marks bars where the breakout score crosses above
    /// 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_4_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_4_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Up-break test for the 4-bar window: a lowest low of 100 and an ATR of 1.5 give a
            // threshold of 103, so a close of 103.5 sets A5 true. The number in each name is not
            // the window length, since every window is 0.8 times its suffix and A50 uses 40 bars.
            var a5 = (C > LLV(L, 4) + 2 * ATR(10));
            a5.Name = "A5";

            // Mirror test against the highest high. Both tests use ATR(10) whatever the window,
            // and both can hold on the same bar when the window's high-low range exceeds four
            // ATRs.
            var b5 = (C < HHV(H, 4) - 2 * ATR(10));
            b5.Name = "B5";

            // Compares the bars elapsed since each test last held, so the window stays at 1 after
            // an up-break until a later down-break, not just on the breakout bar. When both tests
            // held on the same latest bar, the counts are equal and the strict comparison yields
            // 0.
            var ab5 = IF((BARSSINCE(a5) < BARSSINCE(b5)), 1, 0);
            ab5.Name = "AB5";
            ab5.SetAttrs("Colorstick");

            var a10 = (C > LLV(L, 8) + 2 * ATR(10));
            a10.Name = "A10";

            var b10 = (C < HHV(H, 8) - 2 * ATR(10));
            b10.Name = "B10";

            var ab10 = IF((BARSSINCE(a10) < BARSSINCE(b10)), 1, 0);
            ab10.Name = "AB10";
            ab10.SetAttrs("Colorstick");

            var a15 = (C > LLV(L, 12) + 2 * ATR(10));
            a15.Name = "A15";

            var b15 = (C < HHV(H, 12) - 2 * ATR(10));
            b15.Name = "B15";

            var ab15 = IF((BARSSINCE(a15) < BARSSINCE(b15)), 1, 0);
            ab15.Name = "AB15";
            ab15.SetAttrs("Colorstick");

            var a20 = (C > LLV(L, 16) + 2 * ATR(10));
            a20.Name = "A20";

            var b20 = (C < HHV(H, 16) - 2 * ATR(10));
            b20.Name = "B20";

            var ab20 = IF((BARSSINCE(a20) < BARSSINCE(b20)), 1, 0);
            ab20.Name = "AB20";
            ab20.SetAttrs("Colorstick");

            var a25 = (C > LLV(L, 20) + 2 * ATR(10));
            a25.Name = "A25";

            var b25 = (C < HHV(H, 20) - 2 * ATR(10));
            b25.Name = "B25";

            var ab25 = IF((BARSSINCE(a25) < BARSSINCE(b25)), 1, 0);
            ab25.Name = "AB25";
            ab25.SetAttrs("Colorstick");

            var a30 = (C > LLV(L, 24) + 2 * ATR(10));
            a30.Name = "A30";

            var b30 = (C < HHV(H, 24) - 2 * ATR(10));
            b30.Name = "B30";

            var ab30 = IF((BARSSINCE(a30) < BARSSINCE(b30)), 1, 0);
            ab30.Name = "AB30";
            ab30.SetAttrs("Colorstick");

            var a35 = (C > LLV(L, 28) + 2 * ATR(10));
            a35.Name = "A35";

            var b35 = (C < HHV(H, 28) - 2 * ATR(10));
            b35.Name = "B35";

            var ab35 = IF((BARSSINCE(a35) < BARSSINCE(b35)), 1, 0);
            ab35.Name = "AB35";
            ab35.SetAttrs("Colorstick");

            var a40 = (C > LLV(L, 32) + 2 * ATR(10));
            a40.Name = "A40";

            var b40 = (C < HHV(H, 32) - 2 * ATR(10));
            b40.Name = "B40";

            var ab40 = IF((BARSSINCE(a40) < BARSSINCE(b40)), 1, 0);
            ab40.Name = "AB40";
            ab40.SetAttrs("Colorstick");

            var a45 = (C > LLV(L, 36) + 2 * ATR(10));
            a45.Name = "A45";

            var b45 = (C < HHV(H, 36) - 2 * ATR(10));
            b45.Name = "B45";

            var ab45 = IF((BARSSINCE(a45) < BARSSINCE(b45)), 1, 0);
            ab45.Name = "AB45";
            ab45.SetAttrs("Colorstick");

            var a50 = (C > LLV(L, 40) + 2 * ATR(10));
            a50.Name = "A50";

            var b50 = (C < HHV(H, 40) - 2 * ATR(10));
            b50.Name = "B50";

            var ab50 = IF((BARSSINCE(a50) < BARSSINCE(b50)), 1, 0);
            ab50.Name = "AB50";
            ab50.SetAttrs("Colorstick");            

            // Each of the ten flags adds 10, so seven windows in the up state give 70, and the
            // score is always a multiple of 10.
            var Total = (ab5 + ab10 + ab15 + ab20 + ab25 + ab30 + ab35 + ab40 + ab45 + ab50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");            

            // Because Total moves in steps of 10, it can only get above 50 by reaching 60 or more
            // from a bar at 50 or less.
            var Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event is placed in the returned package, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName is "Event" in both classes, so the two variants are told apart by class name,
        /// not by this property.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Description is empty in both classes.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Adaptive-threshold variant: the breakout scoring is the same, but the trigger is the score's
    /// own 3-bar average rather than a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_4_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_4_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var a5 = (C > LLV(L, 4) + 2 * ATR(10));
            a5.Name = "A5";

            var b5 = (C < HHV(H, 4) - 2 * ATR(10));
            b5.Name = "B5";

            var ab5 = IF((BARSSINCE(a5) < BARSSINCE(b5)), 1, 0);
            ab5.Name = "AB5";
            ab5.SetAttrs("Colorstick");

            var a10 = (C > LLV(L, 8) + 2 * ATR(10));
            a10.Name = "A10";

            var b10 = (C < HHV(H, 8) - 2 * ATR(10));
            b10.Name = "B10";

            var ab10 = IF((BARSSINCE(a10) < BARSSINCE(b10)), 1, 0);
            ab10.Name = "AB10";
            ab10.SetAttrs("Colorstick");

            var a15 = (C > LLV(L, 12) + 2 * ATR(10));
            a15.Name = "A15";

            var b15 = (C < HHV(H, 12) - 2 * ATR(10));
            b15.Name = "B15";

            var ab15 = IF((BARSSINCE(a15) < BARSSINCE(b15)), 1, 0);
            ab15.Name = "AB15";
            ab15.SetAttrs("Colorstick");

            var a20 = (C > LLV(L, 16) + 2 * ATR(10));
            a20.Name = "A20";

            var b20 = (C < HHV(H, 16) - 2 * ATR(10));
            b20.Name = "B20";

            var ab20 = IF((BARSSINCE(a20) < BARSSINCE(b20)), 1, 0);
            ab20.Name = "AB20";
            ab20.SetAttrs("Colorstick");

            var a25 = (C > LLV(L, 20) + 2 * ATR(10));
            a25.Name = "A25";

            var b25 = (C < HHV(H, 20) - 2 * ATR(10));
            b25.Name = "B25";

            var ab25 = IF((BARSSINCE(a25) < BARSSINCE(b25)), 1, 0);
            ab25.Name = "AB25";
            ab25.SetAttrs("Colorstick");

            var a30 = (C > LLV(L, 24) + 2 * ATR(10));
            a30.Name = "A30";

            var b30 = (C < HHV(H, 24) - 2 * ATR(10));
            b30.Name = "B30";

            var ab30 = IF((BARSSINCE(a30) < BARSSINCE(b30)), 1, 0);
            ab30.Name = "AB30";
            ab30.SetAttrs("Colorstick");

            var a35 = (C > LLV(L, 28) + 2 * ATR(10));
            a35.Name = "A35";

            var b35 = (C < HHV(H, 28) - 2 * ATR(10));
            b35.Name = "B35";

            var ab35 = IF((BARSSINCE(a35) < BARSSINCE(b35)), 1, 0);
            ab35.Name = "AB35";
            ab35.SetAttrs("Colorstick");

            var a40 = (C > LLV(L, 32) + 2 * ATR(10));
            a40.Name = "A40";

            var b40 = (C < HHV(H, 32) - 2 * ATR(10));
            b40.Name = "B40";

            var ab40 = IF((BARSSINCE(a40) < BARSSINCE(b40)), 1, 0);
            ab40.Name = "AB40";
            ab40.SetAttrs("Colorstick");

            var a45 = (C > LLV(L, 36) + 2 * ATR(10));
            a45.Name = "A45";

            var b45 = (C < HHV(H, 36) - 2 * ATR(10));
            b45.Name = "B45";

            var ab45 = IF((BARSSINCE(a45) < BARSSINCE(b45)), 1, 0);
            ab45.Name = "AB45";
            ab45.SetAttrs("Colorstick");

            var a50 = (C > LLV(L, 40) + 2 * ATR(10));
            a50.Name = "A50";

            var b50 = (C < HHV(H, 40) - 2 * ATR(10));
            b50.Name = "B50";

            var ab50 = IF((BARSSINCE(a50) < BARSSINCE(b50)), 1, 0);
            ab50.Name = "AB50";
            ab50.SetAttrs("Colorstick");            

            var Total = (ab5 + ab10 + ab15 + ab20 + ab25 + ab30 + ab35 + ab40 + ab45 + ab50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            
            // Here the average is the crossing target, so it moves with the score instead of
            // staying at a constant.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");            

            // Fires when Total rises above its 3-bar average. After a flat run at 40, Total going
            // to 70 gives TotalA 50 on that bar, so Total moves from equal to its average to above
            // it. Because TotalA lags, any rise after a flat stretch is enough, even one far below
            // 50, unlike the fixed-50 variant.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // As in the other variant, only Event is returned, and Total and TotalA serve solely
            // to compute it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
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
