/*
 * Flags bar events and counts the bars since each: a new 252-bar high or low, volume over twice
 * its 50-bar average, and the signals from the two Scan formulas. It also returns the N-bar
 * extreme low and high with their bar offsets, and a bar colour of 1, -1 or 0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_RG_Vals : FormulaBase
    {

        public double N = 0;

        public TMPL_RG_Vals() : base() {
            AddParam("N", "10", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // HHV includes the current bar, so H52 is 1 whenever today's high ties or sets the
            // 252-bar high.
            FormulaData H52 = IF(H == HHV(H, 252), 1, 0);
            H52.Name = "H52";

            FormulaData BSH52 = BARSSINCE(H52);
            BSH52.Name = "BSH52";

            FormulaData L52 = IF(L == LLV(L, 252), 1, 0);
            L52.Name = "L52";

            FormulaData BSL52 = BARSSINCE(L52);
            BSL52.Name = "BSL52";

            FormulaData AVGV = MA(V, 50);
            AVGV.Name = "AVGV";

            // Example: with a 50-bar average of 1,000,000, volume must exceed 2,000,000 to set
            // ABV; exactly double does not.
            FormulaData ABV = IF(V > 2*AVGV, 1, 0);
            ABV.Name = "ABV";

            FormulaData BSABV = BARSSINCE(ABV);
            BSABV.Name = "BSABV";

            // Only the bar counts since PP and PPREV are returned, not the signals themselves.
            FormulaData PP = FML("Scan.MK_PP(10)");
            PP.Name = "PP";

            FormulaData BSPP = BARSSINCE(PP);
            BSPP.Name = "BSPP";

            FormulaData PPREV = FML("Scan.MK_PP_REV(10)");
            PPREV.Name = "PPREV";

            FormulaData BSPPREV = BARSSINCE(PPREV);
            BSPPREV.Name = "BSPPREV";

            FormulaData LL = LLV(L, N);
            LL.Name = "LL";

            FormulaData HH = HHV(H, N);
            HH.Name = "HH";

            FormulaData BSLL = LLVBARS(L, N);
            BSLL.Name = "BSLL";

            FormulaData BSHH = HHVBARS(H, N);
            BSHH.Name = "BSHH";

            FormulaData COL = IF(C > O, 1, IF(C < O, -1, 0));
            COL.Name = "COL";

            return new FormulaPackage(
                new FormulaData[]{
			        H52,
			        BSH52,
			        L52,
			        BSL52,
			        BSABV,
			        BSPP,
			        BSPPREV,
			        LL,
			        HH,
			        BSLL,
			        BSHH,
			        COL
		        }, ""
            );
        }
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
