/*
 * Computes the PER1-bar stochastic K and its SIG-bar moving average Signal. It also adds the
 * 34-bar band of mean ± 1.3185 standard deviations of K. The event is CROSSBELOW(K, Signal), so K
 * is tested against its own smoothed copy. The band edges and the red event series are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_XBS  : FormulaBase
    {
        public double PER1;
        public double SIG;
        public HK_Stochastic_K_XBS()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the K formula, which reads C, L and H.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlack");
            // With SIG 3 and K values 60, 50, 40, Signal is 50 on the third bar.
            FormulaData Signal = MA(K, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // ==================== 輸出與回傳 ====================
            FormulaData X = CROSSBELOW(K, Signal);
            X.Name = "Event"; X.SetAttrs("ColorRed");

            FormulaData[] Datas = new FormulaData[] { UZ, LZ ,X };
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
