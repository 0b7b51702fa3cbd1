/*
 * Turns the closing prices of 22 configurable symbols into a stacked strip chart of Bollinger %B.
 * Run requests each symbol's close series, builds an N-bar moving average with lines P population
 * standard deviations above and below it, and derives %B as the close's position between those
 * lines. Each symbol then owns one horizontal strip two units tall on a fixed scale. The strip is
 * outlined by a pair of track lines and filled on each bar by whichever of five brushes matches
 * the %B range of that bar. The constructor registers parameters under the names of the fields Run
 * reads: the window N, the multiplier P and the 22 symbols.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {

    /// <summary>
    /// The whole formula lives in this one class: the constructor registers parameters, and Run
    /// builds every series from them in a single pass, with no state kept between calls apart from
    /// the public parameter fields and the data provider assigned at the start of Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Sectors_Pct_B : FormulaBase {
        /// <summary>
        /// P is the band multiplier and N the window length in bars, both doubles. With P = 2 and N
        /// = 20 the upper and lower lines sit two population standard deviations from a 20-bar
        /// mean, and the %B scale below assumes that symmetric envelope.
        /// </summary>
        public double P, N;
        /// <summary>
        /// SYM1 through SYM22 each name one symbol whose close series fills one strip. The stacking
        /// follows the field number: SYM1 lands in the bottom strip and SYM22 in the top one, each
        /// step up moving the strip two units higher on the value axis.
        /// </summary>
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public string SYM5 = "";
        public string SYM6 = "";
        public string SYM7 = "";
        public string SYM8 = "";
        public string SYM9 = "";
        public string SYM10 = "";
        public string SYM11 = "";
        /// <summary>
        /// SYM22 is the last symbol field; the layout in Run has exactly 22 strips bounded by band1
        /// through band23, so a further symbol would also need another band value, a larger width
        /// and seven more entries in the returned array.
        /// </summary>
        public string SYM12 = "";
        public string SYM13 = "";
        public string SYM14 = "";
        public string SYM15 = "";
        public string SYM16 = "";
        public string SYM17 = "";
        public string SYM18 = "";
        public string SYM19 = "";
        public string SYM20 = "";
        public string SYM21 = "";
        public string SYM22 = "";

        /// <summary>
        /// Registers each tunable value under the name of the field it pairs with. The symbol
        /// entries pass FormulaParamType.Symbol so they are typed as symbols rather than numbers,
        /// and their second argument is the ticker text registered for that field; the local
        /// variable names in Run follow these tickers.
        /// </summary>
        public HK_Sectors_Pct_B() {
            // P is registered with the strings 2, 1.8 and 3. Raising P widens the envelope and
            // pulls every %B toward 0.5, so the same price move changes strip colour less readily.
            AddParam("P", "2", "1.8", "3");
            // N is the single look-back shared by MA and STDP in every block, so the mean and the
            // spread always cover the same bars and all 22 symbols use the same window.
            AddParam("N", "20", "10", "100");
            // Stacking is decided in Run by field number, not by the order of these registrations;
            // SYM1 here ends up in the bottom strip between -2 and 0.
            AddParam("SYM1", "XLB", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM2", "XLC", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM3", "XLE", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM4", "XLF", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM5", "XLI", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM6", "XLK", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM7", "XLP", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM8", "XLRE", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM9", "XLU", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM10", "XLV", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM11", "XLY", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM12", "XME", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM13", "XOP", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM14", "XRT", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM15", "XSD", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM16", "DIA", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM17", "ITA", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM18", "ITB", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM19", "IWM", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM20", "QQQ", "", "", "", FormulaParamType.Symbol);
            AddParam("SYM21", "SPY", "", "", "", FormulaParamType.Symbol);
            // SYM22 fills the top strip, between 40 and 42 on the chart's value scale.
            AddParam("SYM22", "VT", "", "", "", FormulaParamType.Symbol);
        }

        /// <summary>
        /// Builds every series in three stages: a %B series per symbol, a fixed vertical layout of
        /// 23 band lines, and per-symbol tracks and fills that combine the two. Each statement is
        /// FormulaData arithmetic over whole series, bar by bar, with no explicit loop, so the
        /// order of statements only matters where one series is built from another.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // FML takes no provider argument, so the provider is stored on the instance before the
            // first close series is requested; moving this line below any FML call would break
            // that ordering.
            DataProvider = DP;
            // Close series for SYM1. The variable names follow the default ticker, but the data
            // comes from whatever SYM1 holds, so renaming the parameter value does not require
            // renaming these locals.
            FormulaData XLBC = FML(SYM1, "C"); XLBC.Name = "XLBC";
            // Middle line: the moving average of the close over N bars, the centre of the
            // envelope.
            FormulaData MIDXLB = MA(XLBC, N); MIDXLB.Name = "MIDXLB";
            // Upper line: mean plus P times the population standard deviation over the same N
            // bars. Example with P = 2, mean 100 and STDP 2.5: upper is 100 + 2 * 2.5 = 105.
            FormulaData UPPERXLB = MIDXLB + P * STDP(XLBC, N); UPPERXLB.Name = "UPPERXLB";
            // Lower line mirrors the upper one; with the same numbers it is 95, so the gap between
            // the lines is 2 * P * STDP = 10.
            FormulaData LOWERXLB = MIDXLB - P * STDP(XLBC, N); LOWERXLB.Name = "LOWERXLB";
            // %B places the close inside the envelope: 0 on the lower line, 1 on the upper one,
            // above 1 or below 0 outside it. Close 103 with lines at 95 and 105 gives (103 - 95) /
            // 10 = 0.8. The denominator is 2 * P * STDP, which is zero when the last N closes are
            // all equal.
            FormulaData PBXLB = (XLBC - LOWERXLB) / (UPPERXLB - LOWERXLB); PBXLB.Name = "PBXLB";
            FormulaData BWXLB = (UPPERXLB - LOWERXLB) / MIDXLB; BWXLB.Name = "BWXLB";
            FormulaData PCBWXLB = ROUND(PBXLB * BWXLB * 100, 2); PCBWXLB.Name = "PCBWXLB";
            // SYM2 runs the same seven-step recipe; its %B later drives the strip between 0 and 2.
            FormulaData XLCC = FML(SYM2, "C"); XLCC.Name = "XLCC";
            FormulaData MIDXLC = MA(XLCC, N); MIDXLC.Name = "MIDXLC";
            FormulaData UPPERXLC = MIDXLC + P * STDP(XLCC, N); UPPERXLC.Name = "UPPERXLC";
            FormulaData LOWERXLC = MIDXLC - P * STDP(XLCC, N); LOWERXLC.Name = "LOWERXLC";
            FormulaData PBXLC = (XLCC - LOWERXLC) / (UPPERXLC - LOWERXLC); PBXLC.Name = "PBXLC";
            FormulaData BWXLC = (UPPERXLC - LOWERXLC) / MIDXLC; BWXLC.Name = "BWXLC";
            FormulaData PCBWXLC = ROUND(PBXLC * BWXLC * 100, 2); PCBWXLC.Name = "PCBWXLC";
            // SYM3 block; its %B colours the strip from 2 to 4. Any change to the recipe, such as
            // a different centre line, has to be repeated identically in all 22 blocks or the
            // strips stop being comparable.
            FormulaData XLEC = FML(SYM3, "C"); XLEC.Name = "XLEC";
            FormulaData MIDXLE = MA(XLEC, N); MIDXLE.Name = "MIDXLE";
            FormulaData UPPERXLE = MIDXLE + P * STDP(XLEC, N); UPPERXLE.Name = "UPPERXLE";
            FormulaData LOWERXLE = MIDXLE - P * STDP(XLEC, N); LOWERXLE.Name = "LOWERXLE";
            FormulaData PBXLE = (XLEC - LOWERXLE) / (UPPERXLE - LOWERXLE); PBXLE.Name = "PBXLE";
            FormulaData BWXLE = (UPPERXLE - LOWERXLE) / MIDXLE; BWXLE.Name = "BWXLE";
            FormulaData PCBWXLE = ROUND(PBXLE * BWXLE * 100, 2); PCBWXLE.Name = "PCBWXLE";
            // SYM4 block, drawn from 4 to 6. Every block reads the same P and N, so symbols cannot
            // have different windows or multipliers without new parameters.
            FormulaData XLFC = FML(SYM4, "C"); XLFC.Name = "XLFC";
            FormulaData MIDXLF = MA(XLFC, N); MIDXLF.Name = "MIDXLF";
            FormulaData UPPERXLF = MIDXLF + P * STDP(XLFC, N); UPPERXLF.Name = "UPPERXLF";
            FormulaData LOWERXLF = MIDXLF - P * STDP(XLFC, N); LOWERXLF.Name = "LOWERXLF";
            FormulaData PBXLF = (XLFC - LOWERXLF) / (UPPERXLF - LOWERXLF); PBXLF.Name = "PBXLF";
            FormulaData BWXLF = (UPPERXLF - LOWERXLF) / MIDXLF; BWXLF.Name = "BWXLF";
            FormulaData PCBWXLF = ROUND(PBXLF * BWXLF * 100, 2); PCBWXLF.Name = "PCBWXLF";
            // SYM5 block, feeding the strip from 6 to 8. Because the lines are symmetric about the
            // mean, a %B of exactly 0.5 means the close equals the mean.
            FormulaData XLIC = FML(SYM5, "C"); XLIC.Name = "XLIC";
            FormulaData MIDXLI = MA(XLIC, N); MIDXLI.Name = "MIDXLI";
            FormulaData UPPERXLI = MIDXLI + P * STDP(XLIC, N); UPPERXLI.Name = "UPPERXLI";
            FormulaData LOWERXLI = MIDXLI - P * STDP(XLIC, N); LOWERXLI.Name = "LOWERXLI";
            FormulaData PBXLI = (XLIC - LOWERXLI) / (UPPERXLI - LOWERXLI); PBXLI.Name = "PBXLI";
            FormulaData BWXLI = (UPPERXLI - LOWERXLI) / MIDXLI; BWXLI.Name = "BWXLI";
            FormulaData PCBWXLI = ROUND(PBXLI * BWXLI * 100, 2); PCBWXLI.Name = "PCBWXLI";
            // SYM6 block for the strip from 8 to 10. Early bars, before N closes exist, get
            // whatever MA and STDP return for a short history, and the fills follow those values.
            FormulaData XLKC = FML(SYM6, "C"); XLKC.Name = "XLKC";
            FormulaData MIDXLK = MA(XLKC, N); MIDXLK.Name = "MIDXLK";
            FormulaData UPPERXLK = MIDXLK + P * STDP(XLKC, N); UPPERXLK.Name = "UPPERXLK";
            FormulaData LOWERXLK = MIDXLK - P * STDP(XLKC, N); LOWERXLK.Name = "LOWERXLK";
            FormulaData PBXLK = (XLKC - LOWERXLK) / (UPPERXLK - LOWERXLK); PBXLK.Name = "PBXLK";
            FormulaData BWXLK = (UPPERXLK - LOWERXLK) / MIDXLK; BWXLK.Name = "BWXLK";
            FormulaData PCBWXLK = ROUND(PBXLK * BWXLK * 100, 2); PCBWXLK.Name = "PCBWXLK";
            // SYM7 block, strip 10 to 12. %B is dimensionless, so symbols at very different price
            // levels are judged against the same five thresholds.
            FormulaData XLPC = FML(SYM7, "C"); XLPC.Name = "XLPC";
            FormulaData MIDXLP = MA(XLPC, N); MIDXLP.Name = "MIDXLP";
            FormulaData UPPERXLP = MIDXLP + P * STDP(XLPC, N); UPPERXLP.Name = "UPPERXLP";
            FormulaData LOWERXLP = MIDXLP - P * STDP(XLPC, N); LOWERXLP.Name = "LOWERXLP";
            FormulaData PBXLP = (XLPC - LOWERXLP) / (UPPERXLP - LOWERXLP); PBXLP.Name = "PBXLP";
            FormulaData BWXLP = (UPPERXLP - LOWERXLP) / MIDXLP; BWXLP.Name = "BWXLP";
            FormulaData PCBWXLP = ROUND(PBXLP * BWXLP * 100, 2); PCBWXLP.Name = "PCBWXLP";
            // SYM8 block; its locals carry an RE suffix from the default ticker and its strip runs
            // 12 to 14.
            FormulaData XLREC = FML(SYM8, "C"); XLREC.Name = "XLREC";
            FormulaData MIDXLRE = MA(XLREC, N); MIDXLRE.Name = "MIDXLRE";
            FormulaData UPPERXLRE = MIDXLRE + P * STDP(XLREC, N); UPPERXLRE.Name = "UPPERXLRE";
            FormulaData LOWERXLRE = MIDXLRE - P * STDP(XLREC, N); LOWERXLRE.Name = "LOWERXLRE";
            FormulaData PBXLRE = (XLREC - LOWERXLRE) / (UPPERXLRE - LOWERXLRE); PBXLRE.Name = "PBXLRE";
            FormulaData BWXLRE = (UPPERXLRE - LOWERXLRE) / MIDXLRE; BWXLRE.Name = "BWXLRE";
            FormulaData PCBWXLRE = ROUND(PBXLRE * BWXLRE * 100, 2); PCBWXLRE.Name = "PCBWXLRE";
            // SYM9 block, strip 14 to 16. A %B of exactly 1 means the close sits on the upper
            // line, and the fill step counts that as the top range.
            FormulaData XLUC = FML(SYM9, "C"); XLUC.Name = "XLUC";
            FormulaData MIDXLU = MA(XLUC, N); MIDXLU.Name = "MIDXLU";
            FormulaData UPPERXLU = MIDXLU + P * STDP(XLUC, N); UPPERXLU.Name = "UPPERXLU";
            FormulaData LOWERXLU = MIDXLU - P * STDP(XLUC, N); LOWERXLU.Name = "LOWERXLU";
            FormulaData PBXLU = (XLUC - LOWERXLU) / (UPPERXLU - LOWERXLU); PBXLU.Name = "PBXLU";
            FormulaData BWXLU = (UPPERXLU - LOWERXLU) / MIDXLU; BWXLU.Name = "BWXLU";
            FormulaData PCBWXLU = ROUND(PBXLU * BWXLU * 100, 2); PCBWXLU.Name = "PCBWXLU";
            // SYM10 block, strip 16 to 18. With P = 2, a close one standard deviation above the
            // mean gives %B = (1 + 2) / 4 = 0.75, inside the second range.
            FormulaData XLVC = FML(SYM10, "C"); XLVC.Name = "XLVC";
            FormulaData MIDXLV = MA(XLVC, N); MIDXLV.Name = "MIDXLV";
            FormulaData UPPERXLV = MIDXLV + P * STDP(XLVC, N); UPPERXLV.Name = "UPPERXLV";
            FormulaData LOWERXLV = MIDXLV - P * STDP(XLVC, N); LOWERXLV.Name = "LOWERXLV";
            FormulaData PBXLV = (XLVC - LOWERXLV) / (UPPERXLV - LOWERXLV); PBXLV.Name = "PBXLV";
            FormulaData BWXLV = (UPPERXLV - LOWERXLV) / MIDXLV; BWXLV.Name = "BWXLV";
            FormulaData PCBWXLV = ROUND(PBXLV * BWXLV * 100, 2); PCBWXLV.Name = "PCBWXLV";
            // SYM11 block, strip 18 to 20. With P = 2, a close one standard deviation below the
            // mean gives %B = (2 - 1) / 4 = 0.25, inside the fourth range.
            FormulaData XLYC = FML(SYM11, "C"); XLYC.Name = "XLYC";
            FormulaData MIDXLY = MA(XLYC, N); MIDXLY.Name = "MIDXLY";
            FormulaData UPPERXLY = MIDXLY + P * STDP(XLYC, N); UPPERXLY.Name = "UPPERXLY";
            FormulaData LOWERXLY = MIDXLY - P * STDP(XLYC, N); LOWERXLY.Name = "LOWERXLY";
            FormulaData PBXLY = (XLYC - LOWERXLY) / (UPPERXLY - LOWERXLY); PBXLY.Name = "PBXLY";
            FormulaData BWXLY = (UPPERXLY - LOWERXLY) / MIDXLY; BWXLY.Name = "BWXLY";
            FormulaData PCBWXLY = ROUND(PBXLY * BWXLY * 100, 2); PCBWXLY.Name = "PCBWXLY";
            // SYM12 block, strip 20 to 22. At P = 3 a close one deviation above the mean gives (1
            // + 3) / 6 ≈ 0.67 instead of 0.75, dropping it from the second range to the middle
            // one.
            FormulaData XMEC = FML(SYM12, "C"); XMEC.Name = "XMEC";
            FormulaData MIDXME = MA(XMEC, N); MIDXME.Name = "MIDXME";
            FormulaData UPPERXME = MIDXME + P * STDP(XMEC, N); UPPERXME.Name = "UPPERXME";
            FormulaData LOWERXME = MIDXME - P * STDP(XMEC, N); LOWERXME.Name = "LOWERXME";
            FormulaData PBXME = (XMEC - LOWERXME) / (UPPERXME - LOWERXME); PBXME.Name = "PBXME";
            FormulaData BWXME = (UPPERXME - LOWERXME) / MIDXME; BWXME.Name = "BWXME";
            FormulaData PCBWXME = ROUND(PBXME * BWXME * 100, 2); PCBWXME.Name = "PCBWXME";
            // SYM13 block, strip 22 to 24. At P = 1.8, the second value registered for P, the same
            // close gives (1 + 1.8) / 3.6 ≈ 0.78.
            FormulaData XOPC = FML(SYM13, "C"); XOPC.Name = "XOPC";
            FormulaData MIDXOP = MA(XOPC, N); MIDXOP.Name = "MIDXOP";
            FormulaData UPPERXOP = MIDXOP + P * STDP(XOPC, N); UPPERXOP.Name = "UPPERXOP";
            FormulaData LOWERXOP = MIDXOP - P * STDP(XOPC, N); LOWERXOP.Name = "LOWERXOP";
            FormulaData PBXOP = (XOPC - LOWERXOP) / (UPPERXOP - LOWERXOP); PBXOP.Name = "PBXOP";
            FormulaData BWXOP = (UPPERXOP - LOWERXOP) / MIDXOP; BWXOP.Name = "BWXOP";
            FormulaData PCBWXOP = ROUND(PBXOP * BWXOP * 100, 2); PCBWXOP.Name = "PCBWXOP";
            // SYM14 block, strip 24 to 26; the close series is fetched once and reused by MA, STDP
            // and the %B numerator.
            FormulaData XRTC = FML(SYM14, "C"); XRTC.Name = "XRTC";
            FormulaData MIDXRT = MA(XRTC, N); MIDXRT.Name = "MIDXRT";
            FormulaData UPPERXRT = MIDXRT + P * STDP(XRTC, N); UPPERXRT.Name = "UPPERXRT";
            FormulaData LOWERXRT = MIDXRT - P * STDP(XRTC, N); LOWERXRT.Name = "LOWERXRT";
            FormulaData PBXRT = (XRTC - LOWERXRT) / (UPPERXRT - LOWERXRT); PBXRT.Name = "PBXRT";
            FormulaData BWXRT = (UPPERXRT - LOWERXRT) / MIDXRT; BWXRT.Name = "BWXRT";
            FormulaData PCBWXRT = ROUND(PBXRT * BWXRT * 100, 2); PCBWXRT.Name = "PCBWXRT";
            FormulaData XSDC = FML(SYM15, "C"); XSDC.Name = "XSDC";
            FormulaData MIDXSD = MA(XSDC, N); MIDXSD.Name = "MIDXSD";
            FormulaData UPPERXSD = MIDXSD + P * STDP(XSDC, N); UPPERXSD.Name = "UPPERXSD";
            FormulaData LOWERXSD = MIDXSD - P * STDP(XSDC, N); LOWERXSD.Name = "LOWERXSD";
            FormulaData PBXSD = (XSDC - LOWERXSD) / (UPPERXSD - LOWERXSD); PBXSD.Name = "PBXSD";
            FormulaData BWXSD = (UPPERXSD - LOWERXSD) / MIDXSD; BWXSD.Name = "BWXSD";
            FormulaData PCBWXSD = ROUND(PBXSD * BWXSD * 100, 2); PCBWXSD.Name = "PCBWXSD";
            FormulaData DIAC = FML(SYM16, "C"); DIAC.Name = "DIAC";
            FormulaData MIDDIA = MA(DIAC, N); MIDDIA.Name = "MIDDIA";
            FormulaData UPPERDIA = MIDDIA + P * STDP(DIAC, N); UPPERDIA.Name = "UPPERDIA";
            FormulaData LOWERDIA = MIDDIA - P * STDP(DIAC, N); LOWERDIA.Name = "LOWERDIA";
            FormulaData PBDIA = (DIAC - LOWERDIA) / (UPPERDIA - LOWERDIA); PBDIA.Name = "PBDIA";
            FormulaData BWDIA = (UPPERDIA - LOWERDIA) / MIDDIA; BWDIA.Name = "BWDIA";
            FormulaData PCBWDIA = ROUND(PBDIA * BWDIA * 100, 2); PCBWDIA.Name = "PCBWDIA";
            // SYM17 block, strip 30 to 32. Blocks do not read each other's series; their only
            // shared inputs are P, N and the data provider.
            FormulaData ITAC = FML(SYM17, "C"); ITAC.Name = "ITAC";
            FormulaData MIDITA = MA(ITAC, N); MIDITA.Name = "MIDITA";
            FormulaData UPPERITA = MIDITA + P * STDP(ITAC, N); UPPERITA.Name = "UPPERITA";
            FormulaData LOWERITA = MIDITA - P * STDP(ITAC, N); LOWERITA.Name = "LOWERITA";
            FormulaData PBITA = (ITAC - LOWERITA) / (UPPERITA - LOWERITA); PBITA.Name = "PBITA";
            FormulaData BWITA = (UPPERITA - LOWERITA) / MIDITA; BWITA.Name = "BWITA";
            FormulaData PCBWITA = ROUND(PBITA * BWITA * 100, 2); PCBWITA.Name = "PCBWITA";
            // SYM18 block, strip 32 to 34.
            FormulaData ITBC = FML(SYM18, "C"); ITBC.Name = "ITBC";
            FormulaData MIDITB = MA(ITBC, N); MIDITB.Name = "MIDITB";
            FormulaData UPPERITB = MIDITB + P * STDP(ITBC, N); UPPERITB.Name = "UPPERITB";
            FormulaData LOWERITB = MIDITB - P * STDP(ITBC, N); LOWERITB.Name = "LOWERITB";
            FormulaData PBITB = (ITBC - LOWERITB) / (UPPERITB - LOWERITB); PBITB.Name = "PBITB";
            FormulaData BWITB = (UPPERITB - LOWERITB) / MIDITB; BWITB.Name = "BWITB";
            FormulaData PCBWITB = ROUND(PBITB * BWITB * 100, 2); PCBWITB.Name = "PCBWITB";
            // SYM19 block, strip 34 to 36.
            FormulaData IWMC = FML(SYM19, "C"); IWMC.Name = "IWMC";
            FormulaData MIDIWM = MA(IWMC, N); MIDIWM.Name = "MIDIWM";
            FormulaData UPPERIWM = MIDIWM + P * STDP(IWMC, N); UPPERIWM.Name = "UPPERIWM";
            FormulaData LOWERIWM = MIDIWM - P * STDP(IWMC, N); LOWERIWM.Name = "LOWERIWM";
            FormulaData PBIWM = (IWMC - LOWERIWM) / (UPPERIWM - LOWERIWM); PBIWM.Name = "PBIWM";
            FormulaData BWIWM = (UPPERIWM - LOWERIWM) / MIDIWM; BWIWM.Name = "BWIWM";
            FormulaData PCBWIWM = ROUND(PBIWM * BWIWM * 100, 2); PCBWIWM.Name = "PCBWIWM";
            // SYM20 block, strip 36 to 38.
            FormulaData QQQC = FML(SYM20, "C"); QQQC.Name = "QQQC";
            FormulaData MIDQQQ = MA(QQQC, N); MIDQQQ.Name = "MIDQQQ";
            FormulaData UPPERQQQ = MIDQQQ + P * STDP(QQQC, N); UPPERQQQ.Name = "UPPERQQQ";
            FormulaData LOWERQQQ = MIDQQQ - P * STDP(QQQC, N); LOWERQQQ.Name = "LOWERQQQ";
            FormulaData PBQQQ = (QQQC - LOWERQQQ) / (UPPERQQQ - LOWERQQQ); PBQQQ.Name = "PBQQQ";
            FormulaData BWQQQ = (UPPERQQQ - LOWERQQQ) / MIDQQQ; BWQQQ.Name = "BWQQQ";
            FormulaData PCBWQQQ = ROUND(PBQQQ * BWQQQ * 100, 2); PCBWQQQ.Name = "PCBWQQQ";
            // SYM21 block, strip 38 to 40.
            FormulaData SPYC = FML(SYM21, "C"); SPYC.Name = "SPYC";
            FormulaData MIDSPY = MA(SPYC, N); MIDSPY.Name = "MIDSPY";
            FormulaData UPPERSPY = MIDSPY + P * STDP(SPYC, N); UPPERSPY.Name = "UPPERSPY";
            FormulaData LOWERSPY = MIDSPY - P * STDP(SPYC, N); LOWERSPY.Name = "LOWERSPY";
            FormulaData PBSPY = (SPYC - LOWERSPY) / (UPPERSPY - LOWERSPY); PBSPY.Name = "PBSPY";
            FormulaData BWSPY = (UPPERSPY - LOWERSPY) / MIDSPY; BWSPY.Name = "BWSPY";
            FormulaData PCBWSPY = ROUND(PBSPY * BWSPY * 100, 2); PCBWSPY.Name = "PCBWSPY";
            // SYM22 block, the top strip from 40 to 42; its close series also decides which edge
            // each of that strip's two tracks takes.
            FormulaData VTC = FML(SYM22, "C"); VTC.Name = "VTC";
            FormulaData MIDVT = MA(VTC, N); MIDVT.Name = "MIDVT";
            FormulaData UPPERVT = MIDVT + P * STDP(VTC, N); UPPERVT.Name = "UPPERVT";
            FormulaData LOWERVT = MIDVT - P * STDP(VTC, N); LOWERVT.Name = "LOWERVT";
            FormulaData PBVT = (VTC - LOWERVT) / (UPPERVT - LOWERVT); PBVT.Name = "PBVT";
            FormulaData BWVT = (UPPERVT - LOWERVT) / MIDVT; BWVT.Name = "BWVT";
            FormulaData PCBWVT = ROUND(PBVT * BWVT * 100, 2); PCBWVT.Name = "PCBWVT";
            // Fixed layout on the value axis: width, lowest and highest are constant series
            // unrelated to any price, and only their combination BandWidth is read below.
            FormulaData width = 22; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 44; highest.Name = "highest";
            // BandWidth = (44 - 0) / 22 = 2, the height of every strip. Changing width, lowest or
            // highest moves every strip, since band k always equals highest minus k * BandWidth.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // band1 = 44 - 2 = 42 is the top edge of the top strip; no strip uses the range from
            // 42 to 44.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            // Each band steps down by BandWidth, so band2 = 40 and in general band k = 44 - 2k.
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            // band12 = 20, the edge shared by the SYM11 strip below it and the SYM12 strip above
            // it.
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            // band22 = 0 equals lowest, yet one more band follows.
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // band23 = -2 is the floor of the bottom strip for SYM1, so the 23 lines bound exactly
            // 22 strips, the lowest one lying below the value given as lowest.
            FormulaData band23 = band22 - BandWidth; band23.Name = "band23";
            // Top strip, for SYM22, between band1 (42) and band2 (40). While the close is above
            // zero, track1 is the upper edge and track2 the lower; otherwise they swap, but the
            // pair always spans the same two values, so the filled area is unchanged. Example:
            // close 50 gives track1 = 42 and track2 = 40.
            FormulaData track1_AR22 = IF(VTC > 0, band1, band2); track1_AR22.Name = "track1_AR22"; track1_AR22.SetAttrs("width2,ColorBlack");
            // Mirror of track1: taking band2 when the condition holds and band1 when it does not
            // keeps the two tracks on opposite edges on every bar.
            FormulaData track2_AR22 = IF(VTC > 0, band2, band1); track2_AR22.Name = "track2_AR22"; track2_AR22.SetAttrs("width2,ColorBlack");
            // First of five fills sharing this track pair; FILLRGN fills between the two tracks
            // only on bars where its condition holds. This one takes %B of 1 or more, a close at
            // or above the upper line, and each of the five fills has its own ARGB brush.
            FormulaData AR22 = FILLRGN(PBVT >= 1, track1_AR22, track2_AR22); AR22.SetAttrs("ExtendLR,Brush#FF008000");
            // Range from 0.7 up to but not including 1; the & requires both comparisons, so %B of
            // exactly 0.7 lands here and exactly 1 lands in the fill above.
            FormulaData AR23 = FILLRGN(PBVT < 1 & PBVT >= 0.7, track1_AR22, track2_AR22); AR23.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Middle range, 0.3 inclusive to 0.7 exclusive, which contains %B 0.5, a close equal
            // to the mean.
            FormulaData AR24 = FILLRGN(PBVT < 0.7 & PBVT >= 0.3, track1_AR22, track2_AR22); AR24.SetAttrs("ExtendLR,Brush#FFFFFF00");
            // Range from 0 inclusive to 0.3; a close exactly on the lower line, %B 0, falls here.
            FormulaData AR25 = FILLRGN(PBVT < 0.3 & PBVT >= 0, track1_AR22, track2_AR22); AR25.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Closes below the lower line. Together the five conditions cover every real %B with
            // no overlap, so on any bar with a real %B exactly one fill of the strip applies.
            FormulaData AR26 = FILLRGN(PBVT < 0, track1_AR22, track2_AR22); AR26.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Second strip from the top, for SYM21, between band2 (40) and band3 (38). It reuses
            // band2 as its ceiling, so adjacent strips share an edge with no gap and no overlap.
            FormulaData track1_AR21 = IF(SPYC > 0, band2, band3); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR21 = IF(SPYC > 0, band3, band2); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("width2,ColorBlack");
            // Same five %B ranges and brushes as the top strip; only the %B series and the track
            // pair differ.
            FormulaData AR27 = FILLRGN(PBSPY >= 1, track1_AR21, track2_AR21); AR27.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR28 = FILLRGN(PBSPY < 1 & PBSPY >= 0.7, track1_AR21, track2_AR21); AR28.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR29 = FILLRGN(PBSPY < 0.7 & PBSPY >= 0.3, track1_AR21, track2_AR21); AR29.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR30 = FILLRGN(PBSPY < 0.3 & PBSPY >= 0, track1_AR21, track2_AR21); AR30.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR31 = FILLRGN(PBSPY < 0, track1_AR21, track2_AR21); AR31.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM20 strip, band3 (36... 38) to band4 (36). The track suffix matches the symbol
            // field number, while the fill names continue a running count of five per strip from
            // the top, here 32 to 36.
            FormulaData track1_AR20 = IF(QQQC > 0, band3, band4); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(QQQC > 0, band4, band3); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR32 = FILLRGN(PBQQQ >= 1, track1_AR20, track2_AR20); AR32.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR33 = FILLRGN(PBQQQ < 1 & PBQQQ >= 0.7, track1_AR20, track2_AR20); AR33.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR34 = FILLRGN(PBQQQ < 0.7 & PBQQQ >= 0.3, track1_AR20, track2_AR20); AR34.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR35 = FILLRGN(PBQQQ < 0.3 & PBQQQ >= 0, track1_AR20, track2_AR20); AR35.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR36 = FILLRGN(PBQQQ < 0, track1_AR20, track2_AR20); AR36.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM19 strip between band4 (36) and band5 (34); the orientation test uses this
            // symbol's own close.
            FormulaData track1_AR19 = IF(IWMC > 0, band4, band5); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(IWMC > 0, band5, band4); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData AR37 = FILLRGN(PBIWM >= 1, track1_AR19, track2_AR19); AR37.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR38 = FILLRGN(PBIWM < 1 & PBIWM >= 0.7, track1_AR19, track2_AR19); AR38.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR39 = FILLRGN(PBIWM < 0.7 & PBIWM >= 0.3, track1_AR19, track2_AR19); AR39.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR40 = FILLRGN(PBIWM < 0.3 & PBIWM >= 0, track1_AR19, track2_AR19); AR40.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR41 = FILLRGN(PBIWM < 0, track1_AR19, track2_AR19); AR41.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM18 strip, band5 (34) to band6 (32).
            FormulaData track1_AR18 = IF(ITBC > 0, band5, band6); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(ITBC > 0, band6, band5); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData AR42 = FILLRGN(PBITB >= 1, track1_AR18, track2_AR18); AR42.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR43 = FILLRGN(PBITB < 1 & PBITB >= 0.7, track1_AR18, track2_AR18); AR43.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR44 = FILLRGN(PBITB < 0.7 & PBITB >= 0.3, track1_AR18, track2_AR18); AR44.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR45 = FILLRGN(PBITB < 0.3 & PBITB >= 0, track1_AR18, track2_AR18); AR45.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR46 = FILLRGN(PBITB < 0, track1_AR18, track2_AR18); AR46.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM17 strip, band6 (32) to band7 (30).
            FormulaData track1_AR17 = IF(ITAC > 0, band6, band7); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(ITAC > 0, band7, band6); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData AR47 = FILLRGN(PBITA >= 1, track1_AR17, track2_AR17); AR47.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR48 = FILLRGN(PBITA < 1 & PBITA >= 0.7, track1_AR17, track2_AR17); AR48.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR49 = FILLRGN(PBITA < 0.7 & PBITA >= 0.3, track1_AR17, track2_AR17); AR49.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR50 = FILLRGN(PBITA < 0.3 & PBITA >= 0, track1_AR17, track2_AR17); AR50.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR51 = FILLRGN(PBITA < 0, track1_AR17, track2_AR17); AR51.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM16 strip, band7 (30) to band8 (28).
            FormulaData track1_AR16 = IF(DIAC > 0, band7, band8); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(DIAC > 0, band8, band7); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData AR52 = FILLRGN(PBDIA >= 1, track1_AR16, track2_AR16); AR52.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR53 = FILLRGN(PBDIA < 1 & PBDIA >= 0.7, track1_AR16, track2_AR16); AR53.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR54 = FILLRGN(PBDIA < 0.7 & PBDIA >= 0.3, track1_AR16, track2_AR16); AR54.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR55 = FILLRGN(PBDIA < 0.3 & PBDIA >= 0, track1_AR16, track2_AR16); AR55.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR56 = FILLRGN(PBDIA < 0, track1_AR16, track2_AR16); AR56.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM15 strip, band8 (28) to band9 (26).
            FormulaData track1_AR15 = IF(XSDC > 0, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(XSDC > 0, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR57 = FILLRGN(PBXSD >= 1, track1_AR15, track2_AR15); AR57.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR58 = FILLRGN(PBXSD < 1 & PBXSD >= 0.7, track1_AR15, track2_AR15); AR58.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR59 = FILLRGN(PBXSD < 0.7 & PBXSD >= 0.3, track1_AR15, track2_AR15); AR59.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR60 = FILLRGN(PBXSD < 0.3 & PBXSD >= 0, track1_AR15, track2_AR15); AR60.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR61 = FILLRGN(PBXSD < 0, track1_AR15, track2_AR15); AR61.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM14 strip, band9 (26) to band10 (24).
            FormulaData track1_AR14 = IF(XRTC > 0, band9, band10); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(XRTC > 0, band10, band9); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData AR62 = FILLRGN(PBXRT >= 1, track1_AR14, track2_AR14); AR62.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR63 = FILLRGN(PBXRT < 1 & PBXRT >= 0.7, track1_AR14, track2_AR14); AR63.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR64 = FILLRGN(PBXRT < 0.7 & PBXRT >= 0.3, track1_AR14, track2_AR14); AR64.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR65 = FILLRGN(PBXRT < 0.3 & PBXRT >= 0, track1_AR14, track2_AR14); AR65.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR66 = FILLRGN(PBXRT < 0, track1_AR14, track2_AR14); AR66.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM13 strip, band10 (24) to band11 (22).
            FormulaData track1_AR13 = IF(XOPC > 0, band10, band11); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(XOPC > 0, band11, band10); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData AR67 = FILLRGN(PBXOP >= 1, track1_AR13, track2_AR13); AR67.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR68 = FILLRGN(PBXOP < 1 & PBXOP >= 0.7, track1_AR13, track2_AR13); AR68.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR69 = FILLRGN(PBXOP < 0.7 & PBXOP >= 0.3, track1_AR13, track2_AR13); AR69.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR70 = FILLRGN(PBXOP < 0.3 & PBXOP >= 0, track1_AR13, track2_AR13); AR70.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR71 = FILLRGN(PBXOP < 0, track1_AR13, track2_AR13); AR71.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM12 strip, band11 (22) to band12 (20).
            FormulaData track1_AR12 = IF(XMEC > 0, band11, band12); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(XMEC > 0, band12, band11); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData AR72 = FILLRGN(PBXME >= 1, track1_AR12, track2_AR12); AR72.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR73 = FILLRGN(PBXME < 1 & PBXME >= 0.7, track1_AR12, track2_AR12); AR73.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR74 = FILLRGN(PBXME < 0.7 & PBXME >= 0.3, track1_AR12, track2_AR12); AR74.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR75 = FILLRGN(PBXME < 0.3 & PBXME >= 0, track1_AR12, track2_AR12); AR75.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR76 = FILLRGN(PBXME < 0, track1_AR12, track2_AR12); AR76.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM11 strip, band12 (20) to band13 (18).
            FormulaData track1_AR11 = IF(XLYC > 0, band12, band13); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(XLYC > 0, band13, band12); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData AR77 = FILLRGN(PBXLY >= 1, track1_AR11, track2_AR11); AR77.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR78 = FILLRGN(PBXLY < 1 & PBXLY >= 0.7, track1_AR11, track2_AR11); AR78.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR79 = FILLRGN(PBXLY < 0.7 & PBXLY >= 0.3, track1_AR11, track2_AR11); AR79.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR80 = FILLRGN(PBXLY < 0.3 & PBXLY >= 0, track1_AR11, track2_AR11); AR80.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR81 = FILLRGN(PBXLY < 0, track1_AR11, track2_AR11); AR81.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM10 strip, band13 (18) to band14 (16).
            FormulaData track1_AR10 = IF(XLVC > 0, band13, band14); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(XLVC > 0, band14, band13); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR82 = FILLRGN(PBXLV >= 1, track1_AR10, track2_AR10); AR82.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR83 = FILLRGN(PBXLV < 1 & PBXLV >= 0.7, track1_AR10, track2_AR10); AR83.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR84 = FILLRGN(PBXLV < 0.7 & PBXLV >= 0.3, track1_AR10, track2_AR10); AR84.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR85 = FILLRGN(PBXLV < 0.3 & PBXLV >= 0, track1_AR10, track2_AR10); AR85.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR86 = FILLRGN(PBXLV < 0, track1_AR10, track2_AR10); AR86.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM9 strip, band14 (16) to band15 (14).
            FormulaData track1_AR9 = IF(XLUC > 0, band14, band15); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(XLUC > 0, band15, band14); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData AR87 = FILLRGN(PBXLU >= 1, track1_AR9, track2_AR9); AR87.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR88 = FILLRGN(PBXLU < 1 & PBXLU >= 0.7, track1_AR9, track2_AR9); AR88.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR89 = FILLRGN(PBXLU < 0.7 & PBXLU >= 0.3, track1_AR9, track2_AR9); AR89.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR90 = FILLRGN(PBXLU < 0.3 & PBXLU >= 0, track1_AR9, track2_AR9); AR90.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR91 = FILLRGN(PBXLU < 0, track1_AR9, track2_AR9); AR91.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM8 strip, band15 (14) to band16 (12).
            FormulaData track1_AR8 = IF(XLREC > 0, band15, band16); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(XLREC > 0, band16, band15); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData AR92 = FILLRGN(PBXLRE >= 1, track1_AR8, track2_AR8); AR92.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR93 = FILLRGN(PBXLRE < 1 & PBXLRE >= 0.7, track1_AR8, track2_AR8); AR93.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR94 = FILLRGN(PBXLRE < 0.7 & PBXLRE >= 0.3, track1_AR8, track2_AR8); AR94.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR95 = FILLRGN(PBXLRE < 0.3 & PBXLRE >= 0, track1_AR8, track2_AR8); AR95.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR96 = FILLRGN(PBXLRE < 0, track1_AR8, track2_AR8); AR96.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM7 strip, band16 (12) to band17 (10).
            FormulaData track1_AR7 = IF(XLPC > 0, band16, band17); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(XLPC > 0, band17, band16); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData AR97 = FILLRGN(PBXLP >= 1, track1_AR7, track2_AR7); AR97.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR98 = FILLRGN(PBXLP < 1 & PBXLP >= 0.7, track1_AR7, track2_AR7); AR98.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR99 = FILLRGN(PBXLP < 0.7 & PBXLP >= 0.3, track1_AR7, track2_AR7); AR99.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR100 = FILLRGN(PBXLP < 0.3 & PBXLP >= 0, track1_AR7, track2_AR7); AR100.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR101 = FILLRGN(PBXLP < 0, track1_AR7, track2_AR7); AR101.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM6 strip, band17 (10) to band18 (8).
            FormulaData track1_AR6 = IF(XLKC > 0, band17, band18); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(XLKC > 0, band18, band17); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData AR102 = FILLRGN(PBXLK >= 1, track1_AR6, track2_AR6); AR102.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR103 = FILLRGN(PBXLK < 1 & PBXLK >= 0.7, track1_AR6, track2_AR6); AR103.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR104 = FILLRGN(PBXLK < 0.7 & PBXLK >= 0.3, track1_AR6, track2_AR6); AR104.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR105 = FILLRGN(PBXLK < 0.3 & PBXLK >= 0, track1_AR6, track2_AR6); AR105.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR106 = FILLRGN(PBXLK < 0, track1_AR6, track2_AR6); AR106.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM5 strip, band18 (8) to band19 (6).
            FormulaData track1_AR5 = IF(XLIC > 0, band18, band19); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(XLIC > 0, band19, band18); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR107 = FILLRGN(PBXLI >= 1, track1_AR5, track2_AR5); AR107.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR108 = FILLRGN(PBXLI < 1 & PBXLI >= 0.7, track1_AR5, track2_AR5); AR108.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR109 = FILLRGN(PBXLI < 0.7 & PBXLI >= 0.3, track1_AR5, track2_AR5); AR109.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR110 = FILLRGN(PBXLI < 0.3 & PBXLI >= 0, track1_AR5, track2_AR5); AR110.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR111 = FILLRGN(PBXLI < 0, track1_AR5, track2_AR5); AR111.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM4 strip, band19 (6) to band20 (4).
            FormulaData track1_AR4 = IF(XLFC > 0, band19, band20); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(XLFC > 0, band20, band19); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            // A bar with %B 0.75, a close one deviation above the mean at P = 2, skips this fill
            // and takes the next one.
            FormulaData AR112 = FILLRGN(PBXLF >= 1, track1_AR4, track2_AR4); AR112.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR113 = FILLRGN(PBXLF < 1 & PBXLF >= 0.7, track1_AR4, track2_AR4); AR113.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR114 = FILLRGN(PBXLF < 0.7 & PBXLF >= 0.3, track1_AR4, track2_AR4); AR114.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR115 = FILLRGN(PBXLF < 0.3 & PBXLF >= 0, track1_AR4, track2_AR4); AR115.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR116 = FILLRGN(PBXLF < 0, track1_AR4, track2_AR4); AR116.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM3 strip, band20 (4) to band21 (2).
            FormulaData track1_AR3 = IF(XLEC > 0, band20, band21); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(XLEC > 0, band21, band20); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData AR117 = FILLRGN(PBXLE >= 1, track1_AR3, track2_AR3); AR117.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR118 = FILLRGN(PBXLE < 1 & PBXLE >= 0.7, track1_AR3, track2_AR3); AR118.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR119 = FILLRGN(PBXLE < 0.7 & PBXLE >= 0.3, track1_AR3, track2_AR3); AR119.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR120 = FILLRGN(PBXLE < 0.3 & PBXLE >= 0, track1_AR3, track2_AR3); AR120.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR121 = FILLRGN(PBXLE < 0, track1_AR3, track2_AR3); AR121.SetAttrs("ExtendLR,Brush#FF8B0000");
            // SYM2 strip, band21 (2) to band22 (0).
            FormulaData track1_AR2 = IF(XLCC > 0, band21, band22); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(XLCC > 0, band22, band21); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData AR122 = FILLRGN(PBXLC >= 1, track1_AR2, track2_AR2); AR122.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR123 = FILLRGN(PBXLC < 1 & PBXLC >= 0.7, track1_AR2, track2_AR2); AR123.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR124 = FILLRGN(PBXLC < 0.7 & PBXLC >= 0.3, track1_AR2, track2_AR2); AR124.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR125 = FILLRGN(PBXLC < 0.3 & PBXLC >= 0, track1_AR2, track2_AR2); AR125.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData AR126 = FILLRGN(PBXLC < 0, track1_AR2, track2_AR2); AR126.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Bottom strip, for SYM1, between band22 (0) and band23 (-2); it is the only strip
            // lying below the value given as lowest.
            FormulaData track1_AR1 = IF(XLBC > 0, band22, band23); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(XLBC > 0, band23, band22); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData AR127 = FILLRGN(PBXLB >= 1, track1_AR1, track2_AR1); AR127.SetAttrs("ExtendLR,Brush#FF008000");
            FormulaData AR128 = FILLRGN(PBXLB < 1 & PBXLB >= 0.7, track1_AR1, track2_AR1); AR128.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData AR129 = FILLRGN(PBXLB < 0.7 & PBXLB >= 0.3, track1_AR1, track2_AR1); AR129.SetAttrs("ExtendLR,Brush#FFFFFF00");
            FormulaData AR130 = FILLRGN(PBXLB < 0.3 & PBXLB >= 0, track1_AR1, track2_AR1); AR130.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Last fill, for SYM1 closes below the lower line, such as close 94 giving %B -0.1.
            FormulaData AR131 = FILLRGN(PBXLB < 0, track1_AR1, track2_AR1); AR131.SetAttrs("ExtendLR,Brush#FF8B0000");
            // Turns off text display for each of the 44 track lines, two per strip; the 110 fills
            // are not passed here.
            SETTEXTVISIBLE(track1_AR22, false); SETTEXTVISIBLE(track2_AR22, false); SETTEXTVISIBLE(track1_AR21, false); SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false); SETTEXTVISIBLE(track1_AR19, false); SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR18, false); SETTEXTVISIBLE(track2_AR18, false); SETTEXTVISIBLE(track1_AR17, false); SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR16, false); SETTEXTVISIBLE(track2_AR16, false); SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR14, false); SETTEXTVISIBLE(track2_AR14, false); SETTEXTVISIBLE(track1_AR13, false); SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR12, false); SETTEXTVISIBLE(track2_AR12, false); SETTEXTVISIBLE(track1_AR11, false); SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false); SETTEXTVISIBLE(track1_AR9, false); SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR8, false); SETTEXTVISIBLE(track2_AR8, false); SETTEXTVISIBLE(track1_AR7, false); SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR6, false); SETTEXTVISIBLE(track2_AR6, false); SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR4, false); SETTEXTVISIBLE(track2_AR4, false); SETTEXTVISIBLE(track1_AR3, false); SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR2, false); SETTEXTVISIBLE(track2_AR2, false); SETTEXTVISIBLE(track1_AR1, false); SETTEXTVISIBLE(track2_AR1, false);
            // Returns 154 series, seven per strip (two tracks then five fills), from the top strip
            // down to the bottom one. Only tracks and fills are returned; %B reaches the chart
            // solely through the fill conditions. Adding a symbol means appending its seven
            // entries here as well as writing its block.
            return new FormulaPackage(new FormulaData[] {track1_AR22, track2_AR22, AR22, AR23, AR24, AR25, AR26, track1_AR21, track2_AR21, AR27, AR28, AR29, AR30, AR31, track1_AR20, track2_AR20, AR32, AR33, AR34, AR35, AR36, track1_AR19, track2_AR19, AR37, AR38, AR39, AR40, AR41, track1_AR18, track2_AR18, AR42, AR43, AR44, AR45, AR46, track1_AR17, track2_AR17, AR47, AR48, AR49, AR50, AR51, track1_AR16, track2_AR16, AR52, AR53, AR54, AR55, AR56, track1_AR15, track2_AR15, AR57, AR58, AR59, AR60, AR61, track1_AR14, track2_AR14, AR62, AR63, AR64, AR65, AR66, track1_AR13, track2_AR13, AR67, AR68, AR69, AR70, AR71, track1_AR12, track2_AR12, AR72, AR73, AR74, AR75, AR76, track1_AR11, track2_AR11, AR77, AR78, AR79, AR80, AR81, track1_AR10, track2_AR10, AR82, AR83, AR84, AR85, AR86, track1_AR9, track2_AR9, AR87, AR88, AR89, AR90, AR91, track1_AR8, track2_AR8, AR92, AR93, AR94, AR95, AR96, track1_AR7, track2_AR7, AR97, AR98, AR99, AR100, AR101, track1_AR6, track2_AR6, AR102, AR103, AR104, AR105, AR106, track1_AR5, track2_AR5, AR107, AR108, AR109, AR110, AR111, track1_AR4, track2_AR4, AR112, AR113, AR114, AR115, AR116, track1_AR3, track2_AR3, AR117, AR118, AR119, AR120, AR121, track1_AR2, track2_AR2, AR122, AR123, AR124, AR125, AR126, track1_AR1, track2_AR1, AR127, AR128, AR129, AR130, AR131}, "");
        }

        /// <summary>
        /// LongName returns the fixed text Binary rather than the class name.
        /// </summary>
        public override string LongName { get { return @"Binary"; } }
        public override string Description { get { return @""; } }
    }
}
