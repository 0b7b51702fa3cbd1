/*
 * Builds a price-chart overlay from one bar series: a band around a shifted average of typical
 * price, seven stepped levels with fills between them, a pair of short averages with fills, and
 * coloured price bars. Run works as one pass of series arithmetic. It first ranks the close
 * against four midpoint lines of Ichimoku style and turns the order they stand in into a signed
 * score, whose sign decides whether the seven levels hang below recent highs or above recent lows.
 * It then counts how many of twenty price-direction oscillators, with periods 3 to 60, are at or
 * above zero. The DALDARA parameter decides whether bars are coloured by that count, by one
 * oscillator, by the short-average pair or by the tenkan and kijun pair. The constructor registers
 * seven parameters whose names match the seven public fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula tagged with the category string HK. All of its work happens in Run, which reads the
	/// public parameter fields and returns the series meant for drawing.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_PZO_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Look-back in bars for the band's moving average and for the population standard
		/// deviation of the close. It is registered with default 60.
		/// </summary>
		public double	BBN;
		/// <summary>
		/// Multiplier of the standard deviation for the inner band lines HL and LL. With the
		/// default 1, the inner lines sit one deviation from MID.
		/// </summary>
		public double	PZ1;
		/// <summary>
		/// Multiplier for the outer band lines HL2 and LL2, with default 2.
		/// </summary>
		public double	PZ2;
		/// <summary>
		/// Bars in the high-low midpoint called tenkan, default 9.
		/// </summary>
		public double	TENKANPERIOD;
		/// <summary>
		/// Bars in the kijun midpoint. It is also the backward shift of both senkou lines and,
		/// doubled, the window of senkouB, so the default 26 gives a 52-bar window read 26 bars
		/// back.
		/// </summary>
		public double	KIJUNPERIOD;
		/// <summary>
		/// Zero makes the chikou series all NaN; any other value lets it carry the close from
		/// KIJUNPERIOD bars ahead.
		/// </summary>
		public double	CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring mode. Run compares it with exact equality, so only the whole
		/// numbers 1 to 23 colour anything.
		/// </summary>
		public double	DALDARA;

		/// <summary>
		/// Registers the seven parameters by name. Each call passes three numbers which, by their
		/// order and the LowHigh type, read as default, low bound and high bound, so BBN defaults
		/// to 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_PZO_3_Thru_60_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.LowHigh);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.LowHigh);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.LowHigh);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LowHigh);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LowHigh);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.LowHigh);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.LowHigh);
		}

		/// <summary>
		/// Builds every series in dependency order and returns only those meant for drawing. Each
		/// series is built from earlier ones, so moving a block above something it reads changes
		/// which series it uses, as happens with Total further down.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, ahead of every use of the base-class price series H, L, C, CLOSE and
			// STOCK.
			DataProvider = DP;
			FormulaData	MID, HL, LL, HL2, LL2;
			// Average of typical price, (high + low + close) / 3, over BBN bars. REF(..., 1) takes
			// it from the previous bar, so each bar's centre line leaves out that bar's own
			// prices.
			MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width is a multiple of the population deviation of the close over BBN bars.
			// With MID 100, deviation 2, PZ1 1 and PZ2 2, the lines come out as HL 102, LL 98, HL2
			// 104 and LL2 96.
			HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and the lowest low over TENKANPERIOD bars. With a 9-bar
			// high of 110 and low of 100, it is 105.
			FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			// The same midpoint taken over KIJUNPERIOD bars.
			FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// REF with a negative count reads ahead, so each bar holds the close KIJUNPERIOD bars
			// later. The IF replaces the whole series with NaN when CHIKOU_PLT is 0.
			FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			// Mean of tenkan and kijun as it stood KIJUNPERIOD bars ago.
			FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// Midpoint of the highest high and lowest low over twice KIJUNPERIOD bars, also read
			// KIJUNPERIOD bars back.
			FormulaData senkouB =
			REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// Lower and upper of tenkan and kijun on each bar. Mode 23 colours bars by where the
			// close falls against this pair.
			FormulaData mntk = MIN(tenkan, kijun);
			mntk.Name = "MnTK";
			FormulaData mxtk = MAX(tenkan, kijun);
			mxtk.Name = "MxTK";
			// Flags for tenkan at or above kijun and for tenkan below it. On any bar where both
			// lines have values, exactly one of the two holds.
			FormulaData BLTK = (tenkan >= kijun);
			BLTK.Name = "BLTK";
			FormulaData BrTK = (tenkan < kijun);
			BrTK.Name = "BRTK";
			// The five series that are ranked below, in this order: close, tenkan, kijun, senkouA
			// and senkouB. Every ordering term compares them with strict greater-than, so a tie
			// between any two of them on a bar makes every term false.
			FormulaData SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			FormulaData SMA2 = tenkan.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = kijun.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = senkouA.Clone();
			SMA4.Name = "SMA4";
			FormulaData SMA5 = senkouB.Clone();
			SMA5.Name = "SMA5";
			// Each ConXY term is an IF that yields its score only when the five series stand in
			// one strict order, and 0 otherwise. Two terms with different orders cannot hold on
			// the same bar. P10 needs close > tenkan > kijun > senkouA > senkouB and scores 10.
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			// The 9-point orders each swap one pair of neighbours in the top order: Con9A swaps
			// the two senkou lines, Con9B tenkan and kijun, Con9C close and tenkan, and Con9D
			// kijun and senkouA.
			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// Each group total adds up its terms, so on a bar it contributes its own score or 0.
			FormulaData p9 = Con9A + Con9B + Con9C + Con9D;
			p9.Name = "P9";
			// The 8-point orders apply two separate neighbour swaps to the top order. For example,
			// Con8A swaps tenkan with kijun and also senkouA with senkouB.
			FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con7F.Name = "Con7F";
			FormulaData p7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			p7.Name = "P7";
			FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con6G.Name = "Con6G";
			FormulaData p6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			p6.Name = "P6";
			FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con5F.Name = "Con5F";
			FormulaData p5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			p5.Name = "P5";
			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name = "Con4D";
			FormulaData p4 = Con4A + Con4B + Con4C + Con4D;
			p4.Name = "P4";
			FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con3J.Name = "Con3J";
			FormulaData p3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			p3.Name = "P3";
			FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con2F.Name = "Con2F";
			FormulaData p2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			p2.Name = "P2";
			FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con1J.Name = "Con1J";
			FormulaData p1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			p1.Name = "P1";
			// From here on the groups hold negative scores. ConM1J, senkouA > close > senkouB >
			// tenkan > kijun, is Con1A read backwards and scores -1 where Con1A scores 1.
			FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
			FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
			FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
			FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";
			FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
			FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";
			FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
			FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";
			// Con9A, close > tenkan > kijun > senkouB > senkouA, read backwards gives ConM9D's
			// senkouA > senkouB > kijun > tenkan > close, which scores -9.
			FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";
			// The fully reversed order, with senkouB highest and close lowest, scores -10.
			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = "M10";
			// Sum of all twenty group totals, which adds whichever ordering terms hold on the bar.
			// The groups hold 114 terms against 120 possible strict orders, so at least six orders
			// score 0, and so do bars with ties.
			FormulaData Total = P10 + p9 + P8 + p7 + p6 + p5 + p4 + p3 + p2 + p1
			+	M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// The previous bar's rank score.
			FormulaData RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			// Twenty-bar average of the two-bar range, which is the highest high of this bar and
			// the one before minus their lowest low. SD is the standard deviation of that same
			// range over 20 bars.
			FormulaData AvTr = MA(HHV(H, 2) - LLV(L, 2), 20);
			AvTr.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Long-side levels: the highest value, over 20 bars, of the high minus AvTr and a
			// multiple of SD. The multiple runs from -3 for BLV7 to +3 for BLV1, so BLV1 is the
			// highest level and BLV7 the lowest. With H 110, AvTr 4 and SD 1 on one bar, the
			// candidates are 103 for BLV7, 106 for BLV4 and 109 for BLV1.
			FormulaData BLV7 = HHV(H - AvTr - 3 * SD, 20);
			BLV7.Name = "BLV7";
			// Short-side levels mirror the long side from the low: the lowest value, over 20 bars,
			// of the low plus AvTr plus a multiple of SD. The multiple runs from +3 for BrV7 down
			// to -3 for BrV1. With L 100, AvTr 4 and SD 1, the candidates are 107, 104 and 101.
			FormulaData BrV7 = LLV(L + AvTr + 3 * SD, 20);
			BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(H - AvTr - 2 * SD, 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(L + AvTr + 2 * SD, 20);
			BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(H - AvTr - SD, 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(L + AvTr + SD, 20);
			BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(H - AvTr, 20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(L + AvTr, 20);
			BrV4.Name = "BrV4";
			FormulaData BLV3 = HHV(H - AvTr + SD, 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(L + AvTr - SD, 20);
			BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(H - AvTr + 2 * SD, 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(L + AvTr - 2 * SD, 20);
			BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(H - AvTr + 3 * SD, 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(L + AvTr - 3 * SD, 20);
			BrV1.Name = "BrV1";
			// These IFs still see the rank score, because Total has not yet been reassigned. A
			// score of 0 or more picks the long-side level and a negative one the short-side
			// level, for all seven at once. Both families keep their order, so val1 and val7 are
			// always the two outer levels.
			FormulaData val7 = IF(Total >= 0, BLV7, BrV7);
			val7.Name = "Val7";
			val7.SetAttrs("ColorBlack");
			FormulaData val6 = IF(Total >= 0, BLV6, BrV6);
			val6.Name = "Val6";
			val6.SetAttrs("ColorBlue");
			FormulaData val5 = IF(Total >= 0, BLV5, BrV5);
			val5.Name = "Val5";
			val5.SetAttrs("ColorCyan");
			FormulaData val4 = IF(Total >= 0, BLV4, BrV4);
			val4.Name = "Val4";
			val4.SetAttrs("ColorRed");
			FormulaData val3 = IF(Total >= 0, BLV3, BrV3);
			val3.Name = "Val3";
			val3.SetAttrs("ColorGreen");
			FormulaData val2 = IF(Total >= 0, BLV2, BrV2);
			val2.Name = "Val2";
			val2.SetAttrs("ColorLime");
			FormulaData val1 = IF(Total >= 0, BLV1, BrV1);
			val1.Name = "Val1";
			val1.SetAttrs("ColorGold");
			// The constant 1 condition fills the region between two neighbouring levels on every
			// bar, so the six fills cover the whole span from val1 to val7.
			FormulaData valg1 = FILLRGN(1, val1, val2);
			valg1.SetAttrs("Brush#45FFD700");
			FormulaData valg2 = FILLRGN(1, val2, val3);
			valg2.SetAttrs("Brush#55ADFF2F");
			FormulaData valg3 = FILLRGN(1, val3, val4);
			valg3.SetAttrs("Brush#35008000");
			FormulaData valg4 = FILLRGN(1, val4, val5);
			valg4.SetAttrs("Brush#30FF0000");
			FormulaData valg5 = FILLRGN(1, val5, val6);
			valg5.SetAttrs("Brush#2000FFFF");
			FormulaData valg6 = FILLRGN(1, val6, val7);
			valg6.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(val7, false);
			SETTEXTVISIBLE(val6, false);
			SETTEXTVISIBLE(val5, false);
			SETTEXTVISIBLE(val4, false);
			SETTEXTVISIBLE(val3, false);
			SETTEXTVISIBLE(val2, false);
			SETTEXTVISIBLE(val1, false);
			// Three-bar average of typical price, taken one bar back. DD1 is the same series one
			// bar further back, so the pair compares the last two completed averages.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar version of the same average, also taken one bar back.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of DD and DD1 on each bar. Mode 22 places the close against this
			// pair.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// plg1 fills between DD and DD1 only where DD is above DD1, and plg2 only where DD is
			// below. Bars where the two are equal get neither fill.
			FormulaData plg1 = FILLRGN(DD > DD1, DD, DD1);
			plg1.SetAttrs("Brush#5000FF00");
			FormulaData plg2 = FILLRGN(DD < DD1, DD, DD1);
			plg2.SetAttrs("Brush#80008000");
			// Signed close: positive when the close rose from the previous bar, negative
			// otherwise. An unchanged close counts as a fall here, while Closeup further down
			// treats it as up.
			FormulaData R = IF(C > REF(C, 1), C, -C);
			R.Name = "R";
			// Ratio of the smoothed signed close to the smoothed close, in percent. With positive
			// closes the numerator cannot exceed the denominator in size, so each PZO stays within
			// -100 to 100. A long run of rising closes pushes it toward 100, and a run of falling
			// or flat closes toward -100.
			FormulaData PZO1 = 100 * (EMA(R, 3) / EMA(C, 3));
			PZO1.Name = "PZO1";
			// The periods grow by 3 from 3 to 60, giving twenty oscillators; PZO(k) uses period
			// 3k.
			FormulaData PZO2 = 100 * (EMA(R, 6) / EMA(C, 6));
			PZO2.Name = "PZO2";
			FormulaData PZO3 = 100 * (EMA(R, 9) / EMA(C, 9));
			PZO3.Name = "PZO3";
			FormulaData PZO4 = 100 * (EMA(R, 12) / EMA(C, 12));
			PZO4.Name = "PZO4";
			FormulaData PZO5 = 100 * (EMA(R, 15) / EMA(C, 15));
			PZO5.Name = "PZO5";
			FormulaData PZO6 = 100 * (EMA(R, 18) / EMA(C, 18));
			PZO6.Name = "PZO6";
			FormulaData PZO7 = 100 * (EMA(R, 21) / EMA(C, 21));
			PZO7.Name = "PZO7";
			FormulaData PZO8 = 100 * (EMA(R, 24) / EMA(C, 24));
			PZO8.Name = "PZO8";
			FormulaData PZO9 = 100 * (EMA(R, 27) / EMA(C, 27));
			PZO9.Name = "PZO9";
			FormulaData PZO10 = 100 * (EMA(R, 30) / EMA(C, 30));
			PZO10.Name = "PZO10";
			FormulaData PZO11 = 100 * (EMA(R, 33) / EMA(C, 33));
			PZO11.Name = "PZO11";
			FormulaData PZO12 = 100 * (EMA(R, 36) / EMA(C, 36));
			PZO12.Name = "PZO12";
			FormulaData PZO13 = 100 * (EMA(R, 39) / EMA(C, 39));
			PZO13.Name = "PZO13";
			FormulaData PZO14 = 100 * (EMA(R, 42) / EMA(C, 42));
			PZO14.Name = "PZO14";
			FormulaData PZO15 = 100 * (EMA(R, 45) / EMA(C, 45));
			PZO15.Name = "PZO15";
			FormulaData PZO16 = 100 * (EMA(R, 48) / EMA(C, 48));
			PZO16.Name = "PZO16";
			FormulaData PZO17 = 100 * (EMA(R, 51) / EMA(C, 51));
			PZO17.Name = "PZO17";
			FormulaData PZO18 = 100 * (EMA(R, 54) / EMA(C, 54));
			PZO18.Name = "PZO18";
			FormulaData PZO19 = 100 * (EMA(R, 57) / EMA(C, 57));
			PZO19.Name = "PZO19";
			FormulaData PZO20 = 100 * (EMA(R, 60) / EMA(C, 60));
			PZO20.Name = "PZO20";
			// Each flag is 1 when its oscillator is at or above zero and 0 otherwise, so an
			// oscillator at exactly zero counts as positive.
			FormulaData A1 = IF(PZO1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(PZO2 >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(PZO3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(PZO4 >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(PZO5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(PZO6 >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(PZO7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(PZO8 >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(PZO9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(PZO10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(PZO11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(PZO12 >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(PZO13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(PZO14 >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(PZO15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(PZO16 >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(PZO17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(PZO18 >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(PZO19 >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(PZO20 >= 0, 1, 0);
			A20.Name = "A20";
			// Reuses the Total variable for the count of non-negative oscillators, from 0 to 20.
			// val1 to val7 already hold the series built from the rank score, and reassigning the
			// variable does not change them. From here on Total means only this count, and mode 1
			// compares it with its value on the previous bar.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the oscillator count.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// An up bar has a close at or above the previous close; a down bar has a close
			// strictly below it. Every bar that has a previous close is exactly one of the two,
			// and the colour schemes use this to choose a white-filled or a solid bar.
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// DALDARA picks exactly one colouring scheme, and every other scheme's series is NaN. Mode
			// 1 compares the oscillator count with the previous bar. Modes 2 to 21 use the single
			// flag A(DALDARA-1), so mode 2 uses the 3-bar oscillator and mode 21 the 60-bar one. Mode
			// 22 uses the DD pivot pair and mode 23 uses tenkan and kijun. DALDARA 0 colours no bars.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
				IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
				IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
				double.NaN)))))))))))))))))))));
			// AA1 to AA4 split the bars of modes 1 to 21 four ways. A weakening test (in mode 1
			// the count below its previous value, otherwise the chosen flag at 0) is set against a
			// strengthening test, and each is crossed with an up or down close. For example, in
			// mode 5 a bar whose 12-bar oscillator is negative and whose close rose lands in AA1.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The same weakening tests as AA1, with a down close instead of an up close.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
				IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
				IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
				IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
				IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
				IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
				IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
				IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
				IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
				IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
				IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
				IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
				IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
				IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
				IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
				double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Counterpart of AA1 for a strengthening test: in mode 1 a count equal to or above the
			// previous bar's, otherwise the chosen flag at 1. A count that stays at 12 from one
			// bar to the next lands here or in AA4, because equality counts as strengthening.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
				IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
				IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
				IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
				IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
				IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
				IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
				IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
				IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
				IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
				IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
				IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
				IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
				IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
				double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Strengthening test with a down close, drawn as a solid blue bar.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
				IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
				IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
				IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
				IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
				IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
				IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
				IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
				IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
				IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
				IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
				IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
				IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
				IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
				IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
				double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, a close at
			// that value falls under AA7 or AA8.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the three-way split against tenkan and kijun. With tenkan 105 and
			// kijun 100, a close of 99 is red, 102 is gold and 105 is blue. When the two lines are
			// equal, the gold range is empty.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < mntk & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < mntk & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= mxtk & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= mxtk & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= mntk & CLOSE < mxtk & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= mntk & CLOSE < mxtk & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// Only these 39 series are returned. The rank score, the oscillators, tenkan, kijun
			// and the other intermediate series feed them but are not in the package.
			return new FormulaPackage(
				new FormulaData[]
				{
					MID, HL, LL, HL2, LL2, val7, val6, val5, val4, val3, val2, val1,
					valg1,
					valg2,
					valg3,
					valg4,
					valg5,
					valg6,
					DD, DD1, WD,
					plg1, plg2,
					AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,
					AA14, AA15, AA16
				},
			""
				);
		}
	/// <summary>
	/// Returns the fixed text Clouds as the formula's long name.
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
