/*
 * Plots the closing prices of a second symbol, chosen through a symbol parameter, as a thick dark
 * gray line.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Compare : FormulaBase
	{

		public string SYM = "";

		public Compare()
		{
			AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.SYM);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// FML with a symbol and the field name C pulls that symbol's close series; SETNAME
			// then labels the output with the chosen symbol.
			var comp = FML(SYM, "C");
			comp.SetAttrs("width2,colordarkgray");
			base.SETNAME(SYM);

			return new FormulaPackage(new FormulaData[]{comp});

		}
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
    }
}
