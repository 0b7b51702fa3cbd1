/*
 * Scores how many of ten look-back windows currently lean upward, then flags bars where that score
 * drops below its own short average. Each window counts up-closes against down-closes over 3, 6, 9
 * and so on up to 30 bars. The window's Long series is set when the last up-majority bar is more
 * recent than the last down-majority bar. All ten Long series are summed and scaled into Total.
 * Run smooths Total and returns only the crossing signal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XBS : FormulaBase {
        public HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XBS() {}

        /// <summary>
        /// Runs once per data set, building the series in order from close-to-close changes to
        /// per-window Long and Short, then Total, TotalA and finally Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored before any series is built, so C and the other series
            // functions below work on the supplied bars.
            this.DataProvider = DP;
            // The two sums count up-closes and down-closes over the last 3 bars, and B5 holds
            // where down-closes outnumber up-closes. A bar whose close equals the previous close
            // adds to neither count. For closes changing +, −, flat, both counts are 1, so neither
            // B5 nor A5 holds.
            var B5 =( (SUM(IF((C > REF(C,1)),1,0),3)<SUM(IF((C<REF(C,1)),1,0),3)));
            B5.Name = "B5";
            // A5 is the mirror test, holding where up-closes outnumber down-closes. A5 and B5
            // never hold on the same bar.
            var A5 = (SUM(IF((C>REF(C,1)),1,0),3)>SUM(IF((C<REF(C,1)),1,0),3));
            A5.Name = "A5";
            // Long5 holds when the latest up-majority bar is nearer than the latest down-majority
            // bar. For example, A5 two bars ago and B5 five bars ago gives 2 < 5, so Long5 holds.
            var Long5 = (BARSSINCE(A5)<BARSSINCE(B5));
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the strict opposite, so both are false only when the two bars-since counts
            // are equal.
            var Short5 = (BARSSINCE(A5)>BARSSINCE(B5));
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The remaining nine blocks repeat the same logic with windows of 6, 9, 12, 15, 18,
            // 21, 24, 27 and 30 bars, so each window needs that many bars of history.
            var B10 =( (SUM(IF((C>REF(C,1)),1,0),6)<SUM(IF((C<REF(C,1)),1,0),6)));
            B10.Name = "B10";
            var A10 = (SUM(IF((C>REF(C,1)),1,0),6)>SUM(IF((C<REF(C,1)),1,0),6));
            A10.Name = "A10";
            var Long10 = (BARSSINCE(A10)<BARSSINCE(B10));
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = (BARSSINCE(A10)>BARSSINCE(B10));
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            var B15 =( (SUM(IF((C>REF(C,1)),1,0),9)<SUM(IF((C<REF(C,1)),1,0),9)));
            B15.Name = "B15";
            var A15 = (SUM(IF((C>REF(C,1)),1,0),9)>SUM(IF((C<REF(C,1)),1,0),9));
            A15.Name = "A15";
            var Long15 = (BARSSINCE(A15)<BARSSINCE(B15));
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            var Short15 = (BARSSINCE(A15)>BARSSINCE(B15));
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            var B20 =( (SUM(IF((C>REF(C,1)),1,0),12)<SUM(IF((C<REF(C,1)),1,0),12)));
            B20.Name = "B20";
            var A20 = (SUM(IF((C>REF(C,1)),1,0),12)>SUM(IF((C<REF(C,1)),1,0),12));
            A20.Name = "A20";
            var Long20 = (BARSSINCE(A20)<BARSSINCE(B20));
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            var Short20 = (BARSSINCE(A20)>BARSSINCE(B20));
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            var B25 =( (SUM(IF((C>REF(C,1)),1,0),15)<SUM(IF((C<REF(C,1)),1,0),15)));
            B25.Name = "B25";
            var A25 = (SUM(IF((C>REF(C,1)),1,0),15)>SUM(IF((C<REF(C,1)),1,0),15));
            A25.Name = "A25";
            var Long25 = (BARSSINCE(A25)<BARSSINCE(B25));
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            var Short25 = (BARSSINCE(A25)>BARSSINCE(B25));
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            var B30 =( (SUM(IF((C>REF(C,1)),1,0),18)<SUM(IF((C<REF(C,1)),1,0),18)));
            B30.Name = "B30";
            var A30 = (SUM(IF((C>REF(C,1)),1,0),18)>SUM(IF((C<REF(C,1)),1,0),18));
            A30.Name = "A30";
            var Long30 = (BARSSINCE(A30)<BARSSINCE(B30));
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            var Short30 = (BARSSINCE(A30)>BARSSINCE(B30));
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            var B35 =( (SUM(IF((C>REF(C,1)),1,0),21)<SUM(IF((C<REF(C,1)),1,0),21)));
            B35.Name = "B35";
            var A35 = (SUM(IF((C>REF(C,1)),1,0),21)>SUM(IF((C<REF(C,1)),1,0),21));
            A35.Name = "A35";
            var Long35 = (BARSSINCE(A35)<BARSSINCE(B35));
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            var Short35 = (BARSSINCE(A35)>BARSSINCE(B35));
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            var B40 =( (SUM(IF((C>REF(C,1)),1,0),24)<SUM(IF((C<REF(C,1)),1,0),24)));
            B40.Name = "B40";
            var A40 = (SUM(IF((C>REF(C,1)),1,0),24)>SUM(IF((C<REF(C,1)),1,0),24));
            A40.Name = "A40";
            var Long40 = (BARSSINCE(A40)<BARSSINCE(B40));
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            var Short40 = (BARSSINCE(A40)>BARSSINCE(B40));
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            var B45 =( (SUM(IF((C>REF(C,1)),1,0),27)<SUM(IF((C<REF(C,1)),1,0),27)));
            B45.Name = "B45";
            var A45 = (SUM(IF((C>REF(C,1)),1,0),27)>SUM(IF((C<REF(C,1)),1,0),27));
            A45.Name = "A45";
            var Long45 = (BARSSINCE(A45)<BARSSINCE(B45));
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            var Short45 = (BARSSINCE(A45)>BARSSINCE(B45));
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            var B50 =( (SUM(IF((C>REF(C,1)),1,0),30)<SUM(IF((C<REF(C,1)),1,0),30)));
            B50.Name = "B50";
            var A50 = (SUM(IF((C>REF(C,1)),1,0),30)>SUM(IF((C<REF(C,1)),1,0),30));
            A50.Name = "A50";
            var Long50 = (BARSSINCE(A50)<BARSSINCE(B50));
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            var Short50 = (BARSSINCE(A50)>BARSSINCE(B50));
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long condition counts as 1 when it holds, so Total steps by 10 from 0 to 100.
            // With seven of the ten windows Long, Total is 70.
            var Total = ( (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total and lags it. If Total goes 100, 100, 70,
            // then TotalA is 90 on the third bar.
            var TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total passes from at or above TotalA to below it. In the
            // example above, Total at 70 against TotalA at 90 gives a crossing on that bar if
            // Total was not already below.
            var Event = CROSSBELOW(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event is packaged as output, and the package's second argument is an empty
            // string.
            var results = new FormulaData[]{Event};
            return new FormulaPackage(results, "");
        }

        /// <summary>
        /// LongName returns the same text as the returned series' name.
        /// </summary>
        public override string LongName {
            get {
                return "Event";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
