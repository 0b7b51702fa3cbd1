/*
 * Builds a breakout vote from close, high and low series and flags when that vote drops through
 * the midpoint level 50. For each lookback from 5 to 50 in steps of 5 there are two conditions.
 * The up condition is close above the LLV of lows plus 2 × ATR(10). The down condition is close
 * below the HHV of highs minus the same amount. A 0/1 flag records which of the two fired more
 * recently, the ten flags become Total, and only the Event series built from Total is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_5_XB50 :FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_5_XB50()
        {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any price series is referenced in the expressions below.
            DataProvider = DP;

            // Up condition for the 5-bar window; every later window keeps this band of 2 × ATR(10)
            // and changes only the LLV/HHV lookback.
            var A5 = C > LLV(L, 5) + 2 * ATR(10);
            A5.Name = "A5";


            // Down condition for the same window, mirroring A5 with HHV of highs minus the band.
            var B5 = C < HHV(H, 5) - 2 * ATR(10);
            B5.Name = "B5";
            
            // 1 when A5 fired fewer bars ago than B5, otherwise 0. For example, BARSSINCE(A5)=2
            // and BARSSINCE(B5)=7 give 1, and a tie gives 0. Each later block repeats this with
            // its own window.
            var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            var A10 = C > LLV(L, 10) + 2 * ATR(10);
            A10.Name = "A10";
           

            var B10 = C < HHV(H, 10) - 2 * ATR(10);
            B10.Name = "B10";
            var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            var A15 = C > LLV(L, 15) + 2 * ATR(10);
            A15.Name = "A15";
          

            var B15 = C < HHV(H, 15) - 2 * ATR(10);
            B15.Name = "B15";
            var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            var A20 = C > LLV(L, 20) + 2 * ATR(10);
            A20.Name = "A20";
        

            var B20 = C < HHV(H, 20) - 2 * ATR(10);
            B20.Name = "B20";
            var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            var A25 = C > LLV(L, 25) + 2 * ATR(10);
            A25.Name = "A25";
          

            var B25 = C < HHV(H, 25) - 2 * ATR(10);
            B25.Name = "B25";
            var AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");

            var A30 = C > LLV(L, 30) + 2 * ATR(10);
            A30.Name = "A30";
         

            var B30 = C < HHV(H, 30) - 2 * ATR(10);
            B30.Name = "B30";
            var AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");

            var A35 = C > LLV(L, 35) + 2 * ATR(10);
            A35.Name = "A35";
          

            var B35 = C < HHV(H, 35) - 2 * ATR(10);
            B35.Name = "B35";
            var AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");

            var A40 = C > LLV(L, 40) + 2 * ATR(10);
            A40.Name = "A40";
          

            var B40 = C < HHV(H, 40) - 2 * ATR(10);
            B40.Name = "B40";
            var AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");

            var A45 = C > LLV(L, 45) + 2 * ATR(10);
            A45.Name = "A45";
          

            var B45 = C < HHV(H, 45) - 2 * ATR(10);
            B45.Name = "B45";
            var AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");

            var A50 = C > LLV(L, 50) + 2 * ATR(10);
            A50.Name = "A50";
           

            var B50 = C < HHV(H, 50) - 2 * ATR(10);
            B50.Name = "B50";
            var AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");


            // Ten 0/1 flags times 10 gives a value from 0 to 100 in steps of 10; for example, six
            // windows favouring the up condition give 60.
            var Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");

            // Three-bar MA of Total, named and styled for the chart.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // Fires when Total crosses below the fixed level 50, for example a move from 60 down
            // to 40.
            var Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            


            // The package carries only Event; none of the named intermediate series are included.
            return new FormulaPackage(new[] { Event }, "");

        }

        public override string LongName => "Event";
        public override string Description => "";
    }

}
