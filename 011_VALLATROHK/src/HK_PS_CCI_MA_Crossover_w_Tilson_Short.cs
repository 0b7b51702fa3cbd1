/*
 * Builds a short-side signal from two separate readings of the price series that must agree. Deep
 * EMA chains of the bar average are blended into four smoothed lines of periods 3, 5, 8 and 13.
 * The order in which those lines stand is scored from -5 to 5 as TD. Separately, a normalised CCI
 * ratio is compared with its own 9-period EMA to find which way it last crossed. Long and Short
 * need both readings to agree, and the output shades those regions and marks the bar where Short
 * turns on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_CCI_MA_Crossover_w_Tilson_Short : FormulaBase
    {
        /// <summary>
        /// Public period field sharing its name with the parameter registered in the constructor;
        /// within Run, N appears only as text inside the CCI expression string.
        /// </summary>
        public double N;

        public HK_PS_CCI_MA_Crossover_w_Tilson_Short()
        {
            AddParam("N", "34", "3", "100", "", FormulaParamType.Period);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; FormulaData c1; FormulaData c2; FormulaData c3; FormulaData c4; FormulaData e1; FormulaData e2; FormulaData e3; FormulaData e4; FormulaData e5; FormulaData e6; FormulaData e1a; FormulaData e2a; FormulaData e3a; FormulaData e4a; FormulaData e5a; FormulaData e6a; FormulaData e1b; FormulaData e2b; FormulaData e3b; FormulaData e4b; FormulaData e5b; FormulaData e6b; FormulaData e1c; FormulaData e2c; FormulaData e3c; FormulaData e4c; FormulaData e5c; FormulaData e6c;

            // Each bar is reduced to the mean of open, high, low and close, and every EMA chain
            // below starts from this series.
            var A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Each of the four blocks feeds an EMA into the next EMA of the same period six times:
            // e1..e6 use period 3, and the a, b and c suffixes use periods 5, 8 and 13. Only
            // stages 3 to 6 of each chain are used later.
            e1 = EMA(A1, 3);
            e1.Name = "e1";
            e2 = EMA(e1, 3);
            e2.Name = "e2";
            e3 = EMA(e2, 3);
            e3.Name = "e3";
            e4 = EMA(e3, 3);
            e4.Name = "e4";
            e5 = EMA(e4, 3);
            e5.Name = "e5";
            e6 = EMA(e5, 3);
            e6.Name = "e6";
            e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            // The four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1). So on a price that never moves, every stage equals that price and
            // each T line returns the same level.
            c1 = -0.236029032;
            c1.Name = "c1";
            c2 = 1.853859096;
            c2.Name = "c2";
            c3 = -4.853631096;
            c3.Name = "c3";
            c4 = 4.235801032;
            c4.Name = "c4";
            // Every T line applies the same weights to stages 6, 5, 4 and 3 of its own chain, so
            // T3, T5, T8 and T13 differ only in the EMA period that built them.
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 are clones of T3, T5, T8 and T13, shortest period first, and are the
            // series the ordering tests compare.
            var SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            var SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = T13.Clone();
            SMA4.Name = "SMA4";
            // Each IF tests one complete strict order of the four lines and yields its score or 0.
            // P5 is the stack from shortest on top to longest at the bottom, so SMA1 > SMA2 > SMA3
            // > SMA4 gives 5 and TD = 5. Every test names a different order, so at most one fires
            // per bar.
            var P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4C.Name = "Con4C";
            // Orders that earn the same score are added into one group, and only the matching
            // order can contribute on a given bar.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The M groups mirror the P groups with negative scores; M5 is the fully reversed
            // stack, with SMA4 on top.
            var M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // TD lies between -5 and 5. A tie between any two lines fails every strict test. The
            // orders SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 appear in no group.
            // Bars in either case score 0.
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // The CCI is obtained by evaluating a formula expression string against the same data
            // provider, with N written inside that string.
            var A = FML(DP, "CCI(N)[CCI]");
            A.Name = "A1";
            // The 13-bar sum of CCI is divided by the 13-bar sum of its 200-bar HHV minus LLV,
            // giving a unit-free ratio. For example, a CCI holding at 50 with that difference at
            // 250 gives 650 / 3250 = 0.2.
            var var1 = SUM(A, 13) / SUM(HHV(A, 200) - LLV(A, 200), 13);
            var1.Name = "var1";
            // a and b1 call CROSS with the same two series in opposite order, so they mark
            // crossings of var1 and its 9-period EMA in opposite directions.
            var a = CROSS(var1, EMA(var1, 9));
            a.Name = "a";
            var b1 = CROSS(EMA(var1, 9), var1);
            b1.Name = "b";
            // Comparing BARSSINCE values picks whichever crossing happened most recently. Long
            // also needs TD above 0 and Short needs TD below 0. Bars where TD is 0, the readings
            // disagree, or both counts are equal belong to neither.
            var Long = (BARSSINCE(a) < BARSSINCE(b1)) & (TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = (BARSSINCE(a) > BARSSINCE(b1)) & (TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Each fill is drawn between 0 and the 0/1 signal wherever that signal is above 0,
            // giving a band under every active stretch.
            var oLong = FILLRGN((Long > 0), 0, Long);
            oLong.SetAttrs("Brush#50008000");
            var oShort = FILLRGN((Short > 0), 0, Short);
            oShort.SetAttrs("Brush#50800000");
            // Short only takes the values 0 and 1, so crossing 0.5 marks the bar where it turns
            // on. The returned package holds the two shaded regions and this marker.
            var Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { oLong, oShort, Event }, "");
        }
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
    }
}
