/*
 * Computes a weighted sum of four EMA-smoothed ROR terms of C, named KST, along with a band around
 * its 34-bar MA and a 2-bar MA called Signal, and exposes the results as formulas in the HK
 * category. HK_Pring_KST_39_52_78_104_Value returns all four series for plotting. The other six
 * classes each rebuild the same series from scratch in their own Run and return one Event series.
 * That series is a CROSS of KST against LZ, UZ or Signal, with the arguments in one order or the
 * other. No state passes between the classes; each Run stores the provider it is handed and works
 * only from that.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plotting formula that returns KST together with its band lines and Signal. Keep the four
    /// expressions in step with the six scan classes below, which repeat them line for line.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_Value
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_Value()
            : base()
        {
        }

        /// <summary>
        /// Returns the series in the fixed order KST, UZ, LZ, Signal. Anything that reads the
        /// package by position relies on that order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before C or any formula call in this method
            // is used.
            DataProvider = DP;

            // The weights 1, 2, 3 and 4 add up to 10, so dividing by 10 gives a weighted mean that
            // leans toward the 104-bar term. For example, smoothed terms of 2, 1, 0 and -1 give (2
            // + 2 + 0 - 4) / 10 = 0. The last term uses a 39-bar EMA, while the other three use
            // 26.
            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";
            // Attribute string is comma-separated; here it sets line width 2 and green.
            KST.SetAttrs("width2,ColorGreen");

            // Upper line, set 1.3185 times the 34-bar STD of KST above its 34-bar MA. With an MA
            // of 2 and an STD of 1, UZ is 3.3185 and LZ is 0.6815. The band is always symmetric,
            // and the two lines meet when STD is zero.
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            // Mirror of UZ, built from the same MA and STD calls, so the two lines stay
            // equidistant from the MA.
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // Two-bar simple average of KST; it trails KST by half a bar and is what the LANDANIX and
            // XBS scans cross against.
            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");
            
            // The empty string is passed as the package's second argument; the same call shape is
            // used in every class here.
            return new FormulaPackage(new FormulaData[]
                {
                    KST,
                    UZ,
                    LZ,
                    Signal
                }, "");
        }
        
        /// <summary>
        /// Display name KST, which differs from the Event name shared by the six scan classes.
        /// </summary>
        public override string LongName
        {
            get { return "KST"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that rebuilds KST and its band and returns a single Event series marking crosses of KST
    /// against LZ.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_XALZ
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_XALZ()
            : base()
        {
        }

        /// <summary>
        /// Recomputes every series rather than reusing the Value class. A change to the KST weights
        /// or periods, the band multiplier or the MA length has to be made in all seven Run methods
        /// to keep them consistent.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // Con1 and Con2 split bars by the sign of KST. A KST of exactly 0 counts as Con1.
            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            // Both comparisons are strict, so on a bar where KST equals the previous bar's value,
            // neither Con3 nor Con4 holds. On that bar all four Bull/Bear flags are 0.
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            // Each flag is 1 only when one sign condition and one direction condition hold
            // together. For example, KST of 3 after 2 gives BullRise 1 and the other three flags
            // 0.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // With KST as the first argument, the Event fires on the bar where KST moves from
            // below LZ to above it. This is the reverse argument order of the XBLZ scan.
            FormulaData Event = CROSS(KST, LZ);
            Event.Name = "Event";

            // Only Event goes into the package. The KST, band and Signal series built above do not
            // appear in this scan's output.
            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        /// <summary>
        /// All six scan classes report the same LongName, so only the class name tells them apart.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that returns an Event series for KST crossing above Signal.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_LANDANIX
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_LANDANIX()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, as in every other Run here.
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            // Signal feeds the Event below in this class.
            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // Because Signal is (KST + previous KST) / 2, KST sits above Signal exactly when it
            // exceeds the previous bar's KST. The cross therefore marks a turn from falling or
            // flat to rising. For example, KST of 5, 4, 6 gives Signal 4.5 then 5: KST is below
            // Signal on the second bar and above it on the third.
            FormulaData Event = CROSS(KST, Signal); 
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that returns an Event series for KST crossing above UZ.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_XAUZ
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_XAUZ()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            // UZ is the line this scan's Event tests against; its construction matches the Value
            // class.
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // Fires on the bar where KST moves from below UZ to above it. XBUZ uses the reverse
            // order for the downward case.
            FormulaData Event = CROSS(KST, UZ);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        /// <summary>
        /// Same shared display name as the other scans.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that returns an Event series for KST dropping below LZ.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_XBLZ
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_XBLZ()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            // LZ is the line this scan's Event tests against, built the same way as in the Value
            // class.
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // With LZ first, the Event fires when LZ moves above KST, that is, when KST falls
            // through the lower line. This is the counterpart of XALZ.
            FormulaData Event = CROSS(LZ, KST);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that returns an Event series for KST dropping below Signal.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_XBS
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_XBS()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            // The only series this scan's Event depends on besides KST itself.
            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // Reversed order of the LANDANIX scan: fires on the bar where KST drops below its 2-bar
            // average, which happens on the first bar KST falls after rising.
            FormulaData Event = CROSS(Signal, KST);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        /// <summary>
        /// Same shared display name as the other scans.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Scan that returns an Event series for KST dropping below UZ.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Pring_KST_39_52_78_104_XBUZ
        : FormulaBase
    {
        public HK_Pring_KST_39_52_78_104_XBUZ()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData KST = (EMA(ROR(C, 39), 26) * 1 + EMA(ROR(C, 52), 26) * 2
                + EMA(ROR(C, 78), 26) * 3 + EMA(ROR(C, 104), 39) * 4) / 10;
            KST.Name = "KST";

            // UZ is the line this scan's Event tests against; its multiplier and period must match
            // the other classes for the scans to agree with the plotted band.
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(KST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");

            // With UZ first, the Event fires on the bar where KST falls from above UZ to below it.
            // This is the counterpart of XAUZ, which tests the upward cross.
            FormulaData Event = CROSS(UZ, KST);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[]
                {
                    Event
                }, "");
        }
        
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Empty description, as in every class here.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }

}
