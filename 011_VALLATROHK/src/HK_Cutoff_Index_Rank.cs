/*
 * Scores how the composite A1 and its 13-bar and 33-bar averages A2 and A3 are stacked, from +2
 * when A1 > A2 > A3 down to -2 when A3 > A2 > A1. The four IF terms cover all six strict orderings
 * with no overlap, so exactly one of them fires unless two lines tie, and Total sums them. Filled
 * bands between 0 and ±1 or ±2 shade the same states.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 雷达截顶-排序
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cutoff_Index_Rank : FormulaBase
    {
        public HK_Cutoff_Index_Rank() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A1 = RSI(C, 14) - REF(RSI(C, 14), 9) + MA(RSI(C, 3), 3);
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorGreen");
            FormulaData A2 = MA(A1,13);
            A2.Name = "A2";
            A2.SetAttrs("Width2,ColorRed");
            FormulaData A3 = MA(A1,33);
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorBlue");
            FormulaData P2 = IF((A1 > A2 & A2 > A3), 2, 0);
            P2.Name = "P2";
            // Because & binds tighter than |, this reads as (A1 > A3 > A2) or (A2 > A1 > A3). For
            // example, A1 = 70, A3 = 60, A2 = 50 scores 1.
            FormulaData P1 = IF((A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3), 1, 0);
            P1.Name = "P1";
            FormulaData M1 = IF((A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2), -1, 0);
            M1.Name = "M1";
            FormulaData M2 = IF((A3 > A2 & A2 > A1), -2, 0);
            M2.Name = "M2";
            // A tie such as A2 equal to A3 matches none of the orderings, which leaves Total at 0.
            FormulaData Total = P2 + P1 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData PlotUp1 = FILLRGN((P1 > 0), 0, 1);
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData PlotUp2 = FILLRGN((P2 > 0), 0, 2);
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn1 = FILLRGN((M1 < 0), -1, 0);
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn2 = FILLRGN((M2 < 0), -2, 0);
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");
            return new FormulaPackage(new FormulaData[] { Total, PlotUp1, PlotUp2, PlotDn1, PlotDn2 }, "");
        }
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
