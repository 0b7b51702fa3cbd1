/*
 * Holds five next-bar options with their defaults: a one-bar hold, the event bar's close as
 * baseline, the bar's open as filter trigger, zero trigger offset and crossing from above.
 */
using JalveVel.Edge;

namespace JalveVel.Reports
{
    internal class NextBarSettings: StrategySettings
    {
        #region "public members"
        public enum BaselinePriceType
        {
            EventBarClose,
            PostEventBarOpen,
            TriggerPrice
        }
        #endregion
        internal NextBarSettings()
        {
            this.HoldPeriod = 1;
            this.BaselinePrice = BaselinePriceType.EventBarClose;
            this.FilterTrigger = BarComponent.Open;
            this.TriggerOffset = 0;
            this.CrossFrom = CrossCondition.Above;
        }

        /// <summary>
        /// Every option can be changed after construction; no ranges are enforced here.
        /// </summary>
        internal int HoldPeriod { get; set; }
        internal BaselinePriceType BaselinePrice { get; set; }
        internal BarComponent FilterTrigger { get; set; }
        internal double TriggerOffset { get; set; }
        internal CrossCondition CrossFrom { get; set; }
    }
}
