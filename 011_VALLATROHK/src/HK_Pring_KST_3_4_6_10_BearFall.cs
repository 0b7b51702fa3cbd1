/*
 * Combines four smoothed ROR series of C into a weighted line k, then derives the same bands,
 * state flags and two-bar average as the longer-period variants. It marks the first bar of each
 * run in which k is below zero and falling. Only that crossing series, named Event, is returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Pring_KST_3_4_6_10 购卖信号09
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Pring_KST_3_4_6_10_BearFall : FormulaBase
    {
        public HK_Pring_KST_3_4_6_10_BearFall()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // Weights 1 to 4 sum to 10, so four terms all equal to 3 give (3+6+9+12)/10 = 3.
            var k = (EMA(ROR(C, 3), 3) * 1 +
                    EMA(ROR(C, 4), 4) * 2 +
                    EMA(ROR(C, 6), 6) * 3 +
                    EMA(ROR(C, 10), 8) * 4
                ) / 10; k.Name = "KST";
            //ROR参数（3,4,6,10）

            //旧版转换指标KST60*
            var UZ = MA(k, 34) + (1.3185 * STD(k, 34)); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(k, 34) - (1.3185 * STD(k, 34)); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            var Con1 = k >= 0; Con1.Name = "Con1";//KST过0线
            // A k of exactly 0 counts as Con1, so Con1 and Con2 split every bar between them.
            var Con2 = k < 0; Con2.Name = "Con2";//KST小于0
            var Con3 = k > REF(k, 1); Con3.Name = "Con3";//KST上行颜色
            // A flat k sets neither Con3 nor Con4, which leaves BearFall at 0 on that bar.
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


            // BearFall is only 0 or 1, so crossing 0.5 fires only on its step from 0 to 1.
            // BearFall values of 0, 1, 1 fire on the second bar only.
            var T5 = CROSS(BearFall, 0.5); T5.Name = "Event";


            //输出
            return new FormulaPackage(new FormulaData[] { T5 }, "");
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
