/*
 * Scores the ordering of four smoothed lines built from the bar's average price, and combines that
 * score with a moving-average turn signal and a volatility squeeze signal to mark short entries.
 * Each smoothed line is a six-stage EMA chain whose last four stages are blended with fixed
 * weights. TD gives the ordering a score from -5 to 5. a and b then decide which signal came last,
 * and TD's sign must agree with it. Only the shaded regions and the short-entry Event are
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using FD = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Derivitive_MA_w_Tilson_Short : FormulaBase
    {
        public double N;
        public double N2;
        public HK_PS_Derivitive_MA_w_Tilson_Short()
        {
            // N is the simple moving average period, and N2 is the lookback window for the squeeze
            // width in tai.
            AddParam("N", "28", "2", "100", "", FormulaParamType.Integer);
            AddParam("N2", "5", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A1 is the mean of open, high, low and close, and it feeds all four EMA chains.
            FD A1; A1 = (O + H + L + C) / 4; A1.Name = "A1";
            FD e1; e1 = EMA(A1, 3); e1.Name = "e1";
            FD e2; e2 = EMA(e1, 3); e2.Name = "e2";
            FD e3; e3 = EMA(e2, 3); e3.Name = "e3";
            FD e4; e4 = EMA(e3, 3); e4.Name = "e4";
            FD e5; e5 = EMA(e4, 3); e5.Name = "e5";
            FD e6; e6 = EMA(e5, 3); e6.Name = "e6";
            FD e1a; e1a = EMA(A1, 5); e1a.Name = "e1a";
            FD e2a; e2a = EMA(e1a, 5); e2a.Name = "e2a";
            FD e3a; e3a = EMA(e2a, 5); e3a.Name = "e3a";
            FD e4a; e4a = EMA(e3a, 5); e4a.Name = "e4a";
            FD e5a; e5a = EMA(e4a, 5); e5a.Name = "e5a";
            FD e6a; e6a = EMA(e5a, 5); e6a.Name = "e6a";
            FD e1b; e1b = EMA(A1, 8); e1b.Name = "e1b";
            FD e2b; e2b = EMA(e1b, 8); e2b.Name = "e2b";
            FD e3b; e3b = EMA(e2b, 8); e3b.Name = "e3b";
            FD e4b; e4b = EMA(e3b, 8); e4b.Name = "e4b";
            FD e5b; e5b = EMA(e4b, 8); e5b.Name = "e5b";
            FD e6b; e6b = EMA(e5b, 8); e6b.Name = "e6b";
            FD e1c; e1c = EMA(A1, 13); e1c.Name = "e1c";
            FD e2c; e2c = EMA(e1c, 13); e2c.Name = "e2c";
            FD e3c; e3c = EMA(e2c, 13); e3c.Name = "e3c";
            FD e4c; e4c = EMA(e3c, 13); e4c.Name = "e4c";
            FD e5c; e5c = EMA(e4c, 13); e5c.Name = "e5c";
            FD e6c; e6c = EMA(e5c, 13); e6c.Name = "e6c";
            // The four weights sum to exactly 1.0, so a flat A1 comes out of each blended line
            // unchanged.
            FD c1; c1 = -0.236029032; c1.Name = "c1";
            FD c2; c2 = 1.853859096; c2.Name = "c2";
            FD c3; c3 = -4.853631096; c3.Name = "c3";
            FD c4; c4 = 4.235801032; c4.Name = "c4";
            // Each T line blends EMA stages 3 to 6 of one chain. e1 and e2 only feed later stages.
            // Periods 3, 5, 8 and 13 run from fastest to slowest.
            FD T13; T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
            FD T8; T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            FD T5; T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            FD T3; T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
            FD SMA1; SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FD SMA2; SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FD SMA3; SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FD SMA4; SMA4 = T13.Clone(); SMA4.Name = "SMA4";
            // SMA1 to SMA4 are the fast-to-slow blended lines. The score is 5 for a full
            // fast-over-slow stack, such as T3 > T5 > T8 > T13, and -5 for the reverse.
            FD P5; P5 = IF( SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FD Con4A; Con4A = IF( SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FD Con4B; Con4B = IF( SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FD Con4C; Con4C = IF( SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Each Con term holds for only one strict ordering, and no two terms share an
            // ordering. Summing them therefore yields one score rather than adding several.
            FD P4; P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FD P3; P3 = IF( SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FD Con2A; Con2A = IF( SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FD Con2B; Con2B = IF( SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FD Con2C; Con2C = IF( SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FD Con2D; Con2D = IF( SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FD P2; P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FD Con1A; Con1A = IF( SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FD Con1B; Con1B = IF( SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FD P1; P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            FD M5; M5 = IF( SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FD ConM4A; ConM4A = IF( SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FD ConM4B; ConM4B = IF( SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FD ConM4C; ConM4C = IF( SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FD M4; M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FD M3; M3 = IF( SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FD ConM2A; ConM2A = IF( SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FD ConM2B; ConM2B = IF( SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FD ConM2C; ConM2C = IF( SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FD ConM2D; ConM2D = IF( SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FD M2; M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FD ConM1A; ConM1A = IF( SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FD ConM1B; ConM1B = IF( SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FD M1; M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // 22 of the 24 strict orderings carry a score. TD is 0 for the orders T5 > T13 > T3 >
            // T8 and T8 > T3 > T13 > T5, and for any tie.
            FD TD; TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD"; TD.SetAttrs("ColorBlack");
            // tai is the high-low range of the N-bar MA over the last N2 bars, taken as a percent
            // of the close. For example, an MA range of 98 to 102 with a close of 100 gives 4.
            FD tai; tai = (HHV(MA(C, N), N2) - LLV(MA(C, N), N2)) / C * 100; tai.Name = "tai";
            // a holds when the previous bar's MA is the lowest of the last four MA values, the
            // current one included. That means the MA stopped falling on this bar.
            FD a; a = REF(MA(C, N), 1) == LLV(MA(C, N), 4); a.Name = "a";
            // b fires on the first bar where tai drops under 4 after being at or above 4 on the
            // prior bar.
            FD b; b = tai < 4 & REF(tai, 1) >= 4; b.Name = "b";
            // Long needs the turn signal a to be more recent than the squeeze signal b, and also a
            // positive ordering score. Short needs the opposite recency and a negative score, so
            // both can be 0 at once.
            FD Long; Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FD Short; Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FD R = FILLRGN(Long > 0, 0, Long); R.SetAttrs("Brush#50008000");
            FD R1 = FILLRGN(Short > 0, 0, Short); R1.SetAttrs("Brush#50800000");
            // Event is 1 only on the bar where Short changes from 0 to 1.
            FD Event; Event = CROSS(Short, 0.5); Event.Name = "Event";
            return new FormulaPackage(new FD[] { R, R1, Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
