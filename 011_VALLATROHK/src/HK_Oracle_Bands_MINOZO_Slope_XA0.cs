/*
 * Emits one event series for a single EMA of the close whose period comes from N, marking the bars
 * where CROSS(SLOPE, 0) fires for the ROR of that EMA over 2 bars. The constructor registers N,
 * and Run reads it as the EMA period before returning the one crossing series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_XA0 : FormulaBase
    {
        #region Properties
        public double N;
        #endregion
        #region Constructors
        public HK_Oracle_Bands_MINOZO_Slope_XA0()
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
            // XB0 passes these two arguments in the opposite order.
            FormulaData E = CROSS(SLOPE,0);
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
