/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth smoothings of the bar midpoint
 * and returns it, with bands and fills, for plotting. Run stores the data provider, filters (OPEN
 * + CLOSE) / 2 at periods 7 to 154 in steps of 7, and then counts, bar by bar, how many filters
 * sit at or above every longer-period filter and how many sit at or above every shorter-period
 * one. Half the difference of those two counts is Str, which stays within ±10.5. Str is compared
 * with its one-bar lag to split rising and falling segments, and a 34-bar mean ± 1.618 standard
 * deviations envelope, clamped to the same ±10.5 limits, is drawn around it. Every intermediate
 * series gets a name, but only twelve series are returned.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_22MA_Buttered_Strength_7X : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_22MA_Buttered_Strength_7X()
        {
        }

        /// <summary>
        /// Computes every series in one pass of formula expressions and has no state beyond the
        /// DataProvider assignment, so each call rebuilds everything from the current data.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series below is built; nothing after this line uses DP directly.
            this.DataProvider = DP;

            // The 22 filters share one input, the open/close midpoint, and differ only in period,
            // which rises by 7 per step: X1 uses 7, X2 uses 14, up to X22 at 154. Their index
            // order is therefore shortest to longest period, and the Cu and Cd comparisons below
            // rely on that order.
            JalveVel.Edge.Scripting.FormulaData X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 7.0); X1.Name = "X1";
            JalveVel.Edge.Scripting.FormulaData X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 14.0); X2.Name = "X2";
            JalveVel.Edge.Scripting.FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 21.0); X3.Name = "X3";
            JalveVel.Edge.Scripting.FormulaData X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 28.0); X4.Name = "X4";
            JalveVel.Edge.Scripting.FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35.0); X5.Name = "X5";
            JalveVel.Edge.Scripting.FormulaData X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 42.0); X6.Name = "X6";
            JalveVel.Edge.Scripting.FormulaData X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 49.0); X7.Name = "X7";
            JalveVel.Edge.Scripting.FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 56.0); X8.Name = "X8";
            JalveVel.Edge.Scripting.FormulaData X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 63.0); X9.Name = "X9";
            JalveVel.Edge.Scripting.FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 70.0); X10.Name = "X10";
            JalveVel.Edge.Scripting.FormulaData X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 77.0); X11.Name = "X11";
            JalveVel.Edge.Scripting.FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84.0); X12.Name = "X12";
            JalveVel.Edge.Scripting.FormulaData X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 91.0); X13.Name = "X13";
            JalveVel.Edge.Scripting.FormulaData X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 98.0); X14.Name = "X14";
            JalveVel.Edge.Scripting.FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 105.0); X15.Name = "X15";
            JalveVel.Edge.Scripting.FormulaData X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 112.0); X16.Name = "X16";
            JalveVel.Edge.Scripting.FormulaData X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 119.0); X17.Name = "X17";
            JalveVel.Edge.Scripting.FormulaData X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 126.0); X18.Name = "X18";
            JalveVel.Edge.Scripting.FormulaData X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 133.0); X19.Name = "X19";
            JalveVel.Edge.Scripting.FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 140.0); X20.Name = "X20";
            JalveVel.Edge.Scripting.FormulaData X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 147.0); X21.Name = "X21";
            JalveVel.Edge.Scripting.FormulaData X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 154.0); X22.Name = "X22";

            // Cu1 to Cu21 test whether each filter is at or above the maximum of all longer-period
            // filters after it, so CuN has 22 − N rivals. For example, if on some bar X1 > X2 > …
            // > X22, every Cu test holds. The nested MAX chains are just a pairwise maximum over
            // that tail.
            JalveVel.Edge.Scripting.FormulaData Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))))); Cu1.Name = "Cu1";
            JalveVel.Edge.Scripting.FormulaData Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))); Cu2.Name = "Cu2";
            JalveVel.Edge.Scripting.FormulaData Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))); Cu3.Name = "Cu3";
            JalveVel.Edge.Scripting.FormulaData Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))); Cu4.Name = "Cu4";
            JalveVel.Edge.Scripting.FormulaData Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))); Cu5.Name = "Cu5";
            JalveVel.Edge.Scripting.FormulaData Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))); Cu6.Name = "Cu6";
            JalveVel.Edge.Scripting.FormulaData Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))); Cu7.Name = "Cu7";
            JalveVel.Edge.Scripting.FormulaData Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))); Cu8.Name = "Cu8";
            JalveVel.Edge.Scripting.FormulaData Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))); Cu9.Name = "Cu9";
            JalveVel.Edge.Scripting.FormulaData Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))); Cu10.Name = "Cu10";
            JalveVel.Edge.Scripting.FormulaData Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))); Cu11.Name = "Cu11";
            JalveVel.Edge.Scripting.FormulaData Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))); Cu12.Name = "Cu12";
            JalveVel.Edge.Scripting.FormulaData Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))); Cu13.Name = "Cu13";
            JalveVel.Edge.Scripting.FormulaData Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))); Cu14.Name = "Cu14";
            JalveVel.Edge.Scripting.FormulaData Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))); Cu15.Name = "Cu15";
            JalveVel.Edge.Scripting.FormulaData Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))); Cu16.Name = "Cu16";
            JalveVel.Edge.Scripting.FormulaData Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))); Cu17.Name = "Cu17";
            JalveVel.Edge.Scripting.FormulaData Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22))); Cu18.Name = "Cu18";
            JalveVel.Edge.Scripting.FormulaData Cu19 = X19 >= MAX(X20, MAX(X21, X22)); Cu19.Name = "Cu19";
            JalveVel.Edge.Scripting.FormulaData Cu20 = X20 >= MAX(X21, X22); Cu20.Name = "Cu20";
            // The last Cu test has a single rival, so it needs no MAX.
            JalveVel.Edge.Scripting.FormulaData Cu21 = X21 >= X22; Cu21.Name = "Cu21";
            // Cd1 to Cd21 mirror the Cu tests from the long end: each filter, from X22 down to X2,
            // is tested against the maximum of all shorter-period filters before it. With X1 > X2
            // > … > X22, every Cd test fails, because each filter lies below X1.
            JalveVel.Edge.Scripting.FormulaData Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))))); Cd1.Name = "Cd1";
            JalveVel.Edge.Scripting.FormulaData Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))); Cd2.Name = "Cd2";
            JalveVel.Edge.Scripting.FormulaData Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))); Cd3.Name = "Cd3";
            JalveVel.Edge.Scripting.FormulaData Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))); Cd4.Name = "Cd4";
            JalveVel.Edge.Scripting.FormulaData Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))); Cd5.Name = "Cd5";
            JalveVel.Edge.Scripting.FormulaData Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))); Cd6.Name = "Cd6";
            JalveVel.Edge.Scripting.FormulaData Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))); Cd7.Name = "Cd7";
            JalveVel.Edge.Scripting.FormulaData Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))); Cd8.Name = "Cd8";
            JalveVel.Edge.Scripting.FormulaData Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))); Cd9.Name = "Cd9";
            JalveVel.Edge.Scripting.FormulaData Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))); Cd10.Name = "Cd10";
            JalveVel.Edge.Scripting.FormulaData Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))); Cd11.Name = "Cd11";
            JalveVel.Edge.Scripting.FormulaData Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))); Cd12.Name = "Cd12";
            JalveVel.Edge.Scripting.FormulaData Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))); Cd13.Name = "Cd13";
            JalveVel.Edge.Scripting.FormulaData Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))); Cd14.Name = "Cd14";
            JalveVel.Edge.Scripting.FormulaData Cd15 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))); Cd15.Name = "Cd15";
            JalveVel.Edge.Scripting.FormulaData Cd16 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))); Cd16.Name = "Cd16";
            JalveVel.Edge.Scripting.FormulaData Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))); Cd17.Name = "Cd17";
            JalveVel.Edge.Scripting.FormulaData Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1))); Cd18.Name = "Cd18";
            JalveVel.Edge.Scripting.FormulaData Cd19 = X4 >= MAX(X3, MAX(X2, X1)); Cd19.Name = "Cd19";
            JalveVel.Edge.Scripting.FormulaData Cd20 = X3 >= MAX(X2, X1); Cd20.Name = "Cd20";
            JalveVel.Edge.Scripting.FormulaData Cd21 = X2 >= X1; Cd21.Name = "Cd21";

            // Taking true as 1 and false as 0, Tup counts the passing Cu tests (0 to 21) and Tdn
            // counts the passing Cd tests (0 to 21).
            JalveVel.Edge.Scripting.FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21; Tup.Name = "Tup";
            JalveVel.Edge.Scripting.FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21; Tdn.Name = "Tdn";

            // Str = 0.5 × (Tup − Tdn), so it lies in [−10.5, 10.5]. Fully ordered with the
            // shortest period on top gives 0.5 × (21 − 0) = 10.5, and the reverse order gives
            // −10.5. If all 22 filters are equal, both counts reach 21 because of the ≥ tests, and
            // Str is 0.
            JalveVel.Edge.Scripting.FormulaData Str = 0.5 * (Tup - Tdn); Str.Name = "Str";
            // StrR is Str shifted back one bar and serves as the signal line for the crossing
            // fills and the lagged colour split.
            JalveVel.Edge.Scripting.FormulaData StrR = REF(Str, 1); StrR.Name = "StrR";

            // Str is kept where it did not fall from the previous bar and is NaN elsewhere, which
            // leaves gaps. StrBear keeps the complementary bars. A bar where Str is unchanged
            // satisfies both tests, so it appears in both series.
            JalveVel.Edge.Scripting.FormulaData StrBull = IF(Str >= REF(Str, 1), Str, double.NaN); StrBull.Name = "StrBull"; StrBull.SetAttrs("ColorBlue,Partline,Width2");
            JalveVel.Edge.Scripting.FormulaData StrBear = IF(Str <= REF(Str, 1), Str, double.NaN); StrBear.Name = "StrBear"; StrBear.SetAttrs("ColorRed,Partline,Width2");

            // Same rising/falling split as above, applied to the lagged series. REF(StrR, 1) is
            // therefore Str two bars back.
            JalveVel.Edge.Scripting.FormulaData StrRBull = IF(StrR >= REF(StrR, 1), StrR, double.NaN); StrRBull.Name = "StrRBull"; StrRBull.SetAttrs("ColorBlue,Partline,Width2");
            JalveVel.Edge.Scripting.FormulaData StrRBear = IF(StrR <= REF(StrR, 1), StrR, double.NaN); StrRBear.Name = "StrRBear"; StrRBear.SetAttrs("ColorRed,Partline,Width2");

            // The two FILLRGN calls shade between Str and StrR, each with its own brush, depending
            // on which one is higher. Bars where they are equal match neither condition and stay
            // unfilled.
            JalveVel.Edge.Scripting.FormulaData UBandBull = FILLRGN(Str > StrR, Str, StrR); UBandBull.SetAttrs("Brush#FF0000FF");
            JalveVel.Edge.Scripting.FormulaData UBandBear = FILLRGN(StrR > Str, Str, StrR); UBandBear.SetAttrs("Brush#FFFF0000");

            // UZA is the 34-bar mean of Str plus 1.618 of its 34-bar standard deviation, capped at
            // Str's ceiling of 10.5. For example, a mean of 6 and a deviation of 3 give 6 + 4.854
            // = 10.854, which is capped to 10.5. The same expression is computed twice, once for
            // the test and once for the uncapped value.
            JalveVel.Edge.Scripting.FormulaData UZA = IF((MA(Str, 34) + 1.618 * STD(Str, 34)) >= 10.5, 10.5, MA(Str, 34) + 1.618 * STD(Str, 34)); UZA.Name = "UZA"; UZA.SetAttrs("width2,ColorBlack");
            // LZA is the lower envelope, mean − 1.618 × deviation, floored at −10.5. For example,
            // a mean of −7 and a deviation of 2.5 give −11.045, which becomes −10.5.
            JalveVel.Edge.Scripting.FormulaData LZA = IF((MA(Str, 34) - 1.618 * STD(Str, 34)) <= -10.5, -10.5, MA(Str, 34) - 1.618 * STD(Str, 34)); LZA.Name = "LZA"; LZA.SetAttrs("Width2,ColorBlack");
            // UL and LL mark the two extreme values Str can take.
            JalveVel.Edge.Scripting.FormulaData UL = 10.5; UL.Name = "UL"; UL.SetAttrs("Width1,ColorGray");
            JalveVel.Edge.Scripting.FormulaData LL = -10.5; LL.Name = "LL"; LL.SetAttrs("Width1,ColorGray");

            // mx and mn are the larger and smaller of Str and its lag on each bar. They are used
            // only to decide the zero-line fills.
            JalveVel.Edge.Scripting.FormulaData mx = MAX(Str, StrR); mx.Name = "mx";
            JalveVel.Edge.Scripting.FormulaData mn = MIN(Str, StrR); mn.Name = "mn";

            // UBZA shades between mn and zero only when both Str and StrR are above zero. LBZA
            // does the same below zero, when both are negative. Bars where the two lines straddle
            // zero get neither fill.
            JalveVel.Edge.Scripting.FormulaData UBZA = FILLRGN(mn > 0, mn, 0); UBZA.SetAttrs("Brush#200000FF");
            JalveVel.Edge.Scripting.FormulaData LBZA = FILLRGN(mx < 0, mx, 0); LBZA.SetAttrs("Brush#20FF0000");

            // SETTEXTVISIBLE(…, false) is applied to the eight line series only. The four FILLRGN
            // series are not passed to it.
            SETTEXTVISIBLE(StrBull, false);
            SETTEXTVISIBLE(StrBear, false);
            SETTEXTVISIBLE(StrRBull, false);
            SETTEXTVISIBLE(StrRBear, false);
            SETTEXTVISIBLE(UZA, false);
            SETTEXTVISIBLE(LZA, false);
            SETTEXTVISIBLE(UL, false);
            SETTEXTVISIBLE(LL, false);

            // Only these twelve series are packaged. The filters, the Cu/Cd tests, Tup, Tdn, Str,
            // StrR, mx and mn are intermediates and are not returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { StrBull, StrBear, StrRBull, StrRBear, UBandBull, UBandBear, UZA, LZA, UL, LL, UBZA, LBZA }, "");
        }

        /// <summary>
        /// Both LongName and Description return empty strings.
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
