/*
 * Six chart formulas each rebuild the same oscillator from the closing series C. The oscillator is
 * a 1:2:3:4 weighted blend of 50, 65, 75 and 100 bar rates of change, each smoothed over its own
 * length. Every bar is then sorted into one of four 0/1 states by the oscillator's sign and by
 * whether it rose or fell against the prior bar. Each class turns one of those states into an
 * Event series that fires where the state switches on, and two classes also require that the
 * previous bar sat on the other side of zero. Run keeps no state beyond storing the provider, so
 * the classes share nothing and can run in any order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the formula under the HK category; the five classes that follow repeat this body and
    /// differ only in their name and the Event expression.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BearFall : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BearFall() { }
        /// <summary>
        /// Works on whole series, not single values: each variable below is a full column over the
        /// provider's bars, and later series read the earlier ones.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the closing series C is first read below.
            DataProvider = DP;
            // Weights 1, 2, 3 and 4 sum to 10, so dividing by 10 gives a weighted mean of the four
            // smoothed rates. For example, smoothed rates 2, 3, 4 and 5 give (2 + 6 + 12 + 20) /
            // 10 = 4.0, and the 100 bar term carries 40 percent of the weight.
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            // The upper band is the 34 bar mean of KST plus 1.3185 standard deviations. With a
            // mean of 1 and a deviation of 0.5 it sits at 1 + 0.65925 = 1.65925, and the lower
            // band below sits at 0.34075.
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            // Con1 and Con2 split bars by sign, and zero counts with the non-negative side. Con3
            // and Con4 compare each bar with the one before via REF(…, 1); an unchanged value sets
            // neither of them.
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            // Each flag is 1 or 0, and at most one is 1 on any bar, because the sign tests exclude
            // each other and so do the rise and fall tests. On a bar where KST equals the previous
            // value, all four flags are 0.
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // BearFall only takes 0 or 1, so crossing 0.5 upward marks the bar where it steps from
            // 0 to 1. Flags 0, 1, 1, 0, 1 give an Event on the second and fifth bars only.
            FormulaData _Var_12 = CROSS(_Var_9, (FormulaData)0.5);
            _Var_12.Name = "Event";
            // Only the Event series is placed in the returned package.
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        /// <summary>
        /// The label is Event in every class here, so only the class name tells the six apart.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Same body as the class above; only the Event expression adds a test on the previous bar.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BearFall_XB0 : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BearFall_XB0() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // This adds that the previous bar was BullFall or BullRise, meaning KST was at or
            // above zero there. Together with the BearFall onset, it fires only when KST drops
            // from zero or above to below zero. It does not fire on a new fall after a negative
            // rising bar.
            FormulaData _Var_12 = CROSS(_Var_9, (FormulaData)0.5) & (REF(_Var_8, 1) > (FormulaData)0 | REF(_Var_7, 1) > (FormulaData)0);
            _Var_12.Name = "Event";
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires at the onset of BearRise, where KST is below zero and higher than the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BearRise : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BearRise() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // A bar with KST below zero that rises after a falling or flat bar triggers here. For
            // example, KST −3, −4, −2 gives BearFall on the second bar, then BearRise and an Event
            // on the third.
            FormulaData _Var_12 = CROSS(_Var_10, (FormulaData)0.5);
            _Var_12.Name = "Event";
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires at the onset of BullFall, where KST is at or above zero but lower than the bar before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BullFall : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BullFall() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // A fall cannot end at or above zero when the bar before was negative, so this onset
            // follows a BullRise or a flat bar. For example, KST 1, 3, 2 gives BullRise on the
            // second bar, then BullFall and an Event on the third.
            FormulaData _Var_12 = CROSS(_Var_8, (FormulaData)0.5);
            _Var_12.Name = "Event";
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires at the onset of BullRise, where KST is at or above zero and higher than the bar
    /// before.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BullRise : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BullRise() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // The onset may come out of negative territory or after a fall above zero. For
            // example, KST −2, −1, 0.5 gives BearRise on the second bar, then BullRise and an
            // Event on the third.
            FormulaData _Var_12 = CROSS(_Var_7, (FormulaData)0.5);
            _Var_12.Name = "Event";
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Mirror of the variant two classes above, applied to BullRise instead of BearFall.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100_BullRise_XA0 : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100_BullRise_XA0() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData _Var_0 = (EMA(ROR(C,50), 50) * (FormulaData)1 + EMA(ROR(C,65), 65) * (FormulaData)2 + EMA(ROR(C,75), 75) * (FormulaData)3 + EMA(ROR(C,100), 100) * (FormulaData)4) / (FormulaData)10;
            _Var_0.Name = "KST";
            FormulaData _Var_1 = MA(_Var_0, 34) + (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_1.Name = "UZ";
            _Var_1.SetAttrs("width2,ColorViolet");
            FormulaData _Var_2 = MA(_Var_0, 34) - (FormulaData)1.3185 * STD(_Var_0, 34);
            _Var_2.Name = "LZ";
            _Var_2.SetAttrs("width2,ColorViolet");
            FormulaData _Var_3 = _Var_0 >= (FormulaData)0;
            _Var_3.Name = "Con1";
            FormulaData _Var_4 = _Var_0 < (FormulaData)0;
            _Var_4.Name = "Con2";
            FormulaData _Var_5 = _Var_0 > REF(_Var_0, 1);
            _Var_5.Name = "Con3";
            FormulaData _Var_6 = _Var_0 < REF(_Var_0, 1);
            _Var_6.Name = "Con4";
            FormulaData _Var_7 = IF(_Var_3 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_7.Name = "BullRise";
            _Var_7.SetAttrs("ColorLime");
            FormulaData _Var_8 = IF(_Var_3 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_8.Name = "BullFall";
            _Var_8.SetAttrs("ColorGreen");
            FormulaData _Var_9 = IF(_Var_4 & _Var_6, (FormulaData)1, (FormulaData)0);
            _Var_9.Name = "BearFall";
            _Var_9.SetAttrs("ColorRed");
            FormulaData _Var_10 = IF(_Var_4 & _Var_5, (FormulaData)1, (FormulaData)0);
            _Var_10.Name = "BearRise";
            _Var_10.SetAttrs("ColorDarkRed");
            FormulaData _Var_11 = MA(_Var_0, 2);
            _Var_11.Name = "Signal";
            _Var_11.SetAttrs("ColorBlue");
            // This requires the previous bar to have been BearFall or BearRise, meaning KST was
            // below zero there. The Event thus marks KST rising from below zero to zero or above,
            // as in −0.4 then 0.2. It does not mark a renewed rise after a BullFall bar.
            FormulaData _Var_12 = CROSS(_Var_7, (FormulaData)0.5) & (REF(_Var_9, 1) > (FormulaData)0 | REF(_Var_10, 1) > (FormulaData)0);
            _Var_12.Name = "Event";
            return new FormulaPackage(new FormulaData[] { _Var_12 }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
