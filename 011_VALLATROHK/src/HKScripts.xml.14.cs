/*
 * Draws a chart overlay from one bar series: lagged-average bands, a stack of range zones, a short
 * average ribbon, and bars coloured by one of 23 tests. Run does all the work. It stores the data
 * provider, then builds each series from the ones before it, so the order of statements matters.
 * The range zones sit below highs or above lows depending on a score. That score comes from how
 * the close, Tenkan, Kijun, SenkouA and SenkouB are ordered on each bar. The Total variable is
 * reassigned partway through, so code before and after that point reads different values. The
 * public parameter fields feed Run, and every series that reaches the chart is returned in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for the MID average and for the STDP spread that sets all four bands
        /// around it.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the STDP spread for the inner pair of bands, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier on the STDP spread for the outer pair of bands, HL2 and LL2.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// HHV/LLV window for Tenkan, the midpoint of the high-low range over this many bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as the Kijun window, doubled as the SenkouB window, and as the backward
        /// shift applied to both Senkou lines.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared against whole numbers with ==, so a fractional setting such as 1.5 matches no
        /// test and no bars are coloured.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven user parameters, each with a name and three numeric strings; for BBN
        /// these are 60, 10 and 100.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            // KijunPeriod does more than set the Kijun window, so changing it also moves SenkouA
            // and SenkouB and changes SenkouB's window.
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA chooses the bar-colouring test: 1 uses the change in Total, 2 to 21 use A1 to
            // A20, 22 uses DD and DD1, and 23 uses Tenkan and Kijun. Values outside 1 to 23 leave
            // the bars uncoloured.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series for the current data and returns those to draw. Each FormulaData
        /// expression below works on the whole bar series, so one statement yields one value per
        /// bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series such as H, L or C is read, and every
            // expression below comes after this assignment.
            DataProvider = DP;
			
            // bb* base line
            // bb60
            FormulaData _MID_0 = REF(MA(((H + L + C) / 3.0), BBN), 1.0);
            // The line above averages the typical price (H + L + C) / 3 over BBN bars, then
            // REF(..., 1) shifts it by one bar. Each bar therefore shows the average that ended on
            // the previous bar.
            _MID_0.Name = "MID";
			_MID_0.SetAttrs("Width3,ColorBlue");
            // Band offsets use STDP of the close over BBN bars with no shift, so a lagged centre
            // gets the current spread. With MID 100, spread 2 and PZ1 1, HL is 102 and LL is 98.
            FormulaData _HL_1 = _MID_0 + PZ1 * STDP(CLOSE, BBN);
            _HL_1.Name = "HL";
			_HL_1.SetAttrs("Width2,ColorBlack");
            FormulaData _LL_2 = _MID_0 - PZ1 * STDP(CLOSE, BBN);
            _LL_2.Name = "LL";
			_LL_2.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 instead. With the same MID 100 and spread 2 and the default
            // PZ2 of 2, HL2 is 104 and LL2 is 96. They stay outside the inner pair only while PZ2
            // exceeds PZ1.
            FormulaData _HL2_3 = _MID_0 + PZ2 * STDP(CLOSE, BBN);
            _HL2_3.Name = "HL2";
			_HL2_3.SetAttrs("Width2,ColorBlack");
            FormulaData _LL2_4 = _MID_0 - PZ2 * STDP(CLOSE, BBN);
            _LL2_4.Name = "LL2";
			_LL2_4.SetAttrs("Width2,ColorBlack");
            // bb* base line // END
            // disable text output
            SETTEXTVISIBLE(_MID_0, false);
            SETTEXTVISIBLE(_HL_1, false);
            SETTEXTVISIBLE(_LL_2, false);
            SETTEXTVISIBLE(_HL2_3, false);
            SETTEXTVISIBLE(_LL2_4, false);
            // disable text output // END

            FormulaData _Tenkan_0 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan, built above, is the midpoint of the highest high and lowest low over
            // TENKANPERIOD bars. With a high of 110 and a low of 100 in the window, it is 105.
            _Tenkan_0.Name = "Tenkan";
			_Tenkan_0.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with the defaults it
            // looks back 26 bars instead of 9.
            FormulaData _Kijun_1 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            _Kijun_1.Name = "Kijun";
			_Kijun_1.SetAttrs("ColorMagenta");
            FormulaData _Chikou_2 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            _Chikou_2.Name = "Chikou";
			_Chikou_2.SetAttrs("ColorBlack");
            // SenkouA averages Tenkan and Kijun, then REF shifts it by KIJUNPERIOD. Each bar
            // therefore carries the value from 26 bars earlier under the defaults.
            FormulaData _SenkouA_3 = REF((_Tenkan_0 + _Kijun_1) / 2, KIJUNPERIOD);
            _SenkouA_3.Name = "SenkouA";
			_SenkouA_3.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KIJUNPERIOD (52 bars by default),
            // shifted by KIJUNPERIOD like SenkouA.
            FormulaData _SenkouB_4 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            _SenkouB_4.Name = "SenkouB";
			_SenkouB_4.SetAttrs("Colorred");
            // MnTK and MxTK order Tenkan and Kijun for the DALDARA 23 tests. BLTK and BRTK together
            // cover every bar where both are present.
            FormulaData _MnTK_14 = MIN(new FormulaData[] { _Tenkan_0, _Kijun_1 });
            _MnTK_14.Name = "MnTK";
            FormulaData _MxTK_15 = MAX(new FormulaData[] { _Tenkan_0, _Kijun_1 });
            _MxTK_15.Name = "MxTK";
            FormulaData _BLTK_16 = (_Tenkan_0 >= _Kijun_1);
            _BLTK_16.Name = "BLTK";
            FormulaData _BRTK_17 = (_Tenkan_0 < _Kijun_1);
            _BRTK_17.Name = "BRTK";
            // The five lines ranked by the ordering score below are SMA1 = close, SMA2 = Tenkan,
            // SMA3 = Kijun, SMA4 = SenkouA and SMA5 = SenkouB.
            FormulaData _SMA1 = CLOSE;
            _SMA1.Name = "SMA1";
            FormulaData _SMA2 = _Tenkan_0.Clone();
            _SMA2.Name = "SMA2";
            FormulaData _SMA3 = _Kijun_1.Clone();
            _SMA3.Name = "SMA3";
            FormulaData _SMA4 = _SenkouA_3.Clone();
            _SMA4.Name = "SMA4";
            FormulaData _SMA5 = _SenkouB_4.Clone();
            _SMA5.Name = "SMA5";
            // Each condition tests one strict chain through all five lines and yields its fixed
            // weight, or 0. Here the full chain close > Tenkan > Kijun > SenkouA > SenkouB scores
            // 10. Any tie between two lines breaks a chain, so every condition is 0 on that bar.
            FormulaData _P10 = IF(_SMA1 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA5, 10, 0.0);
            _P10.Name = "P10";
            // Con9A differs from P10 only in that SenkouB is above SenkouA. Example: close 105,
            // Tenkan 104, Kijun 103, SenkouB 102, SenkouA 101 gives 9.
            FormulaData _Con9A = IF(_SMA1 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA4, 9, 0.0);
            _Con9A.Name = "Con9A";
            FormulaData _Con9B = IF(_SMA1 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA5, 9, 0.0);
            _Con9B.Name = "Con9B";
            FormulaData _Con9C = IF(_SMA2 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA5, 9, 0.0);
            _Con9C.Name = "Con9C";
            FormulaData _Con9D = IF(_SMA1 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA5, 9, 0.0);
            _Con9D.Name = "Con9D";
            // A bar satisfies two chain conditions only if both list the same order of lines. The
            // P and M groups sum their conditions so that the one matching order contributes its
            // weight.
            FormulaData _P9 = _Con9A + _Con9B + _Con9C + _Con9D;
            _P9.Name = "P9";
            FormulaData _Con8A = IF(_SMA1 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA4, 8, 0.0);
            _Con8A.Name = "Con8A";
            FormulaData _Con8B = IF(_SMA2 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA4, 8, 0.0);
            _Con8B.Name = "Con8B";
            FormulaData _Con8C = IF(_SMA2 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA5, 8, 0.0);
            _Con8C.Name = "Con8C";
            // Each group gathers the orders given one weight: three orders score 8 here and six
            // score 7 below.
            FormulaData _P8 = _Con8A + _Con8B + _Con8C;
            _P8.Name = "P8";
            FormulaData _Con7A = IF(_SMA1 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA4, 7, 0.0);
            _Con7A.Name = "Con7A";
            FormulaData _Con7B = IF(_SMA2 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA5, 7, 0.0);
            _Con7B.Name = "Con7B";
            FormulaData _Con7C = IF(_SMA3 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA5, 7, 0.0);
            _Con7C.Name = "Con7C";
            FormulaData _Con7D = IF(_SMA1 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA3, 7, 0.0);
            _Con7D.Name = "Con7D";
            FormulaData _Con7E = IF(_SMA1 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA5, 7, 0.0);
            _Con7E.Name = "Con7E";
            FormulaData _Con7F = IF(_SMA1 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA5, 7, 0.0);
            _Con7F.Name = "Con7F";
            FormulaData _P7 = _Con7A + _Con7B + _Con7C + _Con7D + _Con7E + _Con7F;
            _P7.Name = "P7";
            FormulaData _Con6A = IF(_SMA2 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA4, 6, 0.0);
            _Con6A.Name = "Con6A";
            FormulaData _Con6B = IF(_SMA2 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA4, 6, 0.0);
            _Con6B.Name = "Con6B";
            FormulaData _Con6C = IF(_SMA3 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA4, 6, 0.0);
            _Con6C.Name = "Con6C";
            FormulaData _Con6D = IF(_SMA3 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA5, 6, 0.0);
            _Con6D.Name = "Con6D";
            FormulaData _Con6E = IF(_SMA1 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA3, 6, 0.0);
            _Con6E.Name = "Con6E";
            FormulaData _Con6F = IF(_SMA1 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA5, 6, 0.0);
            _Con6F.Name = "Con6F";
            FormulaData _Con6G = IF(_SMA2 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA3, 6, 0.0);
            _Con6G.Name = "Con6G";
            FormulaData _P6 = _Con6A + _Con6B + _Con6C + _Con6D + _Con6E + _Con6F + _Con6G;
            _P6.Name = "P6";
            FormulaData _Con5A = IF(_SMA1 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA4, 5, 0.0);
            _Con5A.Name = "Con5A";
            FormulaData _Con5B = IF(_SMA3 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA4, 5, 0.0);
            _Con5B.Name = "Con5B";
            FormulaData _Con5C = IF(_SMA2 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA3, 5, 0.0);
            _Con5C.Name = "Con5C";
            FormulaData _Con5D = IF(_SMA3 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA5, 5, 0.0);
            _Con5D.Name = "Con5D";
            FormulaData _Con5E = IF(_SMA1 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA3, 5, 0.0);
            _Con5E.Name = "Con5E";
            FormulaData _Con5F = IF(_SMA2 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA5, 5, 0.0);
            _Con5F.Name = "Con5F";
            FormulaData _P5 = _Con5A + _Con5B + _Con5C + _Con5D + _Con5E + _Con5F;
            _P5.Name = "P5";
            // The weight-4 group includes SenkouA on top (Con4D) and SenkouB as the second line
            // (Con4A), provided the close stays above Tenkan, Kijun and the other Senkou line.
            FormulaData _Con4A = IF(_SMA1 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA4, 4, 0.0);
            _Con4A.Name = "Con4A";
            FormulaData _Con4B = IF(_SMA1 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA2, 4, 0.0);
            _Con4B.Name = "Con4B";
            FormulaData _Con4C = IF(_SMA2 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA5, 4, 0.0);
            _Con4C.Name = "Con4C";
            FormulaData _Con4D = IF(_SMA4 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA5, 4, 0.0);
            _Con4D.Name = "Con4D";
            FormulaData _P4 = _Con4A + _Con4B + _Con4C + _Con4D;
            _P4.Name = "P4";
            FormulaData _Con3A = IF(_SMA1 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA4, 3, 0.0);
            _Con3A.Name = "Con3A";
            FormulaData _Con3B = IF(_SMA3 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA4, 3, 0.0);
            _Con3B.Name = "Con3B";
            FormulaData _Con3C = IF(_SMA1 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA3, 3, 0.0);
            _Con3C.Name = "Con3C";
            FormulaData _Con3D = IF(_SMA1 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA2, 3, 0.0);
            _Con3D.Name = "Con3D";
            FormulaData _Con3E = IF(_SMA3 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA5, 3, 0.0);
            _Con3E.Name = "Con3E";
            FormulaData _Con3F = IF(_SMA1 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA2, 3, 0.0);
            _Con3F.Name = "Con3F";
            FormulaData _Con3G = IF(_SMA2 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA3, 3, 0.0);
            _Con3G.Name = "Con3G";
            FormulaData _Con3H = IF(_SMA2 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA5, 3, 0.0);
            _Con3H.Name = "Con3H";
            FormulaData _Con3I = IF(_SMA4 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA5, 3, 0.0);
            _Con3I.Name = "Con3I";
            FormulaData _Con3J = IF(_SMA4 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA5, 3, 0.0);
            _Con3J.Name = "Con3J";
            FormulaData _P3 = _Con3A + _Con3B + _Con3C + _Con3D + _Con3E + _Con3F + _Con3G + _Con3H + _Con3I + _Con3J;
            _P3.Name = "P3";
            FormulaData _Con2A = IF(_SMA2 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA4, 2, 0.0);
            _Con2A.Name = "Con2A";
            FormulaData _Con2B = IF(_SMA2 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA4, 2, 0.0);
            _Con2B.Name = "Con2B";
            FormulaData _Con2C = IF(_SMA3 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA2, 2, 0.0);
            _Con2C.Name = "Con2C";
            FormulaData _Con2D = IF(_SMA1 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA3, 2, 0.0);
            _Con2D.Name = "Con2D";
            FormulaData _Con2E = IF(_SMA3 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA5, 2, 0.0);
            _Con2E.Name = "Con2E";
            FormulaData _Con2F = IF(_SMA4 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA3, 2, 0.0);
            _Con2F.Name = "Con2F";
            FormulaData _P2 = _Con2A + _Con2B + _Con2C + _Con2D + _Con2E + _Con2F;
            _P2.Name = "P2";
            FormulaData _Con1A = IF(_SMA3 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA4, 1, 0.0);
            _Con1A.Name = "Con1A";
            FormulaData _Con1B = IF(_SMA1 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA2, 1, 0.0);
            _Con1B.Name = "Con1B";
            FormulaData _Con1C = IF(_SMA2 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA3, 1, 0.0);
            _Con1C.Name = "Con1C";
            FormulaData _Con1D = IF(_SMA3 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA2, 1, 0.0);
            _Con1D.Name = "Con1D";
            FormulaData _Con1E = IF(_SMA1 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA3, 1, 0.0);
            _Con1E.Name = "Con1E";
            FormulaData _Con1F = IF(_SMA1 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA2, 1, 0.0);
            _Con1F.Name = "Con1F";
            FormulaData _Con1G = IF(_SMA3 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA5, 1, 0.0);
            _Con1G.Name = "Con1G";
            FormulaData _Con1H = IF(_SMA4 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA3, 1, 0.0);
            _Con1H.Name = "Con1H";
            FormulaData _Con1I = IF(_SMA4 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA5, 1, 0.0);
            _Con1I.Name = "Con1I";
            FormulaData _Con1J = IF(_SMA4 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA5, 1, 0.0);
            _Con1J.Name = "Con1J";
            FormulaData _P1 = _Con1A + _Con1B + _Con1C + _Con1D + _Con1E + _Con1F + _Con1G + _Con1H + _Con1I + _Con1J;
            _P1.Name = "P1";
            // The negative groups run from -1 to -10 and follow the same pattern as the positive
            // ones. Orders with SenkouB or SenkouA near the top and the close near the bottom
            // score lower.
            FormulaData _ConM1A = IF(_SMA5 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA4, -1, 0.0);
            _ConM1A.Name = "ConM1A";
            FormulaData _ConM1B = IF(_SMA5 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA4, -1, 0.0);
            _ConM1B.Name = "ConM1B";
            FormulaData _ConM1C = IF(_SMA3 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA4, -1, 0.0);
            _ConM1C.Name = "ConM1C";
            FormulaData _ConM1D = IF(_SMA5 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA3, -1, 0.0);
            _ConM1D.Name = "ConM1D";
            FormulaData _ConM1E = IF(_SMA2 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA1, -1, 0.0);
            _ConM1E.Name = "ConM1E";
            FormulaData _ConM1F = IF(_SMA3 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA1, -1, 0.0);
            _ConM1F.Name = "ConM1F";
            FormulaData _ConM1G = IF(_SMA2 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA3, -1, 0.0);
            _ConM1G.Name = "ConM1G";
            FormulaData _ConM1H = IF(_SMA2 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA1, -1, 0.0);
            _ConM1H.Name = "ConM1H";
            FormulaData _ConM1I = IF(_SMA3 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA2, -1, 0.0);
            _ConM1I.Name = "ConM1I";
            FormulaData _ConM1J = IF(_SMA4 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA3, -1, 0.0);
            _ConM1J.Name = "ConM1J";
            FormulaData _M1 = _ConM1A + _ConM1B + _ConM1C + _ConM1D + _ConM1E + _ConM1F + _ConM1G + _ConM1H + _ConM1I + _ConM1J;
            _M1.Name = "M1";
            FormulaData _ConM2A = IF(_SMA5 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA3, -2, 0.0);
            _ConM2A.Name = "ConM2A";
            FormulaData _ConM2B = IF(_SMA3 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA4, -2, 0.0);
            _ConM2B.Name = "ConM2B";
            FormulaData _ConM2C = IF(_SMA3 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA1, -2, 0.0);
            _ConM2C.Name = "ConM2C";
            FormulaData _ConM2D = IF(_SMA2 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA3, -2, 0.0);
            _ConM2D.Name = "ConM2D";
            FormulaData _ConM2E = IF(_SMA4 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA2, -2, 0.0);
            _ConM2E.Name = "ConM2E";
            FormulaData _ConM2F = IF(_SMA4 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA5 & _SMA5 > _SMA2, -2, 0.0);
            _ConM2F.Name = "ConM2F";
            FormulaData _M2 = _ConM2A + _ConM2B + _ConM2C + _ConM2D + _ConM2E + _ConM2F;
            _M2.Name = "M2";
            FormulaData _ConM3A = IF(_SMA5 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA4, -3, 0.0);
            _ConM3A.Name = "ConM3A";
            FormulaData _ConM3B = IF(_SMA5 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA4, -3, 0.0);
            _ConM3B.Name = "ConM3B";
            FormulaData _ConM3C = IF(_SMA5 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA2, -3, 0.0);
            _ConM3C.Name = "ConM3C";
            FormulaData _ConM3D = IF(_SMA2 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA1, -3, 0.0);
            _ConM3D.Name = "ConM3D";
            FormulaData _ConM3E = IF(_SMA3 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA2, -3, 0.0);
            _ConM3E.Name = "ConM3E";
            FormulaData _ConM3F = IF(_SMA5 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA3, -3, 0.0);
            _ConM3F.Name = "ConM3F";
            FormulaData _ConM3G = IF(_SMA2 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA1, -3, 0.0);
            _ConM3G.Name = "ConM3G";
            FormulaData _ConM3H = IF(_SMA3 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA1, -3, 0.0);
            _ConM3H.Name = "ConM3H";
            FormulaData _ConM3I = IF(_SMA4 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA3, -3, 0.0);
            _ConM3I.Name = "ConM3I";
            FormulaData _ConM3J = IF(_SMA4 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA1, -3, 0.0);
            _ConM3J.Name = "ConM3J";
            FormulaData _M3 = _ConM3A + _ConM3B + _ConM3C + _ConM3D + _ConM3E + _ConM3F + _ConM3G + _ConM3H + _ConM3I + _ConM3J;
            _M3.Name = "M3";
            FormulaData _ConM4A = IF(_SMA5 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA4, -4, 0.0);
            _ConM4A.Name = "ConM4A";
            FormulaData _ConM4B = IF(_SMA5 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA2, -4, 0.0);
            _ConM4B.Name = "ConM4B";
            FormulaData _ConM4C = IF(_SMA2 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA1, -4, 0.0);
            _ConM4C.Name = "ConM4C";
            FormulaData _ConM4D = IF(_SMA4 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA1, -4, 0.0);
            _ConM4D.Name = "ConM4D";
            FormulaData _M4 = _ConM4A + _ConM4B + _ConM4C + _ConM4D;
            _M4.Name = "M4";
            FormulaData _ConM5A = IF(_SMA5 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA4 & _SMA4 > _SMA2, -5, 0.0);
            _ConM5A.Name = "ConM5A";
            FormulaData _ConM5B = IF(_SMA3 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA1, -5, 0.0);
            _ConM5B.Name = "ConM5B";
            FormulaData _ConM5C = IF(_SMA5 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA3, -5, 0.0);
            _ConM5C.Name = "ConM5C";
            FormulaData _ConM5D = IF(_SMA3 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA2, -5, 0.0);
            _ConM5D.Name = "ConM5D";
            FormulaData _ConM5E = IF(_SMA4 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA3, -5, 0.0);
            _ConM5E.Name = "ConM5E";
            FormulaData _ConM5F = IF(_SMA4 > _SMA2 & _SMA2 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA1, -5, 0.0);
            _ConM5F.Name = "ConM5F";
            FormulaData _M5 = _ConM5A + _ConM5B + _ConM5C + _ConM5D + _ConM5E + _ConM5F;
            _M5.Name = "M5";
            FormulaData _ConM6A = IF(_SMA5 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA1, -6, 0.0);
            _ConM6A.Name = "ConM6A";
            FormulaData _ConM6B = IF(_SMA3 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA2, -6, 0.0);
            _ConM6B.Name = "ConM6B";
            FormulaData _ConM6C = IF(_SMA3 > _SMA4 & _SMA4 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA1, -6, 0.0);
            _ConM6C.Name = "ConM6C";
            FormulaData _ConM6D = IF(_SMA5 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA2 & _SMA2 > _SMA3, -6, 0.0);
            _ConM6D.Name = "ConM6D";
            FormulaData _ConM6E = IF(_SMA4 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA2, -6, 0.0);
            _ConM6E.Name = "ConM6E";
            FormulaData _ConM6F = IF(_SMA4 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA1 & _SMA1 > _SMA2, -6, 0.0);
            _ConM6F.Name = "ConM6F";
            FormulaData _ConM6G = IF(_SMA4 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA3, -6, 0.0);
            _ConM6G.Name = "ConM6G";
            FormulaData _M6 = _ConM6A + _ConM6B + _ConM6C + _ConM6D + _ConM6E + _ConM6F + _ConM6G;
            _M6.Name = "M6";
            FormulaData _ConM7A = IF(_SMA5 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA1, -7, 0.0);
            _ConM7A.Name = "ConM7A";
            FormulaData _ConM7B = IF(_SMA5 > _SMA2 & _SMA2 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA1, -7, 0.0);
            _ConM7B.Name = "ConM7B";
            FormulaData _ConM7C = IF(_SMA3 > _SMA5 & _SMA5 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA1, -7, 0.0);
            _ConM7C.Name = "ConM7C";
            FormulaData _ConM7D = IF(_SMA5 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA3 & _SMA3 > _SMA2, -7, 0.0);
            _ConM7D.Name = "ConM7D";
            FormulaData _ConM7E = IF(_SMA5 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA1 & _SMA1 > _SMA3, -7, 0.0);
            _ConM7E.Name = "ConM7E";
            FormulaData _ConM7F = IF(_SMA4 > _SMA3 & _SMA3 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA1, -7, 0.0);
            _ConM7F.Name = "ConM7F";
            FormulaData _M7 = _ConM7A + _ConM7B + _ConM7C + _ConM7D + _ConM7E + _ConM7F;
            _M7.Name = "M7";
            FormulaData _ConM8A = IF(_SMA5 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA1 & _SMA1 > _SMA2, -8, 0.0);
            _ConM8A.Name = "ConM8A";
            FormulaData _ConM8B = IF(_SMA4 > _SMA5 & _SMA5 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA1, -8, 0.0);
            _ConM8B.Name = "ConM8B";
            FormulaData _ConM8C = IF(_SMA4 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA2, -8, 0.0);
            _ConM8C.Name = "ConM8C";
            FormulaData _M8 = _ConM8A + _ConM8B + _ConM8C;
            _M8.Name = "M8";
            FormulaData _ConM9A = IF(_SMA5 > _SMA3 & _SMA3 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA1, -9, 0.0);
            _ConM9A.Name = "ConM9A";
            FormulaData _ConM9B = IF(_SMA5 > _SMA4 & _SMA4 > _SMA2 & _SMA2 > _SMA3 & _SMA3 > _SMA1, -9, 0.0);
            _ConM9B.Name = "ConM9B";
            FormulaData _ConM9C = IF(_SMA5 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA1 & _SMA1 > _SMA2, -9, 0.0);
            _ConM9C.Name = "ConM9C";
            FormulaData _ConM9D = IF(_SMA4 > _SMA5 & _SMA5 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA1, -9, 0.0);
            _ConM9D.Name = "ConM9D";
            FormulaData _M9 = _ConM9A + _ConM9B + _ConM9C + _ConM9D;
            _M9.Name = "M9";
            // M10 is the exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores
            // -10.
            FormulaData _M10 = IF(_SMA5 > _SMA4 & _SMA4 > _SMA3 & _SMA3 > _SMA2 & _SMA2 > _SMA1, -10, 0.0);
            _M10.Name = "M10";
            // Total ranges from -10 to 10. There are 114 chain conditions and 120 strict orders of
            // five lines, so at least six orders match none and score 0, as do bars with ties.
            FormulaData _Total_28 = _P10 + _P9 + _P8 + _P7 + _P6 + _P5 + _P4 + _P3 + _P2 + _P1 + _M10 + _M9 + _M8 + _M7 + _M6 + _M5 + _M4 + _M3 + _M2 + _M1;
            _Total_28.Name = "Total";
            _Total_28.SetAttrs("Width2,ColorBlack");
            FormulaData _RT_0 = REF(_Total_28, 1.0); _RT_0.Name = "RT";
			_RT_0.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range. For example, HHV(H, 2) of 110 and
            // LLV(L, 2) of 106 give a range of 4 on that bar.
            FormulaData _AVTR_1 = MA(HHV(H, 2.0) - LLV(L, 2.0), 20.0); _AVTR_1.Name = "AVTR";
            // SD is the 20-bar deviation of that same two-bar range. Because it is never negative,
            // the seven levels below keep a fixed order.
            FormulaData _SD_2 = STD(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
            _SD_2.Name = "SD";
            // BLV7 takes the highest value over 20 bars of H - AVTR - 3 * SD. With H 110, AVTR 4
            // and SD 1, that bar contributes 103.
            FormulaData _BLV7_3 = HHV(H - _AVTR_1 - 3.0 * _SD_2, 20.0);
            _BLV7_3.Name = "BLV7";
            // BrV7 mirrors BLV7 from the low side: the lowest value over 20 bars of L + AVTR + 3 *
            // SD.
            FormulaData _BrV7_4 = LLV(L + _AVTR_1 + 3.0 * _SD_2, 20.0);
            _BrV7_4.Name = "BrV7";
            FormulaData _BLV6_5 = HHV(H - _AVTR_1 - 2.0 * _SD_2, 20.0);
            _BLV6_5.Name = "BLV6";
            FormulaData _BrV6_6 = LLV(L + _AVTR_1 + 2.0 * _SD_2, 20.0);
            _BrV6_6.Name = "BrV6";
            FormulaData _BLV5_7 = HHV(H - _AVTR_1 - _SD_2, 20.0);
            _BLV5_7.Name = "BLV5";
            FormulaData _BrV5_8 = LLV(L + _AVTR_1 + _SD_2, 20.0);
            _BrV5_8.Name = "BrV5";
            // Levels 4 use no SD offset. From level 3 on, the offset flips sign. With H 110, AVTR
            // 4 and SD 1, one bar gives 103 to 109 for BLV7 down to BLV1, so BLV7 <= BLV6 <= ...
            // <= BLV1 on every bar.
            FormulaData _BLV4_9 = HHV(H - _AVTR_1, 20.0);
            _BLV4_9.Name = "BLV4";
            FormulaData _BrV4_10 = LLV(L + _AVTR_1, 20.0);
            _BrV4_10.Name = "BrV4";
            // On the low side, the flipped offset makes BrV7 >= BrV6 >= ... >= BrV1, so both
            // stacks keep levels 7 and 1 at the ends.
            FormulaData _BLV3_11 = HHV(H - _AVTR_1 + _SD_2, 20.0);
            _BLV3_11.Name = "BLV3";
            FormulaData _BrV3_12 = LLV(L + _AVTR_1 - _SD_2, 20.0);
            _BrV3_12.Name = "BrV3";
            FormulaData _BLV2_13 = HHV(H - _AVTR_1 + 2.0 * _SD_2, 20.0);
            _BLV2_13.Name = "BLV2";
            FormulaData _BrV2_14 = LLV(L + _AVTR_1 - 2.0 * _SD_2, 20.0);
            _BrV2_14.Name = "BrV2";
            FormulaData _BLV1_15 = HHV(H - _AVTR_1 + 3.0 * _SD_2, 20.0);
            _BLV1_15.Name = "BLV1";
            FormulaData _BrV1_16 = LLV(L + _AVTR_1 - 3.0 * _SD_2, 20.0);
            _BrV1_16.Name = "BrV1";
            // A score of 0 counts as long here, so unmatched orders and ties draw the zones below
            // the highs, not above the lows.
            FormulaData _Val7_17 = IF(_Total_28 >= 0, _BLV7_3, _BrV7_4);
            _Val7_17.Name = "Val7";
			_Val7_17.SetAttrs("ColorBlack");
            FormulaData _Val6_18 = IF(_Total_28 >= 0, _BLV6_5, _BrV6_6);
            _Val6_18.Name = "Val6";
			_Val6_18.SetAttrs("ColorBlue");
            FormulaData _Val5_19 = IF(_Total_28 >= 0, _BLV5_7, _BrV5_8);
            _Val5_19.Name = "Val5";
			_Val5_19.SetAttrs("ColorCyan");
            FormulaData _Val4_20 = IF(_Total_28 >= 0, _BLV4_9, _BrV4_10);
            _Val4_20.Name = "Val4";
			_Val4_20.SetAttrs("ColorRed");
            FormulaData _Val3_21 = IF(_Total_28 >= 0, _BLV3_11, _BrV3_12);
            _Val3_21.Name = "Val3";
			_Val3_21.SetAttrs("ColorGreen");
            FormulaData _Val2_22 = IF(_Total_28 >= 0, _BLV2_13, _BrV2_14);
            _Val2_22.Name = "Val2";
			_Val2_22.SetAttrs("ColorLime");
            // Val1 is the outermost level on either side. On the long side it is the highest of
            // the seven and on the short side the lowest.
            FormulaData _Val1_23 = IF(_Total_28 >= 0, _BLV1_15, _BrV1_16);
            _Val1_23.Name = "Val1";
			_Val1_23.SetAttrs("ColorGold");
            // A condition of 1.0 keeps each fill on at every bar. The six fills shade the gaps
            // between neighbouring levels, Val1 to Val2 through Val6 to Val7, and each needs the
            // two Val lines on either side of it.
            FormulaData _ret24 = FILLRGN(1.0, _Val1_23, _Val2_22);
            _ret24.SetAttrs("Brush#45FFD700");
            FormulaData _ret25 = FILLRGN(1.0, _Val2_22, _Val3_21);
            _ret25.SetAttrs("Brush#55ADFF2F");
            FormulaData _ret26 = FILLRGN(1.0, _Val3_21, _Val4_20);
            _ret26.SetAttrs("Brush#35008000");
            FormulaData _ret27 = FILLRGN(1.0, _Val4_20, _Val5_19);
            _ret27.SetAttrs("Brush#30FF0000");
            FormulaData _ret28 = FILLRGN(1.0, _Val5_19, _Val6_18);
            _ret28.SetAttrs("Brush#2000FFFF");
            FormulaData _ret29 = FILLRGN(1.0, _Val6_18, _Val7_17);
            _ret29.SetAttrs("Brush#30D3D3D3");
            // disable text output
            SETTEXTVISIBLE(_Val7_17, false);
            SETTEXTVISIBLE(_Val6_18, false);
            SETTEXTVISIBLE(_Val5_19, false);
            SETTEXTVISIBLE(_Val4_20, false);
            SETTEXTVISIBLE(_Val3_21, false);
            SETTEXTVISIBLE(_Val2_22, false);
            SETTEXTVISIBLE(_Val1_23, false);
            // disable text output // END

            FormulaData _DD_0 = REF(MA((H + L + C) / 3.0, 3.0), 1.0); _DD_0.Name = "DD";
			// DD, built above, is the 3-bar average of the typical price, shifted by one bar. With
			// typical prices 99, 100 and 101 on the three bars before, DD is 100.
			_DD_0.SetAttrs("Width2,ColorDarkGreen");
            // DD1 shifts DD by one more bar, so the pair compares the last 3-bar average with the
            // one before it.
            FormulaData _DD1_1 = REF(_DD_0, 1.0); _DD1_1.Name = "DD1";
			_DD1_1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average over 15 bars. It is drawn wider and in
            // red, apart from the DD pair.
            FormulaData _WD_2 = REF(MA((H + L + C) / 3.0, 15.0), 1.0); _WD_2.Name = "WD";
			_WD_2.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1, so the DALDARA 22 tests work whichever of the two is
            // higher.
            FormulaData _PLmx_3 = MAX(new FormulaData[] { _DD_0, _DD1_1 });
            _PLmx_3.Name = "PLmx";
            FormulaData _PLmn_4 = MIN(new FormulaData[] { _DD_0, _DD1_1 });
            _PLmn_4.Name = "PLmn";
            // disable text output
            SETTEXTVISIBLE(_DD_0, false);
            SETTEXTVISIBLE(_DD1_1, false);
            SETTEXTVISIBLE(_WD_2, false);
            // disable text output // END
            FormulaData _ret7 = FILLRGN((_DD_0 > _DD1_1), _DD_0, _DD1_1);
			_ret7.SetAttrs("Brush#5000FF00");
            FormulaData _ret8 = FILLRGN((_DD_0 < _DD1_1), _DD_0, _DD1_1);
			_ret8.SetAttrs("Brush#80008000");
			
            // Each filter smooths the open-close midpoint (OPEN + CLOSE) / 2. Periods rise by 5
            // from 5 to 100 for B1 to B20.
            FormulaData _B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 5.0);
            _B1.Name = "B1";
            FormulaData _B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 10.0);
            _B2.Name = "B2";
            FormulaData _B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0);
            _B3.Name = "B3";
            FormulaData _B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 20.0);
            _B4.Name = "B4";
            FormulaData _B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 25.0);
            _B5.Name = "B5";
            FormulaData _B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0);
            _B6.Name = "B6";
            FormulaData _B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 35.0);
            _B7.Name = "B7";
            FormulaData _B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 40.0);
            _B8.Name = "B8";
            FormulaData _B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0);
            _B9.Name = "B9";
            FormulaData _B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 50.0);
            _B10.Name = "B10";
            FormulaData _B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 55.0);
            _B11.Name = "B11";
            FormulaData _B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0);
            _B12.Name = "B12";
            FormulaData _B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 65.0);
            _B13.Name = "B13";
            FormulaData _B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 70.0);
            _B14.Name = "B14";
            FormulaData _B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 75.0);
            _B15.Name = "B15";
            FormulaData _B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 80.0);
            _B16.Name = "B16";
            FormulaData _B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 85.0);
            _B17.Name = "B17";
            FormulaData _B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 90.0);
            _B18.Name = "B18";
            FormulaData _B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 95.0);
            _B19.Name = "B19";
            FormulaData _B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 100.0);
            _B20.Name = "B20";
            // From B21 the step becomes 10, giving periods 110 to 200 for B21 to B30.
            FormulaData _B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 110.0);
            _B21.Name = "B21";
            FormulaData _B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120.0);
            _B22.Name = "B22";
            FormulaData _B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 130.0);
            _B23.Name = "B23";
            FormulaData _B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 140.0);
            _B24.Name = "B24";
            FormulaData _B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 150.0);
            _B25.Name = "B25";
            FormulaData _B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 160.0);
            _B26.Name = "B26";
            FormulaData _B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 170.0);
            _B27.Name = "B27";
            FormulaData _B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 180.0);
            _B28.Name = "B28";
            FormulaData _B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 190.0);
            _B29.Name = "B29";
            FormulaData _B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 200.0);
            _B30.Name = "B30";
            // Each A is 1 when the first filter over the second is above 1, else 0. The pairs
            // always set period 5k against 10k, as here with B1 at 5 and B2 at 10. For positive
            // prices, 1 means the faster filter sits above the slower one.
            FormulaData _A1 = IF((_B1 / _B2 > 1), 1, 0.0);
            _A1.Name = "A1";
            FormulaData _A2 = IF((_B2 / _B4 > 1), 1, 0.0);
            _A2.Name = "A2";
            FormulaData _A3 = IF((_B3 / _B6 > 1), 1, 0.0);
            _A3.Name = "A3";
            FormulaData _A4 = IF((_B4 / _B8 > 1), 1, 0.0);
            _A4.Name = "A4";
            FormulaData _A5 = IF((_B5 / _B10 > 1), 1, 0.0);
            _A5.Name = "A5";
            FormulaData _A6 = IF((_B6 / _B12 > 1), 1, 0.0);
            _A6.Name = "A6";
            FormulaData _A7 = IF((_B7 / _B14 > 1), 1, 0.0);
            _A7.Name = "A7";
            FormulaData _A8 = IF((_B8 / _B16 > 1), 1, 0.0);
            _A8.Name = "A8";
            FormulaData _A9 = IF((_B9 / _B18 > 1), 1, 0.0);
            _A9.Name = "A9";
            FormulaData _A10 = IF((_B10 / _B20 > 1), 1, 0.0);
            _A10.Name = "A10";
            // From A11 the slower filter is B(k + 10) rather than B(2k), which still doubles the
            // period because of the wider step. B11 at 55 pairs with B21 at 110, and B20 at 100
            // with B30 at 200.
            FormulaData _A11 = IF((_B11 / _B21 > 1), 1, 0.0);
            _A11.Name = "A11";
            FormulaData _A12 = IF((_B12 / _B22 > 1), 1, 0.0);
            _A12.Name = "A12";
            FormulaData _A13 = IF((_B13 / _B23 > 1), 1, 0.0);
            _A13.Name = "A13";
            FormulaData _A14 = IF((_B14 / _B24 > 1), 1, 0.0);
            _A14.Name = "A14";
            FormulaData _A15 = IF((_B15 / _B25 > 1), 1, 0.0);
            _A15.Name = "A15";
            FormulaData _A16 = IF((_B16 / _B26 > 1), 1, 0.0);
            _A16.Name = "A16";
            FormulaData _A17 = IF((_B17 / _B27 > 1), 1, 0.0);
            _A17.Name = "A17";
            FormulaData _A18 = IF((_B18 / _B28 > 1), 1, 0.0);
            _A18.Name = "A18";
            FormulaData _A19 = IF((_B19 / _B29 > 1), 1, 0.0);
            _A19.Name = "A19";
            FormulaData _A20 = IF((_B20 / _B30 > 1), 1, 0.0);
            _A20.Name = "A20";
            // Reusing the Total variable here replaces the ordering score with a count of filter
            // pairs. Everything above this line, including Val1 to Val7, already holds the
            // ordering score, so moving this line earlier would change which side of the range
            // zones is drawn. DALDARA 1 below reads this count, not the ordering score.
            _Total_28 = _A1 + _A2 + _A3 + _A4 + _A5 + _A6 + _A7 + _A8 + _A9 + _A10 + _A11 + _A12 + _A13 + _A14 + _A15 + _A16 + _A17 + _A18 + _A19 + _A20;
            // This Total counts how many of the 20 pairs have the faster filter on top, so it lies
            // between 0 and 20. For example, 14 pairs on top gives 14.
            _Total_28.Name = "Total";
			_Total_28.SetAttrs("Width3,ColorBlack");
            FormulaData _TotalA_9 = MA(_Total_28, 5.0); _TotalA_9.Name = "TotalA";
			_TotalA_9.SetAttrs("Width3,ColorRed");

            // A close equal to the previous one counts as up here. CloseDn uses a strict <, so on
            // every bar after the first exactly one of the two holds.
            FormulaData Closeup_30 = (CLOSE >= REF(CLOSE, 1.0));
            Closeup_30.Name = "Closeup";
            FormulaData CloseDn_31 = (CLOSE < REF(CLOSE, 1.0)); CloseDn_31.Name = "CloseDn";

            // Bar colouring depends on DALDARA. DALDARA 1 compares Total with its value on the previous
            // bar. DALDARA 2 to 21 each read one filter pair, A1 to A20. This series paints the bars
            // that close up when the chosen test is off. Any other DALDARA value gives NaN, so nothing
            // is drawn here.
            FormulaData _AA1 = IF(DALDARA == 1 & _Total_28 < REF(_Total_28, 1.0) & Closeup_30, STOCK, IF(DALDARA == 2 & _A1 == 0 & Closeup_30, STOCK, IF(DALDARA == 3 & _A2 == 0 & Closeup_30, STOCK, IF(DALDARA == 4 & _A3 == 0 & Closeup_30, STOCK, IF(DALDARA == 5 & _A4 == 0 & Closeup_30, STOCK, IF(DALDARA == 6 & _A5 == 0 & Closeup_30, STOCK, IF(DALDARA == 7 & _A6 == 0 & Closeup_30, STOCK, IF(DALDARA == 8 & _A7 == 0 & Closeup_30, STOCK, IF(DALDARA == 9 & _A8 == 0 & Closeup_30, STOCK, IF(DALDARA == 10 & _A9 == 0 & Closeup_30, STOCK, IF(DALDARA == 11 & _A10 == 0 & Closeup_30, STOCK, IF(DALDARA == 12 & _A11 == 0 & Closeup_30, STOCK, IF(DALDARA == 13 & _A12 == 0 & Closeup_30, STOCK, IF(DALDARA == 14 & _A13 == 0 & Closeup_30, STOCK, IF(DALDARA == 15 & _A14 == 0 & Closeup_30, STOCK, IF(DALDARA == 16 & _A15 == 0 & Closeup_30, STOCK, IF(DALDARA == 17 & _A16 == 0 & Closeup_30, STOCK, IF(DALDARA == 18 & _A17 == 0 & Closeup_30, STOCK, IF(DALDARA == 19 & _A18 == 0 & Closeup_30, STOCK, IF(DALDARA == 20 & _A19 == 0 & Closeup_30, STOCK, IF(DALDARA == 21 & _A20 == 0 & Closeup_30, STOCK, double.NaN)))))))))))))))))))));
            _AA1.Name = "AA1";
			_AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats every test in AA1 but needs a down close. Both are outlined in dark red,
            // and AA2 is filled dark red where AA1 is filled white. Example for DALDARA 1: Total
            // 12 after 14 fell, so a bar closing at or above the previous close lands in AA1 and a
            // lower close in AA2.
            FormulaData _AA2 = IF(DALDARA == 1 & _Total_28 < REF(_Total_28, 1.0) & CloseDn_31, STOCK, IF(DALDARA == 2 & _A1 == 0 & CloseDn_31, STOCK, IF(DALDARA == 3 & _A2 == 0 & CloseDn_31, STOCK, IF(DALDARA == 4 & _A3 == 0 & CloseDn_31, STOCK, IF(DALDARA == 5 & _A4 == 0 & CloseDn_31, STOCK, IF(DALDARA == 6 & _A5 == 0 & CloseDn_31, STOCK, IF(DALDARA == 7 & _A6 == 0 & CloseDn_31, STOCK, IF(DALDARA == 8 & _A7 == 0 & CloseDn_31, STOCK, IF(DALDARA == 9 & _A8 == 0 & CloseDn_31, STOCK, IF(DALDARA == 10 & _A9 == 0 & CloseDn_31, STOCK, IF(DALDARA == 11 & _A10 == 0 & CloseDn_31, STOCK, IF(DALDARA == 12 & _A11 == 0 & CloseDn_31, STOCK, IF(DALDARA == 13 & _A12 == 0 & CloseDn_31, STOCK, IF(DALDARA == 14 & _A13 == 0 & CloseDn_31, STOCK, IF(DALDARA == 15 & _A14 == 0 & CloseDn_31, STOCK, IF(DALDARA == 16 & _A15 == 0 & CloseDn_31, STOCK, IF(DALDARA == 17 & _A16 == 0 & CloseDn_31, STOCK, IF(DALDARA == 18 & _A17 == 0 & CloseDn_31, STOCK, IF(DALDARA == 19 & _A18 == 0 & CloseDn_31, STOCK, IF(DALDARA == 20 & _A19 == 0 & CloseDn_31, STOCK, IF(DALDARA == 21 & _A20 == 0 & CloseDn_31, STOCK, double.NaN)))))))))))))))))))));
            _AA2.Name = "AA2";
			_AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The chosen test is on here. For DALDARA 1 that means Total did not fall from the
            // previous bar, and for DALDARA 2 to 21 it means the selected A is 1.
            FormulaData _AA3 = IF(DALDARA == 1 & _Total_28 >= REF(_Total_28, 1.0) & Closeup_30, STOCK, IF(DALDARA == 2 & _A1 == 1 & Closeup_30, STOCK, IF(DALDARA == 3 & _A2 == 1 & Closeup_30, STOCK, IF(DALDARA == 4 & _A3 == 1 & Closeup_30, STOCK, IF(DALDARA == 5 & _A4 == 1 & Closeup_30, STOCK, IF(DALDARA == 6 & _A5 == 1 & Closeup_30, STOCK, IF(DALDARA == 7 & _A6 == 1 & Closeup_30, STOCK, IF(DALDARA == 8 & _A7 == 1 & Closeup_30, STOCK, IF(DALDARA == 9 & _A8 == 1 & Closeup_30, STOCK, IF(DALDARA == 10 & _A9 == 1 & Closeup_30, STOCK, IF(DALDARA == 11 & _A10 == 1 & Closeup_30, STOCK, IF(DALDARA == 12 & _A11 == 1 & Closeup_30, STOCK, IF(DALDARA == 13 & _A12 == 1 & Closeup_30, STOCK, IF(DALDARA == 14 & _A13 == 1 & Closeup_30, STOCK, IF(DALDARA == 15 & _A14 == 1 & Closeup_30, STOCK, IF(DALDARA == 16 & _A15 == 1 & Closeup_30, STOCK, IF(DALDARA == 17 & _A16 == 1 & Closeup_30, STOCK, IF(DALDARA == 18 & _A17 == 1 & Closeup_30, STOCK, IF(DALDARA == 19 & _A18 == 1 & Closeup_30, STOCK, IF(DALDARA == 20 & _A19 == 1 & Closeup_30, STOCK, IF(DALDARA == 21 & _A20 == 1 & Closeup_30, STOCK, double.NaN)))))))))))))))))))));
            _AA3.Name = "AA3";
			_AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA3 and AA4 take the opposite test to AA1 and AA2, split the same way by close
            // direction. For DALDARA 1 to 21 each test is either on or off. A is always 0 or 1 and
            // Total either fell or did not, so on each bar at most one of AA1 to AA4 draws the
            // bar.
            FormulaData _AA4 = IF(DALDARA == 1 & _Total_28 >= REF(_Total_28, 1.0) & CloseDn_31, STOCK, IF(DALDARA == 2 & _A1 == 1 & CloseDn_31, STOCK, IF(DALDARA == 3 & _A2 == 1 & CloseDn_31, STOCK, IF(DALDARA == 4 & _A3 == 1 & CloseDn_31, STOCK, IF(DALDARA == 5 & _A4 == 1 & CloseDn_31, STOCK, IF(DALDARA == 6 & _A5 == 1 & CloseDn_31, STOCK, IF(DALDARA == 7 & _A6 == 1 & CloseDn_31, STOCK, IF(DALDARA == 8 & _A7 == 1 & CloseDn_31, STOCK, IF(DALDARA == 9 & _A8 == 1 & CloseDn_31, STOCK, IF(DALDARA == 10 & _A9 == 1 & CloseDn_31, STOCK, IF(DALDARA == 11 & _A10 == 1 & CloseDn_31, STOCK, IF(DALDARA == 12 & _A11 == 1 & CloseDn_31, STOCK, IF(DALDARA == 13 & _A12 == 1 & CloseDn_31, STOCK, IF(DALDARA == 14 & _A13 == 1 & CloseDn_31, STOCK, IF(DALDARA == 15 & _A14 == 1 & CloseDn_31, STOCK, IF(DALDARA == 16 & _A15 == 1 & CloseDn_31, STOCK, IF(DALDARA == 17 & _A16 == 1 & CloseDn_31, STOCK, IF(DALDARA == 18 & _A17 == 1 & CloseDn_31, STOCK, IF(DALDARA == 19 & _A18 == 1 & CloseDn_31, STOCK, IF(DALDARA == 20 & _A19 == 1 & CloseDn_31, STOCK, IF(DALDARA == 21 & _A20 == 1 & CloseDn_31, STOCK, double.NaN)))))))))))))))))))));
            _AA4.Name = "AA4";
			_AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours each bar by where the close sits against the pair DD and DD1. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData _AA5 = IF(DALDARA == 22 & CLOSE < _PLmn_4 & Closeup_30, STOCK, double.NaN);
            _AA5.Name = "AA5";
			_AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA6 = IF(DALDARA == 22 & CLOSE < _PLmn_4 & CloseDn_31, STOCK, double.NaN);
            _AA6.Name = "AA6";
			_AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above the higher of DD and DD1 are blue. Example: DD 101 and DD1 99
            // give PLmx 101 and PLmn 99, so a close of 98 is red, 101 is blue and 100 is gold.
            FormulaData _AA7 = IF(DALDARA == 22 & CLOSE >= _PLmx_3 & Closeup_30, STOCK, double.NaN);
            _AA7.Name = "AA7";
			_AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA8 = IF(DALDARA == 22 & CLOSE >= _PLmx_3 & CloseDn_31, STOCK, double.NaN);
            _AA8.Name = "AA8";
			_AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and this gold range is empty, so every close is
            // either red or blue.
            FormulaData _AA9 = IF(DALDARA == 22 & CLOSE >= _PLmn_4 & CLOSE < _PLmx_3 & Closeup_30, STOCK, double.NaN);
            _AA9.Name = "AA9";
			_AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA10 = IF(DALDARA == 22 & CLOSE >= _PLmn_4 & CLOSE < _PLmx_3 & CloseDn_31, STOCK, double.NaN);
            _AA10.Name = "AA10";
			_AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-way split to Tenkan and Kijun, through MnTK and MxTK.
            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData _AA11 = IF(DALDARA == 23 & CLOSE < _MnTK_14 & Closeup_30, STOCK, double.NaN);
            _AA11.Name = "AA11";
			_AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _AA12 = IF(DALDARA == 23 & CLOSE < _MnTK_14 & CloseDn_31, STOCK, double.NaN);
            _AA12.Name = "AA12";
			_AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The blue split for DALDARA 23 uses the higher of Tenkan and Kijun. For example,
            // Tenkan 105 and Kijun 103 turn a close of 105 or more blue.
            FormulaData _AA13 = IF(DALDARA == 23 & CLOSE >= _MxTK_15 & Closeup_30, STOCK, double.NaN);
            _AA13.Name = "AA13";
			_AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _AA14 = IF(DALDARA == 23 & CLOSE >= _MxTK_15 & CloseDn_31, STOCK, double.NaN);
            _AA14.Name = "AA14";
			_AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan 105 and Kijun 103, closes from 103 up to just under 105 are gold. When
            // the two lines are equal this range is empty, as with DD and DD1.
            FormulaData _AA15 = IF(DALDARA == 23 & CLOSE >= _MnTK_14 & CLOSE < _MxTK_15 & Closeup_30, STOCK, double.NaN);
            _AA15.Name = "AA15";
			_AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _AA16 = IF(DALDARA == 23 & CLOSE >= _MnTK_14 & CLOSE < _MxTK_15 & CloseDn_31, STOCK, double.NaN);
            _AA16.Name = "AA16";
			_AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // disable output
            SETTEXTVISIBLE(_AA1, false);
            SETTEXTVISIBLE(_AA2, false);
            SETTEXTVISIBLE(_AA3, false);
            SETTEXTVISIBLE(_AA4, false);
            SETTEXTVISIBLE(_AA5, false);
            SETTEXTVISIBLE(_AA6, false);
            SETTEXTVISIBLE(_AA7, false);
            SETTEXTVISIBLE(_AA8, false);
            SETTEXTVISIBLE(_AA9, false);
            SETTEXTVISIBLE(_AA10, false);
            SETTEXTVISIBLE(_AA11, false);
            SETTEXTVISIBLE(_AA12, false);
            SETTEXTVISIBLE(_AA13, false);
            SETTEXTVISIBLE(_AA14, false);
            SETTEXTVISIBLE(_AA15, false);
            // The package returned next lists the bands, the seven Val levels, their six fills,
            // DD, DD1, WD, the two DD fills and AA1 to AA16, in that order.
            SETTEXTVISIBLE(_AA16, false);
            // disable output // END
            return new FormulaPackage(new FormulaData[] { _MID_0, _HL_1, _LL_2, _HL2_3, _LL2_4, _Val7_17, _Val6_18, _Val5_19, _Val4_20, _Val3_21, _Val2_22, _Val1_23, _ret24, _ret25, _ret26, _ret27, _ret28, _ret29, _DD_0, _DD1_1, _WD_2, _ret7, _ret8, _AA1, _AA2, _AA3, _AA4, _AA5, _AA6, _AA7, _AA8, _AA9, _AA10, _AA11, _AA12, _AA13, _AA14, _AA15, _AA16 }, "");
        }

        /// <summary>
        /// Fixed display name returned for this study.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
