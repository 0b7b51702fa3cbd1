/*
 * Scores the ordering of four moving averages of the bar's mean price from +5 to -5. That score
 * filters the four-window return direction, so Long needs a positive score and Short a negative
 * one. The constructor registers four period parameters whose names match the public fields that
 * Run reads as the average lengths. The rank terms feed only Total, and the result package holds
 * the two states and their fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods for SMA1 to SMA4, read by Run; their names match the parameters registered in
        /// the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Annual_Strength_Weakness_1_w_4MA_Rank()
        {
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "0", "350", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            
            // Price is the mean of open, high, low and close; for example, O=10, H=12, L=9, C=11
            // gives 10.5.
            var Price = (O + H + L + C) / 4; Price.Name = "Price";
            var SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
            
            // Each condition tests one strict ordering of the four averages from highest to
            // lowest, and P5 is the fully stacked order with the shortest on top. Any tie fails
            // every strict test and leaves that term 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Con4A, Con4B and Con4C test different orderings, so at most one is nonzero and P4 is
            // either 4 or 0.
            var P4 = Con4A+Con4B+Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A+Con2B+Con2C+Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A+Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // The negative terms mirror the positive ones, with M5 for the order that has the
            // longest average on top.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A+ConM4B+ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A+ConM2B+ConM2C+ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A+ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // All 22 tested orderings are mutually exclusive, so Total takes a single value from
            // -5 to 5 per bar. For SMA1 > SMA3 > SMA2 > SMA4 only Con4B holds, and Total is 4. The
            // orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 match no term and
            // give 0, as do ties.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            
            var var1 = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            var1.Name = "var1";
            var a = var1 > 0; a.Name = "a";
            var b = var1 < 0; b.Name = "b";
            // With Total at 0, neither Long nor Short can be 1, so that bar is left unshaded.
            var Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var FILL1 = FILLRGN(Long > 0, Long * 0, Long);
            FILL1.SetAttrs("Brush#50008000");
            var FILL2 = FILLRGN(Short > 0, Short * 0, Short);
            FILL2.SetAttrs("Brush#50800000");
            
            return new FormulaPackage(new FormulaData[] { Long,Short, FILL1, FILL2, }, "");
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
