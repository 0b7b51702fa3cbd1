/*
 * Draws a price overlay from the current bars, in four parts. The first is a band around a shifted
 * typical-price average. The second is a stop-level cloud whose long or short side follows a score
 * that ranks the close against four Ichimoku-style lines. The third is a short pivot ribbon, and
 * the fourth is bar colouring picked by DALDARA from twenty stochastic RSI readings, the ribbon,
 * or the Tenkan and Kijun pair. All the work is in Run, which reads the seven public fields as its
 * settings, builds each series from the ones before it, and returns the drawn series in a
 * FormulaPackage. Total is assigned twice: first the ordering score that steers the stop cloud,
 * then the count of stochastic RSI flags that steers the colouring, so anything built from the
 * first value must stay above the reassignment. At most one colouring rule applies for a given
 * DALDARA, and its series are NaN on every bar where the rule does not hold.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
#region CodeGenNamespaces
#endregion

#region CodeGenNamespace
namespace VALLATRO.HK
#endregion
{
#region CodeGenAttributes
[UserCategory("HK")]
#endregion
	public class DALDARA_HK_OB20_StochRSI_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for the band midline's average and for the population deviation of the close;
		/// every band line uses it.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Inner band multiplier: HL and LL sit PZ1 deviations above and below MID.
		/// </summary>
		public double PZ1;
		public double PZ2;
		/// <summary>
		/// Look-back for Tenkan's high-low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Look-back for Kijun. It is also the shift applied to both Senkou lines and to the Chikou
		/// read, and half the window of SenkouB.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// When this is 0, Chikou is NaN on every bar; any other value turns it on.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selector for the bar-colouring rule. Run compares it with == against whole numbers, so a
		/// fractional value matches no rule and colours no bar, and 0 also colours nothing.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven settings with the base formula. Each call passes a name, a default,
		/// two bounds as strings and a numeric type, and the DALDARA bounds match the 0 to 23 rule
		/// range.
		/// </summary>
		public  DALDARA_HK_OB20_StochRSI_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			this.AddParam("BBN", "60", "10", "100", "",FormulaParamType.Double);
			this.AddParam("Pz1", "1", ".8", "3", "",FormulaParamType.Double);
			this.AddParam("Pz2", "2", "1.8", "4", "",FormulaParamType.Double);
			this.AddParam("TenkanPeriod", "9", "0", "100", "",FormulaParamType.Double);
			this.AddParam("KijunPeriod", "26", "0", "100", "",FormulaParamType.Double);
			this.AddParam("Chikou_Plt", "0", "0", "1", "",FormulaParamType.Double);
			// DALDARA runs from 0 to 23. Values 1 to 21 select the stochastic RSI rules, 22 selects
			// the pivot ribbon and 23 selects Tenkan and Kijun.
			this.AddParam("DALDARA", "2", "0", "23", "",FormulaParamType.Double);
		}
		/// <summary>
		/// Computes every series for the current data and returns the drawn ones. Each value here
		/// is a whole series, so comparisons, &amp;, IF and arithmetic all work bar by bar.
		/// </summary>
		public  override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, so the price series used below come from this
			// provider.
			DataProvider = DP;
			// Mean of the typical price (high + low + close) / 3 over BBN bars, shifted one bar
			// back so each bar uses the previous bar's average.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The offset uses STDP of the close over the same BBN bars without a shift, so each
			// band line is the prior bar's midline plus this bar's deviation.
			var HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// Outer band, built the same way with PZ2 in place of PZ1.
			var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Turns off the text for the five band lines; the lines themselves are still returned.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 110 and low of 100 give 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars, 26 by default.
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF with a negative shift reads the close KIJUNPERIOD bars ahead of each bar, so
			// near the right edge there is no value to read.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Each bar takes the Tenkan-Kijun average from KIJUNPERIOD bars earlier. With the
			// default 26, bar 100 gets the value computed at bar 74.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the range over twice KIJUNPERIOD (52 by default), then shifted back by
			// KIJUNPERIOD like SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper of Tenkan and Kijun on each bar; the DALDARA 23 colouring uses them
			// as its zone edges.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// The five lines the score tables rank: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
			// SMA4 SenkouA and SMA5 SenkouB.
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
			// Each Con term tests one strict top-to-bottom order of the five lines and yields its
			// score or 0. P10 is the order close > Tenkan > Kijun > SenkouA > SenkouB, and every
			// test uses strict >, so any tie fails it.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			// Read the SMA numbers as digits from top to bottom. Con9A is 1,2,3,5,4, which is the
			// P10 order with only the two Senkou lines swapped.
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// The group sum is 9 or 0, because two different strict orders of the same five values
			// cannot both hold on one bar.
			var P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8A.Name = "Con8A";
			var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8B.Name = "Con8B";
			var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con8C.Name = "Con8C";
			var P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con7A.Name = "Con7A";
			var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7B.Name = "Con7B";
			var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7C.Name = "Con7C";
			var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con7D.Name = "Con7D";
			var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con7E.Name = "Con7E";
			var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con7F.Name = "Con7F";
			var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con6A.Name = "Con6A";
			var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6B.Name = "Con6B";
			var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6C.Name = "Con6C";
			var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con6D.Name = "Con6D";
			var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con6E.Name = "Con6E";
			var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con6F.Name = "Con6F";
			var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con6G.Name = "Con6G";
			var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
			var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con5A.Name = "Con5A";
			var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con5B.Name = "Con5B";
			var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con5C.Name = "Con5C";
			var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con5D.Name = "Con5D";
			var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con5E.Name = "Con5E";
			var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con5F.Name = "Con5F";
			var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name = "Con4C";
			var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name = "Con4D";
			var P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
			var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3A.Name = "Con3A";
			var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3B.Name = "Con3B";
			var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3C.Name = "Con3C";
			var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con3D.Name = "Con3D";
			var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3E.Name = "Con3E";
			var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con3F.Name = "Con3F";
			var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con3G.Name = "Con3G";
			var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3H.Name = "Con3H";
			var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con3I.Name = "Con3I";
			var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con3J.Name = "Con3J";
			var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
			var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2D.Name = "Con2D";
			var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con2E.Name = "Con2E";
			var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con2F.Name = "Con2F";
			var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
			var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1B.Name = "Con1B";
			var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con1C.Name = "Con1C";
			var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1D.Name = "Con1D";
			var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con1E.Name = "Con1E";
			var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1F.Name = "Con1F";
			var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1G.Name = "Con1G";
			var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con1H.Name = "Con1H";
			var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1I.Name = "Con1I";
			var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con1J.Name = "Con1J";
			var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
			// Every order scored in the M tables is the exact reverse of one in the P tables with
			// the same size of score. For example, ConM1A (5,1,3,2,4) reverses Con1I (4,2,3,1,5).
			// Turning the whole stack upside down therefore flips the sign of the score.
			var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			ConM1B.Name = "ConM1B";
			var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1C.Name = "ConM1C";
			var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name = "ConM1D";
			var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1E.Name = "ConM1E";
			var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name = "ConM1F";
			var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name = "ConM1G";
			var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name = "ConM1H";
			var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name = "ConM1I";
			var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name = "ConM1J";
			var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
			var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name = "ConM2E";
			var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name = "ConM2F";
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
			var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name = "ConM3A";
			var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name = "ConM3B";
			var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name = "ConM3C";
			var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name = "ConM3D";
			var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name = "ConM3E";
			var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name = "ConM3F";
			var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name = "ConM3G";
			var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name = "ConM3H";
			var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name = "ConM3I";
			var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3J.Name = "ConM3J";
			var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
			var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name = "ConM4B";
			var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name = "ConM4C";
			var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name = "ConM4D";
			var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";
			var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			ConM5A.Name = "ConM5A";
			var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name = "ConM5B";
			var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			ConM5C.Name = "ConM5C";
			var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name = "ConM5D";
			var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name = "ConM5E";
			var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name = "ConM5F";
			var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
			var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			ConM6A.Name = "ConM6A";
			var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name = "ConM6B";
			var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name = "ConM6C";
			var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name = "ConM6D";
			var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name = "ConM6E";
			var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6F.Name = "ConM6F";
			var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			ConM6G.Name = "ConM6G";
			var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";
			var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name = "ConM7A";
			var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name = "ConM7B";
			var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name = "ConM7C";
			var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name = "ConM7D";
			var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			ConM7E.Name = "ConM7E";
			var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name = "ConM7F";
			var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
			var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name = "ConM8A";
			var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name = "ConM8B";
			var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name = "ConM8C";
			var M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";
			var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9A.Name = "ConM9A";
			var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			ConM9B.Name = "ConM9B";
			var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			ConM9C.Name = "ConM9C";
			var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9D.Name = "ConM9D";
			var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";
			var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = "M10";
			// The tables list 114 distinct orders out of the 120 possible, so at most one term is
			// nonzero and Total is one score from -10 to 10. It is 0 when any two lines are equal
			// or when the lines fall in one of the six unlisted orders, such as SenkouB > close >
			// Tenkan > Kijun > SenkouA.
			var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// The ordering score from one bar earlier; it is not in the returned package.
			var RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");
			// Mean of the two-bar range, which is the highest high less the lowest low over this
			// bar and the previous one, taken over 20 bars.
			var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			// Standard deviation of the same two-bar range over 20 bars; every stop level is
			// offset by a whole multiple of it.
			var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Long-side stops take the 20-bar highest of (high − AVTR − m·SD), with m running 3,
			// 2, 1, 0, −1, −2, −3 from BLV7 to BLV1, so BLV7 sits farthest below price. With high
			// 100, AVTR 4 and SD 1, that bar contributes 93 to BLV7, 96 to BLV4 and 99 to BLV1.
			var BLV7 = HHV(H - AVTR - 3 * SD, 20);
			BLV7.Name = "BLV7";
			// Short-side stops mirror this with the 20-bar lowest of (low + AVTR + m·SD), so BrV7
			// sits farthest above price. With low 90, AVTR 4 and SD 1, that bar contributes 97 to
			// BrV7, 94 to BrV4 and 91 to BrV1.
			var BrV7 = LLV(L + AVTR + 3 * SD, 20);
			BrV7.Name = "BrV7";
			var BLV6 = HHV(H - AVTR - 2 * SD, 20);
			BLV6.Name = "BLV6";
			var BrV6 = LLV(L + AVTR + 2 * SD, 20);
			BrV6.Name = "BrV6";
			var BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			var BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			var BLV4 = HHV(H - AVTR, 20);
			BLV4.Name = "BLV4";
			var BrV4 = LLV(L + AVTR, 20);
			BrV4.Name = "BrV4";
			var BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			var BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			var BLV2 = HHV(H - AVTR + 2 * SD, 20);
			BLV2.Name = "BLV2";
			var BrV2 = LLV(L + AVTR - 2 * SD, 20);
			BrV2.Name = "BrV2";
			var BLV1 = HHV(H - AVTR + 3 * SD, 20);
			BLV1.Name = "BLV1";
			var BrV1 = LLV(L + AVTR - 3 * SD, 20);
			BrV1.Name = "BrV1";
			// The sign of the ordering score picks the side: a score of 0 or more uses the long
			// stops, and below 0 the short stops. These seven lines must stay above the
			// reassignment of Total further down. Otherwise they would switch on the RSI flag
			// count, which is never negative, and would always show the long side.
			var Val7 = IF((Total >= 0), BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			var Val6 = IF((Total >= 0), BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			var Val5 = IF((Total >= 0), BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			var Val4 = IF((Total >= 0), BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			var Val3 = IF((Total >= 0), BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			var Val2 = IF((Total >= 0), BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			var Val1 = IF((Total >= 0), BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			// A condition of 1 fills every bar between neighbouring stop levels, giving six bands
			// from Val1 to Val7.
			var FG = FILLRGN(1, Val1, Val2);
			FG.SetAttrs("Brush#45FFD700");
			var FH = FILLRGN(1, Val2, Val3);
			FH.SetAttrs("Brush#55ADFF2F");
			var FI = FILLRGN(1, Val3, Val4);
			FI.SetAttrs("Brush#35008000");
			var FJ = FILLRGN(1, Val4, Val5);
			FJ.SetAttrs("Brush#30FF0000");
			var FK = FILLRGN(1, Val5, Val6);
			FK.SetAttrs("Brush#2000FFFF");
			var FL = FILLRGN(1, Val6, Val7);
			FL.SetAttrs("Brush#30D3D3D3");
			// Turns off the text for the seven stop lines; the lines and their fills are still
			// returned.
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			// Three-bar typical-price average shifted one bar back. DD1 is the same value one bar
			// further back, so the pair holds the last two of these averages.
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average, also shifted one bar back.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower edges of the ribbon, and the DALDARA 22 colouring
			// reads them.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			// With DD 101 and DD1 99, PLmx is 101 and PLmn is 99. When DD equals DD1, both edges
			// are the same value.
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// FR fills between DD and DD1 while the short average is rising and FS while it is
			// falling. On a bar where DD equals DD1, neither condition holds and nothing is
			// filled.
			var FR = FILLRGN(DD > DD1, DD, DD1);
			FR.SetAttrs("Brush#5000FF00");
			var FS = FILLRGN(DD < DD1, DD, DD1);
			FS.SetAttrs("Brush#80008000");
			// Twenty stochastic RSIs, with the RSI period and the window both 5, 10, … up to 100
			// in steps of 5. Each one places the RSI within its own range over the same number of
			// bars.
			var WRSI1 = RSI(CLOSE, 5);
			WRSI1.Name = "WRSI1";
			// Example: an RSI of 60 with a 5-bar low of 40 and high of 80 gives (60 − 40) / (80 −
			// 40) = 0.5. The value lies in 0 to 1 whenever the RSI's range over the window is
			// nonzero.
			var STOCHRSI1 = (WRSI1 - LLV(WRSI1, 5)) / (HHV(WRSI1, 5) - LLV(WRSI1, 5));
			STOCHRSI1.Name = "STOCHRSI1";
			var WRSI2 = RSI(CLOSE, 10);
			WRSI2.Name = "WRSI2";
			var STOCHRSI2 = (WRSI2 - LLV(WRSI2, 10)) / (HHV(WRSI2, 10) - LLV(WRSI2, 10));
			STOCHRSI2.Name = "STOCHRSI2";
			var WRSI3 = RSI(CLOSE, 15);
			WRSI3.Name = "WRSI3";
			var STOCHRSI3 = (WRSI3 - LLV(WRSI3, 15)) / (HHV(WRSI3, 15) - LLV(WRSI3, 15));
			STOCHRSI3.Name = "STOCHRSI3";
			var WRSI4 = RSI(CLOSE, 20);
			WRSI4.Name = "WRSI4";
			var STOCHRSI4 = (WRSI4 - LLV(WRSI4, 20)) / (HHV(WRSI4, 20) - LLV(WRSI4, 20));
			STOCHRSI4.Name = "STOCHRSI4";
			var WRSI5 = RSI(CLOSE, 25);
			WRSI5.Name = "WRSI5";
			var STOCHRSI5 = (WRSI5 - LLV(WRSI5, 25)) / (HHV(WRSI5, 25) - LLV(WRSI5, 25));
			STOCHRSI5.Name = "STOCHRSI5";
			var WRSI6 = RSI(CLOSE, 30);
			WRSI6.Name = "WRSI6";
			var STOCHRSI6 = (WRSI6 - LLV(WRSI6, 30)) / (HHV(WRSI6, 30) - LLV(WRSI6, 30));
			STOCHRSI6.Name = "STOCHRSI6";
			var WRSI7 = RSI(CLOSE, 35);
			WRSI7.Name = "WRSI7";
			var STOCHRSI7 = (WRSI7 - LLV(WRSI7, 35)) / (HHV(WRSI7, 35) - LLV(WRSI7, 35));
			STOCHRSI7.Name = "STOCHRSI7";
			var WRSI8 = RSI(CLOSE, 40);
			WRSI8.Name = "WRSI8";
			var STOCHRSI8 = (WRSI8 - LLV(WRSI8, 40)) / (HHV(WRSI8, 40) - LLV(WRSI8, 40));
			STOCHRSI8.Name = "STOCHRSI8";
			var WRSI9 = RSI(CLOSE, 45);
			WRSI9.Name = "WRSI9";
			var STOCHRSI9 = (WRSI9 - LLV(WRSI9, 45)) / (HHV(WRSI9, 45) - LLV(WRSI9, 45));
			STOCHRSI9.Name = "STOCHRSI9";
			var WRSI10 = RSI(CLOSE, 50);
			WRSI10.Name = "WRSI10";
			var STOCHRSI10 = (WRSI10 - LLV(WRSI10, 50)) / (HHV(WRSI10, 50) - LLV(WRSI10, 50));
			STOCHRSI10.Name = "STOCHRSI10";
			var WRSI11 = RSI(CLOSE, 55);
			WRSI11.Name = "WRSI11";
			var STOCHRSI11 = (WRSI11 - LLV(WRSI11, 55)) / (HHV(WRSI11, 55) - LLV(WRSI11, 55));
			STOCHRSI11.Name = "STOCHRSI11";
			var WRSI12 = RSI(CLOSE, 60);
			WRSI12.Name = "WRSI12";
			var STOCHRSI12 = (WRSI12 - LLV(WRSI12, 60)) / (HHV(WRSI12, 60) - LLV(WRSI12, 60));
			STOCHRSI12.Name = "STOCHRSI12";
			var WRSI13 = RSI(CLOSE, 65);
			WRSI13.Name = "WRSI13";
			var STOCHRSI13 = (WRSI13 - LLV(WRSI13, 65)) / (HHV(WRSI13, 65) - LLV(WRSI13, 65));
			STOCHRSI13.Name = "STOCHRSI13";
			var WRSI14 = RSI(CLOSE, 70);
			WRSI14.Name = "WRSI14";
			var STOCHRSI14 = (WRSI14 - LLV(WRSI14, 70)) / (HHV(WRSI14, 70) - LLV(WRSI14, 70));
			STOCHRSI14.Name = "STOCHRSI14";
			var WRSI15 = RSI(CLOSE, 75);
			WRSI15.Name = "WRSI15";
			var STOCHRSI15 = (WRSI15 - LLV(WRSI15, 75)) / (HHV(WRSI15, 75) - LLV(WRSI15, 75));
			STOCHRSI15.Name = "STOCHRSI15";
			var WRSI16 = RSI(CLOSE, 80);
			WRSI16.Name = "WRSI16";
			var STOCHRSI16 = (WRSI16 - LLV(WRSI16, 80)) / (HHV(WRSI16, 80) - LLV(WRSI16, 80));
			STOCHRSI16.Name = "STOCHRSI16";
			var WRSI17 = RSI(CLOSE, 85);
			WRSI17.Name = "WRSI17";
			var STOCHRSI17 = (WRSI17 - LLV(WRSI17, 85)) / (HHV(WRSI17, 85) - LLV(WRSI17, 85));
			STOCHRSI17.Name = "STOCHRSI17";
			var WRSI18 = RSI(CLOSE, 90);
			WRSI18.Name = "WRSI18";
			var STOCHRSI18 = (WRSI18 - LLV(WRSI18, 90)) / (HHV(WRSI18, 90) - LLV(WRSI18, 90));
			STOCHRSI18.Name = "STOCHRSI18";
			var WRSI19 = RSI(CLOSE, 95);
			WRSI19.Name = "WRSI19";
			var STOCHRSI19 = (WRSI19 - LLV(WRSI19, 95)) / (HHV(WRSI19, 95) - LLV(WRSI19, 95));
			STOCHRSI19.Name = "STOCHRSI19";
			var WRSI20 = RSI(CLOSE, 100);
			WRSI20.Name = "WRSI20";
			var STOCHRSI20 = (WRSI20 - LLV(WRSI20, 100)) / (HHV(WRSI20, 100) - LLV(WRSI20, 100));
			STOCHRSI20.Name = "STOCHRSI20";
			// A flag is 1 when its stochastic RSI is in the upper half, 0.5 included, so the 0.5
			// from the example above sets A1 to 1.
			var A1 = IF((STOCHRSI1 >= 0.5), 1, 0);
			A1.Name = "A1";
			var A2 = IF((STOCHRSI2 >= 0.5), 1, 0);
			A2.Name = "A2";
			var A3 = IF((STOCHRSI3 >= 0.5), 1, 0);
			A3.Name = "A3";
			var A4 = IF((STOCHRSI4 >= 0.5), 1, 0);
			A4.Name = "A4";
			var A5 = IF((STOCHRSI5 >= 0.5), 1, 0);
			A5.Name = "A5";
			var A6 = IF((STOCHRSI6 >= 0.5), 1, 0);
			A6.Name = "A6";
			var A7 = IF((STOCHRSI7 >= 0.5), 1, 0);
			A7.Name = "A7";
			var A8 = IF((STOCHRSI8 >= 0.5), 1, 0);
			A8.Name = "A8";
			var A9 = IF((STOCHRSI9 >= 0.5), 1, 0);
			A9.Name = "A9";
			var A10 = IF((STOCHRSI10 >= 0.5), 1, 0);
			A10.Name = "A10";
			var A11 = IF((STOCHRSI11 >= 0.5), 1, 0);
			A11.Name = "A11";
			var A12 = IF((STOCHRSI12 >= 0.5), 1, 0);
			A12.Name = "A12";
			var A13 = IF((STOCHRSI13 >= 0.5), 1, 0);
			A13.Name = "A13";
			var A14 = IF((STOCHRSI14 >= 0.5), 1, 0);
			A14.Name = "A14";
			var A15 = IF((STOCHRSI15 >= 0.5), 1, 0);
			A15.Name = "A15";
			var A16 = IF((STOCHRSI16 >= 0.5), 1, 0);
			A16.Name = "A16";
			var A17 = IF((STOCHRSI17 >= 0.5), 1, 0);
			A17.Name = "A17";
			var A18 = IF((STOCHRSI18 >= 0.5), 1, 0);
			A18.Name = "A18";
			var A19 = IF((STOCHRSI19 >= 0.5), 1, 0);
			A19.Name = "A19";
			var A20 = IF((STOCHRSI20 >= 0.5), 1, 0);
			A20.Name = "A20";
			// Total now holds how many flags are raised, 0 to 20, and replaces the ordering score,
			// which the stop cloud has already used. DALDARA 1 compares this count with its value
			// one bar earlier.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar mean of the flag count; it is not in the returned package.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn split the bars: a close equal to the previous close counts as
			// up. In every colouring rule, up bars get a white body and down bars a filled one.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// DALDARA picks the colouring rule. A value of 1 compares this bar's count with the
			// previous bar's count. Values 2 to 21 test the single flag A(DALDARA-1); for example, DALDARA
			// 7 reads A6, which is the 30-period stochastic RSI. Any other DALDARA value falls through
			// to NaN, so this series draws no bar.
			var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, 
			IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0)
			 & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA
			 == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 
			0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, 
			IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20
			 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// For DALDARA 1 the weak case is a count below the previous bar's, and for 2 to 21 it
			// is the chosen flag at 0. Example with DALDARA 1: a count of 12 after 14, on a bar
			// whose close rose, draws in AA1 with a white body and dark red outline.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, 
			IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0)
			 & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA
			 == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 
			0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, 
			IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20
			 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			// Weak rule on a down bar, drawn with a dark red body to pair with AA1.
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Strong rule: DALDARA 1 with the count at or above the previous bar's, or the chosen
			// flag at 1, drawn with a blue outline. For each DALDARA from 1 to 21, the four series
			// AA1 to AA4 split the bars between them, so at most one draws on a bar.
			var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, 
			IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1)
			 & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA
			 == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 
			1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, 
			IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20
			 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Strong rule on a down bar, drawn with a filled blue body.
			var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, 
			IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1)
			 & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA
			 == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 
			1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, 
			IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20
			 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours bars by the close's position relative to the short pivot ribbon.
			// Below PLmn is red, at or above PLmx is blue, and between them (or on PLmn) is gold.
			var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// PLmn never exceeds PLmx, so the red, blue and gold tests cannot overlap. PLmn 99 and
			// PLmx 101 put a close of 98 in red, 100 in gold and 101 in blue. When DD equals DD1
			// the gold range is empty and every bar is red or blue.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-zone colouring, but against the Tenkan and Kijun pair
			// rather than the pivot ribbon.
			var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			// Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105, so a close of 104 is
			// gold, 102 is red and 105 is blue.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Turns off the text for all sixteen colouring series; their bars still draw.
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
			// Only the series in this list are returned: the five band lines, the seven stop
			// levels and their six fills, the ribbon's three averages and two fills, and the
			// sixteen colouring series. Tenkan, Kijun, the Senkou lines and both values of Total
			// feed the rules above but are not listed.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,
			Val1,FG,FH,FI,FJ,FK,FL,DD,DD1,WD,FR,
			FS,AA1,  AA2,  AA3,  AA4,  AA5,  AA6,  AA7,  AA8,  AA9,  AA10,  AA11,  AA12,  AA13,  AA14,  AA15,  AA16}, "");
		}
		/// <summary>
		/// Name this formula reports to the host.
		/// </summary>
		public override string LongName{ get{ return "Clouds";}}
		public override string Description{ get{ return ""; }}
	}
}
