/*
 * Scores how many of ten lookback windows, 13 to 130 bars in steps of 13, currently lean toward
 * rising closes, and flags the bar where that score crosses above 50. For each window, up-closes
 * are counted against down-closes to build a pair of condition series, and the more recent of the
 * two decides a Long flag. The Long flags are summed and scaled into Total, and the returned
 * package holds only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_XA50()
        {
        }
        /// <summary>
        /// Every series below is derived from the close series C, so Run must be called again
        /// whenever the provider's bars change.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression is built, so that C and the helper functions
            // below work against this provider's bars.
            DataProvider = DP;
            // Compares counts of up-closes and down-closes over the last 13 bars, where a bar
            // equal to the previous close counts toward neither. For example, 8 up, 4 down and 1
            // unchanged makes A5 true and B5 false. Equal counts leave both false.
            var B5 = (SUM(IF((C > REF(C, 1)), 1, 0), 13) < SUM(IF((C < REF(C, 1)), 1, 0), 13)); B5.Name = "B5";
            var A5 = (SUM(IF((C > REF(C, 1)), 1, 0), 13) > SUM(IF((C < REF(C, 1)), 1, 0), 13)); A5.Name = "A5";
            // Long5 holds when A5 was true more recently than B5. If A5 held this bar (0 bars
            // since) and B5 last held 6 bars ago, Long5 is true. When both counts are equal,
            // neither Long5 nor Short5 holds.
            var Long5 = ((BARSSINCE(A5)) < (BARSSINCE(B5))); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            var Short5 = ((BARSSINCE(A5)) > (BARSSINCE(B5))); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Each later block repeats the same test with a window of 13 times its step, so the
            // suffix 5k pairs with a window of 13k bars, up to 130 at suffix 50.
            var B10 = (SUM(IF((C > REF(C, 1)), 1, 0), 26) < SUM(IF((C < REF(C, 1)), 1, 0), 26)); B10.Name = "B10";
            var A10 = (SUM(IF((C > REF(C, 1)), 1, 0), 26) > SUM(IF((C < REF(C, 1)), 1, 0), 26)); A10.Name = "A10";
            var Long10 = ((BARSSINCE(A10)) < (BARSSINCE(B10))); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            var Short10 = ((BARSSINCE(A10)) > (BARSSINCE(B10))); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            var B15 = (SUM(IF((C > REF(C, 1)), 1, 0), 39) < SUM(IF((C < REF(C, 1)), 1, 0), 39)); B15.Name = "B15";
            var A15 = (SUM(IF((C > REF(C, 1)), 1, 0), 39) > SUM(IF((C < REF(C, 1)), 1, 0), 39)); A15.Name = "A15";
            var Long15 = ((BARSSINCE(A15)) < (BARSSINCE(B15))); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            var Short15 = ((BARSSINCE(A15)) > (BARSSINCE(B15))); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            var B20 = (SUM(IF((C > REF(C, 1)), 1, 0), 52) < SUM(IF((C < REF(C, 1)), 1, 0), 52)); B20.Name = "B20";
            var A20 = (SUM(IF((C > REF(C, 1)), 1, 0), 52) > SUM(IF((C < REF(C, 1)), 1, 0), 52)); A20.Name = "A20";
            var Long20 = ((BARSSINCE(A20)) < (BARSSINCE(B20))); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            var Short20 = ((BARSSINCE(A20)) > (BARSSINCE(B20))); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            var B25 = (SUM(IF((C > REF(C, 1)), 1, 0), 65) < SUM(IF((C < REF(C, 1)), 1, 0), 65)); B25.Name = "B25";
            var A25 = (SUM(IF((C > REF(C, 1)), 1, 0), 65) > SUM(IF((C < REF(C, 1)), 1, 0), 65)); A25.Name = "A25";
            var Long25 = ((BARSSINCE(A25)) < (BARSSINCE(B25))); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            var Short25 = ((BARSSINCE(A25)) > (BARSSINCE(B25))); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            var B30 = (SUM(IF((C > REF(C, 1)), 1, 0), 78) < SUM(IF((C < REF(C, 1)), 1, 0), 78)); B30.Name = "B30";
            var A30 = (SUM(IF((C > REF(C, 1)), 1, 0), 78) > SUM(IF((C < REF(C, 1)), 1, 0), 78)); A30.Name = "A30";
            var Long30 = ((BARSSINCE(A30)) < (BARSSINCE(B30))); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            var Short30 = ((BARSSINCE(A30)) > (BARSSINCE(B30))); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            var B35 = (SUM(IF((C > REF(C, 1)), 1, 0), 91) < SUM(IF((C < REF(C, 1)), 1, 0), 91)); B35.Name = "B35";
            var A35 = (SUM(IF((C > REF(C, 1)), 1, 0), 91) > SUM(IF((C < REF(C, 1)), 1, 0), 91)); A35.Name = "A35";
            var Long35 = ((BARSSINCE(A35)) < (BARSSINCE(B35))); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            var Short35 = ((BARSSINCE(A35)) > (BARSSINCE(B35))); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            var B40 = (SUM(IF((C > REF(C, 1)), 1, 0), 104) < SUM(IF((C < REF(C, 1)), 1, 0), 104)); B40.Name = "B40";
            var A40 = (SUM(IF((C > REF(C, 1)), 1, 0), 104) > SUM(IF((C < REF(C, 1)), 1, 0), 104)); A40.Name = "A40";
            var Long40 = ((BARSSINCE(A40)) < (BARSSINCE(B40))); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            var Short40 = ((BARSSINCE(A40)) > (BARSSINCE(B40))); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            var B45 = (SUM(IF((C > REF(C, 1)), 1, 0), 117) < SUM(IF((C < REF(C, 1)), 1, 0), 117)); B45.Name = "B45";
            var A45 = (SUM(IF((C > REF(C, 1)), 1, 0), 117) > SUM(IF((C < REF(C, 1)), 1, 0), 117)); A45.Name = "A45";
            var Long45 = ((BARSSINCE(A45)) < (BARSSINCE(B45))); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            var Short45 = ((BARSSINCE(A45)) > (BARSSINCE(B45))); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            var B50 = (SUM(IF((C > REF(C, 1)), 1, 0), 130) < SUM(IF((C < REF(C, 1)), 1, 0), 130)); B50.Name = "B50";
            var A50 = (SUM(IF((C > REF(C, 1)), 1, 0), 130) > SUM(IF((C < REF(C, 1)), 1, 0), 130)); A50.Name = "A50";
            var Long50 = ((BARSSINCE(A50)) < (BARSSINCE(B50))); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            var Short50 = ((BARSSINCE(A50)) > (BARSSINCE(B50))); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // With ten flags each counted as 0 or 1, Total runs from 0 to 100 in steps of 10. Six
            // Long flags true gives 60.
            var Total = (((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var TotalA = (MA(Total, 3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total passes above 50, such as a move from 40 on the previous
            // bar to 60 on this one. Staying at 60 does not fire again.
            var Event = (CROSSABOVE(Total, 50)); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
            // Event is the only series handed back to the caller.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// This name matches the single series returned by Run.
        /// </summary>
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
    }
}
