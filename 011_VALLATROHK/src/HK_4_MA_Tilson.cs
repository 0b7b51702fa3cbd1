/*
 * Builds chart lines from each bar's open and close midpoint A1 by passing it through four chains
 * of six stacked EMAs, with periods 3, 5, 8 and 13. The last four stages of each chain are blended
 * with the same four weights into lines T3, T5, T8 and T13. Run stores the provider and then
 * derives every series in one pass. T3 is also paired with T3R, and two fills shade the bars where
 * T3 lies above or below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Tilson : FormulaBase
    {

        public HK_4_MA_Tilson() : base() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            
            var O = this.O;
            
            var C = this.C;

            // A1 is the per-bar mean of open and close, so open 10 and close 12 give 11.
            var A1 =  (O + C) / ((FormulaData)2);       
            A1.Name   = "A1";

            // Each EMA takes the previous EMA of the same period as input, so e6 is six EMAs deep.
            // e1 and e2 only feed the chain and are never blended directly.
            var e1 =  FormulaBase.EMA(A1, 3);
            e1.Name   = "e1";

            var e2 =  FormulaBase.EMA(e1, 3);
            e2.Name   = "e2";
            var e3 =  FormulaBase.EMA(e2, 3);
            e3.Name   = "e3";

            var e4 =  FormulaBase.EMA(e3, 3);
            e4.Name   = "e4";
            var e5 =  FormulaBase.EMA(e4, 3);    
            e5.Name   = "e5";

            var e6 =  FormulaBase.EMA(e5, 3);
            e6.Name   = "e6";
            var e1a =  FormulaBase.EMA(A1, 5);      
            e1a.Name   = "e1a";

            var e2a =  FormulaBase.EMA(e1a, 5);
            e2a.Name = "e2a";
            
            var e3a =  FormulaBase.EMA(e2a, 5);
            e3a.Name = "e3a";
            
            var e4a =  FormulaBase.EMA(e3a, 5);
            e4a.Name = "e4a";
            
            var e5a =  FormulaBase.EMA(e4a, 5);
            e5a.Name = "e5a";
            
            var e6a =  FormulaBase.EMA(e5a, 5);    
            e6a.Name = "e6a";

            var e1b =  FormulaBase.EMA(A1, 8);      
            e1b.Name   = "e1b";

            var e2b =  FormulaBase.EMA(e1b, 8);
            e2b.Name = "e2b";
            
            var e3b =  FormulaBase.EMA(e2b, 8);
            e3b.Name = "e3b";
            
            var e4b =  FormulaBase.EMA(e3b, 8);
            e4b.Name = "e4b";
            
            var e5b =  FormulaBase.EMA(e4b, 8);
            e5b.Name = "e5b";
            
            var e6b =  FormulaBase.EMA(e5b, 8);    
            e6b.Name = "e6b";

            var e1c =  FormulaBase.EMA(A1, 13);      
            e1c.Name   = "e1c";

            var e2c =  FormulaBase.EMA(e1c, 13);
            e2c.Name = "e2c";
            
            var e3c =  FormulaBase.EMA(e2c, 13);
            e3c.Name = "e3c";
            
            var e4c =  FormulaBase.EMA(e3c, 13);
            e4c.Name = "e4c";

            var e5c =  FormulaBase.EMA(e4c, 13);
            e5c.Name = "e5c";
            
            var e6c =  FormulaBase.EMA(e5c, 13);    
            e6c.Name = "e6c";

            // The four weights sum to exactly 1: -0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1. So when A1 is flat, every EMA stage equals A1 and each T line
            // equals A1 too.
            var c1 = (FormulaData)(-0.236029032);       
            c1.Name = "c1";
            var c2 = (FormulaData)(1.8538590959999999);    
            c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096);       
            c3.Name = "c3";
            var c4 = (FormulaData)(4.2358010319999995);    
            c4.Name = "c4";

            // Each T line weights stages six, five, four and three of its chain by c1 to c4 in
            // that order. Only the period differs, so T3 follows A1 most closely and T13 most
            // loosely.
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;    
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBrown");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorBlue");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorLime");
            var T3R =  FormulaBase.REF(T3, 1);  
            T3R.Name = "T3R";
            T3R.SetAttrs("Width2,ColorBlack");

            
            
            // The conditions are strict and exclude each other, so bars where T3 equals T3R get
            // neither fill.
            var up = FILLRGN(T3 > T3R,  T3 , T3R);
            up.SetAttrs("Brush#6000FF00");

            var dn = FILLRGN( T3 < T3R, T3, T3R  );
            dn.SetAttrs("Brush#80008000");

            // The array order is the order of the returned series: T13, T8, T5, T3, T3R, then the
            // fills.
            return new FormulaPackage(new FormulaData[] { T13, T8, T5, T3, T3R, up, dn }, "");
        }

        public override string LongName => "MAs";

        public override string Description => "";
    }
}
