/*
 * Emits one Event series from a single RWI_H and RWI_L pair whose arguments are the user
 * parameters N1 and N2, passing RWI_H to CROSS first.
 */
namespace VALLATRO.HK
{
    using JalveVel;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_XAOsc : FormulaBase
    {
        /// <summary>
        /// Fields read by Run; the constructor registers parameters under the same names.
        /// </summary>
        public double N1;
        public double N2;
              
        public HK_Oracle_Bands_RWI_XAOsc()
        {                      
            // N1 and N2 are registered with the strings shown, and Run passes them to both RWI
            // calls in the same order.
            base.AddParam("N1", "2", "2", "100", "", FormulaParamType.NORMAL);            
            base.AddParam("N2", "3", "3", "100", "", FormulaParamType.NORMAL);            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData RWIH = RWI_H(N1, N2);
            RWIH.Name = "RWIH";
            RWIH.SetAttrs("colorblue");          

            FormulaData RWIL = RWI_L(N1, N2);
            RWIL.Name = "RWIL";
            RWIL.SetAttrs("colorred");                    
          
            // Argument order sets the direction: RWI_H comes first here, while the XBOsc class
            // passes the same two series the other way round.
            FormulaData Event = CROSS(RWIH, RWIL); 
            Event.Name = "Event";
            
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
