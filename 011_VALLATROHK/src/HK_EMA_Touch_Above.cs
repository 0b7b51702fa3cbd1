/*
 * Flags bars that close above an exponential average of the close after the low dipped below it,
 * and returns only that event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA_Touch_Above : FormulaBase
    {

        public double N;

        public HK_EMA_Touch_Above()
        {
         

                AddParam("N", "10", "0", "1000", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            
                                    
             FormulaData MA1 = EMA(C, N);
                MA1.Name = "MA1";

             // Both conditions must hold on the same bar. Example: EMA 50, low 49.5 and close 50.4
             // flag the bar, but a low of exactly 50 does not.
             FormulaData A = (C > MA1) & (L < MA1);
                A.Name = "Event";
                A.SetAttrs("Width2,ColorGreen");
                                   
             return new FormulaPackage(new FormulaData[] { A }, "");

         }
         public override string LongName
         {
             get { return "Event" ; }
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
