/*
 * Plots KST, a weighted average of five smoothed series, with an upper and a lower band and a
 * 2-bar MA of KST; Run returns all four series for display.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_3_6_9_12_15_Value : FormulaBase
    {
        public HK_Pring_KST_3_6_9_12_15_Value() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            var KST = (EMA(ROR(C, 3), 3) + 2 * EMA(ROR(C, 6), 6) + 3 * EMA(ROR(C, 9), 9) + 4 * EMA(ROR(C, 12), 12) + 5 * EMA(ROR(C, 15), 15)) / 15;
            KST.Name = "KST"; KST.SetAttrs("Width2,ColorGreen");
            // Both bands centre on the 34-bar MA of KST and sit 1.3185 times its 34-bar STD above
            // and below, so they are symmetric around that mean.
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");


            var Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");


            // KST is plotted together with the bands and the 2-bar signal line.
            return new FormulaPackage(new FormulaData[] { KST, UZ, LZ, Signal }, "");
        }


        public override string LongName => "KST";

        public override string Description => "";
    }
}
