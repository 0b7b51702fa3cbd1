/*
 * Computes a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint,
 * (OPEN + CLOSE) / 2, whose second argument runs from 4 to 88 in steps of 4. Each filter is tested
 * against every filter after it in that list, and separately against every filter before it. The
 * passing tests are counted, differenced and halved into a score, Str, that can run from -10.5 to
 * 10.5. Str and its one-bar lag are split into rising and falling segments and shaded between each
 * other and against zero. The output also carries a 34-bar mean ± 1.618 standard deviation
 * envelope clipped to the same ±10.5 range.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" user category; LongName and Description below both return
    /// empty strings.
    /// </summary>
    [UserCategory("HK")]
    public class HK_22MA_Buttered_Strength_4X : FormulaBase
    {
        public override String LongName => @"";
        public override String Description => @"";

        public HK_22MA_Buttered_Strength_4X() { }

        /// <summary>
        /// Builds every series in one straight pass with no loops or state kept between calls, and
        /// returns only the twelve display series; the filters, tests and counts are intermediate
        /// values.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before anything else, so that the OPEN and CLOSE series used from here on
            // read from the provider handed to this call.
            DataProvider = DP;
            // Every filter gets the same input, the midpoint of open and close; a bar opening at
            // 10 and closing at 12 contributes 11. Only the second argument changes, growing by 4
            // per series, from 4 here to 88 for X22.
            FormulaData X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 4);
            X1.Name = "X1";
            FormulaData X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 8);
            X2.Name = "X2";
            FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12);
            X3.Name = "X3";
            FormulaData X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 16);
            X4.Name = "X4";
            FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20);
            X5.Name = "X5";
            FormulaData X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 24);
            X6.Name = "X6";
            FormulaData X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 28);
            X7.Name = "X7";
            FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 32);
            X8.Name = "X8";
            FormulaData X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 36);
            X9.Name = "X9";
            FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40);
            X10.Name = "X10";
            FormulaData X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 44);
            X11.Name = "X11";
            FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 48);
            X12.Name = "X12";
            FormulaData X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 52);
            X13.Name = "X13";
            FormulaData X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 56);
            X14.Name = "X14";
            FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60);
            X15.Name = "X15";
            FormulaData X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 64);
            X16.Name = "X16";
            FormulaData X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 68);
            X17.Name = "X17";
            FormulaData X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 72);
            X18.Name = "X18";
            FormulaData X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 76);
            X19.Name = "X19";
            FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 80);
            X20.Name = "X20";
            FormulaData X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84);
            X21.Name = "X21";
            FormulaData X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 88);
            X22.Name = "X22";
            // Up test for X1: the nested MAX reduces X2 to X22 pairwise to their highest value,
            // and the comparison passes when X1 is at or above all of them. Each following Cu line
            // drops one series from the front, so Cu20 compares X20 with X21 and X22.
            FormulaData Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))));
            Cu1.Name = "Cu1";
            FormulaData Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))));
            Cu2.Name = "Cu2";
            FormulaData Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))));
            Cu3.Name = "Cu3";
            FormulaData Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))));
            Cu4.Name = "Cu4";
            FormulaData Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))));
            Cu5.Name = "Cu5";
            FormulaData Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))));
            Cu6.Name = "Cu6";
            FormulaData Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))));
            Cu7.Name = "Cu7";
            FormulaData Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))));
            Cu8.Name = "Cu8";
            FormulaData Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))));
            Cu9.Name = "Cu9";
            FormulaData Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))));
            Cu10.Name = "Cu10";
            FormulaData Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))));
            Cu11.Name = "Cu11";
            FormulaData Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))));
            Cu12.Name = "Cu12";
            FormulaData Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))));
            Cu13.Name = "Cu13";
            FormulaData Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))));
            Cu14.Name = "Cu14";
            FormulaData Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))));
            Cu15.Name = "Cu15";
            FormulaData Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))));
            Cu16.Name = "Cu16";
            FormulaData Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))));
            Cu17.Name = "Cu17";
            FormulaData Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22)));
            Cu18.Name = "Cu18";
            FormulaData Cu19 = X19 >= MAX(X20, MAX(X21, X22));
            Cu19.Name = "Cu19";
            FormulaData Cu20 = X20 >= MAX(X21, X22);
            Cu20.Name = "Cu20";
            // The last up test needs no MAX because only X22 is left after X21.
            FormulaData Cu21 = X21 >= X22;
            Cu21.Name = "Cu21";
            // Down tests mirror the up tests. Cd1 passes when X22 is at or above X1 to X21, and
            // each next Cd drops X22, X21 and so on, down to Cd21, which compares X2 with X1.
            // Because both sides use >=, equal values pass both an up and a down test.
            FormulaData Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))));
            Cd1.Name = "Cd1";
            FormulaData Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))));
            Cd2.Name = "Cd2";
            FormulaData Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))));
            Cd3.Name = "Cd3";
            FormulaData Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))));
            Cd4.Name = "Cd4";
            FormulaData Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))));
            Cd5.Name = "Cd5";
            FormulaData Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))));
            Cd6.Name = "Cd6";
            FormulaData Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))));
            Cd7.Name = "Cd7";
            FormulaData Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))));
            Cd8.Name = "Cd8";
            FormulaData Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))));
            Cd9.Name = "Cd9";
            FormulaData Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))));
            Cd10.Name = "Cd10";
            FormulaData Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))));
            Cd11.Name = "Cd11";
            FormulaData Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))));
            Cd12.Name = "Cd12";
            FormulaData Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))));
            Cd13.Name = "Cd13";
            FormulaData Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))));
            Cd14.Name = "Cd14";
            FormulaData Cd15 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))));
            Cd15.Name = "Cd15";
            FormulaData Cd16 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))));
            Cd16.Name = "Cd16";
            FormulaData Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))));
            Cd17.Name = "Cd17";
            FormulaData Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1)));
            Cd18.Name = "Cd18";
            FormulaData Cd19 = X4 >= MAX(X3, MAX(X2, X1));
            Cd19.Name = "Cd19";
            FormulaData Cd20 = X3 >= MAX(X2, X1);
            Cd20.Name = "Cd20";
            FormulaData Cd21 = X2 >= X1;
            Cd21.Name = "Cd21";
            // Counts the up tests that pass, each adding 1 when true, so Tup ranges from 0 to 21;
            // Tdn on the line after counts the down tests the same way.
            FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
            Tup.Name = "Tup";
            FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;
            Tdn.Name = "Tdn";
            // Halving the difference maps the two counts onto -10.5 to 10.5. With X1 > X2 > ... >
            // X22, every up test passes and no down test does, so Str = 0.5 × (21 − 0) = 10.5. The
            // reverse order gives -10.5. When all filters are equal, both counts are 21 and Str is
            // 0; Tup 15 with Tdn 3 gives 6.
            FormulaData Str = (0.5 * (Tup - Tdn));
            Str.Name = "Str";
            // One-bar lag of Str; it serves as the second line for the crossover shading and is
            // itself split into rising and falling segments below.
            FormulaData StrR = REF(Str, 1);
            StrR.Name = "StrR";
            // Keeps Str only on bars where it did not fall from the previous bar and puts NaN
            // elsewhere, which leaves gaps in the line. StrBear uses <=, so on a bar where Str is
            // unchanged both conditions hold and both segments carry the value.
            FormulaData StrBull = IF((Str >= REF(Str, 1)), Str, double.NaN);
            StrBull.Name = "StrBull";
            StrBull.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrBear = IF((Str <= REF(Str, 1)), Str, double.NaN);
            StrBear.Name = "StrBear";
            StrBear.SetAttrs("ColorRed,Partline,Width2");
            // Same split applied to the lagged line; REF(StrR, 1) is Str two bars back, so this
            // tracks whether the previous bar's value rose.
            FormulaData StrRBull = IF((StrR >= REF(StrR, 1)), StrR, double.NaN);
            StrRBull.Name = "StrRBull";
            StrRBull.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrRBear = IF((StrR <= REF(StrR, 1)), StrR, double.NaN);
            StrRBear.Name = "StrRBear";
            StrRBear.SetAttrs("ColorRed,Partline,Width2");
            // Shades between Str and StrR on bars where Str is above its lag. The next fill covers
            // the bars where the lag is above, and a bar where the two are equal matches neither
            // condition.
            FormulaData gg999 = FILLRGN(((Str > StrR)), Str, StrR);
            gg999.SetAttrs("Brush#FF0000FF");
            FormulaData gg000 = FILLRGN(((StrR > Str)), Str, StrR);
            gg000.SetAttrs("Brush#FFFF0000");
            // Upper envelope: 34-bar mean of Str plus 1.618 standard deviations, capped at 10.5
            // because Str cannot go higher. For example, mean 4 and deviation 5 give 4 + 8.09 =
            // 12.09, which is drawn as 10.5, while mean 2 and deviation 3 give 6.854, which is
            // drawn as is.
            FormulaData UZA = IF((MA(Str, 34) + 1.618 * STD(Str, 34) >= 10.5), 10.5, MA(Str, 34) + 1.618 * STD(Str, 34));
            UZA.Name = "UZA";
            UZA.SetAttrs("width2,ColorBlack");
            // Lower envelope, mirrored: mean minus 1.618 deviations, floored at -10.5.
            FormulaData LZA = IF((MA(Str, 34) - 1.618 * STD(Str, 34) <= -10.5), -10.5, MA(Str, 34) - 1.618 * STD(Str, 34));
            LZA.Name = "LZA";
            LZA.SetAttrs("Width2,ColorBlack");
            // Fixed guide lines at the largest and smallest values Str can take.
            FormulaData UL = 10.5;
            UL.Name = "UL";
            UL.SetAttrs("Width1,ColorGray");
            FormulaData LL = -10.5;
            LL.Name = "LL";
            LL.SetAttrs("Width1,ColorGray");
            // mx and mn give the upper and lower of the two lines on each bar and serve as
            // boundaries for the zero-based shading.
            FormulaData mx = MAX(Str, StrR);
            mx.Name = "mx";
            FormulaData mn = MIN(Str, StrR);
            mn.Name = "mn";
            // Shades from zero up to the lower line only when both lines are above zero. With Str
            // 3 and StrR 1, mn is 1 and the band runs from 0 to 1. gg002 shades from zero down to
            // the upper line when both lines are below zero.
            FormulaData gg001 = FILLRGN(mn > 0, mn, 0);
            gg001.SetAttrs("Brush#200000FF");
            FormulaData gg002 = FILLRGN(mx < 0, mx, 0);
            gg002.SetAttrs("Brush#20FF0000");
            // SETTEXTVISIBLE(..., false) is called for all eight line series; the four fill series
            // are not passed to it.
            SETTEXTVISIBLE(StrBull, false);
            SETTEXTVISIBLE(StrBear, false);
            SETTEXTVISIBLE(StrRBull, false);
            SETTEXTVISIBLE(StrRBear, false);
            SETTEXTVISIBLE(UZA, false);
            SETTEXTVISIBLE(LZA, false);
            SETTEXTVISIBLE(UL, false);
            SETTEXTVISIBLE(LL, false);
            // Only these twelve series are returned. Str, StrR, mx, mn, the filters and the test
            // counts are not part of the output, so Str is visible only through its rising and
            // falling segments.
            return new FormulaPackage(new FormulaData[] { StrBull, StrBear, StrRBull, StrRBear, gg999, gg000, UZA, LZA, UL, LL, gg001, gg002 }, "");
        }
    }
}
