/*
 * Numbers each daily-or-longer bar by its place within its month, counting from 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Date Indicators")]
    [Timeframes(Expression = ">=D")]
    public class TRADINGDAY : FormulaBase
    {
        public TRADINGDAY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            TIMEFRAMES(">=D");
            // CROSS(15, DAY) fires when DAY drops from above 15 to below it, as from 30 to 2 at
            // the start of a new month; that bar reads 0, and the next bar reads 1.
            FormulaData OUTPUT = BARSSINCE(CROSS(15,DAY));

            return new FormulaPackage(new FormulaData[] { OUTPUT }, "");
        }

        public override string LongName { get { return "Trading Day of Month"; } }
        public override string Description { get { return ""; } }
    }
}
