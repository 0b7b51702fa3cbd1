/*
 * Builds a trend-breadth signal from closing prices. For ten look-back windows of 4 through 40
 * bars, it compares how many bars closed above versus below the prior close. It then marks whether
 * the latest up-majority bar is more recent than the latest down-majority bar. The count of
 * windows that lean up, scaled by 10, becomes Total. The only output is Event, which fires when
 * Total crosses below 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_4_Thru_40_XB50()
        {
        }

        /// <summary>
        /// Builds every series in one pass over the bound data, so the data provider must be set
        /// before any of them are created.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The price series C and the helper functions read from this provider, so this
            // assignment has to come before the formulas below.
            base.DataProvider = DP;

            // IF maps each close above the previous close to 1, and SUM adds those over the last 4
            // bars; the same is done for lower closes. Closes equal to the prior close count as
            // neither.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 4) < SUM(IF(C < REF(C, 1), 1, 0), 4); B5.Name = "B5";

            // If there are more up-closes than down-closes, A5 is set. For example, closes going
            // up, up, down, flat give 2 up and 1 down, so A5 is true and B5 is false. If the
            // counts tie, neither A5 nor B5 is set.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 4) > SUM(IF(C < REF(C, 1), 1, 0), 4); A5.Name = "A5";

            // Long5 holds when the most recent bar with more up-closes is nearer than the most
            // recent bar with more down-closes, so it shows which majority happened last.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");

            // Short5 is the mirror of Long5. When the two BARSSINCE values are equal, neither flag
            // holds.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");


            // Each later block repeats the same pattern with a window 4 bars longer, up to 40
            // bars. The name suffixes differ from the window lengths, so the names cannot be read
            // as bar counts.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 8) < SUM(IF(C < REF(C, 1), 1, 0), 8); B10.Name = "B10";

            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 8) > SUM(IF(C < REF(C, 1), 1, 0), 8); A10.Name = "A10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");


            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 12) < SUM(IF(C < REF(C, 1), 1, 0), 12); B15.Name = "B15";

            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 12) > SUM(IF(C < REF(C, 1), 1, 0), 12); A15.Name = "A15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");


            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 16) < SUM(IF(C < REF(C, 1), 1, 0), 16); B20.Name = "B20";

            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 16) > SUM(IF(C < REF(C, 1), 1, 0), 16); A20.Name = "A20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");


            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 20) < SUM(IF(C < REF(C, 1), 1, 0), 20); B25.Name = "B25";

            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 20) > SUM(IF(C < REF(C, 1), 1, 0), 20); A25.Name = "A25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");


            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 24) < SUM(IF(C < REF(C, 1), 1, 0), 24); B30.Name = "B30";

            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 24) > SUM(IF(C < REF(C, 1), 1, 0), 24); A30.Name = "A30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");


            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 28) < SUM(IF(C < REF(C, 1), 1, 0), 28); B35.Name = "B35";

            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 28) > SUM(IF(C < REF(C, 1), 1, 0), 28); A35.Name = "A35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");


            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 32) < SUM(IF(C < REF(C, 1), 1, 0), 32); B40.Name = "B40";

            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 32) > SUM(IF(C < REF(C, 1), 1, 0), 32); A40.Name = "A40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");


            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 36) < SUM(IF(C < REF(C, 1), 1, 0), 36); B45.Name = "B45";

            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 36) > SUM(IF(C < REF(C, 1), 1, 0), 36); A45.Name = "A45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");


            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B50.Name = "B50";

            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A50.Name = "A50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");



            // Each Long flag is 0 or 1, so Total runs from 0 to 100 in steps of 10. For example, 6
            // windows leaning long give 60.
            FormulaData Total = ((Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over its last 3 bars to give a smoother line.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Fires on the bar where Total moves from at least 50 to below 50. For example, a move
            // from 60 to 40 triggers it.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // Only Event is returned, so the other named series are not part of the output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }


        /// <summary>
        /// The indicator is shown under the name of its single output series, Event.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
