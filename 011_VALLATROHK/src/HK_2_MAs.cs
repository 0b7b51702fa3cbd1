/*
 * Plots two moving averages of the bar midpoint between open and close, and shades the gap between
 * them. One tint is used while the N1 line is above the N2 line and another while it is below. Run
 * builds every series from the data provider and returns the two lines and the two fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_2_MAs : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_2_MAs()
        {
            AddParam("N1", "6", "0", "1000", "");
            AddParam("N2", "21", "0", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The midpoint is taken between open and close, not between high and low: open 10 and
            // close 12 give 11.
            var Price = (O + C) / d(2);
            Price.Name = "Price";
            var MA1 = MA(Price, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorCyan");
            var MA2 = MA(Price, N2);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorMagenta");
            var FillUp = FILLRGN((MA1 > MA2), MA1, MA2);
            FillUp.SetAttrs("Brush#2000FFFF");
            // The comparisons are strict, so on bars where MA1 equals MA2 neither fill is drawn.
            var FillDown = FILLRGN((MA1 < MA2), MA1, MA2);
            FillDown.SetAttrs("Brush#20FF00FF");
            return new FormulaPackage(new FormulaData[] {MA1, MA2, FillUp, FillDown});
        }

        public override string LongName
        {
            get
            {
                return @"Plot Price";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}
