/*
 * Computes Ichimoku-style lines from the high, low and close series of the bars served by a data
 * provider, along with numeric flags for trend, position and crossings. The constructor registers
 * the two period parameters. Run reads the TENKANPERIOD and KIJUNPERIOD fields, builds each series
 * as a FormulaData expression, names it, and returns seventeen of them in one FormulaPackage.
 * Trend flags are 1 or 0, and position and simple cross flags are 1, 0 or -1. Crosses against a
 * band can reach plus or minus 2. The band edges are computed only to feed these flags.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Fast_Template : FormulaBase
    {
        /// <summary>
        /// Window for the Tenkan line; with a value of 5, Tenkan on each bar is half of HHV(H, 5)
        /// plus LLV(L, 5).
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Window for Kijun, and also the REF shift applied to Chikou, SenkouA and SenkouB;
        /// doubled, it becomes the SenkouB window, so 13 gives 26 bars.
        /// </summary>
        public double KIJUNPERIOD;

        public HK_Ichimoku_Fast_Template()
        {
            // Registered as a Number parameter; the name string here is cased differently from the
            // field it sits beside.
            AddParam("Tenkanperiod", "5", "0", "100", "", FormulaParamType.Number);
            AddParam("KijunPeriod", "13", "0", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any price series such as H, L, C or CLOSE is read
            // below.
            base.DataProvider = DP;
            FormulaData tenkan = (FormulaBase.HHV(this.H, this.TENKANPERIOD) + FormulaBase.LLV(this.L, this.TENKANPERIOD)) / 2d;
            tenkan.Name = "Tenkan";
            FormulaData kijun = (FormulaBase.HHV(this.H, this.KIJUNPERIOD) + FormulaBase.LLV(this.L, this.KIJUNPERIOD)) / 2d;
            kijun.Name = "Kijun";
            // Shifted by the negated Kijun period, which is the opposite sign from the shift
            // applied to SenkouA and SenkouB.
            FormulaData chikou = FormulaBase.REF(this.C, -this.KIJUNPERIOD);
            chikou.Name = "Chikou";
            FormulaData senkouA = FormulaBase.REF((tenkan + kijun) / 2d, this.KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            // Midpoint over twice the Kijun window, then shifted by the Kijun period just like
            // SenkouA.
            FormulaData senkouB = FormulaBase.REF((FormulaBase.HHV(this.H, 2.0 * this.KIJUNPERIOD) + FormulaBase.LLV(this.L, 2.0 * this.KIJUNPERIOD)) / 2d, this.KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            FormulaData senkTrend = FormulaBase.IF(senkouA >= senkouB, 1.0, 0.0);
            senkTrend.Name = "SenkTrend";
            FormulaData cloudMax = FormulaBase.MAX(senkouA, senkouB);
            cloudMax.Name = "MX";
            FormulaData cloudMin = FormulaBase.MIN(senkouA, senkouB);
            cloudMin.Name = "MN";
            // A close at or above the band top gives 1, a close below the bottom gives -1, and a
            // close inside gives 0; with SenkouA 10 and SenkouB 12, a close of 11 gives 0 and a
            // close of 12 gives 1 because the test is >=.
            FormulaData senkABCloud = FormulaBase.IF(this.CLOSE >= cloudMax, 1.0, FormulaBase.IF(this.CLOSE < cloudMin, -1.0, 0.0));
            senkABCloud.Name = "SenkABCloud";
            FormulaData tkTrend = FormulaBase.IF(tenkan >= kijun, 1.0, 0.0);
            tkTrend.Name = "TKTrend";
            FormulaData tkMax = FormulaBase.MAX(tenkan, kijun);
            tkMax.Name = "MXTK";
            FormulaData tkMin = FormulaBase.MIN(tenkan, kijun);
            tkMin.Name = "MNTK";
            FormulaData tkABCloud = FormulaBase.IF(this.CLOSE >= tkMax, 1.0, FormulaBase.IF(this.CLOSE < tkMin, -1.0, 0.0));
            tkABCloud.Name = "TKABCloud";
            FormulaData tkCross = FormulaBase.IF(FormulaBase.CROSSABOVE(tenkan, kijun), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(tenkan, kijun), -1.0, 0.0));
            tkCross.Name = "TKX";
            FormulaData senkouCross = FormulaBase.IF(FormulaBase.CROSSABOVE(senkouA, senkouB), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(senkouA, senkouB), -1.0, 0.0));
            senkouCross.Name = "SenkASenkBX";
            // The nested IFs test in order: cross above the bottom, cross above the top, cross
            // below the top, cross below the bottom. A bar that crosses both edges upward at once
            // reports 1, and one crossing both downward reports -1, because the earlier test wins.
            FormulaData closeCloudCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, cloudMin), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, cloudMax), 2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, cloudMax), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, cloudMin), -2.0, 0.0))));
            closeCloudCross.Name = "CX";
            FormulaData closeTKCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, tkMin), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, tkMax), 2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, tkMax), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, tkMin), -2.0, 0.0))));
            closeTKCross.Name = "CXTK";
            FormulaData closeTenkanCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, tenkan), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, tenkan), -1.0, 0.0));
            closeTenkanCross.Name = "CXT";
            FormulaData closeKijunCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, kijun), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, kijun), -1.0, 0.0));
            closeKijunCross.Name = "CXK";
            FormulaData closeSenkouACross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, senkouA), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, senkouA), -1.0, 0.0));
            closeSenkouACross.Name = "CXSA";
            FormulaData closeSenkouBCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, senkouB), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, senkouB), -1.0, 0.0));
            closeSenkouBCross.Name = "CXSB";
            // Seventeen series are returned; MX, MN, MXTK and MNTK only feed the flags and are
            // left out of the package.
            return new FormulaPackage(new FormulaData[]
                {
                    tenkan, kijun, chikou, senkouA, senkouB, senkTrend, senkABCloud, tkTrend, tkABCloud, tkCross,
                    senkouCross, closeCloudCross, closeTKCross, closeTenkanCross, closeKijunCross, closeSenkouACross, closeSenkouBCross
                },
                "");
        }

        public override string LongName
        {
            get
            {
                // Gives the same fixed name whatever the period settings are.
                return "Template";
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
