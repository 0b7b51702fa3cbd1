/*
 * Scores how many of ten look-back windows, from 12 to 120 bars in steps of 12, currently lean
 * toward rising closes, and flags bars where that score crosses above 50. For each window, Run
 * counts up-closes and down-closes, notes which side led most recently, and turns that into a Long
 * or Short series. The ten Long series are summed and scaled into Total. Event is derived from
 * Total and is the package's only output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the "HK" user category; the constructor does no setup, so all work happens in
    /// Run.
    /// </summary>
    [UserCategory("HK")] public class HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XA50 : FormulaBase
    {
        
        public 
        HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XA50()
        {
        }
        
        /// <summary>
        /// DataProvider is assigned from DP before the first reference to C, so every series built
        /// below is computed over the bars supplied in this call.
        /// </summary>
        public override 
        FormulaPackage Run(IDataProvider DP)
        {
            // For window N, A is true on bars whose last N closes hold more up-closes than
            // down-closes, B on the reverse; a flat close counts for neither, and equal counts set
            // neither. E.g. N=12 with 7 ups, 4 downs, 1 flat gives A true. Long holds where A was
            // true more recently than B, Short the opposite, neither when both bar counts match.
            // Total adds the ten 0/1 Long values and multiplies by 10, so it spans 0–100 in steps
            // of 10; six Long windows give 60. TotalA is a 3-bar moving average of Total. Event
            // marks where Total crosses above 50, e.g. 50 then 60.
            this.DataProvider = DP;FormulaData B5 = SUM(IF((C > REF(C, 1)), 1, 0), 12) < SUM(IF((C < REF(C, 1)), 1, 0), 12);B5.Name = "B5";FormulaData A5 = SUM(IF((C > REF(C, 1)), 1, 0), 12) > SUM(IF((C < REF(C, 1)), 1, 0), 12);A5.Name = "A5";FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);Long5.Name = "Long5";Long5.SetAttrs("ColorGreen");FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);Short5.Name = "Short5";Short5.SetAttrs("ColorRed");FormulaData B10 = SUM(IF((C > REF(C, 1)), 1, 0), 24) < SUM(IF((C < REF(C, 1)), 1, 0), 24);B10.Name = "B10";FormulaData A10 = SUM(IF((C > REF(C, 1)), 1, 0), 24) > SUM(IF((C < REF(C, 1)), 1, 0), 24);A10.Name = "A10";FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);Long10.Name = "Long10";Long10.SetAttrs("ColorGreen");FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);Short10.Name = "Short10";Short10.SetAttrs("ColorRed");FormulaData B15 = SUM(IF((C > REF(C, 1)), 1, 0), 36) < SUM(IF((C < REF(C, 1)), 1, 0), 36);B15.Name = "B15";FormulaData A15 = SUM(IF((C > REF(C, 1)), 1, 0), 36) > SUM(IF((C < REF(C, 1)), 1, 0), 36);A15.Name = "A15";FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);Long15.Name = "Long15";Long15.SetAttrs("ColorGreen");FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);Short15.Name = "Short15";Short15.SetAttrs("ColorRed");FormulaData B20 = SUM(IF((C > REF(C, 1)), 1, 0), 48) < SUM(IF((C < REF(C, 1)), 1, 0), 48);B20.Name = "B20";FormulaData A20 = SUM(IF((C > REF(C, 1)), 1, 0), 48) > SUM(IF((C < REF(C, 1)), 1, 0), 48);A20.Name = "A20";FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);Long20.Name = "Long20";Long20.SetAttrs("ColorGreen");FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);Short20.Name = "Short20";Short20.SetAttrs("ColorRed");FormulaData B25 = SUM(IF((C > REF(C, 1)), 1, 0), 60) < SUM(IF((C < REF(C, 1)), 1, 0), 60);B25.Name = "B25";FormulaData A25 = SUM(IF((C > REF(C, 1)), 1, 0), 60) > SUM(IF((C < REF(C, 1)), 1, 0), 60);A25.Name = "A25";FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);Long25.Name = "Long25";Long25.SetAttrs("ColorGreen");FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);Short25.Name = "Short25";Short25.SetAttrs("ColorRed");FormulaData B30 = SUM(IF((C > REF(C, 1)), 1, 0), 72) < SUM(IF((C < REF(C, 1)), 1, 0), 72);B30.Name = "B30";FormulaData A30 = SUM(IF((C > REF(C, 1)), 1, 0), 72) > SUM(IF((C < REF(C, 1)), 1, 0), 72);A30.Name = "A30";FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);Long30.Name = "Long30";Long30.SetAttrs("ColorGreen");FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);Short30.Name = "Short30";Short30.SetAttrs("ColorRed");FormulaData B35 = SUM(IF((C > REF(C, 1)), 1, 0), 84) < SUM(IF((C < REF(C, 1)), 1, 0), 84);B35.Name = "B35";FormulaData A35 = SUM(IF((C > REF(C, 1)), 1, 0), 84) > SUM(IF((C < REF(C, 1)), 1, 0), 84);A35.Name = "A35";FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);Long35.Name = "Long35";Long35.SetAttrs("ColorGreen");FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);Short35.Name = "Short35";Short35.SetAttrs("ColorRed");FormulaData B40 = SUM(IF((C > REF(C, 1)), 1, 0), 96) < SUM(IF((C < REF(C, 1)), 1, 0), 96);B40.Name = "B40";FormulaData A40 = SUM(IF((C > REF(C, 1)), 1, 0), 96) > SUM(IF((C < REF(C, 1)), 1, 0), 96);A40.Name = "A40";FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);Long40.Name = "Long40";Long40.SetAttrs("ColorGreen");FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);Short40.Name = "Short40";Short40.SetAttrs("ColorRed");FormulaData B45 = SUM(IF((C > REF(C, 1)), 1, 0), 108) < SUM(IF((C < REF(C, 1)), 1, 0), 108);B45.Name = "B45";FormulaData A45 = SUM(IF((C > REF(C, 1)), 1, 0), 108) > SUM(IF((C < REF(C, 1)), 1, 0), 108);A45.Name = "A45";FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);Long45.Name = "Long45";Long45.SetAttrs("ColorGreen");FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);Short45.Name = "Short45";Short45.SetAttrs("ColorRed");FormulaData B50 = SUM(IF((C > REF(C, 1)), 1, 0), 120) < SUM(IF((C < REF(C, 1)), 1, 0), 120);B50.Name = "B50";FormulaData A50 = SUM(IF((C > REF(C, 1)), 1, 0), 120) > SUM(IF((C < REF(C, 1)), 1, 0), 120);A50.Name = "A50";FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);Long50.Name = "Long50";Long50.SetAttrs("ColorGreen");FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);Short50.Name = "Short50";Short50.SetAttrs("ColorRed");FormulaData Total = (((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");FormulaData TotalA = MA(Total, 3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");FormulaData Event = CROSSABOVE(Total, 50);Event.Name = "Event";Event.SetAttrs("width2,colorGreen");
            // Only the Event series goes into the package, with an empty string as the second
            // argument.
            return new FormulaPackage(new[]{Event}, "");

        }
        /// <summary>
        /// Returns "Event", the same name as the single series Run returns.
        /// </summary>
        public override 
        string LongName
        {
            get
            {
                return "Event";
            }
        }
        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override 
        string Description
        {
            get
            {
                return "";
            }
        }
    }
}
