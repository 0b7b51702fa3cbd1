/*
 * Computes a trend state from four Tilson-style smoothings of the bar's OHLC mean and a three-bar
 * breakout rule, and returns long, short and neutral shading series. Run does everything in one
 * pass. The price mean feeds four six-deep EMA chains. Each chain is blended into one line (T3,
 * T5, T8, T13). The order of these lines is scored into TD, from -5 to 5. TD's sign is then gated
 * by which breakout event happened most recently. All series are locals of Run.
 */
using System.Linq.Expressions;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class exposed under the HK category; it holds no fields, so every call to Run starts
    /// from the given provider alone.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_w_Tilson : FormulaBase
    {
        public HK_PS_3_Day_Range_Switch_w_Tilson()
            : base()
        {
        }

        /// <summary>
        /// Builds the whole indicator for one provider and returns only the five series that drive
        /// the display; every other series is an intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every price series read and function call below.
            this.DataProvider = DP;
            // Casting 4 to FormulaData keeps the division series-by-series.
            dynamic A1 = ((O + H + L + C) / (FormulaData)4);
            A1.Name = "A1";
            // Each period gets six chained EMAs; only the third to sixth of each chain feed the
            // blends below.
            dynamic e1 = EMA(A1, 3);
            e1.Name = "e1";
            dynamic e2 = EMA(e1, 3);
            e2.Name = "e2";
            dynamic e3 = EMA(e2, 3);
            e3.Name = "e3";
            dynamic e4 = EMA(e3, 3);
            e4.Name = "e4";
            dynamic e5 = EMA(e4, 3);
            e5.Name = "e5";
            dynamic e6 = EMA(e5, 3);
            e6.Name = "e6";
            dynamic e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            dynamic e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            dynamic e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            dynamic e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            dynamic e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            dynamic e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            dynamic e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            dynamic e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            dynamic e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            dynamic e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            dynamic e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            dynamic e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            dynamic e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            dynamic e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            dynamic e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            dynamic e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            dynamic e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            dynamic e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1.0), so a flat price of 100 gives a blended line of 100.
            dynamic c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            dynamic c2 = (FormulaData)(1.8538590959999999);
            c2.Name = "c2";
            dynamic c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            dynamic c4 = (FormulaData)(4.2358010319999995);
            c4.Name = "c4";
            // Each T line is the weighted blend of the third to sixth EMAs of one period; the
            // shorter the period, the faster the line reacts.
            dynamic T13 = (((c1 * e6c) + (c2 * e5c)) + (c3 * e4c)) + (c4 * e3c);
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            dynamic T8 = (((c1 * e6b) + (c2 * e5b)) + (c3 * e4b)) + (c4 * e3b);
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            dynamic T5 = (((c1 * e6a) + (c2 * e5a)) + (c3 * e4a)) + (c4 * e3a);
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            dynamic T3 = (((c1 * e6) + (c2 * e5)) + (c3 * e4)) + (c4 * e3);
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // Clones keep the ranking inputs separate from the styled T series; SMA1 to SMA4 run
            // from fastest (T3) to slowest (T13).
            dynamic SMA1 = ((FormulaData)(object)T3.Clone());
            SMA1.Name = "SMA1";
            dynamic SMA2 = ((FormulaData)(object)T5.Clone());
            SMA2.Name = "SMA2";
            dynamic SMA3 = ((FormulaData)(object)T8.Clone());
            SMA3.Name = "SMA3";
            dynamic SMA4 = ((FormulaData)(object)T13.Clone());
            SMA4.Name = "SMA4";
            // Each ordering of the four lines that is checked scores a fixed value. Full
            // fast-over-slow stacking scores 5 and the exact reverse scores -5. The 22 orderings
            // checked are all distinct, so at most one term is nonzero per bar. Two strict
            // orderings (SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2) and any tie between lines
            // fall through every test and score 0.
            dynamic P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), (FormulaData)(5), (FormulaData)(0));
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            dynamic Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), (FormulaData)(4), (FormulaData)(0));
            Con4A.Name = "Con4A";
            dynamic Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), (FormulaData)(4), (FormulaData)(0));
            Con4B.Name = "Con4B";
            dynamic Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), (FormulaData)(4), (FormulaData)(0));
            Con4C.Name = "Con4C";
            // Summing the three terms works as a choice: only one of Con4A, Con4B or Con4C can be
            // 4 on a bar, so P4 is 4 or 0.
            dynamic P4 = ((Con4A + Con4B) + Con4C);
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            dynamic P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), (FormulaData)(3), (FormulaData)(0));
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            dynamic Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), (FormulaData)(2), (FormulaData)(0));
            Con2A.Name = "Con2A";
            dynamic Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), (FormulaData)(2), (FormulaData)(0));
            Con2B.Name = "Con2B";
            dynamic Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), (FormulaData)(2), (FormulaData)(0));
            Con2C.Name = "Con2C";
            dynamic Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), (FormulaData)(2), (FormulaData)(0));
            Con2D.Name = "Con2D";
            dynamic P2 = ((((Con2A + Con2B) + Con2C) + Con2D));
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            dynamic Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), (FormulaData)(1), (FormulaData)(0));
            Con1A.Name = "Con1A";
            dynamic Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), (FormulaData)(1), (FormulaData)(0));
            Con1B.Name = "Con1B";
            dynamic P1 = (Con1A + Con1B);
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative side mirrors the positive one: each -n ordering is the reverse of a +n
            // ordering.
            dynamic M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), (FormulaData)(-5), (FormulaData)(0));
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            dynamic ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), (FormulaData)(-4), (FormulaData)(0));
            ConM4A.Name = "ConM4A";
            dynamic ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), (FormulaData)(-4), (FormulaData)(0));
            ConM4B.Name = "ConM4B";
            dynamic ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), (FormulaData)(-4), (FormulaData)(0));
            ConM4C.Name = "ConM4C";
            dynamic M4 = ((ConM4A + ConM4B) + ConM4C);
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            dynamic M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), (FormulaData)(-3), (FormulaData)(0));
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            dynamic ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), (FormulaData)(-2), (FormulaData)(0));
            ConM2A.Name = "ConM2A";
            dynamic ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), (FormulaData)(-2), (FormulaData)(0));
            ConM2B.Name = "ConM2B";
            dynamic ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), (FormulaData)(-2), (FormulaData)(0));
            ConM2C.Name = "ConM2C";
            dynamic ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), (FormulaData)(-2), (FormulaData)(0));
            ConM2D.Name = "ConM2D";
            dynamic M2 = ((((ConM2A + ConM2B) + ConM2C) + ConM2D));
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            dynamic ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), (FormulaData)(-1), (FormulaData)(0));
            ConM1A.Name = "ConM1A";
            dynamic ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), (FormulaData)(-1), (FormulaData)(0));
            ConM1B.Name = "ConM1B";
            dynamic M1 = (ConM1A + ConM1B);
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // TD lies in -5..5; with one term live at most, the sum is simply that term's value.
            dynamic TD = ((((((((((P5 + P4) + P3) + P2) + P1) + M5) + M4) + M3) + M2) + M1));
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // If the close beats the prior bar's three-bar highest high, D1 drops to the current
            // three-bar lowest low; otherwise it stays at the three-bar highest high.
            dynamic D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
            D1.Name = "D1";
            // Mirror of D1: a close under the prior three-bar lowest low lifts D2 to the three-bar
            // highest high, else D2 is the three-bar lowest low.
            dynamic D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D2.Name = "D2";
            // a marks bars where CROSS reports the close crossing D1; b marks D2 crossing the
            // close, i.e. the close breaking down through D2.
            dynamic a = CROSS(C, D1);
            a.Name = "a";
            dynamic b = CROSS(D2, C);
            b.Name = "b";
            // In C# the > comparison binds tighter than &, so this reads as (latest event is a) &
            // (TD > 0). If both BARSSINCE values are equal, neither Long nor Short holds.
            dynamic Long = (BARSSINCE(a) < BARSSINCE(b)) & TD > (FormulaData)(0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs b to be more recent than a and TD below zero.
            dynamic Short = (BARSSINCE(a) > BARSSINCE(b)) & TD < (FormulaData)(0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades from zero up to the Long value on bars where Long is set.
            dynamic AA = FILLRGN((Long > (FormulaData)(0)), (FormulaData)(0), Long);
            AA.SetAttrs("Brush#50008000");
            dynamic BB = FILLRGN((Short > (FormulaData)(0)), (FormulaData)(0), Short);
            BB.SetAttrs("Brush#50800000");
            // Neutral band from 0 to 1 on bars that are neither Long nor Short, which includes
            // bars with TD at 0.
            dynamic CC = FILLRGN((Long == (FormulaData)(0)) & (Short == (FormulaData)(0)), (FormulaData)(0), (FormulaData)(1));
            CC.SetAttrs("Brush#501E90FF");
            // Only these five series leave Run; the styled T lines, TD and the score parts are not
            // part of the package.
            return new FormulaPackage(new FormulaData[] { Long, Short, AA, BB, CC }, "");
        }
        
        /// <summary>
        /// Display name reported by this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "System";
            }
        }
        
        /// <summary>
        /// Empty description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
