/*
 * Counts, across ten look-back windows on the H and L series, how many show buy pressure at least
 * equal to sell pressure, and signals when that count rises above the midpoint. For each window n
 * from 5 to 50 in steps of 5, bp and sp yield a percentage spread ttf, and each spread becomes a
 * 0/1 flag for being non-negative. The flags are summed and scaled into Total, and Event, the only
 * series returned, marks Total crossing above the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

    /////////////////////////////////////////////////////////////////////////////////////
    /// Oracle Bands + Trend-Trigger Factor - 5 Thru 50 converted to Edge language
    /////////////////////////////////////////////////////////////////////////////////////

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_5_Thru_50_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_Trend_Trigger_Factor_5_Thru_50_XA50()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stores the provider on the base class before any series below is built; keep it
            // ahead of them.
            DataProvider = DP;

            // bp takes the highest H over the last 5 bars minus the lowest L of the 5-bar window
            // ending 5 bars earlier, REF doing the shift; sp mirrors this with the earlier high
            // and the current low.
            FormulaData bp5 = HHV(H, 5.0) - REF(LLV(L, 5.0), 5.0); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 5.0), 5.0) - LLV(L, 5.0); sp5.Name = "sp5";
            // ttf is the gap between the pressures as a percentage of their mean: bp = 3 and sp =
            // 5 give −2 / (0.5 * 8) * 100 = −50, which later yields a 0 flag.
            FormulaData ttf5 = (bp5 - sp5) / (.5 * (bp5 + sp5)) * 100.0; ttf5.Name = "ttf5";
            
            // Here the suffix equals the window, so the blocks run 10, 15, 20 … 50, each repeating
            // the formulas above.
            FormulaData bp10 = HHV(H, 10.0) - REF(LLV(L, 10.0), 10.0); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 10.0), 10.0) - LLV(L, 10.0); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (.5 * (bp10 + sp10)) * 100.0; ttf10.Name = "ttf10";
            
            FormulaData bp15 = HHV(H, 15.0) - REF(LLV(L, 15.0), 15.0); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 15.0), 15.0) - LLV(L, 15.0); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (.5 * (bp15 + sp15)) * 100.0; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 20.0) - REF(LLV(L, 20.0), 20.0); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 20.0), 20.0) - LLV(L, 20.0); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (.5 * (bp20 + sp20)) * 100.0; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 25.0) - REF(LLV(L, 25.0), 25.0); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 25.0), 25.0) - LLV(L, 25.0); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (.5 * (bp25 + sp25)) * 100.0; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 30.0) - REF(LLV(L, 30.0), 30.0); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 30.0), 30.0) - LLV(L, 30.0); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (.5 * (bp30 + sp30)) * 100.0; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 35.0) - REF(LLV(L, 35.0), 35.0); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 35.0), 35.0) - LLV(L, 35.0); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (.5 * (bp35 + sp35)) * 100.0; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 40.0) - REF(LLV(L, 40.0), 40.0); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 40.0), 40.0) - LLV(L, 40.0); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (.5 * (bp40 + sp40)) * 100.0; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 45.0) - REF(LLV(L, 45.0), 45.0); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 45.0), 45.0) - LLV(L, 45.0); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (.5 * (bp45 + sp45)) * 100.0; ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 50.0) - REF(LLV(L, 50.0), 50.0); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 50.0), 50.0) - LLV(L, 50.0); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (.5 * (bp50 + sp50)) * 100.0; ttf50.Name = "ttf50";

            // A flag is 1 when its ttf is zero or above and 0 otherwise, so an exactly balanced
            // window still counts as set.
            FormulaData A5 = IF((ttf5 >= 0.0), 1.0, 0.0); A5.Name = "A5";
            FormulaData A10 = IF((ttf10 >= 0.0), 1.0, 0.0); A10.Name = "A10";
            FormulaData A15 = IF((ttf15 >= 0.0), 1.0, 0.0); A15.Name = "A15";
            FormulaData A20 = IF((ttf20 >= 0.0), 1.0, 0.0); A20.Name = "A20";
            FormulaData A25 = IF((ttf25 >= 0.0), 1.0, 0.0); A25.Name = "A25";
            FormulaData A30 = IF((ttf30 >= 0.0), 1.0, 0.0); A30.Name = "A30";
            FormulaData A35 = IF((ttf35 >= 0.0), 1.0, 0.0); A35.Name = "A35";
            FormulaData A40 = IF((ttf40 >= 0.0), 1.0, 0.0); A40.Name = "A40";
            FormulaData A45 = IF((ttf45 >= 0.0), 1.0, 0.0); A45.Name = "A45";
            FormulaData A50 = IF((ttf50 >= 0.0), 1.0, 0.0); A50.Name = "A50";
            // Ten flags times 10 keep Total between 0 and 100 in steps of 10; four non-negative
            // windows give 40, six give 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event compares Total with the constant 50 rather than with a moving average, so
            // ending above the line takes at least six set flags; it is drawn green.
            FormulaData Event = CROSSABOVE(Total, 50.0); Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Event is the single series in the package; the intermediate series are not returned
            // themselves.
            var outputStructure = new[]
            {
                    Event
            };

            return new FormulaPackage(outputStructure, "");

        }

        /// <summary>
        /// LongName gives the same text as the Event series name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description { get { return ""; } }

    }

}
