/*
 * Computes the PER1-bar stochastic K, the SIG-bar Signal and the 34-bar ± 1.3185 deviation band,
 * as in the sibling formulas. Its event is CROSSBELOW(K, 80), which tests K against the fixed
 * level 80. The package holds UZ, LZ and the red event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_XB80  : FormulaBase
    {
        public double PER1;
        public double SIG;
        public HK_Stochastic_K_XB80()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Needed first, because the K formula reads C, L and H.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(K, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // With a 34-bar mean of 70 and a deviation of 5, UZ is 76.59 and LZ is 63.41.
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // ==================== 輸出與回傳 ====================
            FormulaData X = CROSSBELOW(K, 80);
            // The 80 passed to CROSSBELOW above is a constant, unlike the band edges, which shift
            // with K.
            X.Name = "Event"; X.SetAttrs("ColorRed");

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
