/*
 * Computes the PER1-bar stochastic K, its SIG-bar Signal and the 34-bar ± 1.3185 deviation band.
 * It then marks the bars picked by CROSSBELOW(K, 50), which tests K against the fixed midpoint 50.
 * The band edges and the red event series are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_XB50  : FormulaBase
    {
        public double PER1;
        public double SIG;
        public HK_Stochastic_K_XB50()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before the K line so its C, L and H series come from DP.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(K, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            // LZ uses the same 34-bar window as UZ, mirrored below the mean by the same 1.3185
            // multiple.
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

            // ==================== 輸出與回傳 ====================
            FormulaData X = CROSSBELOW(K, 50);
            // Red is used for the CROSSBELOW events in this group, and green for the CROSSABOVE
            // ones.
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
