/*
 * Draws 22 stacked horizontal strips, one for each symbol parameter, and tints each strip bar by
 * bar according to where that symbol's close sits in its own moving-average envelope. For every
 * symbol, Run takes the N-bar MA and STDP of the closes and builds upper and lower lines P times
 * STDP away from the MA. From these it derives %B and bandwidth and multiplies them into one
 * rounded percentage score. Fixed constants then divide a vertical scale into 2-unit levels, and
 * each symbol gets two edge lines on adjacent levels. Between those edges sit three fills whose
 * conditions split the score at 1 and 3.5. The constructor registers P, N and SYM1–SYM22 under the
 * names of the public fields Run reads, and the package holds only the edge lines and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Sectors_Pct_B_X_Bandwidth : FormulaBase
	{
		/// <summary>
		/// Multiplier on STDP that sets how far the upper and lower lines sit from the middle line.
		/// It raises the score as well: with the close equal to the middle of 100 and STDP 1, P 2
		/// scores 2.00 and P 3 scores 3.00.
		/// </summary>
		public double P;
		/// <summary>
		/// Look-back length in bars shared by every MA and STDP call in Run, so all 22 symbols are
		/// measured over the same window.
		/// </summary>
		public double N;
		/// <summary>
		/// SYM1 through SYM22 each hold one symbol whose closes Run fetches. The number fixes the
		/// strip: SYM1 is drawn lowest, between levels 0 and -2, and SYM22 highest, between 42 and
		/// 40.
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
		/// Registers each tunable under the same name as its public field. P gets the strings 2,
		/// 1.8 and 3, and N gets 20, 10 and 100. Each SYM parameter is typed as a symbol and given
		/// only a default ticker, with the remaining strings left empty.
		/// </summary>
		public HK_Sectors_Pct_B_X_Bandwidth()
		{
			// Setting for P
			AddParam("P", "2", "1.8", "3", "");
			// Setting for N
			AddParam("N", "20", "10", "100", "");
			// Setting for SYM1
			AddParam("SYM1", "XLB", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM2
			AddParam("SYM2", "XLC", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM3
			AddParam("SYM3", "XLE", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM4
			AddParam("SYM4", "XLF", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM5
			AddParam("SYM5", "XLI", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM6
			AddParam("SYM6", "XLK", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM7
			AddParam("SYM7", "XLP", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM8
			AddParam("SYM8", "XLRE", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM9
			AddParam("SYM9", "XLU", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM10
			AddParam("SYM10", "XLV", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM11
			AddParam("SYM11", "XLY", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM12
			AddParam("SYM12", "XME", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM13
			AddParam("SYM13", "XOP", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM14
			AddParam("SYM14", "XRT", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM15
			AddParam("SYM15", "XSD", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM16
			AddParam("SYM16", "DIA", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM17
			AddParam("SYM17", "ITA", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM18
			AddParam("SYM18", "ITB", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM19
			AddParam("SYM19", "IWM", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM20
			AddParam("SYM20", "QQQ", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM21
			AddParam("SYM21", "SPY", "", "", "", FormulaParamType.Symbol);
			// Setting for SYM22
			AddParam("SYM22", "VT", "", "", "", FormulaParamType.Symbol);
		}

		/// <summary>
		/// Builds every series anew on each call and keeps nothing in fields between calls, so the
		/// result depends only on the provider passed in and the current parameter values.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before the first FML call, so every inherited series function used below
			// runs after this call's provider is in place.
			DataProvider = DP;
			// FML with "C" takes the close series of the symbol held in SYM1. The Name assignments
			// that follow label each intermediate series, although none of these intermediates is
			// returned in the package.
			var XLBC = FML(SYM1, "C");
			XLBC.Name = "XLBC";
			// Middle line: the N-bar MA of the closes. It is also the denominator of the bandwidth
			// below.
			var MIDXLB = MA(XLBC, N);
			MIDXLB.Name = "MIDXLB";
			// The upper and lower lines sit P times STDP above and below the middle. STDP is
			// evaluated separately for each line with identical inputs, so both offsets are equal
			// and the envelope is symmetric about the middle. Example: middle 100, STDP 2 and P 2
			// give lines at 104 and 96.
			var UPPERXLB = MIDXLB + P * STDP(XLBC, N);
			UPPERXLB.Name = "UPPERXLB";
			var LOWERXLB = MIDXLB - P * STDP(XLBC, N);
			LOWERXLB.Name = "LOWERXLB";
			// %B is 0 at the lower line and 1 at the upper line. It goes above 1 or below 0 when
			// the close is outside the envelope. With lines at 104 and 96, a close of 105 gives
			// (105-96)/8 = 1.125.
			var PBXLB = (XLBC - LOWERXLB) / (UPPERXLB - LOWERXLB);
			PBXLB.Name = "PBXLB";
			// Envelope width as a fraction of the middle line. Continuing the example, 8/100 =
			// 0.08.
			var BWXLB = (UPPERXLB - LOWERXLB) / MIDXLB;
			BWXLB.Name = "BWXLB";
			// Score in percent, rounded to two decimals. Whenever the envelope has nonzero width,
			// %B times bandwidth reduces to (close minus lower)/middle. The example therefore
			// scores 1.125 × 0.08 × 100 = 9.00, while a close of 96.5 would score 0.50. The three
			// fill conditions later test this score.
			var PCBWXLB = ROUND(PBXLB * BWXLB * 100, 2);
			PCBWXLB.Name = "PCBWXLB";
			// The same seven-step block repeats for SYM2 through SYM22, changing only the symbol
			// parameter and the names. Any edit to the formula must be made in all 22 copies to
			// keep the strips comparable.
			var XLCC = FML(SYM2, "C");
			XLCC.Name = "XLCC";
			var MIDXLC = MA(XLCC, N);
			MIDXLC.Name = "MIDXLC";
			var UPPERXLC = MIDXLC + P * STDP(XLCC, N);
			UPPERXLC.Name = "UPPERXLC";
			var LOWERXLC = MIDXLC - P * STDP(XLCC, N);
			LOWERXLC.Name = "LOWERXLC";
			var PBXLC = (XLCC - LOWERXLC) / (UPPERXLC - LOWERXLC);
			PBXLC.Name = "PBXLC";
			var BWXLC = (UPPERXLC - LOWERXLC) / MIDXLC;
			BWXLC.Name = "BWXLC";
			var PCBWXLC = ROUND(PBXLC * BWXLC * 100, 2);
			PCBWXLC.Name = "PCBWXLC";
			var XLEC = FML(SYM3, "C");
			XLEC.Name = "XLEC";
			var MIDXLE = MA(XLEC, N);
			MIDXLE.Name = "MIDXLE";
			var UPPERXLE = MIDXLE + P * STDP(XLEC, N);
			UPPERXLE.Name = "UPPERXLE";
			var LOWERXLE = MIDXLE - P * STDP(XLEC, N);
			LOWERXLE.Name = "LOWERXLE";
			var PBXLE = (XLEC - LOWERXLE) / (UPPERXLE - LOWERXLE);
			PBXLE.Name = "PBXLE";
			var BWXLE = (UPPERXLE - LOWERXLE) / MIDXLE;
			BWXLE.Name = "BWXLE";
			var PCBWXLE = ROUND(PBXLE * BWXLE * 100, 2);
			PCBWXLE.Name = "PCBWXLE";
			var XLFC = FML(SYM4, "C");
			XLFC.Name = "XLFC";
			var MIDXLF = MA(XLFC, N);
			MIDXLF.Name = "MIDXLF";
			var UPPERXLF = MIDXLF + P * STDP(XLFC, N);
			UPPERXLF.Name = "UPPERXLF";
			var LOWERXLF = MIDXLF - P * STDP(XLFC, N);
			LOWERXLF.Name = "LOWERXLF";
			var PBXLF = (XLFC - LOWERXLF) / (UPPERXLF - LOWERXLF);
			PBXLF.Name = "PBXLF";
			var BWXLF = (UPPERXLF - LOWERXLF) / MIDXLF;
			BWXLF.Name = "BWXLF";
			var PCBWXLF = ROUND(PBXLF * BWXLF * 100, 2);
			PCBWXLF.Name = "PCBWXLF";
			var XLIC = FML(SYM5, "C");
			XLIC.Name = "XLIC";
			var MIDXLI = MA(XLIC, N);
			MIDXLI.Name = "MIDXLI";
			var UPPERXLI = MIDXLI + P * STDP(XLIC, N);
			UPPERXLI.Name = "UPPERXLI";
			var LOWERXLI = MIDXLI - P * STDP(XLIC, N);
			LOWERXLI.Name = "LOWERXLI";
			var PBXLI = (XLIC - LOWERXLI) / (UPPERXLI - LOWERXLI);
			PBXLI.Name = "PBXLI";
			var BWXLI = (UPPERXLI - LOWERXLI) / MIDXLI;
			BWXLI.Name = "BWXLI";
			var PCBWXLI = ROUND(PBXLI * BWXLI * 100, 2);
			PCBWXLI.Name = "PCBWXLI";
			var XLKC = FML(SYM6, "C");
			XLKC.Name = "XLKC";
			var MIDXLK = MA(XLKC, N);
			MIDXLK.Name = "MIDXLK";
			var UPPERXLK = MIDXLK + P * STDP(XLKC, N);
			UPPERXLK.Name = "UPPERXLK";
			var LOWERXLK = MIDXLK - P * STDP(XLKC, N);
			LOWERXLK.Name = "LOWERXLK";
			var PBXLK = (XLKC - LOWERXLK) / (UPPERXLK - LOWERXLK);
			PBXLK.Name = "PBXLK";
			var BWXLK = (UPPERXLK - LOWERXLK) / MIDXLK;
			BWXLK.Name = "BWXLK";
			var PCBWXLK = ROUND(PBXLK * BWXLK * 100, 2);
			PCBWXLK.Name = "PCBWXLK";
			var XLPC = FML(SYM7, "C");
			XLPC.Name = "XLPC";
			var MIDXLP = MA(XLPC, N);
			MIDXLP.Name = "MIDXLP";
			var UPPERXLP = MIDXLP + P * STDP(XLPC, N);
			UPPERXLP.Name = "UPPERXLP";
			var LOWERXLP = MIDXLP - P * STDP(XLPC, N);
			LOWERXLP.Name = "LOWERXLP";
			var PBXLP = (XLPC - LOWERXLP) / (UPPERXLP - LOWERXLP);
			PBXLP.Name = "PBXLP";
			var BWXLP = (UPPERXLP - LOWERXLP) / MIDXLP;
			BWXLP.Name = "BWXLP";
			var PCBWXLP = ROUND(PBXLP * BWXLP * 100, 2);
			PCBWXLP.Name = "PCBWXLP";
			// The SYM8 names carry one more letter than the others, but the arithmetic is
			// unchanged.
			var XLREC = FML(SYM8, "C");
			XLREC.Name = "XLREC";
			var MIDXLRE = MA(XLREC, N);
			MIDXLRE.Name = "MIDXLRE";
			var UPPERXLRE = MIDXLRE + P * STDP(XLREC, N);
			UPPERXLRE.Name = "UPPERXLRE";
			var LOWERXLRE = MIDXLRE - P * STDP(XLREC, N);
			LOWERXLRE.Name = "LOWERXLRE";
			var PBXLRE = (XLREC - LOWERXLRE) / (UPPERXLRE - LOWERXLRE);
			PBXLRE.Name = "PBXLRE";
			var BWXLRE = (UPPERXLRE - LOWERXLRE) / MIDXLRE;
			BWXLRE.Name = "BWXLRE";
			var PCBWXLRE = ROUND(PBXLRE * BWXLRE * 100, 2);
			PCBWXLRE.Name = "PCBWXLRE";
			var XLUC = FML(SYM9, "C");
			XLUC.Name = "XLUC";
			var MIDXLU = MA(XLUC, N);
			MIDXLU.Name = "MIDXLU";
			var UPPERXLU = MIDXLU + P * STDP(XLUC, N);
			UPPERXLU.Name = "UPPERXLU";
			var LOWERXLU = MIDXLU - P * STDP(XLUC, N);
			LOWERXLU.Name = "LOWERXLU";
			var PBXLU = (XLUC - LOWERXLU) / (UPPERXLU - LOWERXLU);
			PBXLU.Name = "PBXLU";
			var BWXLU = (UPPERXLU - LOWERXLU) / MIDXLU;
			BWXLU.Name = "BWXLU";
			var PCBWXLU = ROUND(PBXLU * BWXLU * 100, 2);
			PCBWXLU.Name = "PCBWXLU";
			var XLVC = FML(SYM10, "C");
			XLVC.Name = "XLVC";
			var MIDXLV = MA(XLVC, N);
			MIDXLV.Name = "MIDXLV";
			var UPPERXLV = MIDXLV + P * STDP(XLVC, N);
			UPPERXLV.Name = "UPPERXLV";
			var LOWERXLV = MIDXLV - P * STDP(XLVC, N);
			LOWERXLV.Name = "LOWERXLV";
			var PBXLV = (XLVC - LOWERXLV) / (UPPERXLV - LOWERXLV);
			PBXLV.Name = "PBXLV";
			var BWXLV = (UPPERXLV - LOWERXLV) / MIDXLV;
			BWXLV.Name = "BWXLV";
			var PCBWXLV = ROUND(PBXLV * BWXLV * 100, 2);
			PCBWXLV.Name = "PCBWXLV";
			var XLYC = FML(SYM11, "C");
			XLYC.Name = "XLYC";
			var MIDXLY = MA(XLYC, N);
			MIDXLY.Name = "MIDXLY";
			var UPPERXLY = MIDXLY + P * STDP(XLYC, N);
			UPPERXLY.Name = "UPPERXLY";
			var LOWERXLY = MIDXLY - P * STDP(XLYC, N);
			LOWERXLY.Name = "LOWERXLY";
			var PBXLY = (XLYC - LOWERXLY) / (UPPERXLY - LOWERXLY);
			PBXLY.Name = "PBXLY";
			var BWXLY = (UPPERXLY - LOWERXLY) / MIDXLY;
			BWXLY.Name = "BWXLY";
			var PCBWXLY = ROUND(PBXLY * BWXLY * 100, 2);
			PCBWXLY.Name = "PCBWXLY";
			var XMEC = FML(SYM12, "C");
			XMEC.Name = "XMEC";
			var MIDXME = MA(XMEC, N);
			MIDXME.Name = "MIDXME";
			var UPPERXME = MIDXME + P * STDP(XMEC, N);
			UPPERXME.Name = "UPPERXME";
			var LOWERXME = MIDXME - P * STDP(XMEC, N);
			LOWERXME.Name = "LOWERXME";
			var PBXME = (XMEC - LOWERXME) / (UPPERXME - LOWERXME);
			PBXME.Name = "PBXME";
			var BWXME = (UPPERXME - LOWERXME) / MIDXME;
			BWXME.Name = "BWXME";
			var PCBWXME = ROUND(PBXME * BWXME * 100, 2);
			PCBWXME.Name = "PCBWXME";
			var XOPC = FML(SYM13, "C");
			XOPC.Name = "XOPC";
			var MIDXOP = MA(XOPC, N);
			MIDXOP.Name = "MIDXOP";
			var UPPERXOP = MIDXOP + P * STDP(XOPC, N);
			UPPERXOP.Name = "UPPERXOP";
			var LOWERXOP = MIDXOP - P * STDP(XOPC, N);
			LOWERXOP.Name = "LOWERXOP";
			var PBXOP = (XOPC - LOWERXOP) / (UPPERXOP - LOWERXOP);
			PBXOP.Name = "PBXOP";
			var BWXOP = (UPPERXOP - LOWERXOP) / MIDXOP;
			BWXOP.Name = "BWXOP";
			var PCBWXOP = ROUND(PBXOP * BWXOP * 100, 2);
			PCBWXOP.Name = "PCBWXOP";
			var XRTC = FML(SYM14, "C");
			XRTC.Name = "XRTC";
			var MIDXRT = MA(XRTC, N);
			MIDXRT.Name = "MIDXRT";
			var UPPERXRT = MIDXRT + P * STDP(XRTC, N);
			UPPERXRT.Name = "UPPERXRT";
			var LOWERXRT = MIDXRT - P * STDP(XRTC, N);
			LOWERXRT.Name = "LOWERXRT";
			var PBXRT = (XRTC - LOWERXRT) / (UPPERXRT - LOWERXRT);
			PBXRT.Name = "PBXRT";
			var BWXRT = (UPPERXRT - LOWERXRT) / MIDXRT;
			BWXRT.Name = "BWXRT";
			var PCBWXRT = ROUND(PBXRT * BWXRT * 100, 2);
			PCBWXRT.Name = "PCBWXRT";
			var XSDC = FML(SYM15, "C");
			XSDC.Name = "XSDC";
			var MIDXSD = MA(XSDC, N);
			MIDXSD.Name = "MIDXSD";
			var UPPERXSD = MIDXSD + P * STDP(XSDC, N);
			UPPERXSD.Name = "UPPERXSD";
			var LOWERXSD = MIDXSD - P * STDP(XSDC, N);
			LOWERXSD.Name = "LOWERXSD";
			var PBXSD = (XSDC - LOWERXSD) / (UPPERXSD - LOWERXSD);
			PBXSD.Name = "PBXSD";
			var BWXSD = (UPPERXSD - LOWERXSD) / MIDXSD;
			BWXSD.Name = "BWXSD";
			var PCBWXSD = ROUND(PBXSD * BWXSD * 100, 2);
			PCBWXSD.Name = "PCBWXSD";
			var DIAC = FML(SYM16, "C");
			DIAC.Name = "DIAC";
			var MIDDIA = MA(DIAC, N);
			MIDDIA.Name = "MIDDIA";
			var UPPERDIA = MIDDIA + P * STDP(DIAC, N);
			UPPERDIA.Name = "UPPERDIA";
			var LOWERDIA = MIDDIA - P * STDP(DIAC, N);
			LOWERDIA.Name = "LOWERDIA";
			var PBDIA = (DIAC - LOWERDIA) / (UPPERDIA - LOWERDIA);
			PBDIA.Name = "PBDIA";
			var BWDIA = (UPPERDIA - LOWERDIA) / MIDDIA;
			BWDIA.Name = "BWDIA";
			var PCBWDIA = ROUND(PBDIA * BWDIA * 100, 2);
			PCBWDIA.Name = "PCBWDIA";
			var ITAC = FML(SYM17, "C");
			ITAC.Name = "ITAC";
			var MIDITA = MA(ITAC, N);
			MIDITA.Name = "MIDITA";
			var UPPERITA = MIDITA + P * STDP(ITAC, N);
			UPPERITA.Name = "UPPERITA";
			var LOWERITA = MIDITA - P * STDP(ITAC, N);
			LOWERITA.Name = "LOWERITA";
			var PBITA = (ITAC - LOWERITA) / (UPPERITA - LOWERITA);
			PBITA.Name = "PBITA";
			var BWITA = (UPPERITA - LOWERITA) / MIDITA;
			BWITA.Name = "BWITA";
			var PCBWITA = ROUND(PBITA * BWITA * 100, 2);
			PCBWITA.Name = "PCBWITA";
			var ITBC = FML(SYM18, "C");
			ITBC.Name = "ITBC";
			var MIDITB = MA(ITBC, N);
			MIDITB.Name = "MIDITB";
			var UPPERITB = MIDITB + P * STDP(ITBC, N);
			UPPERITB.Name = "UPPERITB";
			var LOWERITB = MIDITB - P * STDP(ITBC, N);
			LOWERITB.Name = "LOWERITB";
			var PBITB = (ITBC - LOWERITB) / (UPPERITB - LOWERITB);
			PBITB.Name = "PBITB";
			var BWITB = (UPPERITB - LOWERITB) / MIDITB;
			BWITB.Name = "BWITB";
			var PCBWITB = ROUND(PBITB * BWITB * 100, 2);
			PCBWITB.Name = "PCBWITB";
			var IWMC = FML(SYM19, "C");
			IWMC.Name = "IWMC";
			var MIDIWM = MA(IWMC, N);
			MIDIWM.Name = "MIDIWM";
			var UPPERIWM = MIDIWM + P * STDP(IWMC, N);
			UPPERIWM.Name = "UPPERIWM";
			var LOWERIWM = MIDIWM - P * STDP(IWMC, N);
			LOWERIWM.Name = "LOWERIWM";
			var PBIWM = (IWMC - LOWERIWM) / (UPPERIWM - LOWERIWM);
			PBIWM.Name = "PBIWM";
			var BWIWM = (UPPERIWM - LOWERIWM) / MIDIWM;
			BWIWM.Name = "BWIWM";
			var PCBWIWM = ROUND(PBIWM * BWIWM * 100, 2);
			PCBWIWM.Name = "PCBWIWM";
			var QQQC = FML(SYM20, "C");
			QQQC.Name = "QQQC";
			var MIDQQQ = MA(QQQC, N);
			MIDQQQ.Name = "MIDQQQ";
			var UPPERQQQ = MIDQQQ + P * STDP(QQQC, N);
			UPPERQQQ.Name = "UPPERQQQ";
			var LOWERQQQ = MIDQQQ - P * STDP(QQQC, N);
			LOWERQQQ.Name = "LOWERQQQ";
			var PBQQQ = (QQQC - LOWERQQQ) / (UPPERQQQ - LOWERQQQ);
			PBQQQ.Name = "PBQQQ";
			var BWQQQ = (UPPERQQQ - LOWERQQQ) / MIDQQQ;
			BWQQQ.Name = "BWQQQ";
			var PCBWQQQ = ROUND(PBQQQ * BWQQQ * 100, 2);
			PCBWQQQ.Name = "PCBWQQQ";
			var SPYC = FML(SYM21, "C");
			SPYC.Name = "SPYC";
			var MIDSPY = MA(SPYC, N);
			MIDSPY.Name = "MIDSPY";
			var UPPERSPY = MIDSPY + P * STDP(SPYC, N);
			UPPERSPY.Name = "UPPERSPY";
			var LOWERSPY = MIDSPY - P * STDP(SPYC, N);
			LOWERSPY.Name = "LOWERSPY";
			var PBSPY = (SPYC - LOWERSPY) / (UPPERSPY - LOWERSPY);
			PBSPY.Name = "PBSPY";
			var BWSPY = (UPPERSPY - LOWERSPY) / MIDSPY;
			BWSPY.Name = "BWSPY";
			var PCBWSPY = ROUND(PBSPY * BWSPY * 100, 2);
			PCBWSPY.Name = "PCBWSPY";
			var VTC = FML(SYM22, "C");
			VTC.Name = "VTC";
			var MIDVT = MA(VTC, N);
			MIDVT.Name = "MIDVT";
			var UPPERVT = MIDVT + P * STDP(VTC, N);
			UPPERVT.Name = "UPPERVT";
			var LOWERVT = MIDVT - P * STDP(VTC, N);
			LOWERVT.Name = "LOWERVT";
			var PBVT = (VTC - LOWERVT) / (UPPERVT - LOWERVT);
			PBVT.Name = "PBVT";
			var BWVT = (UPPERVT - LOWERVT) / MIDVT;
			BWVT.Name = "BWVT";
			// Last score computed. In the drawing section it is consumed first, because the strips
			// are emitted from the top down.
			var PCBWVT = ROUND(PBVT * BWVT * 100, 2);
			PCBWVT.Name = "PCBWVT";
			// Constant layout scale: 22 strips, one per symbol, spread over the range from lowest
			// 0 to highest 44. These are plain constants, independent of any price data.
			var width = (FormulaData)22;
			width.Name = "width";
			var lowest = (FormulaData)0;
			lowest.Name = "lowest";
			var highest = (FormulaData)44;
			highest.Name = "highest";
			// (44 - 0) / 22 = 2, the height of one strip. This BandWidth is a layout step and has
			// nothing to do with the per-symbol BW series above.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each level steps down by BandWidth from highest: band1 = 42, band2 = 40, and so on
			// down to band22 = 0 and band23 = -2. That gives 23 levels bounding the 22 strips, and
			// the bottom strip lies below lowest. All levels derive from width, lowest and
			// highest, so changing any of the three rescales every strip.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			var band12 = band11 - BandWidth;
			band12.Name = "band12";
			var band13 = band12 - BandWidth;
			band13.Name = "band13";
			var band14 = band13 - BandWidth;
			band14.Name = "band14";
			var band15 = band14 - BandWidth;
			band15.Name = "band15";
			var band16 = band15 - BandWidth;
			band16.Name = "band16";
			var band17 = band16 - BandWidth;
			band17.Name = "band17";
			var band18 = band17 - BandWidth;
			band18.Name = "band18";
			var band19 = band18 - BandWidth;
			band19.Name = "band19";
			var band20 = band19 - BandWidth;
			band20.Name = "band20";
			var band21 = band20 - BandWidth;
			band21.Name = "band21";
			var band22 = band21 - BandWidth;
			band22.Name = "band22";
			// band23 only closes the bottom strip and is used solely by the SYM1 group.
			var band23 = band22 - BandWidth;
			band23.Name = "band23";
			// SYM22 takes the top strip, between band1 (42) and band2 (40). When the close is
			// above 0, track1 holds the upper level and track2 the lower one; otherwise the two
			// swap. Either way the pair spans the same two levels. The test reads the raw close,
			// not the score.
			var track1_AR22 = IF(VTC > 0, band1, band2);
			track1_AR22.Name = "track1_AR22";
			// Attribute string shared by every edge line in the chart.
			track1_AR22.SetAttrs("width2,ColorBlack");
			var track2_AR22 = IF(VTC > 0, band2, band1);
			track2_AR22.Name = "track2_AR22";
			track2_AR22.SetAttrs("width2,ColorBlack");
			// All three fills share the same pair of edges. Their conditions (at least 3.5, from 1
			// up to below 3.5, and below 1) do not overlap, so for a numeric score exactly one
			// holds on each bar. From the earlier example, a score of 9.00 selects this first
			// fill, 2.00 selects the second and 0.50 the third. Each fill carries its own brush
			// attribute.
			var AR22 = FILLRGN(PCBWVT >= 3.5, track1_AR22, track2_AR22);
			AR22.SetAttrs("ExtendLR,Brush#FF00FF00");
			// `&` joins the two FormulaData comparisons so both must hold. A score of exactly 3.5
			// goes to the first fill and a score of exactly 1 goes to this one.
			var AR22_2 = FILLRGN(PCBWVT < 3.5 & PCBWVT >= 1, track1_AR22, track2_AR22);
			AR22_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			// Catch-all for scores below 1. This includes negative scores, which occur when the
			// close is under the lower line.
			var AR22_3 = FILLRGN(PCBWVT < 1, track1_AR22, track2_AR22);
			AR22_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The five-series group repeats for each symbol in descending order. SYM21 uses band2
			// and band3, SYM20 uses band3 and band4, and in general SYM i uses band(23-i) and
			// band(24-i). Adjacent symbols therefore share a boundary level, and reordering the
			// groups without changing the bands would not move any strip.
			var track1_AR21 = IF(SPYC > 0, band2, band3);
			track1_AR21.Name = "track1_AR21";
			track1_AR21.SetAttrs("width2,ColorBlack");
			var track2_AR21 = IF(SPYC > 0, band3, band2);
			track2_AR21.Name = "track2_AR21";
			track2_AR21.SetAttrs("width2,ColorBlack");
			var AR21 = FILLRGN(PCBWSPY >= 3.5, track1_AR21, track2_AR21);
			AR21.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR21_2 = FILLRGN(PCBWSPY < 3.5 & PCBWSPY >= 1, track1_AR21, track2_AR21);
			AR21_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR21_3 = FILLRGN(PCBWSPY < 1, track1_AR21, track2_AR21);
			AR21_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR20 = IF(QQQC > 0, band3, band4);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(QQQC > 0, band4, band3);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20 = FILLRGN(PCBWQQQ >= 3.5, track1_AR20, track2_AR20);
			AR20.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR20_2 = FILLRGN(PCBWQQQ < 3.5 & PCBWQQQ >= 1, track1_AR20, track2_AR20);
			AR20_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR20_3 = FILLRGN(PCBWQQQ < 1, track1_AR20, track2_AR20);
			AR20_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR19 = IF(IWMC > 0, band4, band5);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF(IWMC > 0, band5, band4);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var AR19 = FILLRGN(PCBWIWM >= 3.5, track1_AR19, track2_AR19);
			AR19.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR19_2 = FILLRGN(PCBWIWM < 3.5 & PCBWIWM >= 1, track1_AR19, track2_AR19);
			AR19_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR19_3 = FILLRGN(PCBWIWM < 1, track1_AR19, track2_AR19);
			AR19_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR18 = IF(ITBC > 0, band5, band6);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF(ITBC > 0, band6, band5);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var AR18 = FILLRGN(PCBWITB >= 3.5, track1_AR18, track2_AR18);
			AR18.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR18_2 = FILLRGN(PCBWITB < 3.5 & PCBWITB >= 1, track1_AR18, track2_AR18);
			AR18_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR18_3 = FILLRGN(PCBWITB < 1, track1_AR18, track2_AR18);
			AR18_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR17 = IF(ITAC > 0, band6, band7);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF(ITAC > 0, band7, band6);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var AR17 = FILLRGN(PCBWITA >= 3.5, track1_AR17, track2_AR17);
			AR17.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR17_2 = FILLRGN(PCBWITA < 3.5 & PCBWITA >= 1, track1_AR17, track2_AR17);
			AR17_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR17_3 = FILLRGN(PCBWITA < 1, track1_AR17, track2_AR17);
			AR17_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR16 = IF(DIAC > 0, band7, band8);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF(DIAC > 0, band8, band7);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var AR16 = FILLRGN(PCBWDIA >= 3.5, track1_AR16, track2_AR16);
			AR16.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR16_2 = FILLRGN(PCBWDIA < 3.5 & PCBWDIA >= 1, track1_AR16, track2_AR16);
			AR16_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR16_3 = FILLRGN(PCBWDIA < 1, track1_AR16, track2_AR16);
			AR16_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR15 = IF(XSDC > 0, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(XSDC > 0, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15 = FILLRGN(PCBWXSD >= 3.5, track1_AR15, track2_AR15);
			AR15.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR15_2 = FILLRGN(PCBWXSD < 3.5 & PCBWXSD >= 1, track1_AR15, track2_AR15);
			AR15_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR15_3 = FILLRGN(PCBWXSD < 1, track1_AR15, track2_AR15);
			AR15_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR14 = IF(XRTC > 0, band9, band10);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF(XRTC > 0, band10, band9);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var AR14 = FILLRGN(PCBWXRT >= 3.5, track1_AR14, track2_AR14);
			AR14.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR14_2 = FILLRGN(PCBWXRT < 3.5 & PCBWXRT >= 1, track1_AR14, track2_AR14);
			AR14_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR14_3 = FILLRGN(PCBWXRT < 1, track1_AR14, track2_AR14);
			AR14_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR13 = IF(XOPC > 0, band10, band11);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF(XOPC > 0, band11, band10);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var AR13 = FILLRGN(PCBWXOP >= 3.5, track1_AR13, track2_AR13);
			AR13.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR13_2 = FILLRGN(PCBWXOP < 3.5 & PCBWXOP >= 1, track1_AR13, track2_AR13);
			AR13_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR13_3 = FILLRGN(PCBWXOP < 1, track1_AR13, track2_AR13);
			AR13_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR12 = IF(XMEC > 0, band11, band12);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF(XMEC > 0, band12, band11);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var AR12 = FILLRGN(PCBWXME >= 3.5, track1_AR12, track2_AR12);
			AR12.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR12_2 = FILLRGN(PCBWXME < 3.5 & PCBWXME >= 1, track1_AR12, track2_AR12);
			AR12_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR12_3 = FILLRGN(PCBWXME < 1, track1_AR12, track2_AR12);
			AR12_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR11 = IF(XLYC > 0, band12, band13);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF(XLYC > 0, band13, band12);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var AR11 = FILLRGN(PCBWXLY >= 3.5, track1_AR11, track2_AR11);
			AR11.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR11_2 = FILLRGN(PCBWXLY < 3.5 & PCBWXLY >= 1, track1_AR11, track2_AR11);
			AR11_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR11_3 = FILLRGN(PCBWXLY < 1, track1_AR11, track2_AR11);
			AR11_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR10 = IF(XLVC > 0, band13, band14);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(XLVC > 0, band14, band13);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10 = FILLRGN(PCBWXLV >= 3.5, track1_AR10, track2_AR10);
			AR10.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR10_2 = FILLRGN(PCBWXLV < 3.5 & PCBWXLV >= 1, track1_AR10, track2_AR10);
			AR10_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR10_3 = FILLRGN(PCBWXLV < 1, track1_AR10, track2_AR10);
			AR10_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR9 = IF(XLUC > 0, band14, band15);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF(XLUC > 0, band15, band14);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var AR9 = FILLRGN(PCBWXLU >= 3.5, track1_AR9, track2_AR9);
			AR9.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR9_2 = FILLRGN(PCBWXLU < 3.5 & PCBWXLU >= 1, track1_AR9, track2_AR9);
			AR9_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR9_3 = FILLRGN(PCBWXLU < 1, track1_AR9, track2_AR9);
			AR9_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The SYM8 strip runs from band15 (14) down to band16 (12), following the band(23-i)
			// and band(24-i) rule.
			var track1_AR8 = IF(XLREC > 0, band15, band16);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF(XLREC > 0, band16, band15);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var AR8 = FILLRGN(PCBWXLRE >= 3.5, track1_AR8, track2_AR8);
			AR8.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR8_2 = FILLRGN(PCBWXLRE < 3.5 & PCBWXLRE >= 1, track1_AR8, track2_AR8);
			AR8_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR8_3 = FILLRGN(PCBWXLRE < 1, track1_AR8, track2_AR8);
			AR8_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR7 = IF(XLPC > 0, band16, band17);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF(XLPC > 0, band17, band16);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var AR7 = FILLRGN(PCBWXLP >= 3.5, track1_AR7, track2_AR7);
			AR7.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR7_2 = FILLRGN(PCBWXLP < 3.5 & PCBWXLP >= 1, track1_AR7, track2_AR7);
			AR7_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR7_3 = FILLRGN(PCBWXLP < 1, track1_AR7, track2_AR7);
			AR7_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR6 = IF(XLKC > 0, band17, band18);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF(XLKC > 0, band18, band17);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var AR6 = FILLRGN(PCBWXLK >= 3.5, track1_AR6, track2_AR6);
			AR6.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR6_2 = FILLRGN(PCBWXLK < 3.5 & PCBWXLK >= 1, track1_AR6, track2_AR6);
			AR6_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR6_3 = FILLRGN(PCBWXLK < 1, track1_AR6, track2_AR6);
			AR6_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR5 = IF(XLIC > 0, band18, band19);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(XLIC > 0, band19, band18);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5 = FILLRGN(PCBWXLI >= 3.5, track1_AR5, track2_AR5);
			AR5.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR5_2 = FILLRGN(PCBWXLI < 3.5 & PCBWXLI >= 1, track1_AR5, track2_AR5);
			AR5_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR5_3 = FILLRGN(PCBWXLI < 1, track1_AR5, track2_AR5);
			AR5_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR4 = IF(XLFC > 0, band19, band20);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF(XLFC > 0, band20, band19);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var AR4 = FILLRGN(PCBWXLF >= 3.5, track1_AR4, track2_AR4);
			AR4.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR4_2 = FILLRGN(PCBWXLF < 3.5 & PCBWXLF >= 1, track1_AR4, track2_AR4);
			AR4_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR4_3 = FILLRGN(PCBWXLF < 1, track1_AR4, track2_AR4);
			AR4_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR3 = IF(XLEC > 0, band20, band21);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF(XLEC > 0, band21, band20);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var AR3 = FILLRGN(PCBWXLE >= 3.5, track1_AR3, track2_AR3);
			AR3.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR3_2 = FILLRGN(PCBWXLE < 3.5 & PCBWXLE >= 1, track1_AR3, track2_AR3);
			AR3_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR3_3 = FILLRGN(PCBWXLE < 1, track1_AR3, track2_AR3);
			AR3_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			var track1_AR2 = IF(XLCC > 0, band21, band22);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF(XLCC > 0, band22, band21);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var AR2 = FILLRGN(PCBWXLC >= 3.5, track1_AR2, track2_AR2);
			AR2.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR2_2 = FILLRGN(PCBWXLC < 3.5 & PCBWXLC >= 1, track1_AR2, track2_AR2);
			AR2_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR2_3 = FILLRGN(PCBWXLC < 1, track1_AR2, track2_AR2);
			AR2_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Last group: SYM1 occupies the bottom strip, from band22 (0) down to band23 (-2).
			var track1_AR1 = IF(XLBC > 0, band22, band23);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF(XLBC > 0, band23, band22);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var AR1 = FILLRGN(PCBWXLB >= 3.5, track1_AR1, track2_AR1);
			AR1.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR1_2 = FILLRGN(PCBWXLB < 3.5 & PCBWXLB >= 1, track1_AR1, track2_AR1);
			AR1_2.SetAttrs("ExtendLR,Brush#FFFFFF00");
			var AR1_3 = FILLRGN(PCBWXLB < 1, track1_AR1, track2_AR1);
			AR1_3.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Hides the value text of all 44 edge lines. None of the fills gets this call.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR21, false);
			SETTEXTVISIBLE(track2_AR21, false);
			SETTEXTVISIBLE(track1_AR22, false);
			SETTEXTVISIBLE(track2_AR22, false);
			// The output is grouped by symbol from SYM22 down to SYM1, with five series each: two
			// edges and three fills, 110 in all. The per-symbol scores, envelope lines and layout
			// levels are not part of the package.
			return new FormulaPackage(new[] {track1_AR22,track2_AR22,AR22,AR22_2,AR22_3,track1_AR21,track2_AR21,AR21,AR21_2,AR21_3,track1_AR20,track2_AR20,AR20,AR20_2,AR20_3,track1_AR19,track2_AR19,AR19,AR19_2,AR19_3,track1_AR18,track2_AR18,AR18,AR18_2,AR18_3,track1_AR17,track2_AR17,AR17,AR17_2,AR17_3,track1_AR16,track2_AR16,AR16,AR16_2,AR16_3,track1_AR15,track2_AR15,AR15,AR15_2,AR15_3,track1_AR14,track2_AR14,AR14,AR14_2,AR14_3,track1_AR13,track2_AR13,AR13,AR13_2,AR13_3,track1_AR12,track2_AR12,AR12,AR12_2,AR12_3,track1_AR11,track2_AR11,AR11,AR11_2,AR11_3,track1_AR10,track2_AR10,AR10,AR10_2,AR10_3,track1_AR9,track2_AR9,AR9,AR9_2,AR9_3,track1_AR8,track2_AR8,AR8,AR8_2,AR8_3,track1_AR7,track2_AR7,AR7,AR7_2,AR7_3,track1_AR6,track2_AR6,AR6,AR6_2,AR6_3,track1_AR5,track2_AR5,AR5,AR5_2,AR5_3,track1_AR4,track2_AR4,AR4,AR4_2,AR4_3,track1_AR3,track2_AR3,AR3,AR3_2,AR3_3,track1_AR2,track2_AR2,AR2,AR2_2,AR2_3,track1_AR1,track2_AR1,AR1,AR1_2,AR1_3}, "");
		}

		/// <summary>
		/// Display name is a fixed string, independent of the class name and the parameters.
		/// </summary>
		public override string LongName
		{
			get { return "Binary"; }
		}

		/// <summary>
		/// The description is always empty.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
