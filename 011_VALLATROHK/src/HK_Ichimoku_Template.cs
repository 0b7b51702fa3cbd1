/*
 * Builds Ichimoku-style series from the high, low and close of the data provider's bars, using the
 * TENKANPERIOD and KIJUNPERIOD fields that the constructor registers as parameters. Run derives
 * Tenkan, Kijun, Chikou and the two Senkou lines, then the band edges, then flag series. These
 * flags code trend as 1 or 0, position as 1, 0 or -1, and crossings as up to plus or minus 2. Each
 * series gets a display name, and seventeen of them go back in one FormulaPackage.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Template : FormulaBase
    {
        /// <summary>
        /// Tenkan window; at 9, Tenkan is the average of HHV(H, 9) and LLV(L, 9) on each bar.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Kijun window and also the REF shift for Chikou and both Senkou lines; SenkouB uses twice
        /// this window, so 26 gives 52 bars.
        /// </summary>
        public double KIJUNPERIOD;

        public HK_Ichimoku_Template()
        {
            AddParam("TENKANPERIOD", "9", "0", "100", "", FormulaParamType.Number);
            AddParam("KIJUNPERIOD", "26", "0", "200", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any of the price series below is read.
            base.DataProvider = DP;
            FormulaData tenkan = (FormulaBase.HHV(this.H, this.TENKANPERIOD) + FormulaBase.LLV(this.L, this.TENKANPERIOD)) / 2d;
            tenkan.Name = "Tenkan";
            FormulaData kijun = (FormulaBase.HHV(this.H, this.KIJUNPERIOD) + FormulaBase.LLV(this.L, this.KIJUNPERIOD)) / 2d;
            kijun.Name = "Kijun";
            // The negated period shifts Chikou the opposite way from the Senkou lines.
            FormulaData chikou = FormulaBase.REF(this.C, -this.KIJUNPERIOD);
            chikou.Name = "Chikou";
            FormulaData senkouA = FormulaBase.REF((tenkan + kijun) / 2d, this.KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            // Twice-Kijun midpoint, then the same Kijun-period shift that SenkouA gets.
            FormulaData senkouB = FormulaBase.REF((FormulaBase.HHV(this.H, 2.0 * this.KIJUNPERIOD) + FormulaBase.LLV(this.L, 2.0 * this.KIJUNPERIOD)) / 2d, this.KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            // 1 on bars where SenkouA is at or above SenkouB; equal values count as 1.
            FormulaData senkTrend = FormulaBase.IF(senkouA >= senkouB, 1.0, 0.0);
            senkTrend.Name = "SenkTrend";
            FormulaData cloudMax = FormulaBase.MAX(senkouA, senkouB);
            cloudMax.Name = "MX";
            FormulaData cloudMin = FormulaBase.MIN(senkouA, senkouB);
            cloudMin.Name = "MN";
            // Position of the close against the band formed by SenkouA and SenkouB: 1 at or above
            // the top, -1 strictly below the bottom, 0 otherwise. For example, with edges 20 and
            // 24, a close of 19.9 gives -1 and a close of 20 gives 0.
            FormulaData senkABCloud = FormulaBase.IF(this.CLOSE >= cloudMax, 1.0, FormulaBase.IF(this.CLOSE < cloudMin, -1.0, 0.0));
            senkABCloud.Name = "SenkABCloud";
            FormulaData tkTrend = FormulaBase.IF(tenkan >= kijun, 1.0, 0.0);
            tkTrend.Name = "TKTrend";
            FormulaData tkMax = FormulaBase.MAX(tenkan, kijun);
            tkMax.Name = "MXTK";
            FormulaData tkMin = FormulaBase.MIN(tenkan, kijun);
            tkMin.Name = "MNTK";
            // Same position coding as SenkABCloud, but measured against the Tenkan and Kijun pair.
            FormulaData tkABCloud = FormulaBase.IF(this.CLOSE >= tkMax, 1.0, FormulaBase.IF(this.CLOSE < tkMin, -1.0, 0.0));
            tkABCloud.Name = "TKABCloud";
            FormulaData tkCross = FormulaBase.IF(FormulaBase.CROSSABOVE(tenkan, kijun), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(tenkan, kijun), -1.0, 0.0));
            tkCross.Name = "TKX";
            FormulaData senkouCross = FormulaBase.IF(FormulaBase.CROSSABOVE(senkouA, senkouB), 1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(senkouA, senkouB), -1.0, 0.0));
            senkouCross.Name = "SenkASenkBX";
            FormulaData closeCloudCross = FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, cloudMin), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(this.CLOSE, cloudMax), 2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, cloudMax), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(this.CLOSE, cloudMin), -2.0, 0.0))));
            closeCloudCross.Name = "CX";
            // The order of the tests decides ties: a bar crossing above both MNTK and MXTK reports
            // 1, not 2, and a bar crossing below both reports -1, not -2.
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
            // Seventeen series are returned; the MX, MN, MXTK and MNTK helpers stay internal.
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
                // Always returns the fixed name Template.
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
