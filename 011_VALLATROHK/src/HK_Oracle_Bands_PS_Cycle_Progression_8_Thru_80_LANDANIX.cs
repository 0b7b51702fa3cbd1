/*
 * Builds a buy-signal series from closing prices by checking bar-to-bar direction over ten
 * lookback windows, 8 to 80 bars in steps of 8. For each window it counts up-closes against
 * down-closes, marks which side last held the majority, and turns that into a long state. The ten
 * long states are added and scaled into a 0–100 score. The single output flags bars where that
 * score crosses above its own 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula that returns one series, Event, built from the close series C inside Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80_LANDANIX : FormulaBase
    {

        public HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series expression below is built.
            DataProvider = DP;

            // A bar counts as up when its close beats the prior close, and down when it falls
            // below it; an unchanged close counts as neither. B5 is true when down-closes
            // outnumber up-closes over the last 8 bars. For example, 2 ups, 5 downs and 1 flat
            // make B5 true and A5 false, and a 4–4 tie leaves both false.
            var B5 = SUM(IF(C > REF(C, 1), 1, 0), 8) < SUM(IF(C < REF(C, 1), 1, 0), 8); B5.Name = "B5";
            var A5 = SUM(IF(C > REF(C, 1), 1, 0), 8) > SUM(IF(C < REF(C, 1), 1, 0), 8); A5.Name = "A5";
            // Long5 holds from the latest up-majority bar until a later down-majority bar appears,
            // so it stays set through tied bars. Short5 is its mirror, so a single window is long,
            // short, or neither.
            var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            
            // Same logic as the 8-bar block with a 16-bar window; each later block adds 8 bars, up
            // to 80.
            var B10 = SUM(IF(C > REF(C, 1), 1, 0), 16) < SUM(IF(C < REF(C, 1), 1, 0), 16); B10.Name = "B10";
            var A10 = SUM(IF(C > REF(C, 1), 1, 0), 16) > SUM(IF(C < REF(C, 1), 1, 0), 16); A10.Name = "A10";
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            
            var B15 = SUM(IF(C > REF(C, 1), 1, 0), 24) < SUM(IF(C < REF(C, 1), 1, 0), 24); B15.Name = "B15";
            var A15 = SUM(IF(C > REF(C, 1), 1, 0), 24) > SUM(IF(C < REF(C, 1), 1, 0), 24); A15.Name = "A15";
            var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            
            var B20 = SUM(IF(C > REF(C, 1), 1, 0), 32) < SUM(IF(C < REF(C, 1), 1, 0), 32); B20.Name = "B20";
            var A20 = SUM(IF(C > REF(C, 1), 1, 0), 32) > SUM(IF(C < REF(C, 1), 1, 0), 32); A20.Name = "A20";
            var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            
            var B25 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B25.Name = "B25";
            var A25 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A25.Name = "A25";
            var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            
            var B30 = SUM(IF(C > REF(C, 1), 1, 0), 48) < SUM(IF(C < REF(C, 1), 1, 0), 48); B30.Name = "B30";
            var A30 = SUM(IF(C > REF(C, 1), 1, 0), 48) > SUM(IF(C < REF(C, 1), 1, 0), 48); A30.Name = "A30";
            var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            
            var B35 = SUM(IF(C > REF(C, 1), 1, 0), 56) < SUM(IF(C < REF(C, 1), 1, 0), 56); B35.Name = "B35";
            var A35 = SUM(IF(C > REF(C, 1), 1, 0), 56) > SUM(IF(C < REF(C, 1), 1, 0), 56); A35.Name = "A35";
            var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            
            var B40 = SUM(IF(C > REF(C, 1), 1, 0), 64) < SUM(IF(C < REF(C, 1), 1, 0), 64); B40.Name = "B40";
            var A40 = SUM(IF(C > REF(C, 1), 1, 0), 64) > SUM(IF(C < REF(C, 1), 1, 0), 64); A40.Name = "A40";
            var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            
            var B45 = SUM(IF(C > REF(C, 1), 1, 0), 72) < SUM(IF(C < REF(C, 1), 1, 0), 72); B45.Name = "B45";
            var A45 = SUM(IF(C > REF(C, 1), 1, 0), 72) > SUM(IF(C < REF(C, 1), 1, 0), 72); A45.Name = "A45";
            var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            
            var B50 = SUM(IF(C > REF(C, 1), 1, 0), 80) < SUM(IF(C < REF(C, 1), 1, 0), 80); B50.Name = "B50";
            var A50 = SUM(IF(C > REF(C, 1), 1, 0), 80) > SUM(IF(C < REF(C, 1), 1, 0), 80); A50.Name = "A50";
            var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            
            // Each Long value adds 0 or 1, so Total runs from 0 to 100 in steps of 10. For
            // example, if only the 8-, 16- and 24-bar windows are long, Total is 30.
            var Total = (Long5 + Long10 + Long15 + Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;  Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // 3-bar moving average of Total; with Totals of 30, 40 and 50 it is 40.
            var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Flags bars where Total crosses above TotalA, which means the count of long windows
            // is rising faster than its recent average.
            var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            
            // Only Event goes into the package, so the Short series, Total and TotalA are not part
            // of the output.
            return new FormulaPackage(new FormulaData[] { Event },"");
        }

        /// <summary>
        /// Display name that matches the name of the returned series.
        /// </summary>
        public override string LongName => "Event";
        
        public override string Description => "";
    }
}
