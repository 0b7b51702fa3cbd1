/*
 * Plots four exponential averages of the open-close midpoint, all with length N1. The first uses
 * the current series, and the others use the same series shifted one, two and three bars back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_EMA_vs_EMA_Ref : FormulaBase
    {
        /// <summary>
        /// One EMA length shared by all four lines.
        /// </summary>
        public double N1;
              
        public HK_EMA_vs_EMA_Ref()
        {            
            AddParam("N1", "8", "2", "100", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
                        
             // Midpoint of each bar's open and close, the common input for every line.
             FormulaData D = (OPEN + CLOSE) / 2;
             D.Name = "D";
                         
             FormulaData M1 = EMA(D, N1);
             M1.Name = "M1";
             M1.SetAttrs("width2,colorGreen");

             // REF(D, k) feeds the EMA the midpoint from k bars earlier, so M2 to M4 trail M1 by
             // one to three bars of input.
             FormulaData M2 = EMA(REF(D, 1), N1);
             M2.Name = "M2";
             M2.SetAttrs("width2,ColorRed");

             FormulaData M3 = EMA(REF(D, 2), N1);
             M3.Name = "M3";
             M3.SetAttrs("width2,ColorBlue");

             FormulaData M4 = EMA(REF(D, 3), N1);
             M4.Name = "M4";
             M4.SetAttrs("Width2,ColorBlack");
         
             return new FormulaPackage(new FormulaData[] { M1,M2,M3,M4}, "");
         }
         public override string LongName
         {
             get { return "MA plot" ; }
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
