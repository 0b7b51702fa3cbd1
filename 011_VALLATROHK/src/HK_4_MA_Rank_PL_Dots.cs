/*
 * Scores each bar by how the close and three moving averages of the typical price (high + low +
 * close) / 3 are ordered, and draws that score as coloured bands. Run builds the 3-, 15- and
 * 60-bar averages and tests the four series against 22 strict orderings. Each ordering maps to one
 * score from +5 down to -5, and the per-order flags are summed into Total. The score is +5 when
 * close > 3-bar > 15-bar > 60-bar and -5 for the exact reverse. Only Total and ten fill regions go
 * into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    using static JalveVel.Edge.Scripting.FormulaBase;

    [UserCategory("HK")]
    public class HK_4_MA_Rank_PL_Dots : FormulaBase
    {
        public HK_4_MA_Rank_PL_Dots()
        {

        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned first, ahead of every use of H, L, C and CLOSE below.
            DataProvider = DP;

            // The same typical-price average is built over 60, 15 and 3 bars, each passed through
            // REF with offset 1. Their width and colour attributes are set, but none of the three
            // is placed in the returned package.
            var mpld = REF(MA((H + L + C) / 3, 60), 1);
            mpld.Name = "MPLD";
            mpld.SetAttrs("width3,ColorGray");

            var wpld = REF(MA((H + L + C) / 3, 15), 1);
            wpld.Name = "WPLD";
            wpld.SetAttrs("Width3,ColorGray");

            var dpld = REF(MA((H + L + C) / 3, 3), 1);
            dpld.Name = "DPLD";
            dpld.SetAttrs("Width2,ColorLime");                                   

            // SMA1 to SMA4 put the four series in period order: close, then the 3-, 15- and 60-bar
            // averages. So SMA1 > SMA2 > SMA3 > SMA4 means the shortest series lies on top.
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = dpld.Clone(); SMA2.Name = "SMA2";
            var SMA3 = wpld.Clone(); SMA3.Name = "SMA3";
            var SMA4 = mpld.Clone(); SMA4.Name = "SMA4";



            // Comparisons are strict, so a tie between any two series leaves every flag at 0 for
            // that bar. Example: close 105, 3-bar 103, 15-bar 101 and 60-bar 100 give P5 = 5 and
            // Total = 5.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";

            // These three orders exclude each other, so at most one term is nonzero and P4 is
            // either 4 or 0. P2, P1, M4, M2 and M1 are summed the same way. Example: close 102,
            // 3-bar 104, 15-bar 101 and 60-bar 100 match only Con4C, so P4 = 4.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");


            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";



            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");


            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative pattern is the reversed sequence of a positive one with the same
            // magnitude; this one mirrors P5.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";


            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");


            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");




            // At most one flag fires per bar, so Total is a single value in -5..5. Of the 24
            // strict orders, 2-4-1-3 and 3-1-4-2 (SMA index, highest first) match no flag and give
            // 0.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Each fill spans from 0 up to the score's height on bars where that level fires, so
            // band height equals the score. ExtendLR and a brush of its own are set for each band.
            var PlotUp1 = FILLRGN((P1 > 0), 0, 1);
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");

            var PlotUp2 = FILLRGN((P2 > 0), 0, 2);
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");

            var PlotUp3 = FILLRGN((P3 > 0), 0, 3);
            PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");

            var PlotUp4 = FILLRGN((P4 > 0), 0, 4);
            PlotUp4.Name = "PlotUp4";
            PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");

            var PlotUp5 = FILLRGN((P5 > 0), 0, 5);
            PlotUp5.Name = "PlotUp5";
            PlotUp5.SetAttrs("ExtendLR,Brush#80006400");

            // The down bands mirror the up bands, filling from the negative score up to 0.
            var PlotDn1 = FILLRGN((M1 < 0), -1, 0);
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");

            var PlotDn2 = FILLRGN((M2 < 0), -2, 0);
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");

            var PlotDn3 = FILLRGN((M3 < 0), -3, 0);
            PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");

            var PlotDn4 = FILLRGN((M4 < 0), -4, 0);
            PlotDn4.Name = "PlotDn4";
            PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");

            var PlotDn5 = FILLRGN((M5 < 0), -5, 0);
            PlotDn5.Name = "PlotDn5";
            PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");

            // Total comes first in the package, followed by the five up fills and then the five
            // down fills.
            return new FormulaPackage(new[] { Total, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotUp5, PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotDn5 }, "");
        }

        /// <summary>
        /// Display name for the formula; Description is left empty.
        /// </summary>
        public override string LongName => "Rank";

        public override string Description => "";
    }
}
