/*
 * Computes OST as VtxP minus VtxM, two ratios that share the denominator SUM(ATR(1), N). It then
 * splits OST into four coloured series by its sign and by whether it rose or fell since the
 * previous bar. OSTAvg and two zone lines, built from MA and STD of OST over a fixed 34 bars, are
 * returned alongside it. Each split series is paired with 0 in a FILLRGN call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vortex_Indicator : FormulaBase
    {
        public double N;
        public double SIG;
        public HK_Vortex_Indicator()
        {
            AddParam("N", "14", "2", "100", "", FormulaParamType.UNDEF);
            AddParam("Sig", "5", "2", "100", "", FormulaParamType.UNDEF);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData trSum = SUM(ATR(1), N);trSum.Name="trSum";
            // When trSum is 0, both ratios are forced to 0 instead of dividing. That makes OST 0,
            // and the bar counts as Con1.
            FormulaData VtxP = IF(trSum == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N) / trSum);VtxP.Name="VtxP";VtxP.SetAttrs("ColorGreen");
            FormulaData VtxM = IF(trSum == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N) / trSum);VtxM.Name="VtxM";VtxM.SetAttrs("ColorRed");
            FormulaData OST = VtxP - VtxM;OST.Name="OST";OST.SetAttrs("Colorstick");
            // Con1 includes zero, so an OST of exactly 0 goes to the bull series. If OST equals
            // its previous value, neither Con3 nor Con4 holds and all four split series are 0 on
            // that bar.
            FormulaData Con1 = OST >= 0;Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST,1);Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST,1);Con4.Name = "Con4";
            // When OST changed, one series carries OST and the rest are 0. OST 0.2 after 0.1 puts
            // 0.2 in BullRise; OST -0.3 after -0.1 puts -0.3 in BearFall.
            FormulaData BullRise = IF(Con1 & Con3,OST, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4,OST, 0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4,OST, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3,OST, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData OSTAvg = MA(OST,SIG);OSTAvg.Name="OSTAvg";OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0;ZeroLine.Name="ZeroLine";ZeroLine.SetAttrs("ColorBlack");
            // The window 34 and the factor 1.3185 are fixed here, so N and SIG do not move these
            // zones.
            FormulaData UpperZone = MA(OST,34) + 1.3185 * STD(OST, 34);UpperZone.Name="UpperZone";UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(OST,34) - 1.3185 * STD(OST, 34);LowerZone.Name="LowerZone";LowerZone.SetAttrs("width2,colorViolet");
            FormulaData FILLGreen1 = FILLRGN(1,BullRise, 0);FILLGreen1.SetAttrs("Brush#5000FF00");
            FormulaData FILLGreen2 = FILLRGN(1,BullFall, 0);FILLGreen2.SetAttrs("Brush#50006400");
            FormulaData FILLGreen3 = FILLRGN(1,BearRise, 0);FILLGreen3.SetAttrs("Brush#508B0000");
            FormulaData FILLGreen4 = FILLRGN(1,BearFall, 0);FILLGreen4.SetAttrs("Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { OST, BullRise, BullFall, BearFall, BearRise, OSTAvg, ZeroLine, UpperZone, LowerZone, FILLGreen1, FILLGreen2, FILLGreen3, FILLGreen4 }, "");
        }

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
    }
}
