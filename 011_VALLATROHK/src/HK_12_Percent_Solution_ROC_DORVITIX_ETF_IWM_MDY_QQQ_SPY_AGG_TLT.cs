/*
 * Computes RORPCT over N bars for the "C" series of six configurable symbols and returns those six
 * series as lines. It follows the same steps as
 * HK_12_Percent_Solution_DORVITIX_ETF_IWM_MDY_QQQ_SPY up to the A series but stops before any
 * comparison: symbols and N feed FML, FML feeds RORPCT, and A1 to A6 are the whole output. The SCA
 * series get colour attributes but are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_12_Percent_Solution_ROC_DORVITIX_ETF_IWM_MDY_QQQ_SPY_AGG_TLT : FormulaBase
    {
        /// <summary>
        /// Shared lookback for all six RORPCT calls, with default 60 and bounds 0 and 500 as
        /// registered in the constructor.
        /// </summary>
        public double N = 0;
        /// <summary>
        /// Each symbol string defaults to its own name and feeds one FML call. The field order here
        /// differs from the order used in Run, which goes IWM, MDY, QQQ, SPY, AGG, TLT.
        /// </summary>
        public string AGG = "";
        public string IWM = "";
        public string MDY = "";
        public string QQQ = "";
        public string SPY = "";
        public string TLT = "";

        public HK_12_Percent_Solution_ROC_DORVITIX_ETF_IWM_MDY_QQQ_SPY_AGG_TLT()
        {
            base.AddParam("AGG", "AGG", "", "", "", FormulaParamType.Symbol);
            base.AddParam("IWM", "IWM", "", "", "", FormulaParamType.Symbol);
            base.AddParam("MDY", "MDY", "", "", "", FormulaParamType.Symbol);
            base.AddParam("N", "60", "0", "500", "", FormulaParamType.IntParam);
            base.AddParam("QQQ", "QQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("SPY", "SPY", "", "", "", FormulaParamType.Symbol);
            base.AddParam("TLT", "TLT", "", "", "", FormulaParamType.Symbol);
        }

        public override string LongName
        {
            get
            {
                return "OSC_ROC";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData SCA1 = FML(IWM, "C");
            SCA1.Name = "SCA1";
            SCA1.SetAttrs("Width2,ColorRed");
            FormulaData SCA2 = FML(MDY, "C");
            SCA2.Name = "SCA2";
            SCA2.SetAttrs("Width2,ColorBlue");
            FormulaData SCA3 = FML(QQQ, "C");
            SCA3.Name = "SCA3";
            SCA3.SetAttrs("Width2,ColorGreen");
            FormulaData SCA4 = FML(SPY, "C");
            SCA4.Name = "SCA4";
            SCA4.SetAttrs("Width2,ColorYellow");
            FormulaData SCA5 = FML(AGG, "C");
            SCA5.Name = "SCA5";
            SCA5.SetAttrs("Width2,ColorPink");
            FormulaData SCA6 = FML(TLT, "C");
            SCA6.Name = "SCA6";
            SCA6.SetAttrs("Width2,ColorBlack");
            // All six series use the same N, so the values on each bar are computed over equal
            // lookbacks.
            FormulaData A1 = RORPCT(SCA1, N);
            A1.Name = "A1";
            A1.SetAttrs("Width2,ColorRed");
            FormulaData A2 = RORPCT(SCA2, N);
            A2.Name = "A2";
            A2.SetAttrs("Width2,ColorBlue");
            FormulaData A3 = RORPCT(SCA3, N);
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorGreen");
            FormulaData A4 = RORPCT(SCA4, N);
            A4.Name = "A4";
            A4.SetAttrs("Width2,ColorYellow");
            FormulaData A5 = RORPCT(SCA5, N);
            A5.Name = "A5";
            A5.SetAttrs("Width2,ColorViolet");
            FormulaData A6 = RORPCT(SCA6, N);
            A6.Name = "A6";
            A6.SetAttrs("Width2,ColorBlack");
            // Only A1 to A6 are returned, in symbol order IWM, MDY, QQQ, SPY, AGG, TLT.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6 }, "");
        }
    }
}
