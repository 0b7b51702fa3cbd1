/*
 * Signals a cross between a single percentage price oscillator and its own EMA signal line, with
 * all three periods set as parameters.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_XAM : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        
        public HK_Oracle_Bands_PPO_v3_XAM() : base()
        {
            // Parameters are registered under the same names as the fields. Run reads N1 as the
            // fast period, N2 as the slow one and N3 as the signal period.
            AddParam("N1", "3", "3", "100", "",FormulaParamType.PERIOD);
            AddParam("N2", "5", "3", "100", "",FormulaParamType.PERIOD);
            AddParam("N3", "2", "2", "100", "",FormulaParamType.PERIOD);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With the default periods, a 3-bar EMA of 101 and a 5-bar EMA of 100 give a PPO of 1.
            FormulaData PPO=((EMA(CLOSE,N1)-EMA(CLOSE,N2))/EMA(CLOSE,N2))*100 ;PPO.Name="PPO";
            FormulaData M=EMA(PPO,N3) ;M.Name="M";
            
            // PPO comes first and M second here; the XBM formula passes them the other way round.
            FormulaData Event=CROSS(PPO,M) ;Event.Name="Event";
            
            return new FormulaPackage(new FormulaData[] { Event }, ""); // you can return multiple formulas here
        }
       
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
