/*
 * Builds one stochastic RSI over N bars, using N for both the RSI and its scaling window, and
 * returns an Event series marking where it falls through 0.5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_XB5 : FormulaBase
    {
        /// <summary>
        /// N is used both as the RSI period and as the LLV/HHV window length.
        /// </summary>
        public double N;
        
    public HK_Oracle_Bands_StochRSI_XB5()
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

            // Lies in 0..1 whenever the N-bar RSI range is non-zero.
            FormulaData STOCHRSI = ((WRSI - LLV(WRSI, N)) / (HHV(WRSI, N) - LLV(WRSI, N)));
            STOCHRSI.Name = "STOCHRSI";

            // Putting 0.5 first swaps the roles, so the event marks the bar where STOCHRSI drops
            // from above 0.5 to below it.
            FormulaData eventLine = CROSS(0.5, STOCHRSI);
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
