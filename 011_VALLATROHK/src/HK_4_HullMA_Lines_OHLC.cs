/*
 * Plots four Hull moving averages of one bar price, the mean of open, high, low and close, with
 * periods P1 to P4. It shades the gap between each adjacent pair with one of two brushes, chosen
 * by which line is higher. Run computes the price, then the four lines, then three pairs of fills.
 * Only the parameter fields carry state into each call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_HullMA_Lines_OHLC : FormulaBase
    {
        /// <summary>
        /// Hull periods read by Run; they need not be in ascending order, because each fill makes
        /// its own comparison.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_HullMA_Lines_OHLC()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Double);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Double);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A bar with open 10, high 12, low 9 and close 11 gives a price of 10.5.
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
            // Each adjacent pair gets two fills under opposite strict tests, with the upper series
            // listed first. At most one fill holds on a bar, and neither holds where the lines
            // meet.
            var Cloud1UP = FILLRGN(MA1 > MA2, MA1, MA2);
            Cloud1UP.Name = "RibUp1";
            Cloud1UP.SetAttrs("ExtendLR,Brush#3000FF00");
            var Cloud1DN = FILLRGN(MA2 > MA1, MA2, MA1);
            Cloud1DN.Name = "RibDn1";
            Cloud1DN.SetAttrs("ExtendLR,Brush#50008000");
            var Cloud2UP = FILLRGN(MA2 > MA3, MA2, MA3);
            Cloud2UP.Name = "RibUp2";
            Cloud2UP.SetAttrs("ExtendLR,Brush#30FA8072");
            var Cloud2DN = FILLRGN(MA2 < MA3, MA3, MA2);
            Cloud2DN.Name = "RibDn2";
            Cloud2DN.SetAttrs("ExtendLR,Brush#50FF0000");
            var Cloud3UP = FILLRGN(MA3 > MA4, MA3, MA4);
            Cloud3UP.Name = "RibUp3";
            Cloud3UP.SetAttrs("ExtendLR,Brush#3000FFFF");
            var Cloud3DN = FILLRGN(MA3 < MA4, MA4, MA3);
            Cloud3DN.Name = "RibDn3";
            Cloud3DN.SetAttrs("ExtendLR,Brush#504169E1");

            // Lines come before fills in the returned array; Price only feeds the averages and is
            // not returned.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, Cloud1UP, Cloud1DN, Cloud2UP, Cloud2DN, Cloud3UP, Cloud3DN }, "");
        }

        public override string LongName => "Moving Averages";

        public override string Description => "A ribbon of 4 moving averages";
    }
}
