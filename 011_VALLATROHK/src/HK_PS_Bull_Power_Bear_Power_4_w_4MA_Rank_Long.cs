/*
 * Computes the same moving-average rank and Bull Power/Bear Power swing logic as the rank system
 * above, then reduces it to an event at the start of each long stretch. Run goes from the four
 * averages of the bar's mean price to Total, from the power swings to the A and B signals, and
 * from both to Long and Short. Only the two shaded regions and the Event series are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank_Long : FormulaBase
    {

        /// <summary>
        /// N1 to N4 set the four averaging lengths. The score treats SMA1 as the fastest, so with
        /// the defaults 5, 20, 60 and 120 a positive Total means shorter averages sit above longer
        /// ones.
        /// </summary>
        public double N, N1, N2, N3, N4;

        public HK_PS_Bull_Power_Bear_Power_4_w_4MA_Rank_Long()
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

           // Averaging all four quotes gives each bar one price for the moving averages.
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
           // Each IF matches one strict ordering of the four averages and returns its score or 0.
           // Since strict orderings exclude each other, at most one is nonzero per bar.
           var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
           P5.Name = "P5";
           P5.SetAttrs("Width2,PointDot,ColorGreen");
           var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
           Con4A.Name = "Con4A";
           var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
           Con4B.Name = "Con4B";
           var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
           Con4C.Name = "Con4C";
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
           // The negative scores mirror the positive ones, with the slowest average on top scoring
           // -5.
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
           // Total lies between -5 and 5. For example, SMA2 > SMA1 > SMA4 > SMA3 matches only P3,
           // giving 3. Ties leave Total at 0.
           var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
           Total.Name = "Total";
           Total.SetAttrs("ColorBlack");
           // bear1 fires one bar after a trough in the low minus the 13-bar EMA of close, because
           // it needs the following bar to have risen.
           var bear1 = L - EMA(C, 13) > REF(L - EMA(C, 13), 1) & REF(L - EMA(C, 13), 1) < REF(L - EMA(C, 13), 2);
           bear1.Name = "bear1";
           // bull1 fires one bar after a peak in the high minus that EMA.
           var bull1 = H - EMA(C, 13) < REF(H - EMA(C, 13), 1) & REF(H - EMA(C, 13), 1) > REF(H - EMA(C, 13), 2);
           bull1.Name = "bull1";
           // The one-bar lag lines Val1 and Val2 up with the confirmed trough and peak values.
           var Val1 = REF(L - EMA(C, 13), 1);
           Val1.Name = "Val1";
           var Val2 = REF(H - EMA(C, 13), 1);
           Val2.Name = "Val2";
           // A needs rising troughs and a trough newer than the last peak. B needs falling peaks
           // and a peak newer than the last trough.
           var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1);
           A.Name = "A";
           var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1);
           B.Name = "B";
           // Long needs A to be newer than B and a positive Total. Short needs the opposite on
           // both counts.
           var Long = BARSSINCE(A) < BARSSINCE(B) & Total > 0;
           Long.Name = "Long";
           Long.SetAttrs("ColorGreen");
           var Short = BARSSINCE(A) > BARSSINCE(B) & Total < 0;
           Short.Name = "Short";
           Short.SetAttrs("ColorRed");
           // Each fill runs from zero up to its state series, only on bars where that state is on.
           var RGN1 = FILLRGN(Long > 0, 0, Long);
           RGN1.SetAttrs("Brush#50008000");
           var RGN2 = FILLRGN(Short > 0, 0, Short);
           RGN2.SetAttrs("Brush#50800000");
           // Long is 1 on long bars and 0 otherwise, so an upward cross of 0.5 marks only the
           // first bar of each long stretch. For example, Long running 0, 0, 1, 1 fires Event on
           // the third bar.
           var Event = CROSS(Long, 0.5);
           Event.Name = "Event";

            // Long and Short are not output here; the fills and Event are the only visible series.
            return new FormulaPackage(new[] { RGN1, RGN2, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
