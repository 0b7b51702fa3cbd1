/*
 * Builds chart formulas in the HK category, each dividing the closing series by a reference series
 * and plotting or signalling on that ratio. The reference is an EMA, a simple average, the highest
 * or lowest close, or a parabolic SAR. Every class follows the same path: its constructor
 * registers parameters with AddParam, and Run stores the given data provider, builds FormulaData
 * series through inherited operators and functions, names and styles them, and returns a chosen
 * subset in a FormulaPackage. The Event classes build the same ratio as an oscillator class but
 * return only one crossing series. Classes share no state; each Run works from its own fields and
 * the provider it receives.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    	//TV:Close/EMA(Close,18)

    public class HK_Close_Divided_EMA_V2 : FormulaBase
    {
        /// <summary>
        /// EMA period read by Run; the constructor registers it under the same name with default
        /// text 18.
        /// </summary>
        public double N1;

        public HK_Close_Divided_EMA_V2()
        {
            AddParam("N1", "18", "0", "300", "", FormulaParamType.Double);
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the inherited CLOSE and indicator calls
            // below run with the provider passed to this call.
            this.DataProvider = DP;

            // Serves only as the divisor for Ratio and is not itself placed in the returned
            // package.
            FormulaData Ma1 = EMA(CLOSE, N1);
            Ma1.Name = "MA1";

            // Example: a close of 110 over an EMA of 100 gives 1.10, which lands in the upper
            // fill; a close of 95 over the same EMA gives 0.95, which lands in the lower fill.
            FormulaData Ratio = CLOSE / Ma1;
            Ratio.Name = "A";
            Ratio.SetAttrs("Width2,ColorBlue");

            // The double converts implicitly to a FormulaData, so the flat 1.0 reference can be
            // named, styled and returned like any computed series.
            FormulaData oneLine = 1.0;
            oneLine.Name = "oneL";
            oneLine.SetAttrs("Width2,ColorBlack");

            // Both fills use strict comparisons, so at most one applies per bar, and a bar where
            // Ratio equals exactly 1 gets neither.
            FormulaData upperFill = FILLRGN(Ratio > 1, Ratio, 1);            
            upperFill.SetAttrs("ExtendLR,Brush#5000FFFF");

            FormulaData lowerFill = FILLRGN(Ratio < 1, Ratio, 1);            
            lowerFill.SetAttrs("ExtendLR,Brush#504169E1");           
            
            // The four series returned; Ma1 is left out because only its quotient is plotted.
            FormulaData[] Results = { Ratio, oneLine, upperFill, lowerFill };
            

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }

	// TV:Close/HHV(Close,252)
    [UserCategory("HK")]
    public class HK_Close_Divided_HHV : FormulaBase
    {
        /// <summary>
        /// Window passed to HHV in Run, registered by the constructor with default text 252.
        /// </summary>
        public double N;
        public HK_Close_Divided_HHV()
        {
            AddParam("N", "252", "0", "500", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Example: a close of 90 with a highest close of 120 over the window gives 0.75.
            FormulaData Ratio = C / HHV(C, N);
            Ratio.Name = "A";

            // Only the named ratio is returned, with no width or colour attributes set.
            FormulaData[] Results = { Ratio };
            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }

	// TV: Close/LLV(Close,252)
    [UserCategory("HK")]
    public class HK_Close_Divided_LLV : FormulaBase
    {
        /// <summary>
        /// Window passed to LLV in Run, registered with default text 252 like the HHV variant.
        /// </summary>
        public double N;
        public HK_Close_Divided_LLV()
        {
            AddParam("N", "252", "0", "500", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Example: a close of 130 with a lowest close of 100 over the window gives 1.30.
            FormulaData Ratio = C / LLV(C, N);
            Ratio.Name = "A";

            FormulaData[] Results = { Ratio };
            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }

	// TV: Close/MA(Close,10) with Signal MA(Ratio,3)
    [UserCategory("HK")]
    public class HK_Close_Divided_MA : FormulaBase
    {
        /// <summary>
        /// Period of the simple average that the close is divided by.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the second average, taken over the ratio B rather than over the close.
        /// </summary>
        public double SIG;
        public HK_Close_Divided_MA()
        {
            AddParam("N1", "10", "0", "300", "", FormulaParamType.Double);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Double);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Example: a close of 102 over a 10-bar average of 100 gives B = 1.02.
            FormulaData B = C / MA(C, N1);
            B.Name = "B";
            B.SetAttrs("Width2,ColorBlack");

            // With SIG 3 and the last three B values 1.00, 1.03 and 1.06, the signal is their
            // mean, 1.03.
            FormulaData Signal = MA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            // The band window is fixed at 30 bars and does not follow N1 or SIG. Example: a 30-bar
            // mean of 1.02 and STD of 0.02 give 1.02 + 1.3185 × 0.02 = 1.04637 here, and 0.99363
            // on the lower line below.
            FormulaData upperZone = MA(B, 30) + 1.3185*STD(B, 30);
            upperZone.Name = "UZ";
            upperZone.SetAttrs("Width2,ColorViolet");

            FormulaData lowerZone = MA(B, 30) - 1.3185*STD(B, 30);
            lowerZone.Name = "LZ";
            lowerZone.SetAttrs("Width2,ColorViolet");            

            FormulaData One = 1.0;
            One.Name = "OneLine";
            One.SetAttrs("ColorBlack");

            // Writing 1 < B is the same test as B > 1; this pair shades between B and 1.0 on
            // whichever side B lies, and shades nothing when B equals 1.
            FormulaData upperFill1 = FILLRGN(1 < B, 1, B);
            upperFill1.SetAttrs("Brush#33008000");

            FormulaData lowerFill1 = FILLRGN(1 > B, 1, B);
            lowerFill1.SetAttrs("Brush#33800000");

            // This second pair shades between B and its signal, independently of the 1.0 pair, so
            // a bar can fall in one fill from each pair.
            FormulaData upperFill2 = FILLRGN(B > Signal, B, Signal);
            upperFill2.SetAttrs("Brush#66008000");

            FormulaData lowerFill2 = FILLRGN(B < Signal, B, Signal);
            lowerFill2.SetAttrs("Brush#66800000");                     

            
            // Nine series are returned: the ratio, its signal, both band lines, the 1.0 line and
            // the four fills.
            FormulaData[] Results = { B, Signal, upperZone, lowerZone, One, 
                                      upperFill1, lowerFill1, upperFill2, lowerFill2 };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
    
	//TV: REF(Close/MA(Close,50),5)
    [UserCategory("HK")]
    public class HK_Close_Divided_MA_w_Lookback : FormulaBase
    {
        /// <summary>
        /// Number of bars the ratio is shifted by REF before it is returned.
        /// </summary>
        public double LB; //lookback
        /// <summary>
        /// Period of the average the close is divided by.
        /// </summary>
        public double N; //moving average

        public HK_Close_Divided_MA_w_Lookback()
        {
            AddParam("LB", "5", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "50", "0", "200", "", FormulaParamType.Double);
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // The unshifted ratio stays unnamed because only its shifted copy is returned.
            FormulaData DailyProxy = CLOSE / MA(CLOSE, N);
            // The value plotted at a bar is the ratio computed LB bars earlier; with LB 5, today's
            // point shows the CLOSE/MA value of five bars ago.
            FormulaData ReferenceDailyProxy = REF(DailyProxy, LB);
            ReferenceDailyProxy.Name = "I";
            ReferenceDailyProxy.SetAttrs("Width2,ColorBlack");

            FormulaData[] Results = { ReferenceDailyProxy };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }

	//Close/MA(Close,50) with Signal MA(Ratio, 5)
    [UserCategory("HK")]
    public class HK_Close_Divided_MA_w_Signal : FormulaBase
    {
        /// <summary>
        /// Period of the signal average over the ratio, registered with default text 5.
        /// </summary>
        public double A;
        /// <summary>
        /// Period of the average the close is divided by, registered with default text 50.
        /// </summary>
        public double N;

        public HK_Close_Divided_MA_w_Signal()
        {
            AddParam("A", "5", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "50", "0", "200", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {            
            this.DataProvider = DP;

            FormulaData DailyProxy = CLOSE / MA(CLOSE, N);
            DailyProxy.Name = "I";
            DailyProxy.SetAttrs("Width2,ColorBlack");

            FormulaData Signal = MA(DailyProxy, A);
            Signal.Name = "IA";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData[] Results = { DailyProxy, Signal};

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }


    //TV: Close/MA(Close,50) with Signal MA(Ratio, 5), Long Entry
    [UserCategory("HK")]
    public class HK_Close_Divided_MA_w_Signal_Long_Entry : FormulaBase
    {        
        /// <summary>
        /// Signal period; same name and default as the plain signal class, so equal settings give
        /// the same two lines this event is taken from.
        /// </summary>
        public double A;
        /// <summary>
        /// Period of the average the close is divided by.
        /// </summary>
        public double N;

        public HK_Close_Divided_MA_w_Signal_Long_Entry()
        {            
            AddParam("A", "5", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "50", "0", "200", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            FormulaData DailyProxy = CLOSE / MA(CLOSE, N);
            DailyProxy.Name = "I";
            DailyProxy.SetAttrs("Width2,ColorBlack");

            FormulaData Signal = MA(DailyProxy, A);
            Signal.Name = "IA";
            Signal.SetAttrs("Width2,ColorRed");

            // Marks bars where DailyProxy moves from at or below Signal to above it. Example: 0.99
            // against 1.00 on the prior bar, then 1.01 against 1.00, yields an event on the second
            // bar.
            FormulaData LongEntryEvent = CROSSABOVE(DailyProxy, Signal);
            LongEntryEvent.Name = "Event";
            LongEntryEvent.SetAttrs("Width2,ColorGreen");

            // Only the event series is returned, which is why LongName reports "Event" rather than
            // "Osc".
            FormulaData[] Results = { LongEntryEvent };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    //TV: Close/MA(Close,50) with Signal MA(Ratio, 5), Short Entry
    [UserCategory("HK")]
    public class HK_Close_Divided_MA_w_Signal_Short_Entry : FormulaBase
    {
        /// <summary>
        /// Signal period, matching the long-entry class so both events come from the same pair of
        /// lines.
        /// </summary>
        public double A;
        /// <summary>
        /// Period of the average the close is divided by.
        /// </summary>
        public double N;

        public HK_Close_Divided_MA_w_Signal_Short_Entry()
        {
            AddParam("A", "5", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "50", "0", "200", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            this.DataProvider = DP;

            FormulaData DailyProxy = CLOSE / MA(CLOSE, N);
            DailyProxy.Name = "I";
            DailyProxy.SetAttrs("Width2,ColorBlack");

            FormulaData Signal = MA(DailyProxy, A);
            Signal.Name = "IA";
            Signal.SetAttrs("Width2,ColorRed");

            // Mirror of the long entry: marks bars where DailyProxy moves from at or above Signal
            // to below it, such as 1.01 against 1.00 followed by 0.99 against 1.00.
            FormulaData ShortEntryEvent = CROSSBELOW(DailyProxy, Signal);
            ShortEntryEvent.Name = "Event";
            ShortEntryEvent.SetAttrs("Width2,ColorRed");


            // As in the long-entry class, the package holds the event series alone.
            FormulaData[] Results = { ShortEntryEvent };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

	//TV: Close/SAR(0.02,2), Signal is EMA(C/SAR,3)
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR : FormulaBase
    {
        /// <summary>
        /// First argument passed to PSAR, registered with default text .02.
        /// </summary>
        public double AF;
        /// <summary>
        /// Second argument passed to PSAR, registered with default text 2.
        /// </summary>
        public double AL;
        /// <summary>
        /// Period of the EMA taken over the close-to-SAR ratio.
        /// </summary>
        public double N;

        public HK_Close_Divided_PSAR()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            // Named but not returned; it is used only as the divisor for Ratio.
            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";            

            // Example: a close of 105 over a SAR of 100 gives 1.05, and a close of 97 over the
            // same SAR gives 0.97.
            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            // The band window here is a fixed 34 bars, unlike the fixed 30 in the simple-average
            // class, with the same 1.3185 multiplier on STD.
            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // These fills compare Ratio with its EMA signal, not with 1.0; bars where the two are
            // equal fall in neither.
            FormulaData UpperFill = FILLRGN(Ratio > Signal, Ratio, Signal);
            UpperFill.SetAttrs("Brush#5000FF00");

            FormulaData LowerFill = FILLRGN(Ratio < Signal, Ratio, Signal);
            LowerFill.SetAttrs("Brush#508B0000");
            

            // Seven series are returned; TheSar itself is not among them.
            FormulaData[] Results = { Ratio, Signal, One, UpperZone, LowerZone, UpperFill, LowerFill };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "OSC"; } }
        public override string Description { get { return ""; } }
    }

	//TV: Close/SAR(0.02,2), Signal is EMA(C/SAR,3), Long Signal above One
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR_XA1 : FormulaBase
    {
        /// <summary>
        /// AF, AL and N match the oscillator class in names, defaults and use, so this event lines
        /// up with that chart when settings agree.
        /// </summary>
        public double AF;
        public double AL;
        public double N;

        public HK_Close_Divided_PSAR_XA1()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {            
            this.DataProvider = DP;

            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";

            // Ratio is above 1 exactly when the close is above the SAR value, for a positive SAR.
            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // Marks bars where Ratio moves from at or below 1.0 to above it. Example: 0.98 on the
            // prior bar, then 1.02, gives an event.
            FormulaData longEntry = CROSSABOVE(Ratio, One);
            longEntry.Name = "Event";
            longEntry.SetAttrs("ColorGreen");

            // The package holds only the crossing event.
            FormulaData[] Results = {longEntry};

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

	// TV:Close/SAR(0.02,2), Signal is EMA(C/SAR,3), Long Entry LOWER BB
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR_XALower : FormulaBase
    {
        /// <summary>
        /// Same three parameters and defaults as the other SAR-ratio classes.
        /// </summary>
        public double AF;
        public double AL;
        public double N;

        public HK_Close_Divided_PSAR_XALower()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {           
            this.DataProvider = DP;

            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";

            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // The lower band changes every bar, so the event depends on both lines. Example: Ratio
            // 0.95 under a band of 0.96, then Ratio 0.97 over a band of 0.965, gives an event.
            FormulaData longEntry = CROSSABOVE(Ratio, LowerZone);
            longEntry.Name = "Event";
            longEntry.SetAttrs("ColorGreen");

            // The package holds only the crossing event.
            FormulaData[] Results = { longEntry };

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

	//TV:Close/SAR(0.02,2), Signal is EMA(C/SAR,3), Long Signal above Signal
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Same three parameters and defaults as the other SAR-ratio classes.
        /// </summary>
        public double AF;
        public double AL;
        public double N;

        public HK_Close_Divided_PSAR_LANDANIX()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {            
            this.DataProvider = DP;

            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";

            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // Compares Ratio with its own EMA, so with N 3 the event fires when the ratio turns up
            // through its recent smoothed level.
            FormulaData longEntry = CROSSABOVE(Ratio, Signal);
            longEntry.Name = "Event";
            longEntry.SetAttrs("ColorGreen");
            
            // The package holds only the crossing event.
            FormulaData[] Results = { longEntry};

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

	//TV: Close/SAR(0.02,2), Signal is EMA(C/SAR,3), Short Entry below One
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR_XB1 : FormulaBase
    {
        /// <summary>
        /// Same three parameters and defaults as the other SAR-ratio classes.
        /// </summary>
        public double AF;
        public double AL;
        public double N;

        public HK_Close_Divided_PSAR_XB1()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";

            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // Marks bars where Ratio moves from at or above 1.0 to below it, such as 1.01 followed
            // by 0.99, meaning the close has dropped under the SAR value.
            FormulaData shortEntry = CROSSBELOW(Ratio, One);
            shortEntry.Name = "Event";
            shortEntry.SetAttrs("ColorRed");

            // The package holds only the crossing event.
            FormulaData[] Results = { shortEntry};

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

	//TV: Close/SAR(0.02,2), Signal is EMA(C/SAR,3), Short Signal below Signal
    [UserCategory("HK")]
    public class HK_Close_Divided_PSAR_XBS : FormulaBase
    {
        /// <summary>
        /// Same three parameters and defaults as the other SAR-ratio classes.
        /// </summary>
        public double AF;
        public double AL;
        public double N;

        public HK_Close_Divided_PSAR_XBS()
        {
            AddParam("AF", ".02", "0", "100", "", FormulaParamType.Double);
            AddParam("AL", "2", "0", "100", "", FormulaParamType.Double);
            AddParam("N", "3", "0", "100", "", FormulaParamType.Double);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            FormulaData TheSar = PSAR(AF, AL);
            TheSar.Name = "A";

            FormulaData Ratio = C / TheSar;
            Ratio.Name = "B";
            Ratio.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = EMA(Ratio, N);
            Signal.Name = "Sig";
            Signal.SetAttrs("Width2,ColorRed");

            FormulaData One = 1.0;
            One.Name = "One";
            One.SetAttrs("ColorBlack");

            FormulaData UpperZone = MA(Ratio, 34) + 1.3185 * STD(Ratio, 34);
            UpperZone.Name = "Upper";
            UpperZone.SetAttrs("Width2,colorViolet");

            FormulaData LowerZone = MA(Ratio, 34) - 1.3185 * STD(Ratio, 34);
            LowerZone.Name = "Lower";
            LowerZone.SetAttrs("Width2,ColorViolet");

            // Short counterpart of the signal-cross long entry: marks bars where Ratio moves from
            // at or above its EMA signal to below it.
            FormulaData shortEntry = CROSSBELOW(Ratio, Signal);
            shortEntry.Name = "Event";
            shortEntry.SetAttrs("ColorRed");

            // The package holds only the crossing event.
            FormulaData[] Results = { shortEntry};

            return new FormulaPackage(Results);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
