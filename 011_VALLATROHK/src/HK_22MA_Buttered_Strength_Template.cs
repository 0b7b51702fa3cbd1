/*
 * Computes a trend-strength oscillator from a ribbon of 22 two-pole Butterworth filters of the bar
 * midpoint (open plus close, halved), with periods rising from 3 to 250. Run checks each filter
 * against every slower filter and every faster filter. It counts how many filters stand at or
 * above all slower ones, subtracts how many stand at or above all faster ones, and halves the
 * difference into Str. Every other series is derived from Str: lagged copies, rising and falling
 * splits for coloured plotting, a 34-bar band capped at plus or minus 10.5, and crossing signals.
 * All work happens in one pass inside Run, after DataProvider has been set.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;



using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_22MA_Buttered_Strength_Template : FormulaBase
    {
        public HK_22MA_Buttered_Strength_Template() : base() { }

        /// <summary>
        /// The provider passed in is stored before OPEN and CLOSE are read, so every series built
        /// below comes from the data of this call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //Set the base DataProvider
            DataProvider = DP;

            //Calculate your Data

            var avg = (OPEN + CLOSE) / 2;
            // Periods rise from X1 to X22, so a lower index always means a faster filter; the Cu
            // and Cd comparisons below depend on this order.
            var X1 = BUTTERWORTHFILTER_2POLE(avg, 3); X1.Name = "X1";
            var X2 = BUTTERWORTHFILTER_2POLE(avg, 5); X2.Name = "X2";
            var X3 = BUTTERWORTHFILTER_2POLE(avg, 8); X3.Name = "X3";
            var X4 = BUTTERWORTHFILTER_2POLE(avg, 10); X4.Name = "X4";
            var X5 = BUTTERWORTHFILTER_2POLE(avg, 12); X5.Name = "X5";
            var X6 = BUTTERWORTHFILTER_2POLE(avg, 15); X6.Name = "X6";
            var X7 = BUTTERWORTHFILTER_2POLE(avg, 20); X7.Name = "X7";
            var X8 = BUTTERWORTHFILTER_2POLE(avg, 25); X8.Name = "X8";
            var X9 = BUTTERWORTHFILTER_2POLE(avg, 30); X9.Name = "X9";
            var X10 = BUTTERWORTHFILTER_2POLE(avg, 35); X10.Name = "X10";
            var X11 = BUTTERWORTHFILTER_2POLE(avg, 40); X11.Name = "X11";
            var X12 = BUTTERWORTHFILTER_2POLE(avg, 45); X12.Name = "X12";
            var X13 = BUTTERWORTHFILTER_2POLE(avg, 50); X13.Name = "X13";
            var X14 = BUTTERWORTHFILTER_2POLE(avg, 60); X14.Name = "X14";
            var X15 = BUTTERWORTHFILTER_2POLE(avg, 75); X15.Name = "X15";
            var X16 = BUTTERWORTHFILTER_2POLE(avg, 100); X16.Name = "X16";
            var X17 = BUTTERWORTHFILTER_2POLE(avg, 125); X17.Name = "X17";
            var X18 = BUTTERWORTHFILTER_2POLE(avg, 150); X18.Name = "X18";
            var X19 = BUTTERWORTHFILTER_2POLE(avg, 175); X19.Name = "X19";
            var X20 = BUTTERWORTHFILTER_2POLE(avg, 200); X20.Name = "X20";
            var X21 = BUTTERWORTHFILTER_2POLE(avg, 225); X21.Name = "X21";
            var X22 = BUTTERWORTHFILTER_2POLE(avg, 250); X22.Name = "X22";
            // Each Cu line asks whether one filter is at or above the highest of all slower
            // filters, which is why Cu1 nests 21 filters and Cu21 compares just two. If the ribbon
            // is perfectly stacked with X1 > X2 > ... > X22, all 21 Cu values are true.
            var Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))))); Cu1.Name = "Cu1";
            var Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))); Cu2.Name = "Cu2";
            var Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))); Cu3.Name = "Cu3";
            var Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))); Cu4.Name = "Cu4";
            var Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))); Cu5.Name = "Cu5";
            var Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))); Cu6.Name = "Cu6";
            var Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))); Cu7.Name = "Cu7";
            var Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))); Cu8.Name = "Cu8";
            var Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))); Cu9.Name = "Cu9";
            var Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))); Cu10.Name = "Cu10";
            var Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))); Cu11.Name = "Cu11";
            var Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))); Cu12.Name = "Cu12";
            var Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))); Cu13.Name = "Cu13";
            var Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))); Cu14.Name = "Cu14";
            var Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))); Cu15.Name = "Cu15";
            var Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))); Cu16.Name = "Cu16";
            var Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))); Cu17.Name = "Cu17";
            var Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22))); Cu18.Name = "Cu18";
            var Cu19 = X19 >= MAX(X20, MAX(X21, X22)); Cu19.Name = "Cu19";
            var Cu20 = X20 >= MAX(X21, X22); Cu20.Name = "Cu20";
            var Cu21 = X21 >= X22; Cu21.Name = "Cu21";
            // The Cd lines mirror the Cu lines from the slow end: Cd1 asks whether X22 is at or
            // above every faster filter, and Cd21 whether X2 is at or above X1. Because the tests
            // use >= rather than >, equal filters count on both sides.
            var Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))))); Cd1.Name = "Cd1";
            var Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))); Cd2.Name = "Cd2";
            var Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))); Cd3.Name = "Cd3";
            var Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))); Cd4.Name = "Cd4";
            var Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))); Cd5.Name = "Cd5";
            var Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))); Cd6.Name = "Cd6";
            var Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))); Cd7.Name = "Cd7";
            var Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))); Cd8.Name = "Cd8";
            var Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))); Cd9.Name = "Cd9";
            var Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))); Cd10.Name = "Cd10";
            var Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))); Cd11.Name = "Cd11";
            var Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))); Cd12.Name = "Cd12";
            var Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))); Cd13.Name = "Cd13";
            var Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))); Cd14.Name = "Cd14";
            var Cd15 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))); Cd15.Name = "Cd15";
            var Cd16 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))); Cd16.Name = "Cd16";
            var Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))); Cd17.Name = "Cd17";
            var Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1))); Cd18.Name = "Cd18";
            var Cd19 = X4 >= MAX(X3, MAX(X2, X1)); Cd19.Name = "Cd19";
            var Cd20 = X3 >= MAX(X2, X1); Cd20.Name = "Cd20";
            var Cd21 = X2 >= X1; Cd21.Name = "Cd21";
            // Tup counts the true Cu tests and Tdn counts the true Cd tests, so each holds up to
            // 21 when true counts as 1 and false as 0.
            var Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21; Tup.Name = "Tup";
            var Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21; Tdn.Name = "Tdn";
            // With that counting, Str runs from -10.5 to 10.5. A fully rising stack gives Tup 21
            // and Tdn 0, so Str is 10.5. A fully inverted stack gives -10.5. If all 22 filters are
            // equal, as on a flat price, both counts are 21 and Str is 0.
            var Str = 0.5 * (Tup - Tdn); Str.Name = "Str";
            // StrR to StrR4 are Str shifted back one to four bars, returned as separate lines so
            // that earlier values plot alongside the current one.
            var StrR = REF(Str, 1); StrR.Name = "StrR";
            var StrR2 = REF(Str, 2); StrR2.Name = "StrR2";
            var StrR3 = REF(Str, 3); StrR3.Name = "StrR3";
            var StrR4 = REF(Str, 4); StrR4.Name = "StrR4";
            // StrBull keeps Str only on bars where it did not fall from the previous bar, and
            // StrBear only where it did not rise; other bars get NaN, which leaves a gap in that
            // series. A bar whose Str equals the prior value appears in both series.
            var StrBull = IF(Str >= REF(Str, 1), Str, double.NaN); StrBull.Name = "StrBull"; StrBull.SetAttrs("ColorBlue,Partline,Width2");
            var StrBear = IF(Str <= REF(Str, 1), Str, double.NaN); StrBear.Name = "StrBear"; StrBear.SetAttrs("ColorRed,Partline,Width2");
            // The same rising and falling split, applied to the one-bar-lagged StrR, so these two
            // series are StrBull and StrBear delayed by one bar.
            var StrRBull = IF(StrR >= REF(StrR, 1), StrR, double.NaN); StrRBull.Name = "StrRBull"; StrRBull.SetAttrs("ColorBlue,Partline,Width2");
            var StrRBear = IF(StrR <= REF(StrR, 1), StrR, double.NaN); StrRBear.Name = "StrRBear"; StrRBear.SetAttrs("ColorRed,Partline,Width2");
            // The upper band is the 34-bar mean of Str plus 1.618 times its 34-bar standard
            // deviation, capped at 10.5 so it never exceeds the highest value Str can reach. For
            // example, a mean of 6 with a deviation of 3 gives 10.854, which is cut to 10.5.
            var UZA = IF(MA(Str, 34) + 1.618 * STD(Str, 34) >= 10.5, 10.5, MA(Str, 34) + 1.618 * STD(Str, 34)); UZA.Name = "UZA"; UZA.SetAttrs("width2,ColorBlack");
            // The lower band is the same mean minus 1.618 deviations, floored at -10.5, the lowest
            // value Str can reach.
            var LZA = IF(MA(Str, 34) - 1.618 * STD(Str, 34) <= -10.5, -10.5, MA(Str, 34) - 1.618 * STD(Str, 34)); LZA.Name = "LZA"; LZA.SetAttrs("Width2,ColorBlack");
            // The band signals are 1 on the bar where Str crosses above the band, -1 where it
            // crosses below, and 0 otherwise. The crossing-above test is checked first.
            var LZAS = IF(CROSSABOVE(Str, LZA), 1, IF(CROSSBELOW(Str, LZA), -1, 0)); LZAS.Name = "LZAS";
            var UZAS = IF(CROSSABOVE(Str, UZA), 1, IF(CROSSBELOW(Str, UZA), -1, 0)); UZAS.Name = "UZAS";
            // StrS marks Str crossing its own one-bar-lagged copy. In effect, it flags bars where
            // the rise or fall of Str changes compared with the bar before.
            var StrS = IF(CROSSABOVE(Str, StrR), 1, IF(CROSSBELOW(Str, StrR), -1, 0)); StrS.Name = "StrS";




            // The fourteen series are handed back in this fixed order. Str and the lines built
            // from it are the only outputs, while X1 to X22 and the Cu and Cd tests stay internal
            // to Run.
            return new FormulaPackage(new FormulaData[] { Str, StrR, StrR2, StrR3, StrR4, StrBull, StrBear, StrRBull, StrRBear, UZA, LZA, LZAS, UZAS, StrS }, "");
        }
        public override string LongName
        {
            get { return "Template"; } //Name of the Formula that is shown in JalveVel
        }

        public override string Description
        {
            get { return ""; } //The Description that is shown in the JalveVel tool tips when hovering over the Formula Name
        }

    }
}
