/*
 * Scores the trend on each bar for a chart indicator and marks long entries. The typical price is
 * smoothed four ways by six-deep EMA chains, and each chain becomes a weighted line. The strict
 * ordering of those four lines is scored from -5 to +5. The score is then paired with the most
 * recent higher-high/higher-low or lower-high/lower-low bar to give long and short flags. Only the
 * two shaded flag regions and the long-entry event are returned to the platform.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Def = JalveVel.Edge.Scripting.FormulaData;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_6_w_Tilson_Long : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_6_w_Tilson_Long():base()
        {
        }
        
        public override FormulaPackage Run (IDataProvider DP)
        {
            // Assigned before any series below is built from the price data.
            this.DataProvider = DP;
            
            // Averages open, high, low and close, e.g. 10, 12, 8, 10 gives 10.
            Def A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Each EMA feeds the next, giving six stacked period-3 averages; the blocks below
            // repeat this with periods 5, 8 and 13.
            Def e1 = EMA(A1, 3);
            e1.Name = "e1";
            Def e2 = EMA(e1, 3);
            e2.Name = "e2";
            Def e3 = EMA(e2, 3);
            e3.Name = "e3";
            Def e4 = EMA(e3, 3);
            e4.Name = "e4";
            Def e5 = EMA(e4, 3);
            e5.Name = "e5";
            Def e6 = EMA(e5, 3);
            e6.Name = "e6";
            Def e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            Def e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            Def e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            Def e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            Def e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            Def e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            Def e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            Def e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            Def e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            Def e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            Def e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            Def e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            Def e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            Def e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            Def e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            Def e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            Def e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            Def e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // These four weights sum to exactly 1.0, so on a flat price every weighted line below
            // settles on that price.
            Def c1 = -0.236029032;
            c1.Name = "c1";
            Def c2 = 1.853859096;
            c2.Name = "c2";
            Def c3 = -4.853631096;
            c3.Name = "c3";
            Def c4 = 4.235801032;
            c4.Name = "c4";
            // Weights the third to sixth levels of the period-13 chain; T8, T5 and T3 apply the
            // same weights to their own chains.
            Def T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            Def T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            Def T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            Def T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // Copies of the four weighted lines, from fastest (SMA1, from T3) to slowest (SMA4,
            // from T13), compared in the pattern checks.
            Def SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            Def SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            Def SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            Def SMA4 = T13.Clone();
            SMA4.Name = "SMA4";
            // Scores +5 only when the lines are strictly stacked fastest over slowest; a tie
            // between any two lines fails every strict comparison and scores 0.
            Def P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            Def Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            Def Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            Def Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three orderings are distinct, so on any bar at most one fires and P4 is either 0
            // or 4; P2, P1, M4, M2 and M1 are built the same way.
            Def P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            Def P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            Def Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            Def Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            Def Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            Def Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            Def P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            Def Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            Def Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            Def P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The mirrored orderings score negative, with -5 when the lines are stacked slowest
            // over fastest.
            Def M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            Def ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            Def ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            Def ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            Def M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            Def M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            Def ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            Def ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            Def ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            Def ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            Def M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            Def ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            Def ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            Def M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // The 22 scored orderings are all distinct, so on any bar at most one term is nonzero
            // and TD stays between -5 and +5. It is 0 on ties and for the two orderings with no
            // score.
            Def TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // Flags a bar whose high and low both exceed the previous bar's; b flags a bar whose
            // high and low are both lower.
            Def a = H > REF(H, 1) & L > REF(L, 1);
            a.Name = "a";
            Def b = H < REF(H, 1) & L < REF(L, 1);
            b.Name = "b";
            // Long when a higher-high/higher-low bar is more recent than the last
            // lower-high/lower-low bar and the score is positive. For example, a three bars back,
            // b seven bars back and TD of 4 gives a long flag.
            Def TDLong = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            TDLong.Name = "Long";
            TDLong.SetAttrs("ColorGreen");
            // Short mirrors long: the lower bar is the more recent one and the score is negative.
            Def TDShort = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            TDShort.Name = "Short";
            TDShort.SetAttrs("ColorRed");
            // Shades the region between zero and the flag on bars where it is set.
            Def RLong = FILLRGN(TDLong > 0, 0, TDLong);
            RLong.SetAttrs("Brush#50008000");
            Def RShort = FILLRGN(TDShort > 0, 0, TDShort);
            RShort.SetAttrs("Brush#50800000");
            // Marks the bar where the long flag rises through 0.5, i.e. the bar it switches on.
            Def Event = CROSS(TDLong, 0.5);
            Event.Name = "Event";
            // Only these three series are output; TD, the weighted lines and the pattern parts are
            // intermediate values.
            return new FormulaPackage(new Def[] { RLong, RShort, Event }, "");
        }
        
        /// <summary>
        /// Reports the name of the entry series returned by Run.
        /// </summary>
        public override string LongName { get{ return "Event"; }}
        
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
