/*
 * Plots four exponential moving averages of each bar's open-close midpoint as plain lines, with no
 * fills between them. Run builds the midpoint series once and passes it to EMA with each of the
 * periods P1 to P4, and the constructor registers those four periods as parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_OC_Plain : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            DataProvider = DP;

            // Midpoint of open and close for each bar. For example, open 10 and close 12 give 11.
            var mp = (O + C)/2;
            mp.Name = "Price";

            var MA1 = EMA(mp, P1);
            MA1.Name ="MA1";
            MA1.SetAttrs("width3,ColorGreen");
            var MA2 = EMA(mp, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width3,ColorRed");
            var MA3 = EMA(mp, P3);
            MA3.Name ="MA3";
            MA3.SetAttrs("width3,ColorBlue");
            var MA4 = EMA(mp, P4);
            MA4.Name ="MA4";
            MA4.SetAttrs("width3,ColorBlack");
           
            // Only the four lines go into the package, in the order MA1 to MA4.
            return new FormulaPackage(new[] { MA1, MA2, MA3,MA4},"");

        }


        public override string LongName { get { return "Plain Moving Averages"; } }
        public override string Description { get { return "A ribbon of 4 moving averages"; } }

        public double P1;
        public double P2; 
        public double P3;
        public double P4;
        public HK_4_EMA_Lines_OC_Plain()
        {
            // The periods default to 5, 10, 20 and 30, each with a range of 0 to 300. The
            // registered names match the fields P1 to P4 that Run reads.
            AddParam("P1", "5", "0", "300", "", FormulaParamType.Integer);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.Integer);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.Integer);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.Integer);
        
        }
    }
}
