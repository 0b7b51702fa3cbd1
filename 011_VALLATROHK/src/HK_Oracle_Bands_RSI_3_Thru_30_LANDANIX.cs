/*
 * Counts how many of ten close-price RSIs, with periods 3 to 30 in steps of 3, are at or above 50,
 * and scales that count to a 0–100 Total. Total is smoothed with a 3-bar MA, and the code returns
 * one Event series for bars where Total crosses above that average. Each step builds a whole
 * series from the one before, so the order is RSIs, then 0/1 flags, then Total and TotalA, then
 * the crossing.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // if the share of RSI(3, 6, 9, 12, 15, 18, 21, 24, 27, 30) at or above 50 crosses above its 3-bar average then event
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_3_Thru_30_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_RSI_3_Thru_30_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before CLOSE is read, so every series below is built from the provider
            // passed in.
            DataProvider = DP;
            // The number in each name is not the period: Plot5 holds RSI(3) and Plot50 holds
            // RSI(30).
            FormulaData Plot5 = RSI(CLOSE, 3); Plot5.Name = "PlotRSI5";
            FormulaData Plot10 = RSI(CLOSE, 6); Plot10.Name = "PlotRSI10";
            FormulaData Plot15 = RSI(CLOSE, 9); Plot15.Name = "PlotRSI15";
            FormulaData Plot20 = RSI(CLOSE, 12); Plot20.Name = "PlotRSI20";
            FormulaData Plot25 = RSI(CLOSE, 15); Plot25.Name = "PlotRSI25";
            FormulaData Plot30 = RSI(CLOSE, 18); Plot30.Name = "PlotRSI30";
            FormulaData Plot35 = RSI(CLOSE, 21); Plot35.Name = "PlotRSI35";
            FormulaData Plot40 = RSI(CLOSE, 24); Plot40.Name = "PlotRSI40";
            FormulaData Plot45 = RSI(CLOSE, 27); Plot45.Name = "PlotRSI45";
            FormulaData Plot50 = RSI(CLOSE, 30); Plot50.Name = "PlotRSI50";

            // Condition
            FormulaData A5 = IF(Plot5 >= 50, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(Plot10 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(Plot15 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(Plot20 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(Plot25 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(Plot30 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(Plot35 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(Plot40 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(Plot45 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(Plot50 >= 50, 1, 0); A50.Name = "A50";

            // Each flag is 1 when its RSI is at or above 50, and an RSI of exactly 50 counts. The
            // sum therefore runs 0–10, and Total runs 0–100 in steps of 10. For example, seven
            // RSIs at or above 50 give a Total of 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // For example, Totals of 40, 50 and 90 over three bars give a TotalA of 60, and that
            // last 90 sits above it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event goes into the package that the host receives.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
