/*
 * Plots three Butterworth-filtered lines of (OPEN+CLOSE)/2, with periods 3, 18 and 50, plus a
 * stack of ten equal zones around the slowest one. Each line is REF'd by one bar, and D3D is REF'd
 * by two, giving a second copy of the period-3 line. Each line is then split into up and down
 * halves so that rising and falling stretches get different colours. Fills shade between the two
 * short lines, and between each faster pair and the next slower line when the pair sits wholly on
 * one side of it. The zones come from a 50-bar MA of ATR(10), set 6.85 multiples above and below
 * D50 and cut into tenths.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Buttered_OC2_Dot_3_18_50_w_ATR_Bands_in_Tenths: FormulaBase
    {
        public HK_Buttered_OC2_Dot_3_18_50_w_ATR_Bands_in_Tenths()
        {
        }   

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            FormulaData D3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), 1);
            D3.Name = "D3";
            D3.SetAttrs("width3,ColorCyan");

            // Same filter and period as D3, but REF'd by 2 instead of 1, so D3 and D3D form the
            // pair that Fill3Up and Fill3Dn shade between.
            FormulaData D3D = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3), 2);
            D3D.Name = "D3D";
            D3D.SetAttrs("width3,ColorMagenta");

            FormulaData D18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18), 1);
            D18.Name = "D18";
            D18.SetAttrs("width3,ColorCyan");

            FormulaData D50 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50), 1);
            D50.Name = "D50";
            D50.SetAttrs("width3,ColorMagenta");

            // For any pair of non-NaN values, >= and < are complementary. On each such bar exactly
            // one series of an up/dn pair carries the line, and the other is NaN, which leaves a
            // gap in that series.
            FormulaData D50up = IF(D50 >= REF(D50, 1), D50, double.NaN);
            D50up.Name = "D50up";
            D50up.SetAttrs("colorCyan,partline,width3");
            FormulaData D50dn = IF(D50 < REF(D50, 1), D50, double.NaN);
            D50dn.Name = "D50dn";
            D50dn.SetAttrs("colorBlue,partline,width3");

            FormulaData D18up = IF(D18 >= REF(D18, 1), D18, double.NaN);
            D18up.Name = "D18up";
            D18up.SetAttrs("colorRed,partline,width3");
            FormulaData D18dn = IF(D18 < REF(D18, 1), D18, double.NaN);
            D18dn.Name = "D18dn";
            D18dn.SetAttrs("colorDarkRed,partline,width3");

            FormulaData D3Dup = IF(D3D >= REF(D3D, 1), D3D, double.NaN);
            D3Dup.Name = "D3Dup";
            D3Dup.SetAttrs("colorGreen,partline,width3");
            FormulaData D3Ddn = IF(D3D < REF(D3D, 1), D3D, double.NaN);
            D3Ddn.Name = "D3Ddn";
            D3Ddn.SetAttrs("colorDarkGreen,partline,width3");

            FormulaData D3up = IF(D3 >= REF(D3, 1), D3, double.NaN);
            D3up.Name = "D3up";
            D3up.SetAttrs("colorGreen,partline,width3");
            FormulaData D3dn = IF(D3 < REF(D3, 1), D3, double.NaN);
            D3dn.Name = "D3dn";
            D3dn.SetAttrs("colorDarkGreen,partline,width3");

            // Mx and Mn give the higher and lower of each pair, so the next fills can test whether
            // both lines sit on one side of a slower line.
            FormulaData Mx3 = MAX(D3, D3D);
            Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN(D3, D3D);
            Mn3.Name = "Mn3";
            FormulaData Mx6 = MAX(D3D, D18);
            Mx6.Name = "Mx6";
            FormulaData Mn6 = MIN(D3D, D18);
            Mn6.Name = "Mn6";
            FormulaData Mx18 = MAX(D18, D50);
            Mx18.Name = "Mx18";
            FormulaData Mn18 = MIN(D18, D50);
            Mn18.Name = "Mn18";

            FormulaData Fill3Up = FILLRGN(D3 >= D3D, D3, D3D);
            Fill3Up.SetAttrs("Brush#8000FFFF");
            FormulaData Fill3Dn = FILLRGN(D3 < D3D, D3, D3D);
            Fill3Dn.SetAttrs("Brush#80FF00FF");
            // Shaded only when both D3 and D3D are above D18. With D3 at 105, D3D at 103 and D18
            // at 100, Mn3 is 103 and the fill runs from 100 to 103. If D18 were 104, neither this
            // fill nor FillBelow18 is drawn.
            FormulaData FillAbove18 = FILLRGN(Mn3 > D18, Mn3, D18);
            FillAbove18.SetAttrs("Brush#15FF0000");
            FormulaData FillBelow18 = FILLRGN(Mx3 < D18, Mx3, D18);
            FillBelow18.SetAttrs("Brush#45FF0000");
            // Tests the D3D/D18 pair against D50, not D3, in the same way.
            FormulaData FillAbove50 = FILLRGN(Mn6 > D50, Mn6, D50);
            FillAbove50.SetAttrs("Brush#150000FF");
            FormulaData FillBelow50 = FILLRGN(Mx6 < D50, Mx6, D50);
            FillBelow50.SetAttrs("Brush#450000FF");

            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 50);
            TR.Name = "TR";
            // 6.85 / 1 evaluates to 6.85, so the envelope is D50 plus or minus 6.85 times TR.
            FormulaData UB4 = D50 + 6.85 / 1 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            this.SETTEXTVISIBLE(false);

            FormulaData LB4 = D50 - 6.85 / 1 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            this.SETTEXTVISIBLE(false);

            // Each BBk is LB4 plus k tenths of the width. With D50 at 100 and TR at 2, UB4 is
            // 113.7, LB4 is 86.3, BB1 is 89.04, BB9 is 110.96, and BB5 equals D50.
            FormulaData BB9 = (UB4 - LB4) * 0.9 + LB4;
            BB9.Name = "BB9";
            FormulaData BB8 = (UB4 - LB4) * 0.8 + LB4;
            BB8.Name = "BB8";
            FormulaData BB7 = (UB4 - LB4) * 0.7 + LB4;
            BB7.Name = "BB7";
            FormulaData BB6 = (UB4 - LB4) * 0.6 + LB4;
            BB6.Name = "BB6";
            FormulaData BB5 = (UB4 - LB4) * 0.5 + LB4;
            BB5.Name = "BB5";
            BB5.SetAttrs("CrossDot,ColorBlue");
            FormulaData BB4 = (UB4 - LB4) * 0.4 + LB4;
            BB4.Name = "BB4";
            FormulaData BB3 = (UB4 - LB4) * 0.3 + LB4;
            BB3.Name = "BB3";
            FormulaData BB2 = (UB4 - LB4) * 0.2 + LB4;
            BB2.Name = "BB2";
            FormulaData BB1 = (UB4 - LB4) * 0.1 + LB4;
            BB1.Name = "BB1";

            // Fills run on every bar because the condition is the constant 1. Brushes repeat in
            // mirror order, Fill1 with Fill10 through Fill5 with Fill6, so the zones are symmetric
            // about BB5.
            FormulaData Fill1 = FILLRGN(1, UB4, BB9);
            Fill1.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData Fill2 = FILLRGN(1, BB9, BB8);
            Fill2.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData Fill3 = FILLRGN(1, BB8, BB7);
            Fill3.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData Fill4 = FILLRGN(1, BB7, BB6);
            Fill4.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData Fill5 = FILLRGN(1, BB6, BB5);
            Fill5.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData Fill6 = FILLRGN(1, BB5, BB4);
            Fill6.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData Fill7 = FILLRGN(1, BB4, BB3);
            Fill7.SetAttrs("ExtendLR,Brush#6598FB98");
            FormulaData Fill8 = FILLRGN(1, BB3, BB2);
            Fill8.SetAttrs("ExtendLR,Brush#15FF0000");
            FormulaData Fill9 = FILLRGN(1, BB2, BB1);
            Fill9.SetAttrs("ExtendLR,Brush#35FFFF00");
            FormulaData Fill10 = FILLRGN(1, BB1, LB4);
            Fill10.SetAttrs("ExtendLR,Brush#3000FFFF");

            // The raw D lines are not in the package; they appear only through their up/dn halves
            // and the fills.
            return new FormulaPackage([D50up, D50dn, D18up, D18dn, D3Dup, D3Ddn, D3up, D3dn, Fill3Up, Fill3Dn, FillAbove18, FillBelow18, FillAbove50, FillBelow50, UB4, LB4, BB5, Fill1,Fill2, Fill3, Fill4, Fill5, Fill6, Fill7, Fill8, Fill9, Fill10] ,"");
        }

        public override string LongName
        {
            get
            {
                return "Plot on Price";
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
