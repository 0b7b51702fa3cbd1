/*
 * Defines five chart formulas on FormulaBase. Each Run turns the provider's price series into
 * named FormulaData lines and returns a chosen set in a FormulaPackage.
 * HK_JT_Trends_Buttered_Template filters HIGH, LOW and CLOSE with BUTTERWORTHFILTER_2POLE at
 * lengths 3 to 34, then reduces the ordering of neighbouring filters to -1/0/1 states, their one-
 * and two-bar lags, and crossing signals. HK_K9 builds a double-smoothed ratio of signed to
 * absolute bar-to-bar close change, an EMA of it and a lagged copy, with fills and bands.
 * HK_K9_Long and HK_K9_Short repeat that chain and return only its upward or downward crossing.
 * HK_Kamikaze averages where the close and open sit within each bar's range and draws bands around
 * the pair.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Takes no parameters, so every filter length here is fixed in the code; the package returns
    /// High34, Low34 and the derived states and signals.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_JT_Trends_Buttered_Template : FormulaBase
    {
        public HK_JT_Trends_Buttered_Template()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Every Run in this file assigns DP to DataProvider before it touches HIGH, LOW, OPEN
            // or CLOSE.
            DataProvider = DP;
            

            // 倍数平滑均线（Butterworth 滤波器）
            FormulaData High34 = BUTTERWORTHFILTER_2POLE(HIGH, 34);
            // High34 and Low34 filter bar highs and lows over 34 bars and form the outer envelope
            // that the WaveState lines and Signal0 test against.
            High34.Name = "High34";
            High34.SetAttrs("width2,ColorGreen");
            FormulaData Low34 = BUTTERWORTHFILTER_2POLE(LOW, 34);
            Low34.Name = "Low34";
            Low34.SetAttrs("width2,ColorRed");
            FormulaData Close34 = BUTTERWORTHFILTER_2POLE(CLOSE, 34);
            Close34.Name = "Close34";
            Close34.SetAttrs("width2,ColorRed");
            FormulaData Close21 = BUTTERWORTHFILTER_2POLE(CLOSE, 21);
            Close21.Name = "Close21";
            Close21.SetAttrs("width2,ColorRed");
            FormulaData Close13 = BUTTERWORTHFILTER_2POLE(CLOSE, 13);
            Close13.Name = "Close13";
            Close13.SetAttrs("width2,ColorRed");
            FormulaData Close8 = BUTTERWORTHFILTER_2POLE(CLOSE, 8);
            Close8.Name = "Close8";
            Close8.SetAttrs("width2,ColorRed");
            FormulaData Close5 = BUTTERWORTHFILTER_2POLE(CLOSE, 5);
            Close5.Name = "Close5";
            Close5.SetAttrs("width2,ColorRed");
            FormulaData Close3 = BUTTERWORTHFILTER_2POLE(CLOSE, 3);
            Close3.Name = "Close3";
            Close3.SetAttrs("width2,ColorRed");
            #region 波浪状态信号
            // 第1组均线
            FormulaData Bullish = (Close3 > Close5) & (Close5 > Close8);
            // Bullish is true only when the three shortest filters are strictly stacked upward,
            // e.g. Close3=10, Close5=9, Close8=8; if any neighbours are equal, both Bullish and
            // Bearish are false.
            Bullish.Name = "Bullish";
            FormulaData Bearish = (Close3 < Close5) & (Close5 < Close8);
            Bearish.Name = "Bearish";
            // BWave folds the pair into 1, -1 or 0; the two conditions cannot both hold on one
            // bar, so the order of the IF tests does not change the result.
            FormulaData BWave = IF(Bullish, 1, IF(Bearish, -1, 0));
            BWave.Name = "BWave";
            // The R1 and R2 copies give the state one and two bars back, so BWave can be compared
            // with them to spot a change, e.g. R2=0, R1=0, BWave=1 reads as a fresh turn up.
            FormulaData R1BWave = REF(BWave, 1);
            R1BWave.Name = "R1BWave";
            FormulaData R2BWave = REF(BWave, 2);
            R2BWave.Name = "R2BWave";
            // 第2组均线
            FormulaData bullish2 = (Close5 > Close8) & (Close8 > Close13);
            // Groups 2 to 4 repeat the same test, each shifted one length longer: 5/8/13, then
            // 8/13/21, then 13/21/34.
            bullish2.Name = "bullish2";
            FormulaData bearish2 = (Close5 < Close8) & (Close8 < Close13);
            bearish2.Name = "bearish2";
            FormulaData BWave2 = IF(bullish2, 1, IF(bearish2, -1, 0));
            BWave2.Name = "BWave2";
            FormulaData R1BWave2 = REF(BWave2, 1);
            R1BWave2.Name = "R1BWave2";
            FormulaData R2BWave2 = REF(BWave2, 2);
            R2BWave2.Name = "R2BWave2";
            // 第3组均线
            FormulaData bullish3 = (Close8 > Close13) & (Close13 > Close21);
            bullish3.Name = "bullish3";
            FormulaData bearish3 = (Close8 < Close13) & (Close13 < Close21);
            bearish3.Name = "bearish3";
            FormulaData BWave3 = IF(bullish3, 1, IF(bearish3, -1, 0));
            BWave3.Name = "BWave3";
            FormulaData R1BWave3 = REF(BWave3, 1);
            R1BWave3.Name = "R1BWave3";
            FormulaData R2BWave3 = REF(BWave3, 2);
            R2BWave3.Name = "R2BWave3";
            // 第4组均线
            FormulaData bullish4 = (Close13 > Close21) & (Close21 > Close34);
            bullish4.Name = "bullish4";
            FormulaData bearish4 = (Close13 < Close21) * (Close21 < Close34);
            bearish4.Name = "bearish4";
            FormulaData BWave4 = IF(bullish4, 1, IF(bearish4, -1, 0));
            BWave4.Name = "BWave4";
            FormulaData R1BWave4 = REF(BWave4, 1);
            R1BWave4.Name = "R1BWave4";
            FormulaData R2BWave4 = REF(BWave4, 2);
            R2BWave4.Name = "R2BWave4";
            // 波浪状态信号
            FormulaData WaveState = IF((Close3 > Close5) & (Close5 > Close8) & (Close8 > High34), 1, IF((Close3 < Close5) & (Close5 < Close8) & (Close8 < Low34), -1, 0));
            // WaveState is stricter than BWave: besides the upward stack, Close8 must be above
            // High34 for 1, and the downward stack needs Close8 below Low34 for -1; a stacked
            // trend still inside the envelope gives 0.
            WaveState.Name = "WaveState";
            FormulaData R1WaveState = REF(WaveState, 1);
            R1WaveState.Name = "R1WaveState";
            FormulaData R2WaveState = REF(WaveState, 2);
            R2WaveState.Name = "R2WaveState";
            // WaveState2 and WaveState3 move the same test out one length each time, comparing
            // Close13 and then Close21 with the envelope.
            FormulaData WaveState2 = IF((Close5 > Close8) & (Close8 > Close13) & (Close13 > High34), 1, IF((Close5 < Close8) & (Close8 < Close13) & (Close13 < Low34), -1, 0));
            WaveState2.Name = "WaveState2";
            FormulaData R1WaveState2 = REF(WaveState2, 1);
            R1WaveState2.Name = "R1WaveState2";
            FormulaData R2WaveState2 = REF(WaveState2, 2);
            R2WaveState2.Name = "R2WaveState2";
            FormulaData WaveState3 = IF((Close8 > Close13) & (Close13 > Close21) & (Close21 > High34), 1, IF((Close8 < Close13) & (Close13 < Close21) & (Close21 < Low34), -1, 0));
            WaveState3.Name = "WaveState3";
            FormulaData R1WaveState3 = REF(WaveState3, 1);
            R1WaveState3.Name = "R1WaveState3";
            FormulaData R2WaveState3 = REF(WaveState3, 2);
            R2WaveState3.Name = "R2WaveState3";

            // 用于趋势判断的信号
            FormulaData Signal0 = IF(CROSSABOVE(CLOSE, Low34), 1, IF(CROSSABOVE(CLOSE, High34), 2, IF(CROSSBELOW(CLOSE, High34), -1, IF(CROSSBELOW(CLOSE, Low34), -2, 0))));
            // Signal0 checks the crosses in a fixed order, so on a bar where CLOSE crosses above
            // both Low34 and High34 it reports 1, not 2; -1 is a cross down through High34 and -2
            // a cross down through Low34.
            Signal0.Name = "Signal0";
            // 用于波段买卖的信号
            FormulaData Signal1 = IF(CROSSABOVE(Bullish, 0.5), 1, IF(CROSSABOVE(Bearish, 0.5), -1, 0));
            // Bullish and Bearish are 0/1 series, so a cross above 0.5 marks the bar where the
            // condition turns true after being false on the bar before.
            Signal1.Name = "Signal1";
            FormulaData Signal2 = IF(CROSSABOVE(bullish2, 0.5), 1, IF(CROSSABOVE(bearish2, 0.5), -1, 0));
            Signal2.Name = "Signal2";
            FormulaData Signal3 = IF(CROSSABOVE(bullish3, 0.5), 1, IF(CROSSABOVE(bearish3, 0.5), -1, 0));
            Signal3.Name = "Signal3";
            FormulaData Signal4 = IF(CROSSABOVE(bullish4, 0.5), 1, IF(CROSSABOVE(bearish4, 0.5), -1, 0));
            Signal4.Name = "Signal4";
            FormulaData Signal5 = IF(CROSSABOVE(WaveState, 0.5), 1, IF(CROSSBELOW(WaveState, -0.5), -1, 0));
            // WaveState takes only -1, 0 or 1, so crossing above 0.5 fires when it reaches 1 from
            // 0 or -1, and crossing below -0.5 fires when it reaches -1 from 0 or 1.
            Signal5.Name = "Signal5";
            FormulaData Signal6 = IF(CROSSABOVE(WaveState2, 0.5), 1, IF(CROSSBELOW(WaveState2, -0.5), -1, 0));
            Signal6.Name = "Signal6";
            FormulaData Signal7 = IF(CROSSABOVE(WaveState3, 0.5), 1, IF(CROSSBELOW(WaveState3, -0.5), -1, 0));
            Signal7.Name = "Signal7";
            #endregion
            // The array order sets the output order of the 31 series; the filtered close lines
            // themselves are not among them.
            return new FormulaPackage(new[] { High34, Low34, BWave, R1BWave,R2BWave, BWave2, R1BWave2,R2BWave2,BWave3, R1BWave3,
                R2BWave3,BWave4, R1BWave4,R2BWave4,WaveState, R1WaveState,R2WaveState,  WaveState2, R1WaveState2, R2WaveState2, WaveState3,
                R1WaveState3,R2WaveState3, Signal0, Signal1, Signal2, Signal3, Signal4, Signal5, Signal6, Signal7}, "");
        }

        public override string LongName
        {
            get { return "Template"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Oscillator of smoothed signed close change against smoothed absolute close change, with a
    /// lagged copy, two direction fills, zero fills and bands.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_K9 : FormulaBase
    {
        /// <summary>
        /// N, N2 and RN carry the names registered in the constructor and set the smoothing lengths
        /// and the lag that Run uses.
        /// </summary>
        public double N;
        public double N2;
        public double RN;
        public HK_K9()
        {
            AddParam("N", "19", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "7", "0", "100", "", FormulaParamType.Integer);
            AddParam("RN", "1", "0", "100", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // A1 and A2 smooth the signed one-bar close change twice with WEIGHTEDMA over N bars,
            // and A3 and A4 do the same to its absolute value.
            FormulaData A1 = WEIGHTEDMA(CLOSE - REF(CLOSE, 1), N);
            A1.Name = "A1";
            FormulaData A2 = WEIGHTEDMA(A1, N);
            A2.Name = "A2";
            FormulaData A3 = WEIGHTEDMA(ABS(CLOSE - REF(CLOSE, 1)), N);
            A3.Name = "A3";
            FormulaData A4 = WEIGHTEDMA(A3, N);
            A4.Name = "A4";
            FormulaData A5 = A2 * 100;
            A5.Name = "A5";
            // A6 scales A2 by A4 into percent: if every close rises by 1, both reach 1 and A6 is
            // 100; if every close falls by 1, it is -100. A4 is zero when closes stay flat across
            // the window, and the IF returns 0 there instead of dividing.
            FormulaData A6 = IF(A4 == 0, 0, A5 / A4);
            A6.Name = "A6";
            // A7 is the plotted line, an EMA of A6 over N2 bars, and A8 is A7 shifted back RN
            // bars; with RN at 1, A7 > A8 means the line rose on this bar.
            FormulaData A7 = EMA(A6, N2);
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorBlue");
            FormulaData A8 = REF(A7, RN);
            A8.Name = "A8";
            A8.SetAttrs("Width2,ColorRed");
            // The two FILLRGN calls split bars by which of A7 and A8 is higher, each with its own
            // brush; bars where the two are equal match neither.
            FormulaData A7gA8 = FILLRGN(A7 > A8, A7, A8);
            A7gA8.SetAttrs("Brush#FF0000FF");
            FormulaData A7lA8 = FILLRGN(A7 < A8, A7, A8);
            A7lA8.SetAttrs("Brush#FFFF0000");
            // MXA and MNA are the upper and lower of the pair and feed the zero fills below.
            FormulaData MXA = MAX(A7, A8);
            MXA.Name = "MXA";
            FormulaData MNA = MIN(A7, A8);
            MNA.Name = "MNA";
            // UZ and LZ sit 1.3185 standard deviations of A7 on either side of its 34-bar average;
            // the 34 is fixed and not tied to N.
            FormulaData UZ = MA(A7, 34) + 1.3185 * STD(A7, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorBlack");
            FormulaData LZ = MA(A7, 34) - 1.3185 * STD(A7, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorBlack");
            // E1Filling applies only when both lines are above zero, because MNA > 0, and
            // E2Filling only when both are below, because MXA < 0; bars where the lines straddle
            // zero get neither fill.
            FormulaData E1Filling = FILLRGN(MNA > 0, MNA, 0);
            E1Filling.SetAttrs("Brush#6098FB98");
            FormulaData E2Filling = FILLRGN(MXA < 0, MXA, 0);
            E2Filling.SetAttrs("Brush#30FF0000");

            // A1 to A6, MXA and MNA are intermediate values and are left out of the package.
            return new FormulaPackage(new[] { A7, A8, A7gA8, A7lA8, UZ, LZ, E1Filling, E2Filling }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
    /// <summary>
    /// Repeats HK_K9's chain, so with the same N, N2 and RN its A7 and A8 match that class's
    /// plotted lines; a change to one chain has to be mirrored here and in HK_K9_Short to keep the
    /// events in step.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_K9_Long : FormulaBase
    {
        public double N;
        public double N2;
        public double RN;
        public HK_K9_Long()
        {
            AddParam("N", "19", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "7", "0", "100", "", FormulaParamType.Integer);
            AddParam("RN", "1", "0", "100", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData A1 = WEIGHTEDMA(CLOSE - REF(CLOSE, 1), N);
            A1.Name = "A1";
            FormulaData A2 = WEIGHTEDMA(A1, N);
            A2.Name = "A2";
            FormulaData A3 = WEIGHTEDMA(ABS(CLOSE - REF(CLOSE, 1)), N);
            A3.Name = "A3";
            FormulaData A4 = WEIGHTEDMA(A3, N);
            A4.Name = "A4";
            FormulaData A5 = A2 * 100;
            A5.Name = "A5";
            FormulaData A6 = IF(A4 == 0, 0, A5 / A4);
            A6.Name = "A6";
            FormulaData A7 = EMA(A6, N2);
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorBlue");
            FormulaData A8 = REF(A7, RN);
            A8.Name = "A8";
            A8.SetAttrs("Width2,ColorRed");
            // Event is the only output and marks bars where A7 crosses above A8.
            FormulaData Event = CROSSABOVE(A7, A8);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            return new FormulaPackage(new[] { Event}, "");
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
    [UserCategoryAttribute("HK")]
    public class HK_K9_Short : FormulaBase
    {
        public double N;
        public double N2;
        public double RN;
        public HK_K9_Short()
        {
            AddParam("N", "19", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "7", "0", "100", "", FormulaParamType.Integer);
            AddParam("RN", "1", "0", "100", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData A1 = WEIGHTEDMA(CLOSE - REF(CLOSE, 1), N);
            A1.Name = "A1";
            FormulaData A2 = WEIGHTEDMA(A1, N);
            A2.Name = "A2";
            FormulaData A3 = WEIGHTEDMA(ABS(CLOSE - REF(CLOSE, 1)), N);
            A3.Name = "A3";
            FormulaData A4 = WEIGHTEDMA(A3, N);
            A4.Name = "A4";
            FormulaData A5 = A2 * 100;
            A5.Name = "A5";
            FormulaData A6 = IF(A4 == 0, 0, A5 / A4);
            A6.Name = "A6";
            FormulaData A7 = EMA(A6, N2);
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorBlue");
            FormulaData A8 = REF(A7, RN);
            A8.Name = "A8";
            A8.SetAttrs("Width2,ColorRed");
            // Same chain as HK_K9_Long, with CROSSBELOW in place of CROSSABOVE, so Event marks A7
            // crossing below A8.
            FormulaData Event = CROSSBELOW(A7, A8);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");

            return new FormulaPackage(new[] { Event }, "");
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
    /// Compares where the close and the open sit inside each bar's range, averaged over N1 bars,
    /// with fills between the two averages and bands around them.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Kamikaze : FormulaBase
    {
        public double N1;
        public HK_Kamikaze()
        {
            AddParam("N1", "10", "0", "100", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // CloseData equals HIGH + LOW - 2*CLOSE: with high 12, low 8 and close 11 it is 1 - 3
            // = -2, so it is negative when the close sits in the upper half of the bar and 0 at
            // the midpoint; OpenData does the same for the open.
            FormulaData CloseData = HIGH - CLOSE - (CLOSE - LOW);
            CloseData.Name = "CloseData";
            FormulaData OpenData = HIGH - OPEN - (OPEN - LOW);
            OpenData.Name = "OpenData";
            // Both series are averaged with MA over N1 bars; N1 is this class's only parameter.
            FormulaData Closing = MA(CloseData, N1);
            Closing.Name = "Closing";
            Closing.SetAttrs("Width2,ColorRed");
            FormulaData Opening = MA(OpenData, N1);
            Opening.Name = "Opening";
            Opening.SetAttrs("Width2,ColorBlue");
            // Both FILLRGN calls get the same pair of lines with opposite conditions, so the brush
            // shown depends on whether Opening or Closing is higher.
            FormulaData Op_Cl_RGionFill = FILLRGN(Opening > Closing, Opening, Closing);
            Op_Cl_RGionFill.SetAttrs("ExtendLR,Brush#250000FF");
            FormulaData Cl_Op_RGionFill = FILLRGN(Closing > Opening, Opening, Closing);
            Cl_Op_RGionFill.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData MX = MAX(Opening, Closing);
            MX.Name = "MX";
            FormulaData MN = MIN(Opening, Closing);
            MN.Name = "MN";
            // UZ is built from the 30-bar mean and deviation of the upper line MX, and LZ from
            // those of the lower line MN, so the bands follow the outer edges of the pair rather
            // than either line alone.
            FormulaData UZ = MA(MX, 30) + 1.3185 * STD(MX, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width1,ColorBlack");
            FormulaData LZ = MA(MN, 30) - 1.3185 * STD(MN, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width1,ColorBlack");



            return new FormulaPackage(new[] { Closing, Opening, Op_Cl_RGionFill, Cl_Op_RGionFill, UZ,LZ }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
