/*
 * Counts how many of ten volume oscillators are negative and flags the bar where that count drops
 * under its own 3-bar average. Each oscillator is the gap between a faster and a slower EMA of V,
 * as a percentage of the faster one, with periods stepping by 4 from 4 to 44. Only Event is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PVO_v1_4_Thru_40_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_4_Thru_40_XBS()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before V or any EMA is used.
            DataProvider = DP;

            // For example, EMAs of 100 and 110 give (100 - 110) / 100 * 100 = -10.
            var PVO5 = (EMA(V, 4) - EMA(V, 8)) / EMA(V, 4) * 100; PVO5.Name = "PVO5";
            var PVO10 = (EMA(V, 8) - EMA(V, 12)) / EMA(V, 8) * 100; PVO10.Name = "PVO10";
            var PVO15 = (EMA(V, 12) - EMA(V, 16)) / EMA(V, 12) * 100; PVO15.Name = "PVO15";
            var PVO20 = (EMA(V, 16) - EMA(V, 20)) / EMA(V, 16) * 100; PVO20.Name = "PVO20";
            var PVO25 = (EMA(V, 20) - EMA(V, 24)) / EMA(V, 20) * 100; PVO25.Name = "PVO25";
            var PVO30 = (EMA(V, 24) - EMA(V, 28)) / EMA(V, 24) * 100; PVO30.Name = "PVO30";
            var PVO35 = (EMA(V, 28) - EMA(V, 32)) / EMA(V, 28) * 100; PVO35.Name = "PVO35";
            var PVO40 = (EMA(V, 32) - EMA(V, 36)) / EMA(V, 32) * 100; PVO40.Name = "PVO40";
            var PVO45 = (EMA(V, 36) - EMA(V, 40)) / EMA(V, 36) * 100; PVO45.Name = "PVO45";
            var PVO50 = (EMA(V, 40) - EMA(V, 44)) / EMA(V, 40) * 100; PVO50.Name = "PVO50";
            // Set to 1 only for a negative oscillator; exactly zero counts as 0.
            var A5 = IF((PVO5 >= 0), 0, 1); A5.Name = "A5";
            var A10 = IF((PVO10 >= 0), 0, 1); A10.Name = "A10";
            var A15 = IF((PVO15 >= 0), 0, 1); A15.Name = "A15";
            var A20 = IF((PVO20 >= 0), 0, 1); A20.Name = "A20";
            var A25 = IF((PVO25 >= 0), 0, 1); A25.Name = "A25";
            var A30 = IF((PVO30 >= 0), 0, 1); A30.Name = "A30";
            var A35 = IF((PVO35 >= 0), 0, 1); A35.Name = "A35";
            var A40 = IF((PVO40 >= 0), 0, 1); A40.Name = "A40";
            var A45 = IF((PVO45 >= 0), 0, 1); A45.Name = "A45";
            var A50 = IF((PVO50 >= 0), 0, 1); A50.Name = "A50";
            // Each negative oscillator adds 10, giving a score from 0 to 100 in steps of 10.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over the current and two prior bars, so this line lags behind sharp
            // moves.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Example: Totals of 50, 60, 70 then 40. On the 70 bar the average is 60, so Total is
            // above it. On the next bar the average is about 56.7, so Total at 40 is below it and
            // the event fires.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
