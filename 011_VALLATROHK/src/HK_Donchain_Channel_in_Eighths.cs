/*
 * Draws a channel from the previous PER bars and splits it into eighths on a chart. Run builds
 * four extreme lines from the highs and lows one bar back, then places seven levels between the
 * lowest high and the highest low. It shades the bands between neighbouring levels, plus the outer
 * bands, and hides the line labels. The returned package holds the four extremes, the middle level
 * and the ten shaded regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Donchain_Channel_in_Eighths
        : FormulaBase
    {
        public double PER = 0;


        public HK_Donchain_Channel_in_Eighths()
        {
            // Registers a parameter named Per with default 21 and bounds 0 to 300.
            base.AddParam("Per", "21", "0", "300");
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so that the series calls below can read from the given provider.
            DataProvider = DP;

            // REF(..., 1) shifts each series back one bar, so the current bar's high and low are
            // left out of the window.
            var hh = HHV(REF(HIGH, 1), PER); hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
            var hl = HHV(REF(LOW, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
            var lh = LLV(REF(HIGH, 1), PER); lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
            var ll = LLV(REF(LOW, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
            // When hl is below lh, the height is negative and the levels A1 to A7 run downward
            // from lh.
            var hight = hl - lh;hight.Name = "Height";

            // For example, with lh = 100 and hl = 116, the height is 16, so A1 = 102, A4 = 108 and
            // A7 = 114.
            var A1 = lh + hight * 0.125; A1.Name = "A1"; A1.SetAttrs("Width2,ColorGold");
            var A2 = lh + hight * 0.25;  A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");
            var A3 = lh + hight * 0.375; A3.Name = "A3"; A3.SetAttrs("Width2,ColorGreen");
            var A4 = lh + hight * 0.5;   A4.Name = "A4"; A4.SetAttrs("Width2,ColorBlue");
            var A5 = lh + hight * 0.625; A5.Name = "A5"; A5.SetAttrs("Width2,ColorGreen");
            var A6 = lh + hight * 0.75;  A6.Name = "A6"; A6.SetAttrs("Width2,ColorRed");
            var A7 = lh + hight * 0.875; A7.Name = "A7"; A7.SetAttrs("Width2,ColorGold");
      

            var A77 = FILLRGN(1, hl, A7); A77.SetAttrs("ExtendLR,Brush#30FFD700");
            var A66 = FILLRGN(1, A7, A6); A66.SetAttrs("ExtendLR,Brush#20FF0000");
            var A55 = FILLRGN(1, A6, A5); A55.SetAttrs("ExtendLR,Brush#3098FB98");
            var A44 = FILLRGN(1, A5, A4); A44.SetAttrs("ExtendLR,Brush#3000FFFF");
            var A33 = FILLRGN(1, A4, A3); A33.SetAttrs("ExtendLR,Brush#3000FFFF");
            var A22 = FILLRGN(1, A3, A2); A22.SetAttrs("ExtendLR,Brush#3098FB98");
            var A11 = FILLRGN(1, A2, A1); A11.SetAttrs("ExtendLR,Brush#20FF0000");
            var A00 = FILLRGN(1, A1, lh); A00.SetAttrs("ExtendLR,Brush#30FFD700");
            // These two regions shade the outer bands, hh to hl and lh to ll, beyond the eighths.
            var A01 = FILLRGN(1, hh, hl); A01.SetAttrs("ExtendLR,Brush#40FF0000");
            var A02 = FILLRGN(1, lh, ll); A02.SetAttrs("ExtendLR,Brush#4098FB98");

            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A6, false);
            SETTEXTVISIBLE(A7, false);
    

            return new FormulaPackage(
                   new FormulaData[] { hh, hl, lh, ll, A4, A77, A66, A55, A44, A33, A22, A11, A00, A01, A02 },
                   string.Empty);
        }

        public override string LongName
        {
            get { return "Plot"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
