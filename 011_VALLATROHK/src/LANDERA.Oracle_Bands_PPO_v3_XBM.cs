/*
 * Uses the same oscillator and signal line as the XAM formula, but passes the signal line first to
 * CROSS, so it tracks the crossing in the other direction.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_XBM : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        
        public HK_Oracle_Bands_PPO_v3_XBM() : base()
        {
            // Parameters share the field names and give the fast, slow and signal periods that Run
            // reads.
            AddParam("N1", "3", "3", "100", "",FormulaParamType.PERIOD);
            AddParam("N2", "5", "3", "100", "",FormulaParamType.PERIOD);
            AddParam("N3", "2", "2", "100", "",FormulaParamType.PERIOD);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The PPO is the gap between the N1 and N2 close EMAs as a percent of the slower one:
            // 101 against 100 gives 1.
            FormulaData PPO=((EMA(CLOSE,N1)-EMA(CLOSE,N2))/EMA(CLOSE,N2))*100 ;PPO.Name="PPO";
            FormulaData M=EMA(PPO,N3) ;M.Name="M";
           
            // M comes first and PPO second, the reverse of the XAM formula's CROSS(PPO,M).
            FormulaData Event=CROSS(M,PPO) ;Event.Name="Event";
            
            return new FormulaPackage(new FormulaData[] { Event }, ""); // you can return multiple formulas here
        }
       
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
