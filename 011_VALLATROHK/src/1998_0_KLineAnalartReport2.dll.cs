/*
 * Six chart formulas derive a two-day range breakout signal from the close, high and low series.
 * They publish it as state lines, shaded bands or one-bar entry events. Each Run rebuilds every
 * series from the data provider it is given, and the classes share no state. Two levels flip
 * between the two-bar high and low depending on whether the close broke the previous bar's two-bar
 * range. Close crossing through them is timed with BARSSINCE, and the more recent cross decides
 * long or short. The _w_105CC classes also require five straight closes on one side of a 105-bar
 * moving average, and the _Long/_Short classes emit an event when their state turns on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the unfiltered long and short states as 0/1 lines with a shaded band under each active
    /// state.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before any series is built, because C, H and L read from
            // it; every later series derives from those three.
            base.DataProvider = DP;
            // Upper trigger level: if the close beats the previous bar's two-bar high, the level
            // drops to the current two-bar low, otherwise it is the current two-bar high. Example:
            // highs 10 and 12 on the two prior bars, close 13 > 12, lows 11 today and 9 yesterday,
            // so the level becomes 9.
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            // Lower trigger level, the mirror of the upper one: a close under the previous bar's
            // two-bar low lifts the level to the current two-bar high, otherwise it is the current
            // two-bar low.
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            // Marks bars where the close moves up through the upper level.
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            // The arguments are reversed relative to the line above, so this marks the close
            // moving down through the lower level.
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            // The comparison yields 1 while the last upward cross is more recent than the last
            // downward one. For example, 2 bars since the up cross and 7 since the down cross
            // gives 1. Equal counts leave both this and the short state at 0.
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow);
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            // The strict opposite of the long test, so at most one of the two states is 1 on any
            // bar.
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow);
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            // Shades from 0 up to the state value where the state is positive; since the state is
            // 0 or 1, the band is one unit tall.
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // The order of this array is the order the host receives the output series.
            return new FormulaPackage(new FormulaData[]
            {
                longState,
                shortState,
                longFill,
                shortFill
            }, "");
        }
    }
    /// <summary>
    /// Same signal as HK_PS_2_Day_Range_Switch, but it outputs the shaded bands plus an event that
    /// fires when the long state switches on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_Long : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // The levels, crosses and states repeat the first class exactly, so a change to the
            // rule must be made in every class to keep them consistent.
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow);
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow);
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // The long state is only 0 or 1, so crossing 0.5 happens on the single bar where it
            // goes from 0 to 1. It stays 0 while the state persists and on the bar it turns off.
            FormulaData entryEvent = FormulaBase.CROSS(longState, 0.5);
            entryEvent.Name = "Event";
            // The state lines themselves are not in the output, only the two fills and the event.
            return new FormulaPackage(new FormulaData[]
            {
                longFill,
                shortFill,
                entryEvent
            }, "");
        }
    }
    /// <summary>
    /// Mirror of the _Long class: same bands, but the event fires when the short state switches on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_Short : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow);
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow);
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // Fires only on the 0-to-1 step of the short state, as the long event does for the
            // long state.
            FormulaData entryEvent = FormulaBase.CROSS(shortState, 0.5);
            entryEvent.Name = "Event";
            return new FormulaPackage(new FormulaData[]
            {
                longFill,
                shortFill,
                entryEvent
            }, "");
        }
    }
    /// <summary>
    /// Adds a 105-bar moving-average trend filter to the range switch and shades bars where neither
    /// state is allowed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_105CC : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // The trend is -1 when all five of the last five closes sit below the 105-bar average,
            // +1 when all five sit above, and 0 otherwise. Example: four closes below and one
            // above sums to 4, which is not > 4, so the inner test runs and also fails, giving 0.
            FormulaData trend = FormulaBase.IF(
                FormulaBase.SUM(C < FormulaBase.MA(C, 105.0), 5.0) > 4.0,
                -1.0,
                FormulaBase.IF(FormulaBase.SUM(C > FormulaBase.MA(C, 105.0), 5.0) > 4.0, 1.0, 0.0));
            trend.Name = "TD";
            trend.SetAttrs("colorstick");
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            // In C#, the < and > comparisons bind tighter than &, so this means (more recent up
            // cross) & (trend > 0). A bullish range state on a bar with trend 0 or -1 yields 0.
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow) & trend > 0.0;
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            // Needs both a more recent down cross and trend -1, so a zero trend suppresses both
            // states.
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow) & trend < 0.0;
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // Shades from 0 to 1 on every bar where both states are 0, which covers both a zero
            // trend and a range state that disagrees with the trend.
            FormulaData neutralFill = FILLRGN(
                longState == 0.0 & shortState == 0.0,
                0.0,
                1.0);
            neutralFill.SetAttrs("Brush#501E90FF");
            // Unlike the unfiltered class, this output has a fifth series, the neutral band.
            return new FormulaPackage(new FormulaData[]
            {
                longState,
                shortState,
                longFill,
                shortFill,
                neutralFill
            }, "");
        }
    }
    /// <summary>
    /// Trend-filtered version of the long event: the event fires when the filtered long state turns
    /// on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_105CC_Long : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // Same five-bar test against the 105-bar average as in
            // HK_PS_2_Day_Range_Switch_w_105CC, giving -1, 0 or +1.
            FormulaData trend = FormulaBase.IF(
                FormulaBase.SUM(C < FormulaBase.MA(C, 105.0), 5.0) > 4.0,
                -1.0,
                FormulaBase.IF(FormulaBase.SUM(C > FormulaBase.MA(C, 105.0), 5.0) > 4.0, 1.0, 0.0));
            trend.Name = "TD";
            trend.SetAttrs("colorstick");
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            // The filter is part of the state, so a trend changing to +1 while an up cross is
            // already the more recent one also switches the state on.
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow) & trend > 0.0;
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow) & trend < 0.0;
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // Because of the filter above, this event can fire on a trend change as well as on a
            // fresh range cross.
            FormulaData entryEvent = FormulaBase.CROSS(longState, 0.5);
            entryEvent.Name = "Event";
            return new FormulaPackage(new FormulaData[]
            {
                longFill,
                shortFill,
                entryEvent
            }, "");
        }
    }
    /// <summary>
    /// Trend-filtered version of the short event: the event fires when the filtered short state
    /// turns on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_105CC_Short : FormulaBase
    {
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData trend = FormulaBase.IF(
                FormulaBase.SUM(C < FormulaBase.MA(C, 105.0), 5.0) > 4.0,
                -1.0,
                FormulaBase.IF(FormulaBase.SUM(C > FormulaBase.MA(C, 105.0), 5.0) > 4.0, 1.0, 0.0));
            trend.Name = "TD";
            trend.SetAttrs("colorstick");
            FormulaData rangeUpper = FormulaBase.IF(
                C > FormulaBase.REF(FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)), 1.0),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)));
            rangeUpper.Name = "D1";
            FormulaData rangeLower = FormulaBase.IF(
                C < FormulaBase.REF(FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)), 1.0),
                FormulaBase.MAX(H, FormulaBase.REF(H, 1.0)),
                FormulaBase.MIN(L, FormulaBase.REF(L, 1.0)));
            rangeLower.Name = "D2";
            FormulaData crossAbove = FormulaBase.CROSS(C, rangeUpper);
            crossAbove.Name = "a";
            FormulaData crossBelow = FormulaBase.CROSS(rangeLower, C);
            crossBelow.Name = "b";
            FormulaData longState = FormulaBase.BARSSINCE(crossAbove) < FormulaBase.BARSSINCE(crossBelow) & trend > 0.0;
            longState.Name = "Long";
            longState.SetAttrs("ColorGreen");
            // Short state requires both a more recent down cross and a trend of -1, the full
            // five-bar run below the average.
            FormulaData shortState = FormulaBase.BARSSINCE(crossAbove) > FormulaBase.BARSSINCE(crossBelow) & trend < 0.0;
            shortState.Name = "Short";
            shortState.SetAttrs("ColorRed");
            FormulaData longFill = FILLRGN(longState > 0.0, 0.0, longState);
            longFill.SetAttrs("Brush#50008000");
            FormulaData shortFill = FILLRGN(shortState > 0.0, 0.0, shortState);
            shortFill.SetAttrs("Brush#50800000");
            // Fires on the bar the filtered short state goes from 0 to 1, whether a down cross or
            // the trend turning -1 caused it.
            FormulaData entryEvent = FormulaBase.CROSS(shortState, 0.5);
            entryEvent.Name = "Event";
            return new FormulaPackage(new FormulaData[]
            {
                longFill,
                shortFill,
                entryEvent
            }, "");
        }
    }
}
