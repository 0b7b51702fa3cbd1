/*
 * Turns two close-price EMAs into a percentage price oscillator, smooths it into a signal line and
 * returns only the CROSS of oscillator against signal, as one series named Event. Run stores the
 * provider first, then builds each series from CLOSE.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_XAMA : FormulaBase
    {
        
        public double N1;
        public double N2;

        public HK_Oracle_Bands_PPO_v2_XAMA()
        {
           AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
           AddParam("N2", "5", "5", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // N1 is the fast EMA period and N2 the slow one; e.g. EMA3 at 102 and EMA5 at 100
            // gives 2.
            FormulaData PPO = (EMA(CLOSE, N1) - EMA(CLOSE, N2)) / EMA(CLOSE, N2) * 100;
            PPO.Name = "PPO"; 
            // N1 also serves as the signal smoothing period.
            FormulaData SI = EMA(PPO, N1);
            SI.Name = "MOsc"; 
            FormulaData OB = CROSS(PPO, SI); 
            OB.Name = "Event"; 
            
            return new FormulaPackage(new FormulaData[] { OB }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get
            {
                return ""; 
            }
        }
    }
}
