/*
 * Computes a trend-ordering indicator from OHLC bars and returns Long and Short flags with two
 * shaded regions. Run averages each bar's open, high, low and close. It smooths that average
 * through four chains of six cascaded EMAs and blends each chain's last four stages into one line.
 * The bar is scored by how those four lines are ordered, and the score is then gated by a timing
 * test built from an N-bar average of close taken over N2 bars. N and N2 are the integer
 * parameters registered in the constructor and read in Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Derivitive_MA_w_Tilson : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Derivitive_MA_w_Tilson()
        {
            AddParam("N", "28", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that O, H, L, C and the series functions below read from this
            // provider.
            DataProvider = DP;
            FormulaData A1 = (O + H + L + C) / 4; A1.Name = "A1";
            // Each chain feeds its previous EMA into the next with one fixed period (3 here, then
            // 5, 8 and 13); only stages 3 to 6 of each chain are used later.
            FormulaData e1 = EMA(A1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";
            FormulaData e1a = EMA(A1, 5); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5); e6a.Name = "e6a";
            FormulaData e1b = EMA(A1, 8); e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8); e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8); e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8); e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8); e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8); e6b.Name = "e6b";
            FormulaData e1c = EMA(A1, 13); e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13); e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13); e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13); e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13); e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13); e6c.Name = "e6c";
            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so an input that stays flat at 100 produces lines that also settle at
            // 100.
            FormulaData C1 = -0.236029032; C1.Name = "c1";
            FormulaData C2 = 1.853859096; C2.Name = "c2";
            FormulaData C3 = -4.853631096; C3.Name = "c3";
            FormulaData C4 = 4.235801032; C4.Name = "c4";
            // Each T line weights stages 6, 5, 4 and 3 of its own chain; T3 uses the shortest
            // period and T13 the longest.
            FormulaData T13 = C1 * e6c + C2 * e5c + C3 * e4c + C4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = C1 * e6b + C2 * e5b + C3 * e4b + C4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = C1 * e6a + C2 * e5a + C3 * e4a + C4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = C1 * e6 + C2 * e5 + C3 * e4 + C4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 run from the period-3 line to the period-13 line, and the scoring below
            // compares only these four.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";
            // Each condition needs one strict ordering of the four lines. Twenty-two of the 24
            // possible orderings get a score from +5 (1>2>3>4) to -5 (4>3>2>1). The orderings
            // 2>4>1>3 and 3>1>4>2 score 0, and so does any tie, because every comparison is
            // strict.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // At most one ordering can hold on a bar, so TD equals that single score and is not a
            // sum of several.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD"; TD.SetAttrs("ColorBlack");
            // Gives the range of the N-bar close average over the last N2 bars as a percent of
            // close; a high of 102 and a low of 100 with close at 100 gives 2.
            FormulaData tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            // True when the previous bar's average is the lowest of the last four averages,
            // counting the current one.
            FormulaData a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            // True only on the bar where tai falls below 4 from 4 or more.
            FormulaData b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            // A smaller BARSSINCE means a more recent event. Long needs the latest a to be newer
            // than the latest b and a positive score; if both happened on the same bar, neither
            // Long nor Short is set.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // Shades from 0 up to Long on the bars where Long is set.
            FormulaData CFL25 = FILLRGN(Long > 0, 0, Long); CFL25.SetAttrs("Brush#50008000");
            FormulaData CFS25 = FILLRGN(Short > 0, 0, Short); CFS25.SetAttrs("Brush#50800000");
            // Only these four series are returned, so the T lines, the scores and TD are never
            // output despite their display attributes.
            return new FormulaPackage(new FormulaData[] { Long, Short, CFL25, CFS25 }, "");
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
