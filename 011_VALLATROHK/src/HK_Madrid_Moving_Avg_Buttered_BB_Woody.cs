/*
 * Multiplies %B by band width to get a single reading and shades it in three zones. The midline,
 * bands and period are built as in the other Butterworth band classes, with BL + 19 * INC bars, P
 * times STDP of CLOSE and REF by LB. BW is the band spread divided by the midline, and B places C
 * between LL and HH. Run returns BxBW, its two moving averages of lengths LN1 and LN2, and the
 * zone fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    [UserCategoryAttribute("HK")]
    public class HK_Madrid_Moving_Avg_Buttered_BB_Woody : FormulaBase
    {
        public double BL;
        public double INC;
        public double LB;
        public double P;
        public double LN1;
        public double LN2;

        public HK_Madrid_Moving_Avg_Buttered_BB_Woody()
        {
            this.AddParam("BL", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("Inc", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LB", "0", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("P", "2", "0", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LN1", "3", "2", "100", "", FormulaParamType.FPT_Int);
            this.AddParam("LN2", "5", "3", "100", "", FormulaParamType.FPT_Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, BL + 19.0 * INC), LB); B20.Name = "B20";
            FormulaData HH = B20 + P * STDP(CLOSE, BL + 19.0 * INC); HH.Name = "HH"; HH.SetAttrs("width2,colorBlack");
            FormulaData LL = B20 - P * STDP(CLOSE, BL + 19.0 * INC); LL.Name = "LL"; LL.SetAttrs("width2,colorBlack");
            // HH - LL equals 2 * P * STDP, so BW is 0.06 when P is 2, STDP is 1.5 and B20 is 100.
            FormulaData BW = (HH - LL ) /B20; BW.Name="BW";
            FormulaData B = (C - LL) / (HH - LL); B.Name = "B";
            // B of 0.5 with BW of 0.06 gives BxBW = 0.03.
            FormulaData BxBW = B * BW; BxBW.Name = "BxBW";BxBW.SetAttrs("Width2, ColorBlue");
            FormulaData M1 = MA(BxBW, LN1); M1.Name = "M1"; M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = MA(BxBW, LN2); M2.Name = "M2"; M2.SetAttrs("Width2,ColorRed");

            // The thresholds 0.035 and 0.01 split BxBW into three conditions, and exactly one
            // holds for any real value. Values of exactly 0.035 or 0.01 count as Con2, so 0.03
            // from the example above also lands there.
            FormulaData Con1 = ( BxBW > 0.035); Con1.Name = "Con1";
            // Each zone fill spans the fixed strip from -0.1 to 0.2, not 0 to 1 as in the %B
            // classes.
            FormulaData R5 = FILLRGN(Con1 == 1,-0.1, 0.2); R5.SetAttrs("ExtendLR,Brush#60008000");
            FormulaData Con2 = (BxBW <= 0.035) & (BxBW >= 0.01); Con2.Name = "Con2";
            FormulaData R6 = FILLRGN(Con2 == 1, -0.1, 0.2); R6.SetAttrs("ExtendLR,Brush#60FFFF00");
            FormulaData Con3 = (BxBW < 0.01); Con3.Name = "Con3";
            FormulaData R7 = FILLRGN(Con3 == 1, -0.1, 0.2); R7.SetAttrs("ExtendLR,Brush#60FF0000");

            // Unlike the sibling classes, Run makes no SETTEXTVISIBLE call and returns no constant
            // guide lines.
            return new FormulaPackage(new FormulaData[] { BxBW, M1, M2, R5, R6, R7 }, "");
        }

        public override string LongName
        {
            get { return "PctB X BW"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
