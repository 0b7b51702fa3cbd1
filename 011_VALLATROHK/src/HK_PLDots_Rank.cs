/*
 * Scores each bar by how four smoothed series are ordered, and draws that score as filled bands.
 * Three averages of the typical price (60, 15 and 3 periods) are each taken with REF(…, 1), and a
 * fourth series is the 3-period average one bar further back. Each strict ordering of these four
 * maps to a score from +5 to −5. The per-score series are summed into Total, and each one also
 * drives its own fill from zero. Only Total and the ten fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PLDots_Rank : FormulaBase
    {

        public HK_PLDots_Rank() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over 60 bars, and REF(…, 1) makes each bar see
            // the value from the bar before. Plot2 and Plot3 repeat this with 15 and 3 bars.
            var Plot1 = REF(MA((H + L + C) / 3, 60), 1); Plot1.Name = "SMA4";
            Plot1.SetAttrs("width2,ColorBlue");
            var Plot2 = REF(MA((H + L + C) / 3, 15), 1); Plot2.Name = "SMA3";
            Plot2.SetAttrs("Width2,ColorRed");
            var Plot3 = REF(MA((H + L + C) / 3, 3), 1); Plot3.Name = "SMA1";
            Plot3.SetAttrs("Width2,ColorLime");
            // Plot3 is shifted one more bar, so comparing Plot3 with Plot3A shows whether the
            // short average rose or fell between its last two values.
            var Plot3A = REF(Plot3, 1); Plot3A.Name = "SMA2";
            Plot3A.SetAttrs("Width2,ColorDarkGreen");

            // Each IF below tests one complete strict ordering of the four series, so at most one
            // condition across all bull and bear groups is true on a bar. A bucket such as P4 is
            // therefore either its score or 0, never a sum of two. Example: Plot3=12, Plot3A=11,
            // Plot2=10, Plot1=9 gives P5=5 and every other bucket 0.
            var PlotBull5 = IF(Plot3 > Plot3A & Plot3A > Plot2 & Plot2 > Plot1, 5 ,0); PlotBull5.Name = "P5";
            PlotBull5.SetAttrs("Width2,PointDot,ColorGreen");

            var ConBull4A = IF(Plot3 > Plot3A & Plot3A > Plot1 & Plot1 > Plot2, 4, 0); ConBull4A.Name = "Con4A";
            var ConBull4B = IF(Plot3 > Plot2 & Plot2 > Plot3A & Plot3A > Plot1, 4, 0); ConBull4B.Name = "Con4B";
            var ConBull4C = IF(Plot3A > Plot3 & Plot3 > Plot2 & Plot2 > Plot1, 4, 0); ConBull4C.Name = "Con4C";

            var PlotBull4 = ConBull4A + ConBull4B + ConBull4C; PlotBull4.Name = "P4";
            PlotBull4.SetAttrs("Width2,PointDot,ColorGreen");

            var PlotBull3 = IF(Plot3A > Plot3 & Plot3 > Plot1 & Plot1 > Plot2, 3, 0); PlotBull3.Name = "P3";
            PlotBull3.SetAttrs("Width2,PointDot,ColorGreen");

            var ConBull2A = IF(Plot3 > Plot2 & Plot2 > Plot1 & Plot1 > Plot3A, 2, 0); ConBull2A.Name = "Con2A";
            var ConBull2B = IF(Plot3 > Plot1 & Plot1 > Plot3A & Plot3A > Plot2, 2, 0); ConBull2B.Name = "Con2B";
            var ConBull2C = IF(Plot3A > Plot2 & Plot2 > Plot3 & Plot3 > Plot1, 2, 0); ConBull2C.Name = "Con2C";
            var ConBull2D = IF(Plot2 > Plot3 & Plot3 > Plot3A & Plot3A > Plot1, 2, 0); ConBull2D.Name = "Con2D";

            var PlotBull2 = ConBull2A + ConBull2B + ConBull2C + ConBull2D; PlotBull2.Name = "P2";
            PlotBull2.SetAttrs("Width2,PointDot,ColorGreen");

            var ConBull1A = IF(Plot3 > Plot1 & Plot1 > Plot2 & Plot2 > Plot3A, 1, 0); ConBull1A.Name = "Con1A";
            var ConBull1B = IF(Plot2 > Plot3A & Plot3A > Plot3 & Plot3 > Plot1, 1, 0); ConBull1B.Name = "Con1B";

            var PlotBull1 = ConBull1A + ConBull1B; PlotBull1.Name = "P1";
            PlotBull1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each bear condition is a bull condition with the ordering reversed, so an ordering
            // and its mirror score the same size with opposite sign. Example: Plot1=12, Plot2=11,
            // Plot3A=10, Plot3=9 gives M5=−5.
            var PlotBear5 = IF(Plot1 > Plot2 & Plot2 > Plot3A & Plot3A > Plot3, -5, 0); PlotBear5.Name = "M5";
            PlotBear5.SetAttrs("Width2,PointDot,ColorRed");

            var ConBear4A = IF(Plot2 > Plot1 & Plot1 > Plot3A & Plot3A > Plot3, -4, 0); ConBear4A.Name = "ConM4A";
            var ConBear4B = IF(Plot1 > Plot3A & Plot3A > Plot2 & Plot2 > Plot3, -4, 0); ConBear4B.Name = "ConM4B";
            var ConBear4C = IF(Plot1 > Plot2 & Plot2 > Plot3 & Plot3 > Plot3A, -4, 0); ConBear4C.Name = "ConM4C";

            var PlotBear4 = ConBear4A + ConBear4B + ConBear4C; PlotBear4.Name = "M4";
            PlotBear4.SetAttrs("Width2,PointDot,ColorRed");

            var PlotBear3 = IF(Plot2 > Plot1 & Plot1 > Plot3 & Plot3 > Plot3A, -3, 0); PlotBear3.Name = "M3";
            PlotBear3.SetAttrs("Width2,PointDot,ColorRed");

            var ConBear2A = IF(Plot3A > Plot1 & Plot1 > Plot2 & Plot2 > Plot3, -2, 0); ConBear2A.Name = "ConM2A";
            var ConBear2B = IF(Plot2 > Plot3A & Plot3A > Plot1 & Plot1 > Plot3, -2, 0); ConBear2B.Name = "ConM2B";
            var ConBear2C = IF(Plot1 > Plot3 & Plot3 > Plot2 & Plot2 > Plot3A, -2, 0); ConBear2C.Name = "ConM2C";
            var ConBear2D = IF(Plot1 > Plot3A & Plot3A > Plot3 & Plot3 > Plot2, -2, 0); ConBear2D.Name = "ConM2D";

            var PlotBear2 = ConBear2A + ConBear2B + ConBear2C + ConBear2D; PlotBear2.Name = "M2";
            PlotBear2.SetAttrs("Width2,PointDot,ColorRed");

            var ConBear1A = IF(Plot3A > Plot2 & Plot2 > Plot1 & Plot1 > Plot3, -1, 0); ConBear1A.Name = "ConM1A";
            var ConBear1B = IF(Plot1 > Plot3 & Plot3 > Plot3A & Plot3A > Plot2, -1, 0); ConBear1B.Name = "ConM1B";

            var PlotBear1 = ConBear1A + ConBear1B; PlotBear1.Name = "M1";
            PlotBear1.SetAttrs("Width2,PointDot,ColorRed");
            
            // At most one bucket is nonzero, so Total stays within −5..5. It is 0 when any two
            // series tie, and also for the two orderings Plot3A>Plot1>Plot3>Plot2 and
            // Plot2>Plot3>Plot1>Plot3A, which match no condition.
            var Total = PlotBull5+PlotBull4+PlotBull3+PlotBull2+PlotBull1
                        +PlotBear5+PlotBear4+PlotBear3+PlotBear2+PlotBear1; Total.Name ="Total";
            Total.SetAttrs("ColorBlack");

            // This fills from 0 up to 1 on bars where P1 is positive. The other up-fills use
            // heights 2 to 5, and the down-fills mirror them from 0 down to −1..−5, so a bar's
            // fill height equals its score.
            var Bullet1 = FILLRGN(PlotBull1 > 0, 0, 1); Bullet1.Name = "PlotUp1";
            Bullet1.SetAttrs("ExtendLR,Brush#80ADFF2F");

            var Bullet2 = FILLRGN(PlotBull2 > 0, 0, 2); Bullet2.Name = "PlotUp2";
            Bullet2.SetAttrs("ExtendLR,Brush#8000FF7F");

            var Bullet3 = FILLRGN(PlotBull3 > 0, 0, 3); Bullet3.Name = "PlotUp3";
            Bullet3.SetAttrs("ExtendLR,Brush#8000FF00");

            var Bullet4 = FILLRGN(PlotBull4 > 0, 0, 4); Bullet4.Name = "PlotUp4";
            Bullet4.SetAttrs("ExtendLR,Brush#803CB371");

            var Bullet5 = FILLRGN(PlotBull5 > 0, 0, 5); Bullet5.Name = "PlotUp5";
            Bullet5.SetAttrs("ExtendLR,Brush#80006400");

            var Bear1 = FILLRGN(PlotBear1 < 0, -1, 0); Bear1.Name = "PlotDn1";
            Bear1.SetAttrs("ExtendLR,Brush#80FFA500");

            var Bear2 = FILLRGN(PlotBear2 < 0, -2, 0); Bear2.Name = "PlotDn2";
            Bear2.SetAttrs("ExtendLR,Brush#80FF69B4");

            var Bear3 = FILLRGN(PlotBear3 < 0, -3, 0); Bear3.Name = "PlotDn3";
            Bear3.SetAttrs("ExtendLR,Brush#80FA8072");

            var Bear4 = FILLRGN(PlotBear4 < 0, -4, 0); Bear4.Name = "PlotDn4";
            Bear4.SetAttrs("ExtendLR,Brush#80FF0000");

            var Bear5 = FILLRGN(PlotBear5 < 0, -5, 0); Bear5.Name = "PlotDn5";
            Bear5.SetAttrs("ExtendLR,Brush#908B008B");

            var analysis = "";

            // Total comes first, then the five up-fills and the five down-fills in score order.
            return new FormulaPackage(new FormulaData[] { Total, Bullet1, Bullet2, Bullet3,Bullet4,Bullet5,
                                            Bear1,Bear2,Bear3,Bear4,Bear5}, analysis);

        }

        public override string LongName { get { return "MA's"; } }
        public override string Description { get { return ""; } }
    }
}
