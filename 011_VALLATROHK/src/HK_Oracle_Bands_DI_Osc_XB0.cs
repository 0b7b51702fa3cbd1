/*
 * Builds one output series from price data: the N-bar PDI minus MDI, computed from high, low and
 * close, is tested with CROSS against zero. N is a double field that the constructor registers as
 * a parameter and that Run passes to both PDI and MDI.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Exposes this class under the LANDERA user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_XB0 : FormulaBase {
        public double N;

        public HK_Oracle_Bands_DI_Osc_XB0() 
            : base() {
                AddParam("N", "3", "2", "100", "", FormulaParamType.DOUBLE);
        } // Line 3

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;                

            // Line 5 - THROUGH 6 -   {DI OSCILLATOR};           DIOSC:=(PDI(N)-MDI(N));           
            FormulaData DIOSC = (PDI(HIGH, LOW, CLOSE, N) - MDI(HIGH, LOW, CLOSE, N));
            DIOSC.Name = "DIOsc";

            // Line 6
            FormulaData Event = CROSS(0, DIOSC);
            Event.Name = "Event";

            // Only Event goes into the returned package; DIOSC feeds it but is not returned
            // itself.
            return new FormulaPackage(new FormulaData[] { Event });                            
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
