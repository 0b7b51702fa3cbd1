/*
 * Rebuilds the same four blended HULLMA lines, for periods 5, 8, 13 and 21, and scores each bar by
 * how those lines are ordered. Each strict ordering that is listed maps to a value from +5 to -5.
 * Stacked in period order, fastest on top, scores +5, and the full reverse scores -5. The
 * per-level series are summed into Total. Ten shaded bands show which level is active. Only Total
 * and the bands are output.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_Hull_4_MA_Rank : FormulaBase
    {
        public HK_Tilson_Hull_4_MA_Rank() 
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come before the price series below are read.
            DataProvider = DP;

            FormulaData A1 = (O+H+L+C)/4; A1.Name = "A1";

            // These chains and weights are the same as in HK_Tilson_Hull_4_MA, so both formulas
            // draw matching lines for the same bars.
            FormulaData e1 = HULLMA(A1, 5); e1.Name = "e1";
            FormulaData e2 = HULLMA(e1, 5); e2.Name = "e2";
            FormulaData e3 = HULLMA(e2, 5); e3.Name = "e3";
            FormulaData e4 = HULLMA(e3, 5); e4.Name = "e4";
            FormulaData e5 = HULLMA(e4, 5); e5.Name = "e5";
            FormulaData e6 = HULLMA(e5, 5); e6.Name = "e6";

            FormulaData e1a = HULLMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = HULLMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = HULLMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = HULLMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = HULLMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = HULLMA(e5a, 8); e6a.Name = "e6a";

            FormulaData e1b = HULLMA(A1, 13); e1b.Name = "e1b";
            FormulaData e2b = HULLMA(e1b, 13); e2b.Name = "e2b";
            FormulaData e3b = HULLMA(e2b, 13); e3b.Name = "e3b";
            FormulaData e4b = HULLMA(e3b, 13); e4b.Name = "e4b";
            FormulaData e5b = HULLMA(e4b, 13); e5b.Name = "e5b";
            FormulaData e6b = HULLMA(e5b, 13); e6b.Name = "e6b";

            FormulaData e1c = HULLMA(A1, 21); e1c.Name = "e1c";
            FormulaData e2c = HULLMA(e1c, 21); e2c.Name = "e2c";
            FormulaData e3c = HULLMA(e2c, 21); e3c.Name = "e3c";
            FormulaData e4c = HULLMA(e3c, 21); e4c.Name = "e4c";
            FormulaData e5c = HULLMA(e4c, 21); e5c.Name = "e5c";
            FormulaData e6c = HULLMA(e5c, 21); e6c.Name = "e6c";

            // The weights sum to 1, so the blend keeps the level of the smoothed price.
            FormulaData c1 = -0.236029032; c1.Name = "c1";
            FormulaData c2 = 1.853859096; c2.Name = "c2";
            FormulaData c3 = -4.853631096; c3.Name = "c3";
            FormulaData c4 = 4.235801032; c4.Name = "c4";

            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 through SMA4 take T3, T5, T8 and T13, which come from periods 5, 8, 13 and 21.
            // So SMA1 is the fastest and SMA4 the slowest.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // Every comparison is strict, so no listed ordering matches on a bar where any two
            // lines are equal.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each of the three orderings differs from the full up-stack by one swap of
            // neighbours. For example, Con4A swaps SMA3 and SMA4. The orderings exclude each
            // other, so P4 is either 4 or 0, never 8 or 12.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // This matches only the order SMA2 > SMA1 > SMA4 > SMA3.
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // At most one of these four can be true on a bar, so P2 is 2 or 0.
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            // These are the two orderings worth 1.
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Every negative condition is a positive ordering read from bottom to top. For
            // example, Con4A (1>2>4>3) reversed is ConM4A (3>4>2>1), which scores -4.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            // Each negative group repeats the one-of-several pattern used for P4, with the sign
            // flipped.
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // The 22 listed orderings exclude each other, so at most one term is non-zero and
            // Total stays within -5 to 5. The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1
            // > SMA4 > SMA2 are not listed, so they give Total = 0, as ties do.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // Each upper band is passed 0 as its lower bound and the level as its upper bound. It
            // is shaded only on bars where that level's series is positive. Because the levels
            // exclude each other, at most one band is active on a bar.
            FormulaData PlotUp1 = FILLRGN(P1 > 0, 0, 1); PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData PlotUp2 = FILLRGN(P2 > 0, 0, 2); PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
            FormulaData PlotUp3 = FILLRGN(P3 > 0, 0, 3); PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp4 = FILLRGN(P4 > 0, 0, 4); PlotUp4.Name = "PlotUp4";
            PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData PlotUp5 = FILLRGN(P5 > 0, 0, 5); PlotUp5.Name = "PlotUp5";
            PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            // Lower bands run from minus the level up to 0 and are keyed on the M series being
            // negative.
            FormulaData PlotDn1 = FILLRGN(M1 < 0, -1, 0); PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData PlotDn2 = FILLRGN(M2 < 0, -2, 0); PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");
            FormulaData PlotDn3 = FILLRGN(M3 < 0, -3, 0); PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
            FormulaData PlotDn4 = FILLRGN(M4 < 0, -4, 0); PlotDn4.Name = "PlotDn4";
            PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn5 = FILLRGN(M5 < 0, -5, 0); PlotDn5.Name = "PlotDn5";
            PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");

            // Total comes first, then the five upper bands and the five lower bands. The T lines,
            // with their colours and widths, are used only to build these outputs.
            return new FormulaPackage(new FormulaData[] { Total, 
                PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotUp5,
                PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotDn5 }, "");
        }

        public override string LongName { get { return "TH4MARank"; } }

        public override string Description { get { return ""; } }

    }
}
