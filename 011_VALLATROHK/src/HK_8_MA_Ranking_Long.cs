/*
 * Scores how two groups of four moving averages of the bar's average price are stacked, and
 * outputs a crossover built from those scores. Run averages open, high, low and close into one
 * price series and takes four short-period and four long-period moving averages of it. For each
 * group it matches the strict order of the four averages against fixed patterns, giving a short
 * score from -5 to 5 and a long score of ten times that range. The two scores are added, and that
 * sum is compared with the long score in a crossover, which is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula whose eight period fields feed Run: N1 to N4 set the short group and N5 to N8 the
    /// long group.
    /// </summary>
    [UserCategory("HK")]
    public class HK_8_MA_Ranking_Long : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// Registers one parameter per period field, each under the same name as its field.
        /// </summary>
        public HK_8_MA_Ranking_Long()
        {
            AddParam("N1", "4", "4", "100", "");
            AddParam("N2", "8", "6", "105", "");
            AddParam("N3", "12", "8", "110", "");
            AddParam("N4", "16", "10", "120", "");
            AddParam("N5", "20", "15", "200", "");
            AddParam("N6", "40", "20", "210", "");
            AddParam("N7", "60", "30", "220", "");
            AddParam("N8", "80", "40", "250", "");
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is read, so everything computed below works on the
            // provider passed in.
            DataProvider = DP;
            // Equal-weight bar price, e.g. O=10, H=12, L=9, C=11 gives 42 / 4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            // Short group: SMA1 to SMA4 use N1 to N4; the patterns below compare only these four
            // with each other.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Long group, marked by the "a" suffix, uses N5 to N8 and is scored separately from
            // the short group.
            FormulaData SMA1a = MA(Price, N5);
            SMA1a.Name = "SMA1a";
            FormulaData SMA2a = MA(Price, N6);
            SMA2a.Name = "SMA2a";
            FormulaData SMA3a = MA(Price, N7);
            SMA3a.Name = "SMA3a";
            FormulaData SMA4a = MA(Price, N8);
            SMA4a.Name = "SMA4a";
            // Highest score when the averages are strictly ordered SMA1 > SMA2 > SMA3 > SMA4;
            // because every comparison is strict, any tie between two averages matches none of the
            // patterns and scores 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each pattern fixes one full order of the four averages, so at most one pattern in
            // the whole group holds on a bar, and a summed series such as P4 is either 0 or its
            // single value.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative pattern is the exact reverse of a positive one with the same
            // magnitude, e.g. M5 is 4 > 3 > 2 > 1 against P5's 1 > 2 > 3 > 4. Of the 24 possible
            // orders, 22 are scored; SMA2 > SMA4 > SMA1 > SMA3 and its reverse SMA3 > SMA1 > SMA4
            // > SMA2 match nothing and leave the score at 0.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // The long group reuses the same 22 orders with every score multiplied by ten, so its
            // total stays on multiples of ten and never overlaps the short score's range.
            FormulaData P5a = IF(SMA1a > SMA2a & SMA2a > SMA3a & SMA3a > SMA4a, 50, 0);
            P5a.Name = "P5a";
            P5a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4Aa = IF(SMA1a > SMA2a & SMA2a > SMA4a & SMA4a > SMA3a, 40, 0);
            Con4Aa.Name = "Con4Aa";
            FormulaData Con4Ba = IF(SMA1a > SMA3a & SMA3a > SMA2a & SMA2a > SMA4a, 40, 0);
            Con4Ba.Name = "Con4Ba";
            FormulaData Con4Ca = IF(SMA2a > SMA1a & SMA1a > SMA3a & SMA3a > SMA4a, 40, 0);
            Con4Ca.Name = "Con4Ca";
            FormulaData P4a = Con4Aa + Con4Ba + Con4Ca;
            P4a.Name = "P4a";
            P4a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3a = IF(SMA2a > SMA1a & SMA1a > SMA4a & SMA4a > SMA3a, 30, 0);
            P3a.Name = "P3a";
            P3a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2Aa = IF(SMA1a > SMA3a & SMA3a > SMA4a & SMA4a > SMA2a, 20, 0);
            Con2Aa.Name = "Con2Aa";
            FormulaData Con2Ba = IF(SMA1a > SMA4a & SMA4a > SMA2a & SMA2a > SMA3a, 20, 0);
            Con2Ba.Name = "Con2Ba";
            FormulaData Con2Ca = IF(SMA2a > SMA3a & SMA3a > SMA1a & SMA1a > SMA4a, 20, 0);
            Con2Ca.Name = "Con2Ca";
            FormulaData Con2Da = IF(SMA3a > SMA1a & SMA1a > SMA2a & SMA2a > SMA4a, 20, 0);
            Con2Da.Name = "Con2Da";
            FormulaData P2a = Con2Aa + Con2Ba + Con2Ca + Con2Da;
            P2a.Name = "P2a";
            P2a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1Aa = IF(SMA1a > SMA4a & SMA4a > SMA3a & SMA3a > SMA2a, 10, 0);
            Con1Aa.Name = "Con1Aa";
            FormulaData Con1Ba = IF(SMA3a > SMA2a & SMA2a > SMA1a & SMA1a > SMA4a, 10, 0);
            Con1Ba.Name = "Con1Ba";
            FormulaData P1a = Con1Aa + Con1Ba;
            P1a.Name = "P1a";
            P1a.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5a = IF(SMA4a > SMA3a & SMA3a > SMA2a & SMA2a > SMA1a, -50, 0);
            M5a.Name = "M5a";
            M5a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4Aa = IF(SMA3a > SMA4a & SMA4a > SMA2a & SMA2a > SMA1a, -40, 0);
            ConM4Aa.Name = "ConM4Aa";
            FormulaData ConM4Ba = IF(SMA4a > SMA2a & SMA2a > SMA3a & SMA3a > SMA1a, -40, 0);
            ConM4Ba.Name = "ConM4Ba";
            FormulaData ConM4Ca = IF(SMA4a > SMA3a & SMA3a > SMA1a & SMA1a > SMA2a, -40, 0);
            ConM4Ca.Name = "ConM4Ca";
            FormulaData M4a = ConM4Aa + ConM4Ba + ConM4Ca;
            M4a.Name = "M4a";
            M4a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3a = IF(SMA3a > SMA4a & SMA4a > SMA1a & SMA1a > SMA2a, -30, 0);
            M3a.Name = "M3a";
            M3a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2Aa = IF(SMA2a > SMA4a & SMA4a > SMA3a & SMA3a > SMA1a, -20, 0);
            ConM2Aa.Name = "ConM2Aa";
            FormulaData ConM2Ba = IF(SMA3a > SMA2a & SMA2a > SMA4a & SMA4a > SMA1a, -20, 0);
            ConM2Ba.Name = "ConM2Ba";
            FormulaData ConM2Ca = IF(SMA4a > SMA1a & SMA1a > SMA3a & SMA3a > SMA2a, -20, 0);
            ConM2Ca.Name = "ConM2Ca";
            FormulaData ConM2Da = IF(SMA4a > SMA2a & SMA2a > SMA1a & SMA1a > SMA3a, -20, 0);
            ConM2Da.Name = "ConM2Da";
            FormulaData M2a = ConM2Aa + ConM2Ba + ConM2Ca + ConM2Da;
            M2a.Name = "M2a";
            M2a.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1Aa = IF(SMA2a > SMA3a & SMA3a > SMA4a & SMA4a > SMA1a, -10, 0);
            ConM1Aa.Name = "ConM1Aa";
            FormulaData ConM1Ba = IF(SMA4a > SMA1a & SMA1a > SMA2a & SMA2a > SMA3a, -10, 0);
            ConM1Ba.Name = "ConM1Ba";
            FormulaData M1a = ConM1Aa + ConM1Ba;
            M1a.Name = "M1a";
            M1a.SetAttrs("Width2,PointDot,ColorRed");


            // Because at most one order holds, Total is a single pattern value in -5..5, or 0 on
            // ties and on the two unscored orders.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            // One of -50, -40, ... 50, or 0, by the same reasoning as Total.
            FormulaData Totala = P5a + P4a + P3a + P2a + P1a + M5a + M4a + M3a + M2a + M1a;
            Totala.Name = "Totala";
            Totala.SetAttrs("width2,ColorBlue");
            // Example: short averages ordered 1 > 2 > 3 > 4 give Total = 5; long averages ordered
            // 2a > 1a > 3a > 4a give Totala = 40; Totalb is then 45.
            FormulaData Totalb = Total + Totala;
            Totalb.Name = "Totalb";
            Totalb.SetAttrs("Width2, ColorBlack");

            // Since Totalb minus Totala is exactly Total, this crossing depends only on the short
            // score relative to zero; the long score cancels out of the comparison.
            FormulaData Event = CROSSABOVE(Totalb, Totala);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Only Event is returned; the scores and averages above are intermediate series used
            // to build it.
            return new FormulaPackage(new[]
           {
               Event
            }, "");
        }

        /// <summary>
        /// Same text as the Name given to the returned Event series.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
