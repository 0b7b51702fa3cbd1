/*
 * Stores the supplied provider, evaluates CDL_THREE_INSIDE, and returns a one-series package whose
 * series, named Event, compares that result with zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
namespace VALLATRO.TALib
{
    public class Cdl3Inside : FormulaBase
    {
        public Cdl3Inside()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Only positive pattern values become events; zero and negative values do not.
            FormulaData Formula = CDL_THREE_INSIDE() > 0;
            Formula.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Formula }, String.Empty);
        }

        public override string LongName => String.Empty;
        public override string Description => String.Empty;
    }
}
