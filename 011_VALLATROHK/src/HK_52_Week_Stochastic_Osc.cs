/*
 * Plots where the close sits within the high-low range of the 255 bars before the current one, as
 * a fraction Sto of that range. Sto is smoothed by a 25-bar average, and a band of 1.3185 standard
 * deviations of Sto is drawn around Sto's 34-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_52_Week_Stochastic_Osc : FormulaBase
    {
        public HK_52_Week_Stochastic_Osc()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData A = REF(HHV(H,255),1);
            A.Name = "A";
            FormulaData B = REF(LLV(L,255),1);
            B.Name = "B";
            // A and B come from the window ending one bar back, so Sto can leave the 0..1 span:
            // with A 110 and B 90, a close of 105 gives 0.75, while a close of 115 gives 1.25.
            FormulaData Sto = (C - B) / (A - B);
            Sto.Name = "Sto";
            Sto.SetAttrs("ColorGreen");
            FormulaData StoM = MA(Sto,25);
            StoM.Name = "StoM";
            StoM.SetAttrs("ColorBlue");
            // UZ and LZ use the same 34-bar mean and deviation and differ only in sign, so the
            // band is symmetric about that mean.
            FormulaData UZ = MA(Sto, 34) + 1.3185 * STD(Sto,34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(Sto, 34) - 1.3185 * STD(Sto, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            return new FormulaPackage(new FormulaData[] { Sto, StoM, UZ, LZ }, "");
        }

        #region abstract methods

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion abstract methods
    }
}
