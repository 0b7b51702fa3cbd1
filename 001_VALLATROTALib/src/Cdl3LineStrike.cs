/*
 * Stores the supplied provider, evaluates CDL_THREE_LINE_STRIKE, and returns a one-series package
 * whose series, named Event, compares that result with zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
namespace VALLATRO.TALib
{
    public class Cdl3LineStrike : FormulaBase
    {
        public Cdl3LineStrike()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The comparison is strict, so a result of exactly zero is not an event.
            FormulaData Formula = CDL_THREE_LINE_STRIKE() > 0;
            Formula.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Formula }, String.Empty);
        }

        public override string LongName => String.Empty;
        public override string Description => String.Empty;
    }
}
