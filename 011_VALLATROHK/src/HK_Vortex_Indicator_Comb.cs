/*
 * Builds the same OST oscillator, split series, average, zones and fills as HK_Vortex_Indicator.
 * Here, though, OST blends five VtxP minus VtxM differences, computed at windows N through N5.
 * Each window repeats the same trSum, VtxP and VtxM steps with its own length. The differences are
 * weighted 1 to 5 before averaging, so N5's difference counts five times as much as N's.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Vortex_Indicator_Comb : FormulaBase
    {
        public double N;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIG;
        public HK_Vortex_Indicator_Comb()
        {
            // The defaults 3, 5, 8, 13 and 21 give increasing windows, but each of N to N5 is set
            // separately, and nothing here keeps them in order.
            AddParam("N", "3", "2", "100", "", FormulaParamType.UNDEF);
            AddParam("N2", "5", "3", "120", "", FormulaParamType.UNDEF);
            AddParam("N3", "8", "4", "130", "", FormulaParamType.UNDEF);
            AddParam("N4", "13", "5", "140", "", FormulaParamType.UNDEF);
            AddParam("N5", "21", "6", "150", "", FormulaParamType.UNDEF);
            AddParam("Sig", "3", "2", "100", "", FormulaParamType.UNDEF);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData trSum1 = SUM(ATR(1), N);trSum1.Name="trSum1";
            // A zero trSum1 yields 0 for both ratios rather than a division, so this window adds 0
            // to OST on that bar. The other four windows use the same guard.
            FormulaData VtxP1 = IF(trSum1 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N) / trSum1);VtxP1.Name="VtxP1";
            FormulaData VtxM1 = IF(trSum1 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N) / trSum1);VtxM1.Name="VtxM1";

            FormulaData trSum2 = SUM(ATR(1), N2);trSum2.Name="trSum2";
            FormulaData VtxP2 = IF(trSum2 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N2) / trSum2);VtxP2.Name="VtxP2";
            FormulaData VtxM2 = IF(trSum2 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N2) / trSum2);VtxM2.Name="VtxM2";

            FormulaData trSum3 = SUM(ATR(1), N3);trSum3.Name="trSum3";
            FormulaData VtxP3 = IF(trSum3 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N3) / trSum3);VtxP3.Name="VtxP3";
            FormulaData VtxM3 = IF(trSum3 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N3) / trSum3);VtxM3.Name="VtxM3";

            FormulaData trSum4 = SUM(ATR(1), N4);trSum4.Name="trSum4";
            FormulaData VtxP4 = IF(trSum4 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N4) / trSum4);VtxP4.Name="VtxP4";
            FormulaData VtxM4 = IF(trSum4 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N4) / trSum4);VtxM4.Name="VtxM4";

            FormulaData trSum5 = SUM(ATR(1), N5);trSum5.Name="trSum5";
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N5) / trSum5);VtxP5.Name="VtxP5";
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N5) / trSum5);VtxM5.Name="VtxM5";

            // Dividing by 15, the sum of the weights 1+2+3+4+5, makes OST a weighted mean. If
            // every difference is 0.1, the numerator is 1.5 and OST is 0.1. A difference of 0.3
            // from the first window alone gives 0.3/15 = 0.02.
            FormulaData OST = (VtxP1 - VtxM1+2*(VtxP2 - VtxM2)+3*(VtxP3 - VtxM3)+4*(VtxP4 - VtxM4)+5*(VtxP5 - VtxM5))/15;OST.Name="OST";OST.SetAttrs("Colorstick");
            // Classification matches the single-window indicator: zero counts as Con1. An
            // unchanged OST satisfies neither Con3 nor Con4, which leaves all four split series at
            // 0.
            FormulaData Con1 = OST >= 0;Con1.Name = "Con1";
            FormulaData Con2 = OST < 0;Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, OST, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, OST, 0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, OST, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, OST, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData OSTAvg = MA(OST, SIG);OSTAvg.Name = "OSTAvg";OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0;ZeroLine.Name = "ZeroLine";ZeroLine.SetAttrs("ColorBlack");
            // The zone window 34 and the factor 1.3185 are constants, so they do not follow N to
            // N5 or SIG.
            FormulaData UpperZone = MA(OST, 34) + 1.3185 * STD(OST, 34);UpperZone.Name = "UpperZone";UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = MA(OST, 34) - 1.3185 * STD(OST, 34);LowerZone.Name = "LowerZone";LowerZone.SetAttrs("width2,colorViolet");
            // Each fill pairs its split series with 0 under the constant condition 1. A fill
            // therefore has nonzero height only on bars where its series holds OST.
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
