/*
 * Defines six chart formulas that build the same oscillator, B, from closing prices. B weights
 * five differences between a short and a long RSI, divides by 15 and smooths the result twice.
 * Signal is a moving average of B over SN bars, and UZ and LZ form a band of 34 bars around B. The
 * classes differ only in the two series passed to CROSS for Event. Each Run sets DataProvider
 * first, then builds series in order, and hands back Signal and Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Event here passes B first and LZ second to CROSS; the same two series in the opposite order
    /// make HK_Guppy_RSI_XBLZ.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_XALZ : FormulaBase
    {
        /// <summary>
        /// Read in Run as the period of Signal's moving average; the constructor registers a value
        /// parameter under the same name with the strings 10, 3 and 100.
        /// </summary>
        public double SN;
        public HK_Guppy_RSI_XALZ()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any use of C or the indicator helpers, so every series below is
            // built from this provider's data.
            DataProvider = DP;

            // Each term subtracts a long RSI from a short one, with the long period four times the
            // short (3/12, 5/20, 8/32, 13/52, 21/84), so the 84-bar RSI needs the most history.
            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            // The weights 1 to 5 on RS1 to RS5 add up to 15, which is the divisor used for B.
            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            // Dividing the weighted sum by 15 gives a weighted mean of the five differences: if
            // every bracketed difference is 6, the sum is 6 × 15 = 90 and B before smoothing is 6;
            // the two nested MA calls of length 2 then smooth it.
            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            // Signal follows B with a lag that grows with SN, and it is one of the two series
            // returned.
            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // Con1 and Con2 split bars by the sign of B, with zero counted as Con1; Con3 and Con4
            // compare B with the bar before, and when B equals its previous value neither is true.
            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            // The four IF series share out B by sign and direction, so on a bar at most one of
            // them carries B and the others are 0: with B = 2 and the previous B = 1, BullRise is
            // 2 and the other three are 0; with B unchanged, all four are 0.
            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            // The band is the 34-bar mean of B plus or minus 1.3185 standard deviations: a mean of
            // 1 and a deviation of 2 give UZ = 1 + 2.637 = 3.637 and LZ = 1 − 2.637 = −1.637.
            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // B comes first and the lower band second here.
            var Event = CROSS(B, LZ); Event.Name = "Event";

            // Only Signal and Event go into the package; the other series set up above are not
            // passed in it.
            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        /// <summary>
        /// Every class in this namespace reports the same LongName and an empty Description, so
        /// these two members do not tell them apart.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Matches HK_Guppy_RSI_XALZ until Event, which pairs B with Signal, so SN sets the timing of
    /// Event as well as the Signal line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_LANDANIX : FormulaBase
    {
        public double SN;
        public HK_Guppy_RSI_LANDANIX()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // B is first and Signal second; HK_Guppy_RSI_XBS has the reverse order.
            var Event = CROSS(B, Signal); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Matches HK_Guppy_RSI_XALZ except that Event tests B against the upper band UZ.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_XAUZ : FormulaBase
    {
        public double SN;
        public HK_Guppy_RSI_XAUZ()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // B first, upper band second; HK_Guppy_RSI_XBUZ swaps them.
            var Event = CROSS(B, UZ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Matches HK_Guppy_RSI_XALZ except for the argument order in Event.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_XBLZ : FormulaBase
    {
        public double SN;
        public HK_Guppy_RSI_XBLZ()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // LZ first and B second: the reverse of the CROSS call in HK_Guppy_RSI_XALZ.
            var Event = CROSS(LZ, B); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Matches HK_Guppy_RSI_LANDANIX except that Signal is passed to CROSS ahead of B.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_XBS : FormulaBase
    {
        public double SN;
        public HK_Guppy_RSI_XBS()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // Signal first and B second; SN sets the length of Signal's average and so also the
            // bars on which this Event fires.
            var Event = CROSS(Signal, B); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }

    /// <summary>
    /// Matches HK_Guppy_RSI_XAUZ except that the upper band is passed to CROSS ahead of B.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_RSI_XBUZ : FormulaBase
    {
        public double SN;
        public HK_Guppy_RSI_XBUZ()
        {
            AddParam("SN", "10", "3", "100", "", FormulaParamType.Value);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var vRS1 = RSI(C, 3) - RSI(C, 12);
            vRS1.Name = "RS1";

            var vRS2 = 2 * (RSI(C, 5) - RSI(C, 20));
            vRS2.Name = "RS2";

            var vRS3 = 3 * (RSI(C, 8) - RSI(C, 32));
            vRS3.Name = "RS3";

            var vRS4 = 4 * (RSI(C, 13) - RSI(C, 52));
            vRS4.Name = "RS4";

            var vRS5 = 5 * (RSI(C, 21) - RSI(C, 84));
            vRS5.Name = "RS5";

            var B = MA(MA((vRS1 + vRS2 + vRS3 + vRS4 + vRS5) / 15, 2), 2);
            B.Name = "B";

            var Signal = MA(B, SN);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            var Con1 = B >= 0;
            Con1.Name = "Con1";
            var Con2 = B < 0;
            Con2.Name = "Con2";
            var Con3 = B > REF(B, 1);
            Con3.Name = "Con3";
            var Con4 = B < REF(B, 1);
            Con4.Name = "Con4";

            var X = IF(Con1 & Con3, B, 0); X.Name = "BullRise"; X.SetAttrs("Width2,ColorLime");
            var X1 = IF(Con1 & Con4, B, 0); X1.Name = "BullFall"; X1.SetAttrs("Width2,ColorGreen");

            var X2 = IF(Con2 & Con4, B, 0); X2.Name = "BearFall"; X2.SetAttrs("Width2,ColorRed");
            var X3 = IF(Con2 & Con3, B, 0); X3.Name = "BearRise"; X3.SetAttrs("Width2,ColorDarkRed");

            var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            // UZ first, B second: the mirror of the CROSS call in HK_Guppy_RSI_XAUZ.
            var Event = CROSS(UZ, B); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Signal, Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
