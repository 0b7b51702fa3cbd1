/*
 * Rates each close against the low–high range of the last PER1 bars to give a 0–100 style K line.
 * It smooths K into Signal with a SIG-bar moving average and builds a 34-bar band of mean ± 1.3185
 * standard deviations of K. Run returns the two band edges plus an event series from CROSSABOVE(K,
 * Signal).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_LANDANIX : FormulaBase
    {
        public double PER1;
        public double SIG;
        public HK_Stochastic_K_LANDANIX()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is assigned before the K line below reads C, L and H. For example, close 105,
            // lowest low 100 and highest high 110 give (105 − 100) / (110 − 100) × 100 = 50.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(K, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            // If the 34-bar mean of K is 50 and its standard deviation is 10, UZ is 63.185 and LZ
            // is 36.815.
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // ==================== 輸出與回傳 ====================
            FormulaData X = CROSSABOVE(K, Signal);
            X.Name = "Event"; X.SetAttrs("ColorGreen");

            FormulaData[] Datas = new FormulaData[] { UZ, LZ ,X};
            return new FormulaPackage(Datas, "");
        }

        #region 公式說明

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
