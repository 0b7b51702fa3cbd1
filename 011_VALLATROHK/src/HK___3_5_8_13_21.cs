/*
 * Builds a 0-to-100 style oscillator named OST from where each close sits inside its rolling
 * low-high range over 3, 5, 8, 13 and 21 bars, and exposes it as three chart formulas. Each Run
 * starts from the same price data and builds everything from scratch, with no state shared between
 * classes. The five raw ratios are smoothed, re-normalised against their own recent range and
 * smoothed again. They are then blended with weights 1 to 5, averaged twice and scaled by 100. The
 * classes differ only in the crossing they return: OST against its signal line, against the upper
 * band, or the lower band against OST.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Of everything it computes, this formula returns only the crossing of OST with its 2-period
    /// Signal line as Event.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_LANDANIX : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_LANDANIX()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before anything else, so every series expression below is
            // built after the base class holds it.
            DataProvider = DP;
            // Each period's raw value is a stochastic of close within that period's low-high
            // range, from 0 to 1. For example, close 12, low 10 and high 14 give (12-10)/(14-10) =
            // 0.5. If high equals low over the window, the denominator is zero, so 1 is used instead.
            FormulaData XXX0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            XXX0.Name = "P0";
            // P1 to P4 repeat the P0 formula with the window widened along the sequence 5, 8, 13
            // and 21, each still smoothed by a 3-period EMA. For example, P4 uses the lowest low
            // and highest high of the last 21 bars.
            FormulaData XXX1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            XXX1.Name = "P1";
            FormulaData XXX2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            XXX2.Name = "P2";
            FormulaData XXX3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            XXX3.Name = "P3";
            FormulaData XXX4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            XXX4.Name = "P4";
            // A second stochastic is applied to P0 over its own 3-bar window, then smoothed by EMA
            // 3. For example, P0 values 0.2, 0.4 and 0.6 give (0.6-0.2)/(0.6-0.2) = 1, so A0 nears
            // 1 while P0 is at the top of its recent range. A1 to A4 pair each P series with its
            // own period.
            FormulaData XXX5 = EMA((XXX0 - LLV(XXX0, 3)) / (HHV(XXX0, 3) - LLV(XXX0, 3)), 3);
            XXX5.Name = "A0";
            FormulaData XXX6 = EMA((XXX1 - LLV(XXX1, 5)) / (HHV(XXX1, 5) - LLV(XXX1, 5)), 3);
            XXX6.Name = "A1";
            FormulaData XXX7 = EMA((XXX2 - LLV(XXX2, 8)) / (HHV(XXX2, 8) - LLV(XXX2, 8)), 3);
            XXX7.Name = "A2";
            FormulaData XXX8 = EMA((XXX3 - LLV(XXX3, 13)) / (HHV(XXX3, 13) - LLV(XXX3, 13)), 3);
            XXX8.Name = "A3";
            FormulaData XXX9 = EMA((XXX4 - LLV(XXX4, 21)) / (HHV(XXX4, 21) - LLV(XXX4, 21)), 3);
            XXX9.Name = "A4";
            // The weights 1 to 5 sum to 15, so dividing by 15 keeps a weighted average. If all
            // five A values are 0.5, the sum is 0.5+1+1.5+2+2.5 = 7.5, and 7.5/15 = 0.5. Two
            // 2-period averages and the factor 100 then give 50. While every A stays within 0 to
            // 1, OST stays within 0 to 100.
            FormulaData XAO = MA(MA((XXX5 + XXX6 * 2 + XXX7 * 3 + XXX8 * 4 + XXX9 * 5) / 15, 2), 2)*100;
            XAO.Name = "OST";
            // Con1 and Con2 split each bar at the midline 50: OST of exactly 50 counts as Con1,
            // the upper side.
            FormulaData Condition = XAO >= 50;
            Condition.Name = "Con1";
            FormulaData Condition2 = XAO < 50;
            Condition2.Name = "Con2";
            // Con3 and Con4 compare OST with the previous bar. A bar whose OST equals the previous
            // one is neither rising nor falling.
            FormulaData Condition3 = XAO > REF(XAO, 1);
            Condition3.Name = "Con3";
            FormulaData Condition4 = XAO < REF(XAO, 1);
            Condition4.Name = "Con4";

            // Each of the four coloured series shows OST only when its pair of conditions holds
            // and 50 otherwise. Because Con1 and Con2 exclude each other, as do Con3 and Con4, at
            // most one of them leaves 50 on any bar. On a flat bar all four stay at 50.
            FormulaData XXX10 = IF(Condition&Condition3, XAO, 50);
            XXX10.Name = "BullRise";
            XXX10.SetAttrs("ColorLime");
            FormulaData XXX11 = IF(Condition&Condition4, XAO, 50);
            XXX11.Name = "BullFall";
            XXX11.SetAttrs("ColorGreen");
            FormulaData XXX12 = IF(Condition2 & Condition4, XAO, 50);
            XXX12.Name = "BearFall";
            XXX12.SetAttrs("ColorRed");
            FormulaData XXX13 = IF(Condition2 & Condition3, XAO, 50);
            XXX13.Name = "BearRise";
            XXX13.SetAttrs("ColorDarkRed");
            // Signal is the mean of the current and previous OST. For example, 40 followed by 60
            // gives 50.
            FormulaData XXX14 = MA(XAO, 2);
            XXX14.Name = "Signal";
            XXX14.SetAttrs("width2,ColorBlue");
            // The bands sit 1.3185 standard deviations around the 34-bar mean of OST. With a mean
            // of 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            FormulaData XXX15 = MA(XAO, 34) +1.3185* STD(XAO, 34);
            XXX15.Name = "UZ";
            XXX15.SetAttrs("width2,ColorViolet");
            FormulaData XXX16 = MA(XAO, 34) - 1.3185 * STD(XAO, 34);
            XXX16.Name = "LZ";
            XXX16.SetAttrs("width2,ColorViolet");
            // Event is CROSS of OST with Signal, and it is the only series placed in the returned
            // package.
            FormulaData Event = CROSS(XAO, XXX14);
            Event.Name = "Event";
            return new FormulaPackage (new  FormulaData[] { Event } ,""); 
        }

        /// <summary>
        /// LongName and Description are fixed strings. The same values are repeated in each of the
        /// three classes.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }


    /// <summary>
    /// Differs from LANDANIX only in that Event is tested against the upper band UZ instead of the
    /// Signal line.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_XAUZ : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_XAUZ()
        {
        }

        /// <summary>
        /// This is the same pipeline as the LANDANIX formula, so any change to the periods, weights or
        /// band width has to be repeated in all three classes.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData XXX0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            XXX0.Name = "P0";
            FormulaData XXX1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            XXX1.Name = "P1";
            FormulaData XXX2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            XXX2.Name = "P2";
            FormulaData XXX3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            XXX3.Name = "P3";
            FormulaData XXX4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            XXX4.Name = "P4";
            FormulaData XXX5 = EMA((XXX0 - LLV(XXX0, 3)) / (HHV(XXX0, 3) - LLV(XXX0, 3)), 3);
            XXX5.Name = "A0";
            FormulaData XXX6 = EMA((XXX1 - LLV(XXX1, 5)) / (HHV(XXX1, 5) - LLV(XXX1, 5)), 3);
            XXX6.Name = "A1";
            FormulaData XXX7 = EMA((XXX2 - LLV(XXX2, 8)) / (HHV(XXX2, 8) - LLV(XXX2, 8)), 3);
            XXX7.Name = "A2";
            FormulaData XXX8 = EMA((XXX3 - LLV(XXX3, 13)) / (HHV(XXX3, 13) - LLV(XXX3, 13)), 3);
            XXX8.Name = "A3";
            FormulaData XXX9 = EMA((XXX4 - LLV(XXX4, 21)) / (HHV(XXX4, 21) - LLV(XXX4, 21)), 3);
            XXX9.Name = "A4";
            // The blend, the weights and the scaling by 100 must match the other two classes for
            // their OST values to be comparable.
            FormulaData XAO = MA(MA((XXX5 + XXX6 * 2 + XXX7 * 3 + XXX8 * 4 + XXX9 * 5) / 15, 2), 2) * 100;
            XAO.Name = "OST";
            FormulaData Condition = XAO >= 50;
            Condition.Name = "Con1";
            FormulaData Condition2 = XAO < 50;
            Condition2.Name = "Con2";
            FormulaData Condition3 = XAO > REF(XAO, 1);
            Condition3.Name = "Con3";
            FormulaData Condition4 = XAO < REF(XAO, 1);
            Condition4.Name = "Con4";

            FormulaData XXX10 = IF(Condition & Condition3, XAO, 50);
            XXX10.Name = "BullRise";
            XXX10.SetAttrs("ColorLime");
            FormulaData XXX11 = IF(Condition & Condition4, XAO, 50);
            XXX11.Name = "BullFall";
            XXX11.SetAttrs("ColorGreen");
            FormulaData XXX12 = IF(Condition2 & Condition4, XAO, 50);
            XXX12.Name = "BearFall";
            XXX12.SetAttrs("ColorRed");
            FormulaData XXX13 = IF(Condition2 & Condition3, XAO, 50);
            XXX13.Name = "BearRise";
            XXX13.SetAttrs("ColorDarkRed");
            FormulaData XXX14 = MA(XAO, 2);
            XXX14.Name = "Signal";
            XXX14.SetAttrs("width2,ColorBlue");
            // UZ is the series that the returned Event in this class depends on. Changing 1.3185
            // here moves the band and therefore where the crossings fall.
            FormulaData XXX15 = MA(XAO, 34) + 1.3185 * STD(XAO, 34);
            XXX15.Name = "UZ";
            XXX15.SetAttrs("width2,ColorViolet");
            FormulaData XXX16 = MA(XAO, 34) - 1.3185 * STD(XAO, 34);
            XXX16.Name = "LZ";
            XXX16.SetAttrs("width2,ColorViolet");
            // OST is passed first and UZ second, the same order used for the Signal cross in
            // LANDANIX, so only the second series differs.
            FormulaData Event = CROSS(XAO, XXX15);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }


    /// <summary>
    /// Differs from the other two formulas only in the returned Event, which tests the lower band
    /// LZ against OST.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_XBLZ : FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_XBLZ()
        {
        }

        /// <summary>
        /// This is the same pipeline as LANDANIX and XAUZ. Only the returned event differs.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData XXX0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
            XXX0.Name = "P0";
            FormulaData XXX1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
            XXX1.Name = "P1";
            FormulaData XXX2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
            XXX2.Name = "P2";
            FormulaData XXX3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
            XXX3.Name = "P3";
            FormulaData XXX4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
            XXX4.Name = "P4";
            FormulaData XXX5 = EMA((XXX0 - LLV(XXX0, 3)) / (HHV(XXX0, 3) - LLV(XXX0, 3)), 3);
            XXX5.Name = "A0";
            FormulaData XXX6 = EMA((XXX1 - LLV(XXX1, 5)) / (HHV(XXX1, 5) - LLV(XXX1, 5)), 3);
            XXX6.Name = "A1";
            FormulaData XXX7 = EMA((XXX2 - LLV(XXX2, 8)) / (HHV(XXX2, 8) - LLV(XXX2, 8)), 3);
            XXX7.Name = "A2";
            FormulaData XXX8 = EMA((XXX3 - LLV(XXX3, 13)) / (HHV(XXX3, 13) - LLV(XXX3, 13)), 3);
            XXX8.Name = "A3";
            FormulaData XXX9 = EMA((XXX4 - LLV(XXX4, 21)) / (HHV(XXX4, 21) - LLV(XXX4, 21)), 3);
            XXX9.Name = "A4";
            FormulaData XAO = MA(MA((XXX5 + XXX6 * 2 + XXX7 * 3 + XXX8 * 4 + XXX9 * 5) / 15, 2), 2) * 100;
            XAO.Name = "OST";
            FormulaData Condition = XAO >= 50;
            Condition.Name = "Con1";
            FormulaData Condition2 = XAO < 50;
            Condition2.Name = "Con2";
            FormulaData Condition3 = XAO > REF(XAO, 1);
            Condition3.Name = "Con3";
            FormulaData Condition4 = XAO < REF(XAO, 1);
            Condition4.Name = "Con4";

            FormulaData XXX10 = IF(Condition & Condition3, XAO, 50);
            XXX10.Name = "BullRise";
            XXX10.SetAttrs("ColorLime");
            FormulaData XXX11 = IF(Condition & Condition4, XAO, 50);
            XXX11.Name = "BullFall";
            XXX11.SetAttrs("ColorGreen");
            FormulaData XXX12 = IF(Condition2 & Condition4, XAO, 50);
            XXX12.Name = "BearFall";
            XXX12.SetAttrs("ColorRed");
            FormulaData XXX13 = IF(Condition2 & Condition3, XAO, 50);
            XXX13.Name = "BearRise";
            XXX13.SetAttrs("ColorDarkRed");
            FormulaData XXX14 = MA(XAO, 2);
            XXX14.Name = "Signal";
            XXX14.SetAttrs("width2,ColorBlue");
            FormulaData XXX15 = MA(XAO, 34) + 1.3185 * STD(XAO, 34);
            XXX15.Name = "UZ";
            XXX15.SetAttrs("width2,ColorViolet");
            // LZ is the band this class's Event depends on. With the 34-bar mean at 50 and a
            // deviation of 10, it lies at 36.815.
            FormulaData XXX16 = MA(XAO, 34) - 1.3185 * STD(XAO, 34);
            XXX16.Name = "LZ";
            XXX16.SetAttrs("width2,ColorViolet");
            // Here the band is passed first and OST second, the reverse of the argument order in
            // the other two classes. Swapping them would change which series CROSS treats as the
            // one doing the crossing.
            FormulaData Event = CROSS(XXX16, XAO);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Same display name as the other two formulas. The class name is what tells the three
        /// apart.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

}
