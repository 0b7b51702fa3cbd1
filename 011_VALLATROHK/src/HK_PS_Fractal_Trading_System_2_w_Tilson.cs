/*
 * Builds a long/short signal from four chained-EMA smoothings of each bar's average price and from
 * five-bar fractal breakouts. Run averages open, high, low and close, passes that through six
 * chained EMAs for each of the periods 3, 5, 8 and 13, and blends the last four EMAs of each chain
 * into one line. The order of the four lines on each bar becomes a score TD from -5 to 5. A bar is
 * Long when the latest breakout went above a fractal high and TD is positive, and Short in the
 * mirror case. Both flags are returned with shaded fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_2_w_Tilson : FormulaBase
    {
        public double N;
        public double N2;

        public HK_PS_Fractal_Trading_System_2_w_Tilson()
        {
            // Registers N and N2 as Double-typed formula parameters, passing their settings as
            // strings.
            AddParam("N", "63", "2", "100", "", FormulaParamType.Double);
            AddParam("N2", "13", "2", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // The price series O, H, L and C used below belong to the formula, so the data
            // provider is set before anything reads them.
            this.DataProvider = DP;

            // A1 is the per-bar mean of open, high, low and close; for O=10, H=12, L=9, C=11 it is
            // 42 / 4 = 10.5.
            FormulaData A1 = (O + H + L + C) / 4.0;
            A1.Name = "A1";

            // e1 to e6 nest six 3-period EMAs, each smoothing the one before it; the a, b and c
            // chains below repeat this with periods 5, 8 and 13.
            FormulaData e1 = EMA(A1, 3);
            e1.Name = "e1";

            FormulaData e2 = EMA(e1, 3);
            e2.Name = "e2";

            FormulaData e3 = EMA(e2, 3);
            e3.Name = "e3";

            FormulaData e4 = EMA(e3, 3);
            e4.Name = "e4";

            FormulaData e5 = EMA(e4, 3);
            e5.Name = "e5";

            FormulaData e6 = EMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a = EMA(A1, 5);
            e1a.Name = "e1a";

            FormulaData e2a = EMA(e1a, 5);
            e2a.Name = "e2a";

            FormulaData e3a = EMA(e2a, 5);
            e3a.Name = "e3a";

            FormulaData e4a = EMA(e3a, 5);
            e4a.Name = "e4a";

            FormulaData e5a = EMA(e4a, 5);
            e5a.Name = "e5a";

            FormulaData e6a = EMA(e5a, 5);
            e6a.Name = "e6a";

            FormulaData e1b = EMA(A1, 8);
            e1b.Name = "e1b";

            FormulaData e2b = EMA(e1b, 8);
            e2b.Name = "e2b";

            FormulaData e3b = EMA(e2b, 8);
            e3b.Name = "e3b";

            FormulaData e4b = EMA(e3b, 8);
            e4b.Name = "e4b";

            FormulaData e5b = EMA(e4b, 8);
            e5b.Name = "e5b";

            FormulaData e6b = EMA(e5b, 8);
            e6b.Name = "e6b";

            FormulaData e1c = EMA(A1, 13);
            e1c.Name = "e1c";

            FormulaData e2c = EMA(e1c, 13);
            e2c.Name = "e2c";

            FormulaData e3c = EMA(e2c, 13);
            e3c.Name = "e3c";

            FormulaData e4c = EMA(e3c, 13);
            e4c.Name = "e4c";

            FormulaData e5c = EMA(e4c, 13);
            e5c.Name = "e5c";

            FormulaData e6c = EMA(e5c, 13);
            e6c.Name = "e6c";

            // These four weights sum to exactly 1 (-0.2360290320 + 1.853859096 - 4.853631096 +
            // 4.235801032), so on a flat price every blended line equals that price.
            FormulaData c1 = -.2360290320;
            c1.Name = "c1";

            FormulaData c2 = 1.853859096;
            c2.Name = "c2";

            FormulaData c3 = -4.853631096;
            c3.Name = "c3";

            FormulaData c4 = 4.235801032;
            c4.Name = "c4";

            // Each T line weights the 6th, 5th, 4th and 3rd EMA of one chain by c1 to c4; T13 uses
            // the 13-period chain, the slowest of the four.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");

            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");

            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");

            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 are the T3, T5, T8 and T13 lines, ordered from the fastest chain to the
            // slowest; all the ranking below uses these names.
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // P5 scores 5 when the lines stand in full fast-over-slow order, SMA1 > SMA2 > SMA3 >
            // SMA4. Every test uses strict >, so a tie on a bar makes all terms 0.
            FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Each condition matches exactly one strict ordering of the four lines, so on any bar
            // at most one of the Con, P and M terms is non-zero, and each sum is a single score.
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

            // The M terms mirror the P terms: each negative condition is a positive one read in
            // reverse, e.g. M5 is SMA4 > SMA3 > SMA2 > SMA1.
            FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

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

            // TD is the score of the one matching order, from -5 to 5. Of the 24 strict orders, 22
            // are scored; SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 match no term
            // and give 0, as ties do.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // The condition holds when the high two bars back is above the highs of the two bars
            // before it and the two bars after it, a five-bar peak known only two bars late; F1
            // takes its value from REF(H, 2).
            FormulaData F1 = VALUEWHEN(
                REF(H, 2), 
                H < REF(H, 2)
                & REF(H, 1) < REF(H, 2)
                & REF(H, 3) < REF(H, 2)
                & REF(H, 4) < REF(H, 2)
                , 1);
            F1.Name = "F1";

            // Mirror of F1 for lows: the low two bars back must sit below the lows of the two bars
            // on each side of it.
            FormulaData F2 = VALUEWHEN(
                REF(L, 2), 
                L > REF(L, 2) 
                & REF(L, 1) > REF(L, 2)
                & REF(L, 3) > REF(L, 2)
                & REF(L, 4) > REF(L, 2)
                , 2);
            F2.Name = "F2";

            // upCross marks bars where the high crosses F1, and downCross marks bars where F2
            // crosses the low; their series names are a and b.
            FormulaData upCross = CROSS(H, F1);
            upCross.Name = "a";

            FormulaData downCross = CROSS(F2, L);
            downCross.Name = "b";

            // Long needs the latest upCross to be more recent than the latest downCross, which
            // gives it the smaller bar count, and TD above 0. If both crosses land on the same bar
            // the counts are equal, so neither Long nor Short holds.
            FormulaData Long = (BARSSINCE(upCross) < BARSSINCE(downCross) & TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");



            // Short needs the latest downCross to be more recent than the latest upCross and TD
            // below 0, so a TD of 0 blocks both flags.
            FormulaData Short = (BARSSINCE(upCross) > BARSSINCE(downCross) & TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between 0 and Long on the bars where Long is positive; ShortBackground does
            // the same for Short.
            FormulaData LongBackground = FILLRGN(Long > 0, 0, Long);
            LongBackground.SetAttrs("Brush#50008000");

            FormulaData ShortBackground = FILLRGN(Short > 0, 0, Short);
            ShortBackground.SetAttrs("Brush#50800000");

            // The chart receives the two flags and their two fills.
            return new FormulaPackage(new FormulaData[] { Long, Short, LongBackground, ShortBackground }, "");
        }

        public override string LongName => "System";
        public override string Description => "";
    }
}
