/*
 * Builds a set of chart series from the bar data and returns them for drawing. The series are
 * volatility bands around a lagged typical-price average, seven stop levels whose side flips with
 * a trend score, two short pivot lines with rising and falling fills, and sixteen series that
 * repeat the price bars under different colours chosen by the DALDARA mode. The trend score gives
 * a weight from +10 to -10 for the order in which close, Tenkan, Kijun, SenkouA and SenkouB stand
 * on each bar. A score of zero or more selects levels trailed down from highs, and a negative
 * score selects levels trailed up from lows. A second count, of how many of twenty buyer-share
 * averages sit above 50, drives colouring modes 1 to 21, while modes 22 and 23 compare close with
 * the pivot lines or with Tenkan and Kijun. All of it is computed inside Run from the parameter
 * fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart indicator that draws typical-price bands, trend-strength stop bands chosen by the
	/// ordering of close and four cloud lines, and short-term pivot lines, and recolours price bars
	/// according to the DALDARA mode.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Bar count used both for the typical-price average behind MID and for the close deviation
		/// that sets the width of all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier for the outer bands HL2 and LL2, so with the defaults the outer
		/// bands sit twice as far from MID as the inner ones.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for Tenkan, the midpoint of the highest high and lowest low over that many bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun. It is also the shift applied to both Senkou lines and the Chikou line,
		/// and twice its value is the SenkouB window, 52 bars at the default of 26.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar, and any other value turns it into a shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA picks the bar-colouring mode: 1 compares the buyer count with the previous bar, 2 to
		/// 21 pick one buyer period (A1 to A20), 22 uses the pivot lines and 23 uses Tenkan/Kijun.
		/// Any other value leaves every colouring series NaN, so no bars are recoloured.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven inputs the indicator exposes. The defaults give a 60-bar band, band
		/// multipliers 1 and 2, Tenkan 9, Kijun 26, Chikou off and colouring mode 2.
		/// </summary>
		public DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			// Each call passes the name, the default, the lower bound and the upper bound, all as
			// strings, so BBN defaults to 60 within 10 to 100.
			AddParam("BBN", "60", "10", "100");
			AddParam("Pz1", "1", ".8", "3");
			AddParam("Pz2", "2", "1.8", "4");
			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");
			AddParam("Chikou_Plt", "0", "0", "1");
			// DALDARA stops at 23 because modes above 23 have no colouring branch.
			AddParam("DALDARA", "2", "0", "23");
		}

		/// <summary>
		/// Builds every series from the whole data set in one pass. The order of statements matters
		/// where a later series reads an earlier one, and where Total is reassigned partway
		/// through. The method then packages only the series listed in the final array.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before H, L, C and OPEN are first read below.
			DataProvider = DP;

			// Averages typical price (H+L+C)/3 over BBN bars and then shifts the result one bar
			// back. At bar t with BBN 60, MID therefore uses bars t-60 to t-1 and never the
			// current bar.
			var MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// Only MID is lagged. The STDP width is taken over the BBN closes ending at the
			// current bar. With MID 100, a deviation of 2 and PZ1 1, HL is 102 and LL is 98.
			var HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			
			var LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			
			// Same construction with PZ2. With the numbers above and PZ2 2, HL2 is 104 and LL2 is
			// 96.
			var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			
			var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the range over TENKANPERIOD bars. A highest high of 110 and a lowest low
			// of 100 give 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// REF here uses minus KIJUNPERIOD, the opposite direction to the one-bar REF shifts
			// elsewhere in this method.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// The value shown at bar t is the Tenkan/Kijun average computed KIJUNPERIOD bars
			// earlier. With 26, today's SenkouA is the average from 26 bars ago.
			var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// Midpoint of the 2*KIJUNPERIOD range, shifted back by KIJUNPERIOD just like SenkouA.
			var SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// MnTK and MxTK give the lower and upper of Tenkan and Kijun per bar. Colouring mode
			// 23 places close against these two.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			
			var BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// SMA1 to SMA5 stand for close, Tenkan, Kijun, SenkouA and SenkouB. Every ordering
			// test below reads only these five names, so swapping an input here changes all the
			// scores at once.
			var SMA1 = CLOSE;
			SMA1.Name = "SMA1";
			var SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
			var SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
			var SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			var SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";
			
			// Each IF adds its weight only when the five values sit in that exact strict order.
			// This one scores 10 for close > Tenkan > Kijun > SenkouA > SenkouB. Because every
			// comparison is strict, a bar where any two values are equal matches no ordering and
			// adds nothing.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10.0, 0.0);
			P10.Name = "P10";
			
			// The P9 group lists orderings of equal weight. Each term is either 0 or 9, and P9 is
			// their sum.
			var P9a = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9.0, 0.0);
			P9a.Name = "Con9A";
			
			var P9b = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
			P9b.Name = "Con9B";
			
			var P9c = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9.0, 0.0);
			P9c.Name = "Con9C";
			
			var P9d = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9.0, 0.0);
			P9d.Name = "Con9D";
			
			var P9 = P9a + P9b + P9c + P9d;
			P9.Name = "P9";
			
			// Weight-8 orderings. Within a weight group the terms are summed rather than chosen,
			// so a bar that matched two listed orderings would count that weight twice.
			var P8a = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
			P8a.Name = "Con8A";
			
			var P8b = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8.0, 0.0);
			P8b.Name = "Con8B";
			
			var P8c = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8.0, 0.0);
			P8c.Name = "Con8C";
			
			var P8 = P8a + P8b + P8c;
			P8.Name = "P8";
			
			var P7a = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7.0, 0.0);
			P7a.Name = "Con7A";
			
			var P7b = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
			P7b.Name = "Con7B";
			
			var P7c = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7.0, 0.0);
			P7c.Name = "Con7C";
			
			var P7d = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7.0, 0.0);
			P7d.Name = "Con7D";
			
			var P7e = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7.0, 0.0);
			P7e.Name = "Con7E";
			
			var P7f = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7.0, 0.0);
			P7f.Name = "Con7F";
			
			var P7 = P7a + P7b + P7c + P7d + P7e + P7f;
			P7.Name = "P7";
			
			var P6a = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6.0, 0.0);
			P6a.Name = "Con6A";
			
			var P6b = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
			P6b.Name = "Con6B";
			
			var P6c = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6.0, 0.0);
			P6c.Name = "Con6C";
			
			var P6d = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6.0, 0.0);
			P6d.Name = "Con6D";
			
			var P6e = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6.0, 0.0);
			P6e.Name = "Con6E";
			
			var P6f = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6.0, 0.0);
			P6f.Name = "Con6F";
			
			var P6g = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6.0, 0.0);
			P6g.Name = "Con6G";
			
			var P6 = P6a + P6b + P6c + P6d + P6e + P6f + P6g;
			P6.Name = "P6";
			
			var P5a = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5.0, 0.0);
			P5a.Name = "Con5A";
			
			var P5b = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5.0, 0.0);
			P5b.Name = "Con5B";
			
			var P5c = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5.0, 0.0);
			P5c.Name = "Con5C";
			
			var P5d = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5.0, 0.0);
			P5d.Name = "Con5D";
			
			var P5e = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5.0, 0.0);
			P5e.Name = "Con5E";
			
			var P5f = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5.0, 0.0);
			P5f.Name = "Con5F";
			
			var P5 = P5a + P5b + P5c + P5d + P5e + P5f;
			P5.Name = "P5";
			
			// Weight-4 orderings, each with close above at least SenkouB.
			var P4a = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4.0, 0.0);
			P4a.Name = "Con4A";
			
			var P4b = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4.0, 0.0);
			P4b.Name = "Con4B";
			
			var P4c = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4.0, 0.0);
			P4c.Name = "Con4C";
			
			var P4d = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4.0, 0.0);
			P4d.Name = "Con4D";
			
			var P4 = P4a + P4b + P4c + P4d;
			P4.Name = "P4";
			
			var P3a = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
			P3a.Name = "Con3A";
			
			var P3b = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3.0, 0.0);
			P3b.Name = "Con3B";
			
			var P3c = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3.0, 0.0);
			P3c.Name = "Con3C";
			
			var P3d = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3.0, 0.0);
			P3d.Name = "Con3D";
			
			var P3e = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
			P3e.Name = "Con3E";
			
			var P3f = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3.0, 0.0);
			P3f.Name = "Con3F";
			
			var P3g = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3.0, 0.0);
			P3g.Name = "Con3G";
			
			var P3h = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3.0, 0.0);
			P3h.Name = "Con3H";
			
			var P3i = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3.0, 0.0);
			P3i.Name = "Con3I";
			
			var P3j = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3.0, 0.0);
			P3j.Name = "Con3J";
			
			var P3 = P3a + P3b + P3c + P3d + P3e + P3f + P3g + P3h + P3i + P3j;
			P3.Name = "P3";
			
			// Weight-2 orderings. Orderings that appear in none of the P or M groups also score 0
			// on a bar.
			var P2a = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2.0, 0.0);
			P2a.Name = "Con2A";
			
			var P2b = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2.0, 0.0);
			P2b.Name = "Con2B";
			
			var P2c = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2.0, 0.0);
			P2c.Name = "Con2C";
			
			var P2d = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2.0, 0.0);
			P2d.Name = "Con2D";
			
			var P2e = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2.0, 0.0);
			P2e.Name = "Con2E";
			
			var P2f = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2.0, 0.0);
			P2f.Name = "Con2F";
			
			var P2 = P2a + P2b + P2c + P2d + P2e + P2f;
			P2.Name = "P2";
			
			// Weight-1 orderings, the last of the positive scores.
			var P1a = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1.0, 0.0);
			P1a.Name = "Con1A";
			
			var P1b = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
			P1b.Name = "Con1B";
			
			var P1c = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1.0, 0.0);
			P1c.Name = "Con1C";
			
			var P1d = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1.0, 0.0);
			P1d.Name = "Con1D";
			
			var P1e = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1.0, 0.0);
			P1e.Name = "Con1E";
			
			var P1f = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1.0, 0.0);
			P1f.Name = "Con1F";
			
			var P1g = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
			P1g.Name = "Con1G";
			
			var P1h = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1.0, 0.0);
			P1h.Name = "Con1H";
			
			var P1i = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1.0, 0.0);
			P1i.Name = "Con1I";
			
			var P1j = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1.0, 0.0);
			P1j.Name = "Con1J";
			
			var P1 = P1a + P1b + P1c + P1d + P1e + P1f + P1g + P1h + P1i + P1j;
			P1.Name = "P1";
			
			// The M groups carry negative weights from -1 down to -10. They cover orderings that
			// lean more towards SenkouB and SenkouA on top and close below.
			var PM1a = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
			PM1a.Name = "ConM1A";
			
			var PM1b = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1.0, 0.0);
			PM1b.Name = "ConM1B";
			
			var PM1c = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1.0, 0.0);
			PM1c.Name = "ConM1C";
			
			var PM1d = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1.0, 0.0);
			PM1d.Name = "ConM1D";
			
			var PM1e = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1.0, 0.0);
			PM1e.Name = "ConM1E";
			
			var PM1f = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
			PM1f.Name = "ConM1F";
			
			var PM1g = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1.0, 0.0);
			PM1g.Name = "ConM1G";
			
			var PM1h = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1.0, 0.0);
			PM1h.Name = "ConM1H";
			
			var PM1i = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1.0, 0.0);
			PM1i.Name = "ConM1I";
			
			var PM1j = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1.0, 0.0);
			PM1j.Name = "ConM1J";
			
			var M1 = PM1a + PM1b + PM1c + PM1d + PM1e + PM1f + PM1g + PM1h + PM1i + PM1j;
			M1.Name = "M1";
			
			var PM2a = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2.0, 0.0);
			PM2a.Name = "ConM2A";
			
			var PM2b = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2.0, 0.0);
			PM2b.Name = "ConM2B";
			
			var PM2c = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2.0, 0.0);
			PM2c.Name = "ConM2C";
			
			var PM2d = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2.0, 0.0);
			PM2d.Name = "ConM2D";
			
			var PM2e = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2.0, 0.0);
			PM2e.Name = "ConM2E";
			
			var PM2f = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2.0, 0.0);
			PM2f.Name = "ConM2F";
			
			var M2 = PM2a + PM2b + PM2c + PM2d + PM2e + PM2f;
			M2.Name = "M2";
			
			var PM3a = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3.0, 0.0);
			PM3a.Name = "ConM3A";
			
			var PM3b = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3.0, 0.0);
			PM3b.Name = "ConM3B";
			
			var PM3c = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
			PM3c.Name = "ConM3C";
			
			var PM3d = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3.0, 0.0);
			PM3d.Name = "ConM3D";
			
			var PM3e = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3.0, 0.0);
			PM3e.Name = "ConM3E";
			
			var PM3f = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3.0, 0.0);
			PM3f.Name = "ConM3F";
			
			var PM3g = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3.0, 0.0);
			PM3g.Name = "ConM3G";
			
			var PM3h = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
			PM3h.Name = "ConM3H";
			
			var PM3i = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3.0, 0.0);
			PM3i.Name = "ConM3I";
			
			var PM3j = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3.0, 0.0);
			PM3j.Name = "ConM3J";
			
			var M3 = PM3a + PM3b + PM3c + PM3d + PM3e + PM3f + PM3g + PM3h + PM3i + PM3j;
			M3.Name = "M3";
			
			var PM4a = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4.0, 0.0);
			PM4a.Name = "ConM4A";
			
			var PM4b = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4.0, 0.0);
			PM4b.Name = "ConM4B";
			
			var PM4c = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4.0, 0.0);
			PM4c.Name = "ConM4C";
			
			var PM4d = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4.0, 0.0);
			PM4d.Name = "ConM4D";
			
			var M4 = PM4a + PM4b + PM4c + PM4d;
			M4.Name = "M4";
			
			var PM5a = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5.0, 0.0);
			PM5a.Name = "ConM5A";
			
			var PM5b = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5.0, 0.0);
			PM5b.Name = "ConM5B";
			
			var PM5c = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5.0, 0.0);
			PM5c.Name = "ConM5C";
			
			var PM5d = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5.0, 0.0);
			PM5d.Name = "ConM5D";
			
			var PM5e = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5.0, 0.0);
			PM5e.Name = "ConM5E";
			
			var PM5f = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5.0, 0.0);
			PM5f.Name = "ConM5F";
			
			var M5 = PM5a + PM5b + PM5c + PM5d + PM5e + PM5f;
			M5.Name = "M5";
			
			var PM6a = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6.0, 0.0);
			PM6a.Name = "ConM6A";
			
			var PM6b = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
			PM6b.Name = "ConM6B";
			
			var PM6c = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6.0, 0.0);
			PM6c.Name = "ConM6C";
			
			var PM6d = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6.0, 0.0);
			PM6d.Name = "ConM6D";
			
			var PM6e = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6.0, 0.0);
			PM6e.Name = "ConM6E";
			
			var PM6f = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6.0, 0.0);
			PM6f.Name = "ConM6F";
			
			var PM6g = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6.0, 0.0);
			PM6g.Name = "ConM6G";
			
			var M6 = PM6a + PM6b + PM6c + PM6d + PM6e + PM6f + PM6g;
			M6.Name = "M6";
			
			var PM7a = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7.0, 0.0);
			PM7a.Name = "ConM7A";
			
			var PM7b = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7.0, 0.0);
			PM7b.Name = "ConM7B";
			
			var PM7c = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
			PM7c.Name = "ConM7C";
			
			var PM7d = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7.0, 0.0);
			PM7d.Name = "ConM7D";
			
			var PM7e = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7.0, 0.0);
			PM7e.Name = "ConM7E";
			
			var PM7f = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7.0, 0.0);
			PM7f.Name = "ConM7F";
			
			var M7 = PM7a + PM7b + PM7c + PM7d + PM7e + PM7f;
			M7.Name = "M7";
			
			var PM8a = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
			PM8a.Name = "ConM8A";
			
			var PM8b = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8.0, 0.0);
			PM8b.Name = "ConM8B";
			
			var PM8c = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8.0, 0.0);
			PM8c.Name = "ConM8C";
			
			var M8 = PM8a + PM8b + PM8c;
			M8.Name = "M8";
			
			var PM9a = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
			PM9a.Name = "ConM9A";
			
			var PM9b = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9.0, 0.0);
			PM9b.Name = "ConM9B";
			
			var PM9c = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9.0, 0.0);
			PM9c.Name = "ConM9C";
			
			var PM9d = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9.0, 0.0);
			PM9d.Name = "ConM9D";
			
			var M9 = PM9a + PM9b + PM9c + PM9d;
			M9.Name = "M9";
			
			// Scores -10 only for the complete reverse of P10: SenkouB > SenkouA > Kijun > Tenkan
			// > close.
			var PM10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10.0, 0.0);
			PM10.Name = "M10";
			
			// Adds every positive and negative group, so each bar gets the weight of the ordering
			// it matches, or 0 if none matches. For example, close 105, Tenkan 104, Kijun 103,
			// SenkouA 102 and SenkouB 101 give Total 10.
			var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + PM10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			var RT = REF(Total, 1.0);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			
			// The two-bar range HHV(H,2)-LLV(L,2) spans the current and previous bar and is
			// averaged over 20 bars. Highs of 105 and 103 with lows of 100 and 98 give a range of
			// 7 for that bar.
			var AVTR = MA(HHV(H, 2.0) - LLV(L, 2.0), 20);
			AVTR.Name = "AVTR";
			
			// Standard deviation of the same two-bar range over 20 bars, used as the step between
			// stop levels.
			var SD = STD(HHV(H, 2.0) - LLV(L, 2.0), 20);
			SD.Name = "SD";
			
			// The widest bull level takes the 20-bar highest of H-AVTR-3*SD. With H 100, AVTR 4
			// and SD 1 the bar's candidate is 93, and HHV keeps the level from falling until a
			// higher candidate leaves the 20-bar window.
			var BLV7 = HHV(H - AVTR - 3.0 * SD, 20);
			BLV7.Name = "BLV7";
			
			// Mirror of BLV7 for the bear side: the 20-bar lowest of L+AVTR+3*SD. With L 90, AVTR
			// 4 and SD 1 the candidate is 97.
			var BrV7 = LLV(L + AVTR + 3.0 * SD, 20);
			BrV7.Name = "BrV7";
			
			var BLV6 = HHV(H - AVTR - 2.0 * SD, 20);
			BLV6.Name = "BLV6";
			
			var BrV6 = LLV(L + AVTR + 2.0 * SD, 20);
			BrV6.Name = "BrV6";
			
			var BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			
			var BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			
			// The middle level has no SD term: the highest of H-AVTR over 20 bars. With the
			// numbers above this gives 96.
			var BLV4 = HHV(H - AVTR, 20);
			BLV4.Name = "BLV4";
			
			var BrV4 = LLV(L + AVTR, 20);
			BrV4.Name = "BrV4";
			
			// From level 3 down to level 1 the SD term changes sign, so these bull levels move up
			// towards the high. BLV1 at H-AVTR+3*SD gives 99 with the numbers above.
			var BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			
			// The bear levels from 3 to 1 likewise move down towards the low, and BrV1 at
			// L+AVTR-3*SD gives 91.
			var BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			
			var BLV2 = HHV(H - AVTR + 2.0 * SD, 20);
			BLV2.Name = "BLV2";
			
			var BrV2 = LLV(L + AVTR - 2.0 * SD, 20);
			BrV2.Name = "BrV2";
			
			var BLV1 = HHV(H - AVTR + 3.0 * SD, 20);
			BLV1.Name = "BLV1";
			
			var BrV1 = LLV(L + AVTR - 3.0 * SD, 20);
			BrV1.Name = "BrV1";
			
			// Total here is still the ordering score, because Total is reassigned only later. A
			// score of zero, including a bar with ties, selects the bull level. Each Val jumps
			// between the BLV and BrV value on the bar where the sign of the score flips.
			var Val7 = IF(Total >= 0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			
			var Val6 = IF(Total >= 0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			
			var Val5 = IF(Total >= 0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			
			var Val4 = IF(Total >= 0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			
			var Val3 = IF(Total >= 0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			
			var Val2 = IF(Total >= 0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			
			var Val1 = IF(Total >= 0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			
			// A constant 1.0 condition fills on every bar. The six fills shade each gap between
			// neighbouring levels, from Val1/Val2 out to Val6/Val7, each with its own ARGB brush.
			var FULTBL1 = FILLRGN(1.0, Val1, Val2);
			FULTBL1.SetAttrs("Brush#45FFD700");
			
			var FULTBL2 = FILLRGN(1.0, Val2, Val3);
			FULTBL2.SetAttrs("Brush#55ADFF2F");
			
			var FULTBL3 = FILLRGN(1.0, Val3, Val4);
			FULTBL3.SetAttrs("Brush#35008000");
			
			var FULTBL4 = FILLRGN(1.0, Val4, Val5);
			FULTBL4.SetAttrs("Brush#30FF0000");
			
			var FULTBL5 = FILLRGN(1.0, Val5, Val6);
			FULTBL5.SetAttrs("Brush#2000FFFF");
			
			var FULTBL6 = FILLRGN(1.0, Val6, Val7);
			FULTBL6.SetAttrs("Brush#30D3D3D3");
			
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);

			// Three-bar typical-price average shifted one bar back. At bar t it covers bars t-3 to
			// t-1.
			var DD = REF(MA((H + L + C) / 3.0, 3), 1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			// DD moved one more bar back, so DD and DD1 are consecutive values of the same pivot
			// line.
			var DD1 = REF(DD, 1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// Same lagged typical-price average over 15 bars.
			var WD = REF(MA((H + L + C) / 3.0, 15), 1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn are the upper and lower of the two pivot values. Colouring mode 22
			// places close against them.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Fills between DD and DD1 only on bars where DD rose, and the next fill covers bars
			// where it fell. When DD equals DD1 neither fill is drawn.
			var FULTDD_UP = FILLRGN((DD > DD1), DD, DD1);
			FULTDD_UP.SetAttrs("Brush#5000FF00");
			
			var FULTDD_DN = FILLRGN((DD < DD1), DD, DD1);
			FULTDD_DN.SetAttrs("Brush#80008000");

			// Buyer share per bar is ((H-O)+(C-L))/(H-L)/2*100. With H 10, L 0, O 4 and C 8 this
			// is (6+8)/10/2*100 = 70. A bar with H equal to L counts as 50. The share is
			// averaged over the period and then smoothed twice over 2 bars, and it scores 1 only
			// when strictly above 50.
			var BuyShare = IF(H > L, (H - OPEN + (C - L)) / (H - L) / 2 * 100, 50.0);
			BuyShare.Name = "BuyShare";
			// Each An averages BuyShare over 5*n bars, then applies a 2-bar average twice and
			// scores 1 when the result is above 50. A1 therefore uses 5 bars and A20 uses 100.
			var A1 = IF((MA(MA(MA(BuyShare, 5), 2), 2) > 50), 1.0, 0.0);
			A1.Name = "A1";
			
			var A2 = IF((MA(MA(MA(BuyShare, 10), 2), 2) > 50), 1.0, 0.0);
			A2.Name = "A2";
			
			var A3 = IF((MA(MA(MA(BuyShare, 15), 2), 2) > 50), 1.0, 0.0);
			A3.Name = "A3";
			
			var A4 = IF((MA(MA(MA(BuyShare, 20), 2), 2) > 50), 1.0, 0.0);
			A4.Name = "A4";
			
			var A5 = IF((MA(MA(MA(BuyShare, 25), 2), 2) > 50), 1.0, 0.0);
			A5.Name = "A5";
			
			var A6 = IF((MA(MA(MA(BuyShare, 30), 2), 2) > 50), 1.0, 0.0);
			A6.Name = "A6";
			
			var A7 = IF((MA(MA(MA(BuyShare, 35), 2), 2) > 50), 1.0, 0.0);
			A7.Name = "A7";
			
			var A8 = IF((MA(MA(MA(BuyShare, 40), 2), 2) > 50), 1.0, 0.0);
			A8.Name = "A8";
			
			var A9 = IF((MA(MA(MA(BuyShare, 45), 2), 2) > 50), 1.0, 0.0);
			A9.Name = "A9";
			
			var A10 = IF((MA(MA(MA(BuyShare, 50), 2), 2) > 50), 1.0, 0.0);
			A10.Name = "A10";
			
			var A11 = IF((MA(MA(MA(BuyShare, 55), 2), 2) > 50), 1.0, 0.0);
			A11.Name = "A11";
			
			var A12 = IF((MA(MA(MA(BuyShare, 60), 2), 2) > 50), 1.0, 0.0);
			A12.Name = "A12";
			
			var A13 = IF((MA(MA(MA(BuyShare, 65), 2), 2) > 50), 1.0, 0.0);
			A13.Name = "A13";
			
			var A14 = IF((MA(MA(MA(BuyShare, 70), 2), 2) > 50), 1.0, 0.0);
			A14.Name = "A14";
			
			var A15 = IF((MA(MA(MA(BuyShare, 75), 2), 2) > 50), 1.0, 0.0);
			A15.Name = "A15";
			
			var A16 = IF((MA(MA(MA(BuyShare, 80), 2), 2) > 50), 1.0, 0.0);
			A16.Name = "A16";
			
			var A17 = IF((MA(MA(MA(BuyShare, 85), 2), 2) > 50), 1.0, 0.0);
			A17.Name = "A17";
			
			var A18 = IF((MA(MA(MA(BuyShare, 90), 2), 2) > 50), 1.0, 0.0);
			A18.Name = "A18";
			
			var A19 = IF((MA(MA(MA(BuyShare, 95), 2), 2) > 50), 1.0, 0.0);
			A19.Name = "A19";
			
			var A20 = IF((MA(MA(MA(BuyShare, 100), 2), 2) > 50), 1.0, 0.0);
			A20.Name = "A20";
			
			// Total is reassigned to a new series: the count of A terms at 1, from 0 to 20. The
			// Val levels above were already built from the ordering score and keep it. From here
			// on Total means the buyer count, including in the mode 1 tests below.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + 
				A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// A close equal to the previous close counts as up. CloseDn is its strict complement,
			// so every bar with a prior close lands in exactly one of the two.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			
			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA holds a single value, so at most one branch of each chain can be true. Mode 1
			// fires on a falling buyer count, and mode N from 2 to 21 fires when A(N-1) is 0.
			// Everything else yields NaN, which leaves the bar uncoloured.
			var aa1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, 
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
																							IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			
			// aa1 and aa3 hold up-closing bars and get a white brush. aa2 and aa4 hold
			// down-closing bars and are filled with their line colour.
			aa1.Name = "AA1";
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Uses the same conditions as aa1, applied to down-closing bars.
			var aa2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
																							IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			
			aa2.Name = "AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// Complement of aa1 for up-closing bars: mode 1 needs a buyer count equal to or above
			// the previous bar's, and modes 2 to 21 need their A term at 1. For any mode from 1 to
			// 21, each bar that has all its inputs falls into exactly one of aa1 to aa4.
			var aa3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
																							IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			
			aa3.Name = "AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			// Uses the same conditions as aa3, applied to down-closing bars.
			var aa4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
																							IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			
			aa4.Name = "AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// Mode 22 splits bars by close against the pivot pair. With DD 10 and DD1 12, PLmn is
			// 10 and PLmx is 12, so a close of 9 is red, 12 is blue and 11 is gold.
			var aa5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			aa5.Name = "AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			var aa6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			aa6.Name = "AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// A close equal to PLmx counts as blue. When the two pivot values are equal, a close
			// at that value is blue as well.
			var aa7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			aa7.Name = "AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			var aa8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			aa8.Name = "AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// Between means strictly between. A close exactly at PLmn while PLmn is below PLmx
			// matches none of the six mode 22 series and stays uncoloured, as 10 would in the
			// example above.
			var aa9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			aa9.Name = "AA9";
			aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			var aa10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			aa10.Name = "AA10";
			aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 23 repeats the mode 22 split against MnTK and MxTK instead of the pivot pair.
			// With Tenkan 105 and Kijun 103, a close below 103 is red, a close of 105 or more is
			// blue and a close of 104 is gold.
			var aa11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			aa11.Name = "AA11";
			aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			var aa12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			aa12.Name = "AA12";
			aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			var aa13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			aa13.Name = "AA13";
			aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			var aa14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			aa14.Name = "AA14";
			aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// As in mode 22, a close equal to MnTK while Tenkan and Kijun differ matches no mode
			// 23 series.
			var aa15 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			aa15.Name = "AA15";
			aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			var aa16 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			aa16.Name = "AA16";
			aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(aa1, false);
			SETTEXTVISIBLE(aa2, false);
			SETTEXTVISIBLE(aa3, false);
			SETTEXTVISIBLE(aa4, false);
			SETTEXTVISIBLE(aa5, false);
			SETTEXTVISIBLE(aa6, false);
			SETTEXTVISIBLE(aa7, false);
			SETTEXTVISIBLE(aa8, false);
			SETTEXTVISIBLE(aa9, false);
			SETTEXTVISIBLE(aa10, false);
			SETTEXTVISIBLE(aa11, false);
			SETTEXTVISIBLE(aa12, false);
			SETTEXTVISIBLE(aa13, false);
			SETTEXTVISIBLE(aa14, false);
			SETTEXTVISIBLE(aa15, false);
			SETTEXTVISIBLE(aa16, false);

			// The array holds the bands, the seven levels with their fills, the pivot lines with
			// their fills, and then the sixteen colouring series. The empty string is the second
			// constructor argument.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, 
				FULTBL1, FULTBL2, FULTBL3, FULTBL4, FULTBL5, FULTBL6, DD, DD1, WD, FULTDD_UP, FULTDD_DN,
				aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");
		}

		/// <summary>
		/// Returns "Clouds" as the long name, while Description returns an empty string.
		/// </summary>
		public override string LongName => "Clouds";

		public override string Description => "";
	}
}
