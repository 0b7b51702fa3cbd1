/*
 * Ranks how the 5-, 13- and 34-bar weighted averages of the bar midpoint are ordered on each bar
 * and turns that order into a score from -2 to 2. Four IF series each cover part of the six strict
 * orderings, and Total adds them. Four FILLRGN series shade the band for the active score. Run
 * returns Total and the four shaded regions, not the averages themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 3MA指标函数
    /// </summary>
    [UserCategory("HK")]
    public class HK_Profitunity_3_MA_Rank : FormulaBase
    {
        public HK_Profitunity_3_MA_Rank()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
            FormulaData A2 = WMA((H + L) / 2, 13); A2.Name = "A2"; A2.SetAttrs("ColorRed");
            FormulaData A3 = WMA((H + L) / 2, 34); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
            // Each of the six strict orderings of A1, A2 and A3 lands in exactly one of P2, P1, M1
            // or M2, so at most one is non-zero on a bar. Any tie fails every strict comparison
            // and leaves all four at 0.
            FormulaData P2 = IF((A1 > A2) & (A2 > A3), 2, 0); P2.Name = "P2";
            FormulaData P1 = IF((((A1 > A3) & (A3 > A2))) | (((A2 > A1) & (A1 > A3))), 1, 0); P1.Name = "P1";
            FormulaData M1 = IF((((A2 > A3) & (A3 > A1))) | (((A3 > A1) & (A1 > A2))), -1, 0); M1.Name = "M1";
            FormulaData M2 = IF((A3 > A2) & (A2 > A1), -2, 0); M2.Name = "M2";
            // Total is 2 when A1 > A2 > A3, -2 when A3 > A2 > A1, 1 or -1 for the four mixed
            // orders, and 0 on ties.
            FormulaData Total = P2 + P1 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            
            // Each fill passes its score's condition together with the band from 0 to that score,
            // so the four regions cover 0..1, 0..2, -1..0 and -2..0.
            FormulaData PlotUp1 = FILLRGN((P1 > 0), 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#803CB371"); //MediumSeaGreen
            FormulaData PlotUp2 = FILLRGN((P2 > 0), 0, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn1 = FILLRGN((M1 < 0), -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn2 = FILLRGN((M2 < 0), -2, 0); PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#908B008B"); //DarkMagenta

            // Total is listed before the fills in the returned package.
            return new FormulaPackage(
                                    new FormulaData[] {  
                                                        Total,
                                                        PlotUp1, PlotUp2, PlotDn1, PlotDn2,
                                    }, "");

        }
        public override string LongName
        {
            get { return "3MA Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
