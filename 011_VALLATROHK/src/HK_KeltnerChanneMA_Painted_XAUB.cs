/*
 * Builds the same bands as HK_KeltnerChanneMA_Painted, MA(C, LENGTH) plus or minus FACTOR times
 * ATR(LENGTH), but plots none of them. Run returns a single series, Event, from CROSSABOVE of
 * CLOSE against Upper.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_KeltnerChanneMA_Painted_XAUB : FormulaBase
    {
        public double FACTOR;
        public double LENGTH;

        public HK_KeltnerChanneMA_Painted_XAUB()
        {
            AddParam("Factor", "1.5", "0", "100", "");
            AddParam("Length", "20", "1", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Shift, and so the distance of each band from Avg, scales linearly with FACTOR:
            // raising FACTOR from 1.5 to 3 doubles how far Upper sits above Avg.
            FormulaData Shift = (FormulaData)(FACTOR) * ATR(LENGTH);
            Shift.Name = "Shift";

            FormulaData Avg = MA(C, LENGTH);
            Avg.Name = "Avg";
            FormulaData Upper = Avg + Shift;
            Upper.Name = "Upper";
            FormulaData Lower = Avg - Shift;
            Lower.Name = "Lower";

            // Example: with Avg 100 and Shift 3, Upper is 103, and CLOSE going from 102 on one bar
            // to 104 on the next is the upward crossing of the upper band this call tests.
            FormulaData Event = CROSSABOVE(CLOSE, Upper);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] 
            {
                Event
            });
        }

        /// <summary>
        /// Every crossing variant returns the same LongName, so the class name is what tells them
        /// apart.
        /// </summary>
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
                return "The Keltner channel indicator shows a central moving average line plus channel lines at a distance avove and below. The indicator is named afer Chester W.  Keltner who described it in his 1960 book \"How To Make Money in Commodities\". Keltner called this indicator the Ten-Day moving average trading rule. His intention was to regard a close above the upper line as a strong bullish signal, and below the lower line as a strong bearish signal.";
            }
        }
    }
}
