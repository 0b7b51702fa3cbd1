/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint,
 * (OPEN + CLOSE) / 2, with periods from 6 to 132 in steps of 6. Each filter is compared with every
 * slower filter and, separately, with every faster one. The passing comparisons on each side are
 * counted, and half their difference gives Str, which runs from -10.5 to 10.5. From Str, Run
 * derives lagged copies, rising and falling plot segments, a clipped band around a 34-bar mean,
 * and crossing signals. Everything is returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_22MA_Buttered_Strength_6X_Template : FormulaBase
    {
        /// <summary>
        /// Display name for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
            }
        }
        public override string Description
        {
            get
            {
                // The description is left empty.
                return "";
            }
        }

        /// <summary>
        /// Holds no state of its own, because every series is built inside Run from the provider
        /// passed in.
        /// </summary>
        public HK_22MA_Buttered_Strength_6X_Template()
        {
        }

        /// <summary>
        /// Computes every output series for the bars supplied by DP; the order of steps follows the
        /// data dependencies.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must run first, because OPEN and CLOSE read their bars through base.DataProvider.
            base.DataProvider = DP;
            // X1 is the fastest filter (period 6). Each later Xn uses period 6·n, so X22 uses 132.
            // The index order matters because the Cu and Cd tests treat a lower index as faster.
            FormulaData X1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 6); X1.Name = "X1";
            FormulaData X2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 12); X2.Name = "X2";
            FormulaData X3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 18); X3.Name = "X3";
            FormulaData X4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 24); X4.Name = "X4";
            FormulaData X5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 30); X5.Name = "X5";
            FormulaData X6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 36); X6.Name = "X6";
            FormulaData X7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 42); X7.Name = "X7";
            FormulaData X8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 48); X8.Name = "X8";
            FormulaData X9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 54); X9.Name = "X9";
            FormulaData X10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 60); X10.Name = "X10";
            FormulaData X11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 66); X11.Name = "X11";
            FormulaData X12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 72); X12.Name = "X12";
            FormulaData X13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 78); X13.Name = "X13";
            FormulaData X14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 84); X14.Name = "X14";
            FormulaData X15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 90); X15.Name = "X15";
            FormulaData X16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 96); X16.Name = "X16";
            FormulaData X17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 102); X17.Name = "X17";
            FormulaData X18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 108); X18.Name = "X18";
            FormulaData X19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 114); X19.Name = "X19";
            FormulaData X20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 120); X20.Name = "X20";
            FormulaData X21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 126); X21.Name = "X21";
            FormulaData X22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)) / (2), 132); X22.Name = "X22";

            // Cu1 is true on a bar where X1 is at least the nested MAX of X2…X22, that is, every
            // slower filter. Each following Cu drops the leading term, so Cu(i) tests Xi against
            // X(i+1)…X22.
            FormulaData Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))))); Cu1.Name = "Cu1";
            FormulaData Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))); Cu2.Name = "Cu2";
            FormulaData Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))); Cu3.Name = "Cu3";
            FormulaData Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))); Cu4.Name = "Cu4";
            FormulaData Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))); Cu5.Name = "Cu5";
            FormulaData Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))); Cu6.Name = "Cu6";
            FormulaData Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))); Cu7.Name = "Cu7";
            FormulaData Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))); Cu8.Name = "Cu8";
            FormulaData Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))); Cu9.Name = "Cu9";
            FormulaData Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))); Cu10.Name = "Cu10";
            FormulaData Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))); Cu11.Name = "Cu11";
            FormulaData Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))); Cu12.Name = "Cu12";
            FormulaData Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))); Cu13.Name = "Cu13";
            FormulaData Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))); Cu14.Name = "Cu14";
            FormulaData Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))); Cu15.Name = "Cu15";
            FormulaData Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))); Cu16.Name = "Cu16";
            FormulaData Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))); Cu17.Name = "Cu17";
            FormulaData Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22))); Cu18.Name = "Cu18";
            FormulaData Cu19 = X19 >= MAX(X20, MAX(X21, X22)); Cu19.Name = "Cu19";
            FormulaData Cu20 = X20 >= MAX(X21, X22); Cu20.Name = "Cu20";
            // The last upward test reduces to a single pairwise comparison, because only X22 is
            // slower than X21.
            FormulaData Cu21 = X21 >= X22; Cu21.Name = "Cu21";

            // This is the mirror of the Cu block. Cd1 asks whether the slowest filter X22 is at
            // least every faster one, and Cd(k) tests X(23−k) against X(22−k)…X1.
            FormulaData Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))))); Cd1.Name = "Cd1";
            FormulaData Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))); Cd2.Name = "Cd2";
            FormulaData Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))); Cd3.Name = "Cd3";
            FormulaData Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))); Cd4.Name = "Cd4";
            FormulaData Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))); Cd5.Name = "Cd5";
            FormulaData Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))); Cd6.Name = "Cd6";
            FormulaData Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))); Cd7.Name = "Cd7";
            FormulaData Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))); Cd8.Name = "Cd8";
            FormulaData Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))); Cd9.Name = "Cd9";
            FormulaData Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))); Cd10.Name = "Cd10";
            FormulaData Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))); Cd11.Name = "Cd11";
            FormulaData Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))); Cd12.Name = "Cd12";
            FormulaData Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))); Cd13.Name = "Cd13";
            FormulaData Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))); Cd14.Name = "Cd14";
            FormulaData Cd15 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))); Cd15.Name = "Cd15";
            FormulaData Cd16 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))); Cd16.Name = "Cd16";
            FormulaData Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))); Cd17.Name = "Cd17";
            FormulaData Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1))); Cd18.Name = "Cd18";
            FormulaData Cd19 = X4 >= MAX(X3, MAX(X2, X1)); Cd19.Name = "Cd19";
            FormulaData Cd20 = X3 >= MAX(X2, X1); Cd20.Name = "Cd20";
            // The last downward test compares X2 with X1 alone.
            FormulaData Cd21 = X2 >= X1; Cd21.Name = "Cd21";


            // Adding the 21 comparison series gives TUP, which is taken to be 0 to 21 per bar, one
            // for each true Cu. TDN counts the true Cd tests in the same way. The output names are
            // "Tup" and "Tdn".
            FormulaData TUP = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21; TUP.Name = "Tup";
            FormulaData TDN = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21; TDN.Name = "Tdn";

            // Example: with the filters strictly ordered X1 > X2 > … > X22, all 21 Cu tests hold
            // and no Cd test holds, so Str = 0.5·(21 − 0) = 10.5. The reverse ordering gives
            // −10.5. If all filters are equal, both sides count 21 because the tests use ≥, and
            // Str = 0.
            FormulaData Str = (.5) * (TUP - TDN); Str.Name = "Str";
            // StrR holds Str from one bar earlier. StrR2–StrR4 lag it by 2, 3 and 4 bars. These
            // lagged copies are only returned for display, except StrR, which also feeds StrRBull,
            // StrRBear and StrS.
            FormulaData StrR = REF(Str, 1); StrR.Name = "StrR";
            FormulaData StrR2 = REF(Str, 2); StrR2.Name = "StrR2";
            FormulaData StrR3 = REF(Str, 3); StrR3.Name = "StrR3";
            FormulaData StrR4 = REF(Str, 4); StrR4.Name = "StrR4";

            // Keeps Str where it did not fall since the previous bar and sets NaN elsewhere, so
            // the blue line is drawn only in rising stretches. Because both tests use ≥ / ≤, a
            // flat bar appears in both the blue and the red series.
            FormulaData StrBull = IF((Str >= REF(Str, 1)), Str, double.NaN); StrBull.Name = "StrBull"; StrBull.SetAttrs("ColorBlue,Partline,Width2");
            // This is the falling counterpart, drawn in red.
            FormulaData StrBear = IF((Str <= REF(Str, 1)), Str, double.NaN); StrBear.Name = "StrBear"; StrBear.SetAttrs("ColorRed,Partline,Width2");

            // These are the same rising and falling segments, applied to the one-bar-lagged StrR.
            FormulaData StrRBull = IF((StrR >= REF(StrR, 1)), StrR, double.NaN); StrRBull.Name = "StrRBull"; StrRBull.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrRBear = IF((StrR <= REF(StrR, 1)), StrR, double.NaN); StrRBear.Name = "StrRBear"; StrRBear.SetAttrs("ColorRed,Partline,Width2");

            // The upper band is the 34-bar mean of Str plus 1.618 standard deviations, capped at
            // 10.5, the highest value Str can take. Example: mean 6 and deviation 3 give 6 + 4.854
            // = 10.854, which is clipped to 10.5.
            FormulaData UZA = IF((MA(Str, 34) + (1.618 * STD(Str, 34))) >= 10.5, 10.5, MA(Str, 34) + (1.618 * STD(Str, 34))); UZA.Name = "UZA"; UZA.SetAttrs("width2,ColorBlack");
            // The lower band uses the mean minus 1.618 deviations, floored at −10.5, so it never
            // falls below Str's reachable minimum.
            FormulaData LZA = IF((MA(Str, 34) - (1.618 * STD(Str, 34))) <= -10.5, -10.5, MA(Str, 34) - (1.618 * STD(Str, 34))); LZA.Name = "LZA"; LZA.SetAttrs("Width2,ColorBlack");

            // Gives 1 on the bar where Str crosses above LZA, −1 where it crosses below, and 0 on
            // every other bar. The nested IF checks the upward cross first.
            FormulaData LZAS = IF(CROSSABOVE(Str, LZA), 1, IF(CROSSBELOW(Str, LZA), -1, 0)); LZAS.Name = "LZAS";
            // Gives the same three-state crossing signal against the capped upper band UZA.
            FormulaData UZAS = IF(CROSSABOVE(Str, UZA), 1, IF(CROSSBELOW(Str, UZA), -1, 0)); UZAS.Name = "UZAS";
            // Crossing the one-bar-lagged copy marks a bar where Str reverses direction. It gives
            // 1 when Str turns up through StrR and −1 when it turns down.
            FormulaData StrS = IF(CROSSABOVE(Str, StrR), 1, IF(CROSSBELOW(Str, StrR), -1, 0)); StrS.Name = "StrS";

            // The array order fixes the order in which the fourteen series are handed back.
            // Intermediate series such as X1…X22, the Cu and Cd tests, TUP and TDN are computed
            // but not returned.
            return new FormulaPackage(new[] { Str, StrR, StrR2, StrR3, StrR4, StrBull, StrBear, StrRBull, StrRBear, UZA, LZA, LZAS, UZAS, StrS }, "");
        }
    }
}
