/*
 * Marks the bar where a short condition begins, judged by the ordering of four moving averages and
 * by breaks of five-bar swing levels. Run averages each bar's open, high, low and close, then
 * scores the order of four averages of that price. It then finds swing highs and lows, detects
 * when price breaks through them, and compares which break is more recent. The shaded long and
 * short regions are returned alongside the short-entry event.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_4MA_Rank_Short : FormulaBase
    {
        /// <summary>
        /// Lengths of the four averages used in Run; each is registered in the constructor under
        /// its own name, with 5, 20, 60 and 120 as the first value passed.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Fractal_Trading_System_1_w_4MA_Rank_Short()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The averaged price weights open, high, low and close equally.
            var Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            var SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            var SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            var SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            var SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Each IF tests one strict order of the four averages, and only one such order can be
            // true on a bar, so the scores never stack. For example, SMA1=11, SMA2=10, SMA3=9 and
            // SMA4=8 give P5=5 and a Total of 5.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5.0, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4.0, 0.0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4.0, 0.0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2.0, 0.0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2.0, 0.0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative condition is the exact reverse of a positive one with the opposite
            // sign. M5 reverses P5, and ConM4A reverses Con4A. For example, SMA4=12, SMA3=11,
            // SMA2=10 and SMA1=9 give M5=-5.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5.0, 0.0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3.0, 0.0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1.0, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total lies in -5 to 5. It is 0 on ties and on the two orders SMA2>SMA4>SMA1>SMA3 and
            // SMA3>SMA1>SMA4>SMA2, which no condition covers.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // The high two bars back must exceed the four highs around it, two before and two
            // after, forming a five-bar peak. With highs of 10, 11, 15, 12 and 13, oldest first,
            // the test passes. F2 requires the low two bars back to be below its four neighbours.
            var F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1);
            F1.Name = "F1";
            var F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 1);
            F2.Name = "F2";
            // BreakUp fires when the high rises through F1; BreakDown fires when the low drops
            // through F2.
            var BreakUp = CROSS(H, F1);
            BreakUp.Name = "a";
            var BreakDown = CROSS(F2, L);
            BreakDown.Name = "b";
            var Long = BARSSINCE(BreakUp) < BARSSINCE(BreakDown) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // Short needs the latest downward break to be more recent than the latest upward
            // break, together with a negative score. A tie in bar counts yields neither Short nor
            // Long.
            var Short = BARSSINCE(BreakUp) > BARSSINCE(BreakDown) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var _D = FILLRGN(Long > 0, 0,Long);
            _D.SetAttrs("Brush#50008000");
            var _E = FILLRGN(Short > 0, 0, Short);
            _E.SetAttrs("Brush#50800000");
            // Short is a 0/1 series, so crossing 0.5 flags only the first bar of each run where
            // the short condition holds.
            var KB = CROSS(Short, 0.5);
            KB.Name = "Event";

            return new FormulaPackage(new[] { _D, _E, KB }, "");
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
