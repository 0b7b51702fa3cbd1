/*
 * Builds a chart overlay in a single Run call that reads prices from the data provider and returns
 * a fixed list of series. A typical-price band with two widths comes first, then Tenkan, Kijun,
 * Chikou and a shifted cloud with shaded regions, then short typical-price averages with their own
 * fill. Twenty two-pole Butterworth filters of the open/close midpoint, with periods stepping up
 * from BL by INC, feed per-filter slope flags and four-level codes. DALDARA then gates 24
 * price-bar series so that only the group for its mode can hold prices. The flags, codes and
 * totals are never returned; they only decide which bars are kept.
 */
using VALLATRO.HK;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart overlay that draws a BBN-bar band with two widths, an Ichimoku cloud, short
    /// typical-price averages and up to 24 coloured price-bar series. DALDARA picks which price-bar
    /// series can ever be non-NaN, so at most one colouring scheme shows at a time.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Madrid_MA_Buttered_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Indicator inputs, all held as doubles. DALDARA is compared with == further down, so a
        /// non-whole DALDARA matches no mode and leaves every price-bar series NaN.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Sets the high/low lookback for Kijun. The code also reuses it as the forward shift of
        /// both Senkou lines and as the Chikou offset, and doubles it for the Senkou B lookback.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou_Plt is only compared with 0: a value of 0 leaves Chikou NaN on every bar, and any
        /// other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// BBN is the lookback for both the typical-price average and the population standard
        /// deviation that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 and P2 multiply the same standard deviation, so P1 gives the inner band pair and P2
        /// the outer pair. With the defaults the outer bands sit twice as far from MID as the inner
        /// ones.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// The value is fixed for the whole Run, so every per-bar DALDARA test in the AA series is
        /// either true on all bars or false on all bars.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// BL is the period of the first Butterworth filter; each following filter adds INC to it.
        /// </summary>
        public double BL;
        /// <summary>
        /// INC is the period step between consecutive filters. With BL 3 and INC 3 the periods are
        /// 3, 6, 9 and so on up to 3 + 19 × 3 = 60 for the twentieth filter.
        /// </summary>
        public double INC;
        /// <summary>
        /// LB shifts every filter output back by the same number of bars. The default of 0 leaves
        /// them unshifted.
        /// </summary>
        public double LB;

        /// <summary>
        /// Registers the inputs in the same order as the fields. Each AddParam gives a name, a
        /// default and two bounds, apparently the minimum and maximum.
        /// </summary>
        public DALDARA_HK_Madrid_MA_Buttered_IC_BB60_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Discrete);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Discrete);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Discrete);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Discrete);
            // P1 and P2 have fractional defaults and bounds although they are marked Discrete, so
            // the multipliers are not limited to whole numbers by these calls.
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.Discrete);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Discrete);
            // DALDARA 0 colours no bars. 1 uses the BSL reset counts, 2 to 21 use C1 to C20, 22 uses
            // the DD/DD1 envelope and 23 uses Tenkan/Kijun.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Discrete);
            // BL and Inc both start at 2. Under these bounds the smallest filter period is 2 and
            // the largest is 2 + 19 × 2 = 40.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Discrete);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Discrete);
            // LB may be 0, which makes the REF around every filter an identity shift.
            AddParam("LB", "0", "0", "100", "", FormulaParamType.Discrete);
        }
        
        /// <summary>
        /// Builds every series as a whole-series expression in one pass and hands the drawable ones
        /// back in the FormulaPackage. Nothing is kept between calls except the input fields.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must run first, because H, L, C, OPEN, CLOSE and STOCK below are read through this
            // provider.
            DataProvider = DP;

            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
            // bar so the current bar does not enter its own centre line.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band is MID plus or minus a multiple of STDP(CLOSE, BBN). For example, with MID
            // 100 and STDP 2, P1 1 gives HL 102 and LL 98, and P2 2 gives HL2 104 and LL2 96. MID
            // is shifted one bar but STDP is not, so the width uses the current bar's close.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");


            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair repeats the inner formulas with P2 in place of P1.
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");


            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Every returned line gets SETTEXTVISIBLE false. The same call appears after each
            // group below.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);


            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // lookbacks. For example, a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            var TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            var KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            // Chikou is REF with a negative offset, which shifts C in the opposite direction to
            // the positive offsets used elsewhere. When Chikou_Plt is 0 it is NaN on every bar, so
            // nothing is drawn.
            var CHIKOU = (IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD)));

            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the channel between Tenkan and Kijun whichever of the two is on
            // top. The fills below and the mode 23 bar tests rely on this ordering.
            var MNTK = MIN(TENKAN, KIJUN);
            var MXTK = MAX(TENKAN, KIJUN);
            // BLTK and BRTK are complementary flags that are named but not returned. The same
            // holds for BLSAB and BRSAB below.
            var BLTK = TENKAN >= KIJUN;
            var BRTK = TENKAN < KIJUN;
            MNTK.Name = "MnTK";
            MXTK.Name = "MxTK";
            BLTK.Name = "BLTK";
            BRTK.Name = "BRTK";

            // Senkou A is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back, so each bar shows
            // the value from 26 bars earlier with the defaults.
            var SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            // Senkou B uses a lookback of twice KIJUNPERIOD, 52 bars with the defaults, and is
            // shifted by the same KIJUNPERIOD as Senkou A.
            var SENKOUB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            var MNSAB = MIN(SENKOUA, SENKOUB);
            var MXSAB = MAX(SENKOUA, SENKOUB);
            var BLSAB = SENKOUA >= SENKOUB;
            var BRSAB = SENKOUA < SENKOUB;
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            MNSAB.Name = "MnSAB";
            MXSAB.Name = "MxSAB";
            BLSAB.Name = "BLSAB";
            BRSAB.Name = "BRSAB";

            // Shades from MnTK to MxSAB only where the lower of Tenkan/Kijun is above the top of
            // the cloud, that is, where the whole Tenkan/Kijun pair clears the cloud.
            var LGK = FILLRGN((MNTK > MXSAB), MNTK, MXSAB);
            LGK.SetAttrs("Brush#307FFF00");
            // This fill is the mirror case: the upper of Tenkan/Kijun is below the bottom of the
            // cloud, and the gap between them is shaded.
            var LRK = FILLRGN((MXTK < MNSAB), MXTK, MNSAB);
            LRK.SetAttrs("Brush#30F4A460");
            // The cloud fill is split by which Senkou line is higher. When the two are equal
            // neither condition holds and that bar is left unshaded.
            var LGC = FILLRGN((SENKOUA > SENKOUB), SENKOUA, SENKOUB);
            LGC.SetAttrs("Brush#300000FF");
            // The bounds are passed in the same order as in the fill above; only the condition
            // decides which colour fills the cloud.
            var LRC = FILLRGN((SENKOUB > SENKOUA), SENKOUA, SENKOUB);
            LRC.SetAttrs("Brush#30FF0000");
            // Shades the space between Tenkan and Kijun by their order. As with the cloud, bars
            // where they are equal get no fill.
            var LGG = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN);
            LGG.SetAttrs("Brush#3500FFFF");
            var LRR = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN);
            LRR.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);


            // DD is a 3-bar typical-price average from the previous bar. DD1 is that same line one
            // bar further back, so the pair shows DD's latest one-bar change.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            var DD1 = REF(DD, 1);
            // WD is the same one-bar-shifted typical-price average over 15 bars. It is drawn but
            // used in no test.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower edges of the DD/DD1 envelope, and mode 22
            // classifies the close against them.
            var PLMX = MAX(DD, DD1);
            var PLMN = MIN(DD, DD1);
            PLMX.Name = "PLmx";
            PLMN.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The fill colour follows DD's direction: one brush where DD rose over the prior bar
            // and another where it fell. An unchanged DD gets neither.
            var GRK = FILLRGN(DD > DD1, DD, DD1);
            GRK.SetAttrs("Brush#5000FF00");
            var RRK = FILLRGN(DD < DD1, DD, DD1);
            RRK.SetAttrs("Brush#80008000");

            // Each filter smooths the open/close midpoint with a two-pole Butterworth of period BL
            // + k × INC, for k from 0 to 19, and is then shifted back LB bars. M1 is therefore the
            // fastest filter and M20 the slowest.
            var M1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB);
            M1.Name = "B1";

            var M2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB);
            M2.Name = "B2";

            var M3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB);
            M3.Name = "B3";

            var M4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB);
            M4.Name = "B4";

            var M5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB);
            M5.Name = "B5";

            var M6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB);
            M6.Name = "B6";

            var M7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB);
            M7.Name = "B7";

            var M8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB);
            M8.Name = "B8";

            var M9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB);
            M9.Name = "B9";

            var M10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB);
            M10.Name = "B10";

            var M11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB);
            M11.Name = "B11";

            var M12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB);
            M12.Name = "B12";

            var M13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB);
            M13.Name = "B13";

            var M14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB);
            M14.Name = "B14";

            var M15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB);
            M15.Name = "B15";

            var M16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB);
            M16.Name = "B16";

            var M17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB);
            M17.Name = "B17";

            var M18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB);
            M18.Name = "B18";

            var M19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB);
            M19.Name = "B19";

            // M20 has the longest period and serves as the slow reference in every C code below.
            var M20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB);
            M20.Name = "B20";

            // An A flag is 1 where the filter did not fall from the prior bar and 0 otherwise. The
            // twenty A flags are summed into TOTAL.
            var M91 = IF((M1 >= REF(M1, 1)), 1, 0);
            // The C code combines the filter's one-bar slope with whether M1 is at or above M20: 2
            // means not falling and above, 1 not falling and below, -1 falling and above, -2
            // falling and below. For ordinary values the four tests cover every case, so the final
            // 0 is reached only when none of them holds.
            var MM1 = IF(((M1 >= REF(M1, 1)) & (M1 >= M20)), 2,
                         (IF(((M1 >= REF(M1, 1)) & (M1 < M20)), 1,
                         (IF(((M1 < REF(M1, 1)) & (M1 >= M20)), -1,
                         (IF(((M1 < REF(M1, 1)) & (M1 < M20)), -2, 0)))))));
            M91.Name = "A1";
            MM1.Name = "C1";

            var M92 = IF((M2 >= REF(M2, 1)), 1, 0);
            // C2 through C20 repeat the same four-way code, each with its own filter's slope,
            // paired with the same M1 against M20 test used in C1.
            var MM2 = IF(((M2 >= REF(M2, 1)) & (M1 >= M20)), 2,
                         (IF(((M2 >= REF(M2, 1)) & (M1 < M20)), 1,
                         (IF(((M2 < REF(M2, 1)) & (M1 >= M20)), -1,
                         (IF(((M2 < REF(M2, 1)) & (M1 < M20)), -2, 0)))))));
            M92.Name = "A2";
            MM2.Name = "C2";

            var M93 = IF((M3 >= REF(M3, 1)), 1, 0);
            var MM3 = IF(((M3 >= REF(M3, 1)) & (M1 >= M20)), 2,
                         (IF(((M3 >= REF(M3, 1)) & (M1 < M20)), 1,
                         (IF(((M3 < REF(M3, 1)) & (M1 >= M20)), -1,
                         (IF(((M3 < REF(M3, 1)) & (M1 < M20)), -2, 0)))))));
            M93.Name = "A3";
            MM3.Name = "C3";

            var M94 = IF((M4 >= REF(M4, 1)), 1, 0);
            var MM4 = IF(((M4 >= REF(M4, 1)) & (M1 >= M20)), 2,
                         (IF(((M4 >= REF(M4, 1)) & (M1 < M20)), 1,
                         (IF(((M4 < REF(M4, 1)) & (M1 >= M20)), -1,
                         (IF(((M4 < REF(M4, 1)) & (M1 < M20)), -2, 0)))))));
            M94.Name = "A4";
            MM4.Name = "C4";

            var M95 = IF((M5 >= REF(M5, 1)), 1, 0);
            var MM5 = IF(((M5 >= REF(M5, 1)) & (M1 >= M20)), 2,
                         (IF(((M5 >= REF(M5, 1)) & (M1 < M20)), 1,
                         (IF(((M5 < REF(M5, 1)) & (M1 >= M20)), -1,
                         (IF(((M5 < REF(M5, 1)) & (M1 < M20)), -2, 0)))))));
            M95.Name = "A5";
            MM5.Name = "C5";

            var M96 = IF((M6 >= REF(M6, 1)), 1, 0);
            var MM6 = IF(((M6 >= REF(M6, 1)) & (M1 >= M20)), 2,
                         (IF(((M6 >= REF(M6, 1)) & (M1 < M20)), 1,
                         (IF(((M6 < REF(M6, 1)) & (M1 >= M20)), -1,
                         (IF(((M6 < REF(M6, 1)) & (M1 < M20)), -2, 0)))))));
            M96.Name = "A6";
            MM6.Name = "C6";

            var M97 = IF((M7 >= REF(M7, 1)), 1, 0);
            var MM7 = IF(((M7 >= REF(M7, 1)) & (M1 >= M20)), 2,
                         (IF(((M7 >= REF(M7, 1)) & (M1 < M20)), 1,
                         (IF(((M7 < REF(M7, 1)) & (M1 >= M20)), -1,
                         (IF(((M7 < REF(M7, 1)) & (M1 < M20)), -2, 0)))))));
            M97.Name = "A7";
            MM7.Name = "C7";

            var M98 = IF((M8 >= REF(M8, 1)), 1, 0);
            var MM8 = IF(((M8 >= REF(M8, 1)) & (M1 >= M20)), 2,
                         (IF(((M8 >= REF(M8, 1)) & (M1 < M20)), 1,
                         (IF(((M8 < REF(M8, 1)) & (M1 >= M20)), -1,
                         (IF(((M8 < REF(M8, 1)) & (M1 < M20)), -2, 0)))))));
            M98.Name = "A8";
            MM8.Name = "C8";

            var M99 = IF((M9 >= REF(M9, 1)), 1, 0);
            var MM9 = IF(((M9 >= REF(M9, 1)) & (M1 >= M20)), 2,
                         (IF(((M9 >= REF(M9, 1)) & (M1 < M20)), 1,
                         (IF(((M9 < REF(M9, 1)) & (M1 >= M20)), -1,
                         (IF(((M9 < REF(M9, 1)) & (M1 < M20)), -2, 0)))))));
            M99.Name = "A9";
            MM9.Name = "C9";

            var M910 = IF((M10 >= REF(M10, 1)), 1, 0);
            var MM10 = IF(((M10 >= REF(M10, 1)) & (M1 >= M20)), 2,
                          (IF(((M10 >= REF(M10, 1)) & (M1 < M20)), 1,
                          (IF(((M10 < REF(M10, 1)) & (M1 >= M20)), -1,
                          (IF(((M10 < REF(M10, 1)) & (M1 < M20)), -2, 0)))))));
            M910.Name = "A10";
            MM10.Name = "C10";

            var M911 = IF((M11 >= REF(M11, 1)), 1, 0);
            var MM11 = IF(((M11 >= REF(M11, 1)) & (M1 >= M20)), 2,
                          (IF(((M11 >= REF(M11, 1)) & (M1 < M20)), 1,
                          (IF(((M11 < REF(M11, 1)) & (M1 >= M20)), -1,
                          (IF(((M11 < REF(M11, 1)) & (M1 < M20)), -2, 0)))))));
            M911.Name = "A11";
            MM11.Name = "C11";

            var M912 = IF((M12 >= REF(M12, 1)), 1, 0);
            var MM12 = IF(((M12 >= REF(M12, 1)) & (M1 >= M20)), 2,
                          (IF(((M12 >= REF(M12, 1)) & (M1 < M20)), 1,
                          (IF(((M12 < REF(M12, 1)) & (M1 >= M20)), -1,
                          (IF(((M12 < REF(M12, 1)) & (M1 < M20)), -2, 0)))))));
            M912.Name = "A12";
            MM12.Name = "C12";

            var M913 = IF((M13 >= REF(M13, 1)), 1, 0);
            var MM13 = IF(((M13 >= REF(M13, 1)) & (M1 >= M20)), 2,
                          (IF(((M13 >= REF(M13, 1)) & (M1 < M20)), 1,
                          (IF(((M13 < REF(M13, 1)) & (M1 >= M20)), -1,
                          (IF(((M13 < REF(M13, 1)) & (M1 < M20)), -2, 0)))))));
            M913.Name = "A13";
            MM13.Name = "C13";

            var M914 = IF((M14 >= REF(M14, 1)), 1, 0);
            var MM14 = IF(((M14 >= REF(M14, 1)) & (M1 >= M20)), 2,
                          (IF(((M14 >= REF(M14, 1)) & (M1 < M20)), 1,
                          (IF(((M14 < REF(M14, 1)) & (M1 >= M20)), -1,
                          (IF(((M14 < REF(M14, 1)) & (M1 < M20)), -2, 0)))))));
            M914.Name = "A14";
            MM14.Name = "C14";

            var M915 = IF((M15 >= REF(M15, 1)), 1, 0);
            var MM15 = IF(((M15 >= REF(M15, 1)) & (M1 >= M20)), 2,
                          (IF(((M15 >= REF(M15, 1)) & (M1 < M20)), 1,
                          (IF(((M15 < REF(M15, 1)) & (M1 >= M20)), -1,
                          (IF(((M15 < REF(M15, 1)) & (M1 < M20)), -2, 0)))))));
            M915.Name = "A15";
            MM15.Name = "C15";

            var M916 = IF((M16 >= REF(M16, 1)), 1, 0);
            var MM16 = IF(((M16 >= REF(M16, 1)) & (M1 >= M20)), 2,
                          (IF(((M16 >= REF(M16, 1)) & (M1 < M20)), 1,
                          (IF(((M16 < REF(M16, 1)) & (M1 >= M20)), -1,
                          (IF(((M16 < REF(M16, 1)) & (M1 < M20)), -2, 0)))))));
            M916.Name = "A16";
            MM16.Name = "C16";

            var M917 = IF((M17 >= REF(M17, 1)), 1, 0);
            var MM17 = IF(((M17 >= REF(M17, 1)) & (M1 >= M20)), 2,
                          (IF(((M17 >= REF(M17, 1)) & (M1 < M20)), 1,
                          (IF(((M17 < REF(M17, 1)) & (M1 >= M20)), -1,
                          (IF(((M17 < REF(M17, 1)) & (M1 < M20)), -2, 0)))))));
            M917.Name = "A17";
            MM17.Name = "C17";

            var M918 = IF((M18 >= REF(M18, 1)), 1, 0);
            var MM18 = IF(((M18 >= REF(M18, 1)) & (M1 >= M20)), 2,
                          (IF(((M18 >= REF(M18, 1)) & (M1 < M20)), 1,
                          (IF(((M18 < REF(M18, 1)) & (M1 >= M20)), -1,
                          (IF(((M18 < REF(M18, 1)) & (M1 < M20)), -2, 0)))))));
            M918.Name = "A18";
            MM18.Name = "C18";

            var M919 = IF((M19 >= REF(M19, 1)), 1, 0);
            var MM19 = IF(((M19 >= REF(M19, 1)) & (M1 >= M20)), 2,
                          (IF(((M19 >= REF(M19, 1)) & (M1 < M20)), 1,
                          (IF(((M19 < REF(M19, 1)) & (M1 >= M20)), -1,
                          (IF(((M19 < REF(M19, 1)) & (M1 < M20)), -2, 0)))))));
            M919.Name = "A19";
            MM19.Name = "C19";

            var M920 = IF((M20 >= REF(M20, 1)), 1, 0);
            var MM20 = IF(((M20 >= REF(M20, 1)) & (M1 >= M20)), 2,
                          (IF(((M20 >= REF(M20, 1)) & (M1 < M20)), 1,
                          (IF(((M20 < REF(M20, 1)) & (M1 >= M20)), -1,
                          (IF(((M20 < REF(M20, 1)) & (M1 < M20)), -2, 0)))))));
            M920.Name = "A20";
            MM20.Name = "C20";

            // TOTAL counts the filters that did not fall on this bar, so it ranges from 0 to 20.
            // For example, 14 means fourteen of the twenty filters were flat or rising.
            var TOTAL = M91 + M92 + M93 + M94 + M95 + M96 + M97 + M98 + M99 + M910 + M911 + M912 + M913 + M914 + M915 + M916 + M917 + M918 + M919 + M920;
            // TotalA is a 5-bar average of TOTAL. It and TOTAL are named and styled but are not in
            // the returned package.
            var TOTALA = MA(TOTAL, 5);
            // BSL records TOTAL's one-bar direction: a rise from 12 to 14 gives 1, a drop gives
            // -1, and an unchanged count gives 0.
            var BSL = IF((TOTAL > REF(TOTAL, 1)), 1,
                                               (IF((TOTAL < REF(TOTAL, 1)), -1,
                                                                            0)));
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width3,ColorBlack");
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width3,ColorRed");
            BSL.Name = "BSL";
            // Closeup and CloseDn split every bar by its close against the prior close, with an
            // unchanged close counted as up. Each colour pair below uses them to choose the hollow
            // or the filled variant.
            var CLOSEUP = CLOSE >= REF(CLOSE, 1);
            var CLOSEDN = CLOSE < REF(CLOSE, 1);
            CLOSEUP.Name = "Closeup";
            CLOSEDN.Name = "CloseDn";

            // Mode 1 feeds BARSSINCEWITHRESET directly into the &. Its first condition is the bar
            // where BSL turns to -1 and its second is the bar where BSL turns to 1. AA1 and AA2
            // take this order and AA3 and AA4 take the reverse.
            var AA1 = IF(((DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & CLOSEUP), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(((DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & CLOSEDN), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 swap the two BSL turn conditions used by AA1 and AA2, and draw green in
            // place of dark red.
            var AA3 = IF(((DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & CLOSEUP), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA4 = IF(((DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & CLOSEDN), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // In modes 2 to 21, mode n reads code C(n-1). For example, DALDARA 2 reads C1 and DALDARA 21
            // reads C20. This series keeps falling-below bars with an up close.
            var AA5 = IF(((DALDARA == 2) & MM1 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 3) & MM2 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 4) & MM3 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 5) & MM4 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 6) & MM5 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 7) & MM6 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 8) & MM7 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 9) & MM8 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 10) & MM9 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 11) & MM10 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 12) & MM11 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 13) & MM12 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 14) & MM13 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 15) & MM14 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 16) & MM15 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 17) & MM16 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 18) & MM17 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 19) & MM18 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 20) & MM19 == -2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 21) & MM20 == -2 & CLOSEUP), STOCK,
                      double.NaN))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // This is the filled counterpart of AA5: the same code -2, for bars whose close fell.
            var AA6 = IF(((DALDARA == 2) & MM1 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 3) & MM2 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 4) & MM3 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 5) & MM4 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 6) & MM5 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 7) & MM6 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 8) & MM7 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 9) & MM8 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 10) & MM9 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 11) & MM10 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 12) & MM11 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 13) & MM12 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 14) & MM13 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 15) & MM14 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 16) & MM15 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 17) & MM16 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 18) & MM17 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 19) & MM18 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 20) & MM19 == -2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 21) & MM20 == -2 & CLOSEDN), STOCK,
                      double.NaN))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 take code 2, where the chosen filter is not falling and M1 is at or
            // above M20. For example, with DALDARA 5 they test C4.
            var AA7 = IF(((DALDARA == 2) & MM1 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 3) & MM2 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 4) & MM3 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 5) & MM4 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 6) & MM5 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 7) & MM6 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 8) & MM7 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 9) & MM8 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 10) & MM9 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 11) & MM10 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 12) & MM11 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 13) & MM12 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 14) & MM13 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 15) & MM14 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 16) & MM15 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 17) & MM16 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 18) & MM17 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 19) & MM18 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 20) & MM19 == 2 & CLOSEUP), STOCK,
                      IF(((DALDARA == 21) & MM20 == 2 & CLOSEUP), STOCK,
                      double.NaN))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            var AA8 = IF(((DALDARA == 2) & MM1 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 3) & MM2 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 4) & MM3 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 5) & MM4 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 6) & MM5 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 7) & MM6 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 8) & MM7 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 9) & MM8 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 10) & MM9 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 11) & MM10 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 12) & MM11 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 13) & MM12 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 14) & MM13 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 15) & MM14 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 16) & MM15 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 17) & MM16 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 18) & MM17 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 19) & MM18 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 20) & MM19 == 2 & CLOSEDN), STOCK,
                      IF(((DALDARA == 21) & MM20 == 2 & CLOSEDN), STOCK,
                      double.NaN))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            // AA9 and AA10 take code -1: the chosen filter is falling while M1 is at or above M20.
            var AA9 = IF(((DALDARA == 2) & MM1 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 3) & MM2 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 4) & MM3 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 5) & MM4 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 6) & MM5 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 7) & MM6 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 8) & MM7 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 9) & MM8 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 10) & MM9 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 11) & MM10 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 12) & MM11 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 13) & MM12 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 14) & MM13 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 15) & MM14 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 16) & MM15 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 17) & MM16 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 18) & MM17 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 19) & MM18 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 20) & MM19 == -1 & CLOSEUP), STOCK,
                      IF(((DALDARA == 21) & MM20 == -1 & CLOSEUP), STOCK,
                      double.NaN))))))))))))))))))));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA10 = IF(((DALDARA == 2) & MM1 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 3) & MM2 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 4) & MM3 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 5) & MM4 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 6) & MM5 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 7) & MM6 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 8) & MM7 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 9) & MM8 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 10) & MM9 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 11) & MM10 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 12) & MM11 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 13) & MM12 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 14) & MM13 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 15) & MM14 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 16) & MM15 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 17) & MM16 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 18) & MM17 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 19) & MM18 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 20) & MM19 == -1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 21) & MM20 == -1 & CLOSEDN), STOCK,
                       double.NaN))))))))))))))))))));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA11 and AA12 take code 1: the chosen filter is not falling while M1 is below M20.
            // The four codes, each split by Closeup and CloseDn, make up the eight series used in
            // modes 2 to 21.
            var AA11 = IF(((DALDARA == 2) & MM1 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 3) & MM2 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 4) & MM3 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 5) & MM4 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 6) & MM5 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 7) & MM6 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 8) & MM7 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 9) & MM8 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 10) & MM9 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 11) & MM10 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 12) & MM11 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 13) & MM12 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 14) & MM13 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 15) & MM14 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 16) & MM15 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 17) & MM16 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 18) & MM17 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 19) & MM18 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 20) & MM19 == 1 & CLOSEUP), STOCK,
                       IF(((DALDARA == 21) & MM20 == 1 & CLOSEUP), STOCK,
                       double.NaN))))))))))))))))))));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA12 = IF(((DALDARA == 2) & MM1 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 3) & MM2 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 4) & MM3 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 5) & MM4 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 6) & MM5 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 7) & MM6 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 8) & MM7 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 9) & MM8 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 10) & MM9 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 11) & MM10 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 12) & MM11 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 13) & MM12 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 14) & MM13 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 15) & MM14 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 16) & MM15 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 17) & MM16 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 18) & MM17 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 19) & MM18 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 20) & MM19 == 1 & CLOSEDN), STOCK,
                       IF(((DALDARA == 21) & MM20 == 1 & CLOSEDN), STOCK,
                       double.NaN))))))))))))))))))));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            // Mode 22 places the close below, at or above, or inside the DD/DD1 envelope. A close
            // exactly on PLmn, below PLmx, is gold.
            var AA13 = IF(((DALDARA == 22) & CLOSE < PLMN & CLOSEUP), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Filled red marks a close under the envelope that is also lower than the prior close.
            var AA14 = IF(((DALDARA == 22) & CLOSE < PLMN & CLOSEDN), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close equal to PLmx counts as above, so the three envelope tests never overlap.
            var AA15 = IF(((DALDARA == 22) & CLOSE >= PLMX & CLOSEUP), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF(((DALDARA == 22) & CLOSE >= PLMX & CLOSEDN), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, with DD 101 and DD1 99, a close of 100 lies in the gold range [99,
            // 101), a close of 101 is blue and a close of 98.5 is red.
            var AA17 = IF(((DALDARA == 22) & CLOSE >= PLMN & CLOSE < PLMX & CLOSEUP), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF(((DALDARA == 22) & CLOSE >= PLMN & CLOSE < PLMX & CLOSEDN), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-way split against the Tenkan/Kijun channel. A close
            // exactly on MnTK, below MxTK, is gold.
            var AA19 = IF(((DALDARA == 23) & CLOSE < MNTK & CLOSEUP), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA20 = IF(((DALDARA == 23) & CLOSE < MNTK & CLOSEDN), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The blue test uses >= on MxTK, so when Tenkan equals Kijun the gold range is empty
            // and every close is either red or blue.
            var AA21 = IF(((DALDARA == 23) & CLOSE >= MXTK & CLOSEUP), STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA22 = IF(((DALDARA == 23) & CLOSE >= MXTK & CLOSEDN), STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA23 = IF(((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & CLOSEUP), STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA24 = IF(((DALDARA == 23) & CLOSE >= MNTK & CLOSE < MXTK & CLOSEDN), STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Every price-bar series gets SETTEXTVISIBLE false, the same call applied to the lines
            // above.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);


            // Only these 45 series reach the chart, and their order here is the order in the
            // package. MnTK, MxTK, PLmx, PLmn, the filters, the A and C codes, TOTAL, TotalA and
            // BSL are computed but not included.
            return new FormulaPackage(
            new FormulaData[] { MID, HL, LL, HL2, LL2,
                                TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, LGK, LRK, LGC, LRC, LGG, LRR,
                                DD, DD1, WD,GRK,RRK,
                                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,
                                AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24}, "");
                                }

            /// <summary>
            /// LongName returns a fixed display name for the indicator.
            /// </summary>
            public override string LongName 
            {
                get
                {
                    return "Clouds";
                }
            }

            /// <summary>
            /// Description returns a fixed help text about the cloud method. It says nothing about
            /// the band, the filters or the DALDARA modes.
            /// </summary>
            public override string Description
            {
                get
                {
                    // The string contains \n\n, which splits the text into two paragraphs.
                    return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
                }
            }

        }
    }
