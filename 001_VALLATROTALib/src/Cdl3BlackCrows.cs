/*
 * Stores the supplied provider, evaluates CDL_THREE_BLACK_CROWS, compares the result with zero,
 * and returns that one series, named Event, in a package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
namespace VALLATRO.TALib
{
    public class Cdl3BlackCrows : FormulaBase
    {
        public Cdl3BlackCrows ()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Tests below zero, so only negative pattern values mark events; the other three
            // formulas test above zero.
            FormulaData Formula = CDL_THREE_BLACK_CROWS() < 0;
            Formula.Name = "Event";
            return new FormulaPackage(new FormulaData [] { Formula }, String.Empty);
        }

        public override string LongName => String.Empty;
        public override string Description => String.Empty;
    }
}
