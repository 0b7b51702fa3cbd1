/*
 * Plots four exponential moving averages of the closing price as a ribbon, each with its own
 * period and colour. The constructor registers one parameter for each period. Run reads the
 * matching public fields P1 to P4, builds each line with EMA over CLOSE, then names, styles and
 * returns all four together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA4 : FormulaBase
    {

        /// <summary>
        /// Periods for the four averages; nothing in this class assigns them, and Run only reads
        /// them.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;
                

        public HK_EMA4()
        {

            

            // Each parameter name matches a field name, here P1 with the strings "5", "1" and
            // "300".
            AddParam("P1", "5", "1", "300", "", FormulaParamType.UNDEFINED);
            AddParam("P2", "10", "1", "300", "", FormulaParamType.UNDEFINED);
            AddParam("P3", "20", "1", "300", "", FormulaParamType.UNDEFINED);
            AddParam("P4", "60", "1", "300", "", FormulaParamType.UNDEFINED);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


             FormulaData MA1 = EMA(CLOSE, P1);
             MA1.Name = "MA1";
             MA1.SetAttrs("Width2,ColorGreen");


             FormulaData MA2 = EMA(CLOSE, P2);
             MA2.Name = "MA2";
             MA2.SetAttrs("Width2,ColorRed");
                        
             FormulaData MA3 = EMA(CLOSE, P3);
             MA3.Name = "MA3";
             MA3.SetAttrs("Width2,ColorBlue");
                        
             FormulaData MA4 = EMA(CLOSE, P4);
             MA4.Name = "MA4";
             MA4.SetAttrs("Width2,ColorBlack");
                        
                        



             // The lines come back in field order, so the one with the shortest default period, 5,
             // is first.
             return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4}, "");

         }
         public override string LongName
         {
             get { return "Exponential Moving Averages"; }
         }

         public override string Description
         {
             get { return "A ribbon of 4 exponential moving averages."; }
         }
    }
}
