/*
 * Builds a set of chart formulas in the "HK" category from two oscillators. The first two classes
 * compute a doubly smoothed midpoint oscillator (OST) from high/low ranges. Each reduces it to one
 * Event series by crossing OST with either its N-bar average or its upper band. The other classes
 * compute a smoothed stochastic D line from close, high and low. HK_Stochastic_D returns D with
 * its signal, fixed levels, bands and shaded regions for display. The rest each return one Event
 * series from a crossing of D against 20, 50, its lower band or its signal line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region HK

    /// <summary>
    /// Event formula built on OST. The returned package holds only the crossing between OST and its
    /// N-bar simple average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stoch_Mo_XBS : FormulaBase
    {
        /// <summary>
        /// Length of the first EMA pass, applied to both the numerator and the range in OST.
        /// </summary>
        public double ML;
        public double N;
        /// <summary>
        /// Length of the second EMA pass that follows the ML pass on both parts of OST.
        /// </summary>
        public double SL;
        /// <summary>
        /// Lookback for HHV and LLV, shared by the numerator and the denominator so both measure
        /// the same window.
        /// </summary>
        public double STL;
        public HK_Stoch_Mo_XBS()
        {
            AddParam("ML", "6", "3", "100", "", FormulaParamType.NumericRange);
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericRange);
            AddParam("SL", "2", "2", "100", "", FormulaParamType.NumericRange);
            AddParam("STL", "12", "3", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every expression below reads H, L or C.
            DataProvider = DP;
            // OST compares the bar's midpoint to the midpoint of the STL-bar high/low range,
            // scaled by half that range, with both parts smoothed by EMA over ML and then SL.
            // Example before smoothing: highest high 110, lowest low 90, H 106 and L 102 give (104
            // − 100) / (0.5 × 20) × 100 = 40. A midpoint at the top of the range gives 100 and at
            // the bottom −100.
            FormulaData OST = 100 * (EMA(EMA((H + L) / 2 - 0.5 * (HHV(H, STL) + LLV(L, STL)), ML), SL) / (0.5 * EMA(EMA(HHV(H, STL) - LLV(L, STL), ML), SL)));
            OST.Name = "OST";

            // Con1 and Con2 split bars by the sign of OST, with zero counted as non-negative. Con3
            // and Con4 compare OST with the previous bar, and a bar equal to the previous one
            // satisfies neither.
            FormulaData Con1 = (OST >= 0);
            Con1.Name ="Con1";
            FormulaData Con2 = (OST < 0);
            Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1));
            Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1));
            Con4.Name = "Con4";

            // Each of the four series keeps OST only where its pair of conditions holds and is 0
            // elsewhere. A flat bar therefore leaves all four at 0.
            FormulaData BullRise = IF((Con1 & Con3), OST, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((Con1 & Con4), OST, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((Con2 & Con4), OST, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((Con2 & Con3), OST, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            // N-bar simple average of OST, the line that Event is formed against.
            FormulaData OSTAvg = MA(OST, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            // Band of the 34-bar mean of OST plus or minus 1.3185 standard deviations. With mean
            // 10 and deviation 20, the bands sit at 36.37 and −16.37.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");

            // Event marks bars where OSTAvg and OST cross, as CROSS reports it for this argument
            // order, with OSTAvg first.
            FormulaData Event = CROSS(OSTAvg, OST);
            Event.Name = "Event";

            // Only Event goes into the package, with an empty description string.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same OST pipeline as HK_Stoch_Mo_XBS. Only the Event line differs: it crosses against the
    /// upper band instead of the N-bar average.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stoch_Mo_XBUZ : FormulaBase
    {
        public double ML;
        public double N;
        public double SL;
        public double STL;
        public HK_Stoch_Mo_XBUZ()
        {
            AddParam("ML", "6", "3", "100", "", FormulaParamType.NumericRange);
            AddParam("N", "5", "2", "100", "", FormulaParamType.NumericRange);
            AddParam("SL", "2", "2", "100", "", FormulaParamType.NumericRange);
            AddParam("STL", "12", "3", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Same OST expression as in HK_Stoch_Mo_XBS. Changing it here alone makes the two
            // Event formulas read different oscillators.
            FormulaData OST = 100 * (EMA(EMA((H + L) / 2 - 0.5 * (HHV(H, STL) + LLV(L, STL)), ML), SL) / (0.5 * EMA(EMA(HHV(H, STL) - LLV(L, STL), ML), SL)));
            OST.Name = "OST";

            FormulaData Con1 = (OST >= 0);
            Con1.Name = "Con1";
            FormulaData Con2 = (OST < 0);
            Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1));
            Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1));
            Con4.Name = "Con4";

            FormulaData BullRise = IF((Con1 & Con3), OST, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((Con1 & Con4), OST, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((Con2 & Con4), OST, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((Con2 & Con3), OST, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");

            FormulaData OSTAvg = MA(OST, N);
            OSTAvg.Name = "OSTAvg";
            OSTAvg.SetAttrs("width2,ColorBlue");
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,colorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,colorViolet");

            // Event pairs the upper band UZ with OST. UZ uses a fixed 34-bar window, so N has no
            // effect on this result.
            FormulaData Event = CROSS(UZ, OST);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Display formula. It returns D, its signal line, three fixed levels, the 34-bar bands and
    /// four shaded regions, and its LongName is "OSC" rather than "Event".
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D : FormulaBase
    {
        /// <summary>
        /// Lookback for HHV and LLV. PER2 is the averaging length that turns the raw value into D,
        /// and SIG is the length of the average taken of D.
        /// </summary>
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // K places the close within the PER1-bar range as a percentage. For example, highest
            // high 50, lowest low 40 and close 47 give (47 − 40) / 10 × 100 = 70. It stays between
            // 0 and 100 whenever the range is non-zero.
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            // D repeats K's expression and averages it over PER2 bars, so raw values 70, 60 and 80
            // give D = 70.
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");
            // Signal is D smoothed again over SIG bars, adding a second layer of lag.
            FormulaData Signal = MA(D, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            // Constant series drawn as reference levels at 80, 50 and 20.
            FormulaData EightyLine = 80;
            EightyLine.Name = "EightyLine";
            EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = 50;
            FiftyLine.Name = "FiftyLine";
            FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20;
            twentyLine.Name = "twentyLine";
            twentyLine.SetAttrs("ColorGreen");

            // Same ±1.3185 standard-deviation band as in the OST formulas, here placed around the
            // 34-bar mean of D.
            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UpperZone";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LowerZone";
            LZ.SetAttrs("Width2,ColorViolet");

            // Shades from the 50 level to MIN(D, Signal) on bars where D is at or above 50, and to
            // MAX(D, Signal) on bars below. A D of exactly 50 falls in the first region.
            FormulaData MA50Shadow = FILLRGN((D >= 50), MIN(D, Signal), 50);
            MA50Shadow.SetAttrs("ExtendLR,Brush#33008000");
            FormulaData MA50Shadow2 = FILLRGN((D < 50), MAX(D, Signal), 50);
            MA50Shadow2.SetAttrs("ExtendLR,Brush#33800000");

            // Shades between D and Signal, with the two brushes chosen by whether D is above or
            // below Signal. Bars where the two are equal get neither brush.
            FormulaData MAShadow = FILLRGN((D > Signal), D, Signal);
            MAShadow.SetAttrs("Brush#66008000");
            FormulaData MAShadow2 = FILLRGN((D < Signal), D, Signal);
            MAShadow2.SetAttrs("Brush#66800000");

            // All eleven display series go into one package, in the order listed.
            return new FormulaPackage(new FormulaData[] { D, Signal,EightyLine, FiftyLine, twentyLine,
                UZ, LZ, MA50Shadow, MA50Shadow2, MAShadow, MAShadow2 }, "");
        }
        public override string LongName { get { return "OSC"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Event formula that marks CROSSABOVE of D over the fixed level 20. Only Event is returned.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D_XA20 : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D_XA20()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            // Same D as in HK_Stochastic_D, so for matching Per1 and Per2 the event lines up with
            // that display.
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");

            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UpperZone";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LowerZone";
            LZ.SetAttrs("Width2,ColorViolet");

            // The constant 20 is passed directly as the level that D must cross.
            FormulaData Event = CROSSABOVE(D, 20);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event}, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same as HK_Stochastic_D_XA20, with the level raised to 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D_XA50 : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D_XA50()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");

            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UpperZone";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LowerZone";
            LZ.SetAttrs("Width2,ColorViolet");

            // Fires when D crosses above the fixed 50 level and is coloured green.
            FormulaData Event = CROSSABOVE(D, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Mirror of HK_Stochastic_D_XA50 that uses CROSSBELOW against 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D_XB50 : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D_XB50()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(D, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Fires when D crosses below 50 and is coloured red, unlike the green upward events.
            FormulaData Event = CROSSBELOW(D, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Event formula that fires when D crosses above its own lower band LZ.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D_XALZ : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D_XALZ()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(D, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // LZ follows D's 34-bar mean and spread. This threshold therefore moves with recent D
            // values, while the levels in the XA20 and XA50 formulas stay fixed.
            FormulaData Event = CROSSABOVE(D, LZ);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Event formula that fires when D crosses above Signal, the SIG-bar average of D.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Stochastic_D_LANDANIX : FormulaBase
    {
        public double PER1;
        public double PER2;
        public double SIG;
        public HK_Stochastic_D_LANDANIX()
        {
            AddParam("Per1", "14", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Per2", "3", "0", "100", "", FormulaParamType.NumericRange);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.NumericRange);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA((C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100, PER2);
            D.Name = "D";
            D.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(D, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorBlue");

            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Both sides come from D, so this is the event counterpart of the D-over-Signal
            // shading in HK_Stochastic_D.
            FormulaData Event = CROSSABOVE(D, Signal);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    #endregion
}
