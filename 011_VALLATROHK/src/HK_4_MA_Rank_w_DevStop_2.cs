/*
 * Scores how four moving averages of the bar's average price are ordered, then turns that score
 * and a volatility band into long and short state series for a chart. Run averages Price over N1
 * to N4 bars and gives each strict ordering of the four averages a fixed score from -5 to 5; the
 * sum of these scores is the Total. Total picks the side of a trailing band built from the two-bar
 * range. Long and Short, plus shaded regions derived from them, are the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

// HK_4_MA_Rank_w_DevStop_2

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_DevStop_2 : FormulaBase
    {
        /// <summary>
        /// Moving-average periods for SMA1 to SMA4, read by Run; they share their names with the
        /// parameters registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Registers N1 to N4 with defaults 5, 20, 60 and 120, each followed by two more numeric
        /// strings.
        /// </summary>
        public HK_4_MA_Rank_w_DevStop_2()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is read, so that O, H, L and C below come from the
            // provider passed in.
            DataProvider = DP;
            // Typical bar price: O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // All comparisons are strict, so any tie between two averages fails every condition
            // and scores 0 on that bar.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three orderings describe different strict orders, so at most one is true on a
            // bar and this sum is either 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Bearish scores mirror the bullish ones; M5 is the exact reverse of P5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // At most one of the 22 conditions holds per bar, so Total is in -5..5. Example:
            // SMA2=104 > SMA1=103 > SMA4=101 > SMA3=99 matches only P3, giving 3. The orders
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match nothing and give 0.
            FormulaData Value1 = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Value1.Name = "Total";
            Value1.SetAttrs("ColorBlack");
            // AVTR is the 20-bar mean of the high-low span over each pair of bars, and SD is that
            // span's 20-bar standard deviation.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            FormulaData Val6 = IF(Value1 > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("pointdot");
            FormulaData Val5 = IF(Value1 > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("pointdot");
            FormulaData Val4 = IF(Value1 > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("pointdot");
            FormulaData Val3 = IF(Value1 > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("pointdot");
            // With Total > 0 this is the highest H minus AVTR over 20 bars, a level below price.
            // Otherwise, including Total = 0, it is the lowest L plus AVTR, a level above price.
            FormulaData Val2 = IF(Value1 > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("pointdot");
            FormulaData Val1 = IF(Value1 > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("pointdot");
            // SUM over 2 bars equals 2 only when L stayed above Val2 on this bar and the previous
            // one. Example: Val2=106 with lows 106.5 and 107 gives Long=1.
            FormulaData Long = IF(Value1 > 0 & SUM((L > Val2), 2) == 2, 1, 0);
            Long.Name = "Long";
            // Needs Total < 0, so a zero Total can produce neither Long nor Short.
            FormulaData Short = IF(Value1 < 0 & SUM((H < Val2), 2) == 2, 1, 0);
            Short.Name = "Short";
            // Each fill shades from 0 up to the given value where its condition holds. Fill3
            // covers bars where neither signal is set.
            FormulaData Fill1 = FILLRGN(Long > 0, 0, Long);
            Fill1.SetAttrs("Brush#50008000");
            FormulaData Fill2 = FILLRGN(Short > 0, 0, Short);
            Fill2.SetAttrs("Brush#50800000");
            FormulaData Fill3 = FILLRGN(Long == 0 & Short == 0, 0, 1);
            Fill3.SetAttrs("Brush#501E90FF");
            // Consumers receive the series in this order: Long, Short, then the three fills.
            return new FormulaPackage(new FormulaData[5] { Long, Short, Fill1, Fill2, Fill3 }, "");
        }

        /// <summary>
        /// Fixed name reported to the host.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "System";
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
