/*
 * Scores trend persistence across ten lookback windows of 6 to 60 bars, then flags the bar where
 * that score drops below its own short average. For each window, the code compares counts of
 * up-closes and down-closes and uses BARSSINCE to find which side dominated most recently, giving
 * a Long or Short flag per window. Run builds every series from the closing-price series C, sums
 * the ten Long flags into a 0-to-100 Total, smooths it over 3 bars and returns only the crossing
 * event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_6_Thru_60_XBS()
        {
        }

        /// <summary>
        /// Each FormulaData is a whole per-bar series, so each line computes across all bars at
        /// once. The 6-bar block repeats for 12, 18 and so on up to 60 bars. The number in each
        /// name is five sixths of the window length, not the window itself.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since C, REF and the other inherited functions
            // read bar data through the formula's provider.
            this.DataProvider = DP;
            // IF gives 1 on each bar whose close rose versus the prior close and 0 otherwise, and
            // SUM adds the last 6 of those; the same is done for falling closes. Unchanged closes
            // count toward neither side, so 6 bars with 2 up, 3 down and 1 flat make B5 true and
            // A5 false.
            FormulaData Q10 = SUM((IF((C > REF(C, 1)), 1, 0)), 6) < SUM((IF((C < REF(C, 1)), 1, 0)), 6);
            Q10.Name = "B5";
            FormulaData Q12 = SUM((IF((C > REF(C, 1)), 1, 0)), 6) > SUM((IF((C < REF(C, 1)), 1, 0)), 6);
            Q12.Name = "A5";
            // Whichever of A5 or B5 was true more recently wins. If A5 was last true 2 bars ago
            // and B5 4 bars ago, then 2 < 4 makes Long5 true. On tied bars neither condition
            // fires, so the result follows the last dominant side. Long5 and Short5 are both false
            // only when the two distances are equal.
            FormulaData Q13 = BARSSINCE(Q12) < BARSSINCE(Q10);
            Q13.Name = "Long5";
            Q13.SetAttrs("ColorGreen");
            FormulaData Q15 = BARSSINCE(Q12) > BARSSINCE(Q10);
            Q15.Name = "Short5";
            Q15.SetAttrs("ColorRed");
            // Same construction with a 12-bar window; each later block adds another 6 bars.
            FormulaData Q16 = SUM((IF((C > REF(C, 1)), 1, 0)), 12) < SUM((IF((C < REF(C, 1)), 1, 0)), 12);
            Q16.Name = "B10";
            FormulaData Q18 = SUM((IF((C > REF(C, 1)), 1, 0)), 12) > SUM((IF((C < REF(C, 1)), 1, 0)), 12);
            Q18.Name = "A10";
            FormulaData Q19 = BARSSINCE(Q18) < BARSSINCE(Q16);
            Q19.Name = "Long10";
            Q19.SetAttrs("ColorGreen");
            FormulaData Q21 = BARSSINCE(Q18) > BARSSINCE(Q16);
            Q21.Name = "Short10";
            Q21.SetAttrs("ColorRed");
            FormulaData Q22 = SUM((IF((C > REF(C, 1)), 1, 0)), 18) < SUM((IF((C < REF(C, 1)), 1, 0)), 18);
            Q22.Name = "B15";
            FormulaData Q24 = SUM((IF((C > REF(C, 1)), 1, 0)), 18) > SUM((IF((C < REF(C, 1)), 1, 0)), 18);
            Q24.Name = "A15";
            FormulaData Q25 = BARSSINCE(Q24) < BARSSINCE(Q22);
            Q25.Name = "Long15";
            Q25.SetAttrs("ColorGreen");
            FormulaData Q27 = BARSSINCE(Q24) > BARSSINCE(Q22);
            Q27.Name = "Short15";
            Q27.SetAttrs("ColorRed");
            FormulaData Q28 = SUM((IF((C > REF(C, 1)), 1, 0)), 24) < SUM((IF((C < REF(C, 1)), 1, 0)), 24);
            Q28.Name = "B20";
            FormulaData Q30 = SUM((IF((C > REF(C, 1)), 1, 0)), 24) > SUM((IF((C < REF(C, 1)), 1, 0)), 24);
            Q30.Name = "A20";
            FormulaData Q31 = BARSSINCE(Q30) < BARSSINCE(Q28);
            Q31.Name = "Long20";
            Q31.SetAttrs("ColorGreen");
            FormulaData Q33 = BARSSINCE(Q30) > BARSSINCE(Q28);
            Q33.Name = "Short20";
            Q33.SetAttrs("ColorRed");
            FormulaData Q34 = SUM((IF((C > REF(C, 1)), 1, 0)), 30) < SUM((IF((C < REF(C, 1)), 1, 0)), 30);
            Q34.Name = "B25";
            FormulaData Q36 = SUM((IF((C > REF(C, 1)), 1, 0)), 30) > SUM((IF((C < REF(C, 1)), 1, 0)), 30);
            Q36.Name = "A25";
            FormulaData Q37 = BARSSINCE(Q36) < BARSSINCE(Q34);
            Q37.Name = "Long25";
            Q37.SetAttrs("ColorGreen");
            FormulaData Q39 = BARSSINCE(Q36) > BARSSINCE(Q34);
            Q39.Name = "Short25";
            Q39.SetAttrs("ColorRed");
            FormulaData Q40 = SUM((IF((C > REF(C, 1)), 1, 0)), 36) < SUM((IF((C < REF(C, 1)), 1, 0)), 36);
            Q40.Name = "B30";
            FormulaData Q42 = SUM((IF((C > REF(C, 1)), 1, 0)), 36) > SUM((IF((C < REF(C, 1)), 1, 0)), 36);
            Q42.Name = "A30";
            FormulaData Q43 = BARSSINCE(Q42) < BARSSINCE(Q40);
            Q43.Name = "Long30";
            Q43.SetAttrs("ColorGreen");
            FormulaData Q45 = BARSSINCE(Q42) > BARSSINCE(Q40);
            Q45.Name = "Short30";
            Q45.SetAttrs("ColorRed");
            FormulaData Q46 = SUM((IF((C > REF(C, 1)), 1, 0)), 42) < SUM((IF((C < REF(C, 1)), 1, 0)), 42);
            Q46.Name = "B35";
            FormulaData Q48 = SUM((IF((C > REF(C, 1)), 1, 0)), 42) > SUM((IF((C < REF(C, 1)), 1, 0)), 42);
            Q48.Name = "A35";
            FormulaData Q49 = BARSSINCE(Q48) < BARSSINCE(Q46);
            Q49.Name = "Long35";
            Q49.SetAttrs("ColorGreen");
            FormulaData Q51 = BARSSINCE(Q48) > BARSSINCE(Q46);
            Q51.Name = "Short35";
            Q51.SetAttrs("ColorRed");
            FormulaData Q52 = SUM((IF((C > REF(C, 1)), 1, 0)), 48) < SUM((IF((C < REF(C, 1)), 1, 0)), 48);
            Q52.Name = "B40";
            FormulaData Q54 = SUM((IF((C > REF(C, 1)), 1, 0)), 48) > SUM((IF((C < REF(C, 1)), 1, 0)), 48);
            Q54.Name = "A40";
            FormulaData Q55 = BARSSINCE(Q54) < BARSSINCE(Q52);
            Q55.Name = "Long40";
            Q55.SetAttrs("ColorGreen");
            FormulaData Q57 = BARSSINCE(Q54) > BARSSINCE(Q52);
            Q57.Name = "Short40";
            Q57.SetAttrs("ColorRed");
            FormulaData Q58 = SUM((IF((C > REF(C, 1)), 1, 0)), 54) < SUM((IF((C < REF(C, 1)), 1, 0)), 54);
            Q58.Name = "B45";
            FormulaData Q60 = SUM((IF((C > REF(C, 1)), 1, 0)), 54) > SUM((IF((C < REF(C, 1)), 1, 0)), 54);
            Q60.Name = "A45";
            FormulaData Q61 = BARSSINCE(Q60) < BARSSINCE(Q58);
            Q61.Name = "Long45";
            Q61.SetAttrs("ColorGreen");
            FormulaData Q63 = BARSSINCE(Q60) > BARSSINCE(Q58);
            Q63.Name = "Short45";
            Q63.SetAttrs("ColorRed");
            FormulaData Q64 = SUM((IF((C > REF(C, 1)), 1, 0)), 60) < SUM((IF((C < REF(C, 1)), 1, 0)), 60);
            Q64.Name = "B50";
            FormulaData Q66 = SUM((IF((C > REF(C, 1)), 1, 0)), 60) > SUM((IF((C < REF(C, 1)), 1, 0)), 60);
            Q66.Name = "A50";
            FormulaData Q67 = BARSSINCE(Q66) < BARSSINCE(Q64);
            Q67.Name = "Long50";
            Q67.SetAttrs("ColorGreen");
            FormulaData Q69 = BARSSINCE(Q66) > BARSSINCE(Q64);
            Q69.Name = "Short50";
            Q69.SetAttrs("ColorRed");
            // Adds the ten Long flags and scales by ten, so Total reflects how many windows
            // currently favour up-closes: seven set flags give 70, and all ten give 100.
            FormulaData Q1 = (((((((((Q13 + Q19) + Q25) + Q31) + Q37) + Q43) + Q49) + Q55) + Q61) + Q67) * 10;
            Q1.Name = "Total";
            Q1.SetAttrs("Width2,ColorBlack");
            // Averages the latest three Total values, so a sudden drop in Total leaves the average
            // lagging above it.
            FormulaData Q2 = MA(Q1, 3);
            Q2.Name = "TotalA";
            Q2.SetAttrs("Width2,ColorRed");
            // Marks bars where Total crosses from above TotalA to below it. For example, Totals of
            // 80 then 40 against an average still near 60 trigger the event on the 40 bar.
            FormulaData Q3 = CROSSBELOW(Q1, Q2);
            Q3.Name = "Event";
            Q3.SetAttrs("ColorRed");
            // Only the Event series is returned; the named intermediate series exist only to
            // produce it.
            return new FormulaPackage(new FormulaData[] { Q3 }, "");
        }

        public override string LongName
        {
            get
            {
                // Display name, matching the name of the one returned series.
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
