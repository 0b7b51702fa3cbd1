/*
 * Builds a trend-breadth indicator from twenty two-pole Butterworth filters of the bar midpoint
 * (OPEN + CLOSE) / 2, with periods 5 through 100 in steps of 5. Run derives every series in one
 * chain of declarations. Each filter feeds a 0/1 rising flag. Each flag feeds two lagged copies
 * and a +1/-1/0 turn signal. All twenty flags are summed into a scaled total, with a 3-bar average
 * on top. The only shared state is the DataProvider, which Run assigns before any series is built,
 * and the filters stay internal while flags, lags, signals and the two totals are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category; all output comes from the Run override, and the
    /// parameterless constructor does nothing.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Buttered_MA_5_Thru_100_Template : FormulaBase
    {

        public HK_Oracle_Bands_20_Buttered_MA_5_Thru_100_Template()
        {
        }

        /// <summary>
        /// Each call rebuilds every series from DP, and the class holds no fields of its own, so
        /// nothing carries over between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the provider is in place on the base class before OPEN and CLOSE
            // are read in the filter inputs below.
            DataProvider = DP;
            // Every filter takes the same input, the midpoint of open and close, and differs only
            // in period; a bar with OPEN 10 and CLOSE 12 gives 11. Period 5 has the highest cutoff
            // of the twenty and so follows price most closely.
            var FD1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            FD1.Name = "B1";
            var FD2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            FD2.Name = "B2";
            var FD3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            FD3.Name = "B3";
            var FD4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            FD4.Name = "B4";
            var FD5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            FD5.Name = "B5";
            var FD6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            FD6.Name = "B6";
            var FD7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            FD7.Name = "B7";
            var FD8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            FD8.Name = "B8";
            var FD9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            FD9.Name = "B9";
            var FD10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            FD10.Name = "B10";
            var FD11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            FD11.Name = "B11";
            var FD12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            FD12.Name = "B12";
            var FD13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            FD13.Name = "B13";
            var FD14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            FD14.Name = "B14";
            var FD15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            FD15.Name = "B15";
            var FD16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            FD16.Name = "B16";
            var FD17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            FD17.Name = "B17";
            var FD18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            FD18.Name = "B18";
            var FD19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            FD19.Name = "B19";
            // The periods step by 5 up to 100, giving twenty filters. That count matters further
            // down, because Total multiplies the flag sum by 20 to fill a 0 to 400 range.
            var FD20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            FD20.Name = "B20";
            // The flag is 1 when the filter is at or above its value one bar earlier and 0 when it
            // fell, so a flat filter counts as rising. The same rule repeats for A2 through A20.
            var A1 = IF((FD1 >= REF(FD1, 1)), 1, 0);
            A1.Name = "A1";
            var A2 = IF((FD2 >= REF(FD2, 1)), 1, 0);
            A2.Name = "A2";
            var A3 = IF((FD3 >= REF(FD3, 1)), 1, 0);
            A3.Name = "A3";
            var A4 = IF((FD4 >= REF(FD4, 1)), 1, 0);
            A4.Name = "A4";
            var A5 = IF((FD5 >= REF(FD5, 1)), 1, 0);
            A5.Name = "A5";
            var A6 = IF((FD6 >= REF(FD6, 1)), 1, 0);
            A6.Name = "A6";
            var A7 = IF((FD7 >= REF(FD7, 1)), 1, 0);
            A7.Name = "A7";
            var A8 = IF((FD8 >= REF(FD8, 1)), 1, 0);
            A8.Name = "A8";
            var A9 = IF((FD9 >= REF(FD9, 1)), 1, 0);
            A9.Name = "A9";
            var A10 = IF((FD10 >= REF(FD10, 1)), 1, 0);
            A10.Name = "A10";
            var A11 = IF((FD11 >= REF(FD11, 1)), 1, 0);
            A11.Name = "A11";
            var A12 = IF((FD12 >= REF(FD12, 1)), 1, 0);
            A12.Name = "A12";
            var A13 = IF((FD13 >= REF(FD13, 1)), 1, 0);
            A13.Name = "A13";
            var A14 = IF((FD14 >= REF(FD14, 1)), 1, 0);
            A14.Name = "A14";
            var A15 = IF((FD15 >= REF(FD15, 1)), 1, 0);
            A15.Name = "A15";
            var A16 = IF((FD16 >= REF(FD16, 1)), 1, 0);
            A16.Name = "A16";
            var A17 = IF((FD17 >= REF(FD17, 1)), 1, 0);
            A17.Name = "A17";
            var A18 = IF((FD18 >= REF(FD18, 1)), 1, 0);
            A18.Name = "A18";
            var A19 = IF((FD19 >= REF(FD19, 1)), 1, 0);
            A19.Name = "A19";
            var A20 = IF((FD20 >= REF(FD20, 1)), 1, 0);
            A20.Name = "A20";
            // R1 and R2 are each flag shifted back one and two bars, so the package carries the
            // last three states of every filter. For flags 1, 1, 0 on three consecutive bars, the
            // third bar has A 0, R1 1 and R2 1.
            var R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            var R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
            var R1A2 = REF(A2, 1);
            R1A2.Name = "R1A2";
            var R2A2 = REF(A2, 2);
            R2A2.Name = "R2A2";
            var R1A3 = REF(A3, 1);
            R1A3.Name = "R1A3";
            var R2A3 = REF(A3, 2);
            R2A3.Name = "R2A3";
            var R1A4 = REF(A4, 1);
            R1A4.Name = "R1A4";
            var R2A4 = REF(A4, 2);
            R2A4.Name = "R2A4";
            var R1A5 = REF(A5, 1);
            R1A5.Name = "R1A5";
            var R2A5 = REF(A5, 2);
            R2A5.Name = "R2A5";
            var R1A6 = REF(A6, 1);
            R1A6.Name = "R1A6";
            var R2A6 = REF(A6, 2);
            R2A6.Name = "R2A6";
            var R1A7 = REF(A7, 1);
            R1A7.Name = "R1A7";
            var R2A7 = REF(A7, 2);
            R2A7.Name = "R2A7";
            var R1A8 = REF(A8, 1);
            R1A8.Name = "R1A8";
            var R2A8 = REF(A8, 2);
            R2A8.Name = "R2A8";
            var R1A9 = REF(A9, 1);
            R1A9.Name = "R1A9";
            var R2A9 = REF(A9, 2);
            R2A9.Name = "R2A9";
            var R1A10 = REF(A10, 1);
            R1A10.Name = "R1A10";
            var R2A10 = REF(A10, 2);
            R2A10.Name = "R2A10";
            var R1A11 = REF(A11, 1);
            R1A11.Name = "R1A11";
            var R2A11 = REF(A11, 2);
            R2A11.Name = "R2A11";
            var R1A12 = REF(A12, 1);
            R1A12.Name = "R1A12";
            var R2A12 = REF(A12, 2);
            R2A12.Name = "R2A12";
            var R1A13 = REF(A13, 1);
            R1A13.Name = "R1A13";
            var R2A13 = REF(A13, 2);
            R2A13.Name = "R2A13";
            var R1A14 = REF(A14, 1);
            R1A14.Name = "R1A14";
            var R2A14 = REF(A14, 2);
            R2A14.Name = "R2A14";
            var R1A15 = REF(A15, 1);
            R1A15.Name = "R1A15";
            var R2A15 = REF(A15, 2);
            R2A15.Name = "R2A15";
            var R1A16 = REF(A16, 1);
            R1A16.Name = "R1A16";
            var R2A16 = REF(A16, 2);
            R2A16.Name = "R2A16";
            var R1A17 = REF(A17, 1);
            R1A17.Name = "R1A17";
            var R2A17 = REF(A17, 2);
            R2A17.Name = "R2A17";
            var R1A18 = REF(A18, 1);
            R1A18.Name = "R1A18";
            var R2A18 = REF(A18, 2);
            R2A18.Name = "R2A18";
            var R1A19 = REF(A19, 1);
            R1A19.Name = "R1A19";
            var R2A19 = REF(A19, 2);
            R2A19.Name = "R2A19";
            var R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            var R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            // The turn signal is +1 on the bar a flag changes from 0 to 1, -1 when it changes from
            // 1 to 0, and 0 while it holds. For A1 running 0, 1, 1, 0, the signal on the last
            // three bars is 1, 0, -1. It compares against REF(A1, 1) directly rather than reusing
            // R1A1, which gives the same values.
            var A1Sig = IF(((A1 == 1) & (REF(A1, 1) == 0)), 1, IF(((A1 == 0) & (REF(A1, 1) == 1)), (-1), 0));
            A1Sig.Name = "A1Sig";
            var A2Sig = IF(((A2 == 1) & (REF(A2, 1) == 0)), 1, IF(((A2 == 0) & (REF(A2, 1) == 1)), (-1), 0));
            A2Sig.Name = "A2Sig";
            var A3Sig = IF(((A3 == 1) & (REF(A3, 1) == 0)), 1, IF(((A3 == 0) & (REF(A3, 1) == 1)), (-1), 0));
            A3Sig.Name = "A3Sig";
            var A4Sig = IF(((A4 == 1) & (REF(A4, 1) == 0)), 1, IF(((A4 == 0) & (REF(A4, 1) == 1)), (-1), 0));
            A4Sig.Name = "A4Sig";
            var A5Sig = IF(((A5 == 1) & (REF(A5, 1) == 0)), 1, IF(((A5 == 0) & (REF(A5, 1) == 1)), (-1), 0));
            A5Sig.Name = "A5Sig";
            var A6Sig = IF(((A6 == 1) & (REF(A6, 1) == 0)), 1, IF(((A6 == 0) & (REF(A6, 1) == 1)), (-1), 0));
            A6Sig.Name = "A6Sig";
            var A7Sig = IF(((A7 == 1) & (REF(A7, 1) == 0)), 1, IF(((A7 == 0) & (REF(A7, 1) == 1)), (-1), 0));
            A7Sig.Name = "A7Sig";
            var A8Sig = IF(((A8 == 1) & (REF(A8, 1) == 0)), 1, IF(((A8 == 0) & (REF(A8, 1) == 1)), (-1), 0));
            A8Sig.Name = "A8Sig";
            var A9Sig = IF(((A9 == 1) & (REF(A9, 1) == 0)), 1, IF(((A9 == 0) & (REF(A9, 1) == 1)), (-1), 0));
            A9Sig.Name = "A9Sig";
            var A10Sig = IF(((A10 == 1) & (REF(A10, 1) == 0)), 1, IF(((A10 == 0) & (REF(A10, 1) == 1)), (-1), 0));
            A10Sig.Name = "A10Sig";
            var A11Sig = IF(((A11 == 1) & (REF(A11, 1) == 0)), 1, IF(((A11 == 0) & (REF(A11, 1) == 1)), (-1), 0));
            A11Sig.Name = "A11Sig";
            var A12Sig = IF(((A12 == 1) & (REF(A12, 1) == 0)), 1, IF(((A12 == 0) & (REF(A12, 1) == 1)), (-1), 0));
            A12Sig.Name = "A12Sig";
            var A13Sig = IF(((A13 == 1) & (REF(A13, 1) == 0)), 1, IF(((A13 == 0) & (REF(A13, 1) == 1)), (-1), 0));
            A13Sig.Name = "A13Sig";
            var A14Sig = IF(((A14 == 1) & (REF(A14, 1) == 0)), 1, IF(((A14 == 0) & (REF(A14, 1) == 1)), (-1), 0));
            A14Sig.Name = "A14Sig";
            var A15Sig = IF(((A15 == 1) & (REF(A15, 1) == 0)), 1, IF(((A15 == 0) & (REF(A15, 1) == 1)), (-1), 0));
            A15Sig.Name = "A15Sig";
            var A16Sig = IF(((A16 == 1) & (REF(A16, 1) == 0)), 1, IF(((A16 == 0) & (REF(A16, 1) == 1)), (-1), 0));
            A16Sig.Name = "A16Sig";
            var A17Sig = IF(((A17 == 1) & (REF(A17, 1) == 0)), 1, IF(((A17 == 0) & (REF(A17, 1) == 1)), (-1), 0));
            A17Sig.Name = "A17Sig";
            var A18Sig = IF(((A18 == 1) & (REF(A18, 1) == 0)), 1, IF(((A18 == 0) & (REF(A18, 1) == 1)), (-1), 0));
            A18Sig.Name = "A18Sig";
            var A19Sig = IF(((A19 == 1) & (REF(A19, 1) == 0)), 1, IF(((A19 == 0) & (REF(A19, 1) == 1)), (-1), 0));
            A19Sig.Name = "A19Sig";
            var A20Sig = IF(((A20 == 1) & (REF(A20, 1) == 0)), 1, IF(((A20 == 0) & (REF(A20, 1) == 1)), (-1), 0));
            A20Sig.Name = "A20Sig";
            // Counts rising filters and scales by 20, so Total runs from 0 (all twenty falling) to
            // 400 (all rising) in steps of 20; with 13 rising it is 260. Every filter carries
            // equal weight whatever its period.
            var FD21 = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 20;
            FD21.Name = "Total";
            // The attribute strings here and on TotalA set the line width and colour the two
            // totals are drawn with.
            FD21.SetAttrs("width2,ColorBlack");
            // A three-bar moving average of Total that smooths its 20-point steps; it is the only
            // series computed from Total.
            var FD22 = MA(FD21, 3);
            FD22.Name = "TotalA";
            FD22.SetAttrs("Width2,ColorRed");
            // The output order is fixed: twenty flags, then forty lags paired as R1 and R2 per
            // filter, then twenty turn signals, then Total and TotalA, 82 series in all. Any
            // reader that indexes series by position relies on this order. The B1 to B20 filter
            // series are not in the package.
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, FD21, FD22 }, "");
        }

        /// <summary>
        /// These two overrides supply the formula's name and description text to the base class;
        /// only LongName carries text.
        /// </summary>
        public override string LongName => @"Template";
        public override string Description => @"";
    }
}
