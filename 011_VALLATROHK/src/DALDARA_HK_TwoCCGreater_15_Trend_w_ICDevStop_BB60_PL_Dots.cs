/*
 * Builds a chart overlay from one bar series: lagged BBN bands around a typical-price mean, a
 * signed score for how the close ranks against Tenkan, Kijun and two shifted Senkou lines, seven
 * volatility stop levels whose long or short side follows the sign of that score, short lagged
 * typical-price averages with rising and falling fills, and recoloured price bars. All of the work
 * happens in Run, which stores the provider first; every series after that draws on its bars. Each
 * series uses only series defined above it. The score therefore has to exist before the stop
 * levels, and the averages and trend before the bar colours. The parameter fields are read inside
 * Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Bands indicator. Lagged BBN bands, a rank score of close against four Tenkan/Kijun-based
	/// lines that selects long or short volatility stop levels, short lagged averages of typical
	/// price, and price bars coloured by the mode chosen in DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_TwoCCGreater_15_Trend_w_ICDevStop_BB60_PL_Dots : FormulaBase {
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		/// <summary>
		/// Chooses the source of Price, whose 15-bar mean drives Trend: 1 open, 2 high, 3 low, 4
		/// close, 5 (O+C)/2, 6 (H+L)/2, 7 (H+L+C)/3, and 8 (O+H+L+C)/4.
		/// </summary>
		public double TYPE1 = 0;
		/// <summary>
		/// Window for both the typical-price mean at the centre of the bands and the STDP of the
		/// close that sets their width.
		/// </summary>
		public double BBN = 0;
		/// <summary>
		/// Band widths in STDP units: PZ1 sets HL and LL, PZ2 sets HL2 and LL2. With the defaults 1
		/// and 2, the outer pair lies twice as far from MID as the inner pair.
		/// </summary>
		public double PZ1 = 0;
		public double PZ2 = 0;
		/// <summary>
		/// Tenkan window. KIJUNPERIOD sets the Kijun window, the shift of both Senkou lines and,
		/// doubled, the SenkouB range.
		/// </summary>
		public double TENKANPERIOD = 0;
		public double KIJUNPERIOD = 0;
		public double CHIKOU_PLT = 0;
		/// <summary>
		/// Bar-colouring mode for AA1..AA18. It is compared with ==, so only 1, 2 or 3 colours any
		/// bar; 0 or a fractional value leaves every AA series empty.
		/// </summary>
		public double DALDARA = 0;
		/// <summary>
		/// Registers the eleven inputs. Each call gives a name followed by three numeric strings,
		/// and the first of the three lies between the other two in every call, e.g. BBN 60 between
		/// 10 and 100.
		/// </summary>
		public DALDARA_HK_TwoCCGreater_15_Trend_w_ICDevStop_BB60_PL_Dots() : base () {
			this.AddParam("N1", "5", "2", "200", "");
			this.AddParam("N2", "17", "3", "400", "");
			this.AddParam("N3", "5", "2", "200", "");
			this.AddParam("Type1", "5", "1", "8", "");
			this.AddParam("BBN", "60", "10", "100", "");
			this.AddParam("Pz1", "1", ".8", "3", "");
			this.AddParam("Pz2", "2", "1.8", "4", "");
			this.AddParam("TenkanPeriod", "9", "0", "100", "");
			this.AddParam("KijunPeriod", "26", "0", "100", "");
			this.AddParam("Chikou_Plt", "0", "0", "1", "");
			this.AddParam("DALDARA", "1", "0", "3", "");
		}

		/// <summary>
		/// Rebuilds every series from DP on each call. Only the series in the returned package are
		/// drawn, so intermediate lines such as Tenkan, Kijun, Total and Trend show only through
		/// what is derived from them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;


		    // MID is the BBN-bar mean of typical price taken one bar back, so the centre leaves
		    // out the current bar. With BBN 60 it averages the 60 bars ending at the previous bar.
		    FormulaData MID = REF(MA((H + L + C)/3, BBN), 1);
		    MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

		   // Only MID is shifted; the STDP of the close is taken through the current bar, so the
		   // width reacts at once. Example: MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98, and
		   // PZ2 2 gives HL2 104 and LL2 96.
		   FormulaData HL = MID + PZ1 *STDP(CLOSE, BBN);
		    HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

		    FormulaData LL = MID - PZ1 *STDP(CLOSE, BBN);
		    LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

		    FormulaData HL2 = MID + PZ2 *STDP(CLOSE, BBN);
		    HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

		    FormulaData LL2 = MID - PZ2 *STDP(CLOSE, BBN);
		    LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

		    SETTEXTVISIBLE(MID, false);
		    SETTEXTVISIBLE(HL, false);
		    SETTEXTVISIBLE(LL, false);
		    SETTEXTVISIBLE(HL2, false);
		    SETTEXTVISIBLE(LL2, false);

		   // Midpoint of the TENKANPERIOD-bar high/low range; for example, a highest high of 110
		   // and a lowest low of 100 give 105.
		   FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
		    Tenkan.Name = "Tenkan";
		    Tenkan.SetAttrs("ColorCyan");



		   FormulaData  Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
		    Kijun.Name = "Kijun";
		    Kijun.SetAttrs("ColorMagenta");

		       FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
		    Chikou.Name = "Chikou";
		    Chikou.SetAttrs("ColorBlack");

		// REF with a positive KIJUNPERIOD reads the Tenkan/Kijun midpoint from KIJUNPERIOD bars
		// earlier, so with 26 each bar carries the value computed 26 bars before it.
		FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
		    SenkouA.Name = "SenkouA";
		    SenkouA.SetAttrs("colorBlue");

		// Same shift as SenkouA, but the high/low range spans twice KIJUNPERIOD, which is 52 bars
		// with the default 26.
		FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
		    SenkouB.Name = "SenkouB";
		    SenkouB.SetAttrs("Colorred");

		// MnTK and MxTK give the lower and upper edge of the Tenkan-Kijun pair for the DALDARA 3
		// tests.
		FormulaData MnTK = MIN(Tenkan, Kijun);
		    MnTK.Name = "MnTK";

		FormulaData MxTK = MAX(Tenkan, Kijun);
		    MxTK.Name = "MxTK";

		FormulaData BLTK = (Tenkan >= Kijun);
		    BLTK.Name = "BLTK";

		FormulaData BRTK = (Tenkan < Kijun);
		    BRTK.Name = "BRTK";

		// The score below ranks five series: SMA1 is the close, and SMA2..SMA5 are clones of
		// Tenkan, Kijun, SenkouA and SenkouB, in that order.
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

		// Each test chains four strict comparisons and so fixes one complete high-to-low order of
		// the five series. P10 is close > Tenkan > Kijun > SenkouA > SenkouB; for example 110,
		// 108, 105, 103 and 100 score 10.
		FormulaData P10 = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 10, 0);
		    P10.Name = "P10";

		// No order appears in two tests across all the P and M groups, and every comparison is
		// strict. So on any bar at most one Con term is nonzero, and each group sum such as P9 is
		// either its score or 0.
		FormulaData Con9A = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 9, 0);
		    Con9A.Name = "Con9A";
		FormulaData Con9B = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 9, 0);
		    Con9B.Name = "Con9B";
		FormulaData Con9C = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 9, 0);
		    Con9C.Name = "Con9C";
		FormulaData Con9D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 9, 0);
		    Con9D.Name = "Con9D";
		FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
		    P9.Name = "P9";

		FormulaData Con8A = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 8, 0);
		    Con8A.Name = "Con8A";
		FormulaData Con8B = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 8, 0);
		    Con8B.Name = "Con8B";
		FormulaData Con8C = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 8, 0);
		    Con8C.Name = "Con8C";
		FormulaData P8 = Con8A + Con8B + Con8C;
		    P8.Name = "P8";

		FormulaData Con7A = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 7, 0);
		    Con7A.Name = "Con7A";
		FormulaData Con7B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 7, 0);
		    Con7B.Name = "Con7B";
		FormulaData Con7C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 7, 0);
		    Con7C.Name = "Con7C";
		FormulaData Con7D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 7, 0);
		    Con7D.Name = "Con7D";
		FormulaData Con7E = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 7, 0);
		    Con7E.Name = "Con7E";
		FormulaData Con7F = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 7, 0);
		    Con7F.Name = "Con7F";
		FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
		    P7.Name = "P7";

		FormulaData Con6A = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 6, 0);
		    Con6A.Name = "Con6A";
		FormulaData Con6B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 6, 0);
		    Con6B.Name = "Con6B";
		FormulaData Con6C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 6, 0);
		    Con6C.Name = "Con6C";
		FormulaData Con6D = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 6, 0);
		    Con6D.Name = "Con6D";
		FormulaData Con6E = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 6, 0);
		    Con6E.Name = "Con6E";
		FormulaData Con6F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 6, 0);
		    Con6F.Name = "Con6F";
		FormulaData Con6G = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 6, 0);
		    Con6G.Name = "Con6G";
		FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
		    P6.Name = "P6";

		FormulaData Con5A = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 5, 0);
		    Con5A.Name = "Con5A";
		FormulaData Con5B = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 5, 0);
		    Con5B.Name = "Con5B";
		FormulaData Con5C = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 5, 0);
		    Con5C.Name = "Con5C";
		FormulaData Con5D = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 5, 0);
		    Con5D.Name = "Con5D";
		FormulaData Con5E = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 5, 0);
		    Con5E.Name = "Con5E";
		FormulaData Con5F = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 5, 0);
		    Con5F.Name = "Con5F";
		FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
		    P5.Name = "P5";

		FormulaData Con4A = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)), 4, 0);
		    Con4A.Name = "Con4A";
		FormulaData Con4B = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 4, 0);
		    Con4B.Name = "Con4B";
		FormulaData Con4C = IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 4, 0);
		    Con4C.Name = "Con4C";
		FormulaData Con4D = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 4, 0);
		    Con4D.Name = "Con4D";
		FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
		    P4.Name = "P4";

		FormulaData Con3A = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), 3, 0);
		    Con3A.Name = "Con3A";
		FormulaData Con3B = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 3, 0);
		    Con3B.Name = "Con3B";
		FormulaData Con3C = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), 3, 0);
		    Con3C.Name = "Con3C";
		FormulaData Con3D = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 3, 0);
		    Con3D.Name = "Con3D";
		FormulaData Con3E = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 3, 0);
		    Con3E.Name = "Con3E";
		FormulaData Con3F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)), 3, 0);
		    Con3F.Name = "Con3F";
		FormulaData Con3G = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 3, 0);
		    Con3G.Name = "Con3G";
		FormulaData Con3H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 3, 0);
		    Con3H.Name = "Con3H";
		FormulaData Con3I = IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 3, 0);
		    Con3I.Name = "Con3I";
		FormulaData Con3J = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 3, 0);
		    Con3J.Name = "Con3J";
		FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
		    P3.Name = "P3";

		FormulaData Con2A = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), 2, 0);
		    Con2A.Name = "Con2A";
		FormulaData Con2B = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 2, 0);
		    Con2B.Name = "Con2B";
		FormulaData Con2C = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 2, 0);
		    Con2C.Name = "Con2C";
		FormulaData Con2D = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), 2, 0);
		    Con2D.Name = "Con2D";
		FormulaData Con2E = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 2, 0);
		    Con2E.Name = "Con2E";
		FormulaData Con2F = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 2, 0);
		    Con2F.Name = "Con2F";
		FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
		    P2.Name = "P2";

		FormulaData Con1A = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 1, 0);
		    Con1A.Name = "Con1A";
		FormulaData Con1B = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), 1, 0);
		    Con1B.Name = "Con1B";
		FormulaData Con1C = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), 1, 0);
		    Con1C.Name = "Con1C";
		FormulaData Con1D = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 1, 0);
		    Con1D.Name = "Con1D";
		FormulaData Con1E = IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), 1, 0);
		    Con1E.Name = "Con1E";
		FormulaData Con1F = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), 1, 0);
		    Con1F.Name = "Con1F";
		FormulaData Con1G = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)), 1, 0);
		    Con1G.Name = "Con1G";
		FormulaData Con1H = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 1, 0);
		    Con1H.Name = "Con1H";
		FormulaData Con1I = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 1, 0);
		    Con1I.Name = "Con1I";
		FormulaData Con1J = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 1, 0);
		    Con1J.Name = "Con1J";
		FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
		    P1.Name = "P1";

		// The negative groups mirror the positive ones: every Mk test is a Pk test read from the
		// other end. Turning the whole order of the five series upside down therefore flips the
		// sign of Total.
		FormulaData ConM1A = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), -1, 0);
		    ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), -1, 0);
		    ConM1B.Name = "ConM1B";
		FormulaData ConM1C = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -1, 0);
		    ConM1C.Name = "ConM1C";
		FormulaData ConM1D = IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), -1, 0);
		    ConM1D.Name = "ConM1D";
		FormulaData ConM1E = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -1, 0);
		    ConM1E.Name = "ConM1E";
		FormulaData ConM1F = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)), -1, 0);
		    ConM1F.Name = "ConM1F";
		FormulaData ConM1G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -1, 0);
		    ConM1G.Name = "ConM1G";
		FormulaData ConM1H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -1, 0);
		    ConM1H.Name = "ConM1H";
		FormulaData ConM1I = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -1, 0);
		    ConM1I.Name = "ConM1I";
		FormulaData ConM1J = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), -1, 0);
		    ConM1J.Name = "ConM1J";
		FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
		    M1.Name = "M1";

		FormulaData ConM2A = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), -2, 0);
		    ConM2A.Name = "ConM2A";
		FormulaData ConM2B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -2, 0);
		    ConM2B.Name = "ConM2B";
		FormulaData ConM2C = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -2, 0);
		    ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -2, 0);
		    ConM2D.Name = "ConM2D";
		FormulaData ConM2E = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), -2, 0);
		    ConM2E.Name = "ConM2E";
		FormulaData ConM2F = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -2, 0);
		    ConM2F.Name = "ConM2F";
		FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
		    M2.Name = "M2";

		FormulaData ConM3A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)), -3, 0);
		    ConM3A.Name = "ConM3A";
		FormulaData ConM3B = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -3, 0);
		    ConM3B.Name = "ConM3B";
		FormulaData ConM3C = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), -3, 0);
		    ConM3C.Name = "ConM3C";
		FormulaData ConM3D = IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -3, 0);
		    ConM3D.Name = "ConM3D";
		FormulaData ConM3E = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -3, 0);
		    ConM3E.Name = "ConM3E";
		FormulaData ConM3F = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), -3, 0);
		    ConM3F.Name = "ConM3F";
		FormulaData ConM3G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -3, 0);
		    ConM3G.Name = "ConM3G";
		FormulaData ConM3H = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -3, 0);
		    ConM3H.Name = "ConM3H";
		FormulaData ConM3I = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -3, 0);
		    ConM3I.Name = "ConM3I";
		FormulaData ConM3J = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -3, 0);
		    ConM3J.Name = "ConM3J";
		FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
		    M3.Name = "M3";

		FormulaData ConM4A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -4, 0);
		    ConM4A.Name = "ConM4A";
		FormulaData ConM4B = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)), -4, 0);
		    ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -4, 0);
		    ConM4C.Name = "ConM4C";
		FormulaData ConM4D = IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -4, 0);
		    ConM4D.Name = "ConM4D";
		FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
		    M4.Name = "M4";

		FormulaData ConM5A = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -5, 0);
		    ConM5A.Name = "ConM5A";
		FormulaData ConM5B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -5, 0);
		    ConM5B.Name = "ConM5B";
		FormulaData ConM5C = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -5, 0);
		    ConM5C.Name = "ConM5C";
		FormulaData ConM5D = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -5, 0);
		    ConM5D.Name = "ConM5D";
		FormulaData ConM5E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -5, 0);
		    ConM5E.Name = "ConM5E";
		FormulaData ConM5F = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -5, 0);
		    ConM5F.Name = "ConM5F";
		FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
		    M5.Name = "M5";

		FormulaData ConM6A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -6, 0);
		    ConM6A.Name = "ConM6A";
		FormulaData ConM6B = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -6, 0);
		    ConM6B.Name = "ConM6B";
		FormulaData ConM6C = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -6, 0);
		    ConM6C.Name = "ConM6C";
		FormulaData ConM6D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -6, 0);
		    ConM6D.Name = "ConM6D";
		FormulaData ConM6E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -6, 0);
		    ConM6E.Name = "ConM6E";
		FormulaData ConM6F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -6, 0);
		    ConM6F.Name = "ConM6F";
		FormulaData ConM6G = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -6, 0);
		    ConM6G.Name = "ConM6G";
		FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
		    M6.Name = "M6";

		FormulaData ConM7A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -7, 0);
		    ConM7A.Name = "ConM7A";
		FormulaData ConM7B = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -7, 0);
		    ConM7B.Name = "ConM7B";
		FormulaData ConM7C = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -7, 0);
		    ConM7C.Name = "ConM7C";
		FormulaData ConM7D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -7, 0);
		    ConM7D.Name = "ConM7D";
		FormulaData ConM7E = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -7, 0);
		    ConM7E.Name = "ConM7E";
		FormulaData ConM7F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -7, 0);
		    ConM7F.Name = "ConM7F";
		FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
		    M7.Name = "M7";

		FormulaData ConM8A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -8, 0);
		    ConM8A.Name = "ConM8A";
		FormulaData ConM8B = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -8, 0);
		    ConM8B.Name = "ConM8B";
		FormulaData ConM8C = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -8, 0);
		    ConM8C.Name = "ConM8C";
		FormulaData M8 = ConM8A + ConM8B + ConM8C;
		    M8.Name = "M8";

		FormulaData ConM9A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -9, 0);
		    ConM9A.Name = "ConM9A";
		FormulaData ConM9B = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -9, 0);
		    ConM9B.Name = "ConM9B";
		FormulaData ConM9C = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -9, 0);
		    ConM9C.Name = "ConM9C";
		FormulaData ConM9D = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -9, 0);
		    ConM9D.Name = "ConM9D";
		FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
		    M9.Name = "M9";

		// The exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
		FormulaData M10 = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -10, 0);
		    M10.Name = "M10";

		// Total lies in -10..10. It is 0 when any two of the five series are equal, because every
		// test needs strict inequalities, and also for the six orders no test names, such as close
		// > SenkouB > SenkouA > Kijun > Tenkan.
		FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
		    Total.Name = "Total";
		    Total.SetAttrs("Width2,ColorBlack");

		FormulaData RT = REF(Total, 1);
		    RT.Name = "RT";
		    RT.SetAttrs("width2,ColorBlue");

		// AVTR is the 20-bar mean of the two-bar range HHV(H,2) - LLV(L,2), and SD is the spread
		// of that same range over 20 bars. The stop levels below are offset by AVTR plus or minus
		// multiples of SD.
		FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
		    AVTR.Name = "AVTR";

		FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
		    SD.Name = "SD";

		// Long-side BLV levels hang below highs and take the highest value over 20 bars;
		// short-side BrV levels sit above lows and take the lowest. Level 7 uses the widest
		// offset, AVTR + 3 SD, level 4 AVTR alone, and level 1 the narrowest, AVTR - 3 SD. On one
		// bar with high 100, low 95, AVTR 2 and SD 0.5, the inputs are BLV7 96.5, BLV4 98, BLV1
		// 99.5, BrV7 98.5 and BrV1 95.5.
		FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD, 20);
		    BLV7.Name = "BLV7";

		FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD, 20);
		    BrV7.Name = "BrV7";

		FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD, 20);
		    BLV6.Name = "BLV6";

		FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD, 20);
		    BrV6.Name = "BrV6";

		FormulaData BLV5 = HHV(this.H - AVTR - 1 * SD, 20);
		    BLV5.Name = "BLV5";

		FormulaData BrV5 = LLV(this.L + AVTR + 1 * SD, 20);
		    BrV5.Name = "BrV5";

		FormulaData BLV4 = HHV(this.H - AVTR, 20);
		    BLV4.Name = "BLV4";

		FormulaData BrV4 = LLV(this.L + AVTR, 20);
		    BrV4.Name = "BrV4";

		FormulaData BLV3 = HHV(this.H - AVTR + 1 * SD, 20);
		    BLV3.Name = "BLV3";

		FormulaData BrV3 = LLV(this.L + AVTR - 1 * SD, 20);
		    BrV3.Name = "BrV3";

		FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD, 20);
		    BLV2.Name = "BLV2";

		FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD, 20);
		    BrV2.Name = "BrV2";

		FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD, 20);
		    BLV1.Name = "BLV1";

		FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD, 20);
		    BrV1.Name = "BrV1";

		// The sign of the current Total picks the side for all seven Val lines: 0 and above takes
		// the BLV level, below 0 the BrV level. A tie between series, or an order no test names,
		// therefore counts as long.
		FormulaData Val7 = IF((Total >= 0), BLV7, BrV7);
		    Val7.Name = "Val7";
		    Val7.SetAttrs("ColorBlack");

		FormulaData Val6 = IF((Total >= 0), BLV6, BrV6);
		    Val6.Name = "Val6";
		    Val6.SetAttrs("ColorBlue");

		FormulaData Val5 = IF((Total >= 0), BLV5, BrV5);
		    Val5.Name = "Val5";
		    Val5.SetAttrs("ColorCyan");

		FormulaData Val4 = IF((Total >= 0), BLV4, BrV4);
		    Val4.Name = "Val4";
		    Val4.SetAttrs("ColorRed");

		FormulaData Val3 = IF((Total >= 0), BLV3, BrV3);
		    Val3.Name = "Val3";
		    Val3.SetAttrs("ColorGreen");

		FormulaData Val2 = IF((Total >= 0), BLV2, BrV2);
		    Val2.Name = "Val2";
		    Val2.SetAttrs("ColorLime");

		FormulaData Val1 = IF((Total >= 0), BLV1, BrV1);
		    Val1.Name = "Val1";
		    Val1.SetAttrs("ColorGold");

		// The condition 1 fills on every bar. The six fills shade each gap between neighbouring
		// Val lines, from Val1/Val2 out to Val6/Val7.
		FormulaData FillRgn = FILLRGN(1, Val1, Val2);
		    FillRgn.SetAttrs("Brush#45FFD700");

		FormulaData FillRgn_1 = FILLRGN(1, Val2, Val3);
		    FillRgn_1.SetAttrs("Brush#55ADFF2F");

		FormulaData FillRgn_2 = FILLRGN(1, Val3, Val4);
		    FillRgn_2.SetAttrs("Brush#35008000");

		FormulaData FillRgn_3 = FILLRGN(1, Val4, Val5);
		    FillRgn_3.SetAttrs("Brush#30FF0000");

		FormulaData FillRgn_4 = FILLRGN(1, Val5, Val6);
		    FillRgn_4.SetAttrs("Brush#2000FFFF");

		FormulaData FillRgn_5 = FILLRGN(1, Val6, Val7);
		    FillRgn_5.SetAttrs("Brush#30D3D3D3");

		    SETTEXTVISIBLE(Val7, false);
		    SETTEXTVISIBLE(Val6, false);
		    SETTEXTVISIBLE(Val5, false);
		    SETTEXTVISIBLE(Val4, false);
		    SETTEXTVISIBLE(Val3, false);
		    SETTEXTVISIBLE(Val2, false);
		    SETTEXTVISIBLE(Val1, false);

		FormulaData TP = (this.H + this.L + this.C) / 3;

		// DD is the 3-bar mean of typical price lagged one bar, and DD1 lags it one bar more. For
		// example, TP of 10, 11 and 12 on the three bars before the current one gives DD 11.
		FormulaData DD = REF(MA(TP, 3), 1);
		    DD.Name = "DD";
		    DD.SetAttrs("Width2,ColorDarkGreen");

		FormulaData DD1 = REF(DD, 1);
		    DD1.Name = "DD1";
		    DD1.SetAttrs("Width2,ColorDarkGreen");

		// Same one-bar lag as DD, over 15 bars of typical price.
		FormulaData WD = REF(MA(TP, 15), 1);
		    WD.Name = "WD";
		    WD.SetAttrs("Width3,ColorRed");

		// PLmx and PLmn are the upper and lower edges of the DD/DD1 pair, which DALDARA mode 2
		// tests the close against.
		FormulaData PLmx = MAX(DD, DD1);
		    PLmx.Name = "PLmx";

		FormulaData PLmn = MIN(DD, DD1);
		    PLmn.Name = "PLmn";

		    SETTEXTVISIBLE(DD, false);
		    SETTEXTVISIBLE(DD1, false);
		    SETTEXTVISIBLE(WD, false);

		// Rising DD (DD > DD1) and falling DD get separate fills; on a bar where DD equals DD1,
		// neither fill applies.
		FormulaData FillRgn_6 = FILLRGN((DD > DD1), DD, DD1);
		    FillRgn_6.SetAttrs("Brush#5000FF00");

		FormulaData FillRgn_7 = FILLRGN((DD < DD1), DD, DD1);
		    FillRgn_7.SetAttrs("Brush#80008000");

		    // TYPE1 is matched with ==, so any value outside 1..7, fractional ones included, falls
		    // through to the last branch, (O+H+L+C)/4.
		    FormulaData Price = IF(TYPE1 == 1, this.O, IF(TYPE1 == 2, this.H, IF(TYPE1 == 3, this.L, IF(TYPE1 == 4, this.C, IF(TYPE1 == 5, (this.O + this.C) / 2, IF(TYPE1 == 6, (this.H + this.L) / 2, IF(TYPE1 == 7, (this.H + this.L + this.C) / 3, (this.O + this.H + this.L + this.C) / 4)))))));
		    Price.Name = "Price";

		   // SUM over 2 bars of a 0/1 test counts how many of the current and previous closes lie
		   // below, or above, the 15-bar mean of Price; each bar is compared with its own mean.
		   // Only a count of 2 sets Trend to -1 or 1. One close on each side, or a close equal to
		   // its mean, gives 0.
		   FormulaData Trend = IF((SUM((this.C < MA(Price, 15)), 2) > 1), -1, IF((SUM((this.C > MA(Price, 15)), 2) > 1), 1, 0));
		    Trend.Name = "Trend";
		    Trend.SetAttrs("colorstick");

		   // Closeup and CloseDn split bars by the previous close, and an unchanged close counts
		   // as up.
		   FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
		    Closeup.Name = "Closeup";

		   FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
		    CloseDn.Name = "CloseDn";

		   // DALDARA picks the colouring mode. 1 follows Trend, 2 compares the close with PLmn/PLmx, 3
		   // compares it with MnTK/MxTK, and 0 draws none of AA1..AA18. In each mode the tests
		   // split bars so at most one series carries the bar.
		   FormulaData AA1 = IF(((DALDARA == 1) & (Trend == 1) & Closeup), STOCK, double.NaN);
		    AA1.Name = "AA1";
		    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

		   // Within mode 1, the three Trend values and the two close directions give six cases,
		   // one series each. Up-close series use a white brush, and down-close series fill with
		   // their line colour.
		   FormulaData AA2 = IF(((DALDARA == 1) & (Trend == 1) & CloseDn), STOCK, double.NaN);
		    AA2.Name = "AA2";
		    AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

		   FormulaData AA3 = IF(((DALDARA == 1) & (Trend == -1) & Closeup), STOCK, double.NaN);
		    AA3.Name = "AA3";
		    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

		   FormulaData AA4 = IF(((DALDARA == 1) & (Trend == -1) & CloseDn), STOCK, double.NaN);
		    AA4.Name = "AA4";
		    AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		   FormulaData AA5 = IF(((DALDARA == 1) & (Trend == 0) & Closeup), STOCK, double.NaN);
		    AA5.Name = "AA5";
		    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


		   FormulaData AA6 = IF(((DALDARA == 1) & (Trend == 0) & CloseDn), STOCK, double.NaN);
		    AA6.Name = "AA6";
		    AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


		   // In mode 2, a close exactly at PLmn while PLmn is below PLmx meets none of the three
		   // price tests, so no series draws that bar. When DD equals DD1 the two edges meet, and
		   // such a close goes to AA9 or AA10 through the >= test.
		   FormulaData AA7 = IF(((DALDARA == 2) & (this.CLOSE < PLmn) & Closeup), STOCK, double.NaN);
		    AA7.Name = "AA7";
		    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

		   FormulaData AA8 = IF(((DALDARA == 2) & (this.CLOSE < PLmn) & CloseDn), STOCK, double.NaN);
		    AA8.Name = "AA8";
		    AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

		   // A close at or above PLmx is drawn blue, a close below PLmn red, and a close strictly
		   // between the edges gold, each split again by Closeup and CloseDn.
		   FormulaData AA9 = IF(((DALDARA == 2) & (this.CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
		    AA9.Name = "AA9";
		    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


		   FormulaData AA10 = IF(((DALDARA == 2) & (this.CLOSE >= PLmx) & CloseDn), STOCK, double.NaN);
		    AA10.Name = "AA10";
		    AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


		   FormulaData AA11 = IF(((DALDARA == 2) & (this.CLOSE > PLmn) & (this.CLOSE < PLmx) & Closeup), STOCK, double.NaN);
		    AA11.Name = "AA11";
		    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		   FormulaData AA12 = IF(((DALDARA == 2) & (this.CLOSE > PLmn) & (this.CLOSE < PLmx) & CloseDn), STOCK, double.NaN);
		    AA12.Name = "AA12";
		    AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		   // Mode 3 has the same edge case: a close equal to MnTK while Tenkan and Kijun differ
		   // matches none of AA13..AA18. When the two are equal, such a close passes the >= MxTK
		   // test.
		   FormulaData AA13 = IF(((DALDARA == 3) & (this.CLOSE < MnTK) & Closeup), STOCK, double.NaN);
		    AA13.Name = "AA13";
		    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

		   FormulaData AA14 = IF(((DALDARA == 3) & (this.CLOSE < MnTK) & CloseDn), STOCK, double.NaN);
		    AA14.Name = "AA14";
		    AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

		   FormulaData AA15 = IF(((DALDARA == 3) & (this.CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
		    AA15.Name = "AA15";
		    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


		   FormulaData AA16 = IF(((DALDARA == 3) & (this.CLOSE >= MxTK) & CloseDn), STOCK, double.NaN);
		    AA16.Name = "AA16";
		    AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		   FormulaData AA17 = IF(((DALDARA == 3) & (this.CLOSE > MnTK) & (this.CLOSE < MxTK) & Closeup), STOCK, double.NaN);
		    AA17.Name = "AA17";
		    AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

		   FormulaData AA18 = IF(((DALDARA == 3) & (this.CLOSE > MnTK) & (this.CLOSE < MxTK) & CloseDn), STOCK, double.NaN);
		    AA18.Name = "AA18";
		    AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
		    SETTEXTVISIBLE(AA17, false);
		    SETTEXTVISIBLE(AA18, false);

		// The bands come first, then the stop levels and their fills, then the short averages and
		// their fills, with the eighteen bar series last.
		return (new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FillRgn, FillRgn_1, FillRgn_2, FillRgn_3, FillRgn_4, FillRgn_5, DD, DD1, WD, FillRgn_6, FillRgn_7, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, ""));
		}

		public override string LongName => "Bands";

		/// <summary>
		/// Repeats the TYPE1 price choice in formula syntax, then lists number triples in the form
		/// a/b/c.
		/// </summary>
		public override string Description => "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
	}
}
