/*
 * Scores how moving averages of one price series are stacked and plots the result as an
 * oscillator. Run averages each bar's open, high, low and close, takes eight moving averages of
 * that series in two groups of four, and scores each group by matching the exact order of its four
 * averages against a fixed table. The fast group scores -5 to 5 and the slow group ten times as
 * much. Their sum is split into six shaded bands by value.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")] 
    public class HK_8_MA_Ranking : FormulaBase
    {
        /// <summary>
        /// Periods of the moving averages: N1–N4 feed the fast group SMA1–SMA4, and N5–N8 feed the
        /// slow group SMA1a–SMA4a.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, N7, N8;

        /// <summary>
        /// Each registered name matches one of the fields above, so the period every average uses
        /// comes from these parameters.
        /// </summary>
        public HK_8_MA_Ranking()
        {
            this.AddParam("N1", "4","4","100","");
            this.AddParam("N2", "8","6","105","");
            this.AddParam("N3", "12","8","110","");
            this.AddParam("N4", "16","10","120","");
            this.AddParam("N5", "20","15","200","");
            this.AddParam("N6", "40","20","210","");
            this.AddParam("N7", "60","30","220","");
            this.AddParam("N8", "80","40","250","");
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, since O, H, L, C and MA below are read through the data provider.
            this.DataProvider = DP;
            // Per-bar mean of the four prices, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData Price = (O+H+L+C)/4; Price.Name = "Price";
            // Fast group; the scoring below treats SMA1 as the top of the stack and SMA4 as the
            // bottom.
            FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
            // Slow group, scored with the same table as the fast group but weighted by ten.
            FormulaData SMA1a = MA(Price, N5); SMA1a.Name = "SMA1a";
            FormulaData SMA2a = MA(Price, N6); SMA2a.Name = "SMA2a";
            FormulaData SMA3a = MA(Price, N7); SMA3a.Name = "SMA3a";
            FormulaData SMA4a = MA(Price, N8); SMA4a.Name = "SMA4a";
            
            // Each IF tests one strict ordering of the four fast averages per bar. The table's 22
            // orderings are all distinct, so at most one fires on a bar. The orderings 2>4>1>3 and
            // 3>1>4>2, and any bar where two averages are equal, score 0. Full order 1>2>3>4
            // scores 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // The three orderings are mutually exclusive, so this sum is either 4 or 0, never 8 or
            // 12; the same holds for P2 and P1.
            FormulaData P4 = Con4A+Con4B+Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A+Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Mirror of the positive half: each ordering here is the reverse of one above with its
            // score negated, e.g. 1>2>4>3 gives 4 and 3>4>2>1 gives -4.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A+ConM4B+ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A+ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Same 24-ordering table applied to the slow group, with every score multiplied by
            // ten, so only one of these series is non-zero on a bar.
            FormulaData P5a = IF(SMA1a > SMA2a & SMA2a > SMA3a & SMA3a > SMA4a, 50, 0); P5a.Name = "P5a"; P5a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4Aa = IF(SMA1a > SMA2a & SMA2a > SMA4a & SMA4a > SMA3a, 40, 0); Con4Aa.Name = "Con4Aa";
            FormulaData Con4Ba = IF(SMA1a > SMA3a & SMA3a > SMA2a & SMA2a > SMA4a, 40, 0); Con4Ba.Name = "Con4Ba";
            FormulaData Con4Ca = IF(SMA2a > SMA1a & SMA1a > SMA3a & SMA3a > SMA4a, 40, 0); Con4Ca.Name = "Con4Ca";
            FormulaData P4a = Con4Aa+Con4Ba+Con4Ca; P4a.Name = "P4a"; P4a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3a = IF(SMA2a > SMA1a & SMA1a > SMA4a & SMA4a > SMA3a, 30, 0); P3a.Name = "P3a"; P3a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2Aa = IF(SMA1a > SMA3a & SMA3a > SMA4a & SMA4a > SMA2a, 20, 0); Con2Aa.Name = "Con2Aa";
            FormulaData Con2Ba = IF(SMA1a > SMA4a & SMA4a > SMA2a & SMA2a > SMA3a, 20, 0); Con2Ba.Name = "Con2Ba";
            FormulaData Con2Ca = IF(SMA2a > SMA3a & SMA3a > SMA1a & SMA1a > SMA4a, 20, 0); Con2Ca.Name = "Con2Ca";
            FormulaData Con2Da = IF(SMA3a > SMA1a & SMA1a > SMA2a & SMA2a > SMA4a, 20, 0); Con2Da.Name = "Con2Da";
            FormulaData P2a = Con2Aa+Con2Ba+Con2Ca+Con2Da; P2a.Name = "P2a"; P2a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1Aa = IF(SMA1a > SMA4a & SMA4a > SMA3a & SMA3a > SMA2a, 10, 0); Con1Aa.Name = "Con1Aa";
            FormulaData Con1Ba = IF(SMA3a > SMA2a & SMA2a > SMA1a & SMA1a > SMA4a, 10, 0); Con1Ba.Name = "Con1Ba";
            FormulaData P1a = Con1Aa+Con1Ba; P1a.Name = "P1a"; P1a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5a = IF(SMA4a > SMA3a & SMA3a > SMA2a & SMA2a > SMA1a, -50, 0); M5a.Name = "M5a"; M5a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4Aa = IF(SMA3a > SMA4a & SMA4a > SMA2a & SMA2a > SMA1a, -40, 0); ConM4Aa.Name = "ConM4Aa";
            FormulaData ConM4Ba = IF(SMA4a > SMA2a & SMA2a > SMA3a & SMA3a > SMA1a, -40, 0); ConM4Ba.Name = "ConM4Ba";
            FormulaData ConM4Ca = IF(SMA4a > SMA3a & SMA3a > SMA1a & SMA1a > SMA2a, -40, 0); ConM4Ca.Name = "ConM4Ca";
            FormulaData M4a = ConM4Aa+ConM4Ba+ConM4Ca; M4a.Name = "M4a"; M4a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3a = IF(SMA3a > SMA4a & SMA4a > SMA1a & SMA1a > SMA2a, -30, 0); M3a.Name = "M3a"; M3a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2Aa = IF(SMA2a > SMA4a & SMA4a > SMA3a & SMA3a > SMA1a, -20, 0); ConM2Aa.Name = "ConM2Aa";
            FormulaData ConM2Ba = IF(SMA3a > SMA2a & SMA2a > SMA4a & SMA4a > SMA1a, -20, 0); ConM2Ba.Name = "ConM2Ba";
            FormulaData ConM2Ca = IF(SMA4a > SMA1a & SMA1a > SMA3a & SMA3a > SMA2a, -20, 0); ConM2Ca.Name = "ConM2Ca";
            FormulaData ConM2Da = IF(SMA4a > SMA2a & SMA2a > SMA1a & SMA1a > SMA3a, -20, 0); ConM2Da.Name = "ConM2Da";
            FormulaData M2a = ConM2Aa+ConM2Ba+ConM2Ca+ConM2Da; M2a.Name = "M2a"; M2a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1Aa = IF(SMA2a > SMA3a & SMA3a > SMA4a & SMA4a > SMA1a, -10, 0); ConM1Aa.Name = "ConM1Aa";
            FormulaData ConM1Ba = IF(SMA4a > SMA1a & SMA1a > SMA2a & SMA2a > SMA3a, -10, 0); ConM1Ba.Name = "ConM1Ba";
            FormulaData M1a = ConM1Aa+ConM1Ba; M1a.Name = "M1a"; M1a.SetAttrs("Width2,PointDot,ColorRed");

            // At most one term is non-zero, so Total lies in -5..5; Totala, built the same way, is
            // a multiple of ten in -50..50.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            FormulaData Totala = P5a + P4a + P3a + P2a + P1a + M5a + M4a + M3a + M2a + M1a; Totala.Name = "Totala";Totala.SetAttrs("width2,ColorBlue");
            // Combined score in -55..55. Example: fast stack 2>1>4>3 gives 3 and slow stack
            // 2a>4a>3a>1a gives -20, so Totalb = -17.
            FormulaData Totalb = Total + Totala; Totalb.Name = "Totalb";Totalb.SetAttrs("Width2, ColorBlack");

            // Totalb is always a whole number, so the fractional upper limits act as plain
            // cut-offs at 40 and 20: 40 and up, 20–39, 1–19, and the mirror bands below zero. A
            // bar with Totalb = 0 falls in no band; -17 lands in PlotDn3 and 45 in PlotUp5.
            FormulaData PlotUp5 = FILLRGN(Totalb>=40,0,Totalb); PlotUp5.Name = "PlotUp5"; PlotUp5.SetAttrs("Brush#80006400");
            FormulaData PlotUp4 = FILLRGN(Totalb>=20 & Totalb<39.9999,0,Totalb); PlotUp4.Name = "PlotUp4"; PlotUp4.SetAttrs("Brush#803CB371");
            FormulaData PlotUp3 = FILLRGN(Totalb>0 & Totalb<19.999,0,Totalb); PlotUp3.Name = "PlotUp3"; PlotUp3.SetAttrs("Brush#8000FF00");
            // For negative bands the arguments are swapped so that Totalb, the lower value here,
            // comes first and zero second.
            FormulaData PlotDn3 = FILLRGN(Totalb<0 & Totalb>=-19.999,Totalb,0); PlotDn3.Name = "PlotDn3"; PlotDn3.SetAttrs("Brush#80FA8072");
            FormulaData PlotDn4 = FILLRGN(Totalb<=-20 & Totalb>=-39.999,Totalb,0); PlotDn4.Name = "PlotDn4"; PlotDn4.SetAttrs("Brush#80FF0000");
            FormulaData PlotDn5 = FILLRGN(Totalb<=-40,Totalb,0); PlotDn5.Name = "PlotDn5"; PlotDn5.SetAttrs("Brush#908B008B");

            // Only the two totals and the six bands are handed back; Total and the individual
            // score series are used solely to build the sums.
            return new FormulaPackage(new FormulaData[] {Totala,Totalb,PlotUp5,PlotUp4,PlotUp3,PlotDn3,PlotDn4,PlotDn5}, "");
        }

        /// <summary>
        /// Fixed name Osc; Description below returns an empty string.
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
