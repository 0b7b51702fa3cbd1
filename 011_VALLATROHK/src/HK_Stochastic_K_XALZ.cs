/*
 * Builds the same PER1-bar K line, SIG-bar Signal and 34-bar ± 1.3185 standard-deviation band as
 * the other HK_Stochastic_K formulas. The event is instead CROSSABOVE(K, LZ), which tests K
 * against the lower band edge rather than a fixed level. The package carries UZ, LZ and that
 * event, colored green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_XALZ : FormulaBase
    {
        public double PER1;
        public double SIG;
        public HK_Stochastic_K_XALZ()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first so that C, L and H in the K formula are read from DP.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(K, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // Because LZ moves with the last 34 values of K, the level K is tested against changes
            // every bar. Mean 40 with deviation 20 puts it at 13.63.
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // ==================== 輸出與回傳 ====================
            FormulaData X = CROSSABOVE(K, LZ);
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
