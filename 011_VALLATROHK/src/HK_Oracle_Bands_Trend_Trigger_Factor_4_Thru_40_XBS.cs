/*
 * Counts, across ten look-back windows on the H and L series, how many show buy pressure at least
 * equal to sell pressure, and signals when that count drops below its own short average. For each
 * window n from 4 to 40 in steps of 4, bp and sp yield a percentage spread ttf, and each spread
 * becomes a 0/1 flag for being non-negative. The flags are summed and scaled into Total, Total is
 * smoothed into TotalA, and the bars where Total crosses below TotalA form Event, the only series
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

    /////////////////////////////////////////////////////////////////////////////////////
    /// Oracle Bands + Trend-Trigger Factor - 4 Thru 40 converted to Edge language
    /////////////////////////////////////////////////////////////////////////////////////

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XBS : FormulaBase
    {

        public HK_Oracle_Bands_Trend_Trigger_Factor_4_Thru_40_XBS()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stores the provider on the base class before any series below is built; keep it
            // ahead of them.
            DataProvider = DP;

            // bp takes the highest H over the last 4 bars minus the lowest L of the 4-bar window
            // ending 4 bars earlier, REF doing the shift; sp mirrors this with the earlier high
            // and the current low.
            FormulaData bp5 = HHV(H, 4.0) - REF(LLV(L, 4.0), 4.0); bp5.Name = "bp5";
            FormulaData sp5 = REF(HHV(H, 4.0), 4.0) - LLV(L, 4.0); sp5.Name = "sp5";
            // ttf is the gap between the pressures as a percentage of their mean: bp = 6 and sp =
            // 2 give 4 / (0.5 * 8) * 100 = 100, and while bp + sp is positive its sign follows bp
            // − sp.
            FormulaData ttf5 = (bp5 - sp5) / (.5 * (bp5 + sp5)) * 100.0; ttf5.Name = "ttf5";
            
            // The suffixes 5 to 50 label the windows 4, 8, 12 … 40, so each block repeats the
            // formulas above with the window raised by 4.
            FormulaData bp10 = HHV(H, 8.0) - REF(LLV(L, 8.0), 8.0); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 8.0), 8.0) - LLV(L, 8.0); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (.5 * (bp10 + sp10)) * 100.0; ttf10.Name = "ttf10";
            
            FormulaData bp15 = HHV(H, 12.0) - REF(LLV(L, 12.0), 12.0); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 12.0), 12.0) - LLV(L, 12.0); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (.5 * (bp15 + sp15)) * 100.0; ttf15.Name = "ttf15";
            
            FormulaData bp20 = HHV(H, 16.0) - REF(LLV(L, 16.0), 16.0); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 16.0), 16.0) - LLV(L, 16.0); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (.5 * (bp20 + sp20)) * 100.0; ttf20.Name = "ttf20";
            
            FormulaData bp25 = HHV(H, 20.0) - REF(LLV(L, 20.0), 20.0); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 20.0), 20.0) - LLV(L, 20.0); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (.5 * (bp25 + sp25)) * 100.0; ttf25.Name = "ttf25";
            
            FormulaData bp30 = HHV(H, 24.0) - REF(LLV(L, 24.0), 24.0); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 24.0), 24.0) - LLV(L, 24.0); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (.5 * (bp30 + sp30)) * 100.0; ttf30.Name = "ttf30";
            
            FormulaData bp35 = HHV(H, 28.0) - REF(LLV(L, 28.0), 28.0); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 28.0), 28.0) - LLV(L, 28.0); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (.5 * (bp35 + sp35)) * 100.0; ttf35.Name = "ttf35";
            
            FormulaData bp40 = HHV(H, 32.0) - REF(LLV(L, 32.0), 32.0); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 32.0), 32.0) - LLV(L, 32.0); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (.5 * (bp40 + sp40)) * 100.0; ttf40.Name = "ttf40";
            
            FormulaData bp45 = HHV(H, 36.0) - REF(LLV(L, 36.0), 36.0); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 36.0), 36.0) - LLV(L, 36.0); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (.5 * (bp45 + sp45)) * 100.0; ttf45.Name = "ttf45";
            
            FormulaData bp50 = HHV(H, 40.0) - REF(LLV(L, 40.0), 40.0); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 40.0), 40.0) - LLV(L, 40.0); sp50.Name = "sp50";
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
            // Ten flags times 10 keep Total between 0 and 100 in steps of 10; seven non-negative
            // windows give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total, so it trails Total's step changes.
            FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bars where Total crosses below TotalA and is drawn red.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the single series in the package; Total and TotalA feed it but are not
            // returned themselves.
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
