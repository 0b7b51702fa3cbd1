/*
 * Ranks three shifted weighted averages of (H + L) / 2 by their order on each bar and paints the
 * resulting score as bands. The two mixed orderings scoring 1 are merged into P1, and the two
 * scoring -1 into M1. Total therefore takes values from -2 to 2, with 0 whenever two lines are
 * equal. Each FILLRGN draws a fixed band between 0 and its score level on bars where that
 * component is active.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Chaos_Balance_Lines_Ref_3_MA_Rank : FormulaBase
    {
        public HK_Chaos_Balance_Lines_Ref_3_MA_Rank()
        {
                    }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData bcl1 = REF(WMA((H + L) / 2, 5), 3); bcl1.Name = "A1"; bcl1.SetAttrs("ColorGreen");
            FormulaData bcl2 = REF(WMA((H + L) / 2, 8), 5); bcl2.Name = "A2"; bcl2.SetAttrs("ColorRed");
            FormulaData bcl3 = REF(WMA((H + L) / 2, 13), 8); bcl3.Name = "A3"; bcl3.SetAttrs("ColorBlue");
            FormulaData P2 = IF(bcl1 > bcl2 & bcl2 > bcl3, 2, 0); P2.Name = "P2";
            // C# gives & higher precedence than |, so this reads (A1 > A3 > A2) or (A2 > A1 > A3).
            // The two orderings can't both hold, so P1 never exceeds 1.
            FormulaData P1 = IF(bcl1 > bcl3 & bcl3 > bcl2 | bcl2 > bcl1 & bcl1 > bcl3, 1, 0); P1.Name = "P1";
            FormulaData M1 = IF(bcl2 > bcl3 & bcl3 > bcl1 | bcl3 > bcl1 & bcl1 > bcl2, -1, 0); M1.Name = "M1";
            FormulaData M2 = IF(bcl3 > bcl2 & bcl2 > bcl1, -2, 0); M2.Name = "M2";
            FormulaData sum = P2 + P1 + M2 + M1; sum.Name = "Total"; sum.SetAttrs("ColorBlack");
            // The band spans 0 to 1 for P1 and 0 to 2 for P2, and for the minus terms -1 or -2 to
            // 0.
            FormulaData PlotUp1 = FILLRGN(P1 > 0, 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData PlotUp2 = FILLRGN(P2 > 0, 0, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn1 = FILLRGN(M1 < 0, -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn2 = FILLRGN(M2 < 0, -2, 0); PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");

            return new FormulaPackage(new FormulaData[] { sum, PlotUp1, PlotUp2, PlotDn1, PlotDn2 }, "");

        }

        public override string LongName
        {
            get
            {  return "3MA Rank";}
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
