/*
 * Computes a chart signal that marks bars where a multi-speed trend score and a yearly
 * return-strength test both point long. Four filtered lines of each bar's average price, from
 * fastest to slowest, are ranked against each other to give a score from -5 to 5. Separately, a
 * summed return is placed within its own 252-bar range to decide between strong and weak. Long
 * holds where the score is positive and strength was seen more recently than weakness; Short is
 * the mirror case. Only the two shaded fills and the crossing event are returned, and every other
 * series is intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_2_w_Tilson_Long : FormulaBase
    {
        /// <summary>
        /// Returns the same name that is given to the returned crossing series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public HK_PS_Annual_Strength_Weakness_2_w_Tilson_Long()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series or function below is used.
            DataProvider = DP;

            // Takes the mean of open, high, low and close on each bar; all four filtered lines
            // start from this series.
            FormulaData A1 = (O + H + L + C) / 4.0;
            A1.Name = "A1";
            
            // Six EMAs are chained with the same period, and the last four feed T3. The same
            // pattern repeats with periods 5, 8 and 13.
            FormulaData e1 = EMA(A1, 3.0);
            e1.Name = "e1";
            
            FormulaData e2 = EMA(e1, 3.0);
            e2.Name = "e2";
            
            FormulaData e3 = EMA(e2, 3.0);
            e3.Name = "e3";
            
            FormulaData e4 = EMA(e3, 3.0);
            e4.Name = "e4";
            
            FormulaData e5 = EMA(e4, 3.0);
            e5.Name = "e5";
            
            FormulaData e6 = EMA(e5, 3.0);
            e6.Name = "e6";
            
            FormulaData e1a = EMA(A1, 5.0);
            e1a.Name = "e1a";
            
            FormulaData e2a = EMA(e1a, 5.0);
            e2a.Name = "e2a";
            
            FormulaData e3a = EMA(e2a, 5.0);
            e3a.Name = "e3a";
            
            FormulaData e4a = EMA(e3a, 5.0);
            e4a.Name = "e4a";
            
            FormulaData e5a = EMA(e4a, 5.0);
            e5a.Name = "e5a";
            
            FormulaData e6a = EMA(e5a, 5.0);
            e6a.Name = "e6a";
            
            FormulaData e1b = EMA(A1, 8.0);
            e1b.Name = "e1b";
            
            FormulaData e2b = EMA(e1b, 8.0);
            e2b.Name = "e2b";
            
            FormulaData e3b = EMA(e2b, 8.0);
            e3b.Name = "e3b";
            
            FormulaData e4b = EMA(e3b, 8.0);
            e4b.Name = "e4b";
            
            FormulaData e5b = EMA(e4b, 8.0);
            e5b.Name = "e5b";
            
            FormulaData e6b = EMA(e5b, 8.0);
            e6b.Name = "e6b";
            
            FormulaData e1c = EMA(A1, 13.0);
            e1c.Name = "e1c";
            
            FormulaData e2c = EMA(e1c, 13.0);
            e2c.Name = "e2c";
            
            FormulaData e3c = EMA(e2c, 13.0);
            e3c.Name = "e3c";
            
            FormulaData e4c = EMA(e3c, 13.0);
            e4c.Name = "e4c";
            
            FormulaData e5c = EMA(e4c, 13.0);
            e5c.Name = "e5c";
            
            FormulaData e6c = EMA(e5c, 13.0);
            e6c.Name = "e6c";
            
            // The four coefficients sum to exactly 1.0 (-0.2360290320 + 1.8538590960 -
            // 4.8536310960 + 4.2358010320), so a flat price of 100 comes out as 100 from every T
            // line.
            FormulaData c1 = -0.2360290320;
            c1.Name = "c1";
            
            FormulaData c2 = 1.8538590960;
            c2.Name = "c2";
            
            FormulaData c3 = -4.8536310960;
            c3.Name = "c3";
            
            FormulaData c4 = 4.2358010320;
            c4.Name = "c4";
            
            // Weights the 6th, 5th, 4th and 3rd EMAs of the 13-period chain, making this the
            // slowest line.
            FormulaData T13 = ((c1 * e6c) + (c2 * e5c) + (c3 * e4c) + (c4 * e3c));
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            
            FormulaData T8 = ((c1 * e6b) + (c2 * e5b) + (c3 * e4b) + (c4 * e3b));
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            
            FormulaData T5 = ((c1 * e6a) + (c2 * e5a) + (c3 * e4a) + (c4 * e3a));
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            
            FormulaData T3 = ((c1 * e6) + (c2 * e5) + (c3 * e4) + (c4 * e3));
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            
            // The clones give the ranking below four fast-to-slow handles: SMA1 is T3, SMA2 is T5,
            // SMA3 is T8 and SMA4 is T13. Despite the prefix, none of them is a simple average.
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";
            
            // All comparisons are strict, so a tie between any two lines fails every condition and
            // scores 0 on that bar. Each condition tests a different full ordering, so at most one
            // of them is non-zero per bar.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0.0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";
            
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";
            
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";
            
            // The three orderings exclude each other, so P4 is 4 or 0 and never 8 or 12.
            FormulaData P4 = (Con4A + Con4B + Con4C);
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0, 0.0);
            Con2A.Name = "Con2A";
            
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
            Con2B.Name = "Con2B";
            
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
            Con2C.Name = "Con2C";
            
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0, 0.0);
            Con2D.Name = "Con2D";
            
            FormulaData P2 = (Con2A + Con2B + Con2C + Con2D);
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
            Con1A.Name = "Con1A";
            
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
            Con1B.Name = "Con1B";
            
            FormulaData P1 = (Con1A + Con1B);
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // Each negative condition is the exact reverse ordering of a positive one, with the
            // same magnitude. For example, M5 (4>3>2>1) reverses P5, and ConM4A (3>4>2>1) reverses
            // Con4A (1>2>4>3).
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            
            FormulaData M4 = (ConM4A + ConM4B + ConM4C);
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            
            FormulaData M2 = (ConM2A + ConM2B + ConM2C + ConM2D);
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            
            FormulaData M1 = (ConM1A + ConM1B);
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // Because at most one term is non-zero on a bar, TD equals that single score or 0,
            // within -5 to 5.
            FormulaData TD = (((((((((((P5 + P4) + P3) + P2) + P1) + M5) + M4) + M3) + M2) + M1)));
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            
            // Adds RORPCT with period 63 at lags 0, 63, 126 and 189. The four back-to-back spans
            // together reach 252 bars back.
            FormulaData annualReturn = ((((RORPCT(C, 63.0) + RORPCT(REF(C, 63.0), 63.0)) + RORPCT(REF(C, 126.0), 63.0)) + RORPCT(REF(C, 189.0), 63.0)));
            annualReturn.Name = "var1";
            
            // Gives the position of the return within its 252-bar low-to-high range, summed over 5
            // bars on both sides. Example: with low 10, high 30 and a value of 25 on all five
            // bars, the result is 75/100 = 0.75.
            FormulaData returnRank = (SUM((annualReturn - LLV(annualReturn, 252.0)), 5.0) / SUM((HHV(annualReturn, 252.0) - LLV(annualReturn, 252.0)), 5.0));
            returnRank.Name = "var2";
            
            // Exactly 0.5 is neither strong nor weak, so such bars leave the last regime in place.
            FormulaData strong = (returnRank > 0.5);
            strong.Name = "a";
            
            FormulaData weak = (returnRank < 0.5);
            weak.Name = "b";
            
            // Long needs the latest strong bar to be nearer than the latest weak bar. For example,
            // strong 2 bars ago and weak 10 bars ago gives 2 < 10. It also needs a positive TD
            // score.
            FormulaData Long = (((BARSSINCE(strong) < BARSSINCE(weak)) & TD > 0.0));
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            
            // Mirrors Long: the latest weak bar is nearer and the TD score is negative.
            FormulaData Short = (((BARSSINCE(strong) > BARSSINCE(weak)) & TD < 0.0));
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            
            // Shades the area between 0 and Long, only on bars where Long is on.
            FormulaData LongEntry = FILLRGN(Long > 0.0, 0.0, Long);
            LongEntry.SetAttrs("Brush#50008000");

            FormulaData ShortEntry = FILLRGN(Short > 0.0, 0.0, Short);
            ShortEntry.SetAttrs("Brush#50800000");

            // Long is 0 or 1, so crossing 0.5 fires only on the bar where Long turns on, not on
            // the bars it stays on.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            // Of all the series built above, only these three are handed back for display.
            return new FormulaPackage(
                new FormulaData[] { LongEntry, ShortEntry, Event }
                , "");
        }
    }
}
