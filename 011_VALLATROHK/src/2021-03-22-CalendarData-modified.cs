/*
 * Four chart formulas turn price bars into Long and Short states, drawn as filled regions. Each
 * Run stores the data provider and derives two price conditions, a and b. It then compares how
 * many bars have passed since each condition last held to decide the state. Three of the formulas
 * also return an Event series at the bar where a state switches on. The first formula also
 * requires a score from -5 to 5, built from how four smoothed averages are ordered, and uses a
 * regression-versus-average test of period N. The other three share one five-bar range-position
 * test and differ only in which series they return.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores the stacking order of four smoothed lines of different speeds and combines that score
    /// with an LRC-versus-MA direction. It returns fills for both states and an Event at the bar
    /// where Short turns on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_Tilson_Short : FormulaBase
    {
        public HK_PS_Linear_Regression_Crossover_w_Tilson_Short()
        {
            // Registers the integer parameter N, giving "21" as its default and "2" and "100" as
            // its further limit values.
            AddParam("N", "21", "2", "100", "", FormulaParamType.Integer);
        }
        /// <summary>
        /// Read only as the period of the LRC and MA calls near the end of Run.
        /// </summary>
        public double N;

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any series below is built from O, H, L
            // or C.
            DataProvider = DP;
            string Name;
            Name = "A1";
            // Per-bar average of open, high, low and close, and the input of every EMA chain
            // below. For example, O=10, H=14, L=8, C=12 gives 11.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = Name;
            
            // Six EMAs of period 3 applied in sequence, each smoothing the one before it. Only e3
            // to e6 are used, feeding T3.
            Name = "e1";
            FormulaData e1 = EMA(A1,3);
            e1.Name = Name;
            Name = "e2";
            FormulaData e2 = EMA(e1,3);
            e2.Name = Name;
            Name = "e3";
            FormulaData e3 = EMA(e2,3);
            e3.Name = Name;
            Name = "e4";
            FormulaData e4 = EMA(e3,3);
            e4.Name = Name;
            Name = "e5";
            FormulaData e5 = EMA(e4,3);
            e5.Name = Name;
            Name = "e6";
            FormulaData e6 = EMA(e5,3);
            e6.Name = Name;

            // The same six-stage chain with period 5, whose e3a to e6a feed T5.
            Name = "e1a";
            FormulaData e1a = EMA(A1,5);
            e1a.Name = Name;
            Name = "e2a";
            FormulaData e2a = EMA(e1a,5);
            e2a.Name = Name;
            Name = "e3a";
            FormulaData e3a = EMA(e2a, 5);
            e3a.Name = Name;
            Name = "e4a";
            FormulaData e4a = EMA(e3a, 5);
            e4a.Name = Name;
            Name = "e5a";
            FormulaData e5a = EMA(e4a, 5);
            e5a.Name = Name;
            Name = "e6a";
            FormulaData e6a = EMA(e5a, 5);
            e6a.Name = Name;

            // The same chain with period 8, feeding T8.
            Name = "e1b";
            FormulaData e1b = EMA(A1, 8);
            e1b.Name = Name;
            Name = "e2b";
            FormulaData e2b = EMA(e1b, 8);
            e2b.Name = Name;
            Name = "e3b";
            FormulaData e3b = EMA(e2b, 8);
            e3b.Name = Name;
            Name = "e4b";
            FormulaData e4b = EMA(e3b, 8);
            e4b.Name = Name;
            Name = "e5b";
            FormulaData e5b = EMA(e4b, 8);
            e5b.Name = Name;
            Name = "e6b";
            FormulaData e6b = EMA(e5b, 8);
            e6b.Name = Name;

            // The same chain with period 13, feeding the slowest line, T13.
            Name = "e1c";
            FormulaData e1c = EMA(A1, 13);
            e1c.Name = Name;
            Name = "e2c";
            FormulaData e2c = EMA(e1c, 13);
            e2c.Name = Name;
            Name = "e3c";
            FormulaData e3c = EMA(e2c, 13);
            e3c.Name = Name;
            Name = "e4c";
            FormulaData e4c = EMA(e3c, 13);
            e4c.Name = Name;
            Name = "e5c";
            FormulaData e5c = EMA(e4c, 13);
            e5c.Name = Name;
            Name = "e6c";
            FormulaData e6c = EMA(e5c, 13);
            e6c.Name = Name;

            // Weights for the third to sixth stage of each chain. They sum to exactly 1
            // (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 = 1), so a price that stays
            // constant gives each T line that same constant.
            Name = "c1";
            FormulaData c1 = -0.236029032;
            c1.Name = Name;
            Name = "c2";
            FormulaData c2 = 1.853859096;
            c2.Name = Name;
            Name = "c3";
            FormulaData c3 = -4.853631096;
            c3.Name = Name;
            Name = "c4";
            FormulaData c4 = 4.235801032;
            c4.Name = Name;


            // Each T line applies c1 to c4 to stages six, five, four and three of its chain, in
            // that order. A change to the weights therefore affects all four lines alike.
            Name = "T13";
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = Name;
            T13.SetAttrs("Width2,ColorBlue");

            Name = "T8";
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = Name;
            T8.SetAttrs("Width2,ColorCyan");

            Name = "T5";

            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = Name;
            T5.SetAttrs("Width2,ColorRed");

            Name = "T3";
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = Name;
            T3.SetAttrs("Width2,ColorGreen");

            Name = "SMA1";
            // Taken from T3, T5, T8 and T13 via Clone, so in every test below SMA1 follows the
            // period-3 chain and SMA4 the period-13 chain.
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = Name;
            Name = "SMA2";
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = Name;
            Name = "SMA3";
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = Name;
            Name = "SMA4";
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = Name;


            Name = "P5";
            // Scores 5 when the lines stack fastest over slowest, SMA1 > SMA2 > SMA3 > SMA4. The
            // comparisons are strict, so a tie between any two lines leaves every scoring term at
            // 0.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = Name;
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each Con term tests one complete ordering of the four lines, so no two can be
            // nonzero on the same bar and P4 is either 4 or 0.
            Name = "Con4A";
            FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = Name;
            Name = "Con4B";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = Name;
            Name = "Con4C";
            FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = Name;
            Name = "P4";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = Name;
            P4.SetAttrs("Width2,PointDot,ColorGreen");


            Name = "P3";
            FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = Name;
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            Name = "Con2A";
            FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = Name;
            Name = "Con2B";
            FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = Name;
            Name = "Con2C";
            FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = Name;
            Name = "Con2D";
            FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = Name;
            Name = "P2";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = Name;
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            Name = "Con1A";
            FormulaData Con1A =  IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = Name;
            Name = "Con1B";
            FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = Name;
            Name = "P1";
            FormulaData	P1 =  Con1A + Con1B;
            P1.Name = Name;
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative side mirrors the positive: M5 is the exact reverse order, SMA4 > SMA3 >
            // SMA2 > SMA1. Each M level covers as many orderings as the matching P level: 1, 3, 1,
            // 4 and 2.
            Name = "M5";
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = Name;
            M5.SetAttrs("Width2,PointDot,ColorRed");

            Name = "ConM4A";
            FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = Name;
            Name = "ConM4B";
            FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = Name;
            Name = "ConM4C";
            FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = Name;
            Name = "M4";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = Name;
            M4.SetAttrs("Width2,PointDot,ColorRed");

            Name = "M3";
            FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = Name;
            M3.SetAttrs("Width2,PointDot,ColorRed");
            

            Name = "ConM2A";
            FormulaData	ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = Name;
            Name = "ConM2B";
            FormulaData	ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = Name;
            Name = "ConM2C";
            FormulaData	ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = Name;
            Name = "ConM2D";
            FormulaData	ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = Name;
            Name = "M2";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = Name;
            M2.SetAttrs("Width2,PointDot,ColorRed");

            Name = "ConM1A";
            FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = Name;
            Name = "ConM1B";
            FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = Name;
            Name = "M1";
            FormulaData	M1 = ConM1A + ConM1B;
            M1.Name = Name;
            M1.SetAttrs("Width2,PointDot,ColorRed");

            Name = "TD";
            // The 22 tested orderings exclude each other, so TD takes a single value from -5 to 5
            // rather than adding several hits. The two remaining orderings, SMA2 > SMA4 > SMA1 >
            // SMA3 and SMA3 > SMA1 > SMA4 > SMA2, match no term and give 0, as do ties. For
            // example, SMA1 > SMA3 > SMA2 > SMA4 matches only Con4B, so TD is 4.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = Name;
            TD.SetAttrs("ColorBlack");

            Name = "a";
            // a and b hold where the N-bar LRC of the close is above or below its N-bar MA. On a
            // bar where the two are equal, neither holds.
            FormulaData a = LRC(C,N) > MA(C,N);
            a.Name = Name;
            Name = "b";
            FormulaData b = LRC(C,N) < MA(C,N);
            b.Name = Name;
            Name = "Long";
            // C# binds < before &, so this reads (BARSSINCE(a) < BARSSINCE(b)) & (TD > 0). Long
            // needs a to be more recent than b and a positive score. Short mirrors it with TD
            // below 0, so a TD of 0 leaves both off.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & (TD > 0);
            Long.Name = Name;
            Long.SetAttrs("ColorGreen");
            Name = "Short";
            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & (TD < 0);
            Short.Name = Name;
            Short.SetAttrs("ColorRed");
            Name = "Filler-1";
            // FILLRGN gets Long > 0 as its condition, with 0 and Long as the two bounds. S_Filler
            // repeats this for Short with its own brush string.
            FormulaData L_Filler = FILLRGN(Long > 0, 0, Long);
            L_Filler.SetAttrs("Brush#50008000");
            Name = "Filler-2";
            FormulaData S_Filler = FILLRGN(Short > 0, 0, Short);
            S_Filler.SetAttrs("Brush#50800000");
            Name = "Event";

            // Short is built from comparisons, so crossing the 0.5 level marks a bar where Short
            // moves from off to on.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = Name;

            FormulaPackage o;
            // Only the two fills and Event are returned. The T lines, TD, Long and Short reach the
            // chart only through them.
            o = new FormulaPackage(
               new FormulaData[] { L_Filler, S_Filler, Event },
                               "");
            return o;
        }
        #region help
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// Places the latest close and the open four bars back within the last five bars' range. It
    /// returns the resulting Long and Short state lines together with their fill regions.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            string Name;
            Name = "a";
            // Divides (HHV(H,5) - REF(O,4)) + (C - LLV(L,5)) by twice the five-bar range. The open
            // four bars back and the close both lie inside that window, so each part runs from 0
            // to the range and the ratio from 0 to 1. For example, with a range of 10, an open at
            // the high and a close at the low give 0/20 = 0, so a holds. An open at the low and a
            // close at the high give 20/20 = 1, so b holds. A window with one price level makes
            // the divisor 0.
            FormulaData a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3;
            a.Name = Name;
            Name = "b";
            // The same ratio tested against 0.7, so a and b can never hold on the same bar.
            FormulaData b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7;
            b.Name = Name;
            Name = "Long";
            // Long holds when b is more recent than a, that is, when fewer bars have passed since
            // b. The comparison runs the opposite way from the first formula's Long.
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b);
            Long.Name = Name;
            Long.SetAttrs("ColorGreen");
            Name = "Short";
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b);
            Short.Name = Name;
            Short.SetAttrs("ColorRed");
            Name = "Filler-1";
            FormulaData L_Filler = FILLRGN(Long > 0, 0, Long);
            L_Filler.SetAttrs("Brush#50008000");
            Name = "Filler-2";
            FormulaData S_Filler = FILLRGN(Short > 0, 0, Short);
            S_Filler.SetAttrs("Brush#50800000");

            FormulaPackage o;
            // Returns the Long and Short lines themselves as well as their fills, unlike the three
            // Event formulas.
            o = new FormulaPackage(
               new FormulaData[] { Long, Short, L_Filler, S_Filler},
                               "");
            return o;
        }
        #region help
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// Repeats the five-day a, b, Long and Short exactly, but returns an Event where Long switches
    /// on. Any change to the ratio or thresholds has to be made in all three five-day classes to
    /// keep them in step.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_Long : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            string Name;
            Name = "a";
            FormulaData a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3;
            a.Name = Name;
            Name = "b";
            FormulaData b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7;
            b.Name = Name;
            Name = "Long";
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b);
            Long.Name = Name;
            Long.SetAttrs("ColorGreen");
            Name = "Short";
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b);
            Short.Name = Name;
            Short.SetAttrs("ColorRed");
            Name = "Filler-1";
            FormulaData L_Filler = FILLRGN(Long > 0, 0, Long);
            L_Filler.SetAttrs("Brush#50008000");
            Name = "Filler-2";
            FormulaData S_Filler = FILLRGN(Short > 0, 0, Short);
            S_Filler.SetAttrs("Brush#50800000");
            Name = "Event";
            // Long is built from comparisons, so crossing 0.5 marks a bar where Long moves from
            // off to on.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = Name;
            FormulaPackage o;
            o = new FormulaPackage(
               new FormulaData[] { L_Filler, S_Filler, Event},
                               "");
            return o;
        }
        #region help
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

    /// <summary>
    /// The same five-day calculation as the two classes above, returning an Event where Short
    /// switches on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Long_Sell_Short_Sale_5_Day_Short : FormulaBase
    {
        public HK_PS_Long_Sell_Short_Sale_5_Day_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            string Name;
            Name = "a";
            FormulaData a = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) < 0.3;
            a.Name = Name;
            Name = "b";
            FormulaData b = (HHV(H, 5) - REF(O, 4) + (C - LLV(L, 5))) / (2 * (HHV(H, 5) - LLV(L, 5))) > 0.7;
            b.Name = Name;
            Name = "Long";
            FormulaData Long = BARSSINCE(a) > BARSSINCE(b);
            Long.Name = Name;
            Long.SetAttrs("ColorGreen");
            Name = "Short";
            FormulaData Short = BARSSINCE(a) < BARSSINCE(b);
            Short.Name = Name;
            Short.SetAttrs("ColorRed");
            Name = "Filler-1";
            FormulaData L_Filler = FILLRGN(Long > 0, 0, Long);
            L_Filler.SetAttrs("Brush#50008000");
            Name = "Filler-2";
            FormulaData S_Filler = FILLRGN(Short > 0, 0, Short);
            S_Filler.SetAttrs("Brush#50800000");
            Name = "Event";
            // Unlike the Long variant, the event is taken from Short, so it fires where b has just
            // become more recent than a.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = Name;
            FormulaPackage o;
            o = new FormulaPackage(
               new FormulaData[] { L_Filler, S_Filler, Event },
                               "");
            return o;
        }
        #region help
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
