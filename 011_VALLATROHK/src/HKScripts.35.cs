/*
 * Builds chart formulas from bar highs, lows and closes: each Run turns the prices into a moving
 * trigger level, switches between long and short state when the close crosses that level, and
 * returns the series the chart draws. The five classes share the same level and state logic. They
 * differ only in whether a trend filter on the 105-bar average also gates the state, and in
 * whether they return the states and a neutral band or a single switch event. Each Run sets
 * DataProvider first and then builds each series from the ones before it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Marks the bar on which the unfiltered state switches to long.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_Long : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is built, so that the price series below are read from this
            // provider.
            DataProvider = DP;


            // REF(MAX of H, H1, H2, H3, 1) is the highest high of the four bars before this one.
            // For example, if those highs are 10, 12, 11 and 13 and the close is 13.5, then D1
            // becomes the lowest low of the current four bars. Otherwise D1 falls back to the high
            // two bars ago.
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), (MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2)))), REF(H, 2));
            D1.Name = "D1";
            // Mirror of D1. When the close breaks below the lowest low of the prior four bars, D2
            // becomes the highest high of the current four bars. Otherwise it is the low two bars
            // ago.
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), (MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2)))), REF(L, 2));
            D2.Name = "D2";
            // a is the bar where the close moves up through D1, which is the long trigger.
            FormulaData a = CROSS(C, D1); a.Name = "a";
            // The argument order makes b the bar where the close moves down through D2, which is
            // the short trigger.
            FormulaData b = CROSS(D2, C); b.Name = "b";
            // The state is long when the latest a is more recent than the latest b, and short in
            // the reverse case. When the two counts are equal, neither state holds.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // Shades the band from 0 up to the state value on bars where that state is on.
            FormulaData LongAlert = FILLRGN(Long > 0, 0, Long); LongAlert.SetAttrs("Brush#50008000");
            FormulaData ShortAlert = FILLRGN(Short > 0, 0, Short); ShortAlert.SetAttrs("Brush#50800000");
            // Long goes from 0 to 1 on a switch bar, so crossing 0.5 flags only that first bar and
            // not the whole long stretch.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
            // Only the two shaded bands and the event are returned, so the plain Long and Short
            // lines are not drawn.
            return new FormulaPackage(new[] { LongAlert, ShortAlert, Event }, "");
        }
    }

    /// <summary>
    /// Same as the long-event class, except that the event marks the switch into the short state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_Short : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), (MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2)))), REF(H, 2));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), (MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2)))), REF(L, 2));
            D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData LongAlert = FILLRGN(Long > 0, 0, Long); LongAlert.SetAttrs("Brush#50008000");
            FormulaData ShortAlert = FILLRGN(Short > 0, 0, Short); ShortAlert.SetAttrs("Brush#50800000");
            // Fires on the first bar where Short turns from 0 to 1.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
            return new FormulaPackage(new[] { LongAlert, ShortAlert, Event }, "");
        }
    }

    /// <summary>
    /// Adds a trend filter to the switch and returns the filtered states together with a neutral
    /// band.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_105CC : FormulaBase
    {
        public override string LongName
        {
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            // TD is -1 when the close has been below its 105-bar average on all of the last five
            // bars, because the summed condition must exceed 4. It is 1 when the close has been
            // above the average on all five bars, and 0 otherwise.
            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), (MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2)))), REF(H, 2));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), (MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2)))), REF(L, 2));
            D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            // A breakout state counts only while TD agrees with it, so a long switch during a
            // bearish or mixed TD leaves the state off.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData LongAlert = FILLRGN(Long > 0, 0, Long); LongAlert.SetAttrs("Brush#50008000");
            FormulaData ShortAlert = FILLRGN(Short > 0, 0, Short); ShortAlert.SetAttrs("Brush#50800000");
            // Shades 0 to 1 on every bar where the filter has left both states off.
            FormulaData Neutral = FILLRGN(Long == 0 & Short == 0, 0, 1); Neutral.SetAttrs("Brush#501E90FF");
            return new FormulaPackage(new[] { Long, Short, LongAlert, ShortAlert, Neutral }, "");
        }
    }

    /// <summary>
    /// Marks the first bar of the filtered long state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_105CC_Long : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), (MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2)))), REF(H, 2));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), (MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2)))), REF(L, 2));
            D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData LongAlert = FILLRGN(Long > 0, 0, Long); LongAlert.SetAttrs("Brush#50008000");
            FormulaData ShortAlert = FILLRGN(Short > 0, 0, Short); ShortAlert.SetAttrs("Brush#50800000");
            // The event fires only when both the breakout and TD agree. A long breakout that
            // happens while TD is not positive fires later, on the bar where TD turns positive.
            FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
            return new FormulaPackage(new[] { LongAlert, ShortAlert, Event }, "");
        }
    }

    /// <summary>
    /// Marks the first bar of the filtered short state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_105CC_Short : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
            FormulaData D1 = IF(C > REF(MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2))), 1), (MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2)))), REF(H, 2));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(MIN(L, REF(L, 3)), MIN(REF(L, 1), REF(L, 2))), 1), (MAX(MAX(H, REF(H, 3)), MAX(REF(H, 1), REF(H, 2)))), REF(L, 2));
            D2.Name = "D2";
            FormulaData a = CROSS(C, D1); a.Name = "a";
            FormulaData b = CROSS(D2, C); b.Name = "b";
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData LongAlert = FILLRGN(Long > 0, 0, Long); LongAlert.SetAttrs("Brush#50008000");
            FormulaData ShortAlert = FILLRGN(Short > 0, 0, Short); ShortAlert.SetAttrs("Brush#50800000");
            // The event fires when the short breakout and TD < 0 first hold together.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
            return new FormulaPackage(new[] { LongAlert, ShortAlert, Event }, "");
        }
    }
}
