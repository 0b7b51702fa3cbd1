/*
 * Builds one chart indicator from price bars: a mean-and-deviation band around a lagged
 * typical-price mean, seven volatility stop levels, two filled pivot lines and sixteen groups of
 * coloured bars. The constructor registers the seven parameter fields, and Run derives every
 * series from the data provider in one pass and returns the drawable ones in a FormulaPackage. A
 * ranking of the close against Tenkan, Kijun and the two Senkou lines decides whether the stop
 * levels sit below or above price. The local Total is then reused as a count of twenty triple-EMA
 * pairs that bar-colouring mode 1 reads. DALDARA selects the colouring mode, so at most one family
 * of bar groups draws at a time.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{        
   /// <summary>
   /// The class keeps no state between calls beyond its seven parameter fields; each Run call
   /// builds all series again from the provider it is given.
   /// </summary>
   [UserCategory("HK")]

   public class DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for the typical-price mean and the close deviation behind MID, HL, LL, HL2
        /// and LL2. The constructor registers it with the values 60, 10 and 100.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier on the close's population deviation for the inner lines HL and LL. With MID
        /// at 100 and a deviation of 2, a value of 1 puts them at 102 and 98.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier for the outer lines HL2 and LL2. In the same case, a value of 2 puts them at
        /// 104 and 96.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and lowest low. Tenkan feeds
        /// SenkouA, the five-way ranking and the mode 23 zones.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Used four ways: as Kijun's look-back, as the backward shift of SenkouA and SenkouB, as
        /// half of SenkouB's window and as Chikou's forward offset. At 26, SenkouB spans 52 bars,
        /// and both Senkou lines show values from 26 bars earlier.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero fills the Chikou series with NaN. Any other value fills it with the close
        /// KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Mode selector for the bar groups. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to
        /// AA10, and 23 drives AA11 to AA16. It is tested with ==, so a fractional value such as
        /// 2.5 matches no mode and every group stays NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each parameter by name with three value strings. For DALDARA these are 2, 0
        /// and 23, a span that covers exactly modes 0 to 23. Mode 0 matches none of the tests in
        /// Run.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_3_Thru_60_ICDevStop_BB60_PL_Dots() : base()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);

            base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Normal);

            base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Normal);

            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);

            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);

            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);

            // A first value of 2 selects the A1 test, which reads the period-3 EMA pair.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Operators and functions on FormulaData work on whole series element by element, so each
        /// statement below yields a full column over all bars. Later statements read earlier
        /// results, so their order matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, because H, L, C, OPEN, CLOSE, STOCK and the series
            // functions below all read from the current data provider.
            base.DataProvider = DP;

            // Takes the typical price (H+L+C)/3, averages it over BBN bars, then shifts it one bar
            // with REF. Each bar therefore shows the previous bar's mean, and its own prices never
            // enter its own MID.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1) ; MID.Name = "MID" ; MID.SetAttrs("Width3,ColorBlue") ; 

            // Only MID is lagged. STDP(CLOSE, BBN) includes the current bar, so the band can widen
            // on a bar whose centre has not moved yet. Example: MID 100, deviation 2 and PZ1 1
            // give HL 102.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN) ; HL.Name = "HL" ; HL.SetAttrs("Width2,ColorBlack") ; 

            // Mirror of HL: the same example gives LL 98.
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN) ; LL.Name = "LL" ; LL.SetAttrs("Width2,ColorBlack") ; 

            // The outer line uses PZ2: MID 100, deviation 2 and PZ2 2 give HL2 104.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN) ; HL2.Name = "HL2" ; HL2.SetAttrs("Width2,ColorBlack") ; 

            // The same example gives LL2 96. The inner and outer lines always sit symmetric about
            // MID because they share one deviation term.
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN) ; LL2.Name = "LL2" ; LL2.SetAttrs("Width2,ColorBlack") ; 

            // Hides the value labels for the five band lines. The lines themselves are still
            // returned in the package.
            SETTEXTVISIBLE(MID, false);

            SETTEXTVISIBLE(HL, false);

            SETTEXTVISIBLE(LL, false);

            SETTEXTVISIBLE(HL2, false);

            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the TENKANPERIOD-bar highest high and lowest low. A high of 120 and a
            // low of 100 over that window give 110.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2 ; Tenkan.Name = "Tenkan" ; Tenkan.SetAttrs("ColorCyan") ; 

            // Same midpoint over KIJUNPERIOD bars. This usually moves more slowly than Tenkan
            // because its window is longer at the defaults of 26 against 9.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2 ; Kijun.Name = "Kijun" ; Kijun.SetAttrs("ColorMagenta") ; 

            // CHIKOU_PLT picks between NaN and the shifted close on every bar. REF with a negative
            // offset reads forward, so each bar holds the close KIJUNPERIOD bars later. The newest
            // bars have nothing that far ahead to read.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)) ; Chikou.Name = "Chikou" ; Chikou.SetAttrs("ColorBlack") ; 

            // A positive REF shifts backward. Each bar shows the Tenkan-Kijun average from
            // KIJUNPERIOD bars earlier, so the ranking compares the current close with older cloud
            // values.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD) ; SenkouA.Name = "SenkouA" ; SenkouA.SetAttrs("colorBlue") ; 

            // Midpoint over twice KIJUNPERIOD, 52 bars at the default of 26. It is shifted back by
            // the same KIJUNPERIOD as SenkouA, so the two Senkou lines stay aligned bar for bar.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD) ; SenkouB.Name = "SenkouB" ; SenkouB.SetAttrs("Colorred") ; 

            // Lower and upper of Tenkan and Kijun. Mode 23 reads both to split closes into below,
            // between and at-or-above zones.
            FormulaData MnTK = MIN(Tenkan, Kijun) ; MnTK.Name = "MnTK" ; 

            FormulaData MxTK = MAX(Tenkan, Kijun) ; MxTK.Name = "MxTK" ; 

            FormulaData BLTK = Tenkan >= Kijun ; BLTK.Name = "BLTK" ; 

            FormulaData BRTK = Tenkan < Kijun ; BRTK.Name = "BRTK" ; 

            // The five ranked series are, in order, the close, Tenkan, Kijun, SenkouA and SenkouB.
            // Every scoring condition below compares only these five.
            FormulaData SMA1 = CLOSE ; SMA1.Name = "SMA1" ; 

            FormulaData SMA2 = Tenkan.Clone() ; SMA2.Name = "SMA2" ; 

            FormulaData SMA3 = Kijun.Clone() ; SMA3.Name = "SMA3" ; 

            FormulaData SMA4 = SenkouA.Clone() ; SMA4.Name = "SMA4" ; 

            FormulaData SMA5 = SenkouB.Clone() ; SMA5.Name = "SMA5" ; 

            // Each condition chains four strict comparisons across all five series, so it holds
            // only for one full ordering. P10 is close > Tenkan > Kijun > SenkouA > SenkouB and
            // scores 10. A tie or NaN anywhere breaks the chain, giving 0.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0) ; P10.Name = "P10" ; 

            // Each of the four nine-point orderings is P10 with one adjacent pair swapped. Con9A
            // swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps the close and
            // Tenkan, and Con9D swaps Kijun and SenkouA.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0) ; Con9A.Name = "Con9A" ; 

            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0) ; Con9B.Name = "Con9B" ; 

            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0) ; Con9C.Name = "Con9C" ; 

            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0) ; Con9D.Name = "Con9D" ; 

            // The four chains are distinct full orderings, so no two can hold on the same bar. P9
            // is therefore 9 or 0, never 18.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D ; P9.Name = "P9" ; 

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0) ; Con8A.Name = "Con8A" ; 

            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0) ; Con8B.Name = "Con8B" ; 

            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0) ; Con8C.Name = "Con8C" ; 

            // Each P group is the sum of its own conditions. The weight is fixed by the group, so
            // the group total is either that weight or 0 when its chains are distinct.
            FormulaData P8 = Con8A + Con8B + Con8C ; P8.Name = "P8" ; 

            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0) ; Con7A.Name = "Con7A" ; 

            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0) ; Con7B.Name = "Con7B" ; 

            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0) ; Con7C.Name = "Con7C" ; 

            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0) ; Con7D.Name = "Con7D" ; 

            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0) ; Con7E.Name = "Con7E" ; 

            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0) ; Con7F.Name = "Con7F" ; 

            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F ; P7.Name = "P7" ; 

            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0) ; Con6A.Name = "Con6A" ; 

            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0) ; Con6B.Name = "Con6B" ; 

            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0) ; Con6C.Name = "Con6C" ; 

            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0) ; Con6D.Name = "Con6D" ; 

            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0) ; Con6E.Name = "Con6E" ; 

            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0) ; Con6F.Name = "Con6F" ; 

            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0) ; Con6G.Name = "Con6G" ; 

            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G ; P6.Name = "P6" ; 

            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0) ; Con5A.Name = "Con5A" ; 

            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0) ; Con5B.Name = "Con5B" ; 

            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0) ; Con5C.Name = "Con5C" ; 

            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0) ; Con5D.Name = "Con5D" ; 

            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0) ; Con5E.Name = "Con5E" ; 

            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0) ; Con5F.Name = "Con5F" ; 

            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F ; P5.Name = "P5" ; 

            // The four-point chains mix in larger moves. Con4A, for example, lifts SenkouB from
            // last to second while keeping the close on top.
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0) ; Con4A.Name = "Con4A" ; 

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0) ; Con4B.Name = "Con4B" ; 

            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0) ; Con4C.Name = "Con4C" ; 

            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0) ; Con4D.Name = "Con4D" ; 

            FormulaData P4 = Con4A + Con4B + Con4C + Con4D ; P4.Name = "P4" ; 

            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0) ; Con3A.Name = "Con3A" ; 

            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0) ; Con3B.Name = "Con3B" ; 

            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0) ; Con3C.Name = "Con3C" ; 

            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0) ; Con3D.Name = "Con3D" ; 

            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0) ; Con3E.Name = "Con3E" ; 

            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0) ; Con3F.Name = "Con3F" ; 

            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0) ; Con3G.Name = "Con3G" ; 

            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0) ; Con3H.Name = "Con3H" ; 

            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0) ; Con3I.Name = "Con3I" ; 

            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0) ; Con3J.Name = "Con3J" ; 

            // Ten chains share the three-point weight. Like every group, a bar scores here only
            // when the five series stand in exactly one listed order.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J ; P3.Name = "P3" ; 

            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0) ; Con2A.Name = "Con2A" ; 

            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0) ; Con2B.Name = "Con2B" ; 

            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0) ; Con2C.Name = "Con2C" ; 

            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0) ; Con2D.Name = "Con2D" ; 

            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0) ; Con2E.Name = "Con2E" ; 

            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0) ; Con2F.Name = "Con2F" ; 

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F ; P2.Name = "P2" ; 

            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0) ; Con1A.Name = "Con1A" ; 

            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0) ; Con1B.Name = "Con1B" ; 

            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0) ; Con1C.Name = "Con1C" ; 

            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0) ; Con1D.Name = "Con1D" ; 

            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0) ; Con1E.Name = "Con1E" ; 

            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0) ; Con1F.Name = "Con1F" ; 

            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0) ; Con1G.Name = "Con1G" ; 

            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0) ; Con1H.Name = "Con1H" ; 

            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0) ; Con1I.Name = "Con1I" ; 

            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0) ; Con1J.Name = "Con1J" ; 

            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J ; P1.Name = "P1" ; 

            // Negative weights start here. The minus groups use reversed chains: P10's chain read
            // backwards is M10, and Con9A's reversed ordering is ConM9D at -9.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0) ; ConM1A.Name = "ConM1A" ; 

            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0) ; ConM1B.Name = "ConM1B" ; 

            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0) ; ConM1C.Name = "ConM1C" ; 

            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0) ; ConM1D.Name = "ConM1D" ; 

            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0) ; ConM1E.Name = "ConM1E" ; 

            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0) ; ConM1F.Name = "ConM1F" ; 

            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0) ; ConM1G.Name = "ConM1G" ; 

            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0) ; ConM1H.Name = "ConM1H" ; 

            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0) ; ConM1I.Name = "ConM1I" ; 

            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0) ; ConM1J.Name = "ConM1J" ; 

            // Each minus group mirrors a plus group with the opposite sign. A bar matching ConM1A,
            // for example, adds -1 to the final sum.
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J ; M1.Name = "M1" ; 

            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0) ; ConM2A.Name = "ConM2A" ; 

            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0) ; ConM2B.Name = "ConM2B" ; 

            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0) ; ConM2C.Name = "ConM2C" ; 

            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0) ; ConM2D.Name = "ConM2D" ; 

            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0) ; ConM2E.Name = "ConM2E" ; 

            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0) ; ConM2F.Name = "ConM2F" ; 

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F ; M2.Name = "M2" ; 

            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0) ; ConM3A.Name = "ConM3A" ; 

            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0) ; ConM3B.Name = "ConM3B" ; 

            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0) ; ConM3C.Name = "ConM3C" ; 

            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0) ; ConM3D.Name = "ConM3D" ; 

            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0) ; ConM3E.Name = "ConM3E" ; 

            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0) ; ConM3F.Name = "ConM3F" ; 

            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0) ; ConM3G.Name = "ConM3G" ; 

            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0) ; ConM3H.Name = "ConM3H" ; 

            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0) ; ConM3I.Name = "ConM3I" ; 

            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0) ; ConM3J.Name = "ConM3J" ; 

            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J ; M3.Name = "M3" ; 

            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0) ; ConM4A.Name = "ConM4A" ; 

            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0) ; ConM4B.Name = "ConM4B" ; 

            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0) ; ConM4C.Name = "ConM4C" ; 

            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0) ; ConM4D.Name = "ConM4D" ; 

            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D ; M4.Name = "M4" ; 

            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0) ; ConM5A.Name = "ConM5A" ; 

            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0) ; ConM5B.Name = "ConM5B" ; 

            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0) ; ConM5C.Name = "ConM5C" ; 

            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0) ; ConM5D.Name = "ConM5D" ; 

            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0) ; ConM5E.Name = "ConM5E" ; 

            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0) ; ConM5F.Name = "ConM5F" ; 

            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F ; M5.Name = "M5" ; 

            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0) ; ConM6A.Name = "ConM6A" ; 

            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0) ; ConM6B.Name = "ConM6B" ; 

            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0) ; ConM6C.Name = "ConM6C" ; 

            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0) ; ConM6D.Name = "ConM6D" ; 

            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0) ; ConM6E.Name = "ConM6E" ; 

            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0) ; ConM6F.Name = "ConM6F" ; 

            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0) ; ConM6G.Name = "ConM6G" ; 

            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G ; M6.Name = "M6" ; 

            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0) ; ConM7A.Name = "ConM7A" ; 

            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0) ; ConM7B.Name = "ConM7B" ; 

            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0) ; ConM7C.Name = "ConM7C" ; 

            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0) ; ConM7D.Name = "ConM7D" ; 

            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0) ; ConM7E.Name = "ConM7E" ; 

            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0) ; ConM7F.Name = "ConM7F" ; 

            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F ; M7.Name = "M7" ; 

            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0) ; ConM8A.Name = "ConM8A" ; 

            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0) ; ConM8B.Name = "ConM8B" ; 

            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0) ; ConM8C.Name = "ConM8C" ; 

            // ConM8B is Con8A reversed, SenkouA > SenkouB > Tenkan > Kijun > close, so the two
            // score 8 and -8.
            FormulaData M8 = ConM8A + ConM8B + ConM8C ; M8.Name = "M8" ; 

            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0) ; ConM9A.Name = "ConM9A" ; 

            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0) ; ConM9B.Name = "ConM9B" ; 

            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0) ; ConM9C.Name = "ConM9C" ; 

            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0) ; ConM9D.Name = "ConM9D" ; 

            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D ; M9.Name = "M9" ; 

            // The full reverse of P10, SenkouB > SenkouA > Kijun > Tenkan > close, scores -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0) ; M10.Name = "M10" ; 

            // Sums all twenty group scores. Any tie or NaN among the five inputs fails every
            // strict chain and leaves the sum at 0, which Val1 to Val7 treat as the long side
            // through >= 0. Total is reassigned further down, so anything that needs this ranking
            // score has to read it before that point.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1 ; Total.Name = "Total" ; Total.SetAttrs("Width2,ColorBlack") ; 

            FormulaData RT = REF(Total, 1) ; RT.Name = "RT" ; RT.SetAttrs("width2,ColorBlue") ; 

            // 20-bar simple mean of the two-bar range, the higher of the last two highs minus the
            // lower of the last two lows. Highs of 110 and 108 with lows of 104 and 102 give a
            // range of 8.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20) ; AVTR.Name = "AVTR" ; 

            // Deviation of the same two-bar range over 20 bars. AVTR and multiples of SD together
            // set how far each stop level sits from price.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20) ; SD.Name = "SD" ; 

            // Long-side outermost level: the highest value over 20 bars of the high minus AVTR and
            // three SD. With a high of 110, AVTR 4 and SD 1, the inner term is 103.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20) ; BLV7.Name = "BLV7" ; 

            // Short-side mirror: the lowest value over 20 bars of the low plus AVTR and three SD.
            // A low of 100 gives 107 in the same case.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20) ; BrV7.Name = "BrV7" ; 

            // The long-side SD multiple steps from -3 up to +3 across BLV7 to BLV1. With the
            // numbers above, their inner terms run 103, 104, 105, 106, 107, 108 and 109, so BLV1
            // sits closest to the high.
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20) ; BLV6.Name = "BLV6" ; 

            // The short side steps the other way: BrV7 to BrV1 give 107, 106, 105, 104, 103, 102
            // and 101 in the same case, so BrV1 sits closest to the low.
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20) ; BrV6.Name = "BrV6" ; 

            FormulaData BLV5 = HHV(H - AVTR - SD, 20) ; BLV5.Name = "BLV5" ; 

            FormulaData BrV5 = LLV(L + AVTR + SD, 20) ; BrV5.Name = "BrV5" ; 

            // The middle level has no SD term. It sits exactly AVTR from the high before the
            // 20-bar extreme is taken, and BrV4 does the same from the low.
            FormulaData BLV4 = HHV(H - AVTR, 20) ; BLV4.Name = "BLV4" ; 

            FormulaData BrV4 = LLV(L + AVTR, 20) ; BrV4.Name = "BrV4" ; 

            FormulaData BLV3 = HHV(H - AVTR + SD, 20) ; BLV3.Name = "BLV3" ; 

            FormulaData BrV3 = LLV(L + AVTR - SD, 20) ; BrV3.Name = "BrV3" ; 

            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20) ; BLV2.Name = "BLV2" ; 

            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20) ; BrV2.Name = "BrV2" ; 

            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20) ; BLV1.Name = "BLV1" ; 

            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20) ; BrV1.Name = "BrV1" ; 

            // Picks the long-side level when the ranking score is zero or positive and the
            // short-side level when it is negative. All seven Val lines switch side on the same
            // bar because they share this test. A score of 3 selects BLV7, and -1 selects BrV7.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7) ; Val7.Name = "Val7" ; Val7.SetAttrs("ColorBlack") ; 

            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6) ; Val6.Name = "Val6" ; Val6.SetAttrs("ColorBlue") ; 

            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5) ; Val5.Name = "Val5" ; Val5.SetAttrs("ColorCyan") ; 

            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4) ; Val4.Name = "Val4" ; Val4.SetAttrs("ColorRed") ; 

            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3) ; Val3.Name = "Val3" ; Val3.SetAttrs("ColorGreen") ; 

            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2) ; Val2.Name = "Val2" ; Val2.SetAttrs("ColorLime") ; 

            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1) ; Val1.Name = "Val1" ; Val1.SetAttrs("ColorGold") ; 

            // A condition of 1 fills every bar between adjacent levels. Together the six fills
            // give stacked bands from Val1 out to Val7, each with its own brush.
            FormulaData VAL7_VAL1 = FILLRGN(1, Val1, Val2) ; VAL7_VAL1.SetAttrs("Brush#45FFD700") ; 

            FormulaData VAL7_VAL2 = FILLRGN(1, Val2, Val3) ; VAL7_VAL2.SetAttrs("Brush#55ADFF2F") ; 

            FormulaData val7_VAL3 = FILLRGN(1, Val3, Val4) ; val7_VAL3.SetAttrs("Brush#35008000") ; 

            FormulaData val7_VAL4 = FILLRGN(1, Val4, Val5) ; val7_VAL4.SetAttrs("Brush#30FF0000") ; 

            FormulaData val7_VAL5 = FILLRGN(1, Val5, Val6) ; val7_VAL5.SetAttrs("Brush#2000FFFF") ; 

            FormulaData val7_VAL6 = FILLRGN(1, Val6, Val7) ; val7_VAL6.SetAttrs("Brush#30D3D3D3") ; 

            // Hides the value labels for all seven stop levels. Their lines and fills are still
            // returned.
            SETTEXTVISIBLE(Val7, false);

            SETTEXTVISIBLE(Val6, false);

            SETTEXTVISIBLE(Val5, false);

            SETTEXTVISIBLE(Val4, false);

            SETTEXTVISIBLE(Val3, false);

            SETTEXTVISIBLE(Val2, false);

            SETTEXTVISIBLE(Val1, false);

            // Three-bar typical-price mean lagged one bar, so it reads the three bars before the
            // current one.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1) ; DD.Name = "DD" ; DD.SetAttrs("Width2,ColorDarkGreen") ; 

            // DD shifted one more bar back. DD and DD1 are the two pivot lines whose larger and
            // smaller values mode 22 reads.
            FormulaData DD1 = REF(DD, 1) ; DD1.Name = "DD1" ; DD1.SetAttrs("Width2,ColorDarkGreen") ; 

            // Fifteen-bar typical-price mean, lagged one bar like DD. It is drawn but no bar group
            // reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1) ; WD.Name = "WD" ; WD.SetAttrs("Width3,ColorRed") ; 

            // Larger and smaller of the two pivot lines. With DD at 101 and DD1 at 99, PLmx is 101
            // and PLmn is 99.
            FormulaData PLmx = MAX(DD, DD1) ; PLmx.Name = "PLmx" ; 

            FormulaData PLmn = MIN(DD, DD1) ; PLmn.Name = "PLmn" ; 

            SETTEXTVISIBLE(DD, false);

            SETTEXTVISIBLE(DD1, false);

            SETTEXTVISIBLE(WD, false);

            // Fills between DD and DD1 with one brush where DD is above and another where it is
            // below. Bars where the two are equal fall in neither fill.
            FormulaData _DD_DD1 = FILLRGN(DD > DD1, DD, DD1) ; _DD_DD1.SetAttrs("Brush#5000FF00") ; 

            FormulaData DD_DD1 = FILLRGN(DD < DD1, DD, DD1) ; DD_DD1.SetAttrs("Brush#80008000") ; 

            // First EMA of the open-close midpoint at period 3. MA2a runs a second EMA over MA1a,
            // and MA3a runs a third over MA2a, so each pair compares a double-smoothed line with a
            // triple-smoothed one.
            FormulaData MA1a = EMA((OPEN + CLOSE) / 2, 3) ; MA1a.Name = "MA1a" ; 

            FormulaData MA2a = EMA(MA1a, 3) ; MA2a.Name = "MA2a" ; MA2a.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3a = EMA(MA2a, 3) ; MA3a.Name = "MA3a" ; MA3a.SetAttrs("Width2,ColorRed") ; 

            // The same three-pass chain repeats for twenty periods in steps of 3: suffix a is 3, b
            // is 6, and so on up to t at 60.
            FormulaData MA1b = EMA((OPEN + CLOSE) / 2, 6) ; MA1b.Name = "MA1b" ; 

            FormulaData MA2b = EMA(MA1b, 6) ; MA2b.Name = "MA2b" ; MA2b.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3b = EMA(MA2b, 6) ; MA3b.Name = "MA3b" ; MA3b.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1c = EMA((OPEN + CLOSE) / 2, 9) ; MA1c.Name = "MA1c" ; 

            FormulaData MA2c = EMA(MA1c, 9) ; MA2c.Name = "MA2c" ; MA2c.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3c = EMA(MA2c, 9) ; MA3c.Name = "MA3c" ; MA3c.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1d = EMA((OPEN + CLOSE) / 2, 12) ; MA1d.Name = "MA1d" ; 

            FormulaData MA2d = EMA(MA1d, 12) ; MA2d.Name = "MA2d" ; MA2d.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3d = EMA(MA2d, 12) ; MA3d.Name = "MA3d" ; MA3d.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1e = EMA((OPEN + CLOSE) / 2, 15) ; MA1e.Name = "MA1e" ; 

            FormulaData MA2e = EMA(MA1e, 15) ; MA2e.Name = "MA2e" ; MA2e.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3e = EMA(MA2e, 15) ; MA3e.Name = "MA3e" ; MA3e.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1f = EMA((OPEN + CLOSE) / 2, 18) ; MA1f.Name = "MA1f" ; 

            FormulaData MA2f = EMA(MA1f, 18) ; MA2f.Name = "MA2f" ; MA2f.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3f = EMA(MA2f, 18) ; MA3f.Name = "MA3f" ; MA3f.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1g = EMA((OPEN + CLOSE) / 2, 21) ; MA1g.Name = "MA1g" ; 

            FormulaData MA2g = EMA(MA1g, 21) ; MA2g.Name = "MA2g" ; MA2g.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3g = EMA(MA2g, 21) ; MA3g.Name = "MA3g" ; MA3g.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1h = EMA((OPEN + CLOSE) / 2, 24) ; MA1h.Name = "MA1h" ; 

            FormulaData MA2h = EMA(MA1h, 24) ; MA2h.Name = "MA2h" ; MA2h.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3h = EMA(MA2h, 24) ; MA3h.Name = "MA3h" ; MA3h.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1i = EMA((OPEN + CLOSE) / 2, 27) ; MA1i.Name = "MA1i" ; 

            FormulaData MA2i = EMA(MA1i, 27) ; MA2i.Name = "MA2i" ; MA2i.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3i = EMA(MA2i, 27) ; MA3i.Name = "MA3i" ; MA3i.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1j = EMA((OPEN + CLOSE) / 2, 30) ; MA1j.Name = "MA1j" ; 

            FormulaData MA2j = EMA(MA1j, 30) ; MA2j.Name = "MA2j" ; MA2j.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3j = EMA(MA2j, 30) ; MA3j.Name = "MA3j" ; MA3j.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1k = EMA((OPEN + CLOSE) / 2, 33) ; MA1k.Name = "MA1k" ; 

            FormulaData MA2k = EMA(MA1k, 33) ; MA2k.Name = "MA2k" ; MA2k.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3k = EMA(MA2k, 33) ; MA3k.Name = "MA3k" ; MA3k.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1l = EMA((OPEN + CLOSE) / 2, 36) ; MA1l.Name = "MA1l" ; 

            FormulaData MA2l = EMA(MA1l, 36) ; MA2l.Name = "MA2l" ; MA2l.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3l = EMA(MA2l, 36) ; MA3l.Name = "MA3l" ; MA3l.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1m = EMA((OPEN + CLOSE) / 2, 39) ; MA1m.Name = "MA1m" ; 

            FormulaData MA2m = EMA(MA1m, 39) ; MA2m.Name = "MA2m" ; MA2m.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3m = EMA(MA2m, 39) ; MA3m.Name = "MA3m" ; MA3m.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1n = EMA((OPEN + CLOSE) / 2, 42) ; MA1n.Name = "MA1n" ; 

            FormulaData MA2n = EMA(MA1n, 42) ; MA2n.Name = "MA2n" ; MA2n.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3n = EMA(MA2n, 42) ; MA3n.Name = "MA3n" ; MA3n.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1o = EMA((OPEN + CLOSE) / 2, 45) ; MA1o.Name = "MA1o" ; 

            FormulaData MA2o = EMA(MA1o, 45) ; MA2o.Name = "MA2o" ; MA2o.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3o = EMA(MA2o, 45) ; MA3o.Name = "MA3o" ; MA3o.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1p = EMA((OPEN + CLOSE) / 2, 48) ; MA1p.Name = "MA1p" ; 

            FormulaData MA2p = EMA(MA1p, 48) ; MA2p.Name = "MA2p" ; MA2p.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3p = EMA(MA2p, 48) ; MA3p.Name = "MA3p" ; MA3p.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1q = EMA((OPEN + CLOSE) / 2, 51) ; MA1q.Name = "MA1q" ; 

            FormulaData MA2q = EMA(MA1q, 51) ; MA2q.Name = "MA2q" ; MA2q.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3q = EMA(MA2q, 51) ; MA3q.Name = "MA3q" ; MA3q.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1r = EMA((OPEN + CLOSE) / 2, 54) ; MA1r.Name = "MA1r" ; 

            FormulaData MA2r = EMA(MA1r, 54) ; MA2r.Name = "MA2r" ; MA2r.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3r = EMA(MA2r, 54) ; MA3r.Name = "MA3r" ; MA3r.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1s = EMA((OPEN + CLOSE) / 2, 57) ; MA1s.Name = "MA1s" ; 

            FormulaData MA2s = EMA(MA1s, 57) ; MA2s.Name = "MA2s" ; MA2s.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3s = EMA(MA2s, 57) ; MA3s.Name = "MA3s" ; MA3s.SetAttrs("Width2,ColorRed") ; 

            FormulaData MA1t = EMA((OPEN + CLOSE) / 2, 60) ; MA1t.Name = "MA1t" ; 

            FormulaData MA2t = EMA(MA1t, 60) ; MA2t.Name = "MA2t" ; MA2t.SetAttrs("Width2,ColorBlue") ; 

            FormulaData MA3t = EMA(MA2t, 60) ; MA3t.Name = "MA3t" ; MA3t.SetAttrs("Width2,ColorRed") ; 

            // 1 when the ratio of the double- to the triple-smoothed line exceeds 1, which for
            // positive values means MA2a is above MA3a. An equal pair gives a ratio of exactly 1
            // and scores 0.
            FormulaData A1 = IF(MA2a / MA3a > 1, 1, 0) ; A1.Name = "A1" ; 

            // A_k reads the pair with period 3k, so A2 uses period 6 and A20 uses period 60.
            FormulaData A2 = IF(MA2b / MA3b > 1, 1, 0) ; A2.Name = "A2" ; 

            FormulaData A3 = IF(MA2c / MA3c > 1, 1, 0) ; A3.Name = "A3" ; 

            FormulaData A4 = IF(MA2d / MA3d > 1, 1, 0) ; A4.Name = "A4" ; 

            FormulaData A5 = IF(MA2e / MA3e > 1, 1, 0) ; A5.Name = "A5" ; 

            FormulaData A6 = IF(MA2f / MA3f > 1, 1, 0) ; A6.Name = "A6" ; 

            FormulaData A7 = IF(MA2g / MA3g > 1, 1, 0) ; A7.Name = "A7" ; 

            FormulaData A8 = IF(MA2h / MA3h > 1, 1, 0) ; A8.Name = "A8" ; 

            FormulaData A9 = IF(MA2i / MA3i > 1, 1, 0) ; A9.Name = "A9" ; 

            FormulaData A10 = IF(MA2j / MA3j > 1, 1, 0) ; A10.Name = "A10" ; 

            FormulaData A11 = IF(MA2k / MA3k > 1, 1, 0) ; A11.Name = "A11" ; 

            FormulaData A12 = IF(MA2l / MA3l > 1, 1, 0) ; A12.Name = "A12" ; 

            FormulaData A13 = IF(MA2m / MA3m > 1, 1, 0) ; A13.Name = "A13" ; 

            FormulaData A14 = IF(MA2n / MA3n > 1, 1, 0) ; A14.Name = "A14" ; 

            FormulaData A15 = IF(MA2o / MA3o > 1, 1, 0) ; A15.Name = "A15" ; 

            FormulaData A16 = IF(MA2p / MA3p > 1, 1, 0) ; A16.Name = "A16" ; 

            FormulaData A17 = IF(MA2q / MA3q > 1, 1, 0) ; A17.Name = "A17" ; 

            FormulaData A18 = IF(MA2r / MA3r > 1, 1, 0) ; A18.Name = "A18" ; 

            FormulaData A19 = IF(MA2s / MA3s > 1, 1, 0) ; A19.Name = "A19" ; 

            FormulaData A20 = IF(MA2t / MA3t > 1, 1, 0) ; A20.Name = "A20" ; 

            // Overwrites Total with the number of up pairs, from 0 to 20. Val1 to Val7 already
            // hold the ranking score; mode 1 of the bar groups reads this count. If the twelve
            // shortest pairs are up and the rest down, Total is 12.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20 ; Total.Name = "Total" ; Total.SetAttrs("Width3,ColorBlack") ; 

            FormulaData TotalA = MA(Total, 5) ; TotalA.Name = "TotalA" ; TotalA.SetAttrs("Width3,ColorRed") ; 

            // An unchanged close counts as up, so Closeup and CloseDn place every bar that has a
            // prior close into exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1) ; Closeup.Name = "Closeup" ; 

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1) ; CloseDn.Name = "CloseDn" ; 

            // DALDARA selects the bar-colouring mode, and the four groups AA1 to AA4 must use the same
            // test with opposite outcomes. Mode 1 compares the crossover count with the prior bar.
            // Modes 2 to 21 test one pair each, so DALDARA n reads A(n-1): DALDARA 2 reads A1 and DALDARA 21
            // reads A20. Adding a pair means extending all four chains together. Any DALDARA outside 1
            // to 21 falls through to NaN, so these groups draw nothing for modes 0, 22 and 23.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, 
            IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, 
            IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, 
            IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, 
            IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, 
            IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, 
            IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, 
            IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, 
            IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, 
            IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, 
            IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, 
            double.NaN))))))))))))))))))))) ; AA1.Name = "AA1" ; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed") ; 

            // Same tests as AA1, but for bars that close below the prior close. In mode 1, a count
            // of 12 after 14 on a down close draws here.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, 
            IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, 
            IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, 
            double.NaN))))))))))))))))))))) ; AA2.Name = "AA2" ; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed") ; 

            // Opposite outcome to AA1: the count held or rose, or the selected pair is up. Because
            // the test is >=, an unchanged count such as 14 after 14 lands in AA3 or AA4 rather
            // than AA1 or AA2.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, 
            IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, 
            IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, 
            IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, 
            IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, 
            IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, 
            IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, 
            IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, 
            IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, 
            IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, 
            IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, 
            double.NaN))))))))))))))))))))) ; AA3.Name = "AA3" ; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue") ; 

            // Down-close counterpart of AA3. With DALDARA 5, a bar where the period-12 pair is up
            // and the close is below the prior close draws here.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, 
            IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, 
            IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, 
            double.NaN))))))))))))))))))))) ; AA4.Name = "AA4" ; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue") ; 

            // Mode 22 splits bars by where the close sits against the larger and smaller of the
            // two three-bar pivot lines. A close exactly on PLmn, below PLmx, is gold. When PLmn
            // equals PLmx, a close at that value falls in the above group.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN) ; AA5.Name = "AA5" ; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed") ; 

            // Down closes below the smaller pivot line. With DD at 101 and DD1 at 99, PLmn is 99,
            // so a close of 98.5 under the prior close draws here.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN) ; AA6.Name = "AA6" ; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed") ; 

            // Up closes at or above the larger pivot line, 101 in that example. AA8 takes the same
            // zone on down closes.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN) ; AA7.Name = "AA7" ; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue") ; 

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN) ; AA8.Name = "AA8" ; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue") ; 

            // Middle zone: in the same example, a close of 100 draws in AA9 on an up close and in
            // AA10 on a down close.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN) ; AA9.Name = "AA9" ; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold") ; 

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN) ; AA10.Name = "AA10" ; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold") ; 

            // Mode 23 uses the same three-way split against the larger and smaller of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN) ; AA11.Name = "AA11" ; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed") ; 

            // With Tenkan at 110 and Kijun at 105, closes under 105 go to AA11 or AA12, and closes
            // at or above 110 go to AA13 or AA14.
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN) ; AA12.Name = "AA12" ; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed") ; 

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN) ; AA13.Name = "AA13" ; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue") ; 

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN) ; AA14.Name = "AA14" ; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue") ; 

            // Closes from 105 up to just below 110 in that example fall here or in AA16, split by
            // Closeup and CloseDn.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN) ; AA15.Name = "AA15" ; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold") ; 

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN) ; AA16.Name = "AA16" ; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold") ; 

            // Hides the value labels for all sixteen bar groups. Each group still draws its bars
            // with the colours set by SetAttrs.
            SETTEXTVISIBLE(AA1, false);

            SETTEXTVISIBLE(AA2, false);

            SETTEXTVISIBLE(AA3, false);

            SETTEXTVISIBLE(AA4, false);

            SETTEXTVISIBLE(AA5, false);

            SETTEXTVISIBLE(AA6, false);

            SETTEXTVISIBLE(AA7, false);

            SETTEXTVISIBLE(AA8, false);

            SETTEXTVISIBLE(AA9, false);

            SETTEXTVISIBLE(AA10, false);

            SETTEXTVISIBLE(AA11, false);

            SETTEXTVISIBLE(AA12, false);

            SETTEXTVISIBLE(AA13, false);

            SETTEXTVISIBLE(AA14, false);

            SETTEXTVISIBLE(AA15, false);

            SETTEXTVISIBLE(AA16, false);

            // The package holds the five band lines, the seven stop levels with their six fills,
            // the three pivot lines with their two fills, and the sixteen bar groups, in that
            // order.
            return new FormulaPackage(new FormulaData[] {
            MID, HL, LL, HL2, LL2,
            Val7, Val6, Val5, Val4, Val3, Val2, Val1, VAL7_VAL1, VAL7_VAL2, val7_VAL3,
            val7_VAL4, val7_VAL5, val7_VAL6,
            DD, DD1, WD,
            _DD_DD1, DD_DD1,
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
            AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// Returns the fixed display name Clouds.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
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
