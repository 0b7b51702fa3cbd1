/*
 * Builds one chart indicator in a single Run call that turns bar data into lines, filled regions
 * and coloured candle markers. A one-bar-lagged typical-price average carries two pairs of
 * deviation bands. Tenkan, Kijun and the two Senkou spans are ranked against the close to give a
 * score from -10 to +10, and the sign of that score decides whether seven trailing levels hang
 * below recent highs or sit above recent lows. Two short lagged averages get a fill that shows
 * their slope. DALDARA picks one of three candle colourings: buyer/seller percentages over a
 * chosen look-back, the close against the short averages, or the close against the Tenkan/Kijun
 * zone. The constructor registers nine parameters, and Run reads the nine public fields and
 * otherwise keeps every series in locals.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class with four parts: a constructor that declares slider parameters, Run that
    /// builds every series, and two properties that return fixed display text. Apart from the data
    /// provider, its public fields are the only values Run takes from outside.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Market_Energy_Buyers_Sellers_IC_Dev_Stop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Look-back for Tenkan's highest high and lowest low. Nothing in this class assigns the
        /// field, so it must be set before Run. If it equals KIJUNPERIOD, Tenkan and Kijun come out
        /// identical on every bar, every strict ordering test fails and the score stays 0.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as the Kijun look-back, doubled as the SenkouB window, and as the lag
        /// of both Senkou spans and the shift of Chikou. With 26, SenkouB averages the 52-bar
        /// extreme range, and both spans show what was computed 26 bars earlier.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with exact zero. A value of 0 makes Chikou NaN on every bar, and any other
        /// value gives the close shifted by KIJUNPERIOD bars.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Window for both the typical-price average that forms MID and the population deviation of
        /// the close that sets the band width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner bands HL and LL. With a deviation of 2 and a value of
        /// 1, they sit 2 either side of MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer bands HL2 and LL2. Both pairs share the same centre
        /// and deviation, so a value below PZ1 puts this pair inside HL/LL.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Every AA series tests this with ==. Run therefore computes the inputs of all three modes
        /// on every call, and only the markers depend on the value.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Only exactly 1 gives the close-based buyer/seller distances. Any other value, including
        /// 2, selects the form that compares this bar's low or high with the previous bar's
        /// extreme.
        /// </summary>
        public double TYPE;
        /// <summary>
        /// Averaging window shared by all twenty SMA calls that scale the buyer and seller
        /// distances.
        /// </summary>
        public double LENGTH;

        /// <summary>
        /// Registers nine parameters. Each call passes a name, three numeric strings, an empty
        /// string and the sliding type. The registered names differ in case from the fields Run
        /// reads, for example TenkanPeriod and TENKANPERIOD.
        /// </summary>
        public DALDARA_HK_Market_Energy_Buyers_Sellers_IC_Dev_Stop_BB60_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Sliding);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Sliding);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Sliding);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.Sliding);
            AddParam("Pz1", "1", ".8", "2", "", FormulaParamType.Sliding);
            AddParam("Pz2", "2", "1.8", "3", "", FormulaParamType.Sliding);
            // DALDARA 1 to 10 selects the buyer/seller look-back, 11 selects pivot mode and 12 selects
            // Ichimoku mode. Any other value draws no candle markers.
            AddParam("DALDARA", "2", "0", "12", "", FormulaParamType.Sliding);
            AddParam("Type", "1", "1", "2", "", FormulaParamType.Sliding);
            AddParam("Length", "150", "100", "200", "", FormulaParamType.Sliding);
        }

        /// <summary>
        /// Assigns DP to DataProvider first, then builds each series as an expression over earlier
        /// locals, in dependency order. The score needs the Ichimoku lines, the levels need the
        /// score, and the markers need the percentages and averages. It returns only the series
        /// listed in the final package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars and lagged one bar, so the centre on
            // each bar uses only earlier bars. With BBN 60, the centre on bar t covers bars t-60
            // to t-1.
            FormulaData mid = REF(MA((H+L+C)/3,BBN),1); 
		    mid.Name = "MID";
		    mid.SetAttrs("Width3,ColorBlue");
		    // The deviation is not lagged: it is the population deviation of the close over the
		    // BBN bars ending at the current bar, added to the one-bar-old centre. Example: MID
		    // 100, deviation 2 and PZ1 1 give HL 102 and LL 98; with PZ2 2 they give HL2 104 and
		    // LL2 96.
		    FormulaData hl = mid + PZ1 * STDP(CLOSE, BBN);
		    hl.Name = "HL";
		    hl.SetAttrs("Width2,ColorBlack");
		    FormulaData ll = mid - PZ1 * STDP(CLOSE, BBN);
		    ll.Name = "LL";
		    ll.SetAttrs("Width2,ColorBlack");
		    FormulaData hl2 = mid + PZ2 * STDP(CLOSE, BBN);
		    hl2.Name = "HL2";
		    hl2.SetAttrs("Width2,ColorBlack");
		    FormulaData ll2 = mid - PZ2 * STDP(CLOSE, BBN);
		    ll2.Name = "LL2";
		    ll2.SetAttrs("Width2,ColorBlack");
		    SETTEXTVISIBLE(mid,false);
		    SETTEXTVISIBLE(hl,false);
		    SETTEXTVISIBLE(ll,false);
		    SETTEXTVISIBLE(hl2,false);
		    SETTEXTVISIBLE(ll2,false);

            // Ichimoku Kinko Hyo are calculations at different periods
            // TENKAN SEN (TS) or CONVERSION LINE -- "(The highest high(HH) + lowest low (LL)) / 2": 9 days
            // KIJUN-SEN (KS) or BASE LINE - "(Replace 9 with 26 in the 'Tenkan-sen' formula": 26 days
            // CHIKOU SPAN (Lagging ) - "Closing Price plotted 26 trading days in the past
            // SENKOU SPAN A (SSA) or LEADING SPAN A - "(Tenkan Sen + Kijun Sen) / 2" plotted 26 days in the future
            // SENKOU SPAN B (SSB) or LEADING SPAN B - (52 days high + 52 days low) / 2 plotted 26 days in the future
            // TENKAN PERIOD = 9, KIJUN PERIOD = 26, Chikou_Plt: If 0 plot is not painted, else plot is painted

            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, current bar
            // included. Example: a 9-bar high of 120 and low of 100 give 110. Kijun below applies
            // the same formula over KIJUNPERIOD bars.
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            FormulaData chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // REF by KIJUNPERIOD makes each bar hold the Tenkan/Kijun midpoint computed that many
            // bars earlier. The ordering score ranks this lagged value as SMA4, not the current
            // midpoint.
            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // Midpoint of the highest high and lowest low over 2*KIJUNPERIOD bars, lagged by
            // KIJUNPERIOD. With 26, that is the 52-bar range midpoint from 26 bars before. It is
            // ranked as SMA5.
            FormulaData senkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");

            // The lower and upper of Tenkan and Kijun bound the zone that DALDARA mode 12 tests the
            // close against.
            FormulaData mntk = MIN(tenkan, kijun); 
            mntk.Name = "MnTK";
            FormulaData mxtk = MAX(tenkan, kijun);
            mxtk.Name = "MxTK";
            FormulaData BLTK = (tenkan >= kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (tenkan < kijun);
            BRTK.Name = "BRTK";

            // The five ranked values are SMA1 the close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA and
            // SMA5 SenkouB. Each Con term below tests one complete strict ordering of these five
            // with four chained > comparisons joined by &, and yields its score or 0.
            FormulaData sma1 = C; sma1.Name = "SMA1";
		    FormulaData sma2 = tenkan.Clone(); sma2.Name = "SMA2";
		    FormulaData sma3 = kijun.Clone(); sma3.Name = "SMA3";
		    FormulaData sma4 = senkouA.Clone(); sma4.Name = "SMA4";
		    FormulaData sma5 = senkouB.Clone(); sma5.Name = "SMA5";

		    // Highest score: the close above Tenkan, above Kijun, above SenkouA, above SenkouB.
		    // Example: 105 > 104 > 103 > 102 > 101 gives 10. If Kijun instead equals Tenkan at
		    // 104, the strict > fails, so P10 is 0 and no other term can match either.
		    FormulaData p10 = IF((sma1>sma2)&(sma2>sma3)&(sma3>sma4)&(sma4>sma5), 10, 0);p10.Name = "P10"; 
		
		    // Group sums such as P9 add the Con terms that share a score. P9 is 9 when one of its
		    // four orderings holds and 0 otherwise.
		    FormulaData Con9a = IF((sma1 > sma2)&(sma2 > sma3)&(sma3 > sma5)&(sma5 > sma4),9,0); Con9a.Name = "Con9A";
            FormulaData Con9b = IF((sma1 > sma3)&(sma3 > sma2)&(sma2 > sma4)&(sma4 > sma5),9,0); Con9b.Name = "Con9B";
            FormulaData Con9c = IF((sma2 > sma1)&(sma1 > sma3)&(sma3 > sma4)&(sma4 > sma5),9,0); Con9c.Name = "Con9C";
            FormulaData Con9d = IF((sma1 > sma2)&(sma2 > sma4)&(sma4 > sma3)&(sma3 > sma5),9,0); Con9d.Name = "Con9D";
            FormulaData p9 = Con9a + Con9b + Con9c + Con9d; p9.Name = "P9";

            FormulaData con8a = IF((sma1 > sma3)&(sma3 > sma2)&(sma2 > sma5)&(sma5 > sma4),8,0); con8a.Name = "Con8A";
		    FormulaData con8b = IF((sma2 > sma1)&(sma1 > sma3)&(sma3 > sma5)&(sma5 > sma4),8,0) ; con8b.Name = "Con8B";
		    FormulaData con8c = IF((sma2 > sma1)&(sma1 > sma4)&(sma4 > sma3)&(sma3 > sma5),8,0); con8c.Name = "Con8C";
		    FormulaData p8 = con8a + con8b + con8c; p8.Name = "P8";

		    FormulaData con7a = IF((sma1 > sma2)&(sma2 > sma5)&(sma5 > sma3)&(sma3 > sma4),7,0); con7a.Name = "Con7A";
            FormulaData con7b = IF((sma2 > sma3)&(sma3 > sma1)&(sma1 > sma4)&(sma4 > sma5),7,0); con7b.Name = "Con7B";
            FormulaData con7c = IF((sma3 > sma1)&(sma1 > sma2)&(sma2 > sma4)&(sma4 > sma5),7,0); con7c.Name = "Con7C";
            FormulaData con7d = IF((sma1 > sma2)&(sma2 > sma4)&(sma4 > sma5)&(sma5 > sma3),7,0); con7d.Name = "Con7D";
            FormulaData con7e = IF((sma1 > sma3)&(sma3 > sma4)&(sma4 > sma2)&(sma2 > sma5),7,0); con7e.Name = "Con7E";
            FormulaData con7f = IF((sma1 > sma4)&(sma4 > sma2)&(sma2 > sma3)&(sma3 > sma5),7,0); con7f.Name = "Con7F";
            FormulaData p7 = con7a+con7b+con7c+con7d+con7e+con7f; p7.Name = "P7";

            FormulaData con6a = IF((sma2 > sma1)&(sma1 > sma5)&(sma5 > sma3)&(sma3 > sma4),6,0); con6a.Name = "Con6A";
            FormulaData con6b = IF((sma2 > sma3)&(sma3 > sma1)&(sma1 > sma5)&(sma5 > sma4),6,0); con6b.Name = "Con6B";
            FormulaData con6c = IF((sma3 > sma1)&(sma1 > sma2)&(sma2 > sma5)&(sma5 > sma4),6,0); con6c.Name = "Con6C";
            FormulaData con6d = IF((sma3 > sma2)&(sma2 > sma1)&(sma1 > sma4)&(sma4 > sma5),6,0); con6d.Name = "Con6D";
            FormulaData con6e = IF((sma1 > sma2)&(sma2 > sma5)&(sma5 > sma4)&(sma4 > sma3),6,0); con6e.Name = "Con6E";
            FormulaData con6f = IF((sma1 > sma4)&(sma4 > sma3)&(sma3 > sma2)&(sma2 > sma5),6,0); con6f.Name = "Con6F";
            FormulaData con6g = IF((sma2 > sma1)&(sma1 > sma4)&(sma4 > sma5)&(sma5 > sma3),6,0); con6g.Name = "Con6G";
            FormulaData p6 = con6a+con6b+con6c+con6d+con6e+con6f+con6g; p6.Name = "P6";

            FormulaData con5a = IF((sma1 > sma3)&(sma3 > sma5)&(sma5 > sma2)&(sma2 > sma4),5,0); con5a.Name = "Con5A";
            FormulaData con5b = IF((sma3 > sma2)&(sma2 > sma1)&(sma1 > sma5)&(sma5 > sma4),5,0); con5b.Name = "Con5B";
            FormulaData con5c = IF((sma2 > sma1)&(sma1 > sma5)&(sma5 > sma4)&(sma4 > sma3),5,0); con5c.Name = "Con5C";
            FormulaData con5d = IF((sma3 > sma1)&(sma1 > sma4)&(sma4 > sma2)&(sma2 > sma5),5,0); con5d.Name = "Con5D";
            FormulaData con5e = IF((sma1 > sma4)&(sma4 > sma2)&(sma2 > sma5)&(sma5 > sma3),5,0); con5e.Name = "Con5E";
            FormulaData con5f = IF((sma2 > sma4)&(sma4 > sma1)&(sma1 > sma3)&(sma3 > sma5),5,0); con5f.Name = "Con5F";
            FormulaData p5 = con5a+con5b+con5c+con5d+con5e+con5f; p5.Name = "P5";

            FormulaData con4a = IF((sma1 > sma5)&(sma5 > sma2)&(sma2 > sma3)&(sma3 > sma4),4,0); con4a.Name = "Con4A";
            FormulaData con4b = IF((sma1 > sma3)&(sma3 > sma4)&(sma4 > sma5)&(sma5 > sma2),4,0); con4b.Name = "Con4B";
            FormulaData con4c = IF((sma2 > sma3)&(sma3 > sma4)&(sma4 > sma1)&(sma1 > sma5),4,0); con4c.Name = "Con4C";
            FormulaData con4d = IF((sma4 > sma1)&(sma1 > sma2)&(sma2 > sma3)&(sma3 > sma5),4,0); con4d.Name = "Con4D";
            FormulaData p4 = con4a+con4b+con4c+con4d; p4.Name = "P4";

            FormulaData con3a = IF((sma1 > sma5)&(sma5 > sma3)&(sma3 > sma2)&(sma2 > sma4),3,0); con3a.Name = "Con3A";
            FormulaData con3b = IF((sma3 > sma1)&(sma1 > sma5)&(sma5 > sma2)&(sma2 > sma4),3,0); con3b.Name = "Con3B";
            FormulaData con3c = IF((sma1 > sma5)&(sma5 > sma2)&(sma2 > sma4)&(sma4 > sma3),3,0); con3c.Name = "Con3C";
            FormulaData con3d = IF((sma1 > sma3)&(sma3 > sma5)&(sma5 > sma4)&(sma4 > sma2),3,0); con3d.Name = "Con3D";
            FormulaData con3e = IF((sma3 > sma2)&(sma2 > sma4)&(sma4 > sma1)&(sma1 > sma5),3,0); con3e.Name = "Con3E";
            FormulaData con3f = IF((sma1 > sma4)&(sma4 > sma3)&(sma3 > sma5)&(sma5 > sma2),3,0); con3f.Name = "Con3F";
            FormulaData con3g = IF((sma2 > sma4)&(sma4 > sma1)&(sma1 > sma5)&(sma5 > sma3),3,0); con3g.Name = "Con3G";
            FormulaData con3h = IF((sma2 > sma4)&(sma4 > sma3)&(sma3 > sma1)&(sma1 > sma5),3,0); con3h.Name = "Con3H";
            FormulaData con3i = IF((sma4 > sma1)&(sma1 > sma3)&(sma3 > sma2)&(sma2 > sma5),3,0); con3i.Name = "Con3I";
            FormulaData con3j = IF((sma4 > sma2)&(sma2 > sma1)&(sma1 > sma3)&(sma3 > sma5),3,0); con3j.Name = "Con3J";
            FormulaData p3 = con3a+con3b+con3c+con3d+con3e+con3f+con3g+con3h+con3i+con3j; p3.Name = "P3";

            FormulaData con2a = IF((sma2 > sma5)&(sma5 > sma1)&(sma1 > sma3)&(sma3 > sma4),2,0); con2a.Name = "Con2A";
            FormulaData con2b = IF((sma2 > sma3)&(sma3 > sma5)&(sma5 > sma1)&(sma1 > sma4),2,0); con2b.Name = "Con2B";
            FormulaData con2c = IF((sma3 > sma1)&(sma1 > sma4)&(sma4 > sma5)&(sma5 > sma2),2,0); con2c.Name = "Con2C";
            FormulaData con2d = IF((sma1 > sma4)&(sma4 > sma5)&(sma5 > sma2)&(sma2 > sma3),2,0); con2d.Name = "Con2D";
            FormulaData con2e = IF((sma3 > sma4)&(sma4 > sma1)&(sma1 > sma2)&(sma2 > sma5),2,0); con2e.Name = "Con2E";
            FormulaData con2f = IF((sma4 > sma1)&(sma1 > sma2)&(sma2 > sma5)&(sma5 > sma3),2,0); con2f.Name = "Con2F";
            FormulaData p2 = con2a+con2b+con2c+con2d+con2e+con2f; p2.Name = "P2";

            FormulaData con1a = IF((sma3 > sma2)&(sma2 > sma5)&(sma5 > sma1)&(sma1 > sma4),1,0); con1a.Name = "Con1A";
            FormulaData con1b = IF((sma1 > sma5)&(sma5 > sma3)&(sma3 > sma4)&(sma4 > sma2),1,0); con1b.Name = "Con1B";
            FormulaData con1c = IF((sma2 > sma5)&(sma5 > sma1)&(sma1 > sma4)&(sma4 > sma3),1,0); con1c.Name = "Con1C";
            FormulaData con1d = IF((sma3 > sma1)&(sma1 > sma5)&(sma5 > sma4)&(sma4 > sma2),1,0); con1d.Name = "Con1D";
            FormulaData con1e = IF((sma1 > sma5)&(sma5 > sma4)&(sma4 > sma2)&(sma2 > sma3),1,0); con1e.Name = "Con1E";
            FormulaData con1f = IF((sma1 > sma4)&(sma4 > sma5)&(sma5 > sma3)&(sma3 > sma2),1,0); con1f.Name = "Con1F";
            FormulaData con1g = IF((sma3 > sma4)&(sma4 > sma2)&(sma2 > sma1)&(sma1 > sma5),1,0); con1g.Name = "Con1G";
            FormulaData con1h = IF((sma4 > sma2)&(sma2 > sma1)&(sma1 > sma5)&(sma5 > sma3),1,0); con1h.Name = "Con1H";
            FormulaData con1i = IF((sma4 > sma2)&(sma2 > sma3)&(sma3 > sma1)&(sma1 > sma5),1,0); con1i.Name = "Con1I";
            FormulaData con1j = IF((sma4 > sma3)&(sma3 > sma1)&(sma1 > sma2)&(sma2 > sma5),1,0); con1j.Name = "Con1J";
            FormulaData p1 = con1a+con1b+con1c+con1d+con1e+con1f+con1g+con1h+con1i+con1j; p1.Name = "P1";

            FormulaData conm1a = IF((sma5 > sma1)&(sma1 > sma3)&(sma3 > sma2)&(sma2 > sma4),(-1),0); conm1a.Name = "ConM1A";
            FormulaData conm1b = IF((sma5 > sma2)&(sma2 > sma1)&(sma1 > sma3)&(sma3 > sma4),(-1),0); conm1b.Name = "ConM1B";
            FormulaData conm1c = IF((sma3 > sma5)&(sma5 > sma1)&(sma1 > sma2)&(sma2 > sma4),(-1),0); conm1c.Name = "ConM1C";
            FormulaData conm1d = IF((sma5 > sma1)&(sma1 > sma2)&(sma2 > sma4)&(sma4 > sma3),(-1),0); conm1d.Name = "ConM1D";
            FormulaData conm1e = IF((sma2 > sma3)&(sma3 > sma5)&(sma5 > sma4)&(sma4 > sma1),(-1),0); conm1e.Name = "ConM1E";
            FormulaData conm1f = IF((sma3 > sma2)&(sma2 > sma4)&(sma4 > sma5)&(sma5 > sma1),(-1),0); conm1f.Name = "ConM1F";
            FormulaData conm1g = IF((sma2 > sma4)&(sma4 > sma5)&(sma5 > sma1)&(sma1 > sma3),(-1),0); conm1g.Name = "ConM1G";
            FormulaData conm1h = IF((sma2 > sma4)&(sma4 > sma3)&(sma3 > sma5)&(sma5 > sma1),(-1),0); conm1h.Name = "ConM1H";
            FormulaData conm1i = IF((sma3 > sma4)&(sma4 > sma1)&(sma1 > sma5)&(sma5 > sma2),(-1),0); conm1i.Name = "ConM1I";
            FormulaData conm1j = IF((sma4 > sma1)&(sma1 > sma5)&(sma5 > sma2)&(sma2 > sma3),(-1),0); conm1j.Name = "ConM1J";
            FormulaData m1 = conm1a+conm1b+conm1c+conm1d+conm1e+conm1f+conm1g+conm1h+conm1i+conm1j; m1.Name = "M1";

            FormulaData conm2a = IF((sma5 > sma2)&(sma2 > sma1)&(sma1 > sma4)&(sma4 > sma3),(-2),0); conm2a.Name = "ConM2A";
            FormulaData conm2b = IF((sma3 > sma5)&(sma5 > sma2)&(sma2 > sma1)&(sma1 > sma4),(-2),0); conm2b.Name = "ConM2B";
            FormulaData conm2c = IF((sma3 > sma2)&(sma2 > sma5)&(sma5 > sma4)&(sma4 > sma1),(-2),0); conm2c.Name = "ConM2C";
            FormulaData conm2d = IF((sma2 > sma5)&(sma5 > sma4)&(sma4 > sma1)&(sma1 > sma3),(-2),0); conm2d.Name = "ConM2D";
            FormulaData conm2e = IF((sma4 > sma1)&(sma1 > sma5)&(sma5 > sma3)&(sma3 > sma2),(-2),0); conm2e.Name = "ConM2E";
            FormulaData conm2f = IF((sma4 > sma3)&(sma3 > sma1)&(sma1 > sma5)&(sma5 > sma2),(-2),0); conm2f.Name = "ConM2F";
            FormulaData m2 = conm2a+conm2b+conm2c+conm2d+conm2e+conm2f; m2.Name = "M2";

            FormulaData conm3a = IF((sma5 > sma2)&(sma2 > sma3)&(sma3 > sma1)&(sma1 > sma4),(-3),0); conm3a.Name = "ConM3A";
            FormulaData conm3b = IF((sma5 > sma3)&(sma3 > sma1)&(sma1 > sma2)&(sma2 > sma4),(-3),0); conm3b.Name = "ConM3B";
            FormulaData conm3c = IF((sma5 > sma1)&(sma1 > sma3)&(sma3 > sma4)&(sma4 > sma2),(-3),0); conm3c.Name = "ConM3C";
            FormulaData conm3d = IF((sma2 > sma5)&(sma5 > sma3)&(sma3 > sma4)&(sma4 > sma1),(-3),0); conm3d.Name = "ConM3D";
            FormulaData conm3e = IF((sma3 > sma5)&(sma5 > sma1)&(sma1 > sma4)&(sma4 > sma2),(-3),0); conm3e.Name = "ConM3E";
            FormulaData conm3f = IF((sma5 > sma1)&(sma1 > sma4)&(sma4 > sma2)&(sma2 > sma3),(-3),0); conm3f.Name = "ConM3F";
            FormulaData conm3g = IF((sma2 > sma4)&(sma4 > sma5)&(sma5 > sma3)&(sma3 > sma1),(-3),0); conm3g.Name = "ConM3G";
            FormulaData conm3h = IF((sma3 > sma4)&(sma4 > sma2)&(sma2 > sma5)&(sma5 > sma1),(-3),0); conm3h.Name = "ConM3H";
            FormulaData conm3i = IF((sma4 > sma2)&(sma2 > sma5)&(sma5 > sma1)&(sma1 > sma3),(-3),0); conm3i.Name = "ConM3I";
            FormulaData conm3j = IF((sma4 > sma2)&(sma2 > sma3)&(sma3 > sma5)&(sma5 > sma1),(-3),0); conm3j.Name = "ConM3J";
            FormulaData m3 = conm3a+conm3b+conm3c+conm3d+conm3e+conm3f+conm3g+conm3h+conm3i+conm3j; m3.Name = "M3";

            FormulaData conm4a = IF((sma5 > sma3)&(sma3 > sma2)&(sma2 > sma1)&(sma1 > sma4),(-4),0); conm4a.Name = "ConM4A";
            FormulaData conm4b = IF((sma5 > sma1)&(sma1 > sma4)&(sma4 > sma3)&(sma3 > sma2),(-4),0); conm4b.Name = "ConM4B";
            FormulaData conm4c = IF((sma2 > sma5)&(sma5 > sma4)&(sma4 > sma3)&(sma3 > sma1),(-4),0); conm4c.Name = "ConM4C";
            FormulaData conm4d = IF((sma4 > sma3)&(sma3 > sma2)&(sma2 > sma5)&(sma5 > sma1),(-4),0); conm4d.Name = "ConM4D";
            FormulaData m4 = conm4a+conm4b+conm4c+conm4d; m4.Name = "M4";

            FormulaData conm5a = IF((sma5 > sma3)&(sma3 > sma1)&(sma1 > sma4)&(sma4 > sma2),(-5),0); conm5a.Name = "ConM5A";
            FormulaData conm5b = IF((sma3 > sma5)&(sma5 > sma2)&(sma2 > sma4)&(sma4 > sma1),(-5),0); conm5b.Name = "ConM5B";
            FormulaData conm5c = IF((sma5 > sma2)&(sma2 > sma4)&(sma4 > sma1)&(sma1 > sma3),(-5),0); conm5c.Name = "ConM5C";
            FormulaData conm5d = IF((sma3 > sma4)&(sma4 > sma5)&(sma5 > sma1)&(sma1 > sma2),(-5),0); conm5d.Name = "ConM5D";
            FormulaData conm5e = IF((sma4 > sma5)&(sma5 > sma1)&(sma1 > sma2)&(sma2 > sma3),(-5),0); conm5e.Name = "ConM5E";
            FormulaData conm5f = IF((sma4 > sma2)&(sma2 > sma5)&(sma5 > sma3)&(sma3 > sma1),(-5),0); conm5f.Name = "ConM5F";
            FormulaData m5 = conm5a+conm5b+conm5c+conm5d+conm5e+conm5f; m5.Name = "M5";

            FormulaData conm6a = IF((sma5 > sma2)&(sma2 > sma3)&(sma3 > sma4)&(sma4 > sma1),(-6),0); conm6a.Name = "ConM6A";
            FormulaData conm6b = IF((sma3 > sma5)&(sma5 > sma4)&(sma4 > sma1)&(sma1 > sma2),(-6),0); conm6b.Name = "ConM6B";
            FormulaData conm6c = IF((sma3 > sma4)&(sma4 > sma5)&(sma5 > sma2)&(sma2 > sma1),(-6),0); conm6c.Name = "ConM6C";
            FormulaData conm6d = IF((sma5 > sma4)&(sma4 > sma1)&(sma1 > sma2)&(sma2 > sma3),(-6),0); conm6d.Name = "ConM6D";
            FormulaData conm6e = IF((sma4 > sma5)&(sma5 > sma1)&(sma1 > sma3)&(sma3 > sma2),(-6),0); conm6e.Name = "ConM6E";
            FormulaData conm6f = IF((sma4 > sma3)&(sma3 > sma5)&(sma5 > sma1)&(sma1 > sma2),(-6),0); conm6f.Name = "ConM6F";
            FormulaData conm6g = IF((sma4 > sma5)&(sma5 > sma2)&(sma2 > sma1)&(sma1 > sma3),(-6),0); conm6g.Name = "ConM6G";
            FormulaData m6 = conm6a+conm6b+conm6c+conm6d+conm6e+conm6f+conm6g; m6.Name = "M6";

            FormulaData conm7a = IF((sma5 > sma3)&(sma3 > sma2)&(sma2 > sma4)&(sma4 > sma1),(-7),0); conm7a.Name = "ConM7A";
            FormulaData conm7b = IF((sma5 > sma2)&(sma2 > sma4)&(sma4 > sma3)&(sma3 > sma1),(-7),0); conm7b.Name = "ConM7B";
            FormulaData conm7c = IF((sma3 > sma5)&(sma5 > sma4)&(sma4 > sma2)&(sma2 > sma1),(-7),0); conm7c.Name = "ConM7C";
            FormulaData conm7d = IF((sma5 > sma4)&(sma4 > sma1)&(sma1 > sma3)&(sma3 > sma2),(-7),0); conm7d.Name = "ConM7D";
            FormulaData conm7e = IF((sma5 > sma4)&(sma4 > sma2)&(sma2 > sma1)&(sma1 > sma3),(-7),0); conm7e.Name = "ConM7E";
            FormulaData conm7f = IF((sma4 > sma3)&(sma3 > sma5)&(sma5 > sma2)&(sma2 > sma1),(-7),0); conm7f.Name = "ConM7F";
            FormulaData m7 = conm7a + conm7b + conm7c + conm7d + conm7e + conm7f; m7.Name = "M7";

            FormulaData conm8a = IF((sma5 > sma3)&(sma3 > sma4)&(sma4 > sma1)&(sma1 > sma2),(-8),0); conm8a.Name = "ConM8A";
            FormulaData conm8b = IF((sma4 > sma5)&(sma5 > sma2)&(sma2 > sma3)&(sma3 > sma1),(-8),0); conm8b.Name = "ConM8B";
            FormulaData conm8c = IF((sma4 > sma5)&(sma5 > sma3)&(sma3 > sma1)&(sma1 > sma2),(-8),0); conm8c.Name = "ConM8C";
            FormulaData m8 = conm8a + conm8b + conm8c; m8.Name = "M8";

            FormulaData conm9a = IF((sma5 > sma3)&(sma3 > sma4)&(sma4 > sma2)&(sma2 > sma1),(-9),0); conm9a.Name = "ConM9A";
            FormulaData conm9b = IF((sma5 > sma4)&(sma4 > sma2)&(sma2 > sma3)&(sma3 > sma1),(-9),0); conm9b.Name = "ConM9B";
            FormulaData conm9c = IF((sma5 > sma4)&(sma4 > sma3)&(sma3 > sma1)&(sma1 > sma2),(-9),0); conm9c.Name = "ConM9C";
            FormulaData conm9d = IF((sma4 > sma5)&(sma5 > sma3)&(sma3 > sma2)&(sma2 > sma1),(-9),0); conm9d.Name = "ConM9D";
            FormulaData m9 = conm9a + conm9b + conm9c + conm9d; m9.Name = "M9";

            // Mirror of P10: the full ascending order, with the close lowest and SenkouB highest,
            // scores -10. Example: close 101, Tenkan 102, Kijun 103, SenkouA 104, SenkouB 105.
            FormulaData m10 = IF((sma5 > sma4)&(sma4 > sma3)&(sma3 > sma2)&(sma2 > sma1),(-10), 0); m10.Name = "M10";

		    // Since at most one ordering matches, totals is the score of that ordering or 0. There
		    // are 57 positive and 57 negative orderings, 114 of the 120 possible. The 6 orderings
		    // left out also score 0, the same as a tie.
		    FormulaData totals = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            // The range is -10 to 10. A zero, whether from a tie between any two of the five
            // values or from an ordering with no Con term, is later treated as non-negative. It
            // therefore selects the highs-based levels, just as a positive score does.
            totals.Name = "Total";
            totals.SetAttrs("Width2,ColorBlack");
            FormulaData rt = REF(totals, 1);
            rt.Name = "RT";
            rt.SetAttrs("width2,ColorBlue");

            // Mean over 20 bars of the two-bar range, which is the highest high of this bar and
            // the previous one minus their lowest low. Example: highs 12 and 10 with lows 9 and 8
            // give a range of 4 on that bar.
            FormulaData avtr = MA(HHV(H, 2) - LLV(L, 2), 20); avtr.Name = "AVTR";
            // Deviation of the same two-bar range over 20 bars. It is never negative, which keeps
            // each level family ordered by its multiplier of sd.
            FormulaData sd = STD(HHV(H, 2) - LLV(L, 2), 20); sd.Name = "SD";
            // Seven pairs of levels, suffixes 7 down to 1, use multipliers -3, -2, -1, 0, +1, +2,
            // +3 on sd. Each BLV is the highest over 20 bars of the high minus avtr plus that
            // multiple, so BLV1 >= BLV2 >= ... >= BLV7. Each BrV is the lowest of the low plus
            // avtr minus it, so BrV7 >= ... >= BrV1. Example on one bar: H 110, avtr 4 and sd 1
            // give inputs of 103 for BLV7, 106 for BLV4 and 109 for BLV1.
            FormulaData BLV7 = HHV(H - avtr - 3 * sd, 20); BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(L + avtr + 3 * sd, 20); BrV7.Name = "BrV7";

            FormulaData BLV6 = HHV(H - avtr - 2 * sd, 20); BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + avtr + 2 * sd, 20); BrV6.Name = "BrV6";

            FormulaData BLV5 = HHV(H - avtr - sd, 20); BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + avtr + sd, 20); BrV5.Name = "BrV5";

            FormulaData BLV4 = HHV(H - avtr, 20); BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + avtr, 20); BrV4.Name = "BrV4";

            FormulaData BLV3 = HHV(H - avtr + sd, 20); BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + avtr - sd, 20); BrV3.Name = "BrV3";

            FormulaData BLV2 = HHV(H - avtr + 2 * sd, 20); BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + avtr - 2 * sd, 20); BrV2.Name = "BrV2";

            FormulaData BLV1 = HHV(H - avtr + 3 * sd, 20); BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + avtr - 3 * sd, 20); BrV1.Name = "BrV1";

            // A non-negative score picks the BLV level and a negative score the BrV level, so all
            // seven switch together on the same bar. The stacking flips with them: on the BLV side
            // Val1 is the top and Val7 the bottom, and on the BrV side Val7 is the top and Val1
            // the bottom.
            FormulaData val7 = IF(totals >= 0, BLV7, BrV7); val7.Name = "Val7"; val7.SetAttrs("ColorBlack");
            FormulaData val6 = IF(totals >= 0, BLV6, BrV6); val6.Name = "Val6"; val6.SetAttrs("ColorBlue");
            FormulaData val5 = IF(totals >= 0, BLV5, BrV5); val5.Name = "Val5"; val5.SetAttrs("ColorCyan");
            FormulaData val4 = IF(totals >= 0, BLV4, BrV4); val4.Name = "Val4"; val4.SetAttrs("ColorRed");
            FormulaData val3 = IF(totals >= 0, BLV3, BrV3); val3.Name = "Val3"; val3.SetAttrs("ColorGreen");
            FormulaData val2 = IF(totals >= 0, BLV2, BrV2); val2.Name = "Val2"; val2.SetAttrs("ColorLime");
            FormulaData val1 = IF(totals >= 0, BLV1, BrV1); val1.Name = "Val1"; val1.SetAttrs("ColorGold");

            // The first argument 1 is a constant condition, so each region is filled on every bar.
            // The six regions cover the gaps between adjacent levels, so together they span the
            // whole distance from Val1 to Val7.
            FormulaData ff = FILLRGN(1, val1, val2); ff.SetAttrs("Brush#45FFD700");
            FormulaData fg = FILLRGN(1, val2, val3); fg.SetAttrs("Brush#55ADFF2F");
            FormulaData fh = FILLRGN(1, val3, val4); fh.SetAttrs("Brush#35008000");
            FormulaData fi = FILLRGN(1, val4, val5); fi.SetAttrs("Brush#30FF0000");
            FormulaData fj = FILLRGN(1, val5, val6); fj.SetAttrs("Brush#2000FFFF");
            FormulaData fk = FILLRGN(1, val6, val7); fk.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(val7, false);
            SETTEXTVISIBLE(val6, false); 
            SETTEXTVISIBLE(val5, false); 
            SETTEXTVISIBLE(val4, false);
            SETTEXTVISIBLE(val3, false); 
            SETTEXTVISIBLE(val2, false); 
            SETTEXTVISIBLE(val1, false);

            // DD is the 3-bar typical-price average lagged one bar, and DD1 is DD one bar earlier,
            // so together they describe its one-bar slope. WD is the same average over 15 bars.
            FormulaData DD = REF(MA((H+L+C)/3,3),1); 
		    DD.Name = "DD";
		    DD.SetAttrs("Width2,ColorDarkGreen");
		    FormulaData DD1 = REF(DD,1); 
		    DD1.Name = "DD1";
		    DD1.SetAttrs("Width2,ColorDarkGreen");
		    FormulaData WD = REF(MA((H+L+C)/3,15),1); 
		    WD.Name = "WD";
		    WD.SetAttrs("Width3,ColorRed");
		    // Upper and lower of the last two DD values. Example: DD 101 and DD1 99 give PLmx 101
		    // and PLmn 99. When DD equals DD1, both are the same number.
		    FormulaData plmx = MAX(DD, DD1); 
		    plmx.Name = "PLmx";
		    FormulaData plmn = MIN(DD, DD1);
		    plmn.Name = "PLmn";
		    SETTEXTVISIBLE(DD,false);
		    SETTEXTVISIBLE(DD1,false);
		    SETTEXTVISIBLE(WD,false);

		    // Filled only where DD is above DD1, and FormD5 only where it is below. On a bar where
		    // DD equals DD1, neither region is drawn.
		    FormulaData FormD4 = FILLRGN(DD > DD1, DD, DD1); FormD4.SetAttrs("Brush#5000FF00");
		    FormulaData FormD5 = FILLRGN(DD < DD1, DD, DD1); FormD5.SetAttrs("Brush#80008000");

		    // An unchanged close counts as up, because this test uses >= and CloseDn uses <. The
		    // two are complementary, so each up/down marker pair below can set at most one of its
		    // members on a bar.
		    FormulaData closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
		    FormulaData closedn = CLOSE < REF(CLOSE, 1); closedn.Name = "CloseDn";
		    // With TYPE 1, the distance is the close above the lowest low of the last n bars
		    // including this one. That low is at most this bar's low, which is at most the close,
		    // so the distance cannot go below 0. Otherwise it is this bar's low minus the lowest
		    // low of the n bars before it, which turns negative when the low breaks that earlier
		    // low. Suffixes 1 to 10 use n = 5 to 50 in steps of 5.
		    FormulaData Vbuy1 = IF(TYPE==1, CLOSE-LLV(LOW,5), LOW-REF(LLV(LOW,5),1)); Vbuy1.Name = "VBuy1";	
		    FormulaData Vbuy2 = IF(TYPE==1, CLOSE-LLV(LOW,10), LOW-REF(LLV(LOW,10),1)); Vbuy2.Name = "VBuy2";
		    FormulaData Vbuy3 = IF(TYPE==1, CLOSE-LLV(LOW,15), LOW-REF(LLV(LOW,15),1)); Vbuy3.Name = "VBuy3";
            FormulaData Vbuy4 = IF(TYPE == 1, CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1)); Vbuy4.Name = "VBuy4";
            FormulaData Vbuy5 = IF(TYPE == 1, CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1)); Vbuy5.Name = "VBuy5";
            FormulaData Vbuy6 = IF(TYPE == 1, CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1)); Vbuy6.Name = "VBuy6";
            FormulaData Vbuy7 = IF(TYPE == 1, CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1)); Vbuy7.Name = "VBuy7";
            FormulaData Vbuy8 = IF(TYPE == 1, CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1)); Vbuy8.Name = "VBuy8";
            FormulaData Vbuy9 = IF(TYPE == 1, CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1)); Vbuy9.Name = "VBuy9";
            FormulaData Vbuy10 = IF(TYPE == 1, CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1)); Vbuy10.Name = "VBuy10";
		    // SMA of each distance over LENGTH bars. This average sets the scale of the matching
		    // percentage.
		    FormulaData AvgBP1 = SMA(Vbuy1, LENGTH); AvgBP1.Name = "AvgBP1";
		    FormulaData AvgBP2 = SMA(Vbuy2, LENGTH); AvgBP2.Name = "AvgBP2";
		    FormulaData AvgBP3 = SMA(Vbuy3, LENGTH); AvgBP3.Name = "AvgBP3";
            FormulaData AvgBP4 = SMA(Vbuy4, LENGTH); AvgBP4.Name = "AvgBP4";
            FormulaData AvgBP5 = SMA(Vbuy5, LENGTH); AvgBP5.Name = "AvgBP5";
            FormulaData AvgBP6 = SMA(Vbuy6, LENGTH); AvgBP6.Name = "AvgBP6";
            FormulaData AvgBP7 = SMA(Vbuy7, LENGTH); AvgBP7.Name = "AvgBP7";
            FormulaData AvgBP8 = SMA(Vbuy8, LENGTH); AvgBP8.Name = "AvgBP8";
            FormulaData AvgBP9 = SMA(Vbuy9, LENGTH); AvgBP9.Name = "AvgBP9";
            FormulaData AvgBP10 = SMA(Vbuy10, LENGTH); AvgBP10.Name = "AvgBP10";
		    // Twice the average, with only an exact zero replaced by 1, so the division below
		    // never divides by zero. A small non-zero average is kept as it is and can make the
		    // percentage very large.
		    FormulaData VarZB1 = IF(2*AvgBP1 == 0, 1, 2*AvgBP1); VarZB1.Name = "VarZB1";
		    FormulaData VarZB2 = IF(2*AvgBP2 == 0, 1, 2*AvgBP2); VarZB2.Name = "VarZB2";
		    FormulaData VarZB3 = IF(2*AvgBP3 == 0, 1, 2*AvgBP3); VarZB3.Name = "VarZB3";
		    FormulaData VarZB4 = IF(2*AvgBP4 == 0, 1, 2*AvgBP4); VarZB4.Name = "VarZB4";
		    FormulaData VarZB5 = IF(2*AvgBP5 == 0, 1, 2*AvgBP5); VarZB5.Name = "VarZB5";
		    FormulaData VarZB6 = IF(2*AvgBP6 == 0, 1, 2*AvgBP6); VarZB6.Name = "VarZB6";
		    FormulaData VarZB7 = IF(2*AvgBP7 == 0, 1, 2*AvgBP7); VarZB7.Name = "VarZB7";
		    FormulaData VarZB8 = IF(2*AvgBP8 == 0, 1, 2*AvgBP8); VarZB8.Name = "VarZB8";
		    FormulaData VarZB9 = IF(2*AvgBP9 == 0, 1, 2*AvgBP9); VarZB9.Name = "VarZB9";
		    FormulaData VarZB10 = IF(2*AvgBP10 == 0, 1, 2*AvgBP10); VarZB10.Name = "VarZB10";
		    // The distance as a percentage of twice its own average. Example: VBuy1 3 with AvgBP1
		    // 2 gives 3 / 4 * 100 = 75. If the average were exactly 0, the divisor would become 1
		    // and the result 300.
		    FormulaData BuyPCT1 = Vbuy1 / VarZB1 * 100; BuyPCT1.Name = "BuyPCT1";
		    FormulaData BuyPCT2 = Vbuy2 / VarZB2 * 100; BuyPCT2.Name = "BuyPCT2";
		    FormulaData BuyPCT3 = Vbuy3 / VarZB3 * 100; BuyPCT3.Name = "BuyPCT3";
		    FormulaData BuyPCT4 = Vbuy4 / VarZB4 * 100; BuyPCT4.Name = "BuyPCT4";
            FormulaData BuyPCT5 = Vbuy5 / VarZB5 * 100; BuyPCT5.Name = "BuyPCT5";
            FormulaData BuyPCT6 = Vbuy6 / VarZB6 * 100; BuyPCT6.Name = "BuyPCT6";
            FormulaData BuyPCT7 = Vbuy7 / VarZB7 * 100; BuyPCT7.Name = "BuyPCT7";
            FormulaData BuyPCT8 = Vbuy8 / VarZB8 * 100; BuyPCT8.Name = "BuyPCT8";
            FormulaData BuyPCT9 = Vbuy9 / VarZB9 * 100; BuyPCT9.Name = "BuyPCT9";
            FormulaData BuyPCT10 = Vbuy10 / VarZB10 * 100; BuyPCT10.Name = "BuyPCT10";	

            // Mirror of the buyer distance. With TYPE 1, it is the highest high of the last n bars
            // minus the close, never below 0. Otherwise it is the previous n-bar highest high
            // minus this bar's high, which is negative on a new high.
            FormulaData Vsell1 = IF(TYPE == 1, HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH); Vsell1.Name = "VSell1";
            FormulaData Vsell2 = IF(TYPE == 1, HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH); Vsell2.Name = "VSell2";
            FormulaData Vsell3 = IF(TYPE == 1, HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH); Vsell3.Name = "VSell3";
            FormulaData Vsell4 = IF(TYPE == 1, HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH); Vsell4.Name = "VSell4";
            FormulaData Vsell5 = IF(TYPE == 1, HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH); Vsell5.Name = "VSell5";
            FormulaData Vsell6 = IF(TYPE == 1, HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH); Vsell6.Name = "VSell6";
            FormulaData Vsell7 = IF(TYPE == 1, HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH); Vsell7.Name = "VSell7";
            FormulaData Vsell8 = IF(TYPE == 1, HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH); Vsell8.Name = "VSell8";
            FormulaData Vsell9 = IF(TYPE == 1, HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH); Vsell9.Name = "VSell9";
            FormulaData Vsell10 = IF(TYPE == 1, HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH); Vsell10.Name = "VSell10";
		    FormulaData AvgSP1 = SMA(Vsell1, LENGTH); AvgSP1.Name = "AvgSP1";
		    FormulaData AvgSP2 = SMA(Vsell2, LENGTH); AvgSP2.Name = "AvgSP2";
		    FormulaData AvgSP3 = SMA(Vsell3, LENGTH); AvgSP3.Name = "AvgSP3";
		    FormulaData AvgSP4 = SMA(Vsell4, LENGTH); AvgSP4.Name = "AvgSP4";
		    FormulaData AvgSP5 = SMA(Vsell5, LENGTH); AvgSP5.Name = "AvgSP5";
		    FormulaData AvgSP6 = SMA(Vsell6, LENGTH); AvgSP6.Name = "AvgSP6";
		    FormulaData AvgSP7 = SMA(Vsell7, LENGTH); AvgSP7.Name = "AvgSP7";
		    FormulaData AvgSP8 = SMA(Vsell8, LENGTH); AvgSP8.Name = "AvgSP8";
		    FormulaData AvgSP9 = SMA(Vsell9, LENGTH); AvgSP9.Name = "AvgSP9";
		    FormulaData AvgSP10 = SMA(Vsell10, LENGTH); AvgSP10.Name = "AvgSP10";
		    FormulaData VarZS1 = IF(2*AvgSP1 == 0, 1, 2*AvgSP1); VarZS1.Name = "VarZS1";
		    FormulaData VarZS2 = IF(2*AvgSP2 == 0, 1, 2*AvgSP2); VarZS2.Name = "VarZS2";
		    FormulaData VarZS3 = IF(2*AvgSP3 == 0, 1, 2*AvgSP3); VarZS3.Name = "VarZS3";
		    FormulaData VarZS4 = IF(2*AvgSP4 == 0, 1, 2*AvgSP4); VarZS4.Name = "VarZS4";
		    FormulaData VarZS5 = IF(2*AvgSP5 == 0, 1, 2*AvgSP5); VarZS5.Name = "VarZS5";
            FormulaData VarZS6 = IF(2 * AvgSP6 == 0, 1, 2 * AvgSP6); VarZS6.Name = "VarZS6";
            FormulaData VarZS7 = IF(2 * AvgSP7 == 0, 1, 2 * AvgSP7); VarZS7.Name = "VarZS7";
            FormulaData VarZS8 = IF(2 * AvgSP8 == 0, 1, 2 * AvgSP8); VarZS8.Name = "VarZS8";
            FormulaData VarZS9 = IF(2 * AvgSP9 == 0, 1, 2 * AvgSP9); VarZS9.Name = "VarZS9";
            FormulaData VarZS10 = IF(2 * AvgSP10 == 0, 1, 2 * AvgSP10); VarZS10.Name = "VarZS10";

            // Scaled the same way as BuyPCT, so the two are compared as ratios to their own
            // averages. Example: VSell 2 with AvgSP 4 gives 2 / 8 * 100 = 25; against a BuyPCT of
            // 75, the buyer side is at least the seller side.
            FormulaData SellPCT1 = Vsell1 / VarZS1 * 100; SellPCT1.Name = "SellPCT1";
		    FormulaData SellPCT2 = Vsell2 / VarZS2 * 100; SellPCT2.Name = "SellPCT2";
		    FormulaData SellPCT3 = Vsell3 / VarZS3 * 100; SellPCT3.Name = "SellPCT3";
		    FormulaData SellPCT4 = Vsell4 / VarZS4 * 100; SellPCT4.Name = "SellPCT4";
		    FormulaData SellPCT5 = Vsell5 / VarZS5 * 100; SellPCT5.Name = "SellPCT5";
            FormulaData SellPCT6 = Vsell6 / VarZS6 * 100; SellPCT6.Name = "SellPCT6";
            FormulaData SellPCT7 = Vsell7 / VarZS7 * 100; SellPCT7.Name = "SellPCT7";
            FormulaData SellPCT8 = Vsell8 / VarZS8 * 100; SellPCT8.Name = "SellPCT8";
            FormulaData SellPCT9 = Vsell9 / VarZS9 * 100; SellPCT9.Name = "SellPCT9";
            FormulaData SellPCT10 = Vsell10 / VarZS10 * 100; SellPCT10.Name = "SellPCT10";
		
            // DALDARA values 1 to 10 pick the look-back of 5*DALDARA bars, so the default of 2 uses the
            // 10-bar pair. Only one branch can match a given DALDARA, and any value outside 1 to 10
            // (including 0 and fractions) leaves the series NaN.
            FormulaData aa1 = IF((DALDARA == 1) & (BuyPCT1 < SellPCT1) & closeup, STOCK, 
                IF((DALDARA == 2) & (BuyPCT2 < SellPCT2) & closeup, STOCK, 
                IF((DALDARA == 3) & (BuyPCT3 < SellPCT3) & closeup, STOCK, 
                IF((DALDARA == 4) & (BuyPCT4 < SellPCT4) & closeup, STOCK, 
                IF((DALDARA == 5) & (BuyPCT5 < SellPCT5) & closeup, STOCK, 
                IF((DALDARA == 6) & (BuyPCT6 < SellPCT6) & closeup, STOCK, 
                IF((DALDARA == 7) & (BuyPCT7 < SellPCT7) & closeup, STOCK, 
                IF((DALDARA == 8) & (BuyPCT8 < SellPCT8) & closeup, STOCK, 
                IF((DALDARA == 9) & (BuyPCT9 < SellPCT9) & closeup, STOCK, 
                IF((DALDARA == 10) & (BuyPCT10 < SellPCT10) & closeup, STOCK, double.NaN))))))))));
            // AA1 to AA4 split each bar by two tests: whether BuyPCT is below SellPCT (red) or not
            // (blue), and whether the close is up or down. Their conditions exclude each other, so
            // on any bar at most one of the four is set and the rest are NaN.
            aa1.Name = "AA1";
		    aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		
		    // Red filled candle: the seller percentage is above the buyer percentage and the close
		    // is lower than the previous bar's.
		    FormulaData aa2 = IF((DALDARA == 1) & (BuyPCT1 < SellPCT1) & closedn, STOCK, 
                IF((DALDARA == 2) & (BuyPCT2 < SellPCT2) & closedn, STOCK, 
                IF((DALDARA == 3) & (BuyPCT3 < SellPCT3) & closedn, STOCK, 
                IF((DALDARA == 4) & (BuyPCT4 < SellPCT4) & closedn, STOCK, 
                IF((DALDARA == 5) & (BuyPCT5 < SellPCT5) & closedn, STOCK, 
                IF((DALDARA == 6) & (BuyPCT6 < SellPCT6) & closedn, STOCK, 
                IF((DALDARA == 7) & (BuyPCT7 < SellPCT7) & closedn, STOCK, 
                IF((DALDARA == 8) & (BuyPCT8 < SellPCT8) & closedn, STOCK, 
                IF((DALDARA == 9) & (BuyPCT9 < SellPCT9) & closedn, STOCK, 
                IF((DALDARA == 10) & (BuyPCT10 < SellPCT10) & closedn, STOCK, double.NaN))))))))));
            aa2.Name = "AA2";
		    aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		    // Uses >=, so a bar where BuyPCT equals SellPCT is coloured blue, here or in AA4, and
		    // never red.
		    FormulaData aa3 = IF((DALDARA == 1) & (BuyPCT1 >= SellPCT1) & closeup, STOCK, 
                IF((DALDARA == 2) & (BuyPCT2 >= SellPCT2) & closeup, STOCK,
                IF((DALDARA == 3) & (BuyPCT3 >= SellPCT3) & closeup, STOCK, 
                IF((DALDARA == 4) & (BuyPCT4 >= SellPCT4) & closeup, STOCK, 
                IF((DALDARA == 5) & (BuyPCT5 >= SellPCT5) & closeup, STOCK, 
                IF((DALDARA == 6) & (BuyPCT6 >= SellPCT6) & closeup, STOCK, 
                IF((DALDARA == 7) & (BuyPCT7 >= SellPCT7) & closeup, STOCK, 
                IF((DALDARA == 8) & (BuyPCT8 >= SellPCT8) & closeup, STOCK, 
                IF((DALDARA == 9) & (BuyPCT9 >= SellPCT9) & closeup, STOCK, 
                IF((DALDARA == 10) & (BuyPCT10 >= SellPCT10) & closeup, STOCK, double.NaN))))))))));
            aa3.Name = "AA3";
		    aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		
		    // Blue filled candle: the buyer percentage is at least the seller percentage and the
		    // close is lower.
		    FormulaData aa4 = IF((DALDARA == 1) & (BuyPCT1 >= SellPCT1) & closedn, STOCK,
                IF((DALDARA == 2) & (BuyPCT2 >= SellPCT2) & closedn, STOCK,
                IF((DALDARA == 3) & (BuyPCT3 >= SellPCT3) & closedn, STOCK,
                IF((DALDARA == 4) & (BuyPCT4 >= SellPCT4) & closedn, STOCK,
                IF((DALDARA == 5) & (BuyPCT5 >= SellPCT5) & closedn, STOCK,
                IF((DALDARA == 6) & (BuyPCT6 >= SellPCT6) & closedn, STOCK,
                IF((DALDARA == 7) & (BuyPCT7 >= SellPCT7) & closedn, STOCK,
                IF((DALDARA == 8) & (BuyPCT8 >= SellPCT8) & closedn, STOCK,
                IF((DALDARA == 9) & (BuyPCT9 >= SellPCT9) & closedn, STOCK,
                IF((DALDARA == 10) & (BuyPCT10 >= SellPCT10) & closedn, STOCK, double.NaN))))))))));
            aa4.Name = "AA4";
		    aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		    // DALDARA 11 colours bars by the close against the two DD lines: below both is red, at or
		    // above the higher is blue, between (or on plmn) is gold. A close exactly on plmn, below
		    // plmx, is gold.
		    FormulaData aa5 = IF((DALDARA == 11) & (CLOSE < plmn) & closeup, STOCK, double.NaN); aa5.Name = "AA5";
		    // When DD equals DD1, PLmn equals PLmx, so a close is either below PLmn (red) or at
		    // least PLmx (blue), and AA9/AA10 cannot be set. Example: DD 101, DD1 99 and close 100
		    // give gold; close 101 gives blue.
		    aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		    FormulaData aa6 = IF((DALDARA == 11) & (CLOSE < plmn) & closedn, STOCK, double.NaN); aa6.Name = "AA6";
		    aa6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		
		    FormulaData aa7 = IF((DALDARA == 11) & (CLOSE >= plmx) & closeup, STOCK, double.NaN); aa7.Name = "AA7";
		    aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
		
		    FormulaData aa8 = IF((DALDARA == 11) & (CLOSE >= plmx) & closedn, STOCK, double.NaN); aa8.Name = "AA8";
		    aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		    // Gold needs both bounds: at least PLmn and strictly below PLmx. Together with AA5 to
		    // AA8, this gives each close a single colour when PLmn is below PLmx.
		    FormulaData aa9 = IF((DALDARA == 11) & (CLOSE >= plmn) & (CLOSE < plmx) & closeup, STOCK, double.NaN); aa9.Name = "AA9";
		    aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		
		    FormulaData aa10 = IF((DALDARA == 11) & (CLOSE >= plmn) & (CLOSE < plmx) & closedn, STOCK, double.NaN); aa10.Name = "AA10";
		    aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		    // DALDARA 12 applies the same red, blue and gold scheme against the Tenkan/Kijun zone. A
		    // close exactly on the lower line, while below the upper one, is likewise left
		    // unmarked.
		    FormulaData aa11 = IF((DALDARA == 12) & (CLOSE < mntk) & closeup, STOCK, double.NaN); aa11.Name = "AA11";
		    // Same layout as AA5 to AA10, with MnTK and MxTK in place of PLmn and PLmx. When
		    // Tenkan equals Kijun the zone is empty, and only red or blue candles appear.
		    aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		    FormulaData aa12 = IF((DALDARA == 12) & (CLOSE < mntk) & closedn, STOCK, double.NaN); aa12.Name = "AA12";
		    aa12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		
		    FormulaData aa13 = IF((DALDARA == 12) & (CLOSE >= mxtk) & closeup, STOCK, double.NaN); aa13.Name = "AA13";
		    aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");	
		
		    FormulaData aa14 = IF((DALDARA == 12) & (CLOSE >= mxtk) & closedn, STOCK, double.NaN); aa14.Name = "AA14";
		    aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		    // A close exactly on MnTK and below MxTK meets CLOSE >= MnTK and CLOSE < MxTK, so it
		    // is drawn gold, here or in AA16. Example: Tenkan 100, Kijun 104 and close 100 give
		    // gold; close 104 gives blue.
		    FormulaData aa15 = IF((DALDARA == 12) & (CLOSE >= mntk) & (CLOSE < mxtk) & closeup, STOCK, double.NaN); aa15.Name = "AA15";
		    aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		
		    FormulaData aa16 = IF((DALDARA == 12) & (CLOSE >= mntk) & (CLOSE < mxtk) & closedn, STOCK, double.NaN); aa16.Name = "AA16";
		    aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		    // Applies the same text-visibility setting to all sixteen marker series, as done for
		    // the bands, levels and DD/WD lines above.
		    SETTEXTVISIBLE(aa1,false);SETTEXTVISIBLE(aa2,false);SETTEXTVISIBLE(aa3,false);SETTEXTVISIBLE(aa4,false);SETTEXTVISIBLE(aa5,false);SETTEXTVISIBLE(aa6,false);SETTEXTVISIBLE(aa7,false);SETTEXTVISIBLE(aa8,false);SETTEXTVISIBLE(aa9,false);SETTEXTVISIBLE(aa10,false);SETTEXTVISIBLE(aa11,false);SETTEXTVISIBLE(aa12,false);SETTEXTVISIBLE(aa13,false);SETTEXTVISIBLE(aa14,false);SETTEXTVISIBLE(aa15,false);SETTEXTVISIBLE(aa16,false);

            // Only the series in this array reach the caller: the five band lines, the seven
            // levels and their six fills, the DD/DD1/WD lines and two slope fills, and the sixteen
            // markers. The Ichimoku lines, the score and the percentages reach it only through the
            // series built from them.
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, val7, val6, val5, val4, val3, val2, val1, ff, fg, fh, fi, fj, fk, DD, DD1, WD, FormD4, FormD5, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");

        }
        /// <summary>
        /// Fixed display name, the same for every parameter setting.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Fixed help text. It describes only the Ichimoku method, not the bands, levels or marker
        /// modes that Run also builds.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance" +
                " equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
