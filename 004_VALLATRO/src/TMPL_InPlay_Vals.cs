/*
 * Gathers values over an N-bar window: slow stochastic %K and the bars since it crossed its 20 and
 * 80 levels, the window's extreme low and high with their bar offsets, bracketing open and close
 * prices, and Aroon up and down readings.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_InPlay_Vals : FormulaBase
    {
        public double N = 0;

        public TMPL_InPlay_Vals() : base() {
            AddParam("N", "14", "1", "10000", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // %K is scaled to 0 to 1, so the cross levels below are written as 0.20 and 0.80.
            FormulaData SLO_K =  FML("SlowSTO(N, 3)[K]") / 100;
            SLO_K.Name = "SLO_K";

            // BS20xU counts bars since %K rose through 0.20; BS80xD counts bars since it fell
            // through 0.80.
            FormulaData BS20xU = BARSSINCE(CROSS(SLO_K, 0.20));
            BS20xU.Name = "BS20xU";

            FormulaData BS80xD = BARSSINCE(CROSS(0.80, SLO_K));
            BS80xD.Name = "BS80xD";

            FormulaData LL = LLV(L, N);
            LL.Name = "LL";

            FormulaData HH = HHV(H, N);
            HH.Name = "HH";

            FormulaData BSLL = LLVBARS(L, N);
            BSLL.Name = "BSLL";

            FormulaData BSHH = HHVBARS(H, N);
            BSHH.Name = "BSHH";

            // Example with N 14: PREVCL is the close 14 bars back and OP the open 13 bars back,
            // which is the first bar of the 14-bar window ending at the current bar.
            FormulaData PREVCL = REF(C, N);
            PREVCL.Name = "PREVCL";

            FormulaData OP = REF(O, N - 1);
            OP.Name = "OP";

            FormulaData AROONUP = FML("Aroon(N)[Up]");
            AROONUP.Name = "AROONUP";

            FormulaData AROONDN = FML("Aroon(N)[Down]");
            AROONDN.Name = "AROONDN";

            return new FormulaPackage(
                new FormulaData[]{
			        SLO_K,
                    BS20xU,
                    BS80xD,
			        LL,
			        HH,
			        BSLL,
			        BSHH,
			        PREVCL,
			        OP,
			        AROONUP,
			        AROONDN
		        }, ""
            );
        }
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
