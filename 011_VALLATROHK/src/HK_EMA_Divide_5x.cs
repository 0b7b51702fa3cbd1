/*
 * Oscillators that divide a price by its own moving average, so a ratio above 1 means price sits
 * above that average. The two simple classes plot CLOSE over an EMA or SMA of CLOSE, with N1 as
 * the length. The two 5X classes average five such ratios of the open-close midpoint at lengths N1
 * to N5 and smooth the mean with an EMA of SIGNALN bars. They also build Upper and Lower bands,
 * but package only an Event series from CROSSBELOW against Signal or Upper.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // EMA
    [UserCategory("HK")]
    public class HK_C_Divided_EMA : FormulaBase
    {
        /// <summary>
        /// Run uses N1 as the EMA length; the constructor registers a parameter of the same name
        /// with default "10".
        /// </summary>
        public double N1;
        public HK_C_Divided_EMA()
            : base()
        {
            AddParam("N1", "10", "0", "200", "", FormulaParamType.Numeral);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Example: CLOSE 105 with EMA(CLOSE, N1) at 100 gives 1.05, and a close below its
            // average gives a value under 1.
            FormulaData EMA_ = CLOSE / EMA(CLOSE, N1);
            EMA_.SetAttrs("width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { EMA_ }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    // SMA
    [UserCategory("HK")]
    public class HK_C_Divided_SMA : FormulaBase
    {
        public double N1;
        public HK_C_Divided_SMA()
            : base()
        {
            AddParam("N1", "10", "0", "300", "", FormulaParamType.Numeral);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Same ratio against SMA(CLOSE, N1); for closes 98, 100, 102 with N1 = 3, if SMA
            // returns their mean 100, the last bar gives 1.02.
            FormulaData SMA_ = CLOSE / SMA(CLOSE, N1);
            SMA_.SetAttrs("width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { SMA_ }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    // 5X-EMA
    [UserCategory("HK")]
    public class HK_C_Divided_5X_EMAs_XBSignal : FormulaBase
    {
        /// <summary>
        /// N1 to N5 are the five EMA lengths and SIGNALN the smoothing length; the constructor
        /// registers the latter as "SignalN", which differs in case.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIGNALN;
        public HK_C_Divided_5X_EMAs_XBSignal()
            : base()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Numeral);
            AddParam("N2", "5", "0", "150", "", FormulaParamType.Numeral);
            AddParam("N3", "8", "0", "200", "", FormulaParamType.Numeral);
            AddParam("N4", "13", "0", "250", "", FormulaParamType.Numeral);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Numeral);
            AddParam("SignalN", "3", "0", "50", "", FormulaParamType.Numeral);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The midpoint of open and close (O = 10 and C = 12 give 11) is the price every ratio
            // below uses instead of CLOSE.
            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            // Despite the SMA names, each ratio divides Price by an EMA of Price.
            FormulaData SMA1 = Price / EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = Price / EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = Price / EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = Price / EMA(Price, N4); SMA4.Name = "SMA4";
            FormulaData SMA5 = Price / EMA(Price, N5); SMA5.Name = "SMA5";
            // Equal-weight mean of the five ratios: 1.02, 1.01, 1.00, 0.99 and 0.98 average to
            // 1.00.
            FormulaData SMA = (SMA1 + SMA2 + SMA3 + SMA4 + SMA5) / 5; SMA.Name = "A";
            SMA.SetAttrs("Width2,ColorGreen");
            FormulaData Signal = EMA(SMA, SIGNALN); Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");
            // Both bands use the same width term, 1.3185 times STD of the 10-bar MA of SMA; a
            // width term of 0.02 puts Upper 0.02637 above its HHV-based base.
            FormulaData Upper = MA(HHV(SMA, 10), 10) + 1.3185 * STD(MA(SMA, 10), 10); Upper.Name = "Upper";
            Upper.SetAttrs("Width2,ColorViolet");
            FormulaData Lower = MA(LLV(SMA, 10), 10) - 1.3185 * STD(MA(SMA, 10), 10); Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");
            FormulaData One = 1; One.Name = "One";
            One.SetAttrs(" ColorBlack");
            // This CROSSBELOW against Signal is what separates the class from the XBUpper one;
            // only Event goes into the package.
            FormulaData Event = CROSSBELOW(SMA, Signal); Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    /// <summary>
    /// Same as HK_C_Divided_5X_EMAs_XBSignal except that the event tests SMA against Upper instead
    /// of Signal.
    /// </summary>
    [UserCategory("HK")]
    public class HK_C_Divided_5X_EMAs_XBUpper : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double SIGNALN;
        public HK_C_Divided_5X_EMAs_XBUpper()
            : base()
        {
            // Same parameter set and defaults as the Signal class, with N1 to N5 at 3, 5, 8, 13
            // and 21.
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Numeral);
            AddParam("N2", "5", "0", "150", "", FormulaParamType.Numeral);
            AddParam("N3", "8", "0", "200", "", FormulaParamType.Numeral);
            AddParam("N4", "13", "0", "250", "", FormulaParamType.Numeral);
            AddParam("N5", "21", "0", "300", "", FormulaParamType.Numeral);
            AddParam("SignalN", "3", "0", "50", "", FormulaParamType.Numeral);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            FormulaData SMA1 = Price / EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = Price / EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = Price / EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = Price / EMA(Price, N4); SMA4.Name = "SMA4";
            FormulaData SMA5 = Price / EMA(Price, N5); SMA5.Name = "SMA5";
            FormulaData SMA = (SMA1 + SMA2 + SMA3 + SMA4 + SMA5) / 5; SMA.Name = "A";
            SMA.SetAttrs("Width2,ColorGreen");
            FormulaData Signal = EMA(SMA, SIGNALN); Signal.Name = "Signal";
            Signal.SetAttrs("Width2,ColorRed");
            // Upper drives the event here, so changing the 1.3185 multiplier or the 10-bar windows
            // moves the bars where it fires.
            FormulaData Upper = MA(HHV(SMA, 10), 10) + 1.3185 * STD(MA(SMA, 10), 10); Upper.Name = "Upper";
            Upper.SetAttrs("Width2,ColorViolet");
            FormulaData Lower = MA(LLV(SMA, 10), 10) - 1.3185 * STD(MA(SMA, 10), 10); Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorViolet");
            FormulaData One = 1; One.Name = "One";
            One.SetAttrs(" ColorBlack");
            // Fires where SMA crosses below Upper, which needs SMA to have been above the band
            // first.
            FormulaData Event = CROSSBELOW(SMA, Upper); Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        /// <summary>
        /// Both 5X classes share the LongName "Event" with the four Cam classes.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
