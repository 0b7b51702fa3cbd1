using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Butterworth_CBL_Binary : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;

        public HK_3_Butterworth_CBL_Binary()
        {
            AddParam("N1","3", "0" , "100");
            AddParam("N2","6", "0" , "100");
            AddParam("N3","18", "0" , "200");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // All three lines smooth the same open/close midpoint, so the only difference between
            // A1, A2 and A3 is the period passed to the filter.
            var xA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1); xA1.Name = "A1";xA1.SetAttrs("width2,ColorCyan");
            var xA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2); xA2.Name = "A2";xA2.SetAttrs("width2,ColorMagenta");
            var xA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3); xA3.Name = "A3";xA3.SetAttrs("width2,ColorBlue");
            
            // Each of the six orderings of A1, A2 and A3 gets its own series, scored from +2 when
            // A1 > A2 > A3 down to -2 when A3 > A2 > A1. When two lines are equal no strict
            // ordering holds, so every series is 0 for that bar.
            var xP2 = IF(xA1 > xA2 & xA2 > xA3, 2, 0); xP2.Name = "P2";
            var xP1a = IF(xA1 > xA3 & xA3 > xA2, 1, 0); xP1a.Name = "P1a";
            var xP1b = IF(xA2 > xA1 & xA1 > xA3, 1, 0); xP1b.Name = "P1b";
            var xM1a = IF(xA2 > xA3 & xA3 > xA1, -1, 0); xM1a.Name = "M1a";
            var xM1b = IF(xA3 > xA1 & xA1 > xA2, -1, 0); xM1b.Name = "M1b";
            var xM2 = IF(xA3 > xA2 & xA2 > xA1, -2, 0); xM2.Name = "M2";

            // At most one of the six series is nonzero on a bar, so Total is one of -2, -1, 0, 1
            // or 2.
            var x1 = xP2 + xP1a + xP1b + xM2 + xM1a + xM1b; x1.Name = "Total";x1.SetAttrs("ColorBlack");
            var x2 = MA(x1, 3); x2.Name = "TotalA";

            // The bands fill 0..1, 0..2, -1..0 and -2..0, so a shaded zone matches the score of
            // the ordering that produced it.
            var x3 = FILLRGN(xP1a > 0 | xP1b > 0, 0, 1); x3.Name = "PlotUp1"; x3.SetAttrs("ExtendLR,Brush#803CB371");
            var x4 = FILLRGN((xP2 > 0 ), 0, 2); x4.Name = "PlotUp2"; x4.SetAttrs("ExtendLR,Brush#80006400");
            var x5 = FILLRGN(xM1a < 0 | xM1b < 0, -1, 0); x5.Name = "PlotDn1"; x5.SetAttrs("ExtendLR,Brush#80FF0000");
            var x6 = FILLRGN((xM2 < 0), -2, 0); x6.Name = "PlotDn2";x6.SetAttrs("ExtendLR,Brush#908B008B");

            return new FormulaPackage(new FormulaData[] { x1, x2, x3, x4, x5, x6 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Binary";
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
