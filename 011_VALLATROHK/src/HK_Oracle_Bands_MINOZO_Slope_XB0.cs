/*
 * Emits one event series for a single EMA of the close whose period comes from N, marking the bars
 * where CROSS(0, SLOPE) fires for the ROR of that EMA over 2 bars. The arguments are swapped
 * relative to XA0, so this class signals the opposite zero crossing to that one.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_XB0 : FormulaBase
    {
        #region Properties
        public double N;
        #endregion
        #region Constructors
        public HK_Oracle_Bands_MINOZO_Slope_XB0()
        {
            base.AddParam("N", "3", "3", "100");
        }
        #endregion

        #region FormulaBase overrides
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData EMAV = EMA(this.C, N);
            EMAV.Name = "EMAV";
            FormulaData SLOPE = ROR(EMAV, 2);
            SLOPE.Name = "SLOPE";
            // Zero comes first here, the reverse of the XA0 call.
            FormulaData E = CROSS(0,SLOPE);
            E.Name = "Event";
            return new FormulaPackage(new FormulaData[] { E });
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }

}
