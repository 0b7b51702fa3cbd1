/*
 * Builds one chart formula that turns the provider's price bars into overlay series. Run first
 * binds the data provider, then derives every series as a whole-column expression in dependency
 * order. It produces a lagged typical-price mid-line with deviation bands, and Ichimoku-style
 * lines whose strict ordering with Close is scored from +10 to -10. It adds seven volatility stop
 * levels whose long or short side follows the sign of that score, a short lagged ribbon, and a
 * weighted rate-of-change composite. Bar paint series are gated by DALDARA. Run reads its settings
 * from public double fields whose names match the parameters registered in the constructor, and
 * returns a FormulaPackage of the series to plot.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;
namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that draws deviation bands around a lagged typical-price average. It also
    /// draws seven volatility stop levels, whose side is picked by a trend-order score, and a short
    /// ribbon. It paints price bars by one of three colour schemes chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_3_4_6_10_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Public double fields, one for each of the eleven AddParam calls in the constructor,
        /// holding the settings Run reads.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Window length for both the typical-price mean behind MID and the standard deviation of
        /// Close that sizes all four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner band pair HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer band pair HL2 and LL2.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Look-back for the Tenkan midpoint, which is also one of the five series in the order
        /// score.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for the Kijun midpoint; it also sets the shift of SenkouA, SenkouB and Chikou,
        /// and twice this value is the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Treated as a switch: 0 makes the Chikou series all NaN, and any other value gives the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colouring scheme compared with == 1, 2 and 3 in Run, so a fractional
        /// value matches none of them.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers each setting as a name plus three numeric strings, which read as default,
        /// lower limit and upper limit; for example BBN defaults to 60 within 10 to 100.
        /// </summary>
        public DALDARA_HK_Pring_KST_3_4_6_10_w_ICDevStop_BB60_PL_Dots()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "17", "3", "400");
            AddParam("N3", "5", "2", "200");
            AddParam("Type1", "5", "1", "8");
            AddParam("BBN", "60", "10", "100");
            // With the defaults 1 and 2, the inner bands sit one deviation from MID and the outer
            // bands two.
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // The 0 to 1 range makes this parameter an on/off switch for the Chikou line.
            AddParam("Chikou_Plt", "0", "0", "1");
            // The lower limit 0 lets the user turn bar painting off entirely.
            AddParam("DALDARA ", "1", "0", "3");
        }
        /// <summary>
        /// Each operator below combines whole series bar by bar, so the method is a straight chain
        /// of definitions with no loop. Later steps depend on earlier names such as Total, PLmn and
        /// MnTK, so the order of definitions cannot be freely rearranged.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else because H, L, C, CLOSE and STOCK used below are price
            // series drawn from this provider.
            DataProvider = DP;
            //===================================================
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            //===================================================
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The deviation is taken over BBN bars on the current bar, while MID is the previous
            // bar's mean, so the centre is lagged and the width is not. Example: MID 100,
            // deviation 2, PZ1 1 gives HL 102 and LL 98; PZ2 2 gives HL2 104 and LL2 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of all five band lines so only the lines themselves show.
            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);
            //===================================================
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // windows; highs up to 110 and lows down to 90 give 100.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads the close KIJUNPERIOD bars later than the current bar;
            // with the switch at 0 the whole series is NaN instead.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));//CHIKOU LINE
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // Midpoint of Tenkan and Kijun taken from KIJUNPERIOD bars earlier; with the default
            // 26, bar t uses the value computed at bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high/low range over twice KIJUNPERIOD bars (52 by default), shifted
            // by the same KIJUNPERIOD bars as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            //======================================================
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and upper edges of the zone between Tenkan and Kijun
            // that paint scheme 3 tests the close against.
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 are the five series whose ordering is scored: Close, Tenkan, Kijun,
            // SenkouA and SenkouB in that order.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            //==========10
            FormulaData con10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
            // Each rule is a strict chain over all five series, so it matches exactly one ordering
            // of them. The top order Close > Tenkan > Kijun > SenkouA > SenkouB scores 10.
            // Example: 105, 104, 103, 102, 101 gives 10 here and 0 in every other rule.
            con10.Name = "P10";
            //==========9
            FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
            Con9D.Name = "Con9D";
            // Rules of one score level are added together, and each rule alone contributes its
            // score or 0 on a bar.
            FormulaData con9 = Con9A + Con9B + Con9C + Con9D;
            con9.Name = "P9";
            //==========8
            FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
            Con8C.Name = "Con8C";
            FormulaData con8 = Con8A + Con8B + Con8C;
            con8.Name = "P8";
            //==========7
            FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
            Con7F.Name = "Con7F";
            // Six orderings share score 7; the counts per level differ, and from +10 to +1 they
            // are 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10.
            FormulaData con7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            con7.Name = "P7";
            //=========6
            FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
            Con6G.Name = "Con6G";
            FormulaData con6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            con6.Name = "P6";
            //=========5
            FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
            Con5F.Name = "Con5F";
            FormulaData con5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            con5.Name = "P5";
            //=============4
            FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
            Con4D.Name = "Con4D";
            FormulaData con4 = Con4A + Con4B + Con4C + Con4D;
            con4.Name = "P4";
            // =============3
            FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
            Con3J.Name = "Con3J";
            FormulaData con3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            con3.Name = "P3";
            //==============2
            FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
            Con2F.Name = "Con2F";
            FormulaData con2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            con2.Name = "P2";
            //==============1
            FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
            Con1J.Name = "Con1J";
            FormulaData con1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            con1.Name = "P1";
            //================-1
            FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData ConM1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            ConM1.Name = "M1";
            //=================-2
            FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData ConM2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            ConM2.Name = "M2";
            //===================-3
            FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData ConM3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            ConM3.Name = "M3";
            //=====================-4
            FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData ConM4 = ConM4A + ConM4B + ConM4C + ConM4D;
            ConM4.Name = "M4";
            // =================-5
            FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData ConM5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            ConM5.Name = "M5";
            //====================-6
            FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData ConM6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            ConM6.Name = "M6";
            // =====================-7
            FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData ConM7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            ConM7.Name = "M7";
            //================-8
            FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData ConM8 = ConM8A + ConM8B + ConM8C;
            ConM8.Name = "M8";
            //====================-9
            FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData ConM9 = ConM9A + ConM9B + ConM9C + ConM9D;
            ConM9.Name = "M9";
            //===============-10
            FormulaData ConM10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);
            ConM10.Name = "M10";
            //==================PROCEDURAL
          
            FormulaData Total = con10 + con9 + con8 + con7 + con6 + con5 + con4 + con3 + con2 + con1 + ConM10 + ConM9 + ConM8 + ConM7 + ConM6 + ConM5 + ConM4 + ConM3 + ConM2 + ConM1;
            // Total adds all twenty level groups. A tie between any two of the five series breaks
            // every strict chain, so Total is 0 on that bar, as it is for any ordering no rule
            // lists. Zero counts as the long side in the Val selection below.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // RT holds the previous bar's Total.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar mean of the two-bar range HHV(H,2) - LLV(L,2), and SD on the next
            // line is that range's 20-bar standard deviation. Together they size every stop level
            // below.
            FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";
            // Long-side levels are the 20-bar highest of high minus AVTR, shifted by -3 SD for V7
            // through 0 for V4 to +3 SD for V1. Example: high 100, AVTR 2, SD 0.5 give terms 96.5,
            // 98 and 99.5 for V7, V4 and V1 before the 20-bar maximum is taken.
            FormulaData BLV7 = HHV(((H - AVTR) - 3 * SD), 20);//V7
            BLV7.Name = "BLV7";
            // Short-side levels mirror the long side from the low: 20-bar lowest of low plus AVTR,
            // +3 SD for V7 down to -3 SD for V1. Low 90 with the same AVTR and SD gives 93.5, 92
            // and 90.5.
            FormulaData BrV7 = LLV(((L + AVTR) + 3 * SD), 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(((H - AVTR) - 2 * SD), 20);//V6
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(((L + AVTR) + 2 * SD), 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(((H - AVTR) - SD), 20);//V5
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(((L + AVTR) + SD), 20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(((H - AVTR)), 20);//V4
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(((L + AVTR)), 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(((H - AVTR) + SD), 20);//V3
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(((L + AVTR) - SD), 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(((H - AVTR) + 2 * SD), 20);//V2
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(((L + AVTR) - 2 * SD), 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(((H - AVTR) + 3 * SD), 20);//V1
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(((L + AVTR) - 3 * SD), 20);
            BrV1.Name = "BrV1";
            // Each Val line takes the long level when Total >= 0 and the short level otherwise, so
            // a sign change of Total moves all seven lines to the other side of price on that same
            // bar.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // A FILLRGN condition of 1 shades on every bar, giving six bands between neighbouring
            // levels, from Val1-Val2 out to Val6-Val7.
            FormulaData AA1 = FILLRGN(1, Val1, Val2); AA1.SetAttrs("Brush#45FFD700");
            FormulaData AA2 = FILLRGN(1, Val2, Val3); AA2.SetAttrs("Brush#55ADFF2F");
            FormulaData AA3 = FILLRGN(1, Val3, Val4); AA3.SetAttrs("Brush#35008000");
            FormulaData AA4 = FILLRGN(1, Val4, Val5); AA4.SetAttrs("Brush#30FF0000");
            FormulaData AA5 = FILLRGN(1, Val5, Val6); AA5.SetAttrs("Brush#2000FFFF");
            FormulaData AA6 = FILLRGN(1, Val6, Val7); AA6.SetAttrs("Brush#30D3D3D3");
            // Hides the value labels of the seven stop lines.
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false); SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            //=========================WRB
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon; both equal DD when
            // DD equals DD1.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
            // Ribn shades bars where DD rose above DD1 and Ribp bars where it fell below; on a bar
            // where they are equal neither region fills.
            FormulaData Ribn = FILLRGN(DD > DD1, DD, DD1); Ribn.SetAttrs("Brush#5000FF00");
            FormulaData Ribp = FILLRGN(DD < DD1, DD, DD1); Ribp.SetAttrs("Brush#80008000");
            //================================================================
            FormulaData KST = (EMA(ROR(C, 3), 3) * 1 + EMA(ROR(C, 4), 4) * 2 + EMA(ROR(C, 6), 6) * 3 + EMA(ROR(C, 10), 8) * 4) / 10;
            KST.Name = "KST";
            // These Con1 to Con4 are separate from the lowercase con1 to con4 scores above because
            // C# names are case-sensitive. Con1 and Con2 split KST by sign, with zero counting as
            // Con1.
            FormulaData Con1 = KST >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = KST < 0;
            Con2.Name = "Con2";
            // Con3 and Con4 compare KST with its prior bar. An unchanged KST meets neither, so all
            // four state flags below are 0 on such a bar and scheme 1 paints nothing there.
            FormulaData Con3 = KST > REF(KST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = KST < REF(KST, 1);
            Con4.Name = "Con4";
            // The four flags are the sign/direction combinations of KST, each 1 or 0, and at most
            // one is 1 on a bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");
            //==========================================================================================
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA picks the bar colouring scheme: 1 for KST state, 2 for position against the
            // ribbon, 3 for position against Tenkan and Kijun. Any other value leaves every
            // painted series NaN. In each pair the Closeup variant has a white brush and the
            // CloseDn variant is filled.
            FormulaData AA7 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA1"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA8 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, Double.NaN); AA8.Name = "AA2"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA9 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, Double.NaN); AA9.Name = "AA3"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA10 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, Double.NaN); AA10.Name = "AA4"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA11 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, Double.NaN); AA11.Name = "AA5"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, Double.NaN); AA12.Name = "AA6"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA13 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, Double.NaN); AA13.Name = "AA7"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, Double.NaN); AA14.Name = "AA8"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            //=================================================================================
            FormulaData AA15 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA15.Name = "AA9"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA16.Name = "AA10"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA17 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA17.Name = "AA11"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA18.Name = "AA12"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA19.Name = "AA13"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA20.Name = "AA14"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //========
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA21.Name = "AA15"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA22.Name = "AA16"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA23 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA23.Name = "AA17"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA24 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA24.Name = "AA18"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA25 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, Double.NaN); AA25.Name = "AA19"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA26 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, Double.NaN); AA26.Name = "AA20"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of all twenty paint series.
            SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false); SETTEXTVISIBLE(AA21, false); SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false); SETTEXTVISIBLE(AA24, false); SETTEXTVISIBLE(AA25, false); SETTEXTVISIBLE(AA26, false);
            // The package lists the bands, stop levels and their fills, the ribbon lines and
            // fills, and the paint series. Series built above but left out, such as Total, KST and
            // Tenkan, serve only as inputs to these.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, AA1, AA2, AA3, AA4, AA5, AA6, DD, DD1, WD,
                Ribn, Ribp, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26});
        }
        /// <summary>
        /// Short display name for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Static text returned as-is, with \n line breaks: a Price expression chosen by Type1 from
        /// 1 to 8, followed by a list of parameter combinations.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
