/*
 * Plots two groups of six exponential averages of the Heikin-Ashi close. Six short periods from 3
 * to 15 are drawn in blue, and six long periods from 30 to 60 in red. All periods are fixed. Run
 * returns the twelve averages, short group first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Guppy_Averages : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Only the Heikin-Ashi close feeds the averages. No open/close midpoint is formed,
            // unlike in the sibling formulas.
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            // The short group uses periods 3, 5, 8, 10, 12 and 15. They share one colour, so the
            // group reads as a single band.
            FormulaData shortAverage1 = FormulaBase.EMA(haClose, 3.0);
            shortAverage1.Name = "A1";
            shortAverage1.SetAttrs("ColorBlue");
            FormulaData shortAverage2 = FormulaBase.EMA(haClose, 5.0);
            shortAverage2.Name = "A2";
            shortAverage2.SetAttrs("ColorBlue");
            FormulaData shortAverage3 = FormulaBase.EMA(haClose, 8.0);
            shortAverage3.Name = "A3";
            shortAverage3.SetAttrs("ColorBlue");
            FormulaData shortAverage4 = FormulaBase.EMA(haClose, 10.0);
            shortAverage4.Name = "A4";
            shortAverage4.SetAttrs("ColorBlue");
            FormulaData shortAverage5 = FormulaBase.EMA(haClose, 12.0);
            shortAverage5.Name = "A5";
            shortAverage5.SetAttrs("ColorBlue");
            FormulaData shortAverage6 = FormulaBase.EMA(haClose, 15.0);
            shortAverage6.Name = "A6";
            shortAverage6.SetAttrs("ColorBlue");
            // The long group uses periods 30, 35, 40, 45, 50 and 60, drawn in red, apart from the
            // blue short band.
            FormulaData longAverage1 = FormulaBase.EMA(haClose, 30.0);
            longAverage1.Name = "B1";
            longAverage1.SetAttrs("ColorRed");
            FormulaData longAverage2 = FormulaBase.EMA(haClose, 35.0);
            longAverage2.Name = "B2";
            longAverage2.SetAttrs("ColorRed");
            FormulaData longAverage3 = FormulaBase.EMA(haClose, 40.0);
            longAverage3.Name = "B3";
            longAverage3.SetAttrs("ColorRed");
            FormulaData longAverage4 = FormulaBase.EMA(haClose, 45.0);
            longAverage4.Name = "B4";
            longAverage4.SetAttrs("ColorRed");
            FormulaData longAverage5 = FormulaBase.EMA(haClose, 50.0);
            longAverage5.Name = "B5";
            longAverage5.SetAttrs("ColorRed");
            FormulaData longAverage6 = FormulaBase.EMA(haClose, 60.0);
            longAverage6.Name = "B6";
            longAverage6.SetAttrs("ColorRed");
            // Series A1 to A6 are followed by B1 to B6 in the output.
            return new FormulaPackage(new FormulaData[12]
            {
                shortAverage1,
                shortAverage2,
                shortAverage3,
                shortAverage4,
                shortAverage5,
                shortAverage6,
                longAverage1,
                longAverage2,
                longAverage3,
                longAverage4,
                longAverage5,
                longAverage6
            }, "");
        }

        public override string LongName => "Averages";

        public override string Description => "";
    }
}
