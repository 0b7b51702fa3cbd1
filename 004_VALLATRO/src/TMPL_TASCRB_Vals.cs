/*
 * Classifies each bar against a swing line from the SwingLine formula: wholly above it, wholly
 * below it, or straddling it as noise. It counts bars since the last wholly-above or wholly-below
 * bar, each count reset by the opposite state, and counts noise bars over those spans.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO
{
    [UserCategory("Template Vals")]
    public class TMPL_TASCRB_Vals : FormulaBase
    {
        public TMPL_TASCRB_Vals() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SL = FML("SwingLine()");
            SL.Name = "SL";

            FormulaData NOISE = H > SL & L < SL;
            NOISE.Name = "NOISE";

            FormulaData CLU = L > SL;
            CLU.Name = "CLU";

            FormulaData CLD = H < SL;
            CLD.Name = "CLD";

            NOISE = L < SL & H > SL;
            NOISE.Name = "NOISE";

            FormulaData BS_CLU = BARSSINCEWITHRESET(CLU, CLD);
            BS_CLU.Name = "BS_CLU";

            FormulaData BS_CLD = BARSSINCEWITHRESET(CLD, CLU);
            BS_CLD.Name = "BS_CLD";

            // COUNTVN is given a per-bar span here, so NCU counts NOISE over the last BS_CLU bars,
            // the stretch since the bar was last wholly above the line.
            FormulaData NCU = COUNTVN(NOISE, BS_CLU);
            NCU.Name = "NCU";

            FormulaData NCD = COUNTVN(NOISE, BS_CLD);
            NCD.Name = "NCD";

            return new FormulaPackage(
                new FormulaData[]{
			        CLU,
			        CLD,
			        NOISE,
			        BS_CLU,
			        BS_CLD,
			        NCU,
			        NCD
		        }, ""
            );
        }
        public override string LongName { get { return "TASC Magazine Ron Black Template Values"; } }
        public override string Description { get { return ""; } }
    }
}
