/*
 * Scores the trend of a closing-price series over ten look-back windows, 11, 22, and so on up to
 * 110 bars, and flags bars where that score turns down. Each window compares how many closes rose
 * against how many fell, then tracks which side led more recently. The ten results are added and
 * scaled into Total, which is then smoothed. Only the bars where Total drops below its smoothed
 * line are returned.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XBS()
        {
        }

        /// <summary>
        /// Builds every series from the provider it is given, and returns the Event series under
        /// the name given by LongName.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any expression below reads the close series C.
            base.DataProvider = DP;

            // The first SUM counts bars whose close is above the previous close over the last 11
            // bars, and the second counts falls. Unchanged closes count for neither side, so the
            // two counts need not add up to 11. For example, 4 rises, 6 falls and 1 flat bar make
            // B5 true.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 11) < SUM(IF(C < REF(C, 1), 1, 0), 11);
            B5.Name = "B5";
            // The strict comparison leaves a tie false here as well as in B5. For example, 5
            // rises, 5 falls and 1 flat bar make neither A5 nor B5 true on that bar.
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 11) > SUM(IF(C < REF(C, 1), 1, 0), 11);
            A5.Name = "A5";
            // The most recent of the two conditions decides the side. If A5 last held 2 bars ago
            // and B5 held 7 bars ago, then 2 < 7 and Long5 is true. Equal counts leave both Long5
            // and Short5 false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            // This is the mirror test of Long5, with the same inputs and the comparison reversed.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // Each later block repeats the 11-bar pattern with a window of 11 times k, for k from
            // 2 to 10. The names only follow the suffix pattern shown here.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 22) < SUM(IF(C < REF(C, 1), 1, 0), 22);
            B10.Name = "B10";
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 22) > SUM(IF(C < REF(C, 1), 1, 0), 22);
            A10.Name = "A10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 33) < SUM(IF(C < REF(C, 1), 1, 0), 33);
            B15.Name = "B15";
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 33) > SUM(IF(C < REF(C, 1), 1, 0), 33);
            A15.Name = "A15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 44) < SUM(IF(C < REF(C, 1), 1, 0), 44);
            B20.Name = "B20";
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 44) > SUM(IF(C < REF(C, 1), 1, 0), 44);
            A20.Name = "A20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 55) < SUM(IF(C < REF(C, 1), 1, 0), 55);
            B25.Name = "B25";
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 55) > SUM(IF(C < REF(C, 1), 1, 0), 55);
            A25.Name = "A25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 66) < SUM(IF(C < REF(C, 1), 1, 0), 66);
            B30.Name = "B30";
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 66) > SUM(IF(C < REF(C, 1), 1, 0), 66);
            A30.Name = "A30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 77) < SUM(IF(C < REF(C, 1), 1, 0), 77);
            B35.Name = "B35";
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 77) > SUM(IF(C < REF(C, 1), 1, 0), 77);
            A35.Name = "A35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 88) < SUM(IF(C < REF(C, 1), 1, 0), 88);
            B40.Name = "B40";
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 88) > SUM(IF(C < REF(C, 1), 1, 0), 88);
            A40.Name = "A40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 99) < SUM(IF(C < REF(C, 1), 1, 0), 99);
            B45.Name = "B45";
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 99) > SUM(IF(C < REF(C, 1), 1, 0), 99);
            A45.Name = "A45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            // The 110-bar window is the longest one, so this block needs the most history before
            // its sums cover a full window.
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 110) < SUM(IF(C < REF(C, 1), 1, 0), 110);
            B50.Name = "B50";
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 110) > SUM(IF(C < REF(C, 1), 1, 0), 110);
            A50.Name = "A50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");



            // If each Long series is 1 or 0, Total runs from 0 to 100 in steps of 10. For example,
            // seven windows in the Long state give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar moving average of Total. For example, the values 60, 70 and 80
            // average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks the bar where Total falls beneath its average. For example, with Totals 60,
            // 70, 80 and then 50, the previous bar has 80 above 70. The current bar has 50 below
            // (70 + 80 + 50) / 3, which is about 66.7, so the cross fires.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            // Only Event is placed in the package, and the second argument is an empty string.
            return new FormulaPackage(
                    new FormulaData[] {
                        Event
                    }, ""
                    );
        }

        /// <summary>
        /// Returns the same word used as the Name of the series that Run returns.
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
