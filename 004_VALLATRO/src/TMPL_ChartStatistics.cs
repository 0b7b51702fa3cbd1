/*
 * Evaluates a user-supplied formula and reports its value and its change over N bars as named
 * series in the returned package: an absolute difference, a fraction and a percentage. Run must
 * set DataProvider first, since FML and REF read bars through it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{   
    [UserCategory("Template Vals")]
    public class TMPL_ChartStatistics : FormulaBase
    {
        public double N = 0;
        public string IND = "";

        public TMPL_ChartStatistics() : base() {
            AddParam("Ind", "C", "0", "0", "",FormulaParamType.STRING);
            AddParam("N", "1", "1", "1000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData IndVal = FML(IND);
            IndVal.Name = "IndVal";

            // VAL is a copy, so it can carry its own Name while IndVal keeps its own name. Only
            // VAL is returned.
            FormulaData VAL = IndVal.Clone();
            VAL.Name = "VAL";

            FormulaData CHG = IndVal - REF(IndVal, N);
            CHG.Name = "CHG";
            CHG.SetAttrs("norender");

            FormulaData ABSCHG = ABS(CHG);
            ABSCHG.Name = "ABSCHG";
            ABSCHG.SetAttrs("norender");

            // Example: IndVal at 110 now and 100 N bars back gives CHG 10, PCTCHG 0.1 and
            // PCTCHG100 10.
            FormulaData PCTCHG = (IndVal - REF(IndVal, N))/REF(IndVal, N);
            PCTCHG.Name = "PCTCHG";
            PCTCHG.SetAttrs("norender");

            FormulaData PCTCHG100 = 100 * PCTCHG;
            PCTCHG100.Name = "PCTCHG100";

            FormulaData ABSPCTCHG = ABS(PCTCHG);
            ABSPCTCHG.Name = "ABSPCTCHG";
            ABSPCTCHG.SetAttrs("norender");

            return new FormulaPackage(
                new FormulaData[]{
			        VAL,
                    CHG,
                    ABSCHG,
                    PCTCHG,
			        PCTCHG100,
                    ABSPCTCHG
		        }, ""
            );
        }

        public override string LongName { get { return "Chart Statistics Values"; } }
        public override string Description { get { return "% Change over N bars"; } }
    }
}
