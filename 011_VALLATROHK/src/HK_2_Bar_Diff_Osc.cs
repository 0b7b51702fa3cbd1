/*
 * Takes D as (H + L) / 2.0 and builds A as MA over N1 of D plus REF(D, 1.0), minus MA over N1 of
 * REF(D, 2.0) plus REF(D, 3.0). Sig is MA of A over N2. UZ and LZ place a band around MA(A, 34.0)
 * at 1.3185 times STD(A, 34.0) on each side.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_2_Bar_Diff_Osc : FormulaBase
    {
        public double N1 = 0;
        public double N2 = 0;

        public HK_2_Bar_Diff_Osc()
        {
            base.AddParam("N1", FormulaParamType.IntParam, "5", "1", "100", "");
            base.AddParam("N2", FormulaParamType.IntParam, "5", "01", "100", "");
        }

        public override string LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Example: H = 12 and L = 8 give D = 10. D itself is not returned.
            FormulaData D = (H + L) / 2.0;
            D.Name = "D";
            FormulaData A = MA(D + REF(D, 1.0), N1) - MA(REF(D, 2.0) + REF(D, 3.0), N1);
            A.Name = "A";
            A.SetAttrs("ColorStick");
            FormulaData Sig = MA(A, N2);
            Sig.Name = "Sig";
            Sig.SetAttrs("ColorBlue");
            FormulaData UZ = MA(A, 34.0) + 1.3185 * STD(A, 34.0);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(A, 34.0) - 1.3185 * STD(A, 34.0);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            return new FormulaPackage(new FormulaData[] { A, Sig, UZ, LZ }, "");
        }
    }
}
