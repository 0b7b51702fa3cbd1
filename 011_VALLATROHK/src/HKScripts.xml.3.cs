/*
 * Computes seven chart formulas for the Edge scripting host. All of them share one spread: a fast
 * moving average of a bar midpoint minus a slow one, with bands 1.3185 standard deviations either
 * side of the spread's 30-bar mean. Each constructor registers its periods with AddParam. Each Run
 * first stores the provider in DataProvider, and only then reads the price series and indicator
 * helpers. Six classes use EMAs of (open+close)/2 and return an Event series that differs in its
 * trigger; the last uses simple averages of (high+low)/2 and returns the spread, its bands and
 * shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses three periods and so two spreads: Exp1, from the N1 and N2 EMAs, sets the bull/bear
    /// state, and Exp2, from the N2 and N3 EMAs, acts only as a filter on the event.
    /// </summary>
    [UserCategory("HK")]

    public class HK_Expansion_Contraction_DEMA_OC_BullFan_BullRise : FormulaBase
    {
        /// <summary>
        /// Run reads these as EMA periods; they carry the same names as the parameters registered
        /// below, and N2 appears in both spreads.
        /// </summary>
        public double N1, N2, N3;

        public HK_Expansion_Contraction_DEMA_OC_BullFan_BullRise()
        {
            // Each call gives a name, a default, a lower and an upper bound as strings, an empty
            // string and the integer type; the lower bounds here are 0, while the other classes in
            // this file use 2 and 4.
            AddParam("N1", "18", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "0", "200", "", FormulaParamType.Int);
            AddParam("N3", "100", "0", "300", "", FormulaParamType.Int);
        }

        /// <summary>
        /// Every line is whole-series FormulaData arithmetic, so each step works on all bars at
        /// once, and REF(x, 1) reads the previous bar's value of x.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Has to come first, because O, C and the EMA, MA and STD helpers below draw their
            // data from this provider.
            DataProvider = DP;
            // With the default periods, Exp1 is positive when the 18-bar EMA of the open/close
            // midpoint sits above the 50-bar one; a bar with O=10 and C=12 feeds 11 into both
            // averages.
            FormulaData Exp1 = EMA((O + C) / 2, N1) - EMA((O + C) / 2, N2);
            Exp1.Name = "Exp1";
            Exp1.SetAttrs("Colorstick");
            // Exp2 spans the middle and slowest periods (50 and 100 by default), so it moves more
            // slowly than Exp1; its only use is the positivity test in Event.
            FormulaData Exp2 = EMA((O + C) / 2, N2) - EMA((O + C) / 2, N3);
            Exp2.Name = "Exp2";
            Exp2.SetAttrs("Colorstick");
            // The bands are the 30-bar mean of Exp1 plus or minus 1.3185 of its 30-bar standard
            // deviation; a mean of 0.4 and a deviation of 1.0 give UZ 1.7185 and LZ -0.9185.
            FormulaData UZ = MA(Exp1, 30) + 1.3185 * STD(Exp1, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp1, 30) - 1.3185 * STD(Exp1, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Con1 and Con2 split bars by sign, with zero counted on the bullish side. Con3 and
            // Con4 compare a bar with the one before it. A bar equal to its predecessor meets
            // neither, so all four state flags below are 0 there.
            FormulaData Con1 = Exp1 >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp1 < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp1 > REF(Exp1, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp1 < REF(Exp1, 1);
            Con4.Name = "Con4";
            // The four flags form a quadrant of sign by direction. When Exp1 goes from 0.2 to 0.3,
            // Con1 and Con3 hold, so BullRise is 1 and BullFall, BearFall and BearRise are 0.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // Fires on the first bar of a BullRise run, but only while Exp2 is positive. If Exp1
            // goes -0.1 then 0.2, BullRise goes 0 then 1, so Event is true when Exp2 > 0. If the
            // next bar is 0.4, BullRise stays 1 but REF(BullRise, 1) is now 1, so Event is false.
            FormulaData Event = (BullRise == 1) & ((REF(BullRise, 1) == 0) & (Exp2 > 0));
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorLime");
            // Only Event goes into the package returned to the host.
            return new FormulaPackage(
                new[] { Event },
                "");
        }
        /// <summary>
        /// Six formulas in this file report this same name; the oscillator at the end is the only
        /// one with a different one.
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
    /// Two-period variant with a single spread Exp from the N and N2 EMAs; its event has no slower
    /// filter.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组
    public class HK_Expansion_Contraction_DEMA_OC_BullRise : FormulaBase
    {
        public double N, N2;

        public HK_Expansion_Contraction_DEMA_OC_BullRise()
        {
            // If N2 is set below N, the spread becomes slower-minus-faster and its sign flips, and
            // every sign-based flag flips with it.
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Uses the same quadrant logic as the three-period formula, applied to Exp, with zero
            // again counted as bullish.
            FormulaData Con1 = Exp >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp > REF(Exp, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp < REF(Exp, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // BullRise takes only the values 0 and 1, so crossing above 0.5 marks the 0-to-1 step,
            // which is the first bar of a positive, rising run. For BullRise 0,1,1,0,1 it fires on
            // the second and fifth bars. Unlike the three-period version, nothing here checks a
            // second spread.
            FormulaData Event = CROSS(BullRise, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorLime");
            // A constant series built from 0 and returned with Event as a black reference line at
            // zero.
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(
                new[] { Event, ZeroLine },
                "");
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
    /// Same spread and bands as above; the event is tied to the lower band LZ instead of the
    /// bull/bear state.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组

    public class HK_Expansion_Contraction_DEMA_OC_XALZ : FormulaBase
    {
        public double N, N2;
        /// <summary>
        /// Unlike the first class, the bounds on N and N2 start at 2 and 4.
        /// </summary>
        public HK_Expansion_Contraction_DEMA_OC_XALZ()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Con1 = Exp >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp > REF(Exp, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp < REF(Exp, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // Fires when Exp moves from below LZ to above it. With LZ at -0.9 on two bars, Exp
            // going -1.2 then -0.8 triggers it. BullRise and the other state flags take no part in
            // this test.
            FormulaData Event = CROSS(Exp, LZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(
                new[] { Event, ZeroLine },
                "");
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
    /// Same spread and bands; the event is tied to the upper band UZ.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组
    public class HK_Expansion_Contraction_DEMA_OC_XAUZ : FormulaBase
    {
        public double N, N2;
        public HK_Expansion_Contraction_DEMA_OC_XAUZ()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Con1 = Exp >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp > REF(Exp, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp < REF(Exp, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");


            // Fires on the bar where Exp moves from below UZ to above it, for example Exp going
            // 1.5 then 1.9 against UZ at 1.7 on both bars.
            FormulaData Event = CROSS(Exp, UZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(
                new[] { Event, ZeroLine },
                "");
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
    /// Pairs with the lower-band formula above but uses CROSSBELOW on the same two series.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组
    public class HK_Expansion_Contraction_DEMA_OC_XBLZ : FormulaBase
    {
        public double N, N2;

        public HK_Expansion_Contraction_DEMA_OC_XBLZ()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Con1 = Exp >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp > REF(Exp, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp < REF(Exp, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // CROSSBELOW is the counterpart of CROSS used in the formula above. For a fall through
            // the band, Exp above LZ on one bar and below it on the next, such as -0.8 then -1.2
            // against -0.9, is the pattern under test.
            FormulaData Event = CROSSBELOW(Exp, LZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(
                new[] { Event, ZeroLine },
                "");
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
    /// Pairs with the upper-band formula above but uses CROSSBELOW on Exp and UZ.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组
    public class HK_Expansion_Contraction_DEMA_OC_XBUZ : FormulaBase
    {
        public double N, N2;

        public HK_Expansion_Contraction_DEMA_OC_XBUZ()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Con1 = Exp >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Exp < 0;
            Con2.Name = "Con2";
            FormulaData Con3 = Exp > REF(Exp, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Exp < REF(Exp, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // Against UZ at 1.7, a move of Exp from 1.9 to 1.5 is the downward pattern that this
            // CROSSBELOW call compares.
            FormulaData Event = CROSSBELOW(Exp, UZ);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorViolet");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            return new FormulaPackage(
                new[] { Event, ZeroLine },
                "");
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
    /// An oscillator view rather than an event: it returns the spread, both bands, shaded regions
    /// and a zero line.
    /// </summary>
    [UserCategory("HK")]//指标公式分组(一级功能) 注:便于记忆请使用edge原分组
    public class HK_Expansion_Contraction_SMA : FormulaBase
    {
        public double N, N2;

        public HK_Expansion_Contraction_SMA()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // MA replaces EMA, and the high/low midpoint replaces the open/close one, so this Exp
            // differs from the event formulas' Exp even with equal periods; H=12 and L=8 feed 10
            // into both averages.
            FormulaData Exp = MA((H + L) / 2, N) - MA((H + L) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // These are strict comparisons, so a bar with Exp exactly 0 falls in neither fill,
            // unlike the >= that the event formulas use for Con1.
            FormulaData Con1 = Exp > 0;
            FormulaData Con2 = Exp < 0;
            // Two fills, one for bars where Exp is positive and one where it is negative; each is
            // bounded by 0 and Exp and gets its own brush attribute.
            FormulaData FILLCOLORR_1 = FILLRGN(Con1, 0, Exp);
            FILLCOLORR_1.SetAttrs("Brush#50008000");
            FormulaData FILLCOLORR_2 = FILLRGN(Con2, 0, Exp);
            FILLCOLORR_2.SetAttrs("Brush#50800000");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            // The package holds six series, including both fills, so the spread and its bands are
            // returned here as well.
            return new FormulaPackage(
                new[] { Exp, UZ, LZ, FILLCOLORR_1, FILLCOLORR_2, ZeroLine },
                "");
        }
        /// <summary>
        /// "Osc" sets this formula apart from the six that share the name "Event".
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
