/*
 * Emits one event series that marks bars where the close's percent distance from its 200-bar
 * simple average crosses above an N1-bar average of that same distance. Only Event is returned, so
 * B and BA serve just for the test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_Close_vs_200_SMA_Long : FormulaBase
    {
        public double N1;
        
        public HK_Close_vs_200_SMA_Long()
        {
            // N1 sets the length of the average of B; it defaults to 10 bars and is bounded from 0
            // to 200.
            AddParam("N1", "10", "0", "200", "",FormulaParamType.Integer);
         }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = SMA(CLOSE,200);A.Name="A";
            
            FormulaData B=((CLOSE-A)/A)*100;B.Name="B"; B.SetAttrs("Width2,ColorGreen");
              
             FormulaData BA = SMA(B,N1); BA.Name="BA"; BA.SetAttrs("Width2,ColorRed");
             FormulaData Event = CROSSABOVE(B,BA); Event.Name = "Event";
             return new FormulaPackage(new FormulaData[] {Event},"");
        }
    
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

    }
}
