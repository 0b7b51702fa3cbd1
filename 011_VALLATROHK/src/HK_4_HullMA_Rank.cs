/*
 * Plots a score from -5 to +5 that rates how four Hull moving averages of the bar's average price
 * are stacked. Run computes the four averages of periods N1 to N4. It then tests strict orderings
 * of them, each worth a fixed score: green groups are positive, red groups are negative. The ten
 * groups add into Total, and the positive and negative levels are returned as shaded bands. The
 * four orderings in a condition are mutually exclusive, so on any bar at most one condition holds.
 * Total therefore equals that condition's score, or 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_HullMA_Rank : FormulaBase
    {
        /// <summary>
        /// Period fields for the four averages, filled from the same-named parameters registered in
        /// the constructor; N1 is the shortest by default and N4 the longest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_HullMA_Rank()
        {
            // Integer parameters; the three numbers read as default, minimum and maximum (N1
            // defaults to 5 within 2..200), and the defaults rise 5, 20, 60, 120.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is read, because O, H, L and C come from this provider.
            DataProvider = DP;

            // Typical-style price: the mean of open, high, low and close, e.g. (10 + 12 + 9 + 11)
            // / 4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            // One Hull average per period over that price; SMA1..SMA4 hold Hull averages despite
            // the names.
            FormulaData SMA1 = HULLMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = HULLMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = HULLMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = HULLMA(Price, N4);
            SMA4.Name = "SMA4";
            // Fully stacked with shorter above longer, e.g. SMA1=10, SMA2=9, SMA3=8, SMA4=7,
            // scores 5, and then Total is 5. All comparisons are strict, so any tie between two
            // averages fails every condition and leaves 0.
            FormulaData P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Adding works as a logical OR because at most one of these disjoint orderings is
            // true, so P4 is 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            // Four orderings share score 2; P2 is 2 or 0.
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            // Of the 24 possible orderings, 11 score positive and 11 negative. The orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no condition and score 0.
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Exact reverse of P5 (longest on top) scores -5; the negative conditions continue the
            // same scheme with negated scores.
            FormulaData M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // At most one term is non-zero, so Total lies in -5..5 and carries only the score of
            // the single matching ordering.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Shades the band from 0 up to the level's score on bars where that level is active;
            // with the example above, only PlotUp5 fills, from 0 to 5.
            FormulaData PlotUp1 = FILLRGN(P1 > 0, 0, 1);
            PlotUp1.Name = "PlotUp1";
            PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData PlotUp2 = FILLRGN(P2 > 0, 0, 2);
            PlotUp2.Name = "PlotUp2";
            PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
            FormulaData PlotUp3 = FILLRGN(P3 > 0, 0, 3);
            PlotUp3.Name = "PlotUp3";
            PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp4 = FILLRGN(P4 > 0, 0, 4);
            PlotUp4.Name = "PlotUp4";
            PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData PlotUp5 = FILLRGN(P5 > 0, 0, 5);
            PlotUp5.Name = "PlotUp5";
            PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            // Negative bands run from the level's score up to 0 and use the M series, tested with
            // < 0.
            FormulaData PlotDn1 = FILLRGN(M1 < 0, -1, 0);
            PlotDn1.Name = "PlotDn1";
            PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData PlotDn2 = FILLRGN(M2 < 0, -2, 0);
            PlotDn2.Name = "PlotDn2";
            PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");
            FormulaData PlotDn3 = FILLRGN(M3 < 0, -3, 0);
            PlotDn3.Name = "PlotDn3";
            PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
            FormulaData PlotDn4 = FILLRGN(M4 < 0, -4, 0);
            PlotDn4.Name = "PlotDn4";
            PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn5 = FILLRGN(M5 < 0, -5, 0);
            PlotDn5.Name = "PlotDn5";
            PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");
            // Only Total and the ten bands are output; the per-ordering series are used only to
            // build them.
            return new FormulaPackage(new FormulaData[] { Total, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotUp5, PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotDn5 }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string LongName
        {
            get
            {
                // Display name shown for the formula.
                return "Rank";
            }
        }
    }
}
