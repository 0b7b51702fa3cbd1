/*
 * Plots the C series of the symbol held in SYM in dark gray and labels the output with that
 * symbol's text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
    public class Compare : FormulaBase
    {
        public string SYM = "";

        public override string LongName
        {
            get
            {
                return "Compare Stocks";
            }
        }

        public override string Description
        {
            get
            {
                return "Displays a second stock on the chart";
            }
        }

        public Compare()
        {
            AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.PSymbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // FML receives SYM here instead of DP, together with the field expression C.
            var c = FML(SYM,"C");
            c.SetAttrs("colordarkgray");

            // The label comes from SYM itself, so it follows whatever symbol the parameter holds.
            SETNAME(SYM);
            return new FormulaPackage(new FormulaData[] { c });
        }

    }
}
