/*
 * Smooths each bar's midpoint (OPEN+CLOSE)/2 with three two-pole Butterworth filters of lengths
 * N1, N2 and N3. It then scores how the three filtered lines are ordered on each bar. Six flags
 * each test one strict ordering and carry +2, +1, -1 or -2. Their sum is Total, which TotalA
 * averages over three bars. Four filled regions shade the same ranges the flags add.
 */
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
            
            var xA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1); xA1.Name = "A1";xA1.SetAttrs("width2,ColorCyan");
            var xA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2); xA2.Name = "A2";xA2.SetAttrs("width2,ColorMagenta");
            var xA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3); xA3.Name = "A3";xA3.SetAttrs("width2,ColorBlue");
            
            // When A1, A2 and A3 are all distinct, exactly one of these six strict orderings
            // holds, so Total is 2, 1, -1 or -2. Any tie fails every test and gives 0. Example:
            // A1=10, A2=9, A3=8 fires only P2, so Total is 2; A2=10, A1=9, A3=8 fires only P1b, so
            // Total is 1.
            var xP2 = IF(xA1 > xA2 & xA2 > xA3, 2, 0); xP2.Name = "P2";
            var xP1a = IF(xA1 > xA3 & xA3 > xA2, 1, 0); xP1a.Name = "P1a";
            var xP1b = IF(xA2 > xA1 & xA1 > xA3, 1, 0); xP1b.Name = "P1b";
            var xM1a = IF(xA2 > xA3 & xA3 > xA1, -1, 0); xM1a.Name = "M1a";
            var xM1b = IF(xA3 > xA1 & xA1 > xA2, -1, 0); xM1b.Name = "M1b";
            var xM2 = IF(xA3 > xA2 & xA2 > xA1, -2, 0); xM2.Name = "M2";

            var Total = xP2 + xP1a + xP1b + xM2 + xM1a + xM1b; Total.Name = "Total";Total.SetAttrs("ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";

            // Each band spans the range its flags add to Total: 0 to 1, 0 to 2, -1 to 0 and -2 to
            // 0.
            var PlotUp1 = FILLRGN(xP1a > 0 | xP1b > 0, 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
            var PlotUp2 = FILLRGN((xP2 > 0 ), 0, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
            var PlotDn1 = FILLRGN(xM1a < 0 | xM1b < 0, -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
            var PlotDn2 = FILLRGN((xM2 < 0), -2, 0); PlotDn2.Name = "PlotDn2";PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");

            return new FormulaPackage(new FormulaData[] { Total, TotalA, PlotUp1, PlotUp2, PlotDn1, PlotDn2 }, "");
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
