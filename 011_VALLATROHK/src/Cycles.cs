/*
 * Builds a layered stochastic oscillator for a sub-chart. It comes in two variants that differ
 * only in their five lookback lengths. Each Run reads close, high and low bars from the given data
 * provider and turns them into five smoothed stochastic readings. It applies the stochastic to
 * those readings again and blends the results into one oscillator on a 0–100 scale. From that
 * oscillator it derives a signal line, four trend-state series, a deviation band, colour fills and
 * 144-bar retracement levels, and returns them together as one formula package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    //配色协议#
    #region 配色
    [UserCategory("HK")]
    //输入参数是5, 10, 15, 20, 25
    public class HK_Cycles_5_10_15_20_25 : FormulaBase
    {
        #region 基本属性
        /// <summary>
        /// Both variants return "Cycles" here, so they share a display title and are told apart
        /// only by class name.
        /// </summary>
        public override string LongName
        {
            get { return "Cycles"; }//副图名称
        }
        public override string Description
        {
            get { return ""; }//副图描述
        }
        #endregion

        public HK_Cycles_5_10_15_20_25() { }

        /// <summary>
        /// The provider is assigned first, and every series below is built from C, H and L after
        /// that assignment.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each P is a 3-bar EMA of where the close sits in its n-bar low-to-high range: 0 at
            // the range low, 1 at the high. When HHV is not above LLV (a flat window) the divisor
            // becomes 1 instead of zero. Example: low 10, high 20, close 17 gives 7/10 = 0.7
            // before smoothing.
            FormulaData _P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); _P0.Name = "P0";
            FormulaData _P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); _P1.Name = "P1";
            FormulaData _P2 = EMA((C - LLV(L, 15)) / IF(HHV(H, 15) > LLV(L, 15), HHV(H, 15) - LLV(L, 15), (FormulaData)1), 3); _P2.Name = "P2";
            FormulaData _P3 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); _P3.Name = "P3";
            FormulaData _P4 = EMA((C - LLV(L, 25)) / IF(HHV(H, 25) > LLV(L, 25), HHV(H, 25) - LLV(L, 25), (FormulaData)1), 3); _P4.Name = "P4";

            // Each A applies the same stochastic to its own P over the same lookback, measuring
            // where P sits within its recent range, then smooths it with a 3-bar EMA.
            FormulaData _A0 = EMA((_P0 - LLV(_P0, 5)) / (HHV(_P0, 5) - LLV(_P0, 5)), 3); _A0.Name = "A0";
            FormulaData _A1 = EMA((_P1 - LLV(_P1, 10)) / (HHV(_P1, 10) - LLV(_P1, 10)), 3); _A1.Name = "A1";
            FormulaData _A2 = EMA((_P2 - LLV(_P2, 15)) / (HHV(_P2, 15) - LLV(_P2, 15)), 3); _A2.Name = "A2";
            FormulaData _A3 = EMA((_P3 - LLV(_P3, 20)) / (HHV(_P3, 20) - LLV(_P3, 20)), 3); _A3.Name = "A3";
            FormulaData _A4 = EMA((_P4 - LLV(_P4, 25)) / (HHV(_P4, 25) - LLV(_P4, 25)), 3); _A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so the blend stays within the range of the A values and
            // longer cycles count more. Example: all A at 0.5 gives 7.5/15 = 0.5, which becomes 50
            // after the two 2-bar averages and the ×100. A4 alone at 1 with the rest at 0 gives
            // 5/15, about 33.
            FormulaData OST = MA(MA((_A0 + _A1 * 2 + _A2 * 3 + _A3 * 4 + _A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            // The signal is one more 2-bar average of OST, so it lags OST slightly. MAXX and MINX
            // below take the higher and lower of the two on each bar.
            FormulaData SIGNAL = MA(OST, 2); SIGNAL.Name = "Signal";
            SIGNAL.SetAttrs("width2,ColorBlue");
            FormulaData MAXX = MAX(new FormulaData[] { OST, SIGNAL }); MAXX.Name = "MaxX";
            FormulaData MINX = MIN(new FormulaData[] { OST, SIGNAL }); MINX.Name = "MinX";
            // CON1 and CON2 split the scale at 50 and are complementary. CON3 and CON4 compare OST
            // with the previous bar. When OST is unchanged neither holds, so all four state series
            // are NaN on that bar.
            FormulaData CON1 = OST >= 50; CON1.Name = "Con1";
            FormulaData CON2 = OST < 50; CON2.Name = "Con2";
            FormulaData CON3 = OST > REF(OST, 1); CON3.Name = "Con3";
            FormulaData CON4 = OST < REF(OST, 1); CON4.Name = "Con4";

            //if ...then...else...return type is NaN or num
            FormulaData BULLRISE = IF(CON1 & CON3, MINX, double.NaN);
            // Above 50 the bull series follow the lower of OST and signal. Below 50 the bear
            // series follow the higher of the two. Rise or fall is taken from OST's direction, and
            // each series is NaN wherever its pair of conditions fails.
            BULLRISE.Name = "BullRise"; BULLRISE.SetAttrs("Partline,ColorLime");
            FormulaData BULLFALL = IF(CON1 & CON4, MINX, double.NaN);
            BULLFALL.Name = "BullFall"; BULLFALL.SetAttrs("Partline,ColorGreen");
            FormulaData BEARFALL = IF(CON2 & CON4, MAXX, double.NaN);
            BEARFALL.Name = "BearFall"; BEARFALL.SetAttrs("Partline,ColorDarkRed");
            FormulaData BEARRISE = IF(CON2 & CON3, MAXX, double.NaN);
            BEARRISE.Name = "BearRise"; BEARRISE.SetAttrs("Partline,ColorRed");

            // The band sits 1.3185 standard deviations of OST either side of its 34-bar average,
            // so it widens as OST becomes more volatile.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            // The condition 1 is true on every bar; each of these fills runs from one trend-state
            // series to the fixed 50 level.
            FormulaData O3 = FILLRGN(1, BULLRISE, 50); O3.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData O4 = FILLRGN(1, BULLFALL, 50); O4.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData O5 = FILLRGN(1, BEARFALL, 50); O5.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData O6 = FILLRGN(1, BEARRISE, 50); O6.SetAttrs("ExtendLR,Brush#60FF0000");

            // The brush depends on which of OST and signal is higher on the bar; on bars where the
            // two are equal, neither condition holds.
            FormulaData O7 = FILLRGN((OST > SIGNAL), OST, SIGNAL); O7.SetAttrs("Brush#FF0000FF");
            FormulaData O8 = FILLRGN((OST < SIGNAL), OST, SIGNAL); O8.SetAttrs("Brush#FFFF0000");

            // Constant reference lines at 95 and 5 on the 0–100 scale.
            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");

            // The 144-bar window ends at the previous bar because of REF(OST, 1), so the current
            // bar's OST never moves these levels.
            FormulaData HH = HHV(REF(OST, 1), 144); HH.Name = "hl"; HH.SetAttrs("Width2,ColorBlue");
            FormulaData LL = LLV(REF(OST, 1), 144); LL.Name = "ll"; LL.SetAttrs("Width2,ColorBlue");
            FormulaData DIST = HH - LL; DIST.Name = "dist";
            // Each level lies a fixed fraction of the range below HH. Example: HH 80 and LL 20
            // give DIST 60, placing the levels at 65.84, 57.08, 50, 42.92 and 34.16.
            FormulaData TOPFATH = HH - DIST * 0.236; TOPFATH.Name = "hf";
            FormulaData TOPFIRST = HH - DIST * 0.382; TOPFIRST.Name = "cfh";
            FormulaData MID = HH - DIST * 0.5; MID.Name = "Mid"; MID.SetAttrs("Crossdot,ColorBlack");
            FormulaData BOTTOMFIRST = HH - DIST * 0.618; BOTTOMFIRST.Name = "cfl";
            FormulaData BOTTOMFATH = HH - DIST * 0.764; BOTTOMFATH.Name = "lf";
            // The outer fills cover the top and bottom 23.6% slices of the range, and the middle
            // fill spans the 38.2% to 61.8% levels.
            FormulaData OB1 = FILLRGN(1, HH, TOPFATH); OB1.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData OB2 = FILLRGN(1, TOPFIRST, BOTTOMFIRST); OB2.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData OB3 = FILLRGN(1, LL, BOTTOMFATH); OB3.SetAttrs("ExtendLR,Brush#30FFA500");

            // Only the listed series go into the package. The conditions, envelopes and
            // retracement edges serve only as inputs to them.
            return new FormulaPackage(new FormulaData[]
                { SIGNAL, BULLRISE, BULLFALL, BEARFALL, BEARRISE, UZ, LZ, O3, O4, O5, O6, O7, O8, NF, F, HH, LL, MID, OB1, OB2, OB3 }
                , "");
        }
    }

    /// <summary>
    /// Same pipeline as the class above, but with lookbacks that double at each step instead of
    /// growing by 5.
    /// </summary>
    [UserCategory("HK")]
    //输入参数是5, 10, 20, 40, 80
    public class HK_Cycles_5_10_20_40_80 : FormulaBase
    {
        #region 基本属性
        public override string LongName
        {
            get { return "Cycles"; }//副图名称
        }
        public override string Description
        {
            get { return ""; }//副图描述
        }
        #endregion

        public HK_Cycles_5_10_20_40_80() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData _P0 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3); _P0.Name = "P0";
            FormulaData _P1 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); _P1.Name = "P1";
            // P2 to P4 cover 20, 40 and 80 bars, so the longest reading spans more than three
            // times as much history as in the 5–25 variant.
            FormulaData _P2 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); _P2.Name = "P2";
            FormulaData _P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3); _P3.Name = "P3";
            FormulaData _P4 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3); _P4.Name = "P4";

            FormulaData _A0 = EMA((_P0 - LLV(_P0, 5)) / (HHV(_P0, 5) - LLV(_P0, 5)), 3); _A0.Name = "A0";
            FormulaData _A1 = EMA((_P1 - LLV(_P1, 10)) / (HHV(_P1, 10) - LLV(_P1, 10)), 3); _A1.Name = "A1";
            // Each A stage reuses its own P's lookback, so A4 ranks P4 against the last 80 values
            // of P4.
            FormulaData _A2 = EMA((_P2 - LLV(_P2, 20)) / (HHV(_P2, 20) - LLV(_P2, 20)), 3); _A2.Name = "A2";
            FormulaData _A3 = EMA((_P3 - LLV(_P3, 40)) / (HHV(_P3, 40) - LLV(_P3, 40)), 3); _A3.Name = "A3";
            FormulaData _A4 = EMA((_P4 - LLV(_P4, 80)) / (HHV(_P4, 80) - LLV(_P4, 80)), 3); _A4.Name = "A4";

            // The weights are unchanged, so the 80-bar component still contributes 5 of the 15
            // parts.
            FormulaData OST = MA(MA((_A0 + _A1 * 2 + _A2 * 3 + _A3 * 4 + _A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            FormulaData SIGNAL = MA(OST, 2); SIGNAL.Name = "Signal";
            SIGNAL.SetAttrs("width2,ColorBlue");
            FormulaData MAXX = MAX(new FormulaData[] { OST, SIGNAL }); MAXX.Name = "MaxX";
            FormulaData MINX = MIN(new FormulaData[] { OST, SIGNAL }); MINX.Name = "MinX";
            FormulaData CON1 = OST >= 50; CON1.Name = "Con1";
            FormulaData CON2 = OST < 50; CON2.Name = "Con2";
            FormulaData CON3 = OST > REF(OST, 1); CON3.Name = "Con3";
            FormulaData CON4 = OST < REF(OST, 1); CON4.Name = "Con4";

            //if ...then...else...return type is NaN or num
            FormulaData BULLRISE = IF(CON1 & CON3, MINX, double.NaN);
            BULLRISE.Name = "BullRise"; BULLRISE.SetAttrs("Partline,ColorLime");
            FormulaData BULLFALL = IF(CON1 & CON4, MINX, double.NaN);
            BULLFALL.Name = "BullFall"; BULLFALL.SetAttrs("Partline,ColorGreen");
            FormulaData BEARFALL = IF(CON2 & CON4, MAXX, double.NaN);
            BEARFALL.Name = "BearFall"; BEARFALL.SetAttrs("Partline,ColorDarkRed");
            FormulaData BEARRISE = IF(CON2 & CON3, MAXX, double.NaN);
            BEARRISE.Name = "BearRise"; BEARRISE.SetAttrs("Partline,ColorRed");

            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

            FormulaData O3 = FILLRGN(1, BULLRISE, 50); O3.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData O4 = FILLRGN(1, BULLFALL, 50); O4.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData O5 = FILLRGN(1, BEARFALL, 50); O5.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData O6 = FILLRGN(1, BEARRISE, 50); O6.SetAttrs("ExtendLR,Brush#60FF0000");

            FormulaData O7 = FILLRGN((OST > SIGNAL), OST, SIGNAL); O7.SetAttrs("Brush#FF0000FF");
            FormulaData O8 = FILLRGN((OST < SIGNAL), OST, SIGNAL); O8.SetAttrs("Brush#FFFF0000");

            FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
            FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");

            // The 144-bar window is fixed and does not scale with this variant's longer cycles.
            FormulaData HH = HHV(REF(OST, 1), 144); HH.Name = "hl"; HH.SetAttrs("Width2,ColorBlue");
            FormulaData LL = LLV(REF(OST, 1), 144); LL.Name = "ll"; LL.SetAttrs("Width2,ColorBlue");
            FormulaData DIST = HH - LL; DIST.Name = "dist";
            FormulaData TOPFATH = HH - DIST * 0.236; TOPFATH.Name = "hf";
            FormulaData TOPFIRST = HH - DIST * 0.382; TOPFIRST.Name = "cfh";
            FormulaData MID = HH - DIST * 0.5; MID.Name = "Mid"; MID.SetAttrs("Crossdot,ColorBlack");
            FormulaData BOTTOMFIRST = HH - DIST * 0.618; BOTTOMFIRST.Name = "cfl";
            FormulaData BOTTOMFATH = HH - DIST * 0.764; BOTTOMFATH.Name = "lf";
            FormulaData OB1 = FILLRGN(1, HH, TOPFATH); OB1.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData OB2 = FILLRGN(1, TOPFIRST, BOTTOMFIRST); OB2.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData OB3 = FILLRGN(1, LL, BOTTOMFATH); OB3.SetAttrs("ExtendLR,Brush#30FFA500");

            return new FormulaPackage(new FormulaData[]
                { SIGNAL, BULLRISE, BULLFALL, BEARFALL, BEARRISE, UZ, LZ, O3, O4, O5, O6, O7, O8, NF, F, HH, LL, MID, OB1, OB2, OB3 }
                , "");
        }
    }
    #endregion
}
