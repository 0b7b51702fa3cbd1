/*
 * Computes a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint
 * (OPEN + CLOSE) / 2, with lengths from 3 to 250. Each filter is flagged when it sits at or above
 * all longer-length filters (the up set) and, separately, when it sits at or above all
 * shorter-length filters (the down set). Half the difference of the two flag counts is Str, which
 * stays within -10.5 to 10.5. Str and its one-bar lag are drawn as rising and falling pieces,
 * filled against each other and against zero, and framed by capped 34-bar bands and fixed lines at
 * ±10.5. All work happens in one pass of Run, which stores the provider before reading any price.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_22MA_Buttered_Strength : FormulaBase
    {
        public HK_22MA_Buttered_Strength()
        {
        }

        /// <summary>
        /// Builds every series from the supplied provider and returns only the twelve display
        /// series; Str, StrR, the 22 filters and the 42 flags are intermediates that never leave
        /// this method.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before the first use of OPEN and CLOSE below, which are the
            // only price inputs to every filter.
            DataProvider = DP;
            // Every filter takes the same midpoint input, and only the length argument changes.
            // For example, open 100 and close 102 give an input of 101 for that bar. The lengths
            // climb in the order 3, 5, 8 … 225, 250, and the flag formulas below depend on that
            // order.
            FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            X3.Name = "X3";

            FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            X5.Name = "X5";

            FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            X8.Name = "X8";

            FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            X10.Name = "X10";

            FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            X12.Name = "X12";

            FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            X15.Name = "X15";

            FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            X20.Name = "X20";

            FormulaData X25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            X25.Name = "X25";

            FormulaData X30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            X30.Name = "X30";

            FormulaData X35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            X35.Name = "X35";

            FormulaData X40 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            X40.Name = "X40";

            FormulaData X45 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            X45.Name = "X45";

            FormulaData X50 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            X50.Name = "X50";

            FormulaData X60 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            X60.Name = "X60";

            FormulaData X75 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            X75.Name = "X75";

            FormulaData X100 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            X100.Name = "X100";

            FormulaData X125 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
            X125.Name = "X125";

            FormulaData X150 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            X150.Name = "X150";

            FormulaData X175 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
            X175.Name = "X175";

            FormulaData X200 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            X200.Name = "X200";

            FormulaData X225 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
            X225.Name = "X225";

            FormulaData X250 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
            X250.Name = "X250";

            // The nested MAX chain gives, bar by bar, the largest of all filters longer than X3.
            // Cu1 holds only when X3 is at or above every one of them. Each later Cu repeats this
            // with one fewer longer filter, so the up set tests whether each shorter filter sits
            // on top of everything longer.
            FormulaData Cu1 = X3 >= MAX(X5, MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))))));
            Cu1.Name = "Cu1";

            FormulaData Cu2 = X5 >= MAX(X8, MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))))));
            Cu2.Name = "Cu2";

            FormulaData Cu3 = X8 >= MAX(X10, MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))))));
            Cu3.Name = "Cu3";

            FormulaData Cu4 = X10 >= MAX(X12, MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))))));
            Cu4.Name = "Cu4";

            FormulaData Cu5 = X12 >= MAX(X15, MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))))));
            Cu5.Name = "Cu5";

            FormulaData Cu6 = X15 >= MAX(X20, MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))))));
            Cu6.Name = "Cu6";

            FormulaData Cu7 = X20 >= MAX(X25, MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))))));
            Cu7.Name = "Cu7";

            FormulaData Cu8 = X25 >= MAX(X30, MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))))));
            Cu8.Name = "Cu8";

            FormulaData Cu9 = X30 >= MAX(X35, MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))))));
            Cu9.Name = "Cu9";

            FormulaData Cu10 = X35 >= MAX(X40, MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))))));
            Cu10.Name = "Cu10";

            FormulaData Cu11 = X40 >= MAX(X45, MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))))));
            Cu11.Name = "Cu11";

            FormulaData Cu12 = X45 >= MAX(X50, MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))))));
            Cu12.Name = "Cu12";

            FormulaData Cu13 = X50 >= MAX(X60, MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))))));
            Cu13.Name = "Cu13";

            FormulaData Cu14 = X60 >= MAX(X75, MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))))));
            Cu14.Name = "Cu14";

            FormulaData Cu15 = X75 >= MAX(X100, MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))))));
            Cu15.Name = "Cu15";

            FormulaData Cu16 = X100 >= MAX(X125, MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250)))));
            Cu16.Name = "Cu16";

            FormulaData Cu17 = X125 >= MAX(X150, MAX(X175, MAX(X200, MAX(X225, X250))));
            Cu17.Name = "Cu17";

            FormulaData Cu18 = X150 >= MAX(X175, MAX(X200, MAX(X225, X250)));
            Cu18.Name = "Cu18";

            FormulaData Cu19 = X175 >= MAX(X200, MAX(X225, X250));
            Cu19.Name = "Cu19";

            FormulaData Cu20 = X200 >= MAX(X225, X250);
            Cu20.Name = "Cu20";

            // The last up flag compares only the two longest filters, so no MAX is needed.
            FormulaData Cu21 = X225 >= X250;
            Cu21.Name = "Cu21";

            // The down set mirrors the up set from the long end. Cd1 holds when X250 is at or
            // above every shorter filter, and each later Cd drops the longest remaining filter.
            // Equal values satisfy >= on both sides, so a tie between filters can raise a flag in
            // both sets.
            FormulaData Cd1 = X250 >= MAX(X225, MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))))));
            Cd1.Name = "Cd1";

            FormulaData Cd2 = X225 >= MAX(X200, MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))))));
            Cd2.Name = "Cd2";

            FormulaData Cd3 = X200 >= MAX(X175, MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))))));
            Cd3.Name = "Cd3";

            FormulaData Cd4 = X175 >= MAX(X150, MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))))));
            Cd4.Name = "Cd4";

            FormulaData Cd5 = X150 >= MAX(X125, MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))))));
            Cd5.Name = "Cd5";

            FormulaData Cd6 = X125 >= MAX(X100, MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))))));
            Cd6.Name = "Cd6";

            FormulaData Cd7 = X100 >= MAX(X75, MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))))));
            Cd7.Name = "Cd7";

            FormulaData Cd8 = X75 >= MAX(X60, MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))))));
            Cd8.Name = "Cd8";

            FormulaData Cd9 = X60 >= MAX(X50, MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))))));
            Cd9.Name = "Cd9";

            FormulaData Cd10 = X50 >= MAX(X45, MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))))));
            Cd10.Name = "Cd10";

            FormulaData Cd11 = X45 >= MAX(X40, MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))))));
            Cd11.Name = "Cd11";

            FormulaData Cd12 = X40 >= MAX(X35, MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))))));
            Cd12.Name = "Cd12";

            FormulaData Cd13 = X35 >= MAX(X30, MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))))));
            Cd13.Name = "Cd13";

            FormulaData Cd14 = X30 >= MAX(X25, MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))))));
            Cd14.Name = "Cd14";

            FormulaData Cd15 = X25 >= MAX(X20, MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))))));
            Cd15.Name = "Cd15";

            FormulaData Cd16 = X20 >= MAX(X15, MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3)))));
            Cd16.Name = "Cd16";

            FormulaData Cd17 = X15 >= MAX(X12, MAX(X10, MAX(X8, MAX(X5, X3))));
            Cd17.Name = "Cd17";

            FormulaData Cd18 = X12 >= MAX(X10, MAX(X8, MAX(X5, X3)));
            Cd18.Name = "Cd18";

            FormulaData Cd19 = X10 >= MAX(X8, MAX(X5, X3));
            Cd19.Name = "Cd19";

            FormulaData Cd20 = X8 >= MAX(X5, X3);
            Cd20.Name = "Cd20";

            // The last down flag compares only the two shortest filters.
            FormulaData Cd21 = X5 >= X3;
            Cd21.Name = "Cd21";

            // The comparisons are summed as counts, so each sum runs from 0 to 21, one unit per
            // flag that holds on that bar.
            FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
            Tup.Name = "Tup";
            FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;
            Tdn.Name = "Tdn";
            // Scaling by one half keeps Str between -10.5 and 10.5. With the filters stacked from
            // shortest on top to longest at the bottom, Tup is 21 and Tdn is 0, so Str is 10.5.
            // With Tup 5 and Tdn 9, Str is 0.5 × (5 − 9) = −2.
            FormulaData Str = 0.5 * (Tup - Tdn);
            Str.Name = "Str";
            // StrR is Str shifted back one bar and serves as the signal line for the fills below.
            FormulaData StrR = REF(Str, 1);
            StrR.Name = "StrR";
            // On bars where Str did not fall, StrBull keeps its value; elsewhere it is NaN, which
            // leaves gaps in the line. A bar where Str is unchanged passes both this test and the
            // StrBear test, so it appears in both series.
            FormulaData StrBull = IF(Str >= REF(Str, 1), Str, float.NaN);
            StrBull.Name = "StrBull";
            StrBull.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrBear = IF(Str <= REF(Str, 1), Str, float.NaN);
            StrBear.Name = "StrBear";
            StrBear.SetAttrs("ColorRed,Partline,Width2");
            // REF(StrR, 1) is Str from two bars back, so these two series split the lagged line by
            // its own direction, with the same overlap on unchanged bars.
            FormulaData StrRBull = IF(StrR >= REF(StrR, 1), StrR, float.NaN);
            StrRBull.Name = "StrRBull";
            StrRBull.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrRBear = IF(StrR <= REF(StrR, 1), StrR, float.NaN);
            StrRBear.Name = "StrRBear";
            StrRBear.SetAttrs("ColorRed,Partline,Width2");
            // Fills the band between Str and StrR only where Str is strictly above its lag. Bars
            // where the two are equal meet neither this condition nor the one for StrDn, so they
            // get no fill.
            FormulaData StrUp = FILLRGN(Str > StrR, Str, StrR);
            StrUp.SetAttrs("Brush#FF0000FF");
            FormulaData StrDn = FILLRGN(StrR > Str, Str, StrR);
            StrDn.SetAttrs("Brush#FFFF0000");
            // The upper band is the 34-bar mean of Str plus 1.618 standard deviations, capped at
            // 10.5, which is the largest value Str can take. Example: mean 6 and std 3 give 6 +
            // 4.854 = 10.854, which is cut to 10.5.
            FormulaData UZA = IF(
                        (
                        MA(Str, 34) +
                        1.618 * STD(Str, 34)) >= 10.5F,
                        10.5F,
                        MA(Str, 34) +
                        1.618 * STD(Str, 34));
            UZA.Name = "UZA";
            UZA.SetAttrs("width2,ColorBlack");
            // The lower band mirrors the upper one with a floor of −10.5. Example: mean −2 and std
            // 2 give −2 − 3.236 = −5.236, which is above the floor and kept as is.
            FormulaData LZA = IF(
            (
            MA(Str, 34) -
            1.618 * STD(Str, 34)) <= -10.5F,
            -10.5F,
            MA(Str, 34) -
            1.618 * STD(Str, 34));
            LZA.Name = "LZA";
            LZA.SetAttrs("Width2,ColorBlack");
            // The constant guide lines mark the two extremes that Str can reach.
            FormulaData UL = 10.5F;
            UL.Name = "UL";
            UL.SetAttrs("Width1,ColorGray");
            FormulaData LL = -10.5F;
            LL.Name = "LL";
            LL.SetAttrs("Width1,ColorGray");
            // mx and mn are the upper and lower of Str and its lag on each bar, and they feed the
            // zero-line fills.
            FormulaData mx = MAX(Str, StrR);
            mx.Name = "mx";
            FormulaData mn = MIN(Str, StrR);
            mn.Name = "mn";
            // Fills from zero up to the lower of the pair only when both Str and StrR are
            // positive. Example: Str 3 and StrR 1 give mn 1, so the fill covers 0 to 1. A bar
            // where the two lines have opposite signs gets no zero fill.
            FormulaData StrZ = FILLRGN(mn > 0, mn, 0);
            StrZ.SetAttrs("Brush#200000FF");
            // Mirror of StrZ: it fills from zero down to the upper of the pair only when both
            // values are negative.
            FormulaData StrS = FILLRGN(mx < 0, mx, 0);
            StrS.SetAttrs("Brush#20FF0000");
            // Text display is switched off for the eight line series only; the four fill series
            // are not passed to SETTEXTVISIBLE.
            SETTEXTVISIBLE(StrBull, false);
            SETTEXTVISIBLE(StrBear, false);
            SETTEXTVISIBLE(StrRBull, false);
            SETTEXTVISIBLE(StrRBear, false);
            SETTEXTVISIBLE(UZA, false);
            SETTEXTVISIBLE(LZA, false);
            SETTEXTVISIBLE(UL, false);
            SETTEXTVISIBLE(LL, false);

            // The array size must match the twelve entries, and their order is the order in which
            // the outputs are returned. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[12] {
                StrBull, StrBear, StrRBull, StrRBear, StrUp, StrDn, UZA, LZA, UL, LL, StrZ, StrS
            }, "");
        }

        /// <summary>
        /// Both the long name and the description are returned as empty strings.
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
