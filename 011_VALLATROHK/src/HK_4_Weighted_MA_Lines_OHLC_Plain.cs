/*
 * Averages each bar's open, high, low and close into one price and plots four weighted moving
 * averages of it as green, red, blue and black lines of width two. The constructor registers the
 * four periods, and Run reads them from the fields of the same names to build the lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_Weighted_MA_Lines_OHLC_Plain : FormulaBase
    {
        /// <summary>
        /// Periods for the four averages. Each field shares its name with a parameter registered in
        /// the constructor.
        /// </summary>
        public double P1, P2, P3, P4;

        public HK_4_Weighted_MA_Lines_OHLC_Plain()
        {
            AddParam("P1", "5", "0", "300");
            AddParam("P2", "10", "0", "300");
            AddParam("P3", "20", "0", "300");
            AddParam("P4", "30", "0", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The price is the plain mean of the four bar values. For example, O=10, H=12, L=8 and
            // C=10 give Price = 40 / 4 = 10.
            FormulaData Price = (O + H + L + C) / 4.0; Price.Name = "Price";

            FormulaData MA1 = WEIGHTEDMA(Price, P1); MA1.Name = "MA1"; MA1.SetAttrs("width2,ColorGreen");
            FormulaData MA2 = WEIGHTEDMA(Price, P2); MA2.Name = "MA2"; MA2.SetAttrs("width2,ColorRed");
            FormulaData MA3 = WEIGHTEDMA(Price, P3); MA3.Name = "MA3"; MA3.SetAttrs("width2,ColorBlue");
            FormulaData MA4 = WEIGHTEDMA(Price, P4); MA4.Name = "MA4"; MA4.SetAttrs("width2,ColorBlack");

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4 }, "");
        }

        public override string LongName
        {
            get { return "Plain Moving Averages"; }
        }

        public override string Description
        {
            get { return "A ribbon of 4 moving averages"; }
        }
    }
}
