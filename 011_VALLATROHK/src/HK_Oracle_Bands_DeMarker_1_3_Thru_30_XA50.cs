/*
 * Builds the same ten-period DeMarker-style vote count as its sibling formulas and flags the bars
 * where the scaled count Total crosses upward through the fixed level 50. High gains and low drops
 * are averaged over 3 to 30 bars. Each ratio votes at 50, and ten votes times 10 give Total. Only
 * the crossing flag leaves Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory(@"HK")]
    public class HK_Oracle_Bands_DeMarker_1_3_Thru_30_XA50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_3_Thru_30_XA50()
        {   
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The H and L series below are read only after this assignment, so they use the bars
            // of the supplied provider.
            base.DataProvider = DP; 
            // Rise of this bar's high over the previous high, floored at 0; e.g. 15 after 14 gives
            // 1.
            FormulaData _A = IF(H > REF(H,1),H - REF(H,1),0);
            _A.Name = "A";
            // Fall of this bar's low under the previous low, floored at 0; e.g. 9 after 11 gives
            // 2.
            FormulaData _B = IF(L > REF(L,1),0,REF(L,1) - L);
            _B.Name = "B";

            // 100 times the average rise over the sum of average rise and fall, here over 3 bars;
            // the nine lines that follow use 6 to 30 bars. Example: averages of 3 and 1 give 75.
            // When both averages are 0, the expression is 0/0.
            FormulaData _D5 = 100 * (MA(_A,3) / (MA(_A,3) + MA(_B,3)));
            _D5.Name = "D5";
            _D5.SetAttrs("ColorGreen");
            FormulaData _D10 = 100 * (MA(_A,6) / (MA(_A,6) + MA(_B,6)));
            _D10.Name = "D10";
            _D10.SetAttrs("ColorGreen");
            FormulaData _D15 = 100 * (MA(_A,9) / (MA(_A,9) + MA(_B,9)));
            _D15.Name = "D15";
            _D15.SetAttrs("ColorGreen");
            FormulaData _D20 = 100 * (MA(_A,12) / (MA(_A,12) + MA(_B,12)));
            _D20.Name = "D20";
            _D20.SetAttrs("ColorGreen");
            FormulaData _D25 = 100 * (MA(_A,15) / (MA(_A,15) + MA(_B,15)));
            _D25.Name = "D25";
            _D25.SetAttrs("ColorGreen");
            FormulaData _D30 = 100 * (MA(_A,18) / (MA(_A,18) + MA(_B,18)));
            _D30.Name = "D30";
            _D30.SetAttrs("ColorGreen");
            FormulaData _D35 = 100 * (MA(_A,21) / (MA(_A,21) + MA(_B,21)));
            _D35.Name = "D35";
            _D35.SetAttrs("ColorGreen");
            FormulaData _D40 = 100 * (MA(_A,24) / (MA(_A,24) + MA(_B,24)));
            _D40.Name = "D40";
            _D40.SetAttrs("ColorGreen");
            FormulaData _D45 = 100 * (MA(_A,27) / (MA(_A,27) + MA(_B,27)));
            _D45.Name = "D45";
            _D45.SetAttrs("ColorGreen");
            FormulaData _D50 = 100 * (MA(_A,30) / (MA(_A,30) + MA(_B,30)));
            _D50.Name = "D50";
            _D50.SetAttrs("ColorGreen");

            // Votes are 1 when a ratio is 50 or more and 0 otherwise.
            FormulaData _A5 = IF(_D5 >= 50,1,0);
            _A5.Name = "A5";
            FormulaData _A10 = IF(_D10 >= 50,1,0);
            _A10.Name = "A10";
            FormulaData _A15 = IF(_D15 >= 50,1,0);
            _A15.Name = "A15";
            FormulaData _A20 = IF(_D20 >= 50,1,0);
            _A20.Name = "A20";
            FormulaData _A25 = IF(_D25 >= 50,1,0);
            _A25.Name = "A25";
            FormulaData _A30 = IF(_D30 >= 50,1,0);
            _A30.Name = "A30";
            FormulaData _A35 = IF(_D35 >= 50,1,0);
            _A35.Name = "A35";
            FormulaData _A40 = IF(_D40 >= 50,1,0);
            _A40.Name = "A40";
            FormulaData _A45 = IF(_D45 >= 50,1,0);
            _A45.Name = "A45";
            // The 30-bar vote, added into Total like the other nine.
            FormulaData __A50 = IF(_D50 >= 50,1,0);
            __A50.Name = "A50";

            // Total ranges from 0 to 100 in steps of 10; e.g. four votes give 40.
            FormulaData _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + __A50) * 10;
            _Total.Name = "Total";
            _Total.SetAttrs("Width2,ColorBlack");
            FormulaData _TotalA = MA(_Total,3);
            _TotalA.Name = "TotalA";
            _TotalA.SetAttrs("Width2,ColorRed");
            // Fires when Total passes upward through 50; e.g. 40 on one bar and 60 on the next,
            // that is, a move from four votes to six.
            FormulaData _Event = CROSSABOVE(_Total,50);
            _Event.Name = "Event";
            _Event.SetAttrs("ColorGreen");
            // Only the event series is returned to the host.
            return new JalveVel.Edge.Scripting.FormulaPackage(
                new FormulaData[]{ _Event },
                        "");
        }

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
