/*
 * Seven chart formulas are built on one weighted momentum series, KST, which each class recomputes
 * from scratch inside its own Run. The first class returns KST with two bands, UZ and LZ, and a
 * short average line, Signal, for plotting. The other six rebuild the same series and four state
 * flags, then return a single Event series from one CROSS call. Those six differ only in which
 * pair of series goes to CROSS and in what argument order, so any change to the KST periods,
 * weights or band width must be repeated in all seven Run bodies to keep them in step.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //Momentum Values
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_Value : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_Value()
            {
            }
            /// <summary>
            /// Run builds every series in one pass and returns a package of four, in the order KST,
            /// UZ, LZ, Signal; a caller reading the package by position depends on that order.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                  // The provider is stored on the instance before any series is built, so a later
                  // Run with another provider replaces the one kept from an earlier call.
                  DataProvider = DP;

                    // Four ROR terms with lookbacks 50, 65, 75 and 100 are each passed to EMA with
                    // the same length as their own lookback. They are weighted 1, 2, 3 and 4 and
                    // divided by 10, the sum of those weights, so the result is a weighted average
                    // leaning toward the longer terms. Example: if the four smoothed terms were 2,
                    // 4, 6 and 8 on a bar, KST would be (2 + 8 + 18 + 32) / 10 = 6.
                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
                    KST.Name = "KST";
                    KST.SetAttrs("Width2,ColorGreen");
                    // UZ and LZ share the centre MA(KST, 34) and the same multiple 1.3185 of
                    // STD(KST, 34), so they sit symmetric around that centre, 2.637 times STD(KST,
                    // 34) apart; changing a constant in one band but not the other breaks that
                    // symmetry. Example: a centre of 5 and STD of 2 give UZ 7.637 and LZ 2.363.
                    FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
                    UZ.Name = "UZ";
                    UZ.SetAttrs("width2,ColorViolet");
                    FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
                    LZ.Name = "LZ";
                    LZ.SetAttrs("width2,ColorViolet");
                    // Signal is MA of KST over two bars; it is the partner series for the CROSS
                    // calls in LANDANIX and XBS.
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");
                    return (new FormulaPackage(new FormulaData[] { KST, UZ, LZ, Signal }, ""));
            }
            /// <summary>
            /// LongName returns KST for this plotting class, while each of the six Event classes
            /// returns Event, matching the single series it packages.
            /// </summary>
            public override string LongName { get { return "KST"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Fires on CROSS(KST, LZ), with KST first and the lower band second. XBLZ uses the same
        /// pair with the order swapped, so together the two classes cover both argument orders for
        /// KST against LZ.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_XALZ : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_XALZ()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    // Same KST and bands as the plotting class; the copies must stay identical or
                    // this Event would be measured against different series than the ones that
                    // class returns.
                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
                    KST.Name = "KST";
                    FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
                    UZ.Name = "UZ";
                    UZ.SetAttrs("width2,ColorViolet");
                    FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
                    LZ.Name = "LZ";
                    LZ.SetAttrs("width2,ColorViolet");
                    // Con1 and Con2 split every bar by sign, with zero counted on the Con1 side.
                    // Con3 and Con4 compare KST with REF(KST, 1), and both are false when KST
                    // equals that value, so on such a bar neither direction condition holds.
                    FormulaData Con1 = KST >= 0;
                    Con1.Name = "Con1";
                    FormulaData Con2 = KST < 0;
                    Con2.Name = "Con2";
                    FormulaData Con3 = KST > REF(KST, 1);
                    Con3.Name = "Con3";
                    FormulaData Con4 = KST < REF(KST, 1);
                    Con4.Name = "Con4";
                    // Each flag is built from IF over one sign condition and one direction
                    // condition joined by &. Since Con1 and Con2 cannot both hold, nor Con3 and
                    // Con4, no two flags share a true condition pair. Example: KST 0.4 with
                    // REF(KST, 1) at 0.2 meets Con1 and Con3, the pair behind BullRise; KST -0.3
                    // with REF(KST, 1) at -0.1 meets Con2 and Con4, the pair behind BearFall.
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

                    // Swapping the two arguments here would make this class compute exactly what
                    // XBLZ computes.
                    FormulaData Event = CROSS(KST, LZ);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Fires on CROSS(KST, Signal), testing KST against its own two-bar MA; XBS passes the same
        /// two series in the reverse order.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_LANDANIX : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_LANDANIX()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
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
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");

                    // Because Signal is derived from KST alone, this Event does not depend on UZ
                    // or LZ, and changing the band constant leaves it unchanged.
                    FormulaData Event = CROSS(KST, Signal);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Fires on CROSS(KST, UZ), with KST first and the upper band second; XBUZ holds the
        /// reverse order.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_XAUZ : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_XAUZ()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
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
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");

                    // UZ here is MA(KST, 34) plus 1.3185 times STD(KST, 34), so raising that
                    // multiple moves the line this Event is tested against further above the
                    // centre.
                    FormulaData Event = CROSS(KST, UZ);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Mirror of XALZ: it uses the same KST and LZ series, with LZ passed to CROSS first.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_XBLZ : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_XBLZ()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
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
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");

                    // LZ lies below the band centre by 1.3185 times STD(KST, 34), the same offset
                    // UZ has above it, so XBLZ and XBUZ test against lines at equal distance on
                    // either side of the centre.
                    FormulaData Event = CROSS(LZ, KST);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Mirror of LANDANIX: Signal goes first to CROSS and KST second.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_XBS : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_XBS()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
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
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");

                    // Both arguments stem from KST, so for a given price series this Event is
                    // fixed by the four ROR lookbacks, their weights and the Signal length of two.
                    FormulaData Event = CROSS(Signal, KST);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }

        /// <summary>
        /// Mirror of XAUZ with UZ passed first; with this class, each of the three pairs (KST with
        /// LZ, Signal and UZ) appears in both argument orders.
        /// </summary>
        [UserCategory("HK")]
        public class HK_Pring_KST_50_65_75_100_XBUZ : FormulaBase
        {
            public HK_Pring_KST_50_65_75_100_XBUZ()
            {
            }
            public override FormulaPackage Run(IDataProvider DP)
            {
                  DataProvider = DP;

                    FormulaData KST = (EMA(ROR(C, 50), 50) * 1 + EMA(ROR(C, 65), 65) * 2 + EMA(ROR(C, 75), 75) * 3 + EMA(ROR(C, 100), 100) * 4) / 10;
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
                    FormulaData Signal = MA(KST, 2);
                    Signal.Name = "Signal";
                    Signal.SetAttrs("ColorBlue");

                    // If KST stays constant for 34 bars, STD(KST, 34) is zero and UZ, LZ and the
                    // MA centre all equal KST, so on those bars this class and the other band
                    // classes test against the same line.
                    FormulaData Event = CROSS(UZ, KST);
                    Event.Name = "Event";
                    return (new FormulaPackage(new FormulaData[] { Event }, ""));
            }
            public override string LongName { get { return "Event"; } }
            public override string Description { get { return ""; } }
        }
}
