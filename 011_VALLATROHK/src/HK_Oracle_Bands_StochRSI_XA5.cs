/*
 * Builds one stochastic RSI whose RSI period and scaling window are both N bars, and returns an
 * Event series marking where it rises through 0.5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_XA5 : FormulaBase
    {
        /// <summary>
        /// N serves as both the RSI period and the length of the LLV/HHV window in Run.
        /// </summary>
        public double N;
        
    public HK_Oracle_Bands_StochRSI_XA5()
        {
            //Params
            AddParam("N", "3", "3", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
			
            #region Calculations

            FormulaData WRSI = RSI(CLOSE, N);
            WRSI.Name = "WRSI";

            // Stays in 0..1 while the N-bar RSI range is non-zero.
            FormulaData STOCHRSI = ((WRSI - LLV(WRSI, N)) / (HHV(WRSI, N) - LLV(WRSI, N)));
            STOCHRSI.Name = "STOCHRSI";

            // With STOCHRSI as the first argument, this flags the bar where it moves from below
            // 0.5 to above it.
            FormulaData eventLine = CROSS(STOCHRSI, 0.5);
            eventLine.Name = "Event";

            #endregion

            return new FormulaPackage(new FormulaData[] { eventLine }, "");
        }
        #region Formula details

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
