/*
 * Builds a chart package of price overlays and coloured bar series from the bar data handed to
 * Run. MID is a lagged BBN-bar average of typical price. It anchors two band pairs set P1 and P2
 * population standard deviations of the close away from it. Tenkan, Kijun and the two Senkou lines
 * give a cloud with six translucent fills, each chosen by which line is on top, and DD, DD1 and WD
 * add short typical-price averages. The DALDARA parameter then picks one colouring rule: rules 1
 * to 21 score the on-balance-volume line against twenty moving averages of itself, rule 22
 * compares the close with DD/DD1, and rule 23 compares it with Tenkan/Kijun. Each rule also splits
 * bars by whether the close rose or fell, so only that rule's MONOSTOCK series carry bars and all
 * others stay NaN.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula that draws typical-price volatility bands, a Tenkan/Kijun cloud, two short
	/// typical-price averages and one of several bar-colouring rules, chosen by the DALDARA parameter.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_OBV_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Look-back of MID's typical-price average and of the close's population standard
		/// deviation, which all four bands use.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the standard deviation for the inner pair HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for HL2 and LL2. Its range overlaps P1's, so with P1 above P2 the second pair
		/// lies inside the first.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window of the high/low midpoint drawn as Tenkan. It also feeds SenkouA, MnTK and MxTK,
		/// and through them rule 23.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Kijun's window. It is also the lag of both Senkou lines, half of SenkouB's window and
		/// the offset of Chikou. With the default 26, SenkouB spans 52 bars and is taken from 26
		/// bars back.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is drawn only when this is nonzero, and 0 turns it into NaN on every bar. A
		/// fractional value inside the allowed range, such as 0.5, also shows it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Read only by the sixteen AA series at the end of Run, so every other output is drawn the
		/// same whatever its value.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_OBV_4_Thru_80_IC_BB60_PL_Dots()
		{
			// Each parameter is given as name, default, lower bound and upper bound. DALDARA runs 0 to
			// 23: 1 to 21 are the on-balance-volume rules, 22 and 23 are the price-position rules,
			// and any other value paints no bars at all.
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// The default 2 selects the rule that tests A1, the 4-bar OBV average.
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Every series is rebuilt from the provider's bars on each call, and the only field
		/// written is DataProvider.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any of the price series below (H, L, C, CLOSE, VOL,
			// STOCK) is read.
			base.DataProvider = DP;
			// Typical price is (H+L+C)/3, so a bar with H 12, L 8 and C 10 gives 10. REF(…, 1)
			// takes the previous bar's BBN-bar average, so the current bar never enters MID.
			FormulaData fLine = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / 3.0, this.BBN), 1.0);
			fLine.Name = "MID";
			fLine.SetAttrs("Width3,ColorBlue");
			// The spread uses STDP of the close over BBN bars ending on the current bar, not
			// lagged like MID. With MID 100, STDP 2 and P1 1, HL is 102 and LL 98. With P2 2, HL2
			// and LL2 are 104 and 96.
			FormulaData fLine2 = fLine + this.P1 * FormulaBase.STDP(this.CLOSE, this.BBN);
			fLine2.Name = "HL";
			fLine2.SetAttrs("Width2,ColorBlack");
			FormulaData fLine3 = fLine - this.P1 * FormulaBase.STDP(this.CLOSE, this.BBN);
			fLine3.Name = "LL";
			fLine3.SetAttrs("Width2,ColorBlack");
			FormulaData fLine4 = fLine + this.P2 * FormulaBase.STDP(this.CLOSE, this.BBN);
			fLine4.Name = "HL2";
			fLine4.SetAttrs("Width2,ColorBlack");
			FormulaData fLine5 = fLine - this.P2 * FormulaBase.STDP(this.CLOSE, this.BBN);
			fLine5.Name = "LL2";
			fLine5.SetAttrs("Width2,ColorBlack");
			base.SETTEXTVISIBLE(fLine, false);
			base.SETTEXTVISIBLE(fLine2, false);
			base.SETTEXTVISIBLE(fLine3, false);
			base.SETTEXTVISIBLE(fLine4, false);
			base.SETTEXTVISIBLE(fLine5, false);
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
			// 9-bar high of 110 and low of 100 give 105.
			FormulaData fLine6 = (FormulaBase.HHV(base.H, this.TENKANPERIOD) + FormulaBase.LLV(base.L, this.TENKANPERIOD)) / 2.0;
			fLine6.Name = "Tenkan";
			fLine6.SetAttrs("ColorCyan");
			// Kijun uses the same midpoint over KIJUNPERIOD bars.
			FormulaData fLine7 = (FormulaBase.HHV(base.H, this.KIJUNPERIOD) + FormulaBase.LLV(base.L, this.KIJUNPERIOD)) / 2.0;
			fLine7.Name = "Kijun";
			fLine7.SetAttrs("ColorMagenta");
			// CHIKOU_PLT == 0.0 is a plain C# bool evaluated once per run, so the whole series is
			// either NaN or the shifted close. The negative offset makes REF read the close
			// KIJUNPERIOD bars after each bar rather than before it.
			FormulaData fLine8 = FormulaBase.IF(this.CHIKOU_PLT == 0.0, double.NaN, FormulaBase.REF(this.C, -this.KIJUNPERIOD));
			fLine8.Name = "Chikou";
			fLine8.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair. The fills and the DALDARA 23 rule use them;
			// they are not returned as plotted lines.
			FormulaData fLine9 = FormulaBase.MIN(new FormulaData[]
			{
				fLine6,
				fLine7
			});
			fLine9.Name = "MnTK";
			FormulaData fLine10 = FormulaBase.MAX(new FormulaData[]
			{
				fLine6,
				fLine7
			});
			fLine10.Name = "MxTK";
			(fLine6 >= fLine7).Name = "BLTK";
			(fLine6 < fLine7).Name = "BRTK";
			// SenkouA averages Tenkan and Kijun and then lags the result KIJUNPERIOD bars. With
			// Kijun 26, SenkouA on a bar is the Tenkan/Kijun mean from 26 bars earlier.
			FormulaData fLine11 = FormulaBase.REF((fLine6 + fLine7) / 2.0, this.KIJUNPERIOD);
			fLine11.Name = "SenkouA";
			fLine11.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD and applies the same lag,
			// so both cloud edges come from the same earlier bar.
			FormulaData fLine12 = FormulaBase.REF((FormulaBase.HHV(base.H, 2.0 * this.KIJUNPERIOD) + FormulaBase.LLV(base.L, 2.0 * this.KIJUNPERIOD)) / 2.0, this.KIJUNPERIOD);
			fLine12.Name = "SenkouB";
			fLine12.SetAttrs("Colorred");
			// MnSAB and MxSAB are the lower and upper cloud edges, whichever Senkou line is on
			// top. The first two fills test against them.
			FormulaData fLine13 = FormulaBase.MIN(new FormulaData[]
			{
				fLine11,
				fLine12
			});
			fLine13.Name = "MnSAB";
			FormulaData fLine14 = FormulaBase.MAX(new FormulaData[]
			{
				fLine11,
				fLine12
			});
			fLine14.Name = "MxSAB";
			(fLine11 >= fLine12).Name = "BLSAB";
			(fLine11 < fLine12).Name = "BRSAB";
			// This fill appears only where both Tenkan and Kijun (their minimum) sit above the
			// cloud top. It spans from the lower of the pair up to that top.
			FormulaData fLine15 = base.FILLRGN(fLine9 > fLine14, fLine9, fLine14);
			fLine15.SetAttrs("Brush#307FFF00");
			// In the mirror case, where even the higher of Tenkan and Kijun is below the cloud
			// bottom, the fill spans from it down to the cloud bottom.
			FormulaData fLine16 = base.FILLRGN(fLine10 < fLine13, fLine10, fLine13);
			fLine16.SetAttrs("Brush#30F4A460");
			// The two cloud fills exclude each other: SenkouA above SenkouB uses one brush,
			// SenkouB above SenkouA the other, and bars where they are equal get neither.
			FormulaData fLine17 = base.FILLRGN(fLine11 > fLine12, fLine11, fLine12);
			fLine17.SetAttrs("Brush#300000FF");
			FormulaData fLine18 = base.FILLRGN(fLine12 > fLine11, fLine11, fLine12);
			fLine18.SetAttrs("Brush#30FF0000");
			// Tenkan against Kijun gets the same exclusive two-brush split, again with nothing
			// drawn where they are equal.
			FormulaData fLine19 = base.FILLRGN(fLine6 > fLine7, fLine6, fLine7);
			fLine19.SetAttrs("Brush#3500FFFF");
			FormulaData fLine20 = base.FILLRGN(fLine7 > fLine6, fLine6, fLine7);
			fLine20.SetAttrs("Brush#30FF00FF");
			base.SETTEXTVISIBLE(fLine6, false);
			base.SETTEXTVISIBLE(fLine7, false);
			base.SETTEXTVISIBLE(fLine8, false);
			base.SETTEXTVISIBLE(fLine11, false);
			base.SETTEXTVISIBLE(fLine12, false);
			// DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one bar more.
			// PLmx and PLmn are the larger and smaller of the two, and the DALDARA 22 rule tests
			// against them.
			FormulaData fLine21 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / 3.0, 3.0), 1.0);
			fLine21.Name = "DD";
			fLine21.SetAttrs("Width2,ColorDarkGreen");
			FormulaData fLine22 = FormulaBase.REF(fLine21, 1.0);
			fLine22.Name = "DD1";
			fLine22.SetAttrs("Width2,ColorDarkGreen");
			// WD is the same lagged typical-price average over 15 bars. It is returned for
			// plotting, but no colouring rule reads it.
			FormulaData fLine23 = FormulaBase.REF(FormulaBase.MA((this.H + this.L + this.C) / 3.0, 15.0), 1.0);
			fLine23.Name = "WD";
			fLine23.SetAttrs("Width3,ColorRed");
			FormulaData fLine24 = FormulaBase.MAX(new FormulaData[]
			{
				fLine21,
				fLine22
			});
			fLine24.Name = "PLmx";
			FormulaData fLine25 = FormulaBase.MIN(new FormulaData[]
			{
				fLine21,
				fLine22
			});
			fLine25.Name = "PLmn";
			base.SETTEXTVISIBLE(fLine21, false);
			base.SETTEXTVISIBLE(fLine22, false);
			base.SETTEXTVISIBLE(fLine23, false);
			// Because DD1 is DD one bar earlier, these fills show DD's direction: one brush where
			// DD rose, the other where it fell, and none where it is unchanged.
			FormulaData fLine26 = base.FILLRGN(fLine21 > fLine22, fLine21, fLine22);
			fLine26.SetAttrs("Brush#5000FF00");
			FormulaData fLine27 = base.FILLRGN(fLine21 < fLine22, fLine21, fLine22);
			fLine27.SetAttrs("Brush#80008000");
			// Each bar adds VOL when the close rose, subtracts it when the close fell and adds 0
			// when unchanged, and SUM with period 0 totals these contributions into OBV. For
			// example, closes 10, 11, 11, 9 with volumes 100, 200, 300, 400 contribute +200, 0 and
			// −400 on the last three bars.
			FormulaData fLine28 = FormulaBase.SUM(FormulaBase.IF(this.CLOSE > FormulaBase.REF(this.CLOSE, 1.0), this.VOL, FormulaBase.IF(this.CLOSE < FormulaBase.REF(this.CLOSE, 1.0), -this.VOL, 0.0)), 0.0);
			fLine28.Name = "OBV";
			fLine28.SetAttrs("Width2");
			// M1 to M20 average OBV over 4, 8, … 80 bars, so Mk uses 4k bars and the longest needs
			// 80 bars of OBV.
			FormulaData fLine29 = FormulaBase.MA(fLine28, 4.0);
			fLine29.Name = "M1";
			FormulaData fLine30 = FormulaBase.MA(fLine28, 8.0);
			fLine30.Name = "M2";
			FormulaData fLine31 = FormulaBase.MA(fLine28, 12.0);
			fLine31.Name = "M3";
			FormulaData fLine32 = FormulaBase.MA(fLine28, 16.0);
			fLine32.Name = "M4";
			FormulaData fLine33 = FormulaBase.MA(fLine28, 20.0);
			fLine33.Name = "M5";
			FormulaData fLine34 = FormulaBase.MA(fLine28, 24.0);
			fLine34.Name = "M6";
			FormulaData fLine35 = FormulaBase.MA(fLine28, 28.0);
			fLine35.Name = "M7";
			FormulaData fLine36 = FormulaBase.MA(fLine28, 32.0);
			fLine36.Name = "M8";
			FormulaData fLine37 = FormulaBase.MA(fLine28, 36.0);
			fLine37.Name = "M9";
			FormulaData fLine38 = FormulaBase.MA(fLine28, 40.0);
			fLine38.Name = "M10";
			FormulaData fLine39 = FormulaBase.MA(fLine28, 44.0);
			fLine39.Name = "M11";
			FormulaData fLine40 = FormulaBase.MA(fLine28, 48.0);
			fLine40.Name = "M12";
			FormulaData fLine41 = FormulaBase.MA(fLine28, 52.0);
			fLine41.Name = "M13";
			FormulaData fLine42 = FormulaBase.MA(fLine28, 56.0);
			fLine42.Name = "M14";
			FormulaData fLine43 = FormulaBase.MA(fLine28, 60.0);
			fLine43.Name = "M15";
			FormulaData fLine44 = FormulaBase.MA(fLine28, 64.0);
			fLine44.Name = "M16";
			FormulaData fLine45 = FormulaBase.MA(fLine28, 68.0);
			fLine45.Name = "M17";
			FormulaData fLine46 = FormulaBase.MA(fLine28, 72.0);
			fLine46.Name = "M18";
			FormulaData fLine47 = FormulaBase.MA(fLine28, 76.0);
			fLine47.Name = "M19";
			FormulaData fLine48 = FormulaBase.MA(fLine28, 80.0);
			fLine48.Name = "M20";
			// Ak is 1 when OBV is at or above Mk and 0 otherwise, so a tie counts as above.
			FormulaData fLine49 = FormulaBase.IF(fLine28 >= fLine29, 1.0, 0.0);
			fLine49.Name = "A1";
			FormulaData fLine50 = FormulaBase.IF(fLine28 >= fLine30, 1.0, 0.0);
			fLine50.Name = "A2";
			FormulaData fLine51 = FormulaBase.IF(fLine28 >= fLine31, 1.0, 0.0);
			fLine51.Name = "A3";
			FormulaData fLine52 = FormulaBase.IF(fLine28 >= fLine32, 1.0, 0.0);
			fLine52.Name = "A4";
			FormulaData fLine53 = FormulaBase.IF(fLine28 >= fLine33, 1.0, 0.0);
			fLine53.Name = "A5";
			FormulaData fLine54 = FormulaBase.IF(fLine28 >= fLine34, 1.0, 0.0);
			fLine54.Name = "A6";
			FormulaData fLine55 = FormulaBase.IF(fLine28 >= fLine35, 1.0, 0.0);
			fLine55.Name = "A7";
			FormulaData fLine56 = FormulaBase.IF(fLine28 >= fLine36, 1.0, 0.0);
			fLine56.Name = "A8";
			FormulaData fLine57 = FormulaBase.IF(fLine28 >= fLine37, 1.0, 0.0);
			fLine57.Name = "A9";
			FormulaData fLine58 = FormulaBase.IF(fLine28 >= fLine38, 1.0, 0.0);
			fLine58.Name = "A10";
			FormulaData fLine59 = FormulaBase.IF(fLine28 >= fLine39, 1.0, 0.0);
			fLine59.Name = "A11";
			FormulaData fLine60 = FormulaBase.IF(fLine28 >= fLine40, 1.0, 0.0);
			fLine60.Name = "A12";
			FormulaData fLine61 = FormulaBase.IF(fLine28 >= fLine41, 1.0, 0.0);
			fLine61.Name = "A13";
			FormulaData fLine62 = FormulaBase.IF(fLine28 >= fLine42, 1.0, 0.0);
			fLine62.Name = "A14";
			FormulaData fLine63 = FormulaBase.IF(fLine28 >= fLine43, 1.0, 0.0);
			fLine63.Name = "A15";
			FormulaData fLine64 = FormulaBase.IF(fLine28 >= fLine44, 1.0, 0.0);
			fLine64.Name = "A16";
			FormulaData fLine65 = FormulaBase.IF(fLine28 >= fLine45, 1.0, 0.0);
			fLine65.Name = "A17";
			FormulaData fLine66 = FormulaBase.IF(fLine28 >= fLine46, 1.0, 0.0);
			fLine66.Name = "A18";
			FormulaData fLine67 = FormulaBase.IF(fLine28 >= fLine47, 1.0, 0.0);
			fLine67.Name = "A19";
			FormulaData fLine68 = FormulaBase.IF(fLine28 >= fLine48, 1.0, 0.0);
			fLine68.Name = "A20";
			// Total counts how many of the twenty averages OBV is at or above, from 0 to 20. If
			// OBV clears only the 4- to 24-bar averages, A1 to A6 are 1 and Total is 6.
			FormulaData fLine69 = fLine49 + fLine50 + fLine51 + fLine52 + fLine53 + fLine54 + fLine55 + fLine56 + fLine57 + fLine58 + fLine59 + fLine60 + fLine61 + fLine62 + fLine63 + fLine64 + fLine65 + fLine66 + fLine67 + fLine68;
			fLine69.Name = "Total";
			fLine69.SetAttrs("Width3,ColorBlack");
			FormulaData fLine70 = FormulaBase.MA(fLine69, 5.0);
			fLine70.Name = "TotalA";
			fLine70.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are exact complements (≥ versus <), so an unchanged close counts
			// as up. Every colouring rule uses them to choose between the white-brush and the
			// solid-brush variant.
			FormulaData fLine71 = this.CLOSE >= FormulaBase.REF(this.CLOSE, 1.0);
			fLine71.Name = "Closeup";
			FormulaData fLine72 = this.CLOSE < FormulaBase.REF(this.CLOSE, 1.0);
			fLine72.Name = "CloseDn";
			// In rules 2 to 21, DALDARA = k tests A(k−1), the OBV average of period 4×(k−1). For
			// example, DALDARA = 5 tests A4, the 16-bar average. Rule 1 instead compares Total with
			// its value one bar earlier. DALDARA is compared for exact equality, so a fractional value
			// matches no branch and the result is NaN, which draws no bar.
			FormulaData fLine73 = FormulaBase.IF(this.DALDARA == 1.0 & fLine69 < FormulaBase.REF(fLine69, 1.0) & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 2.0 & fLine49 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 3.0 & fLine50 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 4.0 & fLine51 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 5.0 & fLine52 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 6.0 & fLine53 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 7.0 & fLine54 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 8.0 & fLine55 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 9.0 & fLine56 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 10.0 & fLine57 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 11.0 & fLine58 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 12.0 & fLine59 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 13.0 & fLine60 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 14.0 & fLine61 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 15.0 & fLine62 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 16.0 & fLine63 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 17.0 & fLine64 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 18.0 & fLine65 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 19.0 & fLine66 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 20.0 & fLine67 == 0.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 21.0 & fLine68 == 0.0 & fLine71, this.STOCK, double.NaN)))))))))))))))))))));
			// AA1 marks bars where the selected OBV test fails and the close rose. The test fails
			// when the chosen Ak is 0, or for rule 1 when Total fell from the previous bar. Only
			// one DALDARA branch can match, so the order of the nested IFs does not change the
			// result.
			fLine73.Name = "AA1";
			fLine73.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 uses AA1's failing test with CloseDn and is drawn as a solid dark-red bar.
			FormulaData fLine74 = FormulaBase.IF(this.DALDARA == 1.0 & fLine69 < FormulaBase.REF(fLine69, 1.0) & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 2.0 & fLine49 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 3.0 & fLine50 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 4.0 & fLine51 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 5.0 & fLine52 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 6.0 & fLine53 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 7.0 & fLine54 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 8.0 & fLine55 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 9.0 & fLine56 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 10.0 & fLine57 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 11.0 & fLine58 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 12.0 & fLine59 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 13.0 & fLine60 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 14.0 & fLine61 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 15.0 & fLine62 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 16.0 & fLine63 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 17.0 & fLine64 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 18.0 & fLine65 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 19.0 & fLine66 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 20.0 & fLine67 == 0.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 21.0 & fLine68 == 0.0 & fLine72, this.STOCK, double.NaN)))))))))))))))))))));
			fLine74.Name = "AA2";
			fLine74.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 take the passing case (Ak is 1, or Total did not fall) with an up or
			// down close. For rules 1 to 21, the four series split the bars by fail/pass and
			// up/down, so at most one of them carries any given bar.
			FormulaData fLine75 = FormulaBase.IF(this.DALDARA == 1.0 & fLine69 >= FormulaBase.REF(fLine69, 1.0) & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 2.0 & fLine49 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 3.0 & fLine50 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 4.0 & fLine51 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 5.0 & fLine52 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 6.0 & fLine53 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 7.0 & fLine54 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 8.0 & fLine55 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 9.0 & fLine56 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 10.0 & fLine57 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 11.0 & fLine58 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 12.0 & fLine59 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 13.0 & fLine60 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 14.0 & fLine61 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 15.0 & fLine62 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 16.0 & fLine63 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 17.0 & fLine64 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 18.0 & fLine65 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 19.0 & fLine66 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 20.0 & fLine67 == 1.0 & fLine71, this.STOCK, FormulaBase.IF(this.DALDARA == 21.0 & fLine68 == 1.0 & fLine71, this.STOCK, double.NaN)))))))))))))))))))));
			fLine75.Name = "AA3";
			fLine75.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fLine76 = FormulaBase.IF(this.DALDARA == 1.0 & fLine69 >= FormulaBase.REF(fLine69, 1.0) & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 2.0 & fLine49 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 3.0 & fLine50 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 4.0 & fLine51 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 5.0 & fLine52 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 6.0 & fLine53 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 7.0 & fLine54 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 8.0 & fLine55 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 9.0 & fLine56 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 10.0 & fLine57 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 11.0 & fLine58 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 12.0 & fLine59 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 13.0 & fLine60 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 14.0 & fLine61 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 15.0 & fLine62 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 16.0 & fLine63 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 17.0 & fLine64 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 18.0 & fLine65 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 19.0 & fLine66 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 20.0 & fLine67 == 1.0 & fLine72, this.STOCK, FormulaBase.IF(this.DALDARA == 21.0 & fLine68 == 1.0 & fLine72, this.STOCK, double.NaN)))))))))))))))))))));
			fLine76.Name = "AA4";
			fLine76.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Rule 22 places the close against the two short averages: below PLmn is red, at or
			// above PLmx is blue, between them (or on PLmn) is gold. A close exactly on PLmn,
			// below PLmx, is gold.
			FormulaData fLine77 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE < fLine25 & fLine71, this.STOCK, double.NaN);
			fLine77.Name = "AA5";
			fLine77.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData fLine78 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE < fLine25 & fLine72, this.STOCK, double.NaN);
			fLine78.Name = "AA6";
			fLine78.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData fLine79 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE >= fLine24 & fLine71, this.STOCK, double.NaN);
			fLine79.Name = "AA7";
			fLine79.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fLine80 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE >= fLine24 & fLine72, this.STOCK, double.NaN);
			fLine80.Name = "AA8";
			fLine80.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData fLine81 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE >= fLine25 & this.CLOSE < fLine24 & fLine71, this.STOCK, double.NaN);
			fLine81.Name = "AA9";
			fLine81.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData fLine82 = FormulaBase.IF(this.DALDARA == 22.0 & this.CLOSE >= fLine25 & this.CLOSE < fLine24 & fLine72, this.STOCK, double.NaN);
			fLine82.Name = "AA10";
			fLine82.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Rule 23 makes the same three-way split against the Tenkan/Kijun pair (MnTK, MxTK),
			// not against the shifted cloud edges. A close exactly on MnTK, below MxTK, is gold.
			FormulaData fLine83 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE < fLine9 & fLine71, this.STOCK, double.NaN);
			fLine83.Name = "AA11";
			fLine83.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData fLine84 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE < fLine9 & fLine72, this.STOCK, double.NaN);
			fLine84.Name = "AA12";
			fLine84.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData fLine85 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE >= fLine10 & fLine71, this.STOCK, double.NaN);
			fLine85.Name = "AA13";
			fLine85.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData fLine86 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE >= fLine10 & fLine72, this.STOCK, double.NaN);
			fLine86.Name = "AA14";
			fLine86.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData fLine87 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE >= fLine9 & this.CLOSE < fLine10 & fLine71, this.STOCK, double.NaN);
			fLine87.Name = "AA15";
			fLine87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData fLine88 = FormulaBase.IF(this.DALDARA == 23.0 & this.CLOSE >= fLine9 & this.CLOSE < fLine10 & fLine72, this.STOCK, double.NaN);
			fLine88.Name = "AA16";
			fLine88.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			base.SETTEXTVISIBLE(fLine73, false);
			base.SETTEXTVISIBLE(fLine74, false);
			base.SETTEXTVISIBLE(fLine75, false);
			base.SETTEXTVISIBLE(fLine76, false);
			base.SETTEXTVISIBLE(fLine77, false);
			base.SETTEXTVISIBLE(fLine78, false);
			base.SETTEXTVISIBLE(fLine79, false);
			base.SETTEXTVISIBLE(fLine80, false);
			base.SETTEXTVISIBLE(fLine81, false);
			base.SETTEXTVISIBLE(fLine82, false);
			base.SETTEXTVISIBLE(fLine83, false);
			base.SETTEXTVISIBLE(fLine84, false);
			base.SETTEXTVISIBLE(fLine85, false);
			base.SETTEXTVISIBLE(fLine86, false);
			base.SETTEXTVISIBLE(fLine87, false);
			base.SETTEXTVISIBLE(fLine88, false);
			// The package holds 37 series in this order: five bands, Tenkan, Kijun, Chikou, the
			// two Senkou lines, six cloud fills, DD, DD1 and WD with their two fills, then the
			// sixteen AA colourings. PLmx, PLmn, OBV, its averages and Total are computed but not
			// returned.
			return new FormulaPackage(new FormulaData[]
			{
				fLine,
				fLine2,
				fLine3,
				fLine4,
				fLine5,
				fLine6,
				fLine7,
				fLine8,
				fLine11,
				fLine12,
				fLine15,
				fLine16,
				fLine17,
				fLine18,
				fLine19,
				fLine20,
				fLine21,
				fLine22,
				fLine23,
				fLine26,
				fLine27,
				fLine73,
				fLine74,
				fLine75,
				fLine76,
				fLine77,
				fLine78,
				fLine79,
				fLine80,
				fLine81,
				fLine82,
				fLine83,
				fLine84,
				fLine85,
				fLine86,
				fLine87,
				fLine88
			}, "");
		}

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
