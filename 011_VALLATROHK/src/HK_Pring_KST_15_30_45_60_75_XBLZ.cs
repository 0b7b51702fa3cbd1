/*
 * Builds the same weighted line k from five smoothed ROR series of C, with bands at its 34-bar
 * mean plus and minus 1.3185 standard deviations. It marks the bars where k falls through the
 * lower band LZ. The returned package holds only that crossing series, named Event.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Pring_KST_15_30_45_60_75 买入信号03-金点
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_15_30_45_60_75_XBLZ : FormulaBase
    {
        public HK_Pring_KST_15_30_45_60_75_XBLZ()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Weights 1 to 5 sum to 15, so the division makes k a weighted average; five terms of
            // 2 give 30/15 = 2.
            var k = (EMA(ROR(C, 15), 15) * 1 +
                   EMA(ROR(C, 30), 30) * 2 +
                   EMA(ROR(C, 45), 45) * 3 +
                   EMA(ROR(C, 60), 60) * 4 +
                   EMA(ROR(C, 75), 75) * 5
                  ) / 15; k.Name = "KST";


            //旧版转换指标KST60*
            var UZ = MA(k, 34) + (1.3185 * STD(k, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            // With UZ above, a mean of 2 and a deviation of 1 put LZ at 2 - 1.3185 = 0.6815.
            var LZ = MA(k, 34) - (1.3185 * STD(k, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // A k of exactly 0 counts as Con1, not Con2, so the two flags never overlap.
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

            var Signal = MA(k, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");

            // LZ passing above k means k drops below the band; with LZ at 0.6815, k going from 0.7
            // to 0.6 sets it.
            var T2 = CROSS(LZ, k); T2.Name = "Event";


            //输出
            return new FormulaPackage(new FormulaData[] { T2 }, "");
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
