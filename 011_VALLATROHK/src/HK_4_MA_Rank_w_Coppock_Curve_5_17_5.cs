/*
 * Turns the stacking order of four simple moving averages into a score and requires a short-window
 * momentum oscillator to agree before flagging a bar long or short. The averages use periods N1 to
 * N4 over the mean of open, high, low and close. Each strict ordering that Run lists adds a fixed
 * value between +5 and -5 to Total. The oscillator sums the 5-bar and 17-bar fractional changes of
 * the high-low midpoint, takes their 5-bar weighted average, and compares it with a 3-bar average
 * of itself. Agreement on the positive or negative side sets Long or Short, which are also shown
 * as filled bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_Coppock_Curve_5_17_5 : FormulaBase
	{
        /// <summary>
        /// Periods for ma1 to ma4, in that order. A stack with ma1 on top scores as bullish, which
        /// matches a fast-over-slow reading only while N1 &lt; N2 &lt; N3 &lt; N4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_Coppock_Curve_5_17_5()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.INT);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.INT);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.INT);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Mean of the bar's four prices: for 20, 22, 18 and 20 it is 80 / 4 = 20.
            FormulaData price = (O + H + L + C)/4;  price.Name = "Price";
            FormulaData ma1 = MA(price, N1);        ma1.Name = "SMA1";
            FormulaData ma2 = MA(price, N2);        ma2.Name = "SMA2";
            FormulaData ma3 = MA(price, N3);        ma3.Name = "SMA3";
            FormulaData ma4 = MA(price, N4);        ma4.Name = "SMA4";

            // Scores 5 only for a strict ma1 > ma2 > ma3 > ma4 stack. Because every comparison is
            // strict, any two equal averages make every condition false and the bar scores 0.
            FormulaData p5 = IF(ma1 > ma2 & ma2> ma3 & ma3> ma4, 5, 0);                                                                    p5.Name = "P5"; p5.SetAttrs("Width2,PointDot,ColorGreen");            
            // One Con line per ordering. Two orderings can never hold together, so the sum in P4
            // is 4 or 0, and the other grouped scores behave the same way.
            FormulaData con4a = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4, 0);                                                                con4a.Name = "Con4A";
            FormulaData con4b = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4, 0);                                                                con4b.Name = "Con4B";
            FormulaData con4c = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4, 0);                                                                con4c.Name = "Con4C";
            FormulaData p4 = con4a + con4b + con4c;                                                                                         p4.Name = "P4"; p4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData p3 = IF(ma2 > ma1 & ma1 > ma4 & ma4 > ma3, 3, 0);                                                                   p3.Name = "P3"; p3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData con2a = IF(ma1 > ma3 & ma3 > ma4 & ma4 > ma2, 2, 0);                                                                con2a.Name = "Con2A";
            FormulaData con2b = IF(ma1 > ma4 & ma4 > ma2 & ma2 > ma3, 2, 0);                                                                con2b.Name = "Con2B";
            FormulaData con2c = IF(ma2 > ma3 & ma3 > ma1 & ma1 > ma4, 2, 0);                                                                con2c.Name = "Con2C";
            FormulaData con2d = IF(ma3 > ma1 & ma1 > ma2 & ma2 > ma4, 2, 0);                                                                con2d.Name = "Con2D";
            FormulaData p2 = con2a + con2b + con2c + con2d;                                                                                 p2.Name = "P2"; p2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData con1a = IF(ma1 > ma4 & ma4 > ma3 & ma3 > ma2, 1, 0);                                                                con1a.Name = "Con1A";
            FormulaData con1b = IF(ma3 > ma2 & ma2 > ma1 & ma1 > ma4, 1, 0);                                                                con1b.Name = "Con1B";
            FormulaData p1 = con1a + con1b;                                                                                                 p1.Name = "P1"; p1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative case is a positive case read backwards with its sign flipped. The full
            // reversal scores -5, and ma3 > ma4 > ma1 > ma2, the reverse of ma2 > ma1 > ma4 > ma3,
            // scores -3.
            FormulaData m5 = IF(ma4 > ma3 & ma3 > ma2 & ma2 > ma1, -5, 0);                                                                  m5.Name = "M5"; m5.SetAttrs("Width2,PointDot,ColorRed");    
            FormulaData conM4a = IF(ma3 > ma4 & ma4 > ma2 & ma2 > ma1, -4, 0);                                                              conM4a.Name = "ConM4A";
            FormulaData conM4b = IF(ma4 > ma2 & ma2 > ma3 & ma3 > ma1, -4, 0);                                                              conM4b.Name = "ConM4B";
            FormulaData conM4c = IF(ma4 > ma3 & ma3 > ma1 & ma1 > ma2, -4, 0);                                                              conM4c.Name = "ConM4C";
            FormulaData m4 = conM4a + conM4b + conM4c;                                                                                      m4.Name = "M4"; m4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData m3 = IF(ma3 > ma4 & ma4 > ma1 & ma1 > ma2, -3, 0);                                                                  m3.Name = "M3"; m3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData conM2a = IF(ma2 > ma4 & ma4 > ma3 & ma3 > ma1, -2, 0);                                                              conM2a.Name = "ConM2A";
            FormulaData conM2b = IF(ma3 > ma2 & ma2 > ma4 & ma4 > ma1, -2, 0);                                                              conM2b.Name = "ConM2B";
            FormulaData conM2c = IF(ma4 > ma1 & ma1 > ma3 & ma3 > ma2, -2, 0);                                                              conM2c.Name = "ConM2C";
            FormulaData conM2d = IF(ma4 > ma2 & ma2 > ma1 & ma1 > ma3, -2, 0);                                                              conM2d.Name = "ConM2D";
            FormulaData m2 = conM2a + conM2b + conM2c + conM2d;                                                                             m2.Name = "M2"; m2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData conM1a = IF(ma2 > ma3 & ma3 > ma4 & ma4 > ma1, -1, 0);                                                              conM1a.Name = "ConM1A";
            FormulaData conM1b = IF(ma4 > ma1 & ma1 > ma2 & ma2 > ma3, -1, 0);                                                              conM1b.Name = "ConM1B";
            FormulaData m1 = conM1a + conM1b;                                                                                               m1.Name = "M1"; m1.SetAttrs("Width2,PointDot,ColorRed");

            // Total equals the score of the single matching ordering, from -5 to +5. Ties score 0,
            // and so do ma2 > ma4 > ma1 > ma3 and ma3 > ma1 > ma4 > ma2, which no group covers.
            // For example, ma3 > ma1 > ma2 > ma4 fires only Con2D, giving Total = 2.
            FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;                                                            total.Name = "Total"; total.SetAttrs("ColorBlack");

            // Change of the midpoint relative to its value 5 bars back: a midpoint of 102 now
            // against 100 then gives 0.02. If the midpoint was 96 seventeen bars back, B below is
            // 6 / 96 = 0.0625, so A + B = 0.0825.
            FormulaData A = ((H + L)/2 - REF((H + L)/2, 5))/REF((H + L)/2, 5);                                                               A.Name = "A";
            FormulaData B = ((H + L)/2 - REF((H + L)/2, 17))/REF((H + L)/2, 17);                                                            B.Name = "B";
            // A 5-bar weighted average of A + B, compared in the next step with its own 3-bar
            // simple average.
            FormulaData Ost = WMA((A + B), 5);                                                                                              Ost.Name = "OST"; Ost.SetAttrs("ColorStick");
            FormulaData OstAvg = MA(Ost, 3);                                                                                                OstAvg.Name = "OSTAvg"; OstAvg.SetAttrs("Width2,ColorBlue");

            // Needs a positive Total and OST above OSTAvg on the same bar. Total 2 with OST 0.08
            // against OSTAvg 0.06 sets Long, while OST equal to OSTAvg sets neither flag.
            FormulaData Long = total > 0 & Ost > OstAvg;                                                                                    Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = total < 0 & Ost < OstAvg;                                                                                   Short.Name = "Short"; Short.SetAttrs("ColorRed");

            // Shades the band from 0 to 1 wherever Long holds. PlotDn does the same for Short.
            FormulaData plotUp = FILLRGN(Long > 0, 0, 1);                                                                                   plotUp.Name = "PlotUp"; plotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData plotDn = FILLRGN(Short > 0, 0, 1);                                                                                  plotDn.Name = "PlotDn"; plotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // The package holds only the two flags and their fills. Total, the averages and the
            // oscillator are built only to derive them.
            return new FormulaPackage(new FormulaData[] { Long, Short, plotUp, plotDn }, "");
        }

        public override string LongName => "Rank";

        public override string Description => "";
    }
}
