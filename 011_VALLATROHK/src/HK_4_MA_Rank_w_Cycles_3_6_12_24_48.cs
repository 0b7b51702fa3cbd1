/*
 * Flags bars as long or short by combining two measures: a score for how four moving averages of
 * the bar's mean price are ordered, and an oscillator built from five lookback windows (3, 6, 12,
 * 24, 48). Run assigns the data provider first, then reads the open, high, low and close series.
 * It builds the averages from N1 to N4 and maps each bar's ordering to a score from -5 to 5. It
 * then smooths the oscillator, and only the resulting Long and Short series and their two filled
 * regions are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_Cycles_3_6_12_24_48 : FormulaBase
    {
        /// <summary>
        /// Lengths of the four averages, each registered in the constructor as an integer parameter
        /// of the same name.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_Cycles_3_6_12_24_48()
        {
            // The first number of each parameter lies between the next two. With those values (5,
            // 20, 60, 120), SMA1 is the fastest average and SMA4 the slowest.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var O = this.O;
            var H = this.H;
            var L = this.L;
            var C = this.C;

            // Bar mean price. For example, O=10, H=12, L=9 and C=11 give 42/4 = 10.5.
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


            //Positive:
            var Con5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            // Each IF gives its score only where the four averages are strictly in the stated
            // order, and 0 elsewhere. A bar has one strict order at most, so at most one term
            // across P1 to P5 and M1 to M5 is nonzero. Equal averages or an order not listed give
            // 0 everywhere.
            Con5.Name = "P5";
            Con5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three orders exclude one another, so the sum is 4 or 0, never 8 or 12. The same
            // holds for P2, P1 and the negative sums.
            var Con4 = Con4A + Con4B + Con4C;
            Con4.Name = "P4";
            Con4.SetAttrs("Width2,PointDot,ColorGreen");

            var Con3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3.Name = "P3";
            Con3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var Con2 = Con2A + Con2B + Con2C + Con2D;
            Con2.Name = "P2";
            Con2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var Con1 = Con1A + Con1B;
            Con1.Name = "P1";
            Con1.SetAttrs("Width2,PointDot,ColorGreen");

            //Negative:
            var ConM5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            ConM5.Name = "M5";
            ConM5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var ConM4 = ConM4A + ConM4B + ConM4C;
            ConM4.Name = "M4";
            ConM4.SetAttrs("Width2,PointDot,ColorRed");

            var ConM3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            ConM3.Name = "M3";
            ConM3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var ConM2 = ConM2A + ConM2B + ConM2C + ConM2D;
            ConM2.Name = "M2";
            ConM2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var ConM1 = ConM1A + ConM1B;
            ConM1.Name = "M1";
            ConM1.SetAttrs("Width2,PointDot,ColorRed");

            // Total ranges from -5 to 5. For example, SMA1 > SMA2 > SMA3 > SMA4 gives 5, and the
            // exact reverse gives -5.
            var Total = Con5 + Con4 + Con3 + Con2 + Con1 + ConM5 + ConM4 + ConM3 + ConM2 + ConM1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            // Position of the close inside the high-low range of the last 3 bars, smoothed by a
            // 3-bar EMA. For example, a high of 12, a low of 8 and a close of 11 give 3/4 = 0.75.
            // When the range is flat, the divisor becomes 1 and the numerator is 0, so the raw
            // value is 0.
            var Z0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            Z0.Name = "Z0";

            var Z1 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
            Z1.Name = "Z1";

            var Z2 = EMA((C - LLV(L, 12)) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1), 3);
            Z2.Name = "Z2";

            var Z3 = EMA((C - LLV(L, 24)) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1), 3);
            Z3.Name = "Z3";

            var Z4 = EMA((C - LLV(L, 48)) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1), 3);
            Z4.Name = "Z4";


            // Rescales each Z series to its place within its own high-low range over the same
            // window. This keeps A0 to A4 between 0 and 1.
            var A0 = EMA((Z0 - LLV(Z0, 3)) / (HHV(Z0, 3) - LLV(Z0, 3)), 3);
            A0.Name = "A0";

            var A1 = EMA((Z1 - LLV(Z1, 6)) / (HHV(Z1, 6) - LLV(Z1, 6)), 3);
            A1.Name = "A1";

            var A2 = EMA((Z2 - LLV(Z2, 12)) / (HHV(Z2, 12) - LLV(Z2, 12)), 3);
            A2.Name = "A2";

            var A3 = EMA((Z3 - LLV(Z3, 24)) / (HHV(Z3, 24) - LLV(Z3, 24)), 3);
            A3.Name = "A3";

            var A4 = EMA((Z4 - LLV(Z4, 48)) / (HHV(Z4, 48) - LLV(Z4, 48)), 3);
            A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so the weighted mean stays between 0 and 1, and the slower
            // windows count more. Two 2-bar averages smooth it, and ×100 puts OST on a 0 to 100
            // scale.
            var OST = (MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2)) * 100;
            OST.Name = "OST";

            // The 50 line splits bull from bear, and the comparison with the previous bar splits
            // rising from falling. A bar equal to the previous value meets neither Con3 nor Con4,
            // so all four flags stay 0.
            var OstCon1 = OST >= 50;
            OstCon1.Name = "Con1";
            var OstCon2 = OST < 50;
            OstCon2.Name = "Con2";
            var OstCon3 = OST > REF(OST, 1);
            OstCon3.Name = "Con3";
            var OstCon4 = OST < REF(OST, 1);
            OstCon4.Name = "Con4";
            var BullRise = IF(OstCon1 & OstCon3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            var BullFall = IF(OstCon1 & OstCon4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(OstCon2 & OstCon4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            var Bearise = IF(OstCon2 & OstCon3, 1, 0);
            Bearise.Name = "BearRise";
            Bearise.SetAttrs("ColorDarkRed");

            // BullRise and BearRise together cover both sides of 50. So Long comes down to a
            // positive Total while OST rises, and Short to a negative Total while OST falls.
            var Long = Total > 0 & BullRise == 1 | Total > 0 & Bearise == 1;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = Total < 0 & BullFall == 1 | Total < 0 & BearFall == 1;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades a band between 0 and 1 on Long bars and, with its bounds swapped, on Short
            // bars. Each brush string gives the fill color.
            var PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            var PlotDn = FILLRGN(Short > 0, 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // Only these four series are outputs. The scores, OST and the intermediate flags are
            // used only to build them.
            return new FormulaPackage(new[] { Long, Short, PlotUp, PlotDn }, "");
        }

        public override string LongName => "Rank";

        public override string Description => "";
    }
}
