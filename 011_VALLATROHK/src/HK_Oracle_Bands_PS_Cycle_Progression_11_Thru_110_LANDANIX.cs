/*
 * Builds a chart formula that scores ten look-back windows, from 11 to 110 bars, and outputs one
 * series, Event. For each window, two SUM terms of the same length are compared to give B and A
 * flags: one built from C > REF(C, 1), the other from C < REF(C, 1). BARSSINCE on those two flags
 * then decides Long and Short for that window. The ten Long series are added and scaled into
 * Total, which MA smooths into TotalA. CROSSABOVE of Total and TotalA gives Event, the only series
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_LANDANIX()
        {
        }

        /// <summary>
        /// Builds every series from the provider in a fixed order, because each later expression
        /// reads series made before it: the window flags first, then Total, then TotalA, then
        /// Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the given provider on the formula before any series expression below is
            // evaluated.
            DataProvider = DP;

            // Each window gets four series. The suffix runs 5 to 50, while the window length is 11
            // times the suffix divided by 5, so B5 uses 11 bars and B50 uses 110.
            FormulaData B5;
            FormulaData A5;
            FormulaData Long5;
            FormulaData Short5;

            FormulaData B10;
            FormulaData A10;
            FormulaData Long10;
            FormulaData Short10;

            FormulaData B15;
            FormulaData A15;
            FormulaData Long15;
            FormulaData Short15;

            FormulaData B20;
            FormulaData A20;
            FormulaData Long20;
            FormulaData Short20;

            FormulaData B25;
            FormulaData A25;
            FormulaData Long25;
            FormulaData Short25;

            FormulaData B30;
            FormulaData A30;
            FormulaData Long30;
            FormulaData Short30;

            FormulaData B35;
            FormulaData A35;
            FormulaData Long35;
            FormulaData Short35;

            FormulaData B40;
            FormulaData A40;
            FormulaData Long40;
            FormulaData Short40;

            FormulaData B45;
            FormulaData A45;
            FormulaData Long45;
            FormulaData Short45;

            FormulaData B50;
            FormulaData A50;
            FormulaData Long50;
            FormulaData Short50;

            FormulaData Total;
            FormulaData TotalA;
            FormulaData Event;

            /* 11 */
            B5 = SUM(IF(C > REF(C, 1), 1, 0),11) < SUM(IF(C < REF(C, 1), 1, 0),11); B5.Name = "B5";

            // Both comparisons are strict, so on a bar where the two SUM terms are equal, neither
            // B5 nor A5 holds; the same is true of every window below.
            A5 = SUM(IF(C > REF(C, 1), 1, 0),11) > SUM(IF(C < REF(C, 1), 1, 0),11); A5.Name = "A5";

            // Long5 is set when BARSSINCE(A5) is smaller than BARSSINCE(B5), and Short5 in the
            // reverse case; equal counts set neither. Only the Long series feed Total, while the
            // Short series are named and coloured but not combined.
            Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            /* 22 */


            B10 = SUM(IF(C > REF(C, 1), 1, 0), 22) < SUM(IF(C < REF(C, 1), 1, 0), 22); B10.Name = "B10";

            // Same pattern as the 11-bar block with 22 bars. A change to one block's logic has to
            // be repeated in all ten blocks, or Total mixes two different rules.
            A10 = SUM(IF(C > REF(C, 1), 1, 0), 22) > SUM(IF(C < REF(C, 1), 1, 0), 22); A10.Name = "A10";

            Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            /* 33 */

            B15 = SUM(IF(C > REF(C, 1), 1, 0), 33) < SUM(IF(C < REF(C, 1), 1, 0), 33); B15.Name = "B15";

            A15 = SUM(IF(C > REF(C, 1), 1, 0), 33) > SUM(IF(C < REF(C, 1), 1, 0), 33); A15.Name = "A15";

            Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            /* 44 */

            B20 = SUM(IF(C > REF(C, 1), 1, 0), 44) < SUM(IF(C < REF(C, 1), 1, 0), 44); B20.Name = "B20";

            A20 = SUM(IF(C > REF(C, 1), 1, 0), 44) > SUM(IF(C < REF(C, 1), 1, 0), 44); A20.Name = "A20";

            Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            /* 55 */

            B25 = SUM(IF(C > REF(C, 1), 1, 0), 55) < SUM(IF(C < REF(C, 1), 1, 0), 55); B25.Name = "B25";

            A25 = SUM(IF(C > REF(C, 1), 1, 0), 55) > SUM(IF(C < REF(C, 1), 1, 0), 55); A25.Name = "A25";

            Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            /* 66 */


            B30 = SUM(IF(C > REF(C, 1), 1, 0), 66) < SUM(IF(C < REF(C, 1), 1, 0), 66); B30.Name = "B30";

            A30 = SUM(IF(C > REF(C, 1), 1, 0), 66) > SUM(IF(C < REF(C, 1), 1, 0), 66); A30.Name = "A30";

            Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            /* 77 */

            B35 = SUM(IF(C > REF(C, 1), 1, 0), 77) < SUM(IF(C < REF(C, 1), 1, 0), 77); B35.Name = "B35";

            A35 = SUM(IF(C > REF(C, 1), 1, 0), 77) > SUM(IF(C < REF(C, 1), 1, 0), 77); A35.Name = "A35";

            Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            /* 88 */


            B40 = SUM(IF(C > REF(C, 1), 1, 0), 88) < SUM(IF(C < REF(C, 1), 1, 0), 88); B40.Name = "B40";

            A40 = SUM(IF(C > REF(C, 1), 1, 0), 88) > SUM(IF(C < REF(C, 1), 1, 0), 88); A40.Name = "A40";

            Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            /* 99 */

            B45 = SUM(IF(C > REF(C, 1), 1, 0), 99) < SUM(IF(C < REF(C, 1), 1, 0), 99); B45.Name = "B45";

            A45 = SUM(IF(C > REF(C, 1), 1, 0), 99) > SUM(IF(C < REF(C, 1), 1, 0), 99); A45.Name = "A45";

            Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            /* 110 */


            B50 = SUM(IF(C > REF(C, 1), 1, 0), 110) < SUM(IF(C < REF(C, 1), 1, 0), 110); B50.Name = "B50";

            A50 = SUM(IF(C > REF(C, 1), 1, 0), 110) > SUM(IF(C < REF(C, 1), 1, 0), 110); A50.Name = "A50";

            Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");


            // Ten Long terms times 10.0 put Total on a 0 to 100 scale if each Long holds 0 or 1;
            // for example, seven windows in Long give 70. Adding or removing a window changes that
            // range unless the factor is changed to match.
            Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
                       Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            /* Moving Average */
            TotalA = MA(Total, 3);
            // TotalA is MA(Total, 3), the line that Event compares Total against; its length of 3
            // sets how closely it tracks Total.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event comes from CROSSABOVE(Total, TotalA), so it depends on both series above and
            // on the order in which they were built.
            Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // Only Event goes into the returned FormulaPackage, with an empty string as the second
            // argument; Total, TotalA and the window series are named and styled but are not in
            // the package.
            return new FormulaPackage
            (
            new FormulaData[]
            { 
            Event
            }
             , "");
        }

        #region Properties
        /// <summary>
        /// LongName returns the same text as the name of the single output series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
