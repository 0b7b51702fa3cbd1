/*
 * Draws VV, MA1 and a ladder of fixed multiples of MA1, and shades the gaps between neighbouring
 * multiples with FILLRGN fills. Every band line comes from the one MA1 series, so changing VN
 * shifts the whole ladder at once. The returned array holds VV, MA1, the three highest multiples
 * and the eight fills. The lower multiples reach the output only as fill edges.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Study : FormulaBase
    {
        /// <summary>
        /// AddParam in the constructor registers a parameter under this same name, and Run passes
        /// VN as the second argument to MA.
        /// </summary>
        public double VN;
        public HK_Volume_Study()
        {
            AddParam("VN", "90", "50", "200", "", FormulaParamType.UNDEF);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData VV = V;VV.Name = "VV";VV.SetAttrs("Volstick");SETNAME(VV,"");
            FormulaData MA1 = MA(VV, VN);MA1.Name = "MA1";MA1.SetAttrs("width2,ColorBlack");SETNAME(MA1,"MA");
            // The multiples are 0.25, 0.5, 0.9, 1.1, 1.5, 2, 3 and 4 times MA1. With MA1 at 1000
            // the lines sit at 250, 500, 900, 1100, 1500, 2000, 3000 and 4000.
            FormulaData MAP1 = MA1 * 1.1;MAP1.Name = "MAP1";MAP1.SetAttrs("ColorBlack");
            FormulaData MAM1 = MA1 * 0.9;MAM1.Name = "MAM1";MAM1.SetAttrs("ColorBlack");
            FormulaData MAP2 = MA1 * 1.5;MAP2.Name = "MAP2";MAP2.SetAttrs("ColorBlack");
            FormulaData MAM2 = MA1 * 0.5;MAM2.Name = "MAM2";MAM2.SetAttrs("ColorBlack");
            FormulaData MAP3 = MA1 * 2;MAP3.Name = "MAP3";MAP3.SetAttrs("ColorBlack");
            FormulaData MAM3 = MA1 * 0.25;MAM3.Name = "MAM3";MAM3.SetAttrs("ColorBlack");
            FormulaData MAP4 = MA1 * 3;MAP4.Name = "MAP4";MAP4.SetAttrs("ColorBlack");
            FormulaData MAP5 = MA1 * 4;MAP5.Name = "MAP5";MAP5.SetAttrs("ColorBlack");
            FormulaData FILLGreen1 = FILLRGN(V>1, MAP1,MAM1);FILLGreen1.SetAttrs("Brush#66B0C4DE");
            FormulaData FILLGreen2 = FILLRGN(V>1, MAP1,MAP2);FILLGreen2.SetAttrs("Brush#4587CEFA");
            FormulaData FILLGreen3 = FILLRGN(V>1, MAM1,MAM2);FILLGreen3.SetAttrs("Brush#4587CEFA");
            FormulaData FILLGreen4 = FILLRGN(V>1, MAP2,MAP3);FILLGreen4.SetAttrs("Brush#33FFA500");
            FormulaData FILLGreen5 = FILLRGN(V>1, MAM2,MAM3);FILLGreen5.SetAttrs("Brush#33FFA500");
            FormulaData FILLGreen6 = FILLRGN(V>1, MAP3,MAP4);FILLGreen6.SetAttrs("Brush#20FF0000");
            FormulaData FILLGreen7 = FILLRGN(V>1, MAP4,MAP5);FILLGreen7.SetAttrs("Brush#60FF6347");
            // The lowest fill runs from MAM3 down to the constant 0, so with MA1 at 1000 it spans
            // 0 to 250. Every fill uses the same condition, V>1.
            FormulaData FILLGreen8 = FILLRGN(V>1, MAM3,0);FILLGreen8.SetAttrs("Brush#20FF0000");
            return new FormulaPackage(new FormulaData[] { VV, MA1, MAP3, MAP4, MAP5, FILLGreen1, FILLGreen2, FILLGreen3, FILLGreen4, FILLGreen5, FILLGreen6, FILLGreen7, FILLGreen8 }, "");
        }
        public override string LongName
        {
            get
            {
                return "Volume";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
