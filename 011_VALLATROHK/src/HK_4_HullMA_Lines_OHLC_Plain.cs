/*
 * Plots four Hull moving averages of the mean of open, high, low and close, with periods P1 to P4
 * and its own colour for each line. It returns only those four lines, with no fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_HullMA_Lines_OHLC_Plain : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_HullMA_Lines_OHLC_Plain()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Double);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Double);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Open 10, high 12, low 9 and close 11 give 10.5, the single input that all four
            // averages share.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            var MA1 = HULLMA(Price, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width2,ColorGreen");
            var MA2 = HULLMA(Price, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");
            var MA3 = HULLMA(Price, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width2,ColorBlue");
            var MA4 = HULLMA(Price, P4);
            MA4.Name = "MA4";
            MA4.SetAttrs("width2,ColorBlack");

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string LongName => "Plain Moving Averages";

        public override string Description => "A ribbon of 4 moving averages";
    }
}
