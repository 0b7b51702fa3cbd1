/*
 * Computes the same ordering score and bands as the weighted variant, but smooths the price with
 * WMA instead of WEIGHTEDMA. Run builds a mean price of the symbol's bars and takes four averages
 * of it. It checks them against strict orderings worth 5 down to 1, with each reversed ordering
 * worth the negative. The matching score is plotted as Total with a colored band from zero to that
 * level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public  class HK_SPX_4_Wilders_MA_Rank : FormulaBase
    {
        /// <summary>
        /// These are the four periods and the symbol code. Run reads them directly, and the
        /// constructor registers parameters with the same names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public string SYM = "";

        /// <summary>
        /// The parameter names match the fields above; N1 to N4 are integers and SYM is a symbol
        /// ID.
        /// </summary>
        public HK_SPX_4_Wilders_MA_Rank() 
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
            AddParam("SYM", "$SPX", "", "", "", FormulaParamType.SymbolID);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before FML fetches the close, high, low and open series of
            // SYM.
            this.DataProvider = DP;
            FormulaData SC = FML(SYM, "C");
            SC.Name = "SC";
            FormulaData SH = FML(SYM, "H");
            SH.Name = "SH";
            FormulaData SL = FML(SYM, "L");
            SL.Name = "SL";
            FormulaData SO = FML(SYM, "O");
            SO.Name = "SO";


            // This is the bar's mean price; for example, O 20, H 24, L 18 and C 22 gives 84 / 4 =
            // 21.
            FormulaData Price = (SO + SH + SL + SC) / 4.0;
            Price.Name = "Price";

            // The same price is smoothed over N1, N2, N3 and N4 bars. The names SMA1 to SMA4 are
            // kept although WMA does the smoothing.
            FormulaData SMA1 = WMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = WMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = WMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = WMA(Price, N4);
            SMA4.Name = "SMA4";



            // Comparisons are strict, so ties between averages satisfy no test and leave every
            // score at 0. Each test pins one full ordering, so at most one test is nonzero per
            // bar.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");


            // Each of these three orderings differs from P5's by swapping one neighbouring pair,
            // so P4 sums to 4 on a match and 0 otherwise.
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";

            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";

            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Every negative test is a positive test read in reverse. For example, ConM1B (4 > 1 >
            // 2 > 3) reverses Con1B's 3 > 2 > 1 > 4, so the score's sign flips when the order of
            // the averages fully inverts.
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            // These three tests reverse Con4A, Con4B and Con4C in turn; M4 is their sum, either -4
            // or 0.
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";


            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");


            // Adding all ten series yields the one nonzero score, or 0 when nothing matched. For
            // example, SMA3 > SMA4 > SMA1 > SMA2 sets only M3, so Total is -3.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // The fill bounds are 0 and the score level, and the band appears only on bars where
            // that score is positive. This keeps the band flush with Total.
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

            // Downward bands give the negative bound first and fill from minus the score level up
            // to 0 on bars where that score is negative.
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

            // The package holds Total followed by the five upward and five downward bands in that
            // order; the intermediate series are not part of it.
            return new FormulaPackage(new FormulaData[] { Total,PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotUp5,PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotDn5 }, "");
        }


        /// <summary>
        /// This name is the same as the weighted variant's, so the two differ on the chart only by
        /// class.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Rank";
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
