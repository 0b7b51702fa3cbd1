/*
 * Produces a single event series that marks bars where a weighted oscillator of four EMA gaps
 * enters a below-zero, falling state. Run picks a price by TYPE1, takes gaps between EMAs of
 * periods N1 to N4, and smooths their weighted mix into OST. It then classifies each bar by OST's
 * sign and its change from the previous bar. Only Event is returned; the other series built here
 * are not in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Osc_BearFall : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            DataProvider = DP;
           
            // TYPE1 selects 1 open, 2 high, 3 low, 4 close, 5 open-close midpoint, 6 high-low
            // midpoint and 7 high-low-close average. Any other value, including 8, falls through
            // to the four-price average.
            var price = IF(TYPE1==1,OPEN,IF(TYPE1==2,HIGH,IF(TYPE1==3,LOW,IF(TYPE1==4,CLOSE,IF(TYPE1==5,(OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2,IF(TYPE1==7,(HIGH+LOW+CLOSE)/3,(OPEN+HIGH+LOW+CLOSE)/4)))))));
            price.Name = "Price";

            var OS1 = EMA(price, N1) - EMA(price, N2);
            OS1.Name = "OS1";
           
            var OS2 = EMA(price, N2) - EMA(price, N3);
            OS2.Name = "OS2";
           
            var OS3 = EMA(price, N3) - EMA(price, N4);
            OS3.Name = "OS3";

            // The gaps between the longer EMAs weigh more. For example, OS1=6, OS2=3 and OS3=1
            // give (6+6+3)/6 = 2.5 before two passes of a 2-period EMA.
            var OST = EMA(EMA((OS1 + OS2 * 2 + OS3 * 3) / 6,2),2);
            OST.Name = "OST";
            
            var OSTUp = OST >= 0;
            OSTUp.Name = "Con1";
            var OSTDn = OST < 0;
            OSTDn.Name = "Con2";
            // When OST equals its previous value neither trend flag is set, so all four state
            // series below are 0 on that bar.
            var OSTUpTrend = OST > REF(OST, 1);
            OSTUpTrend.Name = "Con3";
            var OSTDnTrend = OST < REF(OST, 1);
            OSTDnTrend.Name = "Con4";

            var BullRise = IF(OSTUp & OSTUpTrend,  1,0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            var BullFall = IF(OSTUp & OSTDnTrend, 1,0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            // 1 on bars where OST is below zero and lower than on the previous bar.
            var BearFall = IF(OSTDn & OSTDnTrend,1,0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            var BearRise = IF(OSTDn & OSTUpTrend,  1,0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");
            var OSTAvg = EMA(OST, ON);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            var UpperZone = MA(OST, 34)+1.3185*STD(OST, 34);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorViolet");
            var LowerZone = MA(OST,34)-1.3185*STD(OST, 34);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorViolet");

            // BearFall only takes 0 or 1, so crossing above 0.5 picks the bar where it switches
            // from 0 to 1.
            var Event = CROSSABOVE(BearFall,0.5);
            Event.Name = "Event";

            return new FormulaPackage(new [] { Event},"");

        }


        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public double N1;
        public double N2; 
        public double N3;
        public double N4;
        public double ON;
        public double TYPE1;
        public HK_4_EMA_Osc_BearFall()
        {
            
            // Defaults are 18, 50, 100 and 200 for the EMA periods, 5 for ON, and 5 for the price
            // choice (the open-close midpoint).
            AddParam("N1", "18", "2", "250", "", FormulaParamType.Integer);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Integer);
            AddParam("N3", "100", "6", "400", "", FormulaParamType.Integer);
            AddParam("N4", "200", "8", "600", "", FormulaParamType.Integer);
            AddParam("ON", "5", "2", "100", "", FormulaParamType.Integer);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Integer);
        
        }
    }
}
