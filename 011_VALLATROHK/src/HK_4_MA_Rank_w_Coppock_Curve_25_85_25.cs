/*
 * Scores how four simple moving averages of the average bar price are stacked, and pairs that
 * score with a smoothed momentum oscillator to flag long and short bars. Run builds the averages
 * over the periods N1 to N4, gives each strict ordering it lists a fixed score from +5 to -5, and
 * sums these scores into Total. The oscillator adds the 25-bar and 85-bar fractional changes of
 * the high-low midpoint, weights the sum over 25 bars and compares the result with its own 5-bar
 * average. Long needs a positive Total and the oscillator above that average, Short is the mirror,
 * and both also feed filled bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_Coppock_Curve_25_85_25 : FormulaBase
	{
        /// <summary>
        /// Periods for ma1 to ma4 in Run, in that order. The scores treat ma1 on top as the bullish
        /// end, which reads as fast over slow only while N1 &lt; N2 &lt; N3 &lt; N4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_MA_Rank_w_Coppock_Curve_25_85_25()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.INT);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.INT);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.INT);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Average of the four bar prices: open 10, high 12, low 8 and close 10 give 40 / 4 =
            // 10.
            FormulaData price = (O + H + L + C)/4;  price.Name = "Price";
            FormulaData ma1 = MA(price, N1);        ma1.Name = "SMA1";
            FormulaData ma2 = MA(price, N2);        ma2.Name = "SMA2";
            FormulaData ma3 = MA(price, N3);        ma3.Name = "SMA3";
            FormulaData ma4 = MA(price, N4);        ma4.Name = "SMA4";

            // Top score: all four averages strictly descending from ma1 to ma4. Every test in both
            // halves is strict, so a bar where any two averages are equal passes no condition and
            // scores 0.
            FormulaData p5 = IF(ma1 > ma2 & ma2> ma3 & ma3> ma4, 5, 0);                                                                    p5.Name = "P5"; p5.SetAttrs("Width2,PointDot,ColorGreen");            
            // Each Con line tests one full ordering of the four averages. Orderings exclude each
            // other, so at most one fires on a bar and P4 is either 4 or 0, as with the other
            // grouped scores.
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

            // The negative half mirrors the positive one: reading any scored ordering backwards
            // gives the negated score. A full reversal with ma4 on top is -5, and the reverse of
            // ma1 > ma2 > ma4 > ma3 is ConM4A at -4.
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

            // Total is the score of the one ordering that matches, so it ranges from -5 to +5. The
            // orderings ma2 > ma4 > ma1 > ma3 and ma3 > ma1 > ma4 > ma2 are in no group and give
            // 0, as do ties. For example, ma2 > ma1 > ma3 > ma4 fires only Con4C, so Total = 4.
            FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;                                                            total.Name = "Total"; total.SetAttrs("ColorBlack");

            // Fractional change of the high-low midpoint over 25 bars. A midpoint of 105 against
            // 100 twenty-five bars earlier gives 0.05, and with 84 eighty-five bars earlier B
            // below gives 21 / 84 = 0.25, so A + B = 0.30.
            FormulaData A = ((H + L)/2 - REF((H + L)/2, 25))/REF((H + L)/2, 25);                                                             A.Name = "A";
            FormulaData B = ((H + L)/2 - REF((H + L)/2, 85))/REF((H + L)/2, 85);                                                            B.Name = "B";
            FormulaData Ost = WMA((A + B), 25);                                                                                             Ost.Name = "OST"; Ost.SetAttrs("ColorStick");
            FormulaData OstAvg = MA(Ost, 5);                                                                                                OstAvg.Name = "OSTAvg"; OstAvg.SetAttrs("Width2,ColorBlue");

            // Both conditions must hold on the same bar. Total 4 with OST 0.30 above OSTAvg 0.25
            // sets Long, while a Total of 0 blocks it whatever the oscillator does.
            FormulaData Long = total > 0 & Ost > OstAvg;                                                                                    Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = total < 0 & Ost < OstAvg;                                                                                   Short.Name = "Short"; Short.SetAttrs("ColorRed");

            // Fills between levels 0 and 1 on bars where Long holds. PlotDn does the same for
            // Short.
            FormulaData plotUp = FILLRGN(Long > 0, 0, 1);                                                                                   plotUp.Name = "PlotUp"; plotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData plotDn = FILLRGN(Short > 0, 0, 1);                                                                                  plotDn.Name = "PlotDn"; plotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // Only the two flags and the two fills are returned. The averages, score groups, Total
            // and oscillator are named but are not in the package.
            return new FormulaPackage(new FormulaData[] { Long, Short, plotUp, plotDn }, "");
        }

        public override string LongName => "Rank";

        public override string Description => "";
    }
}
