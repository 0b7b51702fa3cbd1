/*
 * Builds a chart overlay from price bars in one call to Run: a BBN-period band around the previous
 * bar's typical-price average, seven stepped levels with shaded gaps, a short pivot pair and price
 * bars coloured by a trend score. An ordering score over close, Tenkan, Kijun and the two Senkou
 * lines (Total) decides whether the levels hang below the highs or above the lows. A separate
 * score from three moving averages and their smoothings (BFT), built in step [3], drives the bar
 * colours under the mode held in DALDARA. Run assigns the data provider first and then builds each
 * series only from those above it. The public fields, one per parameter added in the constructor,
 * carry the inputs that Run reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_VPA_Best_Fit_Trend_ICDevStop_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Period of the typical-price average and of the STDP of CLOSE in step [0].
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of that deviation for the inner pair HL/LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier of the same deviation for the outer pair HL2/LL2.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Look-back for the Tenkan midpoint of highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Look-back for Kijun, shift for both Senkou lines and the Chikou look-ahead; SenkouB
		/// spans twice this many bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar; any other value gives the close KIJUNPERIOD bars
		/// ahead.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with == against whole numbers in step [5], so a fractional value also matches
		/// no mode.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Declares seven parameters by name; each name matches, apart from case, one of the fields
		/// above, which Run reads.
		/// </summary>
		public DALDARA_HK_VPA_Best_Fit_Trend_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "");
			AddParam("Pz1", "1", ".8", "3", "");
			AddParam("Pz2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// DALDARA picks the bar colouring mode 1..6 used in step [5]; 0 matches no mode, so no
			// coloured bars are drawn.
			AddParam("DALDARA", "1", "0", "6", "");
		}

		/// <summary>
		/// Builds every series from the bars in DP and returns the lines, fills and bar series to
		/// draw; all intermediate series are locals rebuilt on each call.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{

			// Stored on the base class before the first series is built from H, L, C and CLOSE.
			DataProvider = DP;

			// [0] 
			FormulaData C0 = REF(MA((H + L + C) / 3D, BBN), 1D);
			// MID is the BBN-period average of (H+L+C)/3 taken from the previous bar by REF(...,
			// 1), so the current bar never moves it; the STDP used by the bands below is not
			// shifted and includes the current close.
			C0.Name = "MID";
			C0.SetAttrs("Width3,ColorBlue");
			// With MID 100, STDP 2, PZ1 1 and PZ2 2, HL, LL, HL2 and LL2 sit at 102, 98, 104 and
			// 96.
			FormulaData C1 = C0 + PZ1 * STDP(CLOSE, BBN);
			C1.Name = "HL";
			C1.SetAttrs("Width2,ColorBlack");
			FormulaData C2 = C0 - PZ1 * STDP(CLOSE, BBN);
			C2.Name = "LL";
			C2.SetAttrs("Width2,ColorBlack");
			FormulaData C2a = C0 + PZ2 * STDP(CLOSE, BBN);
			C2a.Name = "HL2";
			C2a.SetAttrs("Width2,ColorBlack");
			FormulaData C3 = C0 - PZ2 * STDP(CLOSE, BBN);
			C3.Name = "LL2";
			C3.SetAttrs("Width2,ColorBlack");
			// Hides the value labels of the five band lines; the lines are still returned.
			SETTEXTVISIBLE(C0, false);
			SETTEXTVISIBLE(C1, false);
			SETTEXTVISIBLE(C2, false);
			SETTEXTVISIBLE(C2a, false);
			SETTEXTVISIBLE(C3, false);

			// [1]
			FormulaData C4 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2D;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
			// high of 120 and low of 100 give 110.
			C4.Name = "Tenkan";
			C4.SetAttrs("ColorCyan");
			FormulaData C5 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2D;
			// Kijun is the same midpoint over KIJUNPERIOD bars.
			C5.Name = "Kijun";
			C5.SetAttrs("ColorMagenta");
			// REF with a negative count reads forward, so Chikou on a bar is the close KIJUNPERIOD
			// bars later; with CHIKOU_PLT zero the IF yields NaN instead.
			FormulaData C6 = IF(CHIKOU_PLT == 0D, double.NaN, REF(C, -KIJUNPERIOD));
			C6.Name = "Chikou";
			C6.SetAttrs("ColorBlack");
			// SenkouA is the Tenkan-Kijun average from KIJUNPERIOD bars back; SenkouB is the
			// 2*KIJUNPERIOD midpoint from the same distance back, so both look back, not ahead.
			FormulaData C7 = REF((C4 + C5) / 2D, KIJUNPERIOD);
			C7.Name = "SenkouA";
			C7.SetAttrs("colorBlue");
			FormulaData C8 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2D, KIJUNPERIOD);
			C8.Name = "SenkouB";
			C8.SetAttrs("Colorred");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun; mode 6 in step [5] tests
			// the close against them.
			FormulaData C9 = MIN(C4, C5);
			C9.Name = "MnTK";
			FormulaData C10 = MAX(C4, C5);
			C10.Name = "MxTK";
			FormulaData C11 = C4 >= C5;
			C11.Name = "BLTK";
			FormulaData C12 = C4 < C5;
			C12.Name = "BRTK";
			// SMA1 to SMA5 name the five series whose order is scored: close, Tenkan, Kijun,
			// SenkouA and SenkouB.
			FormulaData C13 = CLOSE;
			C13.Name = "SMA1";
			FormulaData C14 = C4.Clone();
			C14.Name = "SMA2";
			FormulaData C15 = C5.Clone();
			C15.Name = "SMA3";
			FormulaData C16 = C7.Clone();
			C16.Name = "SMA4";
			FormulaData C17 = C8.Clone();
			C17.Name = "SMA5";
			// Each Con term yields its score only when the five series stand in one strict order,
			// written as four > tests joined with &; two terms with different orders can never
			// hold on one bar. P10 is close > Tenkan > Kijun > SenkouA > SenkouB.
			FormulaData C18 = IF(C13 > C14 & C14 > C15 & C15 > C16 & C16 > C17, 10D, 0D);
			C18.Name = "P10";
			FormulaData C19 = IF(C13 > C14 & C14 > C15 & C15 > C17 & C17 > C16, 9D, 0D);
			C19.Name = "Con9A";
			FormulaData C20 = IF(C13 > C15 & C15 > C14 & C14 > C16 & C16 > C17, 9D, 0D);
			C20.Name = "Con9B";
			FormulaData C21 = IF(C14 > C13 & C13 > C15 & C15 > C16 & C16 > C17, 9D, 0D);
			C21.Name = "Con9C";
			FormulaData C22 = IF(C13 > C14 & C14 > C16 & C16 > C15 & C15 > C17, 9D, 0D);
			C22.Name = "Con9D";
			FormulaData C23 = C19 + C20 + C21 + C22;
			// Each group sums terms that all carry the same score, so P9 is 9 on a bar in any of
			// its four orders and 0 otherwise.
			C23.Name = "P9";
			FormulaData C24 = IF(C13 > C15 & C15 > C14 & C14 > C17 & C17 > C16, 8D, 0D);
			C24.Name = "Con8A";
			FormulaData C25 = IF(C14 > C13 & C13 > C15 & C15 > C17 & C17 > C16, 8D, 0D);
			C25.Name = "Con8B";
			FormulaData C26 = IF(C14 > C13 & C13 > C16 & C16 > C15 & C15 > C17, 8D, 0D);
			C26.Name = "Con8C";
			FormulaData C27 = C24 + C25 + C26;
			C27.Name = "P8";
			FormulaData C28 = IF(C13 > C14 & C14 > C17 & C17 > C15 & C15 > C16, 7D, 0D);
			C28.Name = "Con7A";
			FormulaData C29 = IF(C14 > C15 & C15 > C13 & C13 > C16 & C16 > C17, 7D, 0D);
			C29.Name = "Con7B";
			FormulaData C30 = IF(C15 > C13 & C13 > C14 & C14 > C16 & C16 > C17, 7D, 0D);
			C30.Name = "Con7C";
			FormulaData C31 = IF(C13 > C14 & C14 > C16 & C16 > C17 & C17 > C15, 7D, 0D);
			C31.Name = "Con7D";
			FormulaData C32 = IF(C13 > C15 & C15 > C16 & C16 > C14 & C14 > C17, 7D, 0D);
			C32.Name = "Con7E";
			FormulaData C33 = IF(C13 > C16 & C16 > C14 & C14 > C15 & C15 > C17, 7D, 0D);
			C33.Name = "Con7F";
			FormulaData C34 = C28 + C29 + C30 + C31 + C32 + C33;
			C34.Name = "P7";
			FormulaData C35 = IF(C14 > C13 & C13 > C17 & C17 > C15 & C15 > C16, 6D, 0D);
			C35.Name = "Con6A";
			FormulaData C36 = IF(C14 > C15 & C15 > C13 & C13 > C17 & C17 > C16, 6D, 0D);
			C36.Name = "Con6B";
			FormulaData C37 = IF(C15 > C13 & C13 > C14 & C14 > C17 & C17 > C16, 6D, 0D);
			C37.Name = "Con6C";
			FormulaData C38 = IF(C15 > C14 & C14 > C13 & C13 > C16 & C16 > C17, 6D, 0D);
			C38.Name = "Con6D";
			FormulaData C39 = IF(C13 > C14 & C14 > C17 & C17 > C16 & C16 > C15, 6D, 0D);
			C39.Name = "Con6E";
			FormulaData C40 = IF(C13 > C16 & C16 > C15 & C15 > C14 & C14 > C17, 6D, 0D);
			C40.Name = "Con6F";
			FormulaData C41 = IF(C14 > C13 & C13 > C16 & C16 > C17 & C17 > C15, 6D, 0D);
			C41.Name = "Con6G";
			FormulaData C42 = C35 + C36 + C37 + C38 + C39 + C40 + C41;
			C42.Name = "P6";
			FormulaData C43 = IF(C13 > C15 & C15 > C17 & C17 > C14 & C14 > C16, 5D, 0D);
			C43.Name = "Con5A";
			FormulaData C44 = IF(C15 > C14 & C14 > C13 & C13 > C17 & C17 > C16, 5D, 0D);
			C44.Name = "Con5B";
			FormulaData C45 = IF(C14 > C13 & C13 > C17 & C17 > C16 & C16 > C15, 5D, 0D);
			C45.Name = "Con5C";
			FormulaData C46 = IF(C15 > C13 & C13 > C16 & C16 > C14 & C14 > C17, 5D, 0D);
			C46.Name = "Con5D";
			FormulaData C47 = IF(C13 > C16 & C16 > C14 & C14 > C17 & C17 > C15, 5D, 0D);
			C47.Name = "Con5E";
			FormulaData C48 = IF(C14 > C16 & C16 > C13 & C13 > C15 & C15 > C17, 5D, 0D);
			C48.Name = "Con5F";
			FormulaData C49 = C43 + C44 + C45 + C46 + C47 + C48;
			C49.Name = "P5";
			FormulaData C50 = IF(C13 > C17 & C17 > C14 & C14 > C15 & C15 > C16, 4D, 0D);
			C50.Name = "Con4A";
			FormulaData C51 = IF(C13 > C15 & C15 > C16 & C16 > C17 & C17 > C14, 4D, 0D);
			C51.Name = "Con4B";
			FormulaData C52 = IF(C14 > C15 & C15 > C16 & C16 > C13 & C13 > C17, 4D, 0D);
			C52.Name = "Con4C";
			FormulaData C53 = IF(C16 > C13 & C13 > C14 & C14 > C15 & C15 > C17, 4D, 0D);
			C53.Name = "Con4D";
			FormulaData C54 = C50 + C51 + C52 + C53;
			C54.Name = "P4";
			FormulaData C55 = IF(C13 > C17 & C17 > C15 & C15 > C14 & C14 > C16, 3D, 0D);
			C55.Name = "Con3A";
			FormulaData C56 = IF(C15 > C13 & C13 > C17 & C17 > C14 & C14 > C16, 3D, 0D);
			C56.Name = "Con3B";
			FormulaData C57 = IF(C13 > C17 & C17 > C14 & C14 > C16 & C16 > C15, 3D, 0D);
			C57.Name = "Con3C";
			FormulaData C58 = IF(C13 > C15 & C15 > C17 & C17 > C16 & C16 > C14, 3D, 0D);
			C58.Name = "Con3D";
			FormulaData C59 = IF(C15 > C14 & C14 > C16 & C16 > C13 & C13 > C17, 3D, 0D);
			C59.Name = "Con3E";
			FormulaData C60 = IF(C13 > C16 & C16 > C15 & C15 > C17 & C17 > C14, 3D, 0D);
			C60.Name = "Con3F";
			FormulaData C61 = IF(C14 > C16 & C16 > C13 & C13 > C17 & C17 > C15, 3D, 0D);
			C61.Name = "Con3G";
			FormulaData C62 = IF(C14 > C16 & C16 > C15 & C15 > C13 & C13 > C17, 3D, 0D);
			C62.Name = "Con3H";
			FormulaData C63 = IF(C16 > C13 & C13 > C15 & C15 > C14 & C14 > C17, 3D, 0D);
			C63.Name = "Con3I";
			FormulaData C64 = IF(C16 > C14 & C14 > C13 & C13 > C15 & C15 > C17, 3D, 0D);
			C64.Name = "Con3J";
			FormulaData C65 = C55 + C56 + C57 + C58 + C59 + C60 + C61 + C62 + C63 + C64;
			C65.Name = "P3";
			FormulaData C66 = IF(C14 > C17 & C17 > C13 & C13 > C15 & C15 > C16, 2D, 0D);
			C66.Name = "Con2A";
			FormulaData C67 = IF(C14 > C15 & C15 > C17 & C17 > C13 & C13 > C16, 2D, 0D);
			C67.Name = "Con2B";
			FormulaData C68 = IF(C15 > C13 & C13 > C16 & C16 > C17 & C17 > C14, 2D, 0D);
			C68.Name = "Con2C";
			FormulaData C69 = IF(C13 > C16 & C16 > C17 & C17 > C14 & C14 > C15, 2D, 0D);
			C69.Name = "Con2D";
			FormulaData C70 = IF(C15 > C16 & C16 > C13 & C13 > C14 & C14 > C17, 2D, 0D);
			C70.Name = "Con2E";
			FormulaData C71 = IF(C16 > C13 & C13 > C14 & C14 > C17 & C17 > C15, 2D, 0D);
			C71.Name = "Con2F";
			FormulaData C72 = C66 + C67 + C68 + C69 + C70 + C71;
			C72.Name = "P2";
			FormulaData C73 = IF(C15 > C14 & C14 > C17 & C17 > C13 & C13 > C16, 1D, 0D);
			C73.Name = "Con1A";
			FormulaData C74 = IF(C13 > C17 & C17 > C15 & C15 > C16 & C16 > C14, 1D, 0D);
			C74.Name = "Con1B";
			FormulaData C75 = IF(C14 > C17 & C17 > C13 & C13 > C16 & C16 > C15, 1D, 0D);
			C75.Name = "Con1C";
			FormulaData C76 = IF(C15 > C13 & C13 > C17 & C17 > C16 & C16 > C14, 1D, 0D);
			C76.Name = "Con1D";
			FormulaData C77 = IF(C13 > C17 & C17 > C16 & C16 > C14 & C14 > C15, 1D, 0D);
			C77.Name = "Con1E";
			FormulaData C78 = IF(C13 > C16 & C16 > C17 & C17 > C15 & C15 > C14, 1D, 0D);
			C78.Name = "Con1F";
			FormulaData C79 = IF(C15 > C16 & C16 > C14 & C14 > C13 & C13 > C17, 1D, 0D);
			C79.Name = "Con1G";
			FormulaData C80 = IF(C16 > C14 & C14 > C13 & C13 > C17 & C17 > C15, 1D, 0D);
			C80.Name = "Con1H";
			FormulaData C81 = IF(C16 > C14 & C14 > C15 & C15 > C13 & C13 > C17, 1D, 0D);
			C81.Name = "Con1I";
			FormulaData C82 = IF(C16 > C15 & C15 > C13 & C13 > C14 & C14 > C17, 1D, 0D);
			C82.Name = "Con1J";
			FormulaData C83 = C73 + C74 + C75 + C76 + C77 + C78 + C79 + C80 + C81 + C82;
			C83.Name = "P1";
			FormulaData C84 = IF(C17 > C13 & C13 > C15 & C15 > C14 & C14 > C16, -1D, 0D);
			C84.Name = "ConM1A";
			FormulaData C85 = IF(C17 > C14 & C14 > C13 & C13 > C15 & C15 > C16, -1D, 0D);
			C85.Name = "ConM1B";
			FormulaData C86 = IF(C15 > C17 & C17 > C13 & C13 > C14 & C14 > C16, -1D, 0D);
			C86.Name = "ConM1C";
			FormulaData C87 = IF(C17 > C13 & C13 > C14 & C14 > C16 & C16 > C15, -1D, 0D);
			C87.Name = "ConM1D";
			FormulaData C88 = IF(C14 > C15 & C15 > C17 & C17 > C16 & C16 > C13, -1D, 0D);
			C88.Name = "ConM1E";
			FormulaData C89 = IF(C15 > C14 & C14 > C16 & C16 > C17 & C17 > C13, -1D, 0D);
			C89.Name = "ConM1F";
			FormulaData C90 = IF(C14 > C16 & C16 > C17 & C17 > C13 & C13 > C15, -1D, 0D);
			C90.Name = "ConM1G";
			FormulaData C91 = IF(C14 > C16 & C16 > C15 & C15 > C17 & C17 > C13, -1D, 0D);
			C91.Name = "ConM1H";
			FormulaData C92 = IF(C15 > C16 & C16 > C13 & C13 > C17 & C17 > C14, -1D, 0D);
			C92.Name = "ConM1I";
			FormulaData C93 = IF(C16 > C13 & C13 > C17 & C17 > C14 & C14 > C15, -1D, 0D);
			C93.Name = "ConM1J";
			FormulaData C94 = C84 + C85 + C86 + C87 + C88 + C89 + C90 + C91 + C92 + C93;
			C94.Name = "M1";
			FormulaData C95 = IF(C17 > C14 & C14 > C13 & C13 > C16 & C16 > C15, -2D, 0D);
			C95.Name = "ConM2A";
			FormulaData C96 = IF(C15 > C17 & C17 > C14 & C14 > C13 & C13 > C16, -2D, 0D);
			C96.Name = "ConM2B";
			FormulaData C97 = IF(C15 > C14 & C14 > C17 & C17 > C16 & C16 > C13, -2D, 0D);
			C97.Name = "ConM2C";
			FormulaData C98 = IF(C14 > C17 & C17 > C16 & C16 > C13 & C13 > C15, -2D, 0D);
			C98.Name = "ConM2D";
			FormulaData C99 = IF(C16 > C13 & C13 > C17 & C17 > C15 & C15 > C14, -2D, 0D);
			C99.Name = "ConM2E";
			FormulaData C100 = IF(C16 > C15 & C15 > C13 & C13 > C17 & C17 > C14, -2D, 0D);
			C100.Name = "ConM2F";
			FormulaData C101 = C95 + C96 + C97 + C98 + C99 + C100;
			C101.Name = "M2";
			FormulaData C102 = IF(C17 > C14 & C14 > C15 & C15 > C13 & C13 > C16, -3D, 0D);
			C102.Name = "ConM3A";
			FormulaData C103 = IF(C17 > C15 & C15 > C13 & C13 > C14 & C14 > C16, -3D, 0D);
			C103.Name = "ConM3B";
			FormulaData C104 = IF(C17 > C13 & C13 > C15 & C15 > C16 & C16 > C14, -3D, 0D);
			C104.Name = "ConM3C";
			FormulaData C105 = IF(C14 > C17 & C17 > C15 & C15 > C16 & C16 > C13, -3D, 0D);
			C105.Name = "ConM3D";
			FormulaData C106 = IF(C15 > C17 & C17 > C13 & C13 > C16 & C16 > C14, -3D, 0D);
			C106.Name = "ConM3E";
			FormulaData C107 = IF(C17 > C13 & C13 > C16 & C16 > C14 & C14 > C15, -3D, 0D);
			C107.Name = "ConM3F";
			FormulaData C108 = IF(C14 > C16 & C16 > C17 & C17 > C15 & C15 > C13, -3D, 0D);
			C108.Name = "ConM3G";
			FormulaData C109 = IF(C15 > C16 & C16 > C14 & C14 > C17 & C17 > C13, -3D, 0D);
			C109.Name = "ConM3H";
			FormulaData C110 = IF(C16 > C14 & C14 > C17 & C17 > C13 & C13 > C15, -3D, 0D);
			C110.Name = "ConM3I";
			FormulaData C111 = IF(C16 > C14 & C14 > C15 & C15 > C17 & C17 > C13, -3D, 0D);
			C111.Name = "ConM3J";
			FormulaData C112 = C102 + C103 + C104 + C105 + C106 + C107 + C108 + C109 + C110 + C111;
			C112.Name = "M3";
			FormulaData C113 = IF(C17 > C15 & C15 > C14 & C14 > C13 & C13 > C16, -4D, 0D);
			C113.Name = "ConM4A";
			FormulaData C114 = IF(C17 > C13 & C13 > C16 & C16 > C15 & C15 > C14, -4D, 0D);
			C114.Name = "ConM4B";
			FormulaData C115 = IF(C14 > C17 & C17 > C16 & C16 > C15 & C15 > C13, -4D, 0D);
			C115.Name = "ConM4C";
			FormulaData C116 = IF(C16 > C15 & C15 > C14 & C14 > C17 & C17 > C13, -4D, 0D);
			C116.Name = "ConM4D";
			FormulaData C117 = C113 + C114 + C115 + C116;
			C117.Name = "M4";
			FormulaData C118 = IF(C17 > C15 & C15 > C13 & C13 > C16 & C16 > C14, -5D, 0D);
			C118.Name = "ConM5A";
			FormulaData C119 = IF(C15 > C17 & C17 > C14 & C14 > C16 & C16 > C13, -5D, 0D);
			C119.Name = "ConM5B";
			FormulaData C120 = IF(C17 > C14 & C14 > C16 & C16 > C13 & C13 > C15, -5D, 0D);
			C120.Name = "ConM5C";
			FormulaData C121 = IF(C15 > C16 & C16 > C17 & C17 > C13 & C13 > C14, -5D, 0D);
			C121.Name = "ConM5D";
			FormulaData C122 = IF(C16 > C17 & C17 > C13 & C13 > C14 & C14 > C15, -5D, 0D);
			C122.Name = "ConM5E";
			FormulaData C123 = IF(C16 > C14 & C14 > C17 & C17 > C15 & C15 > C13, -5D, 0D);
			C123.Name = "ConM5F";
			FormulaData C124 = C118 + C119 + C120 + C121 + C122 + C123;
			C124.Name = "M5";
			FormulaData C125 = IF(C17 > C14 & C14 > C15 & C15 > C16 & C16 > C13, -6D, 0D);
			C125.Name = "ConM6A";
			FormulaData C126 = IF(C15 > C17 & C17 > C16 & C16 > C13 & C13 > C14, -6D, 0D);
			C126.Name = "ConM6B";
			FormulaData C127 = IF(C15 > C16 & C16 > C17 & C17 > C14 & C14 > C13, -6D, 0D);
			C127.Name = "ConM6C";
			FormulaData C128 = IF(C17 > C16 & C16 > C13 & C13 > C14 & C14 > C15, -6D, 0D);
			C128.Name = "ConM6D";
			FormulaData C129 = IF(C16 > C17 & C17 > C13 & C13 > C15 & C15 > C14, -6D, 0D);
			C129.Name = "ConM6E";
			FormulaData C130 = IF(C16 > C15 & C15 > C17 & C17 > C13 & C13 > C14, -6D, 0D);
			C130.Name = "ConM6F";
			FormulaData C130a = IF(C16 > C17 & C17 > C14 & C14 > C13 & C13 > C15, -6D, 0D);
			C130a.Name = "ConM6G";
			FormulaData C131 = C125 + C126 + C127 + C128 + C129 + C130 + C130a;
			C131.Name = "M6";
			FormulaData C132 = IF(C17 > C15 & C15 > C14 & C14 > C16 & C16 > C13, -7D, 0D);
			C132.Name = "ConM7A";
			FormulaData C133 = IF(C17 > C14 & C14 > C16 & C16 > C15 & C15 > C13, -7D, 0D);
			C133.Name = "ConM7B";
			FormulaData C134 = IF(C15 > C17 & C17 > C16 & C16 > C14 & C14 > C13, -7D, 0D);
			C134.Name = "ConM7C";
			FormulaData C135 = IF(C17 > C16 & C16 > C13 & C13 > C15 & C15 > C14, -7D, 0D);
			C135.Name = "ConM7D";
			FormulaData C136 = IF(C17 > C16 & C16 > C14 & C14 > C13 & C13 > C15, -7D, 0D);
			C136.Name = "ConM7E";
			FormulaData C137 = IF(C16 > C15 & C15 > C17 & C17 > C14 & C14 > C13, -7D, 0D);
			C137.Name = "ConM7F";
			FormulaData C138 = C132 + C133 + C134 + C135 + C136 + C137;
			C138.Name = "M7";
			FormulaData C139 = IF(C17 > C15 & C15 > C16 & C16 > C13 & C13 > C14, -8D, 0D);
			C139.Name = "ConM8A";
			FormulaData C140 = IF(C16 > C17 & C17 > C14 & C14 > C15 & C15 > C13, -8D, 0D);
			C140.Name = "ConM8B";
			FormulaData C141 = IF(C16 > C17 & C17 > C15 & C15 > C13 & C13 > C14, -8D, 0D);
			C141.Name = "ConM8C";
			FormulaData C142 = C139 + C140 + C141;
			C142.Name = "M8";
			FormulaData C143 = IF(C17 > C15 & C15 > C16 & C16 > C14 & C14 > C13, -9D, 0D);
			C143.Name = "ConM9A";
			FormulaData C144 = IF(C17 > C16 & C16 > C14 & C14 > C15 & C15 > C13, -9D, 0D);
			C144.Name = "ConM9B";
			FormulaData C145 = IF(C17 > C16 & C16 > C15 & C15 > C13 & C13 > C14, -9D, 0D);
			C145.Name = "ConM9C";
			FormulaData C146 = IF(C16 > C17 & C17 > C15 & C15 > C14 & C14 > C13, -9D, 0D);
			C146.Name = "ConM9D";
			FormulaData C147 = C143 + C144 + C145 + C146;
			C147.Name = "M9";
			// M10 is the exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close.
			FormulaData C148 = IF(C17 > C16 & C16 > C15 & C15 > C14 & C14 > C13, -10D, 0D);
			C148.Name = "M10";
			// Total adds the twenty group sums. Example: close 105, Tenkan 104, Kijun 103, SenkouA
			// 102, SenkouB 101 matches P10 alone, so Total is 10; a bar where any two of the five
			// are equal fails every > test and scores 0.
			FormulaData C149 = C18 + C23 + C27 + C34 + C42 + C49 + C54 + C65 + C72 + C83 + C148 + C147 + C142 + C138 + C131 + C124 + C117 + C112 + C101 + C94;
			C149.Name = "Total";
			C149.SetAttrs("Width2,ColorBlack");
			// RT is Total from the previous bar.
			FormulaData C150 = REF(C149, 1D);
			C150.Name = "RT";
			C150.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range HHV(H,2) - LLV(L,2), and SD is its
			// 20-bar STD; the levels below offset highs and lows by AVTR plus or minus whole
			// multiples of SD.
			FormulaData C151 = MA(HHV(H, 2D) - LLV(L, 2D), 20D);
			C151.Name = "AVTR";
			FormulaData C152 = STD(HHV(H, 2D) - LLV(L, 2D), 20D);
			C152.Name = "SD";
			// Long-side levels take the 20-bar highest of H minus AVTR and k*SD, with k running 3,
			// 2, 1, 0, -1, -2, -3 from BLV7 to BLV1; where H 110 is the bar giving the highest,
			// with AVTR 4 and SD 1, they are 103 up to 109.
			FormulaData C153 = HHV(H - C151 - 3D * C152, 20D);
			C153.Name = "BLV7";
			// Short-side levels mirror this from the lows as the 20-bar lowest of L plus AVTR and
			// k*SD; with L 100, AVTR 4 and SD 1, BrV7 is 107 and BrV1 is 101.
			FormulaData C154 = LLV(L + C151 + 3D * C152, 20D);
			C154.Name = "BrV7";
			FormulaData C155 = HHV(H - C151 - 2D * C152, 20D);
			C155.Name = "BLV6";
			FormulaData C156 = LLV(L + C151 + 2D * C152, 20D);
			C156.Name = "BrV6";
			FormulaData C157 = HHV(H - C151 - C152, 20D);
			C157.Name = "BLV5";
			FormulaData C158 = LLV(L + C151 + C152, 20D);
			C158.Name = "BrV5";
			FormulaData C159 = HHV(H - C151, 20D);
			C159.Name = "BLV4";
			FormulaData C160 = LLV(L + C151, 20D);
			C160.Name = "BrV4";
			FormulaData C161 = HHV(H - C151 + C152, 20D);
			C161.Name = "BLV3";
			FormulaData C162 = LLV(L + C151 - C152, 20D);
			C162.Name = "BrV3";
			FormulaData C163 = HHV(H - C151 + 2D * C152, 20D);
			C163.Name = "BLV2";
			FormulaData C164 = LLV(L + C151 - 2D * C152, 20D);
			C164.Name = "BrV2";
			FormulaData C165 = HHV(H - C151 + 3D * C152, 20D);
			C165.Name = "BLV1";
			FormulaData C166 = LLV(L + C151 - 3D * C152, 20D);
			C166.Name = "BrV1";
			// Each Val line takes the long level when Total is 0 or more and the short level when
			// it is negative, so a 0 score, including any bar with tied series, uses the long
			// side.
			FormulaData C167 = IF(C149 >= 0D, C153, C154);
			C167.Name = "Val7";
			C167.SetAttrs("ColorBlack");
			FormulaData C168 = IF(C149 >= 0D, C155, C156);
			C168.Name = "Val6";
			C168.SetAttrs("ColorBlue");
			FormulaData C169 = IF(C149 >= 0D, C157, C158);
			C169.Name = "Val5";
			C169.SetAttrs("ColorCyan");
			FormulaData C170 = IF(C149 >= 0D, C159, C160);
			C170.Name = "Val4";
			C170.SetAttrs("ColorRed");
			FormulaData C171 = IF(C149 >= 0D, C161, C162);
			C171.Name = "Val3";
			C171.SetAttrs("ColorGreen");
			FormulaData C172 = IF(C149 >= 0D, C163, C164);
			C172.Name = "Val2";
			C172.SetAttrs("ColorLime");
			FormulaData C173 = IF(C149 >= 0D, C165, C166);
			C173.Name = "Val1";
			C173.SetAttrs("ColorGold");
			// Shades each gap between adjacent Val lines, Val1-Val2 through Val6-Val7; the
			// constant 1 as first argument makes the fill apply on every bar, unlike the
			// conditional fills in step [2].
			FormulaData C174 = FILLRGN(1D, C173, C172);
			C174.SetAttrs("Brush#45FFD700");
			FormulaData C175 = FILLRGN(1D, C172, C171);
			C175.SetAttrs("Brush#55ADFF2F");
			FormulaData C176 = FILLRGN(1D, C171, C170);
			C176.SetAttrs("Brush#35008000");
			FormulaData C177 = FILLRGN(1D, C170, C169);
			C177.SetAttrs("Brush#30FF0000");
			FormulaData C178 = FILLRGN(1D, C169, C168);
			C178.SetAttrs("Brush#2000FFFF");
			FormulaData C179 = FILLRGN(1D, C168, C167);
			C179.SetAttrs("Brush#30D3D3D3");
			// Hides the value labels of the seven Val lines.
			SETTEXTVISIBLE(C167, false);
			SETTEXTVISIBLE(C168, false);
			SETTEXTVISIBLE(C169, false);
			SETTEXTVISIBLE(C170, false);
			SETTEXTVISIBLE(C171, false);
			SETTEXTVISIBLE(C172, false);
			SETTEXTVISIBLE(C173, false);

			// [2]
			FormulaData C180 = REF(MA((H + L + C) / 3D, 3), 1D);
			// DD is the previous bar's 3-bar average of (H+L+C)/3 and DD1 is DD one more bar back,
			// so on bar t DD1 is the average ending at t-2.
			C180.Name = "DD";
			C180.SetAttrs("Width2,ColorDarkGreen");
			FormulaData C181 = REF(C180, 1D);
			C181.Name = "DD1";
			C181.SetAttrs("Width2,ColorDarkGreen");
			// WD is the 15-bar average of the typical price, also taken from the previous bar.
			FormulaData C182 = REF(MA((H + L + C) / 3D, 15), 1D);
			C182.Name = "WD";
			C182.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower of DD and DD1, used as the bounds of mode 5 in
			// step [5].
			FormulaData C183 = MAX(C180, C181);
			C183.Name = "PLmx";
			FormulaData C184 = MIN(C180, C181);
			C184.Name = "PLmn";
			SETTEXTVISIBLE(C180, false);
			SETTEXTVISIBLE(C181, false);
			SETTEXTVISIBLE(C182, false);
			// Shades between DD and DD1 with one brush when DD is above and another when below;
			// where they are equal neither condition holds and no fill is drawn.
			FormulaData C185 = FILLRGN(C180 > C181, C180, C181);
			C185.SetAttrs("Brush#5000FF00");
			FormulaData C186 = FILLRGN(C180 < C181, C180, C181);
			C186.SetAttrs("Brush#80008000");

			// [3]
			FormulaData C187 = SMA(CLOSE, 3);
			// MAa, MAb and MAc are SMAs of the close over 3, 10 and 40; SMDS, SMDM and SMDL are
			// each of those passed through SMA again over 5.
			C187.Name = "MAa";
			FormulaData C188 = SMA(CLOSE, 10);
			C188.Name = "MAb";
			FormulaData C189 = SMA(CLOSE, 40);
			C189.Name = "MAc";
			FormulaData C190 = SMA(C187, 5);
			C190.Name = "SMDS";
			FormulaData C191 = SMA(C188, 5);
			C191.Name = "SMDM";
			FormulaData C192 = SMA(C189, 5);
			C192.Name = "SMDL";
			// Each ratio is above 1 when an average is above its own 5-period smoothing; 10.2 over
			// 10.0 gives 1.02.
			FormulaData C193 = C187 / C190;
			C193.Name = "BFTS";
			FormulaData C194 = C188 / C191;
			C194.Name = "BFTM";
			FormulaData C195 = C189 / C192;
			C195.Name = "BFTL";
			// Con1 to Con3 turn the ratios into 0/1 flags; a ratio of exactly 1 gives 0.
			FormulaData C196 = IF(C193 > 1D, 1D, 0D);
			C196.Name = "Con1";
			FormulaData C197 = IF(C194 > 1D, 1D, 0D);
			C197.Name = "Con2";
			FormulaData C198 = IF(C195 > 1D, 1D, 0D);
			C198.Name = "Con3";
			// Reuses the P and M variables from step [1] for a new table; Total was already summed
			// from the earlier series, so these assignments change neither Total nor the Val
			// lines. The eight IFs cover the eight combinations of the three flags: all set scores
			// 4, none set -4, and the mixed cases 3, 2, 1 or their negatives as written.
			C54 = IF(C196 == 1D & C197 == 1D & C198 == 1D, 4D, 0D);
			C54.Name = "P4";
			C117 = IF(C196 == 0D & C197 == 0D & C198 == 0D, -4D, 0D);
			C117.Name = "M4";
			// Example: Con1 0, Con2 1 and Con3 1 match only this line, giving 3.
			C65 = IF(C196 == 0D & C197 == 1D & C198 == 1D, 3D, 0D);
			C65.Name = "P3";
			C112 = IF(C196 == 1D & C197 == 0D & C198 == 0D, -3D, 0D);
			C112.Name = "M3";
			C72 = IF(C196 == 1D & C197 == 0D & C198 == 1D, 2D, 0D);
			C72.Name = "P2";
			C101 = IF(C196 == 0D & C197 == 1D & C198 == 0D, -2D, 0D);
			C101.Name = "M2";
			C83 = IF(C196 == 1D & C197 == 1D & C198 == 0D, 1D, 0D);
			C83.Name = "P1";
			C94 = IF(C196 == 0D & C197 == 0D & C198 == 1D, -1D, 0D);
			C94.Name = "M1";

			// [4]
			FormulaData C199 = C54 + C65 + C72 + C83 + C117 + C112 + C101 + C94;
			// BFT sums the eight terms; since each combination of 0/1 flags matches exactly one,
			// BFT on such a bar is one of -4 to -1 or 1 to 4 and never 0.
			C199.Name = "BFT";
			C199.SetAttrs("width2,ColorBlack");

			// [5] STOCK
			FormulaData C200 = CLOSE >= REF(CLOSE, 1);
			// Closeup counts a close equal to the previous close as up, while CloseDn is strictly
			// below it, so a bar with both closes as numbers falls in exactly one.
			C200.Name = "Closeup";
			FormulaData C201 = CLOSE < REF(CLOSE, 1);
			C201.Name = "CloseDn";
			// Modes 1 to 4 use a threshold of the mode minus one: BFT above it is blue, below its
			// negative red, and between them gold. Mode 1 has no gold series, but as BFT is never
			// 0 on a flag-set bar, each such bar is still blue or red. Each series is STOCK on
			// matching bars and NaN elsewhere.
			FormulaData C202 = IF(DALDARA == 1 & C199 > 0 & C200, STOCK, double.NaN);
			C202.Name = "AA1";
			// Up-close series carry BRUSHWhite and down-close series a brush of their outline
			// colour; this pairing repeats in every mode.
			C202.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C203 = IF(DALDARA == 1 & C199 > 0 & C201, STOCK, double.NaN);
			C203.Name = "AA2";
			C203.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C204 = IF(DALDARA == 1 & C199 < 0 & C200, STOCK, double.NaN);
			C204.Name = "AA3";
			C204.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C205 = IF(DALDARA == 1 & C199 < 0 & C201, STOCK, double.NaN);
			C205.Name = "AA4";
			C205.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 2 example: BFT 1 is neither above 1 nor below -1, so the bar goes to AA9 or
			// AA10 in gold; BFT 2 goes to AA5 or AA6 in blue.
			FormulaData C206 = IF(DALDARA == 2 & C199 > 1 & C200, STOCK, double.NaN);
			C206.Name = "AA5";
			C206.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C207 = IF(DALDARA == 2 & C199 > 1 & C201, STOCK, double.NaN);
			C207.Name = "AA6";
			C207.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C208 = IF(DALDARA == 2 & C199 < -1 & C200, STOCK, double.NaN);
			C208.Name = "AA7";
			C208.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C209 = IF(DALDARA == 2 & C199 < -1 & C201, STOCK, double.NaN);
			C209.Name = "AA8";
			C209.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData C210 = IF(DALDARA == 2 & NOT(C199 > 1 | C199 < -1) & C200, STOCK, double.NaN);
			C210.Name = "AA9";
			C210.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData C211 = IF(DALDARA == 2 & NOT(C199 > 1 | C199 < -1) & C201, STOCK, double.NaN);
			C211.Name = "AA10";
			C211.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 widens the gold range to BFT from -2 to 2.
			FormulaData C212 = IF(DALDARA == 3 & C199 > 2 & C200, STOCK, double.NaN);
			C212.Name = "AA11";
			C212.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C213 = IF(DALDARA == 3 & C199 > 2 & C201, STOCK, double.NaN);
			C213.Name = "AA12";
			C213.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C214 = IF(DALDARA == 3 & C199 < -2 & C200, STOCK, double.NaN);
			C214.Name = "AA13";
			C214.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C215 = IF(DALDARA == 3 & C199 < -2 & C201, STOCK, double.NaN);
			C215.Name = "AA14";
			C215.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData C216 = IF(DALDARA == 3 & NOT(C199 > 2 | C199 < -2) & C200, STOCK, double.NaN);
			C216.Name = "AA15";
			C216.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData C217 = IF(DALDARA == 3 & NOT(C199 > 2 | C199 < -2) & C201, STOCK, double.NaN);
			C217.Name = "AA16";
			C217.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 4 colours only BFT of 4 blue and -4 red; every other value is gold.
			FormulaData C218 = IF(DALDARA == 4 & C199 > 3 & C200, STOCK, double.NaN);
			C218.Name = "AA17";
			C218.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C219 = IF(DALDARA == 4 & C199 > 3 & C201, STOCK, double.NaN);
			C219.Name = "AA18";
			C219.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C220 = IF(DALDARA == 4 & C199 < -3 & C200, STOCK, double.NaN);
			C220.Name = "AA19";
			C220.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C221 = IF(DALDARA == 4 & C199 < -3 & C201, STOCK, double.NaN);
			C221.Name = "AA20";
			C221.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData C222 = IF(DALDARA == 4 & NOT(C199 > 3 | C199 < -3) & C200, STOCK, double.NaN);
			C222.Name = "AA21";
			C222.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData C223 = IF(DALDARA == 4 & NOT(C199 > 3 | C199 < -3) & C201, STOCK, double.NaN);
			C223.Name = "AA22";
			C223.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 5 compares the close with the short pivot pair: below PLmn is red, at or above
			// PLmx blue, between (or on PLmn) gold. A close exactly on PLmn, below PLmx, is gold.
			FormulaData C224 = IF(DALDARA == 5 & CLOSE < C184 & C200, STOCK, double.NaN);
			// Example: DD 10 and DD1 12 give PLmn 10 and PLmx 12, so a close of 9.5 is red, 12 is
			// blue and 11 is gold.
			C224.Name = "AA23";
			C224.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C225 = IF(DALDARA == 5 & CLOSE < C184 & C201, STOCK, double.NaN);
			C225.Name = "AA24";
			C225.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData C226 = IF(DALDARA == 5 & CLOSE >= C183 & C200, STOCK, double.NaN);
			C226.Name = "AA25";
			C226.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C227 = IF(DALDARA == 5 & CLOSE >= C183 & C201, STOCK, double.NaN);
			C227.Name = "AA26";
			C227.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C228 = IF(DALDARA == 5 & CLOSE >= C184 & CLOSE < C183 & C200, STOCK, double.NaN);
			C228.Name = "AA27";
			C228.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData C229 = IF(DALDARA == 5 & CLOSE >= C184 & CLOSE < C183 & C201, STOCK, double.NaN);
			C229.Name = "AA28";
			C229.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 6 uses the same three-way split against the lower and upper of Tenkan and
			// Kijun, with the same rule at a close equal to the lower line.
			FormulaData C230 = IF(DALDARA == 6 & CLOSE < C9 & C200, STOCK, double.NaN);
			// Example: Tenkan 50 and Kijun 48 give bounds 48 and 50, so a close of 49 on a down
			// bar lands in AA34 in gold.
			C230.Name = "AA29";
			C230.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData C231 = IF(DALDARA == 6 & CLOSE < C9 & C201, STOCK, double.NaN);
			C231.Name = "AA30";
			C231.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData C232 = IF(DALDARA == 6 & CLOSE >= C10 & C200, STOCK, double.NaN);
			C232.Name = "AA31";
			C232.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData C233 = IF(DALDARA == 6 & CLOSE >= C10 & C201, STOCK, double.NaN);
			C233.Name = "AA32";
			C233.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData C234 = IF(DALDARA == 6 & CLOSE >= C9 & CLOSE < C10 & C200, STOCK, double.NaN);
			C234.Name = "AA33";
			C234.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData C235 = IF(DALDARA == 6 & CLOSE >= C9 & CLOSE < C10 & C201, STOCK, double.NaN);
			C235.Name = "AA34";
			C235.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value labels of the bar series.
			SETTEXTVISIBLE(C202, false);
			SETTEXTVISIBLE(C203, false);
			SETTEXTVISIBLE(C204, false);
			SETTEXTVISIBLE(C205, false);
			SETTEXTVISIBLE(C206, false);
			SETTEXTVISIBLE(C207, false);
			SETTEXTVISIBLE(C208, false);
			SETTEXTVISIBLE(C209, false);
			SETTEXTVISIBLE(C210, false);
			SETTEXTVISIBLE(C211, false);
			SETTEXTVISIBLE(C212, false);
			SETTEXTVISIBLE(C213, false);
			SETTEXTVISIBLE(C214, false);
			SETTEXTVISIBLE(C215, false);
			SETTEXTVISIBLE(C216, false);
			SETTEXTVISIBLE(C217, false);
			SETTEXTVISIBLE(C218, false);
			SETTEXTVISIBLE(C219, false);
			SETTEXTVISIBLE(C220, false);
			SETTEXTVISIBLE(C221, false);
			SETTEXTVISIBLE(C222, false);
			SETTEXTVISIBLE(C223, false);
			SETTEXTVISIBLE(C224, false);
			SETTEXTVISIBLE(C225, false);
			SETTEXTVISIBLE(C226, false);
			SETTEXTVISIBLE(C227, false);
			SETTEXTVISIBLE(C228, false);
			SETTEXTVISIBLE(C229, false);
			SETTEXTVISIBLE(C230, false);
			SETTEXTVISIBLE(C231, false);
			SETTEXTVISIBLE(C232, false);
			SETTEXTVISIBLE(C233, false);
			SETTEXTVISIBLE(C234, false);
			SETTEXTVISIBLE(C235, false);
			SETTEXTVISIBLE(C223, false);

			// [6] 
			return new FormulaPackage(new FormulaData[] {
						 // [0]
						 C0,
						 C1,
						 C2,
						 C2a,
						 C3,
						 C167,
						 C168,
						 C169,
						 C170,
						 C171,
						 C172,
						 C173,
						 C174,
						 C175,
						 C176,
						 C177,
						 C178,
						 C179,
						 // [2]
						 C180,
						 C181,
						 C182,
						 C185,
						 C186,
						 // [4]
						 C199,
						 // [5]
						 C202,
						 C203,
						 C204,
						 C205,
						 C206,
						 C207,
						 C208,
						 C209,
						 C210,
						 C211,
						 C212,
						 C213,
						 C214,
						 C215,
						 C216,
						 C217,
						 C218,
						 C219,
						 C220,
						 C221,
						 C222,
						 C223,
						 C224,
						 C225,
						 C226,
						 C227,
						 C228,
						 C229,
						 C230,
						 C231,
						 C232,
						 C233,
						 C234,
						 C235
						 }, "");

		}

		/// <summary>
		/// Fixed display name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		/// <summary>
		/// Fixed empty description.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}

}
