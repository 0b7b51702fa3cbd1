/*
 * Counts how many of ten volume oscillators are negative and flags the bar where that count rises
 * above half. Each oscillator is the gap between a faster and a slower EMA of V, as a percentage
 * of the faster one, with periods stepping by 5 from 5 to 55. Only the crossing series, Event, is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PVO_v1_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_5_Thru_50_XA50()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before V or any EMA is used.
            DataProvider = DP;

            // For example, EMAs of 100 and 110 give (100 - 110) / 100 * 100 = -10. The result is
            // negative whenever the slower average is the larger.
            var PVO5 = (EMA(V, 5) - EMA(V, 10)) / EMA(V, 5) * 100; PVO5.Name = "PVO5";
            var PVO10 = (EMA(V, 10) - EMA(V, 15)) / EMA(V, 10) * 100; PVO10.Name = "PVO10";
            var PVO15 = (EMA(V, 15) - EMA(V, 20)) / EMA(V, 15) * 100; PVO15.Name = "PVO15";
            var PVO20 = (EMA(V, 20) - EMA(V, 25)) / EMA(V, 20) * 100; PVO20.Name = "PVO20";
            var PVO25 = (EMA(V, 25) - EMA(V, 30)) / EMA(V, 25) * 100; PVO25.Name = "PVO25";
            var PVO30 = (EMA(V, 30) - EMA(V, 35)) / EMA(V, 30) * 100; PVO30.Name = "PVO30";
            var PVO35 = (EMA(V, 35) - EMA(V, 40)) / EMA(V, 35) * 100; PVO35.Name = "PVO35";
            var PVO40 = (EMA(V, 40) - EMA(V, 45)) / EMA(V, 40) * 100; PVO40.Name = "PVO40";
            var PVO45 = (EMA(V, 45) - EMA(V, 50)) / EMA(V, 45) * 100; PVO45.Name = "PVO45";
            var PVO50 = (EMA(V, 50) - EMA(V, 55)) / EMA(V, 50) * 100; PVO50.Name = "PVO50";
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
            // Each negative oscillator adds 10, so the score runs from 0 to 100 in steps of 10.
            // For example, 4 negatives give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total goes from below 50 to above it, such as 40 then 60. Because of the
            // step size, Total can land exactly on 50.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
