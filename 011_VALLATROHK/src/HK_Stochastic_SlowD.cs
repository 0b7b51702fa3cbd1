/*
 * Builds a slow stochastic oscillator. A raw K over PER1 bars is averaged over PER2 bars into D,
 * and then over PER3 bars into SD. SIG further smooths SD into Signal. Fixed 80, 50 and 20 lines
 * and a 34-bar band of mean ± 1.3185 standard deviations of SD are drawn around it. Four shaded
 * regions are added: two at the 80 and 20 levels and two between SD and Signal. The package lists
 * SD and Signal first, then the levels, the band and the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_SlowD : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double PER3;
        public double SIG;
        public HK_Stochastic_SlowD()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.Integer);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("Per3", "3", "0", "100", "", FormulaParamType.Integer);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any of the formulas below read C, L and H.
            DataProvider = DP;

            // ==================== 函數計算與繪圖設定 ====================
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100; K.Name = "K";
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2); D.Name = "D";
            // SD repeats the raw K expression inside two nested MA calls instead of reusing K or
            // D. With raw K values 40, 50, 60, 70, 80 and PER2 = PER3 = 3, D runs 50, 60, 70 over
            // the last three bars, so SD on the fifth bar is 60.
            FormulaData SD = MA(MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2), PER3); SD.Name = "SD"; SD.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(SD, SIG); Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("ColorGreen");
            // The band is measured on SD, not on raw K, over a fixed 34 bars.
            FormulaData UpperZone = MA(SD, 34) + 1.3185 * STD(SD, 34); UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(SD, 34) - 1.3185 * STD(SD, 34); LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("Width2,ColorViolet");
            // S1 is passed the condition SD > 80 with the bounds MIN(SD, Signal) and 80, so its
            // edge is whichever of SD and Signal is lower. S2 mirrors it with SD < 20, MAX and 20.
            FormulaData S1 = FILLRGN(SD > 80, MIN(SD, Signal), 80); S1.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData S2 = FILLRGN(SD < 20, MAX(SD, Signal), 20); S2.SetAttrs("ExtendLR,Brush#33800000");
            // L1 takes bars with SD above Signal and L2 bars with SD below it. A bar where the two
            // are equal meets neither condition.
            FormulaData L1 = FILLRGN(SD > Signal, SD, Signal); L1.SetAttrs("Brush#66008000");
            FormulaData L2 = FILLRGN(SD < Signal, SD, Signal); L2.SetAttrs("Brush#66800000");

            // ==================== 輸出與回傳 ====================
            FormulaData[] AllData = new FormulaData[] { SD, Signal, EightyLine, FiftyLine, twentyLine, UpperZone, LowerZone, S1, S2, L1, L2 };
            return new FormulaPackage(AllData, "");
        }

        #region 公式說明

        public override string LongName
        {
            get
            {
                return "OSC";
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
