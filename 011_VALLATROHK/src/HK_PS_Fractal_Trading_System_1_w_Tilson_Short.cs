/*
 * Computes a chart formula that marks where short phases begin. Each bar's open, high, low and
 * close are averaged, smoothed through four chains of six EMAs (periods 3, 5, 8 and 13), and each
 * chain is blended into one line with fixed weights. The order of the four blended lines is scored
 * from +5 to -5. Separately, five-bar peaks and troughs in the highs and lows give breakout
 * levels, and the most recent breakout picks a long or short side, which holds only when the score
 * agrees. Run returns shaded regions for both sides and a marker where a short phase starts.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_Tilson_Short : JalveVel.Edge.Scripting.FormulaBase
    {
        public Double N;
        public Double N2;
        public HK_PS_Fractal_Trading_System_1_w_Tilson_Short()
        {
            AddParam("N", "63", "2", "100", "", FormulaParamType.Double);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Mean of open, high, low and close per bar; for O=10, H=14, L=8, C=12 it is 44/4 =
            // 11.
            FormulaData A1 = (O + H + L + C) / 4.0; A1.Name = "A1";
            // Six EMAs in a row, each one taken of the one before, all with period 3. The same
            // chain is repeated below for periods 5, 8 and 13, and only stages three to six of
            // each chain enter a blend.
            FormulaData e1 = EMA(A1, 3.0); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3.0); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3.0); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3.0); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3.0); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3.0); e6.Name = "e6";
            FormulaData e1a = EMA(A1, 5.0); e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5.0); e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5.0); e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5.0); e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5.0); e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5.0); e6a.Name = "e6a";
            FormulaData e1b = EMA(A1, 8.0); e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8.0); e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8.0); e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8.0); e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8.0); e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8.0); e6b.Name = "e6b";
            FormulaData e1c = EMA(A1, 13.0); e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13.0); e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13.0); e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13.0); e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13.0); e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13.0); e6c.Name = "e6c";
            // Weights for stages six, five, four and three. They sum to exactly 1 (-0.236029032 +
            // 1.853859096 - 4.853631096 + 4.235801032 = 1), so a flat price series gives a blended
            // line equal to that price.
            FormulaData c1 = (FormulaData)(-0.2360290320); c1.Name = "c1";
            FormulaData c2 = (FormulaData)(1.8538590960); c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.8536310960); c3.Name = "c3";
            FormulaData c4 = (FormulaData)(4.2358010320); c4.Name = "c4";

            // Each T line is the weighted sum of its chain's stages three to six; the number in
            // the name is that chain's EMA period.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 are copies of the period 3, 5, 8 and 13 blends, in that order, and
            // every ranking condition below compares these copies.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // Each condition is one strict ordering of the four lines, listed from highest to
            // lowest. P5 is the fully stacked order with the shortest period on top, and orders
            // further from it get lower values.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5.0, 0.0); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4.0, 0.0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4.0, 0.0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4.0, 0.0); Con4C.Name = "Con4C";
            // Only one strict ordering can hold on a bar, so at most one of Con4A to Con4C is
            // nonzero and their sum is 4 or 0; the same holds for P2, P1 and the M sums.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3.0, 0.0); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2.0, 0.0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2.0, 0.0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2.0, 0.0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2.0, 0.0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1.0, 0.0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1.0, 0.0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The mirror set: the fully reversed stack, with the longest period on top, scores -5,
            // and each M condition reverses one P ordering.
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5.0, 0.0); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4.0, 0.0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4.0, 0.0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4.0, 0.0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3.0, 0.0); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2.0, 0.0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2.0, 0.0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2.0, 0.0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2.0, 0.0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1.0, 0.0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1.0, 0.0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // TD is the bar's single score, from -5 to +5. For example, SMA1 > SMA2 > SMA4 > SMA3
            // matches only Con4A, so TD is 4. SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 >
            // SMA2 match no condition and give 0, as does any tie, because every comparison is
            // strict.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // The condition is true when the high two bars back is above the highs of the current
            // bar and of the bars one, three and four back, a five-bar peak seen two bars after it
            // forms. F1 comes from VALUEWHEN given that centre high, the condition and 1.0.
            FormulaData F1 = VALUEWHEN(REF(H, 2.0), H < REF(H, 2.0) & REF(H, 1.0) < REF(H, 2.0) & REF(H, 3.0) < REF(H, 2.0) & REF(H, 4.0) < REF(H, 2.0), 1.0); F1.Name = "F1";
            // Mirror of F1 for lows: the low two bars back must lie below the four lows around it.
            FormulaData F2 = VALUEWHEN(REF(L, 2.0), L > REF(L, 2.0) & REF(L, 1.0) > REF(L, 2.0) & REF(L, 3.0) > REF(L, 2.0) & REF(L, 4.0) > REF(L, 2.0), 1.0); F2.Name = "F2";
            // a marks a high crossing above the F1 level, and b marks the F2 level crossing above
            // the low, that is, the low breaking beneath it.
            FormulaData a = CROSS(H, F1); a.Name = "a";
            FormulaData b = CROSS(F2, L); b.Name = "b";
            // Long needs the latest a to be more recent than the latest b and TD to be positive.
            // When both crossings fell on the same bar, the BARSSINCE counts are equal and neither
            // side holds.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0.0; Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0.0; Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Each fill shades from zero up to the side's value on the bars where that side holds.
            FormulaData r1 = FILLRGN(Long > 0.0, 0.0, Long); r1.SetAttrs("Brush#50008000");
            FormulaData r2 = FILLRGN(Short > 0.0, 0.0, Short); r2.SetAttrs("Brush#50800000");
            // Short moves between 0 and 1, so crossing 0.5 picks out the bar where it turns on.
            // That gives one mark per new short phase rather than one per bar.
            FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
            // Only the two fills and Event go into the package; the T lines and TD feed Event but
            // are not returned themselves.
            return new FormulaPackage(new FormulaData[] { r1, r2, Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
