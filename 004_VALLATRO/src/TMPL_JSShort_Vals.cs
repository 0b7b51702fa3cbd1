/*
 * Tracks how a symbol's close stands against a fast and a slow moving average, counting bars since
 * each crossing in either direction. It also measures the symbol's rate of change against that of
 * a comparison symbol. The difference of the two rates is smoothed, and the bars since it crossed
 * its average are counted too. Only the averages, the bar counts and the relative-strength line
 * are returned; the raw crossing flags and rates stay internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_JSShort_Vals : FormulaBase
    {
        public string SYM = "";
        public double ROCPERIOD = 0;
        public double ROCMA = 0;
        public double FASTMA = 0;
        public double SLOWMA = 0;

        public TMPL_JSShort_Vals() : base() {
            AddParam("SYM", "$SPX", "0", "0", "", FormulaParamType.SYMBOL);
            AddParam("ROCPERIOD", "20", "1", "10000", "");
            AddParam("ROCMA", "10", "1", "10000", "");
            AddParam("FASTMA", "20", "1", "10000", "");
            AddParam("SLOWMA", "40", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MAFAST = MA(C, FASTMA);
            MAFAST.Name = "MAFAST";

            // CROSS(MAFAST, C) fires when the average moves above the close, that is, when the
            // close drops below it. The swapped arguments give the upward case.
            FormulaData XDFAST = CROSS(MAFAST,C);
            XDFAST.Name = "XDFAST";

            FormulaData BSXDFAST = BARSSINCE(XDFAST);
            BSXDFAST.Name = "BSXDFAST";

            FormulaData XUFAST = CROSS(C,MAFAST);
            XUFAST.Name = "XUFAST";

            FormulaData BSXUFAST = BARSSINCE(XUFAST);
            BSXUFAST.Name = "BSXUFAST";
			
            FormulaData MASLOW = MA(C,SLOWMA);
            MASLOW.Name = "MASLOW";

            FormulaData XDSLOW = CROSS(MASLOW,C);
            XDSLOW.Name = "XDSLOW";

            FormulaData BSXDSLOW = BARSSINCE(XDSLOW);
            BSXDSLOW.Name = "BSXDSLOW";

            FormulaData XUSLOW = CROSS(C,MASLOW);
            XUSLOW.Name = "XUSLOW";

            FormulaData BSXUSLOW = BARSSINCE(XUSLOW);
            BSXUSLOW.Name = "BSXUSLOW";

            // ROC is a fraction, not a percent: a close of 105 against 100 ROCPERIOD bars back
            // gives 0.05.
            FormulaData ROC = (C - REF(C,ROCPERIOD))/REF(C,ROCPERIOD);
            ROC.Name = "ROC";

            FormulaData C2 = FML(SYM,"C");
            C2.Name = "C2";

            FormulaData ROC2= (C2 - REF(C2,ROCPERIOD))/REF(C2,ROCPERIOD);
            ROC2.Name = "ROC2";

            // Example: the symbol up 0.05 and SYM up 0.02 over the same period gives ROCRS 0.03,
            // which stays positive while the symbol outpaces SYM.
            FormulaData ROCRS= ROC - ROC2;
            ROCRS.Name = "ROCRS";

            FormulaData RSMA= MA(ROCRS,ROCMA);
            RSMA.Name = "RSMA";

            FormulaData RSXD= CROSS(RSMA,ROCRS);
            RSXD.Name = "RSXD";

            FormulaData RSXU= CROSS(ROCRS,RSMA);
            RSXU.Name = "RSXU";

            FormulaData BSRSXD = BARSSINCE(RSXD);
            BSRSXD.Name = "BSRSXD";

            FormulaData BSRSXU = BARSSINCE(RSXU);
            BSRSXU.Name = "BSRSXU";

            return new FormulaPackage(
            	new FormulaData[]{
			        MAFAST,
			        BSXDFAST,
			        BSXUFAST,
			        MASLOW,
			        BSXDSLOW,
			        BSXUSLOW,
			        ROCRS,
			        BSRSXD,
			        BSRSXU
        		}, ""
            	);
        }
        public override string LongName { get { return "Sam Rivera Shorting template values"; } }
        public override string Description { get { return ""; } }
  	}
}
