/*
 * Draws three slow stochastics over windows PER1, PER4 and PER5, with defaults 12, 60 and 180. All
 * three share the same PER2 and PER3 smoothing and the same SIG signal average. Only the shortest
 * one, SD1, gets the 34-bar ± 1.3185 deviation band and the fills between its line and its signal.
 * The two longer ones appear only through Signal2 and Signal3, each shaded against 50. The package
 * lists the lines first, then the band and the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_SlowD_ML : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double PER3;
        public double PER4;
        public double PER5;
        public double SIG;
        public HK_Stochastic_SlowD_ML()
        {
            // Per1, Per4 and Per5 allow wider ranges than the smoothing parameters: up to 200, 250
            // and 300 bars.
            AddParam("Per1", "12", "0", "200", "", FormulaParamType.Integer);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("Per3", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("Per4", "60", "0", "250", "", FormulaParamType.Integer);
            AddParam("Per5", "180", "0", "300", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the three K formulas read C, L and H.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K1 = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K1.Name = "K1";
            FormulaData D1 = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2); D1.Name = "D1";
            // SD1 is a double moving average of raw K. With raw K values 30, 60, 90, 60, 30 and
            // PER2 = PER3 = 3, D1 runs 60, 70, 60 over the last three bars, so SD1 on the fifth
            // bar is about 63.3.
            FormulaData SD1 = MA(MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2), PER3); SD1.Name = "SD1"; SD1.SetAttrs("Width2,ColorBlack");
            FormulaData Signal1 = MA(SD1, SIG); Signal1.Name = "Signal1"; Signal1.SetAttrs("Width2,ColorBlue");

            // The second set repeats the first, with PER4 in place of PER1 for the low–high
            // window. PER2, PER3 and SIG are shared. Width3 draws it heavier than set one.
            FormulaData K2 = (C - LLV(L, PER4)) / (HHV(H, PER4) - LLV(L, PER4)) * 100; K2.Name = "K2";
            FormulaData D2 = MA((C - LLV(L, PER4)) / (HHV(H, PER4) - LLV(L, PER4)) * 100, PER2); D2.Name = "D2";
            FormulaData SD2 = MA(MA((C - LLV(L, PER4)) / (HHV(H, PER4) - LLV(L, PER4)) * 100, PER2), PER3); SD2.Name = "SD2"; SD2.SetAttrs("Width3,ColorBlack");
            FormulaData Signal2 = MA(SD2, SIG); Signal2.Name = "Signal2"; Signal2.SetAttrs("Width3,ColorBlue");

            // The third set uses PER5 and Width4, so line thickness grows with window length.
            FormulaData K3 = (C - LLV(L, PER5)) / (HHV(H, PER5) - LLV(L, PER5)) * 100; K3.Name = "K3";
            FormulaData D3 = MA((C - LLV(L, PER5)) / (HHV(H, PER5) - LLV(L, PER5)) * 100, PER2); D3.Name = "D3";
            FormulaData SD3 = MA(MA((C - LLV(L, PER5)) / (HHV(H, PER5) - LLV(L, PER5)) * 100, PER2), PER3); SD3.Name = "SD3"; SD3.SetAttrs("Width4,ColorBlack");
            FormulaData Signal3 = MA(SD3, SIG); Signal3.Name = "Signal3"; Signal3.SetAttrs("Width4,ColorBlue");

            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("Width2,ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("Width2,ColorGreen");
            // The band follows SD1 alone, and the window is fixed at 34 whatever PER1 is.
            FormulaData UpperZone = MA(SD1, 34) + 1.3185 * STD(SD1, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(SD1, 34) - 1.3185 * STD(SD1, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            // The >= and < pair splits bars at 50, so an SD1 of exactly 50 falls in S1. Each
            // region's edge is the lower (S1) or higher (S2) of SD1 and Signal1.
            FormulaData S1 = FILLRGN(SD1 >= 50, MIN(SD1, Signal1), 50); S1.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData S2 = FILLRGN(SD1 < 50, MAX(SD1, Signal1), 50); S2.SetAttrs("ExtendLR,Brush#33800000");
            // SS1/SS2 and SSS1/SSS2 shade Signal2 and Signal3 against 50 with the same >= / <
            // split. Unlike S1/S2, they use the signal line alone.
            FormulaData SS1 = FILLRGN(Signal2 >= 50, Signal2, 50); SS1.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData SS2 = FILLRGN(Signal2 < 50, Signal2, 50); SS2.SetAttrs("ExtendLR,Brush#33800000");
            FormulaData SSS1 = FILLRGN(Signal3 >= 50, Signal3, 50); SSS1.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData SSS2 = FILLRGN(Signal3 < 50, Signal3, 50); SSS2.SetAttrs("ExtendLR,Brush#33800000");
            // L1 holds bars with SD1 above Signal1 and L2 bars with SD1 below it. Equal values
            // fall in neither.
            FormulaData L1 = FILLRGN(SD1 > Signal1, SD1, Signal1); L1.SetAttrs("Brush#66008000");
            FormulaData L2 = FILLRGN(SD1 < Signal1, SD1, Signal1);L2.SetAttrs("Brush#66800000");

            // ==================== 輸出與回傳 ====================
            FormulaData[] AllData = new FormulaData[] { SD1, Signal1, Signal2, Signal3, EightyLine, FiftyLine, twentyLine, UpperZone, LowerZone, S1, S2, SS1, SS2, SSS1, SSS2, L1, L2 };
            // The fill colors repeat for the three >= 50 regions and for the three < 50 regions.
            // Set one is told apart only by the band and the SD1/Signal1 fills.
            return new FormulaPackage(AllData, "");
        }

        #region 公式說明

        public override string LongName
        {
            get
            {
                return "Osc";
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
