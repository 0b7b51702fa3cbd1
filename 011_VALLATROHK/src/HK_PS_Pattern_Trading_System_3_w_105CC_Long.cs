/*
 * Builds a long-entry signal from two tests: a trend filter that compares the last five closes
 * with their 105-bar moving average, and a check on which of two candle patterns appeared more
 * recently. The result is drawn as green and red shaded regions, and an Event series marks where
 * the long condition begins. Run assigns DataProvider first, and the price series used after that
 * come from DP.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Pattern_Trading_System_3_w_105CC_Long : FormulaBase
    {
        public HK_PS_Pattern_Trading_System_3_w_105CC_Long()
        { 
             
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // SUM over 5 bars of a true/false test counts the hits, so > 4 means all five of the
            // last five closes were below the 105-bar average (-1) or above it (1); 4 of 5 leaves
            // TD at 0.
            var TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            var A1 = FML(DP, "Aroon(14)[Up]");
            A1.Name = "A1";

            var A2 = FML(DP, "Aroon(14)[Down]");
            A2.Name = "A2";
            
            // ( A1 = N AND A2 = 0 ) { A }
            (A1 == 100 & A2 == 0).Name = "a";
            var b = A1 == 0 & A2 == 100;
            b.Name = "b";
            //一阳之交: 阳线为吉，多头市场，K的顶不高于前K的顶; 低点不破前K的低点;(C>O) and (O> REF(C,1)) and (C> = (H+L)/2)
            var a = C > O & O > REF(C, 1) & C >= (H + L) / 2; 
            a.Name = "a";
            
            
            // 一阴之交: 阴线为凶，空头市场，K的底低于前K的底(C<O) and (O<REF(C,1)) and  (C<=(H+L)/2) 
            b = C < O & O < REF(C,1) & C <= (H + L) / 2;
            b.Name = "b";

            // 一阳之交：买Long在一阳之交;     
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            
            // 一阴之交：空Short在一阴之交
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            
            var FA = FILLRGN(Long > 0, 0, Long);
            FA.SetAttrs("Brush#50008000");

            var FB = FILLRGN(Short > 0, 0, Short);
            FB.SetAttrs("Brush#50800000");
            // Long is a 0/1 series, so a cross of 0.5 marks the bar where it switches on.
            var Event = CROSS(Long, 0.5);
            Event.Name = "Event";            
            return new FormulaPackage(new[] { FA, FB, Event }, "");
        }


        public override string LongName => "Event";

        public override string Description => "";
    }
}
