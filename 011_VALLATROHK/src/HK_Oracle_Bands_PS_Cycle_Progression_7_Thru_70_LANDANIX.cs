/*
 * Scores how many of ten rise-versus-fall counting windows on C currently favour rises, and
 * returns one crossover signal from that score. For each window length from 7 to 70 in steps of 7,
 * Run counts the bars where C rose and where it fell against the previous bar. It marks which side
 * led and keeps whichever side led most recently as a Long flag. The ten Long flags are summed and
 * scaled into Total, which is then smoothed with a 3-bar moving average. Only the series marking
 * where Total crosses above that average is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_LANDANIX()
        {}

        /// <summary>
        /// Builds every series in a single pass once DataProvider is set. It returns a package
        /// holding only the crossover series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            ///1
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 7) < SUM(IF(C < REF(C, 1), 1, 0), 7); B5.Name = "B5";
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 7) > SUM(IF(C < REF(C, 1), 1, 0), 7); A5.Name = "A5";

            // Long5 holds while A5 last held more recently than B5. The side that led last stays
            // in force until the other side leads. Bars where both counts tie keep the previous
            // state, because neither BARSSINCE is reset by them.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            ///2
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 14) < SUM(IF(C < REF(C, 1), 1, 0), 14); B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 14) > SUM(IF(C < REF(C, 1), 1, 0), 14); A10.Name = "A10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            ///3
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 21) < SUM(IF(C < REF(C, 1), 1, 0), 21); B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 21) > SUM(IF(C < REF(C, 1), 1, 0), 21); A15.Name = "A15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            ///4
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 28) < SUM(IF(C < REF(C, 1), 1, 0), 28); B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 28) > SUM(IF(C < REF(C, 1), 1, 0), 28); A20.Name = "A20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            ///5
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 35) < SUM(IF(C < REF(C, 1), 1, 0), 35); B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 35) > SUM(IF(C < REF(C, 1), 1, 0), 35); A25.Name = "A25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            ///6
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 42) < SUM(IF(C < REF(C, 1), 1, 0), 42); B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 42) > SUM(IF(C < REF(C, 1), 1, 0), 42); A30.Name = "A30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            ///7
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 49) < SUM(IF(C < REF(C, 1), 1, 0), 49); B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 49) > SUM(IF(C < REF(C, 1), 1, 0), 49); A35.Name = "A35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            ///8
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 56) < SUM(IF(C < REF(C, 1), 1, 0), 56); B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 56) > SUM(IF(C < REF(C, 1), 1, 0), 56); A40.Name = "A40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            ///9
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 63) < SUM(IF(C < REF(C, 1), 1, 0), 63); B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 63) > SUM(IF(C < REF(C, 1), 1, 0), 63); A45.Name = "A45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            ///10
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 70) < SUM(IF(C < REF(C, 1), 1, 0), 70); B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 70) > SUM(IF(C < REF(C, 1), 1, 0), 70); A50.Name = "A50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Adds the ten Long flags and multiplies by 10, so when each flag is 0 or 1 the result
            // runs from 0 to 100. For example, 7 windows in the long state give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total. For example, totals of 50, 60 and 100 average to
            // 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // True only on the bar where Total moves from not above TotalA to above it. For
            // example, Total 60 against TotalA 65 on one bar, then Total 100 against TotalA 70 on
            // the next, fires Event.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Only Event goes into the package, so Total and TotalA reach the caller only through
            // it.
            return new FormulaPackage(new FormulaData[]{Event}, "");

        }

        /// <summary>
        /// Returns the same text as the name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }

}
