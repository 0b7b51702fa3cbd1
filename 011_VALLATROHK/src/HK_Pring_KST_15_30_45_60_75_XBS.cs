/*
 * Builds the weighted line k from five smoothed ROR series of C, along with its bands, state flags
 * and a two-bar average Signal. It marks the bars where Signal crosses above k, which happens when
 * k turns downward. Only that crossing series, named Event, is returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Pring_KST_15_30_45_60_75 买入信号04 变中杯
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_15_30_45_60_75_XBS : FormulaBase
    {
        public HK_Pring_KST_15_30_45_60_75_XBS()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Weights 1 to 5 sum to 15, so five equal terms of 2 give k = 2.
            var k = (EMA(ROR(C, 15), 15) * 1 +
                   EMA(ROR(C, 30), 30) * 2 +
                   EMA(ROR(C, 45), 45) * 3 +
                   EMA(ROR(C, 60), 60) * 4 +
                   EMA(ROR(C, 75), 75) * 5
                  ) / 15; k.Name = "KST";


            //旧版转换指标KST60*
            var UZ = MA(k, 34) + (1.3185 * STD(k, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(k, 34) - (1.3185 * STD(k, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            var Con1 = k >= 0; Con1.Name = "Con1";//KST过0线
            var Con2 = k < 0; Con2.Name = "Con2";//KST小于0
            var Con3 = k > REF(k, 1); Con3.Name = "Con3";//KST上行颜色
            var Con4 = k < REF(k, 1); Con4.Name = "Con4";//KST下行颜色

            //KST上行过0线 (柱绿，kst线绿点)
            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");

            //KST下行过0线
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");

            //KST下行小于0（柱红,kst绿点）
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");

            //KST上行小于0
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // Signal is (k + previous k) / 2, so it sits above k exactly on bars where k fell.
            var Signal = MA(k, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

            // For k = 1, 2, 1.5, Signal is 1.5 on the second bar (below 2) and 1.75 on the third
            // (above 1.5), so the cross fires on the third bar. It cannot fire again while k keeps
            // falling, because Signal was already above k on the bar before.
            var T3 = CROSS(Signal, k); T3.Name = "Event";

            //输出
            return new FormulaPackage(new FormulaData[] { T3}, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
