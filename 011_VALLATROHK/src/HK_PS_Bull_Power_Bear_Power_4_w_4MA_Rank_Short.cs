/*
 * Scores how four moving averages of the bar's mean price are ordered, from +5 when SMA1 > SMA2 >
 * SMA3 > SMA4 down to −5 for the reverse. It then adds a channel test on L and H measured against
 * a 13-bar EMA of C, which tracks whether a rising trough or a falling peak of those gaps happened
 * more recently. Short holds when the falling-peak pattern is newer and the rank score is
 * negative. Run builds every series in one pass after storing the data provider. It returns only
 * the Long and Short shading plus Event, which marks the bar where Short switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank_Short : FormulaBase
    {
        // === PARAMETER & PLOT AREA ===
        public double N;
        /// <summary>
        /// N1 to N4 set the lengths of SMA1 to SMA4 in Run, so the rank score depends on how these
        /// periods compare.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank_Short() : base()
        {
            this.AddParam("N", "5", "2", "100", "");
            this.AddParam("N1", "5", "2", "200", "");
            this.AddParam("N2", "20", "4", "250", "");
            this.AddParam("N3", "60", "8", "300", "");
            this.AddParam("N4", "120", "16", "350", "");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider is stored first so that O, H, L, C and the series built from them below
            // come from DP.
            DataProvider = DP;
            // === FORMULA & OUTPUT AREA ===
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

            // Each IF tests one strict ordering of the four averages, highest first. The orderings
            // exclude each other, so at most one score series is non-zero on a bar, and any tie
            // between averages scores 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Cond4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Cond4A.Name = "Con4A";
            var Cond4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Cond4B.Name = "Con4B";
            var Cond4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Cond4C.Name = "Con4C";
            // Only one sub-condition can hold, so the sum acts as an OR and P4 is 4 or 0, never 8.
            var P4 = Cond4A + Cond4B + Cond4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Cond2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Cond2A.Name = "Con2A";
            var Cond2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Cond2B.Name = "Con2B";
            var Cond2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Cond2C.Name = "Con2C";
            var Cond2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Cond2D.Name = "Con2D";
            var P2 = Cond2A + Cond2B + Cond2C + Cond2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Cond1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Cond1A.Name = "Con1A";
            var Cond1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Cond1B.Name = "Con1B";
            var P1 = Cond1A + Cond1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative ordering is the exact reverse of a positive one (M5 mirrors P5, ConM4A
            // mirrors Cond4A, and so on), so reversing the order of the averages negates Total.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total lies in −5..5. Of the 24 strict orderings, 22 are scored; SMA2>SMA4>SMA1>SMA3
            // and SMA3>SMA1>SMA4>SMA2 both give 0. Example: SMA2>SMA1>SMA3>SMA4 matches only
            // Cond4C, so Total is 4.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // --- Channel Event logic ---

            var bear1 = L - EMA(C, 13) > REF(L - EMA(C, 13),1) & REF(L - EMA(C, 13),1) < REF(L - EMA(C, 13),2);
            // bear1 is true when L minus the 13-bar EMA of C rose this bar after falling into the
            // previous bar, so the previous bar is a local trough of that gap.
            bear1.Name = "bear1";

            // bull1 is the mirror: H minus the EMA fell this bar after rising into the previous
            // bar, marking the previous bar as a local peak.
            var bull1 = H - EMA(C, 13) < REF(H - EMA(C, 13),1) & REF(H - EMA(C, 13),1) > REF(H - EMA(C, 13),2);
            bull1.Name = "bull1";

            // val1 and val2 are the gaps one bar back, i.e. the trough or peak value that bear1 or
            // bull1 has just confirmed.
            var val1 = REF(L - EMA(C, 13),1);
            val1.Name = "Val1";
            var val2 = REF(H - EMA(C, 13),1);
            val2.Name = "Val2";
            // A needs the latest confirmed trough to be higher than the one before it, and the
            // last trough to be newer than the last peak. Example: troughs −3 then −1, with bear1
            // two bars ago and bull1 five bars ago.
            var A = VALUEWHEN(val1, bear1,1) > VALUEWHEN(val1, bear1,2) & BARSSINCE(bear1) < BARSSINCE(bull1);
            A.Name = "A";
            // B is the mirror case: the latest peak is lower than the previous one, and the last
            // peak is newer than the last trough.
            var B = VALUEWHEN(val2, bull1,1) < VALUEWHEN(val2, bull1,2) & BARSSINCE(bear1) > BARSSINCE(bull1);
            B.Name = "B";

            // Long and Short take whichever of A or B held more recently and require Total to
            // agree in sign; a Total of 0 clears both.
            var Long = BARSSINCE(A) < BARSSINCE(B) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A) > BARSSINCE(B) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // The fills apply where each state is above 0 and are bounded by 0 and the state
            // value.
            var FillLong = FILLRGN(Long > 0, 0, Long);
            FillLong.SetAttrs("Brush#50008000");
            var FillShort = FILLRGN(Short > 0, 0, Short);
            FillShort.SetAttrs("Brush#50800000");

            // Event = Cross(Short, 0.5)
            var Event = CROSS(Short,0.5);
            // Short is 0 or 1, so the cross over 0.5 fires only on the first bar of each Short
            // stretch. Only the two fills and Event go into the returned package.
            Event.Name = "Event";

            // --------- OUTPUT ---------

            return new FormulaPackage(
                new FormulaData[]
                {
                    FillLong, FillShort,
                    Event
                },
                ""
            );
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
