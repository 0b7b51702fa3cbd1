/*
 * Scores how the four moving averages of the bar's average price are ordered, and combines that
 * score with swing patterns in Bull Power and Bear Power to mark long and short stretches. Run
 * builds every series in one pass. The rank conditions sum into Total, and the power swings yield
 * the A and B signals. Long and Short each need the latest swing signal and the sign of Total to
 * agree, and they are returned with shaded fills under them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank : FormulaBase
    {

        /// <summary>
        /// N1 to N4 set the lengths of the four moving averages in Run, which default to 5, 20, 60
        /// and 120.
        /// </summary>
        public double N, N1, N2, N3, N4;

        public HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Int);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Price here is the mean of open, high, low and close, so each average smooths all
            // four quotes of a bar.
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
            // Each condition tests one strict ordering of the four averages, so at most one can
            // hold on a bar. Fastest on top down to slowest scores 5, the reverse order scores -5,
            // and mixed orders score in between.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three conditions exclude one another, so their sum is 4 when any listed ordering
            // holds and 0 otherwise.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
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
            // Total ranges from -5 to 5. For example, SMA1 to SMA4 at 105, 103, 101 and 100 match
            // only P5, so Total is 5. Equal averages, or an ordering not listed above, leave Total
            // at 0.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // Bear Power is the low minus the 13-bar EMA of close. bear1 is true when the previous
            // bar's value is below both its neighbours, which is a trough confirmed one bar late.
            var bear1 = L - EMA(C, 13) > REF(L - EMA(C, 13), 1) & REF(L - EMA(C, 13), 1) < REF(L - EMA(C, 13), 2);
            bear1.Name = "bear1";
            // This mirrors bear1 on Bull Power, the high minus the same EMA, and marks a peak on
            // the previous bar.
            var bull1 = H - EMA(C, 13) < REF(H - EMA(C, 13), 1) & REF(H - EMA(C, 13), 1) > REF(H - EMA(C, 13), 2);
            bull1.Name = "bull1";
            // Val1 and Val2 look back one bar, so on a bar where bear1 or bull1 fires they hold
            // the trough or peak value itself.
            var Val1 = REF(L - EMA(C, 13), 1);
            Val1.Name = "Val1";
            var Val2 = REF(H - EMA(C, 13), 1);
            Val2.Name = "Val2";
            // A fires on a higher trough in Bear Power while the latest trough is newer than the
            // latest peak. B fires on a lower peak in Bull Power while the latest peak is the
            // newer one.
            var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1);
            A.Name = "A";
            var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1);
            B.Name = "B";
            // Long holds while the last A is newer than the last B and Total is positive. Short is
            // the mirror case with a negative Total. Both are false when Total is 0.
            var Long = BARSSINCE(A) < BARSSINCE(B) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A) > BARSSINCE(B) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // The fill runs between zero and Long only where Long is above zero, so it covers
            // exactly the long stretches.
            var RGN1 = FILLRGN(Long > 0, 0, Long);
            RGN1.SetAttrs("Brush#50008000");
            var RGN2 = FILLRGN(Short > 0, 0, Short);
            RGN2.SetAttrs("Brush#50800000");

            // Only the two states and their fills are output; the rank and power series stay
            // internal.
            return new FormulaPackage(new[] { Long, Short, RGN1, RGN2 }, "");
        }

        public override string LongName => "System";

        public override string Description => "";
    }
}
