/*
 * Two chart formulas follow the same steps: store the supplied data provider, restrict to the
 * ">=D" timeframes, build one series from the helper of the same name, then return that series
 * alone, labelled "event", in a formula package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Numerics;

namespace VALLATRO.ND
{
    public class IS_MAJOR_EXCHANGE_LISTED : FormulaBase
    {
        public IS_MAJOR_EXCHANGE_LISTED()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            TIMEFRAMES(">=D");

            var isListed = IS_MAJOR_EXCHANGE_LISTED();
            // The name "event" is set on the series before packaging, and the series is the
            // package's only entry.
            isListed.Name = "event";

            return new FormulaPackage(new FormulaData[] { isListed }, "");
        }

        public override string LongName => "";

        public override string Description => @"Indicates if the security is listed on a major exchange. This returns a series of 1s and 0s, a 1 indicates that the security is listed on a major exchange on the corresponding date, a 0 indicates that it is not. Norgate Data Subscription Platinum Level required.";
    }

    public partial class IS_INDEX_CONSTITUENT : FormulaBase
    {
        public IS_INDEX_CONSTITUENT()
        {
            INDEX_NAME = "";
            // Registers INDEX_NAME as a list parameter with "S&P 100" as its default, after the
            // empty assignment above.
            AddParam("INDEX_NAME", "S&P 100", "1", "10000", "", FormulaParamType.Fp_List);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            TIMEFRAMES(">=D");

            // The chosen index name is passed through unchanged, so one class serves every index
            // the parameter list offers.
            var isConstituent = IS_INDEX_CONSTITUENT(INDEX_NAME);
            isConstituent.Name = "event";
            
            return new FormulaPackage(new FormulaData[] { isConstituent }, "");
        }

        public override string LongName => "";

        public override string Description => @"Indicates if the security is listed in the specified Index. This returns a series of 1s and 0s, a 1 indicates that the security is listed in that index on the corresponding date, a 0 indicates that it is not. Norgate Data Subscription Platinum Level required";
    }
}
