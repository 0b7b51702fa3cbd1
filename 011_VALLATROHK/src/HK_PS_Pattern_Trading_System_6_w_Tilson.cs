/*
 * Builds a trend signal from one price series and returns long and short flags with shaded fills.
 * It averages each bar's four prices, smooths that average into four lines of increasing period
 * (3, 5, 8 and 13), and scores the order in which those lines stack. The score's sign, together
 * with the most recent higher-high/higher-low or lower-high/lower-low bar, decides the Long and
 * Short flags. Run builds every series in one pass, and each later series is computed from the
 * earlier ones.
 */
using System.Drawing;
using System.Xml.Serialization;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_Tilson : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_6_w_Tilson() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is read, because O, H, L and C below are
            // inherited members rather than locals.
            base.DataProvider = DP;

            // Takes the mean of open, high, low and close, so O=10, H=12, L=8, C=11 gives 41/4 =
            // 10.25.
            FormulaData a1 = (O + H + L + C) / 4d; a1.Name = "A1";
            // Each block chains six EMAs of one length over the mean, each EMA feeding the next.
            // The blocks use lengths 3, 5, 8 and 13.
            FormulaData e1 = EMA(a1, 3); e1.Name = "e1";
            FormulaData e2 = EMA(e1, 3); e2.Name = "e2";
            FormulaData e3 = EMA(e2, 3); e3.Name = "e3";
            FormulaData e4 = EMA(e3, 3); e4.Name = "e4";
            FormulaData e5 = EMA(e4, 3); e5.Name = "e5";
            FormulaData e6 = EMA(e5, 3); e6.Name = "e6";

            FormulaData e1A = EMA(a1, 5); e1A.Name = "e1a";
            FormulaData e2A = EMA(e1A, 5); e2A.Name = "e2a";
            FormulaData e3A = EMA(e2A, 5); e3A.Name = "e3a";
            FormulaData e4A = EMA(e3A, 5); e4A.Name = "e4a";
            FormulaData e5A = EMA(e4A, 5); e5A.Name = "e5a";
            FormulaData e6A = EMA(e5A, 5); e6A.Name = "e6a";

            FormulaData e1B = EMA(a1, 8); e1B.Name = "e1b";
            FormulaData e2B = EMA(e1B, 8); e2B.Name = "e2b";
            FormulaData e3B = EMA(e2B, 8); e3B.Name = "e3b";
            FormulaData e4B = EMA(e3B, 8); e4B.Name = "e4b";
            FormulaData e5B = EMA(e4B, 8); e5B.Name = "e5b";
            FormulaData e6B = EMA(e5B, 8); e6B.Name = "e6b";

            FormulaData e1C = EMA(a1, 13); e1C.Name = "e1c";
            FormulaData e2C = EMA(e1C, 13); e2C.Name = "e2c";
            FormulaData e3C = EMA(e2C, 13); e3C.Name = "e3c";
            FormulaData e4C = EMA(e3C, 13); e4C.Name = "e4c";
            FormulaData e5C = EMA(e4C, 13); e5C.Name = "e5c";
            FormulaData e6C = EMA(e5C, 13); e6C.Name = "e6c";

            // These weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032). A flat input therefore comes out at the same flat level.
            FormulaData c1 = (FormulaData)(-0.236029032); c1.Name = "c1";
            FormulaData c2 = (FormulaData)1.8538590959999999; c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.853631096); c3.Name = "c3";
            FormulaData c4 = (FormulaData)4.2358010319999995; c4.Name = "c4";

            // Only the third to sixth EMAs of each chain are weighted. The first two serve only as
            // inputs to the later ones.
            FormulaData T13 = c1 * e6C + c2 * e5C + c3 * e4C + c4 * e3C; T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8  = c1 * e6B + c2 * e5B + c3 * e4B + c4 * e3B; T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5  = c1 * e6A + c2 * e5A + c3 * e4A + c4 * e3A; T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3  = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 hold the period 3, 5, 8 and 13 lines in that order. Every comparison
            // below refers to them by these names.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // Each IF matches one strict top-to-bottom ordering of the four lines and yields its
            // score, otherwise 0. SMA1 > SMA2 > SMA3 > SMA4 scores 5, and the reverse ordering
            // (M5) scores -5. The other orderings score 4, 3, 2 or 1 as positive or negative.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5d, 0d); P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4d, 0d); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4d, 0d); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4d, 0d); Con4C.Name = "Con4C";
            // The three orderings in this group cannot hold on the same bar, so P4 is either 4 or
            // 0. The other summed groups behave the same way.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3d, 0d); P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2d, 0d); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2d, 0d); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2d, 0d); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2d, 0d); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1d, 0d); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1d, 0d); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5d, 0d); M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4d, 0d); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4d, 0d); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4d, 0d); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3d, 0d); M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2d, 0d); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2d, 0d); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2d, 0d); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2d, 0d); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1d, 0d); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1d, 0d); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one ordering matches per bar, so TD lies between -5 and 5. TD is 0 on any
            // tie and also for 2>4>1>3 and 3>1>4>2, which no condition lists.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // a flags a bar whose high and low both exceed the previous bar's. b flags a bar whose
            // high and low are both below it.
            FormulaData a = H > REF(H, 1) & L > REF(L, 1); a.Name = "a";
            FormulaData b = H < REF(H, 1) & L < REF(L, 1); b.Name = "b";

            // Long needs the latest a bar to be more recent than the latest b bar, and needs a
            // positive TD. For example, an a bar 2 bars ago, a b bar 5 bars ago and TD = 3 set
            // Long.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Short mirrors Long. Since it needs TD < 0 and Long needs TD > 0, the two flags never
            // hold on the same bar.
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between 0 and each flag wherever the flag is positive. Each fill uses a brush
            // distinct from the flag's line colour.
            FormulaData BUY  = FILLRGN(Long > 0, 0d, Long);
            BUY.SetAttrs("Brush#50008000");
            FormulaData SELL = FILLRGN(Short > 0, 0d, Short);
            SELL.SetAttrs("Brush#50800000");

            // The package holds the two flags followed by their two fills, in that order.
            return new FormulaPackage(new FormulaData[] { Long, Short, BUY, SELL }, "");
        }

        /// <summary>
        /// Name and empty description that the hosting platform reads for this formula.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
}
