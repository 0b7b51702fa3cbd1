/*
 * Scores the order of four moving averages of the bar's mean price, from +5 when the fastest to
 * slowest are stacked top to bottom to -5 when that order is fully reversed. This score, Total,
 * replaces a fixed trend filter. Total gates a candle-pattern test: the long flag holds while the
 * most recent pattern is bullish and Total is positive, and the short flag mirrors this. Both
 * flags and their shaded fills are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_4MA_Rank : FormulaBase
    {
        public double N, N1, N2, N3, N4;
        public HK_PS_Pattern_Trading_System_3_w_4MA_Rank()
        { 
            // Registers N to N4 as adjustable parameters with string values; Run reads N1 to N4
            // from the matching fields as the four moving-average lengths.
            AddParam(nameof(N), "14", "2", "100");
            AddParam(nameof(N1), "5", "2", "200");
            AddParam(nameof(N2), "20", "4", "250");
            AddParam(nameof(N3), "60", "8", "300");
            AddParam(nameof(N4), "120", "16", "350");
             
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Averages open, high, low and close of each bar, so all four SMAs smooth this mean
            // price rather than the close alone.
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
            

            // Each test is a strict chain over all four averages, so a bar matches at most one
            // ordering and only that IF adds its score; for example SMA1=12, SMA2=11, SMA3=10,
            // SMA4=9 gives P5=5 and every other term 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Adding the alternatives acts as an OR because no two of these orderings can hold at
            // once, so P4 is either 4 or 0.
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

            
            // The fully reversed order SMA4>SMA3>SMA2>SMA1 takes the lowest score, -5.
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

            
            // The terms cover 22 of the 24 strict orderings, so Total is a single score from -5 to
            // 5. The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 give 0, and so does any
            // bar where two averages are equal.
            var Total = 
                P5 + P4 + P3 + P2 + P1 +
                M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            var A1 = FML(DP, "Aroon(N)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(N)[Down]");
            A2.Name = "A2";
             
            ( A1 == 100 & A2 == 0).Name = "a";
            var b = A1 == 0 & A2 == 100;
            b.Name = "b";
            //一阳之交: 阳线为吉，多头市场，K的顶不高于前K的顶; 低点不破前K的低点;(C>O) and (O> REF(C,1)) and (C> = (H+L)/2)
            var a = C > O & O > REF(C, 1) & C >= (H + L) / 2; 
            a.Name = "a";
            
            
            // 一阴之交: 阴线为凶，空头市场，K的底低于前K的底(C<O) and (O<REF(C,1)) and  (C<=(H+L)/2) 
            b = C < O & O < REF(C,1) & C <= (H + L) / 2;
            b.Name = "b";

            // 一阳之交：买Long在一阳之交
            var Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            
            // 一阴之交：空Short在一阴之交
            var Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            
            // Shades between 0 and Long on the bars where Long is above 0, which draws a band over
            // each long stretch.
            var FA = FILLRGN(Long > 0, 0, Long);
            FA.SetAttrs("Brush#50008000");

            var FB = FILLRGN(Short > 0, 0, Short);
            FB.SetAttrs("Brush#50800000");
            
            // Returns the raw Long and Short flags together with their fills, without a crossing
            // event series.
            return new FormulaPackage(new[] { Long, Short, FA, FB }, "");
        }


        public override string LongName => "System";

        public override string Description => "";
    }
}
