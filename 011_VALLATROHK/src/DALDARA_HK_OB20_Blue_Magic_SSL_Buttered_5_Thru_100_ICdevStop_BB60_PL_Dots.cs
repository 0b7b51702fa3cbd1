/*
 * Computes a chart overlay in one pass of Run, building every series from the bars of the data
 * provider and the seven parameters. A BBN-bar typical-price mean, lagged one bar, gets two pairs
 * of bands from STDP of the close. Close, Tenkan, Kijun and the two lagged Senkou lines are ranked
 * into an order score. The sign of that score places seven stacked levels either under recent
 * highs or over recent lows, and the six bands between them are shaded. Three- and fifteen-bar
 * typical-price means are added, and twenty Butterworth-filtered high/low channels are each read
 * as 0 or 1 and counted. DALDARA then picks which measure colours the price bars, and the variable
 * Total holds the score for the levels before it is reused for the count.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula that draws price bands, scores how close and four trend-cloud lines are
    /// ordered, shades zones from that score, adds short pivot averages, and colours price bars by
    /// the mode chosen in DALDARA.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_ICdevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price mean behind MID, and of the STDP of the close that sets how
        /// far the four band lines sit from it.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on STDP(CLOSE, BBN) for the inner pair HL and LL. With the default of 1, they
        /// sit one STDP above and below MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2. The defaults are 2 against 1, so the outer
        /// pair lies twice as far from MID as the inner pair.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback of the Tenkan midpoint. It feeds the order score, SenkouA, and the lower and
        /// upper lines that mode 23 colours bars against.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback of the Kijun midpoint. It is also the lag applied to both Senkou lines and half
        /// the lookback of SenkouB, which is 2 * 26 = 52 bars by default.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Read only by Chikou in Run. The default of 0 leaves Chikou as NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colour mode. Run tests it with exact == comparisons against whole numbers, so a
        /// value such as 2.5 matches no branch and leaves every bar series NaN.
        /// </summary>
        public double DALDARA;

    /// <summary>
    /// Registers the seven inputs by name, each with three numeric strings. Apart from letter case,
    /// each name matches one of the fields above, for example "Pz1" and PZ1.
    /// </summary>
    public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_ICdevStop_BB60_PL_Dots()
    {
            
      this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.GENERAL);
      this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.GENERAL);
      this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.GENERAL);
      this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.GENERAL);
      this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.GENERAL);
      this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.GENERAL);
      // DALDARA picks the bar-colour mode. 1 follows the channel count, 2 to 21 each follow one
      // channel, 22 follows the pivot averages and 23 follows Tenkan and Kijun. 0 matches no mode,
      // so no bars are coloured.
      this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.GENERAL);
    }

    /// <summary>
    /// Builds each series in turn from top to bottom and returns the ones listed in the final
    /// FormulaPackage. Later series read earlier ones, so the order of steps matters, most of all
    /// around the reuse of Total.
    /// </summary>
    public override FormulaPackage Run (IDataProvider DP)
    {
        // Kept as the first step, so every series built below is created after the provider passed
        // in has been stored.
        this.DataProvider = DP;
        // MID is the mean of typical price (H + L + C) / 3 over BBN bars, taken one bar back. With
        // BBN at 60, each bar's MID averages the 60 bars ending at the previous bar, so the
        // current bar does not move its own centre line.
        FormulaData pL1 = REF(MA((H + L + C) / 3, BBN),1);
        pL1.Name = "MID";
        pL1.SetAttrs("Width3,ColorBlue");
        // The width uses STDP of the close on the current bar and is not lagged like MID. With PZ1
        // at 1 and an STDP of 2.5, a MID of 100 gives HL 102.5 and LL 97.5.
        FormulaData hL1 = pL1 + PZ1 * STDP(CLOSE, BBN);
        hL1.Name = "HL";
        hL1.SetAttrs("Width2,ColorBlack");
        FormulaData lL1 = pL1 - PZ1 * STDP(CLOSE, BBN);
        lL1.Name = "LL";
        lL1.SetAttrs("Width2,ColorBlack");
        // Same construction with PZ2. With PZ2 at 2, those numbers give HL2 105 and LL2 95.
        FormulaData hL1plt = pL1 + PZ2 * STDP(CLOSE, BBN);
        hL1plt.Name = "HL2";
        hL1plt.SetAttrs("Width2,ColorBlack");
        FormulaData lL1plt = pL1 - PZ2 * STDP(CLOSE, BBN);
        lL1plt.Name = "LL2";
        lL1plt.SetAttrs("Width2,ColorBlack");
        // Turns off the value text of the five band lines. The lines themselves stay in the
        // returned package.
        SETTEXTVISIBLE(pL1, false);
        SETTEXTVISIBLE(hL1, false);
        SETTEXTVISIBLE(lL1, false);
        SETTEXTVISIBLE(hL1plt, false);
        SETTEXTVISIBLE(lL1plt, false);

        // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD bars. A
        // 9-bar high of 110 and a 9-bar low of 100 give 105.
        FormulaData TenkanSen = (HHV (H, TENKANPERIOD) + LLV (L, TENKANPERIOD))/2;
        TenkanSen.Name = "Tenkan";
        TenkanSen.SetAttrs("ColorCyan");
        // Kijun uses the same midpoint over KIJUNPERIOD bars, 26 by default.
        FormulaData KijunSen = (HHV (H, KIJUNPERIOD) + LLV (L, KIJUNPERIOD))/2;
        KijunSen.Name = "Kijun";
        KijunSen.SetAttrs("ColorMagenta");
        // Chikou is NaN on every bar while CHIKOU_PLT is 0. Any other value gives REF of the close
        // with a negative offset of KIJUNPERIOD.
        FormulaData ChikouSpan = IF (CHIKOU_PLT == 0, NaN, REF (C, - KIJUNPERIOD));
        ChikouSpan.Name = "Chikou";
        ChikouSpan.SetAttrs("ColorBlack");

        // SenkouA averages Tenkan and Kijun, and REF takes that average from KIJUNPERIOD bars
        // back. The score below therefore compares today's close with the cloud value from 26 bars
        // earlier by default.
        FormulaData SenkouA = REF ((TenkanSen + KijunSen) / 2, KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
        // SenkouB is the midpoint of a 2 * KIJUNPERIOD bar range, lagged by the same KIJUNPERIOD
        // bars as SenkouA.
        FormulaData SenkouB = REF ((HHV (H, 2 * KIJUNPERIOD) + LLV (L, 2 * KIJUNPERIOD))/2, KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
        // The lower and upper of Tenkan and Kijun on each bar. Mode 23 colours bars by where the
        // close sits against these two.
        FormulaData MnTK = MIN ( new FormulaData[] {TenkanSen, KijunSen});
        MnTK.Name = "MnTK";
        FormulaData MxTK = MAX ( new FormulaData[] {TenkanSen, KijunSen});
        MxTK.Name = "MxTK";
        FormulaData BLTK = TenkanSen >= KijunSen;
        BLTK.Name = "BLTK";
        FormulaData BRTK = TenkanSen < KijunSen;
        BRTK.Name = "BRTK";

        // SMA1 to SMA5 are the five lines ranked below, in this order: close, Tenkan, Kijun,
        // SenkouA, SenkouB. Each Con test below is written in terms of these five.
        FormulaData SMA1 = CLOSE;
        SMA1.Name = "SMA1";
        FormulaData SMA2 = TenkanSen.Clone();
        SMA2.Name = "SMA2";
        FormulaData SMA3 = KijunSen.Clone();
        SMA3.Name = "SMA3";
        FormulaData SMA4 = SenkouA.Clone();
        SMA4.Name = "SMA4";
        FormulaData SMA5 = SenkouB.Clone();
        SMA5.Name = "SMA5";

        // P10 scores 10 only for the strict order close > Tenkan > Kijun > SenkouA > SenkouB. For
        // example, values 105, 104, 103, 102, 101 give 10. Every test uses a strict >, so a tie
        // between any two of the five lines fails every order's test.
        FormulaData P10 = IF ((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
        P10.Name = "P10";
        // Each Con series equals its score when its strict order holds and 0 otherwise, and P9
        // down to P1 add up their group. Con9A differs from the top order only by SenkouB sitting
        // above SenkouA, and it scores 9.
        FormulaData Con9A = IF ((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
        Con9A.Name = "Con9A";
        FormulaData Con9B = IF ((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
        Con9B.Name = "Con9B";
        FormulaData Con9C = IF ((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
        Con9C.Name = "Con9C";
        FormulaData Con9D = IF ((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
        Con9D.Name = "Con9D";
        FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
        P9.Name = "P9";
        // The score 8 orders. Con8A is close > Kijun > Tenkan > SenkouB > SenkouA, which swaps
        // both the Tenkan/Kijun pair and the Senkou pair against the top order.
        FormulaData Con8A = IF ((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
        Con8A.Name = "Con8A";
        FormulaData Con8B = IF ((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
        Con8B.Name = "Con8B";
        FormulaData Con8C = IF ((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
        Con8C.Name = "Con8C";
        FormulaData P8 = Con8A + Con8B + Con8C;
        P8.Name = "P8";
        // Con7A keeps the close and Tenkan on top but puts SenkouB above Kijun and SenkouA: close
        // > Tenkan > SenkouB > Kijun > SenkouA.
        FormulaData Con7A = IF ((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
        Con7A.Name = "Con7A";
        FormulaData Con7B = IF ((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
        Con7B.Name = "Con7B";
        FormulaData Con7C = IF ((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
        Con7C.Name = "Con7C";
        FormulaData Con7D = IF ((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
        Con7D.Name = "Con7D";
        FormulaData Con7E = IF ((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
        Con7E.Name = "Con7E";
        FormulaData Con7F = IF ((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
        Con7F.Name = "Con7F";
        FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
        P7.Name = "P7";
        // The score 6 group has seven orders. Con6A is Tenkan > close > SenkouB > Kijun > SenkouA.
        FormulaData Con6A = IF ((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
        Con6A.Name = "Con6A";
        FormulaData Con6B = IF ((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
        Con6B.Name = "Con6B";
        FormulaData Con6C = IF ((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
        Con6C.Name = "Con6C";
        FormulaData Con6D = IF ((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
        Con6D.Name = "Con6D";
        FormulaData Con6E = IF ((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
        Con6E.Name = "Con6E";
        FormulaData Con6F = IF ((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
        Con6F.Name = "Con6F";
        FormulaData Con6G = IF ((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
        Con6G.Name = "Con6G";
        FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
        P6.Name = "P6";
        // Con5A is close > Kijun > SenkouB > Tenkan > SenkouA.
        FormulaData Con5A = IF ((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
        Con5A.Name = "Con5A";
        FormulaData Con5B = IF ((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
        Con5B.Name = "Con5B";
        FormulaData Con5C = IF ((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
        Con5C.Name = "Con5C";
        FormulaData Con5D = IF ((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
        Con5D.Name = "Con5D";
        FormulaData Con5E = IF ((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
        Con5E.Name = "Con5E";
        FormulaData Con5F = IF ((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
        Con5F.Name = "Con5F";
        FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
        P5.Name = "P5";
        // Con4D puts SenkouA on top: SenkouA > close > Tenkan > Kijun > SenkouB.
        FormulaData Con4A = IF ((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
        Con4A.Name = "Con4A";
        FormulaData Con4B = IF ((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
        Con4B.Name = "Con4B";
        FormulaData Con4C = IF ((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
        Con4C.Name = "Con4C";
        FormulaData Con4D = IF ((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
        Con4D.Name = "Con4D";
        FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
        P4.Name = "P4";
        // Con3A still has the close on top but SenkouB second: close > SenkouB > Kijun > Tenkan >
        // SenkouA.
        FormulaData Con3A = IF ((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
        Con3A.Name = "Con3A";
        FormulaData Con3B = IF ((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
        Con3B.Name = "Con3B";
        FormulaData Con3C = IF ((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
        Con3C.Name = "Con3C";
        FormulaData Con3D = IF ((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
        Con3D.Name = "Con3D";
        FormulaData Con3E = IF ((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
        Con3E.Name = "Con3E";
        FormulaData Con3F = IF ((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
        Con3F.Name = "Con3F";
        FormulaData Con3G = IF ((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
        Con3G.Name = "Con3G";
        FormulaData Con3H = IF ((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
        Con3H.Name = "Con3H";
        FormulaData Con3I = IF ((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
        Con3I.Name = "Con3I";
        FormulaData Con3J = IF ((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
        Con3J.Name = "Con3J";
        FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
        P3.Name = "P3";
        // Con2A is Tenkan > SenkouB > close > Kijun > SenkouA.
        FormulaData Con2A = IF ((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
        Con2A.Name = "Con2A";
        FormulaData Con2B = IF ((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
        Con2B.Name = "Con2B";
        FormulaData Con2C = IF ((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
        Con2C.Name = "Con2C";
        FormulaData Con2D = IF ((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
        Con2D.Name = "Con2D";
        FormulaData Con2E = IF ((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
        Con2E.Name = "Con2E";
        FormulaData Con2F = IF ((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
        Con2F.Name = "Con2F";
        FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
        P2.Name = "P2";
        // Con1A puts Kijun first and SenkouA last: Kijun > Tenkan > SenkouB > close > SenkouA.
        FormulaData Con1A = IF ((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
        Con1A.Name = "Con1A";
        FormulaData Con1B = IF ((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
        Con1B.Name = "Con1B";
        FormulaData Con1C = IF ((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
        Con1C.Name = "Con1C";
        FormulaData Con1D = IF ((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
        Con1D.Name = "Con1D";
        FormulaData Con1E = IF ((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
        Con1E.Name = "Con1E";
        FormulaData Con1F = IF ((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
        Con1F.Name = "Con1F";
        FormulaData Con1G = IF ((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
        Con1G.Name = "Con1G";
        FormulaData Con1H = IF ((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
        Con1H.Name = "Con1H";
        FormulaData Con1I = IF ((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
        Con1I.Name = "Con1I";
        FormulaData Con1J = IF ((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
        Con1J.Name = "Con1J";
        FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
        P1.Name = "P1";
        // Negative scores begin here. ConM1A, SenkouB > close > Kijun > Tenkan > SenkouA, is the
        // order of Con1I read backwards.
        FormulaData ConM1A = IF ((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);
        ConM1A.Name = "ConM1A";
        FormulaData ConM1B = IF ((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);
        ConM1B.Name = "ConM1B";
        FormulaData ConM1C = IF ((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);
        ConM1C.Name = "ConM1C";
        FormulaData ConM1D = IF ((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);
        ConM1D.Name = "ConM1D";
        FormulaData ConM1E = IF ((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);
        ConM1E.Name = "ConM1E";
        FormulaData ConM1F = IF ((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);
        ConM1F.Name = "ConM1F";
        FormulaData ConM1G = IF ((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);
        ConM1G.Name = "ConM1G";
        FormulaData ConM1H = IF ((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);
        ConM1H.Name = "ConM1H";
        FormulaData ConM1I = IF ((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);
        ConM1I.Name = "ConM1I";
        FormulaData ConM1J = IF ((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);
        ConM1J.Name = "ConM1J";
        FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
        M1.Name = "M1";
        // ConM2F is the order of Con2A read backwards: SenkouA > Kijun > close > SenkouB > Tenkan.
        FormulaData ConM2A = IF ((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);
        ConM2A.Name = "ConM2A";
        FormulaData ConM2B = IF ((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);
        ConM2B.Name = "ConM2B";
        FormulaData ConM2C = IF ((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);
        ConM2C.Name = "ConM2C";
        FormulaData ConM2D = IF ((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);
        ConM2D.Name = "ConM2D";
        FormulaData ConM2E = IF ((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);
        ConM2E.Name = "ConM2E";
        FormulaData ConM2F = IF ((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);
        ConM2F.Name = "ConM2F";
        FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
        M2.Name = "M2";
        // ConM3J, SenkouA > Tenkan > Kijun > SenkouB > close, is the order of Con3A read
        // backwards.
        FormulaData ConM3A = IF ((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);
        ConM3A.Name = "ConM3A";
        FormulaData ConM3B = IF ((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);
        ConM3B.Name = "ConM3B";
        FormulaData ConM3C = IF ((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);
        ConM3C.Name = "ConM3C";
        FormulaData ConM3D = IF ((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);
        ConM3D.Name = "ConM3D";
        FormulaData ConM3E = IF ((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);
        ConM3E.Name = "ConM3E";
        FormulaData ConM3F = IF ((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);
        ConM3F.Name = "ConM3F";
        FormulaData ConM3G = IF ((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);
        ConM3G.Name = "ConM3G";
        FormulaData ConM3H = IF ((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);
        ConM3H.Name = "ConM3H";
        FormulaData ConM3I = IF ((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);
        ConM3I.Name = "ConM3I";
        FormulaData ConM3J = IF ((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);
        ConM3J.Name = "ConM3J";
        FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
        M3.Name = "M3";
        // ConM4D is the order of Con4A read backwards: SenkouA > Kijun > Tenkan > SenkouB > close.
        FormulaData ConM4A = IF ((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);
        ConM4A.Name = "ConM4A";
        FormulaData ConM4B = IF ((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);
        ConM4B.Name = "ConM4B";
        FormulaData ConM4C = IF ((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);
        ConM4C.Name = "ConM4C";
        FormulaData ConM4D = IF ((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);
        ConM4D.Name = "ConM4D";
        FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
        M4.Name = "M4";
        // ConM5F, SenkouA > Tenkan > SenkouB > Kijun > close, is the order of Con5A read
        // backwards.
        FormulaData ConM5A = IF ((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);
        ConM5A.Name = "ConM5A";
        FormulaData ConM5B = IF ((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);
        ConM5B.Name = "ConM5B";
        FormulaData ConM5C = IF ((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);
        ConM5C.Name = "ConM5C";
        FormulaData ConM5D = IF ((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);
        ConM5D.Name = "ConM5D";
        FormulaData ConM5E = IF ((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);
        ConM5E.Name = "ConM5E";
        FormulaData ConM5F = IF ((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);
        ConM5F.Name = "ConM5F";
        FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
        M5.Name = "M5";
        // ConM6F, SenkouA > Kijun > SenkouB > close > Tenkan, is the order of Con6A read
        // backwards.
        FormulaData ConM6A = IF ((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);
        ConM6A.Name = "ConM6A";
        FormulaData ConM6B = IF ((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);
        ConM6B.Name = "ConM6B";
        FormulaData ConM6C = IF ((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);
        ConM6C.Name = "ConM6C";
        FormulaData ConM6D = IF ((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);
        ConM6D.Name = "ConM6D";
        FormulaData ConM6E = IF ((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);
        ConM6E.Name = "ConM6E";
        FormulaData ConM6F = IF ((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);
        ConM6F.Name = "ConM6F";
        FormulaData ConM6G = IF ((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);
        ConM6G.Name = "ConM6G";
        FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
        M6.Name = "M6";
        // ConM7F, SenkouA > Kijun > SenkouB > Tenkan > close, is the order of Con7A read
        // backwards.
        FormulaData ConM7A = IF ((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);
        ConM7A.Name = "ConM7A";
        FormulaData ConM7B = IF ((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);
        ConM7B.Name = "ConM7B";
        FormulaData ConM7C = IF ((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);
        ConM7C.Name = "ConM7C";
        FormulaData ConM7D = IF ((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);
        ConM7D.Name = "ConM7D";
        FormulaData ConM7E = IF ((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);
        ConM7E.Name = "ConM7E";
        FormulaData ConM7F = IF ((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);
        ConM7F.Name = "ConM7F";
        FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
        M7.Name = "M7";
        // ConM8B, SenkouA > SenkouB > Tenkan > Kijun > close, is the order of Con8A read
        // backwards.
        FormulaData ConM8A = IF ((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);
        ConM8A.Name = "ConM8A";
        FormulaData ConM8B = IF ((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);
        ConM8B.Name = "ConM8B";
        FormulaData ConM8C = IF ((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);
        ConM8C.Name = "ConM8C";
        FormulaData M8 = ConM8A + ConM8B + ConM8C;
        M8.Name = "M8";
        // ConM9A, ConM9B, ConM9C and ConM9D are the orders of Con9D, Con9B, Con9C and Con9A read
        // backwards.
        FormulaData ConM9A = IF ((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);
        ConM9A.Name = "ConM9A";
        FormulaData ConM9B = IF ((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);
        ConM9B.Name = "ConM9B";
        FormulaData ConM9C = IF ((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);
        ConM9C.Name = "ConM9C";
        FormulaData ConM9D = IF ((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);
        ConM9D.Name = "ConM9D";
        FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
        M9.Name = "M9";
        // M10 is the full reverse of P10. For example, values 101, 102, 103, 104, 105 for close to
        // SenkouB give -10.
        FormulaData M10 = IF ((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);
        M10.Name = "M10";
        // Total adds all twenty groups. There are 114 listed conditions, which can cover at most
        // 114 of the 120 strict orders of five lines. So some strict orders score 0, as does every
        // bar with a tie. The values in the P10 example give a Total of 10.
        FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        FormulaData RTotal = REF (Total, 1);
        RTotal.Name = "RT";
        RTotal.SetAttrs("width2,ColorBlue");
        // AVTR is the 20-bar mean of the two-bar range HHV(H, 2) - LLV(L, 2), and SD is the 20-bar
        // STD of that same range. Together they set the spacing of the seven levels.
        FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
        AVTR.Name = "AVTR";
        FormulaData SDeV = STD(HHV(H, 2) - LLV(L, 2), 20);
        SDeV.Name = "SD";
        // Each bullish level is the 20-bar highest of H - AVTR + k * SD, and each bearish level is
        // the 20-bar lowest of L + AVTR - k * SD, with k running from -3 at level 7 to 3 at level
        // 1. For a bar with H 110, AVTR 4 and SD 1, the bullish terms run from 109 at level 1 down
        // to 103 at level 7.
        FormulaData BLV7U = HHV (H - AVTR - 3 * SDeV, 20);
        BLV7U.Name = "BLV7";
        FormulaData BrV7D = LLV (L + AVTR + 3 * SDeV, 20);
        BrV7D.Name = "BrV7";
        FormulaData BLV6U = HHV (H - AVTR - 2 * SDeV, 20);
        BLV6U.Name = "BLV6";
        FormulaData BrV6D = LLV (L + AVTR + 2 * SDeV, 20);
        BrV6D.Name = "BrV6";
        FormulaData BLV5U = HHV (H - AVTR - SDeV, 20);
        BLV5U.Name = "BLV5";
        FormulaData BrV5D = LLV (L + AVTR + SDeV, 20);
        BrV5D.Name = "BrV5";
        // Level 4 has no SD term, so it sits exactly AVTR below the highs or above the lows. The
        // other six levels are spread one SD apart on each side of it.
        FormulaData BLV4U = HHV (H - AVTR, 20);
        BLV4U.Name = "BLV4";
        FormulaData BrV4D = LLV (L + AVTR, 20);
        BrV4D.Name = "BrV4";
        FormulaData BLV3U = HHV (H - AVTR + SDeV, 20);
        BLV3U.Name = "BLV3";
        FormulaData BrV3D = LLV (L + AVTR - SDeV, 20);
        BrV3D.Name = "BrV3";
        FormulaData BLV2U = HHV (H - AVTR + 2 * SDeV, 20);
        BLV2U.Name = "BLV2";
        FormulaData BrV2D = LLV (L + AVTR - 2 * SDeV, 20);
        BrV2D.Name = "BrV2";
        FormulaData BLV1U = HHV (H - AVTR + 3 * SDeV, 20);
        BLV1U.Name = "BLV1";
        FormulaData BrV1D = LLV (L + AVTR - 3 * SDeV, 20);
        BrV1D.Name = "BrV1";
        // Total here is still the order score. A score of 0 or above takes the levels under recent
        // highs, and a score below 0 takes the levels over recent lows, so a score of 0 from a tie
        // counts as bullish. When the score changes sign, all seven levels switch together.
        FormulaData Val7 = IF  ( (Total >= 0), BLV7U, BrV7D);
        Val7.Name = "Val7";
        Val7.SetAttrs("ColorBlack");
        // SD is never negative, so bullish levels run from Val1 at the top down to Val7, and
        // bearish levels run from Val7 at the top down to Val1. Either way, each Val sits between
        // its two neighbours.
        FormulaData Val6 = IF  ( (Total >= 0), BLV6U, BrV6D);
        Val6.Name = "Val6";
        Val6.SetAttrs("ColorBlue");
        FormulaData Val5 = IF  ( (Total >= 0), BLV5U, BrV5D);
        Val5.Name = "Val5";
        Val5.SetAttrs("ColorCyan");
        FormulaData Val4 = IF  ( (Total >= 0), BLV4U, BrV4D);
        Val4.Name = "Val4";
        Val4.SetAttrs("ColorRed");
        FormulaData Val3 = IF  ( (Total >= 0), BLV3U, BrV3D);
        Val3.Name = "Val3";
        Val3.SetAttrs("ColorGreen");
        FormulaData Val2 = IF  ( (Total >= 0), BLV2U, BrV2D);
        Val2.Name = "Val2";
        Val2.SetAttrs("ColorLime");
        FormulaData Val1 = IF  ( (Total >= 0), BLV1U, BrV1D);
        Val1.Name = "Val1";
        Val1.SetAttrs("ColorGold");
        // With 1 as its condition, FILLRGN shades between two adjacent levels on every bar, which
        // gives six bands for seven levels. Because the levels stay stacked, each band lies
        // between its own two lines in both modes.
        FormulaData Zone1 = FILLRGN (1, Val1, Val2);
        Zone1.SetAttrs("Brush#45FFD700");
        FormulaData Zone2 = FILLRGN (1, Val2, Val3);
        Zone2.SetAttrs("Brush#55ADFF2F");
        FormulaData Zone3 = FILLRGN (1, Val3, Val4);
        Zone3.SetAttrs("Brush#35008000");
        FormulaData Zone4 = FILLRGN (1, Val4, Val5);
        Zone4.SetAttrs("Brush#30FF0000");
        FormulaData Zone5 = FILLRGN (1, Val5, Val6);
        Zone5.SetAttrs("Brush#2000FFFF");
        FormulaData Zone6 = FILLRGN (1, Val6, Val7);
        Zone6.SetAttrs("Brush#30D3D3D3");
        // Turns off the value text of the seven levels. The lines and the six fills stay in the
        // package.
        SETTEXTVISIBLE(Val7, false);
        SETTEXTVISIBLE(Val6, false);
        SETTEXTVISIBLE(Val5, false);
        SETTEXTVISIBLE(Val4, false);
        SETTEXTVISIBLE(Val3, false);
        SETTEXTVISIBLE(Val2, false);
        SETTEXTVISIBLE(Val1, false);

        // DD is the 3-bar typical-price mean taken one bar back, and DD1 is DD one more bar back.
        // Together they compare the two latest completed three-bar means. WD is the 15-bar mean,
        // also lagged one bar.
        FormulaData DD = REF (MA ((H + L + C) / 3, 3), 1);
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData C1 = REF (DD, 1);
        C1.Name = "DD1";
        C1.SetAttrs("Width2,ColorDarkGreen");
        FormulaData D = REF (MA ((H + L + C) / 3, 15), 1);
        D.Name = "WD";
        D.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn are the higher and lower of DD and DD1 on each bar. Mode 22 colours bars
        // against them.
        FormulaData QLmax = MAX (new FormulaData [] {DD, C1});
        QLmax.Name = "PLmx";
        FormulaData QLn = MIN (new FormulaData [] {DD, C1});
        QLn.Name = "PLmn";
        SETTEXTVISIBLE(DD, false);
        SETTEXTVISIBLE(C1, false);
        SETTEXTVISIBLE(D, false);
        // One fill applies where DD is above DD1, and another where DD is below it. Equal values
        // match neither condition, so that bar is left unshaded.
        FormulaData QLz = FILLRGN (DD > C1, DD, C1);
        QLz.SetAttrs("Brush#5000FF00");
        FormulaData QLm = FILLRGN (DD < C1, DD, C1);
        QLm.SetAttrs("Brush#80008000");

//Ehlers SSL
FormulaData HGB1 = BUTTERWORTHFILTER_2POLE(HIGH, 5);
// Twenty pairs of two-pole Butterworth filters are applied to the high and the low, with periods
// 5, 10 and so on up to 100; pair n uses period 5 * n.
HGB1.Name= "H1"; 
FormulaData LWB1 = BUTTERWORTHFILTER_2POLE(LOW, 5);
LWB1.Name= "L1"; 
FormulaData HGB2 = BUTTERWORTHFILTER_2POLE(HIGH, 10);
HGB2.Name= "H2"; 
FormulaData LWB2 = BUTTERWORTHFILTER_2POLE(LOW, 10);
LWB2.Name= "L2"; 
FormulaData HGB3 = BUTTERWORTHFILTER_2POLE(HIGH, 15);
HGB3.Name= "H3"; 
FormulaData LWB3 = BUTTERWORTHFILTER_2POLE(LOW, 15);
LWB3.Name= "L3"; 
FormulaData HGB4 = BUTTERWORTHFILTER_2POLE(HIGH, 20);
HGB4.Name= "H4"; 
FormulaData LWB4 = BUTTERWORTHFILTER_2POLE(LOW, 20);
LWB4.Name= "L4"; 
FormulaData HGB5 = BUTTERWORTHFILTER_2POLE(HIGH, 25);
HGB5.Name= "H5"; 
FormulaData LWB5 = BUTTERWORTHFILTER_2POLE(LOW, 25);
LWB5.Name= "L5"; 
FormulaData HGB6 = BUTTERWORTHFILTER_2POLE(HIGH, 30);
HGB6.Name= "H6"; 
FormulaData LWB6 = BUTTERWORTHFILTER_2POLE(LOW, 30);
LWB6.Name= "L6"; 
FormulaData HGB7 = BUTTERWORTHFILTER_2POLE(HIGH, 35);
HGB7.Name= "H7"; 
FormulaData LWB7 = BUTTERWORTHFILTER_2POLE(LOW, 35);
LWB7.Name= "L7"; 
FormulaData HGB8 = BUTTERWORTHFILTER_2POLE(HIGH, 40);
HGB8.Name= "H8"; 
FormulaData LWB8 = BUTTERWORTHFILTER_2POLE(LOW, 40);
LWB8.Name= "L8"; 
FormulaData HGB9 = BUTTERWORTHFILTER_2POLE(HIGH, 45);
HGB9.Name= "H9"; 
FormulaData LWB9 = BUTTERWORTHFILTER_2POLE(LOW, 45);
LWB9.Name= "L9"; 
// The tenth pair, period 50, is named HGB0 and LWB0. It feeds HLV10, SSLD0/SSLU0 and Aa10.
FormulaData HGB0 = BUTTERWORTHFILTER_2POLE(HIGH, 50);
HGB0.Name= "H10"; 
FormulaData LWB0 = BUTTERWORTHFILTER_2POLE(LOW, 50);
LWB0.Name= "L10"; 

FormulaData HGB11 = BUTTERWORTHFILTER_2POLE(HIGH, 55);
HGB11.Name= "H11"; 
FormulaData LWB11 = BUTTERWORTHFILTER_2POLE(LOW, 55);
LWB11.Name= "L11"; 
FormulaData HGB12 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
HGB12.Name= "H12"; 
FormulaData LWB12 = BUTTERWORTHFILTER_2POLE(LOW, 60);
LWB12.Name= "L12"; 
FormulaData HGB13 = BUTTERWORTHFILTER_2POLE(HIGH, 65);
HGB13.Name= "H13"; 
FormulaData LWB13 = BUTTERWORTHFILTER_2POLE(LOW, 65);
LWB13.Name= "L13"; 
FormulaData HGB14 = BUTTERWORTHFILTER_2POLE(HIGH, 70);
HGB14.Name= "H14"; 
FormulaData LWB14 = BUTTERWORTHFILTER_2POLE(LOW, 70);
LWB14.Name= "L14"; 
FormulaData HGB15 = BUTTERWORTHFILTER_2POLE(HIGH, 75);
HGB15.Name= "H15"; 
FormulaData LWB15 = BUTTERWORTHFILTER_2POLE(LOW, 75);
LWB15.Name= "L15"; 
FormulaData HGB16 = BUTTERWORTHFILTER_2POLE(HIGH, 80);
HGB16.Name= "H16"; 
FormulaData LWB16 = BUTTERWORTHFILTER_2POLE(LOW, 80);
LWB16.Name= "L16"; 
FormulaData HGB17 = BUTTERWORTHFILTER_2POLE(HIGH, 85);
HGB17.Name= "H17"; 
FormulaData LWB17 = BUTTERWORTHFILTER_2POLE(LOW, 85);
LWB17.Name= "L17"; 
FormulaData HGB18 = BUTTERWORTHFILTER_2POLE(HIGH, 90);
HGB18.Name= "H18"; 
FormulaData LWB18 = BUTTERWORTHFILTER_2POLE(LOW, 90);
LWB18.Name= "L18"; 
FormulaData HGB19 = BUTTERWORTHFILTER_2POLE(HIGH, 95);
HGB19.Name= "H19"; 
FormulaData LWB19 = BUTTERWORTHFILTER_2POLE(LOW, 95);
LWB19.Name= "L19"; 

// The longest pair, period 100, feeds channel Aa20, which mode 21 follows.
FormulaData HGB20 = BUTTERWORTHFILTER_2POLE(HIGH, 100);
HGB20.Name= "H20"; 
FormulaData LWB20 = BUTTERWORTHFILTER_2POLE(LOW, 100);
LWB20.Name= "L20"; 

// Each HLV is 1 when the close is above the filtered high, -1 when it is below the filtered low,
// and 0 otherwise, including a close between the two or exactly on either one. It reads only the
// current bar, so no reading carries over from earlier bars.
FormulaData HLV1 = IF( CLOSE > HGB1, 1,IF( CLOSE < LWB1 , -1, 0));
HLV1.Name= "HlvA"; 
FormulaData HLV2 = IF( CLOSE > HGB2, 1,IF( CLOSE < LWB2 , -1, 0));
HLV2.Name= "HlvB"; 
FormulaData HLV3 = IF( CLOSE > HGB3, 1,IF( CLOSE < LWB3 , -1, 0));
HLV3.Name= "HlvC"; 
FormulaData HLV4 = IF( CLOSE > HGB4, 1,IF( CLOSE < LWB4 , -1, 0));
HLV4.Name= "HlvD"; 
FormulaData HLV5 = IF( CLOSE > HGB5, 1,IF( CLOSE < LWB5 , -1, 0));
HLV5.Name= "HlvE"; 
FormulaData HLV6 = IF( CLOSE > HGB6, 1,IF( CLOSE < LWB6 , -1, 0));
HLV6.Name= "HlvF"; 
FormulaData HLV7 = IF( CLOSE > HGB7, 1,IF( CLOSE < LWB7 , -1, 0));
HLV7.Name= "HlvG"; 
FormulaData HLV8 = IF( CLOSE > HGB8, 1,IF( CLOSE < LWB8 , -1, 0));
HLV8.Name= "HlvH"; 
FormulaData HLV9 = IF( CLOSE > HGB9, 1,IF( CLOSE < LWB9 , -1, 0));
HLV9.Name= "HlvI"; 
FormulaData HLV10 = IF( CLOSE > HGB0, 1,IF( CLOSE < LWB0 , -1, 0));
HLV10.Name= "HlvJ"; 
FormulaData HLV11 = IF( CLOSE > HGB11, 1,IF( CLOSE < LWB11 , -1, 0));
HLV11.Name= "HlvK"; 
FormulaData HLV12 = IF( CLOSE > HGB12, 1,IF( CLOSE < LWB12 , -1, 0));
HLV12.Name= "HlvL"; 
FormulaData HLV13 = IF( CLOSE > HGB13, 1,IF( CLOSE < LWB13 , -1, 0));
HLV13.Name= "HlvM"; 
FormulaData HLV14 = IF( CLOSE > HGB14, 1,IF( CLOSE < LWB14 , -1, 0));
HLV14.Name= "HlvN"; 
FormulaData HLV15 = IF( CLOSE > HGB15, 1,IF( CLOSE < LWB15 , -1, 0));
HLV15.Name= "HlvO"; 
FormulaData HLV16 = IF( CLOSE > HGB16, 1,IF( CLOSE < LWB16 , -1, 0));
HLV16.Name= "HlvP"; 
FormulaData HLV17 = IF( CLOSE > HGB17, 1,IF( CLOSE < LWB17 , -1, 0));
HLV17.Name= "HlvQ"; 
FormulaData HLV18 = IF( CLOSE > HGB18, 1,IF( CLOSE < LWB18 , -1, 0));
HLV18.Name= "HlvR"; 
FormulaData HLV19 = IF( CLOSE > HGB19, 1,IF( CLOSE < LWB19 , -1, 0));
HLV19.Name= "HlvS"; 
FormulaData HLV20 = IF( CLOSE > HGB20, 1,IF( CLOSE < LWB20 , -1, 0));
HLV20.Name= "HlvT"; 
// When HLV is -1, the two lines swap: sslDown takes the filtered high and sslUp takes the filtered
// low. For HLV 0 or 1, sslUp is the filtered high and sslDown is the filtered low.
FormulaData SSLD = IF( HLV1 < 0, HGB1, LWB1 );
SSLD.Name= "sslDownA"; 
FormulaData SSLU = IF( HLV1 < 0, LWB1, HGB1 );
SSLU.Name= "sslUpA"; 
FormulaData SSLD2 = IF( HLV2 < 0, HGB2, LWB2 );
SSLD2.Name= "sslDownB"; 
FormulaData SSLU2 = IF( HLV2 < 0, LWB2, HGB2 );
SSLU2.Name= "sslUpB"; 
FormulaData SSLD3 = IF( HLV3 < 0, HGB3, LWB3 );
SSLD3.Name= "sslDownC"; 
FormulaData SSLU3 = IF( HLV3 < 0, LWB3, HGB3 );
SSLU3.Name= "sslUpC"; 
FormulaData SSLD4 = IF( HLV4 < 0, HGB4, LWB4 );
SSLD4.Name= "sslDownD"; 
FormulaData SSLU4 = IF( HLV4 < 0, LWB4, HGB4 );
SSLU4.Name= "sslUpD"; 
FormulaData SSLD5 = IF( HLV5 < 0, HGB5, LWB5 );
SSLD5.Name= "sslDownE"; 
FormulaData SSLU5 = IF( HLV5 < 0, LWB5, HGB5 );
SSLU5.Name= "sslUpE"; 
FormulaData SSLD6 = IF( HLV6 < 0, HGB6, LWB6 );
SSLD6.Name= "sslDownF"; 
FormulaData SSLU6 = IF( HLV6 < 0, LWB6, HGB6 );
SSLU6.Name= "sslUpF"; 
FormulaData SSLD7 = IF( HLV7 < 0, HGB7, LWB7 );
SSLD7.Name= "sslDownG"; 
FormulaData SSLU7 = IF( HLV7 < 0, LWB7, HGB7 );
SSLU7.Name= "sslUpG"; 
FormulaData SSLD8 = IF( HLV8 < 0, HGB8, LWB8 );
SSLD8.Name= "sslDownH"; 
FormulaData SSLU8 = IF( HLV8 < 0, LWB8, HGB8 );
SSLU8.Name= "sslUpH"; 
FormulaData SSLD9 = IF( HLV9 < 0, HGB9, LWB9 );
SSLD9.Name= "sslDownI"; 
FormulaData SSLU9 = IF( HLV9 < 0, LWB9, HGB9 );
SSLU9.Name= "sslUpI"; 
FormulaData SSLD0 = IF( HLV10 < 0, HGB0, LWB0 );
SSLD0.Name= "sslDownJ"; 
FormulaData SSLU0 = IF( HLV10 < 0, LWB0, HGB0 );
SSLU0.Name= "sslUpJ"; 
FormulaData SSLD11 = IF( HLV11 < 0, HGB11, LWB11 );
SSLD11.Name= "sslDownK"; 
FormulaData SSLU11 = IF( HLV11 < 0, LWB11, HGB11 );
SSLU11.Name= "sslUpK"; 
FormulaData SSLD12 = IF( HLV12 < 0, HGB12, LWB12 );
SSLD12.Name= "sslDownL"; 
FormulaData SSLU12 = IF( HLV12 < 0, LWB12, HGB12 );
SSLU12.Name= "sslUpL"; 
FormulaData SSLD13 = IF( HLV13 < 0, HGB13, LWB13 );
SSLD13.Name= "sslDownM"; 
FormulaData SSLU13 = IF( HLV13 < 0, LWB13, HGB13 );
SSLU13.Name= "sslUpM"; 
FormulaData SSLD14 = IF( HLV14 < 0, HGB14, LWB14 );
SSLD14.Name= "sslDownN"; 
FormulaData SSLU14 = IF( HLV14 < 0, LWB14, HGB14 );
SSLU14.Name= "sslUpN"; 
FormulaData SSLD15 = IF( HLV15 < 0, HGB15, LWB15 );
SSLD15.Name= "sslDownO"; 
FormulaData SSLU15 = IF( HLV15 < 0, LWB15, HGB15 );
SSLU15.Name= "sslUpO"; 
FormulaData SSLD16 = IF( HLV16 < 0, HGB16, LWB16 );
SSLD16.Name= "sslDownP"; 
FormulaData SSLU16 = IF( HLV16 < 0, LWB16, HGB16 );
SSLU16.Name= "sslUpP"; 
FormulaData SSLD17 = IF( HLV17 < 0, HGB17, LWB17 );
SSLD17.Name= "sslDownQ"; 
FormulaData SSLU17 = IF( HLV17 < 0, LWB17, HGB17 );
SSLU17.Name= "sslUpQ"; 
FormulaData SSLD18 = IF( HLV18 < 0, HGB18, LWB18 );
SSLD18.Name= "sslDownR"; 
FormulaData SSLU18 = IF( HLV18 < 0, LWB18, HGB18 );
SSLU18.Name= "sslUpR"; 
FormulaData SSLD19 = IF( HLV19 < 0, HGB19, LWB19 );
SSLD19.Name= "sslDownS"; 
FormulaData SSLU19 = IF( HLV19 < 0, LWB19, HGB19 );
SSLU19.Name= "sslUpS"; 
FormulaData SSLD20 = IF( HLV20 < 0, HGB20, LWB20 );
SSLD20.Name= "sslDownT"; 
FormulaData SSLU20 = IF( HLV20 < 0, LWB20, HGB20 );
SSLU20.Name= "sslUpT"; 

// A channel reads 1 when sslUp is above sslDown. With a filtered high of 101 and a low of 99, a
// close of 100 gives HLV 0, sslUp 101, sslDown 99 and a 1. A close of 98 gives HLV -1, sslUp 99,
// sslDown 101 and a 0. So while the filtered high is above the filtered low, a channel reads 0
// only on a close below the filtered low.
FormulaData Aa1 = IF ( SSLU > SSLD, 1, 0 );
Aa1.Name = "A1";
FormulaData Aa2 = IF ( SSLU2 > SSLD2, 1, 0 );
Aa2.Name = "A2";
FormulaData Aa3 = IF ( SSLU3 > SSLD3, 1, 0 );
Aa3.Name = "A3";
FormulaData Aa4 = IF ( SSLU4 > SSLD4, 1, 0 );
Aa4.Name = "A4";
FormulaData Aa5 = IF ( SSLU5 > SSLD5, 1, 0 );
Aa5.Name = "A5";
FormulaData Aa6 = IF ( SSLU6 > SSLD6, 1, 0 );
Aa6.Name = "A6";
FormulaData Aa7 = IF ( SSLU7 > SSLD7, 1, 0 );
Aa7.Name = "A7";
FormulaData Aa8 = IF ( SSLU8 > SSLD8, 1, 0 );
Aa8.Name = "A8";
FormulaData Aa9 = IF ( SSLU9 > SSLD9, 1, 0 );
Aa9.Name = "A9";
// Channel 10 compares the period-50 lines named with 0, not with 10.
FormulaData Aa10 = IF ( SSLU0 > SSLD0, 1, 0 );
Aa10.Name = "A10";
FormulaData Aa11 = IF ( SSLU11 > SSLD11, 1, 0 );
Aa11.Name = "A11";
FormulaData Aa12 = IF ( SSLU12 > SSLD12, 1, 0 );
Aa12.Name = "A12";
FormulaData Aa13 = IF ( SSLU13 > SSLD13, 1, 0 );
Aa13.Name = "A13";
FormulaData Aa14 = IF ( SSLU14 > SSLD14, 1, 0 );
Aa14.Name = "A14";
FormulaData Aa15 = IF ( SSLU15 > SSLD15, 1, 0 );
Aa15.Name = "A15";
FormulaData Aa16 = IF ( SSLU16 > SSLD16, 1, 0 );
Aa16.Name = "A16";
FormulaData Aa17 = IF ( SSLU17 > SSLD17, 1, 0 );
Aa17.Name = "A17";
FormulaData Aa18 = IF ( SSLU18 > SSLD18, 1, 0 );
Aa18.Name = "A18";
FormulaData Aa19 = IF ( SSLU19 > SSLD19, 1, 0 );
Aa19.Name = "A19";
FormulaData Aa20 = IF ( SSLU20 > SSLD20, 1, 0 );
Aa20.Name = "A20";

// Total now becomes the count of channels reading 1, from 0 to 20, and only mode 1 reads it. The
// Val levels were built from the earlier score and keep it. Moving this assignment above them
// would switch them to the count.
Total = Aa1 + Aa2 + Aa3 + Aa4 + Aa5 + Aa6 + Aa7 + Aa8 + Aa9 + Aa10 + Aa11 + Aa12 + Aa13 + Aa14 + Aa15 + Aa16 + Aa17 + Aa18 + Aa19 + Aa20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

// An up bar has a close at or above the previous close, and a down bar has a close strictly below
// it, so a bar with a previous close falls into exactly one group. An unchanged close counts as up
// and is drawn hollow.
FormulaData CloseUP = CLOSE >= REF (CLOSE, 1);
CloseUP.Name = "Closeup";
FormulaData CloseDN = CLOSE < REF (CLOSE, 1);
CloseDN.Name = "CloseDn";

// Hollow dark-red bar on an up close when the selected measure is bearish. In mode 1 that means
// the count is falling, and in modes 2 to 21 it means channel DALDARA-1 reads 0, so the default 2
// follows the 5-period channel.
FormulaData AA1 = IF ((DALDARA == 1) & Total < REF (Total, 1) & CloseUP, STOCK, IF ((DALDARA == 2) & Aa1 == 0 & CloseUP, STOCK, IF ((DALDARA == 3) & Aa2 == 0 & CloseUP, STOCK, IF ((DALDARA == 4) & Aa3 == 0 & CloseUP, STOCK, IF ((DALDARA == 5) & Aa4 == 0 & CloseUP, STOCK, IF ((DALDARA == 6) & Aa5 == 0 & CloseUP, STOCK, IF ((DALDARA == 7) & Aa6 == 0 & CloseUP, STOCK, IF ((DALDARA == 8) & Aa7 == 0 & CloseUP, STOCK, IF ((DALDARA == 9) & Aa8 == 0 & CloseUP, STOCK, IF ((DALDARA == 10) & Aa9 == 0 & CloseUP, STOCK, IF ((DALDARA == 11) & Aa10 == 0 & CloseUP, STOCK, IF ((DALDARA == 12) & Aa11 == 0 & CloseUP, STOCK, IF ((DALDARA == 13) & Aa12 == 0 & CloseUP, STOCK, IF ((DALDARA == 14) & Aa13 == 0 & CloseUP, STOCK, IF ((DALDARA == 15) & Aa14 == 0 & CloseUP, STOCK, IF ((DALDARA == 16) & Aa15 == 0 & CloseUP, STOCK, IF ((DALDARA == 17) & Aa16 == 0 & CloseUP, STOCK, IF ((DALDARA == 18) & Aa17 == 0 & CloseUP, STOCK, IF ((DALDARA == 19) & Aa18 == 0 & CloseUP, STOCK, IF ((DALDARA == 20) & Aa19 == 0 & CloseUP, STOCK, IF ((DALDARA == 21) & Aa20 == 0 & CloseUP, STOCK, NaN)))))))))))))))))))));
// Mode 1 compares the count with the previous bar's count: 14 after 15 is bearish, while 15 after
// 15 or after 14 is bullish. In modes 2 to 21, channel Aa(DALDARA - 1) uses filter period 5 *
// (DALDARA - 1), so mode 21 follows the 100-period pair.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// These are the same bearish tests as AA1, applied to down bars and drawn filled in dark red.
FormulaData AA2 = IF ((DALDARA == 1) & Total < REF (Total, 1) & CloseDN, STOCK, IF ((DALDARA == 2) & Aa1 == 0 & CloseDN, STOCK, IF ((DALDARA == 3) & Aa2 == 0 & CloseDN, STOCK, IF ((DALDARA == 4) & Aa3 == 0 & CloseDN, STOCK, IF ((DALDARA == 5) & Aa4 == 0 & CloseDN, STOCK, IF ((DALDARA == 6) & Aa5 == 0 & CloseDN, STOCK, IF ((DALDARA == 7) & Aa6 == 0 & CloseDN, STOCK, IF ((DALDARA == 8) & Aa7 == 0 & CloseDN, STOCK, IF ((DALDARA == 9) & Aa8 == 0 & CloseDN, STOCK, IF ((DALDARA == 10) & Aa9 == 0 & CloseDN, STOCK, IF ((DALDARA == 11) & Aa10 == 0 & CloseDN, STOCK, IF ((DALDARA == 12) & Aa11 == 0 & CloseDN, STOCK, IF ((DALDARA == 13) & Aa12 == 0 & CloseDN, STOCK, IF ((DALDARA == 14) & Aa13 == 0 & CloseDN, STOCK, IF ((DALDARA == 15) & Aa14 == 0 & CloseDN, STOCK, IF ((DALDARA == 16) & Aa15 == 0 & CloseDN, STOCK, IF ((DALDARA == 17) & Aa16 == 0 & CloseDN, STOCK, IF ((DALDARA == 18) & Aa17 == 0 & CloseDN, STOCK, IF ((DALDARA == 19) & Aa18 == 0 & CloseDN, STOCK, IF ((DALDARA == 20) & Aa19 == 0 & CloseDN, STOCK, IF ((DALDARA == 21) & Aa20 == 0 & CloseDN, STOCK, NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// The bullish mirror of AA1 marks an up bar where, in mode 1, the count held or rose, or where the
// selected channel reads 1. It is drawn hollow in blue.
FormulaData AA3 = IF ((DALDARA == 1) & Total >= REF (Total, 1) & CloseUP, STOCK, IF ((DALDARA == 2) & Aa1 == 1 & CloseUP, STOCK, IF ((DALDARA == 3) & Aa2 == 1 & CloseUP, STOCK, IF ((DALDARA == 4) & Aa3 == 1 & CloseUP, STOCK, IF ((DALDARA == 5) & Aa4 == 1 & CloseUP, STOCK, IF ((DALDARA == 6) & Aa5 == 1 & CloseUP, STOCK, IF ((DALDARA == 7) & Aa6 == 1 & CloseUP, STOCK, IF ((DALDARA == 8) & Aa7 == 1 & CloseUP, STOCK, IF ((DALDARA == 9) & Aa8 == 1 & CloseUP, STOCK, IF ((DALDARA == 10) & Aa9 == 1 & CloseUP, STOCK, IF ((DALDARA == 11) & Aa10 == 1 & CloseUP, STOCK, IF ((DALDARA == 12) & Aa11 == 1 & CloseUP, STOCK, IF ((DALDARA == 13) & Aa12 == 1 & CloseUP, STOCK, IF ((DALDARA == 14) & Aa13 == 1 & CloseUP, STOCK, IF ((DALDARA == 15) & Aa14 == 1 & CloseUP, STOCK, IF ((DALDARA == 16) & Aa15 == 1 & CloseUP, STOCK, IF ((DALDARA == 17) & Aa16 == 1 & CloseUP, STOCK, IF ((DALDARA == 18) & Aa17 == 1 & CloseUP, STOCK, IF ((DALDARA == 19) & Aa18 == 1 & CloseUP, STOCK, IF ((DALDARA == 20) & Aa19 == 1 & CloseUP, STOCK, IF ((DALDARA == 21) & Aa20 == 1 & CloseUP, STOCK, NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Bullish down bars are drawn filled in blue. For one whole-number mode, AA1 to AA4 split the bars
// by up or down close and by bearish or bullish reading, so no two of them are set on the same
// bar.
FormulaData AA4 = IF ((DALDARA == 1) & Total >= REF (Total, 1) & CloseDN, STOCK, IF ((DALDARA == 2) & Aa1 == 1 & CloseDN, STOCK, IF ((DALDARA == 3) & Aa2 == 1 & CloseDN, STOCK, IF ((DALDARA == 4) & Aa3 == 1 & CloseDN, STOCK, IF ((DALDARA == 5) & Aa4 == 1 & CloseDN, STOCK, IF ((DALDARA == 6) & Aa5 == 1 & CloseDN, STOCK, IF ((DALDARA == 7) & Aa6 == 1 & CloseDN, STOCK, IF ((DALDARA == 8) & Aa7 == 1 & CloseDN, STOCK, IF ((DALDARA == 9) & Aa8 == 1 & CloseDN, STOCK, IF ((DALDARA == 10) & Aa9 == 1 & CloseDN, STOCK, IF ((DALDARA == 11) & Aa10 == 1 & CloseDN, STOCK, IF ((DALDARA == 12) & Aa11 == 1 & CloseDN, STOCK, IF ((DALDARA == 13) & Aa12 == 1 & CloseDN, STOCK, IF ((DALDARA == 14) & Aa13 == 1 & CloseDN, STOCK, IF ((DALDARA == 15) & Aa14 == 1 & CloseDN, STOCK, IF ((DALDARA == 16) & Aa15 == 1 & CloseDN, STOCK, IF ((DALDARA == 17) & Aa16 == 1 & CloseDN, STOCK, IF ((DALDARA == 18) & Aa17 == 1 & CloseDN, STOCK, IF ((DALDARA == 19) & Aa18 == 1 & CloseDN, STOCK, IF ((DALDARA == 20) & Aa19 == 1 & CloseDN, STOCK, IF ((DALDARA == 21) & Aa20 == 1 & CloseDN, STOCK, NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Mode 22 colours red below PLmn, blue at or above PLmx, and gold between them (or on PLmn). A
// close exactly on PLmn, below PLmx, is gold.
FormulaData AA5 = IF ((DALDARA == 22) & CLOSE < QLn & CloseUP, STOCK, NaN);
// PLmn is never above PLmx, so the red, blue and gold tests in mode 22 never hold on the same bar.
// When DD equals DD1, the gold range is empty and each bar is either red or blue.
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF ((DALDARA == 22) & CLOSE < QLn & CloseDN, STOCK, NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Blue applies at or above PLmx. With DD 101 and DD1 99, a close of 101 is blue, 100 is gold and
// 98.5 is red.
FormulaData AA7 = IF ((DALDARA == 22) & CLOSE >= QLmax & CloseUP, STOCK, NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF ((DALDARA == 22) &  CLOSE >= QLmax & CloseDN, STOCK, NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA9 = IF ((DALDARA == 22) & CLOSE >= QLn & CLOSE < QLmax & CloseUP, STOCK, NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF ((DALDARA == 22) & CLOSE >= QLn & CLOSE < QLmax & CloseDN, STOCK, NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Mode 23 uses the same three-way split against the lower and upper of Tenkan and Kijun: below the
// lower is red, at or above the upper is blue, and anything else is gold. Tenkan and Kijun are not
// lagged here.
FormulaData AA11 = IF ((DALDARA == 23) & CLOSE < MnTK & CloseUP, STOCK, NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF ((DALDARA == 23) & CLOSE < MnTK & CloseDN, STOCK, NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// When Tenkan equals Kijun, the gold range is empty, so the close is either below both and red, or
// at or above both and blue.
FormulaData AA13 = IF ((DALDARA == 23) &  CLOSE >= MxTK & CloseUP, STOCK, NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF ((DALDARA == 23) &  CLOSE >= MxTK & CloseDN, STOCK, NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15 = IF ((DALDARA == 23) &  CLOSE >= MnTK & CLOSE < MxTK & CloseUP, STOCK, NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF ((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDN, STOCK, NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Turns off the value text of all sixteen bar series. Their bar drawing comes from the MONOSTOCK
// attributes set above.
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

// Returns, in this order, the five band lines, the seven levels, the six fills, the three lagged
// means with their two fills, and the sixteen bar series. The ranking lines, filter lines, channel
// readings and both versions of Total are not in the list.
return new FormulaPackage(new FormulaData[] {pL1, hL1, lL1, hL1plt, lL1plt, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Zone1, Zone2, Zone3, Zone4, Zone5, Zone6, DD, C1, D, QLz, QLm, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "") ;
    }
    public override string LongName
    {
        get { return "Clouds"; }
    }
    public override string Description
    {
        get { return "";}
    }
}
}
