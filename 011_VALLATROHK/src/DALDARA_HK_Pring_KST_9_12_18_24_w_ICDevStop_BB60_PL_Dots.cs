/*
 * Builds a price-chart overlay from bar data in a single pass of Run. Run first draws bands around
 * a lagged average of typical price. It then derives Ichimoku-style lines and ranks the close
 * against four of them into a Total score, whose sign picks between volatility bands hung below
 * recent highs or above recent lows. A short-average ribbon follows. A KST momentum line and the
 * close's position against the short averages or the Tenkan/Kijun pair drive twenty conditional
 * candle series, and the DALDARA value lets at most one family of them draw. Run reads the public
 * fields as plain numbers, so they must hold their values before it is called, and every series it
 * returns is rebuilt on each call.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula class. The constructor registers the tunable parameters, Run turns the bound
    /// data provider into the list of plotted series, and LongName and Description return fixed
    /// text.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_9_12_18_24_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Window length for two things: the moving average behind the MID line, and the population
        /// deviation of close that sets every band width. It is registered with default 60 in the
        /// range 10..100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner HL/LL pair. With MID at 100 and a deviation of 2, the
        /// default 1 puts HL at 102 and LL at 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer HL2/LL2 pair. With the same numbers, the default 2
        /// gives 104 and 96.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback for the Tenkan midpoint, which feeds SenkouA, the ordering score and the
        /// DALDARA=3 bar colouring.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for the Kijun midpoint. It is also the shift applied to both Senkou lines and
        /// half the window of SenkouB, so a value of 26 makes SenkouB span 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colouring family. Run tests it with ==, so only the exact values 1, 2
        /// and 3 paint candles. Any other value, including 0 or a fraction such as 1.5, leaves
        /// every candle series empty.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Each AddParam call passes the parameter name, then a default, a lower bound and an upper
        /// bound, all as strings. In every call the default lies inside its range, for example Pz1
        /// defaults to 1 within .8..3 and KijunPeriod to 26 within 0..100.
        /// </summary>
        public DALDARA_HK_Pring_KST_9_12_18_24_w_ICDevStop_BB60_PL_Dots() : base()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.FPT_Default );
            AddParam("N2", "17", "3", "400", "", FormulaParamType.FPT_Default );
            AddParam("N3", "5", "2", "200", "", FormulaParamType.FPT_Default );
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.FPT_Default );
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_Default );
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_Default );
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_Default );
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_Default );
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_Default );
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_Default );
            // The range 0..3 covers the no-colour setting and the three colouring families. The
            // default 1 selects the KST momentum colouring.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FPT_Default );
            
        }

        /// <summary>
        /// Computes every series from the provider's bars, each step building on series made
        /// earlier, and returns the drawable ones in a fixed order. The score, volatility bands and
        /// candle conditions all depend on the Ichimoku lines and averages defined near the top, so
        /// reordering the blocks needs care.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData _BBMID;
            // MID is the BBN-bar simple average of typical price (H+L+C)/3, shifted back one bar
            // by REF, so each bar's midline uses only earlier bars. With BBN 60, the bar at index
            // 100 shows the average over bars 40 to 99.
            _BBMID = REF(MA((((H + L) + C) / 3), BBN), 1);
            _BBMID.Name = "MID"; _BBMID.SetAttrs("Width3,ColorBlue");
            FormulaData _BBUTOP;
            // Band offsets use the population deviation of close over BBN bars at the current bar,
            // without the one-bar shift applied to MID. Each pair is symmetric about MID, and the
            // PZ2 pair lies outside the PZ1 pair whenever PZ2 exceeds PZ1, as it does at the
            // defaults.
            _BBUTOP = _BBMID + (PZ1 * STDP(CLOSE, BBN));
            _BBUTOP.Name = "HL"; _BBUTOP.SetAttrs("Width2,ColorBlack");
            FormulaData _BBLBOT;
            _BBLBOT = _BBMID - (PZ1 * STDP(CLOSE, BBN));
            _BBLBOT.Name = "LL"; _BBLBOT.SetAttrs("Width2,ColorBlack");
            FormulaData _BBUTOP2;
            _BBUTOP2 = _BBMID + (PZ2 * STDP(CLOSE, BBN));
            _BBUTOP2.Name = "HL2"; _BBUTOP2.SetAttrs("Width2,ColorBlack");
            FormulaData _BBLBOT2;
            _BBLBOT2 = _BBMID - (PZ2 * STDP(CLOSE, BBN));
            _BBLBOT2.Name = "LL2"; _BBLBOT2.SetAttrs("Width2,ColorBlack");
            // Turns off the value text for the five band lines; the Val lines, the DD/WD lines and
            // the candle series get the same treatment later.
            SETTEXTVISIBLE(_BBMID, false);
            SETTEXTVISIBLE(_BBUTOP, false);
            SETTEXTVISIBLE(_BBLBOT, false);
            SETTEXTVISIBLE(_BBUTOP2, false);
            SETTEXTVISIBLE(_BBLBOT2, false);
            FormulaData _Tenkan;
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a high of
            // 110 and a low of 90 in that window, Tenkan is 100.
            _Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            _Tenkan.Name = "Tenkan"; _Tenkan.SetAttrs("ColorCyan");
            FormulaData _Kijun;
            // Same midpoint over KIJUNPERIOD bars. With the defaults 9 and 26 this window is the
            // longer of the two, so Kijun reacts more slowly than Tenkan.
            _Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            _Kijun.Name = "Kijun"; _Kijun.SetAttrs("ColorMagenta");
            FormulaData _Chikou;
            _Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, (0 - KIJUNPERIOD)));
            _Chikou.Name = "Chikou"; _Chikou.SetAttrs("ColorBlack");
            FormulaData _SenkouA;
            // Average of Tenkan and Kijun, moved by KIJUNPERIOD bars through REF. With the default
            // 26, each bar carries the Tenkan/Kijun average from 26 bars earlier.
            _SenkouA = REF(((_Tenkan + _Kijun) / 2), KIJUNPERIOD);
            _SenkouA.Name = "SenkouA"; _SenkouA.SetAttrs("colorBlue");
            FormulaData _SenkouB;
            // Midpoint of high and low over twice KIJUNPERIOD, shifted by the same KIJUNPERIOD.
            // With the default 26 the window is 52 bars and the value comes from 26 bars back.
            _SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
            _SenkouB.Name = "SenkouB"; _SenkouB.SetAttrs("Colorred");
            FormulaData _MnTK;
            // MnTK and MxTK bound the close for the DALDARA=3 colouring. A close at or above the
            // larger line counts as above.
            _MnTK = MIN(new FormulaData[] { _Tenkan, _Kijun });
            _MnTK.Name = "MnTK";
            FormulaData _MxTK;
            _MxTK = MAX(new FormulaData[] { _Tenkan, _Kijun });
            _MxTK.Name = "MxTK";
            FormulaData _BLTK;
            _BLTK = (_Tenkan >= _Kijun);
            _BLTK.Name = "BLTK";
            FormulaData _BRTK;
            _BRTK = (_Tenkan < _Kijun);
            _BRTK.Name = "BRTK";
            FormulaData _SMA1;
            // The five series ranked by the score below are, in order: the close, Tenkan, Kijun,
            // SenkouA and SenkouB. Every Con test refers to them by these positions.
            _SMA1 = CLOSE;
            _SMA1.Name = "SMA1";
            FormulaData _SMA2;
            _SMA2 = _Tenkan.Clone();
            _SMA2.Name = "SMA2";
            FormulaData _SMA3;
            _SMA3 = _Kijun.Clone();
            _SMA3.Name = "SMA3";
            FormulaData _SMA4;
            _SMA4 = _SenkouA.Clone();
            _SMA4.Name = "SMA4";
            FormulaData _SMA5;
            _SMA5 = _SenkouB.Clone();
            _SMA5.Name = "SMA5";
            FormulaData _P10;
            // Each Con series is a strict chain of four > comparisons that places all five lines
            // in one order. It scores its constant when the chain holds and 0 otherwise. Because
            // every comparison is strict, a bar where any two lines are equal fails every chain
            // and ends with Total 0. P10 is the order close > Tenkan > Kijun > SenkouA > SenkouB,
            // so the values 105, 104, 103, 102 and 101 score 10.
            _P10 = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA5)), 10, 0);
            _P10.Name = "P10";
            FormulaData _Con9A;
            // Same as P10 but with the two Senkou lines swapped. Close 105, Tenkan 104, Kijun 103,
            // SenkouB 102 and SenkouA 101 score 9.
            _Con9A = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA4)), 9, 0);
            _Con9A.Name = "Con9A";
            FormulaData _Con9B;
            _Con9B = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA5)), 9, 0);
            _Con9B.Name = "Con9B";
            FormulaData _Con9C;
            _Con9C = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA5)), 9, 0);
            _Con9C.Name = "Con9C";
            FormulaData _Con9D;
            _Con9D = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA5)), 9, 0);
            _Con9D.Name = "Con9D";
            FormulaData _P9;
            // A group sum adds its 0-or-constant Con values. Two different strict orderings cannot
            // both hold on one bar, so P9 is 9 when one of its four orderings holds and 0 when
            // none does. The same applies to every other group.
            _P9 = ((((_Con9A + _Con9B) + _Con9C) + _Con9D));
            _P9.Name = "P9";
            FormulaData _Con8A;
            // Con8A keeps the close on top but puts Kijun above Tenkan and SenkouB above SenkouA.
            // For example, 105, 103, 104, 101 and 102 in SMA1..SMA5 order score 8.
            _Con8A = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA4)), 8, 0);
            _Con8A.Name = "Con8A";
            FormulaData _Con8B;
            _Con8B = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA4)), 8, 0);
            _Con8B.Name = "Con8B";
            FormulaData _Con8C;
            _Con8C = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA5)), 8, 0);
            _Con8C.Name = "Con8C";
            FormulaData _P8;
            _P8 = (((_Con8A + _Con8B) + _Con8C));
            _P8.Name = "P8";
            FormulaData _Con7A;
            _Con7A = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA4)), 7, 0);
            _Con7A.Name = "Con7A";
            FormulaData _Con7B;
            _Con7B = IF(((((_SMA2 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA5)), 7, 0);
            _Con7B.Name = "Con7B";
            FormulaData _Con7C;
            _Con7C = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA5)), 7, 0);
            _Con7C.Name = "Con7C";
            FormulaData _Con7D;
            _Con7D = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA3)), 7, 0);
            _Con7D.Name = "Con7D";
            FormulaData _Con7E;
            _Con7E = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA5)), 7, 0);
            _Con7E.Name = "Con7E";
            FormulaData _Con7F;
            _Con7F = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA5)), 7, 0);
            _Con7F.Name = "Con7F";
            FormulaData _P7;
            _P7 = ((((((_Con7A + _Con7B) + _Con7C) + _Con7D) + _Con7E) + _Con7F));
            _P7.Name = "P7";
            FormulaData _Con6A;
            _Con6A = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA4)), 6, 0);
            _Con6A.Name = "Con6A";
            FormulaData _Con6B;
            _Con6B = IF(((((_SMA2 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA4)), 6, 0);
            _Con6B.Name = "Con6B";
            FormulaData _Con6C;
            _Con6C = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA4)), 6, 0);
            _Con6C.Name = "Con6C";
            FormulaData _Con6D;
            _Con6D = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA5)), 6, 0);
            _Con6D.Name = "Con6D";
            FormulaData _Con6E;
            _Con6E = IF(((((_SMA1 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA3)), 6, 0);
            _Con6E.Name = "Con6E";
            FormulaData _Con6F;
            _Con6F = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA5)), 6, 0);
            _Con6F.Name = "Con6F";
            FormulaData _Con6G;
            _Con6G = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA3)), 6, 0);
            _Con6G.Name = "Con6G";
            FormulaData _P6;
            _P6 = (((((((_Con6A + _Con6B) + _Con6C) + _Con6D) + _Con6E) + _Con6F) + _Con6G));
            _P6.Name = "P6";
            FormulaData _Con5A;
            _Con5A = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA4)), 5, 0);
            _Con5A.Name = "Con5A";
            FormulaData _Con5B;
            _Con5B = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA4)), 5, 0);
            _Con5B.Name = "Con5B";
            FormulaData _Con5C;
            _Con5C = IF(((((_SMA2 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA3)), 5, 0);
            _Con5C.Name = "Con5C";
            FormulaData _Con5D;
            _Con5D = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA5)), 5, 0);
            _Con5D.Name = "Con5D";
            FormulaData _Con5E;
            _Con5E = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA3)), 5, 0);
            _Con5E.Name = "Con5E";
            FormulaData _Con5F;
            _Con5F = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA5)), 5, 0);
            _Con5F.Name = "Con5F";
            FormulaData _P5;
            _P5 = ((((((_Con5A + _Con5B) + _Con5C) + _Con5D) + _Con5E) + _Con5F));
            _P5.Name = "P5";
            FormulaData _Con4A;
            // Con4A puts SenkouB directly under the close. Close 105 > SenkouB 104 > Tenkan 103 >
            // Kijun 102 > SenkouA 101 scores 4.
            _Con4A = IF(((((_SMA1 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA4)), 4, 0);
            _Con4A.Name = "Con4A";
            FormulaData _Con4B;
            _Con4B = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA2)), 4, 0);
            _Con4B.Name = "Con4B";
            FormulaData _Con4C;
            _Con4C = IF(((((_SMA2 > _SMA3) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA5)), 4, 0);
            _Con4C.Name = "Con4C";
            FormulaData _Con4D;
            _Con4D = IF(((((_SMA4 > _SMA1) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA5)), 4, 0);
            _Con4D.Name = "Con4D";
            FormulaData _P4;
            _P4 = ((((_Con4A + _Con4B) + _Con4C) + _Con4D));
            _P4.Name = "P4";
            FormulaData _Con3A;
            _Con3A = IF(((((_SMA1 > _SMA5) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA4)), 3, 0);
            _Con3A.Name = "Con3A";
            FormulaData _Con3B;
            _Con3B = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA4)), 3, 0);
            _Con3B.Name = "Con3B";
            FormulaData _Con3C;
            _Con3C = IF(((((_SMA1 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA3)), 3, 0);
            _Con3C.Name = "Con3C";
            FormulaData _Con3D;
            _Con3D = IF(((((_SMA1 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA2)), 3, 0);
            _Con3D.Name = "Con3D";
            FormulaData _Con3E;
            _Con3E = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA5)), 3, 0);
            _Con3E.Name = "Con3E";
            FormulaData _Con3F;
            _Con3F = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA2)), 3, 0);
            _Con3F.Name = "Con3F";
            FormulaData _Con3G;
            _Con3G = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA3)), 3, 0);
            _Con3G.Name = "Con3G";
            FormulaData _Con3H;
            _Con3H = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA5)), 3, 0);
            _Con3H.Name = "Con3H";
            FormulaData _Con3I;
            _Con3I = IF(((((_SMA4 > _SMA1) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA5)), 3, 0);
            _Con3I.Name = "Con3I";
            FormulaData _Con3J;
            _Con3J = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA5)), 3, 0);
            _Con3J.Name = "Con3J";
            FormulaData _P3;
            _P3 = ((((((((((_Con3A + _Con3B) + _Con3C) + _Con3D) + _Con3E) + _Con3F) + _Con3G) + _Con3H) + _Con3I) + _Con3J));
            _P3.Name = "P3";
            FormulaData _Con2A;
            // Con2A has Tenkan on top and SenkouB second, with the close in the middle. Tenkan 105
            // > SenkouB 104 > close 103 > Kijun 102 > SenkouA 101 scores 2.
            _Con2A = IF(((((_SMA2 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA4)), 2, 0);
            _Con2A.Name = "Con2A";
            FormulaData _Con2B;
            _Con2B = IF(((((_SMA2 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA4)), 2, 0);
            _Con2B.Name = "Con2B";
            FormulaData _Con2C;
            _Con2C = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA2)), 2, 0);
            _Con2C.Name = "Con2C";
            FormulaData _Con2D;
            _Con2D = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA3)), 2, 0);
            _Con2D.Name = "Con2D";
            FormulaData _Con2E;
            _Con2E = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA5)), 2, 0);
            _Con2E.Name = "Con2E";
            FormulaData _Con2F;
            _Con2F = IF(((((_SMA4 > _SMA1) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA3)), 2, 0);
            _Con2F.Name = "Con2F";
            FormulaData _P2;
            _P2 = ((((((_Con2A + _Con2B) + _Con2C) + _Con2D) + _Con2E) + _Con2F));
            _P2.Name = "P2";
            FormulaData _Con1A;
            _Con1A = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA4)), 1, 0);
            _Con1A.Name = "Con1A";
            FormulaData _Con1B;
            _Con1B = IF(((((_SMA1 > _SMA5) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA2)), 1, 0);
            _Con1B.Name = "Con1B";
            FormulaData _Con1C;
            _Con1C = IF(((((_SMA2 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA3)), 1, 0);
            _Con1C.Name = "Con1C";
            FormulaData _Con1D;
            _Con1D = IF(((((_SMA3 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA2)), 1, 0);
            _Con1D.Name = "Con1D";
            FormulaData _Con1E;
            _Con1E = IF(((((_SMA1 > _SMA5) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA3)), 1, 0);
            _Con1E.Name = "Con1E";
            FormulaData _Con1F;
            _Con1F = IF(((((_SMA1 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA2)), 1, 0);
            _Con1F.Name = "Con1F";
            FormulaData _Con1G;
            _Con1G = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA5)), 1, 0);
            _Con1G.Name = "Con1G";
            FormulaData _Con1H;
            _Con1H = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA3)), 1, 0);
            _Con1H.Name = "Con1H";
            FormulaData _Con1I;
            _Con1I = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA5)), 1, 0);
            _Con1I.Name = "Con1I";
            FormulaData _Con1J;
            _Con1J = IF(((((_SMA4 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA5)), 1, 0);
            _Con1J.Name = "Con1J";
            FormulaData _P1;
            _P1 = ((((((((((_Con1A + _Con1B) + _Con1C) + _Con1D) + _Con1E) + _Con1F) + _Con1G) + _Con1H) + _Con1I) + _Con1J));
            _P1.Name = "P1";
            FormulaData _ConM1A;
            // The negative groups use the same 0-or-constant scheme with negative constants.
            // ConM1A holds for SenkouB > close > Kijun > Tenkan > SenkouA and scores -1.
            _ConM1A = IF(((((_SMA5 > _SMA1) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA4)), -1, 0);
            _ConM1A.Name = "ConM1A";
            FormulaData _ConM1B;
            _ConM1B = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA4)), -1, 0);
            _ConM1B.Name = "ConM1B";
            FormulaData _ConM1C;
            _ConM1C = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA4)), -1, 0);
            _ConM1C.Name = "ConM1C";
            FormulaData _ConM1D;
            _ConM1D = IF(((((_SMA5 > _SMA1) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA3)), -1, 0);
            _ConM1D.Name = "ConM1D";
            FormulaData _ConM1E;
            _ConM1E = IF(((((_SMA2 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA1)), -1, 0);
            _ConM1E.Name = "ConM1E";
            FormulaData _ConM1F;
            _ConM1F = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA1)), -1, 0);
            _ConM1F.Name = "ConM1F";
            FormulaData _ConM1G;
            _ConM1G = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA3)), -1, 0);
            _ConM1G.Name = "ConM1G";
            FormulaData _ConM1H;
            _ConM1H = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA1)), -1, 0);
            _ConM1H.Name = "ConM1H";
            FormulaData _ConM1I;
            _ConM1I = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA2)), -1, 0);
            _ConM1I.Name = "ConM1I";
            FormulaData _ConM1J;
            _ConM1J = IF(((((_SMA4 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA3)), -1, 0);
            _ConM1J.Name = "ConM1J";
            FormulaData _M1;
            _M1 = ((((((((((_ConM1A + _ConM1B) + _ConM1C) + _ConM1D) + _ConM1E) + _ConM1F) + _ConM1G) + _ConM1H) + _ConM1I) + _ConM1J));
            _M1.Name = "M1";
            FormulaData _ConM2A;
            _ConM2A = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA3)), -2, 0);
            _ConM2A.Name = "ConM2A";
            FormulaData _ConM2B;
            _ConM2B = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA4)), -2, 0);
            _ConM2B.Name = "ConM2B";
            FormulaData _ConM2C;
            _ConM2C = IF(((((_SMA3 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA1)), -2, 0);
            _ConM2C.Name = "ConM2C";
            FormulaData _ConM2D;
            _ConM2D = IF(((((_SMA2 > _SMA5) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA3)), -2, 0);
            _ConM2D.Name = "ConM2D";
            FormulaData _ConM2E;
            _ConM2E = IF(((((_SMA4 > _SMA1) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA2)), -2, 0);
            _ConM2E.Name = "ConM2E";
            FormulaData _ConM2F;
            _ConM2F = IF(((((_SMA4 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA5)) & (_SMA5 > _SMA2)), -2, 0);
            _ConM2F.Name = "ConM2F";
            FormulaData _M2;
            _M2 = ((((((_ConM2A + _ConM2B) + _ConM2C) + _ConM2D) + _ConM2E) + _ConM2F));
            _M2.Name = "M2";
            FormulaData _ConM3A;
            _ConM3A = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA4)), -3, 0);
            _ConM3A.Name = "ConM3A";
            FormulaData _ConM3B;
            _ConM3B = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA4)), -3, 0);
            _ConM3B.Name = "ConM3B";
            FormulaData _ConM3C;
            _ConM3C = IF(((((_SMA5 > _SMA1) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA2)), -3, 0);
            _ConM3C.Name = "ConM3C";
            FormulaData _ConM3D;
            _ConM3D = IF(((((_SMA2 > _SMA5) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA1)), -3, 0);
            _ConM3D.Name = "ConM3D";
            FormulaData _ConM3E;
            _ConM3E = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA2)), -3, 0);
            _ConM3E.Name = "ConM3E";
            FormulaData _ConM3F;
            _ConM3F = IF(((((_SMA5 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA3)), -3, 0);
            _ConM3F.Name = "ConM3F";
            FormulaData _ConM3G;
            _ConM3G = IF(((((_SMA2 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA1)), -3, 0);
            _ConM3G.Name = "ConM3G";
            FormulaData _ConM3H;
            _ConM3H = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA1)), -3, 0);
            _ConM3H.Name = "ConM3H";
            FormulaData _ConM3I;
            _ConM3I = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA3)), -3, 0);
            _ConM3I.Name = "ConM3I";
            FormulaData _ConM3J;
            _ConM3J = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA1)), -3, 0);
            _ConM3J.Name = "ConM3J";
            FormulaData _M3;
            _M3 = ((((((((((_ConM3A + _ConM3B) + _ConM3C) + _ConM3D) + _ConM3E) + _ConM3F) + _ConM3G) + _ConM3H) + _ConM3I) + _ConM3J));
            _M3.Name = "M3";
            FormulaData _ConM4A;
            _ConM4A = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA4)), -4, 0);
            _ConM4A.Name = "ConM4A";
            FormulaData _ConM4B;
            _ConM4B = IF(((((_SMA5 > _SMA1) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA2)), -4, 0);
            _ConM4B.Name = "ConM4B";
            FormulaData _ConM4C;
            _ConM4C = IF(((((_SMA2 > _SMA5) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA1)), -4, 0);
            _ConM4C.Name = "ConM4C";
            FormulaData _ConM4D;
            _ConM4D = IF(((((_SMA4 > _SMA3) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA1)), -4, 0);
            _ConM4D.Name = "ConM4D";
            FormulaData _M4;
            _M4 = ((((_ConM4A + _ConM4B) + _ConM4C) + _ConM4D));
            _M4.Name = "M4";
            FormulaData _ConM5A;
            _ConM5A = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA4)) & (_SMA4 > _SMA2)), -5, 0);
            _ConM5A.Name = "ConM5A";
            FormulaData _ConM5B;
            _ConM5B = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA1)), -5, 0);
            _ConM5B.Name = "ConM5B";
            FormulaData _ConM5C;
            _ConM5C = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA3)), -5, 0);
            _ConM5C.Name = "ConM5C";
            FormulaData _ConM5D;
            _ConM5D = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA2)), -5, 0);
            _ConM5D.Name = "ConM5D";
            FormulaData _ConM5E;
            _ConM5E = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA3)), -5, 0);
            _ConM5E.Name = "ConM5E";
            FormulaData _ConM5F;
            _ConM5F = IF(((((_SMA4 > _SMA2) & (_SMA2 > _SMA5)) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA1)), -5, 0);
            _ConM5F.Name = "ConM5F";
            FormulaData _M5;
            _M5 = ((((((_ConM5A + _ConM5B) + _ConM5C) + _ConM5D) + _ConM5E) + _ConM5F));
            _M5.Name = "M5";
            FormulaData _ConM6A;
            // ConM6A puts the close at the bottom under SenkouB > Tenkan > Kijun > SenkouA. For
            // example, SenkouB 105, Tenkan 104, Kijun 103, SenkouA 102 and close 101 score -6.
            _ConM6A = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA1)), -6, 0);
            _ConM6A.Name = "ConM6A";
            FormulaData _ConM6B;
            _ConM6B = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA2)), -6, 0);
            _ConM6B.Name = "ConM6B";
            FormulaData _ConM6C;
            _ConM6C = IF(((((_SMA3 > _SMA4) & (_SMA4 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA1)), -6, 0);
            _ConM6C.Name = "ConM6C";
            FormulaData _ConM6D;
            _ConM6D = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA2)) & (_SMA2 > _SMA3)), -6, 0);
            _ConM6D.Name = "ConM6D";
            FormulaData _ConM6E;
            _ConM6E = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA2)), -6, 0);
            _ConM6E.Name = "ConM6E";
            FormulaData _ConM6F;
            _ConM6F = IF(((((_SMA4 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA1)) & (_SMA1 > _SMA2)), -6, 0);
            _ConM6F.Name = "ConM6F";
            FormulaData _ConM6G;
            _ConM6G = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA3)), -6, 0);
            _ConM6G.Name = "ConM6G";
            FormulaData _M6;
            _M6 = (((((((_ConM6A + _ConM6B) + _ConM6C) + _ConM6D) + _ConM6E) + _ConM6F) + _ConM6G));
            _M6.Name = "M6";
            FormulaData _ConM7A;
            _ConM7A = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA1)), -7, 0);
            _ConM7A.Name = "ConM7A";
            FormulaData _ConM7B;
            _ConM7B = IF(((((_SMA5 > _SMA2) & (_SMA2 > _SMA4)) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA1)), -7, 0);
            _ConM7B.Name = "ConM7B";
            FormulaData _ConM7C;
            _ConM7C = IF(((((_SMA3 > _SMA5) & (_SMA5 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA1)), -7, 0);
            _ConM7C.Name = "ConM7C";
            FormulaData _ConM7D;
            _ConM7D = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA3)) & (_SMA3 > _SMA2)), -7, 0);
            _ConM7D.Name = "ConM7D";
            FormulaData _ConM7E;
            _ConM7E = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA1)) & (_SMA1 > _SMA3)), -7, 0);
            _ConM7E.Name = "ConM7E";
            FormulaData _ConM7F;
            _ConM7F = IF(((((_SMA4 > _SMA3) & (_SMA3 > _SMA5)) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA1)), -7, 0);
            _ConM7F.Name = "ConM7F";
            FormulaData _M7;
            _M7 = ((((((_ConM7A + _ConM7B) + _ConM7C) + _ConM7D) + _ConM7E) + _ConM7F));
            _M7.Name = "M7";
            FormulaData _ConM8A;
            _ConM8A = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA1)) & (_SMA1 > _SMA2)), -8, 0);
            _ConM8A.Name = "ConM8A";
            FormulaData _ConM8B;
            _ConM8B = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA2)) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA1)), -8, 0);
            _ConM8B.Name = "ConM8B";
            FormulaData _ConM8C;
            _ConM8C = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA2)), -8, 0);
            _ConM8C.Name = "ConM8C";
            FormulaData _M8;
            _M8 = (((_ConM8A + _ConM8B) + _ConM8C));
            _M8.Name = "M8";
            FormulaData _ConM9A;
            _ConM9A = IF(((((_SMA5 > _SMA3) & (_SMA3 > _SMA4)) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA1)), -9, 0);
            _ConM9A.Name = "ConM9A";
            FormulaData _ConM9B;
            _ConM9B = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA2)) & (_SMA2 > _SMA3)) & (_SMA3 > _SMA1)), -9, 0);
            _ConM9B.Name = "ConM9B";
            FormulaData _ConM9C;
            _ConM9C = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA1)) & (_SMA1 > _SMA2)), -9, 0);
            _ConM9C.Name = "ConM9C";
            FormulaData _ConM9D;
            _ConM9D = IF(((((_SMA4 > _SMA5) & (_SMA5 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA1)), -9, 0);
            _ConM9D.Name = "ConM9D";
            FormulaData _M9;
            _M9 = ((((_ConM9A + _ConM9B) + _ConM9C) + _ConM9D));
            _M9.Name = "M9";
            FormulaData _M10;
            // The exact reverse of P10 is SenkouB > SenkouA > Kijun > Tenkan > close, which scores
            // -10.
            _M10 = IF(((((_SMA5 > _SMA4) & (_SMA4 > _SMA3)) & (_SMA3 > _SMA2)) & (_SMA2 > _SMA1)), -10, 0);
            _M10.Name = "M10";
            FormulaData _Total;
            // Adds all twenty group series, so in the P10 example Total is 10. A bar whose lines
            // tie, or fall in an order that matches no listed chain, gets 0. The Val lines treat 0
            // as the bullish side because they test Total >= 0.
            _Total = ((((((((((((((((((((_P10 + _P9) + _P8) + _P7) + _P6) + _P5) + _P4) + _P3) + _P2) + _P1) + _M10) + _M9) + _M8) + _M7) + _M6) + _M5) + _M4) + _M3) + _M2) + _M1));
            _Total.Name = "Total"; _Total.SetAttrs("Width2,ColorBlack");
            FormulaData _RT;
            _RT = REF(_Total, 1);
            _RT.Name = "RT"; _RT.SetAttrs("width2,ColorBlue");
            FormulaData _AVTR;
            // Average over 20 bars of the two-bar range: the highest high of this bar and the
            // previous one, minus their lowest low. Highs of 102 and 104 with lows of 99 and 100
            // give a range of 5.
            _AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            _AVTR.Name = "AVTR";
            FormulaData _SD;
            // Standard deviation of the same two-bar range over 20 bars. Because it cannot be
            // negative, the seven bullish levels and the seven bearish levels each keep a fixed
            // order.
            _SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            _SD.Name = "SD";
            FormulaData _BLV7;
            // Each bullish level takes H - AVTR plus k times SD, with k running from -3 for BLV7
            // to +3 for BLV1, and keeps the highest value over 20 bars. With H 100, AVTR 4 and SD
            // 1, the candidates run from 93 for BLV7 up to 99 for BLV1. The per-bar candidates
            // keep this order on every bar, so their 20-bar maxima keep it too.
            _BLV7 = HHV((H - _AVTR) - (3 * _SD), 20);
            _BLV7.Name = "BLV7";
            FormulaData _BrV7;
            // Each bearish level takes L + AVTR, adds 3 SD for BrV7 and subtracts 3 SD for BrV1,
            // and keeps the lowest value over 20 bars. With L 90, AVTR 4 and SD 1, BrV7 is 97 and
            // BrV1 is 91.
            _BrV7 = LLV((L + _AVTR) + (3 * _SD), 20);
            _BrV7.Name = "BrV7";
            FormulaData _BLV6;
            _BLV6 = HHV((H - _AVTR) - (2 * _SD), 20);
            _BLV6.Name = "BLV6";
            FormulaData _BrV6;
            _BrV6 = LLV((L + _AVTR) + (2 * _SD), 20);
            _BrV6.Name = "BrV6";
            FormulaData _BLV5;
            _BLV5 = HHV((H - _AVTR) - _SD, 20);
            _BLV5.Name = "BLV5";
            FormulaData _BrV5;
            _BrV5 = LLV((L + _AVTR) + _SD, 20);
            _BrV5.Name = "BrV5";
            FormulaData _BLV4;
            // The middle level drops the deviation term, so BLV4 and BrV4 are the plain 20-bar
            // extremes of H - AVTR and L + AVTR.
            _BLV4 = HHV((H - _AVTR), 20);
            _BLV4.Name = "BLV4";
            FormulaData _BrV4;
            _BrV4 = LLV((L + _AVTR), 20);
            _BrV4.Name = "BrV4";
            FormulaData _BLV3;
            _BLV3 = HHV((H - _AVTR) + _SD, 20);
            _BLV3.Name = "BLV3";
            FormulaData _BrV3;
            _BrV3 = LLV((L + _AVTR) - _SD, 20);
            _BrV3.Name = "BrV3";
            FormulaData _BLV2;
            _BLV2 = HHV((H - _AVTR) + (2 * _SD), 20);
            _BLV2.Name = "BLV2";
            FormulaData _BrV2;
            _BrV2 = LLV((L + _AVTR) - (2 * _SD), 20);
            _BrV2.Name = "BrV2";
            FormulaData _BLV1;
            _BLV1 = HHV((H - _AVTR) + (3 * _SD), 20);
            _BLV1.Name = "BLV1";
            FormulaData _BrV1;
            _BrV1 = LLV((L + _AVTR) - (3 * _SD), 20);
            _BrV1.Name = "BrV1";
            FormulaData _Val7;
            // Each Val line switches per bar between the bullish and the bearish level of the same
            // rank, by the sign of Total. The whole band set therefore jumps from below the highs
            // to above the lows on a bar where Total turns negative. Val1 is the highest line in
            // the bullish case and the lowest in the bearish case, and Val7 is the opposite.
            _Val7 = IF((_Total >= 0), _BLV7, _BrV7);
            _Val7.Name = "Val7"; _Val7.SetAttrs("ColorBlack");
            FormulaData _Val6;
            _Val6 = IF((_Total >= 0), _BLV6, _BrV6);
            _Val6.Name = "Val6"; _Val6.SetAttrs("ColorBlue");
            FormulaData _Val5;
            _Val5 = IF((_Total >= 0), _BLV5, _BrV5);
            _Val5.Name = "Val5"; _Val5.SetAttrs("ColorCyan");
            FormulaData _Val4;
            _Val4 = IF((_Total >= 0), _BLV4, _BrV4);
            _Val4.Name = "Val4"; _Val4.SetAttrs("ColorRed");
            FormulaData _Val3;
            _Val3 = IF((_Total >= 0), _BLV3, _BrV3);
            _Val3.Name = "Val3"; _Val3.SetAttrs("ColorGreen");
            FormulaData _Val2;
            _Val2 = IF((_Total >= 0), _BLV2, _BrV2);
            _Val2.Name = "Val2"; _Val2.SetAttrs("ColorLime");
            FormulaData _Val1;
            _Val1 = IF((_Total >= 0), _BLV1, _BrV1);
            _Val1.Name = "Val1"; _Val1.SetAttrs("ColorGold");
            FormulaData _AA1;
            // Six fills shade the strips between neighbouring Val lines, from Val1-Val2 out to
            // Val6-Val7. The condition argument is the constant 1, so every bar is shaded, and
            // each brush string sets its own colour.
            _AA1 = FILLRGN(1, _Val1, _Val2);
            _AA1.SetAttrs("Brush#45FFD700");
            FormulaData _AA2;
            _AA2 = FILLRGN(1, _Val2, _Val3);
            _AA2.SetAttrs("Brush#55ADFF2F");
            FormulaData _AA3;
            _AA3 = FILLRGN(1, _Val3, _Val4);
            _AA3.SetAttrs("Brush#35008000");
            FormulaData _AA4;
            _AA4 = FILLRGN(1, _Val4, _Val5);
            _AA4.SetAttrs("Brush#30FF0000");
            FormulaData _AA5;
            _AA5 = FILLRGN(1, _Val5, _Val6);
            _AA5.SetAttrs("Brush#2000FFFF");
            FormulaData _AA6;
            _AA6 = FILLRGN(1, _Val6, _Val7);
            _AA6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(_Val7, false);
            SETTEXTVISIBLE(_Val6, false);
            SETTEXTVISIBLE(_Val5, false);
            SETTEXTVISIBLE(_Val4, false);
            SETTEXTVISIBLE(_Val3, false);
            SETTEXTVISIBLE(_Val2, false);
            SETTEXTVISIBLE(_Val1, false);
            FormulaData _DD;
            // DD is the three-bar average of typical price, shifted back one bar. DD1 shifts it
            // one bar further, so the pair compares consecutive values of the same average.
            _DD = REF(MA((((H + L) + C) / 3), 3), 1);
            _DD.Name = "DD"; _DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData _DD1;
            _DD1 = REF(_DD, 1);
            _DD1.Name = "DD1"; _DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData _WD;
            // Fifteen-bar average of typical price, also shifted back one bar. It is drawn and
            // returned but does not enter any condition.
            _WD = REF(MA((((H + L) + C) / 3), 15), 1);
            _WD.Name = "WD"; _WD.SetAttrs("Width3,ColorRed");
            FormulaData _PLmx;
            // Upper and lower of the DD pair on each bar. With DD 101 and DD1 99, PLmx is 101 and
            // PLmn is 99; when the two are equal, both bounds coincide.
            _PLmx = MAX(new FormulaData[] { _DD, _DD1 });
            _PLmx.Name = "PLmx";
            FormulaData _PLmn;
            _PLmn = MIN(new FormulaData[] { _DD, _DD1 });
            _PLmn.Name = "PLmn";
            SETTEXTVISIBLE(_DD, false);
            SETTEXTVISIBLE(_DD1, false);
            SETTEXTVISIBLE(_WD, false);
            FormulaData _AA7;
            // Shades between DD and DD1 in light green where DD has risen and in darker green
            // where it has fallen. A bar with DD equal to DD1 matches neither condition and gets
            // no shading.
            _AA7 = FILLRGN((_DD > _DD1), _DD, _DD1);
            _AA7.SetAttrs("Brush#5000FF00");
            FormulaData _AA8;
            _AA8 = FILLRGN((_DD < _DD1), _DD, _DD1);
            _AA8.SetAttrs("Brush#80008000");
            FormulaData _KST;
            // Weighted sum of four smoothed ROR terms of the close over 9, 12, 18 and 24 bars. The
            // EMA smoothing lengths are 6, 6, 6 and 9, and the weights are 1 to 4. Dividing by 10,
            // the sum of the weights, makes it a weighted mean: if all four smoothed terms were 2,
            // KST would be (2+4+6+8)/10 = 2.
            _KST = (((((EMA(ROR(C, 9), 6) * 1) + (EMA(ROR(C, 12), 6) * 2)) + (EMA(ROR(C, 18), 6) * 3)) + (EMA(ROR(C, 24), 9) * 4)) / 10);
            _KST.Name = "KST";
            FormulaData _Con1;
            // A zero KST counts as the bullish side, since Con1 and Con2 split every bar between
            // KST >= 0 and KST < 0.
            _Con1 = (_KST >= 0);
            _Con1.Name = "Con1";
            FormulaData _Con2;
            _Con2 = (_KST < 0);
            _Con2.Name = "Con2";
            FormulaData _Con3;
            // When KST equals its previous value, neither Con3 nor Con4 holds. All four Bull/Bear
            // flags are then 0, so under DALDARA=1 that bar gets no colour.
            _Con3 = (_KST > REF(_KST, 1));
            _Con3.Name = "Con3";
            FormulaData _Con4;
            _Con4 = (_KST < REF(_KST, 1));
            _Con4.Name = "Con4";
            FormulaData _BullRise;
            // The four flags cross sign (Con1 or Con2) with direction (Con3 or Con4). The two
            // members of each pair exclude each other, so at most one flag is 1 on a bar. KST 0.5
            // after 0.3 gives BullRise, and KST 0.5 after 0.8 gives BullFall.
            _BullRise = IF(((_Con1 & _Con3)), 1, 0);
            _BullRise.Name = "BullRise"; _BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData _BullFall;
            _BullFall = IF(((_Con1 & _Con4)), 1, 0);
            _BullFall.Name = "BullFall"; _BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData _BearFall;
            _BearFall = IF(((_Con2 & _Con4)), 1, 0);
            _BearFall.Name = "BearFall"; _BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData _BearRise;
            _BearRise = IF(((_Con2 & _Con3)), 1, 0);
            _BearRise.Name = "BearRise"; _BearRise.SetAttrs(" Width2,ColorDarkRed");
            FormulaData _Closeup;
            // An unchanged close counts as up, so Closeup and CloseDn between them cover every bar
            // that has a previous close. This choice picks the white body or the filled body
            // within each colour.
            _Closeup = (CLOSE >= REF(CLOSE, 1));
            _Closeup.Name = "Closeup";
            FormulaData _CloseDn;
            _CloseDn = (CLOSE < REF(CLOSE, 1));
            _CloseDn.Name = "CloseDn";
            FormulaData _AA9;
            // DALDARA selects one colouring scheme. 1 uses KST momentum, 2 uses the close against the
            // DD/DD1 pair, and 3 uses the close against Tenkan/Kijun. With DALDARA=0 no bar is
            // painted. Up bars get a white body and down bars a solid one.
            _AA9 = IF(((DALDARA == 1) & (_BullFall == 1) & _Closeup), STOCK, double.NaN);
            _AA9.Name = "AA1"; _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData _AA10;
            // Every DALDARA=1 colour appears twice, once for each close direction, and only the
            // brush differs within a pair. Since one flag at most is set and the close direction
            // is exactly one of two, at most one of these eight series is drawn on a bar.
            _AA10 = IF(((DALDARA == 1) & (_BullFall == 1) & _CloseDn), STOCK, double.NaN);
            _AA10.Name = "AA2"; _AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData _AA11;
            _AA11 = IF(((DALDARA == 1) & (_BullRise == 1) & _Closeup), STOCK, double.NaN);
            _AA11.Name = "AA3"; _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData _AA12;
            _AA12 = IF(((DALDARA == 1) & (_BullRise == 1) & _CloseDn), STOCK, double.NaN);
            _AA12.Name = "AA4"; _AA12.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData _AA13;
            _AA13 = IF(((DALDARA == 1) & (_BearFall == 1) & _Closeup), STOCK, double.NaN);
            _AA13.Name = "AA5"; _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _AA14;
            _AA14 = IF(((DALDARA == 1) & (_BearFall == 1) & _CloseDn), STOCK, double.NaN);
            _AA14.Name = "AA6"; _AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData _AA15;
            _AA15 = IF(((DALDARA == 1) & (_BearRise == 1) & _Closeup), STOCK, double.NaN);
            _AA15.Name = "AA7"; _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA16;
            _AA16 = IF(((DALDARA == 1) & (_BearRise == 1) & _CloseDn), STOCK, double.NaN);
            _AA16.Name = "AA8"; _AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _AA17;
            // DALDARA=2 splits closes into three zones around the DD pair: red below PLmn, gold
            // from PLmn up to PLmx, and blue at or above PLmx. With PLmn 99 and PLmx 101, a close
            // of 98 is red, 100 is gold and 101 is blue. When DD equals DD1, the gold zone is
            // empty.
            _AA17 = IF(((DALDARA == 2) & (CLOSE < _PLmn) & _Closeup), STOCK, double.NaN);
            _AA17.Name = "AA9"; _AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA18;
            _AA18 = IF(((DALDARA == 2) & (CLOSE < _PLmn) & _CloseDn), STOCK, double.NaN);
            _AA18.Name = "AA10"; _AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _AA19;
            _AA19 = IF(((DALDARA == 2) & (CLOSE >= _PLmx) & _Closeup), STOCK, double.NaN);
            _AA19.Name = "AA11"; _AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA20;
            _AA20 = IF(((DALDARA == 2) & (CLOSE >= _PLmx) & _CloseDn), STOCK, double.NaN);
            _AA20.Name = "AA12"; _AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _AA21;
            // A close exactly on PLmn, below PLmx, is gold. A close equal to PLmx is caught by the >=
            // case above. The DALDARA=3 cases on line 721 follow the same rule for MnTK/MxTK.
            _AA21 = IF((((DALDARA == 2) & (CLOSE >= _PLmn) & (CLOSE < _PLmx)) & _Closeup), STOCK, double.NaN);
            _AA21.Name = "AA13"; _AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA22;
            _AA22 = IF((((DALDARA == 2) & (CLOSE >= _PLmn) & (CLOSE < _PLmx)) & _CloseDn), STOCK, double.NaN);
            _AA22.Name = "AA14"; _AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            FormulaData _AA23;
            // DALDARA=3 uses the same three zones with MnTK and MxTK in place of the DD pair: red
            // below the lower of Tenkan and Kijun, blue at or above the higher, gold in between.
            // With Tenkan 104 and Kijun 102, a close of 103 is gold and 101 is red.
            _AA23 = IF(((DALDARA == 3) & (CLOSE < _MnTK) & _Closeup), STOCK, double.NaN);
            _AA23.Name = "AA15"; _AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA24;
            _AA24 = IF(((DALDARA == 3) & (CLOSE < _MnTK) & _CloseDn), STOCK, double.NaN);
            _AA24.Name = "AA16"; _AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _AA25;
            _AA25 = IF(((DALDARA == 3) & (CLOSE >= _MxTK) & _Closeup), STOCK, double.NaN);
            _AA25.Name = "AA17"; _AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA26;
            _AA26 = IF(((DALDARA == 3) & (CLOSE >= _MxTK) & _CloseDn), STOCK, double.NaN);
            _AA26.Name = "AA18"; _AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _AA27;
            _AA27 = IF((((DALDARA == 3) & (CLOSE >= _MnTK) & (CLOSE < _MxTK)) & _Closeup), STOCK, double.NaN);
            _AA27.Name = "AA19"; _AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA28;
            _AA28 = IF((((DALDARA == 3) & (CLOSE >= _MnTK) & (CLOSE < _MxTK)) & _CloseDn), STOCK, double.NaN);
            _AA28.Name = "AA20"; _AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns off the value text for every candle series, matching the treatment of the
            // bands and Val lines.
            SETTEXTVISIBLE(_AA9, false);
            SETTEXTVISIBLE(_AA10, false);
            SETTEXTVISIBLE(_AA11, false);
            SETTEXTVISIBLE(_AA12, false);
            SETTEXTVISIBLE(_AA13, false);
            SETTEXTVISIBLE(_AA14, false);
            SETTEXTVISIBLE(_AA15, false);
            SETTEXTVISIBLE(_AA16, false);
            SETTEXTVISIBLE(_AA17, false);
            SETTEXTVISIBLE(_AA18, false);
            SETTEXTVISIBLE(_AA19, false);
            SETTEXTVISIBLE(_AA20, false);
            SETTEXTVISIBLE(_AA21, false);
            SETTEXTVISIBLE(_AA22, false);
            SETTEXTVISIBLE(_AA23, false);
            SETTEXTVISIBLE(_AA24, false);
            SETTEXTVISIBLE(_AA25, false);
            SETTEXTVISIBLE(_AA26, false);
            SETTEXTVISIBLE(_AA27, false);
            SETTEXTVISIBLE(_AA28, false);
            // The package lists the bands first, then the Val lines and their fills, then the
            // DD/WD lines and their fills, and last the twenty candle series. Tenkan, Kijun, Total
            // and KST are not in the list; they reach the chart only through the series built from
            // them.
            return new FormulaPackage(new FormulaData[] { _BBMID, _BBUTOP, _BBLBOT, _BBUTOP2, _BBLBOT2, _Val7, _Val6, _Val5, _Val4, _Val3, _Val2, _Val1, _AA1, _AA2, _AA3, _AA4, _AA5, _AA6, _DD, _DD1, _WD, _AA7, _AA8, _AA9, _AA10, _AA11, _AA12, _AA13, _AA14, _AA15, _AA16, _AA17, _AA18, _AA19, _AA20, _AA21, _AA22, _AA23, _AA24, _AA25, _AA26, _AA27, _AA28 }, "");
        }
        
        /// <summary>
        /// Returns a fixed display name that does not depend on any parameter.
        /// </summary>
        public override String LongName
        {
            get {return "Bands";}
        }
        
        /// <summary>
        /// Returns fixed help text: a formula that chooses a price from Type1, followed by a list
        /// of slash-separated number triples.
        /// </summary>
        public override String Description
        {
            get {return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";}
        }
    }
}
