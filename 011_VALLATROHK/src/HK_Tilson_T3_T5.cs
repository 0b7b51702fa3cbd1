/*
 * Builds two lines from each bar's four-price mean A1, passing it through six stacked EMAs of
 * period 3 and, separately, six of period 5. Stages three to six of each chain are weighted by c1
 * to c4 into T3 and T5. T3 is paired with T3R, two fills shade where T3 lies above or below it,
 * and five series are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_T3_T5 : FormulaBase
    {

        public HK_Tilson_T3_T5() : base() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var O = this.O;
            var H = this.H;
            var L = this.L;
            var C = this.C;

            // For example, open 10, high 14, low 8 and close 12 give 44 / 4 = 11.
            var A1    = (O + H + L + C) / ((FormulaData)4);       
            A1.Name   = "A1";

            var e1    = FormulaBase.EMA(A1, 3);
            e1.Name   = "e1";

            var e2    =  FormulaBase.EMA(e1, 3);
            e2.Name   = "e2";
            var e3    =  FormulaBase.EMA(e2, 3);
            e3.Name   = "e3";

            var e4    =  FormulaBase.EMA(e3, 3);
            e4.Name   = "e4";
            var e5    =  FormulaBase.EMA(e4, 3);    
            e5.Name   = "e5";

            var e6    =  FormulaBase.EMA(e5, 3);
            e6.Name   = "e6";
            var e1a    =  FormulaBase.EMA(A1, 5);      
            e1a.Name   = "e1a";

            var e2a   =  FormulaBase.EMA(e1a, 5);
            e2a.Name = "e2a";
            
            var e3a   =  FormulaBase.EMA(e2a, 5);
            e3a.Name = "e3a";
            
            var e4a   =  FormulaBase.EMA(e3a, 5);
            e4a.Name = "e4a";
            
            var e5a   =  FormulaBase.EMA(e4a, 5);
            e5a.Name = "e5a";
            
            var e6a   =  FormulaBase.EMA(e5a, 5);    
            e6a.Name = "e6a";

            // These weights add up to 1, so a constant A1 passes through both T lines unchanged.
            var c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            var c2 = (FormulaData)(1.8538590959999999);
            c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            var c4 = (FormulaData)(4.2358010319999995);    
            c4.Name = "c4";

            // T5 takes the period-5 chain and T3 the period-3 chain. Both use the same
            // weight-to-stage mapping.
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorDarkGreen");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorLime");
            var T3R  = FormulaBase.REF(T3, 1); 
            T3R.Name = "T3R";
            T3R.SetAttrs("Width2,ColorBlack");

            // Because > and < are strict, bars with T3 equal to T3R stay unshaded.
            var up =  FILLRGN(T3 > T3R,  T3 , T3R);
            up.SetAttrs("Brush#6000FF00");  

            var dn =  FILLRGN( T3 < T3R, T3, T3R ) ;
            dn.SetAttrs("Brush#80008000");  

             
            
            // The series come back in the order T5, T3, T3R, then the two fills.
            return new FormulaPackage(new FormulaData[] { T5, T3, T3R, up, dn }, "");
        }

        public override string LongName => "T3_T5";

        public override string Description => "";
    }
}
