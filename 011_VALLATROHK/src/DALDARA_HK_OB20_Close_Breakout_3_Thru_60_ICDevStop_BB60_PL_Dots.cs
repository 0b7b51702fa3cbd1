/*
 * Draws a chart overlay from price bars: a lagged typical-price band with deviation envelopes,
 * seven range-based levels whose side flips on a score for how the close ranks against four
 * Ichimoku lines, short pivot lines with fills, and bar recolouring picked by the DALDARA input.
 * Run is the single entry point. It stores the data provider, derives every series in one pass
 * with later series reading earlier ones, and returns the plotted subset. The name Total is
 * reused: it first holds the ordering score that picks each Val level's side, then a count of
 * twenty breakout tests that recolouring mode 1 compares with its previous bar. The seven public
 * fields are the inputs Run reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System;

namespace VALLATRO.HK
{
	//DALDARA_HK_OB20_Close_Breakout_3_Thru_60_ICDevStop_BB60_PL_Dots
	//DALDARA_HK_OB20_Close_Breakout_3_Thru_60_ICDevStop_BB60_PL_Dots
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Close_Breakout_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for the typical-price average behind MID and for the close deviation behind all
		/// four envelope lines.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner envelope HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier for the outer envelope HL2 and LL2. Its allowed range overlaps
		/// PZ1's, so PZ1 can be the larger; with PZ1 at 3 and PZ2 at 1.8, HL sits outside HL2.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// High-low window for Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// High-low window for Kijun. It is also the lag of both Senkou lines and the look-ahead of
		/// Chikou, and twice it is the SenkouB window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// When 0, Chikou is NaN on every bar; any other value fills it with the close KIJUNPERIOD
		/// bars ahead.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Recolouring mode selector, read only by the AA series near the end of Run.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers the seven inputs as default, minimum and maximum. DALDARA picks the bar-colouring
		/// mode: 1 compares the breakout count with the bar before, 2 to 21 use breakout test A1 to
		/// A20, 22 uses the short pivot lines and 23 uses Tenkan and Kijun. Any other value,
		/// including the allowed 0, matches no mode, so every AA series is NaN and no bar is
		/// recoloured.
		/// </summary>
		public DALDARA_HK_OB20_Close_Breakout_3_Thru_60_ICDevStop_BB60_PL_Dots() : base()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			// PZ1 (default 1) and PZ2 (default 2) have overlapping ranges, 0.8 to 3 and 1.8 to 4,
			// so the inner and outer envelopes can swap places.
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA is compared with whole numbers using ==, so it needs an exact value to
			// select a mode.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Every FormulaData is a whole series over all bars, so the arithmetic, comparisons and IF
		/// calls below act bar by bar. The method builds the series in the order written and
		/// returns only those listed in the final package.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This assignment comes first because every H, L, C and CLOSE series below is read
			// after it.
			base.DataProvider = DP;

			// REF(..., 1) shifts the BBN-bar average of (H+L+C)/3 back one bar, so MID on a bar
			// uses only earlier bars. For example, typical prices averaging 100 over the prior 60
			// bars give MID 100.
			FormulaData MID = REF(MA((this.H + this.L + this.C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation is the population STDP of the current bar's close over BBN bars and is
			// not lagged like MID. With MID 100, deviation 2 and PZ1 1, HL is 102 and LL is 98.
			FormulaData HL = MID + (PZ1 * STDP(this.CLOSE, BBN));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - (PZ1 * STDP(this.CLOSE, BBN));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// Same construction with PZ2. At the default 2 and deviation 2, HL2 is 104 and LL2 is
			// 96.
			FormulaData HL2 = MID + (PZ2 * STDP(this.CLOSE, BBN));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - (PZ2 * STDP(this.CLOSE, BBN));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Hides the value text of the five band lines.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 110 and low of 100 gives 105.
			FormulaData Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars, 26 by default.
			FormulaData Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads forward, so each bar gets the close from KIJUNPERIOD
			// bars later. The last KIJUNPERIOD bars then have no later close to read.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// On each bar this shows the Tenkan-Kijun midpoint computed KIJUNPERIOD bars earlier.
			// At the default it is the value from 26 bars back.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The high-low midpoint uses a window of twice KIJUNPERIOD (52 by default) and is then
			// lagged by KIJUNPERIOD, like SenkouA.
			FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// The lower and upper of Tenkan and Kijun, used as the band edges in recolouring mode
			// 23.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			// SMA1 to SMA5 are the five series ranked below: the close, Tenkan, Kijun, SenkouA and
			// SenkouB.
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
			// Scores 10 only when the five strictly descend from close through Tenkan, Kijun and
			// SenkouA to SenkouB. Every Con test below is a full strict chain of all five series,
			// so a tie between any two makes that test 0, and two different chains cannot both
			// hold on one bar.
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// Each group sums its chains, and each chain adds its group's value when it holds. The
			// four chains here all differ, so P9 is 9 or 0.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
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
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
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
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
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
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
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
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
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
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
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
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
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
			// The fully reversed order, SenkouB over SenkouA over Kijun over Tenkan over close,
			// scores -10.
			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = "M10";
			// Adds all groups into one score per bar. Close 110, Tenkan 108, Kijun 106, SenkouA
			// 104 and SenkouB 102 match only the P10 chain, so Total is 10. An ordering that no
			// chain lists, or any tie, leaves Total at 0.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// The score one bar earlier.
			FormulaData RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");

			// Twenty-bar average of the two-bar range, meaning the higher high of this bar and the
			// one before minus the lower low. For example, highs of 110 and 108 with lows of 105
			// and 104 give a range of 6 on that bar.
			FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
			AVTR.Name = "AVTR";
			// Sample STD of the same two-bar range over 20 bars. The band above uses STDP instead.
			FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
			SD.Name = "SD";
			// Bull levels sit below each bar's high by AVTR plus or minus a multiple of SD, and
			// each takes the highest such value over 20 bars. The offsets run from minus 3 SD for
			// BLV7 to plus 3 SD for BLV1. On one bar with H 110, AVTR 4 and SD 1, the inputs are
			// 103 for BLV7 through 109 for BLV1.
			FormulaData BLV7 = HHV(this.H - AVTR - (3 * SD), 20);
			BLV7.Name = "BLV7";
			// Bear levels mirror the bull levels above each bar's low and take the lowest over 20
			// bars. With L 100, AVTR 4 and SD 1, the inputs run from 107 for BrV7 down to 101 for
			// BrV1.
			FormulaData BrV7 = LLV(this.L + AVTR + (3 * SD), 20);
			BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(this.H - AVTR - (2 * SD), 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(this.L + AVTR + (2 * SD), 20);
			BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(this.H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(this.L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(this.H - AVTR, 20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(this.L + AVTR, 20);
			BrV4.Name = "BrV4";
			FormulaData BLV3 = HHV(this.H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(this.L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(this.H - AVTR + (2 * SD), 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(this.L + AVTR - (2 * SD), 20);
			BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(this.H - AVTR + (3 * SD), 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(this.L + AVTR - (3 * SD), 20);
			BrV1.Name = "BrV1";
			// This Total is still the ordering score, because Total is only overwritten further
			// down. Moving these lines after that point would make Total 0 or more on every bar
			// and pin every level to its bull side. A score of exactly 0 counts as bullish.
			FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");
			// A condition of 1 fills on every bar. Each of the six fills spans two adjacent Val
			// lines, covering the band from Val1 to Val7.
			FormulaData VS1 = FILLRGN(1, Val1, Val2);
			VS1.SetAttrs("Brush#45FFD700");
			FormulaData VS2 = FILLRGN(1, Val2, Val3);
			VS2.SetAttrs("Brush#55ADFF2F");
			FormulaData VS3 = FILLRGN(1, Val3, Val4);
			VS3.SetAttrs("Brush#35008000");
			FormulaData VS4 = FILLRGN(1, Val4, Val5);
			VS4.SetAttrs("Brush#30FF0000");
			FormulaData VS5 = FILLRGN(1, Val5, Val6);
			VS5.SetAttrs("Brush#2000FFFF");
			FormulaData VS6 = FILLRGN(1, Val6, Val7);
			VS6.SetAttrs("Brush#30D3D3D3");
			// Hides the value text of the seven level lines.
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);

			// Previous bar's 3-bar average of the typical price. DD1 below is the same value one
			// bar further back.
			FormulaData DD = REF(MA((this.H + this.L + this.C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Previous bar's 15-bar average of the typical price.
			FormulaData WD = REF(MA((this.H + this.L + this.C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of the two short pivot lines, used as the band edges in recolouring
			// mode 22.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Green fill when DD is above DD1 and the second fill when it is below. Where DD
			// equals DD1, neither fill draws on that bar.
			FormulaData PLTG = FILLRGN(DD > DD1, DD, DD1);
			PLTG.SetAttrs("Brush#5000FF00");
			FormulaData PLTR = FILLRGN(DD < DD1, DD, DD1);
			PLTR.SetAttrs("Brush#80008000");
			// Breakout test over a 3-bar window: the close must clear the lowest low by twice the
			// 10-bar ATR. With a 3-bar low of 100 and ATR 2.5, the close must exceed 105. B1
			// mirrors this below a 3-bar high of 110, needing a close under 105.
			FormulaData A1 = this.C > LLV(this.L, 3) + 2 * ATR(10);
			A1.Name = "A1";
			FormulaData B1 = this.C < HHV(this.H, 3) - 2 * ATR(10);
			B1.Name = "B1";
			// Gives 1 when the latest bar where A1 held is more recent than the latest bar where
			// B1 held. If both last held on the same bar, the result is 0.
			FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);
			AB1.Name = "AB1";
			AB1.SetAttrs("Colorstick");
			// Tests 2 to 20 repeat the same pattern, with windows growing by 3 bars each time up
			// to 60. ATR stays at 10 bars throughout.
			FormulaData A2 = this.C > LLV(this.L, 6) + 2 * ATR(10);
			A2.Name = "A2";
			FormulaData B2 = this.C < HHV(this.H, 6) - 2 * ATR(10);
			B2.Name = "B2";
			FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);
			AB2.Name = "AB2";
			AB2.SetAttrs("Colorstick");
			FormulaData A3 = this.C > LLV(this.L, 9) + 2 * ATR(10);
			A3.Name = "A3";
			FormulaData B3 = this.C < HHV(this.H, 9) - 2 * ATR(10);
			B3.Name = "B3";
			FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);
			AB3.Name = "AB3";
			AB3.SetAttrs("Colorstick");
			FormulaData A4 = this.C > LLV(this.L, 12) + 2 * ATR(10);
			A4.Name = "A4";
			FormulaData B4 = this.C < HHV(this.H, 12) - 2 * ATR(10);
			B4.Name = "B4";
			FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);
			AB4.Name = "AB4";
			AB4.SetAttrs("Colorstick");
			FormulaData A5 = this.C > LLV(this.L, 15) + 2 * ATR(10);
			A5.Name = "A5";
			FormulaData B5 = this.C < HHV(this.H, 15) - 2 * ATR(10);
			B5.Name = "B5";
			FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
			AB5.Name = "AB5";
			AB5.SetAttrs("Colorstick");
			FormulaData A6 = this.C > LLV(this.L, 18) + 2 * ATR(10);
			A6.Name = "A6";
			FormulaData B6 = this.C < HHV(this.H, 18) - 2 * ATR(10);
			B6.Name = "B6";
			FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);
			AB6.Name = "AB6";
			AB6.SetAttrs("Colorstick");
			FormulaData A7 = this.C > LLV(this.L, 21) + 2 * ATR(10);
			A7.Name = "A7";
			FormulaData B7 = this.C < HHV(this.H, 21) - 2 * ATR(10);
			B7.Name = "B7";
			FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);
			AB7.Name = "AB7";
			AB7.SetAttrs("Colorstick");
			FormulaData A8 = this.C > LLV(this.L, 24) + 2 * ATR(10);
			A8.Name = "A8";
			FormulaData B8 = this.C < HHV(this.H, 24) - 2 * ATR(10);
			B8.Name = "B8";
			FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);
			AB8.Name = "AB8";
			AB8.SetAttrs("Colorstick");
			FormulaData A9 = this.C > LLV(this.L, 27) + 2 * ATR(10);
			A9.Name = "A9";
			FormulaData B9 = this.C < HHV(this.H, 27) - 2 * ATR(10);
			B9.Name = "B9";
			FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);
			AB9.Name = "AB9";
			AB9.SetAttrs("Colorstick");
			FormulaData A10 = this.C > LLV(this.L, 30) + 2 * ATR(10);
			A10.Name = "A10";
			FormulaData B10 = this.C < HHV(this.H, 30) - 2 * ATR(10);
			B10.Name = "B10";
			FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
			AB10.Name = "AB10";
			AB10.SetAttrs("Colorstick");
			FormulaData A11 = this.C > LLV(this.L, 33) + 2 * ATR(10);
			A11.Name = "A11";
			FormulaData B11 = this.C < HHV(this.H, 33) - 2 * ATR(10);
			B11.Name = "B11";
			FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0);
			AB11.Name = "AB11";
			AB11.SetAttrs("Colorstick");
			FormulaData A12 = this.C > LLV(this.L, 36) + 2 * ATR(10);
			A12.Name = "A12";
			FormulaData B12 = this.C < HHV(this.H, 36) - 2 * ATR(10);
			B12.Name = "B12";
			FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0);
			AB12.Name = "AB12";
			AB12.SetAttrs("Colorstick");
			FormulaData A13 = this.C > LLV(this.L, 39) + 2 * ATR(10);
			A13.Name = "A13";
			FormulaData B13 = this.C < HHV(this.H, 39) - 2 * ATR(10);
			B13.Name = "B13";
			FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0);
			AB13.Name = "AB13";
			AB13.SetAttrs("Colorstick");
			FormulaData A14 = this.C > LLV(this.L, 42) + 2 * ATR(10);
			A14.Name = "A14";
			FormulaData B14 = this.C < HHV(this.H, 42) - 2 * ATR(10);
			B14.Name = "B14";
			FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0);
			AB14.Name = "AB14";
			AB14.SetAttrs("Colorstick");
			FormulaData A15 = this.C > LLV(this.L, 45) + 2 * ATR(10);
			A15.Name = "A15";
			FormulaData B15 = this.C < HHV(this.H, 45) - 2 * ATR(10);
			B15.Name = "B15";
			FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
			AB15.Name = "AB15";
			AB15.SetAttrs("Colorstick");
			FormulaData A16 = this.C > LLV(this.L, 48) + 2 * ATR(10);
			A16.Name = "A16";
			FormulaData B16 = this.C < HHV(this.H, 48) - 2 * ATR(10);
			B16.Name = "B16";
			FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0);
			AB16.Name = "AB16";
			AB16.SetAttrs("Colorstick");
			FormulaData A17 = this.C > LLV(this.L, 51) + 2 * ATR(10);
			A17.Name = "A17";
			FormulaData B17 = this.C < HHV(this.H, 51) - 2 * ATR(10);
			B17.Name = "B17";
			FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0);
			AB17.Name = "AB17";
			AB17.SetAttrs("Colorstick");
			FormulaData A18 = this.C > LLV(this.L, 54) + 2 * ATR(10);
			A18.Name = "A18";
			FormulaData B18 = this.C < HHV(this.H, 54) - 2 * ATR(10);
			B18.Name = "B18";
			FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0);
			AB18.Name = "AB18";
			AB18.SetAttrs("Colorstick");
			FormulaData A19 = this.C > LLV(this.L, 57) + 2 * ATR(10);
			A19.Name = "A19";
			FormulaData B19 = this.C < HHV(this.H, 57) - 2 * ATR(10);
			B19.Name = "B19";
			FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0);
			AB19.Name = "AB19";
			AB19.SetAttrs("Colorstick");
			FormulaData A20 = this.C > LLV(this.L, 60) + 2 * ATR(10);
			A20.Name = "A20";
			FormulaData B20 = this.C < HHV(this.H, 60) - 2 * ATR(10);
			B20.Name = "B20";
			FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
			AB20.Name = "AB20";
			AB20.SetAttrs("Colorstick");
			// Overwrites Total with the count of AB flags, which ranges from 0 to 20. The Val
			// lines above keep the earlier score series. From here on, Total means this count.
			Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the breakout count.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// An unchanged close counts as up. With CloseDn strictly lower, each bar that has a
			// prior close falls in exactly one of the two.
			FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Mode 1 marks bars where the breakout count fell from the bar before. Modes 2 to 21
			// mark bars where test A(DALDARA-1) does not hold. The first IF branch that matches
			// decides, and a mode that matches nothing gives NaN, which leaves the bar as it is.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// Bars with an up close get a white fill and a coloured outline, and bars with a down
			// close get a solid fill. This split repeats in every AA pair.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mirrors AA1 and AA2 with the opposite test. Mode 1 picks bars where the count held
			// or rose, and modes 2 to 21 pick bars where the A test holds; mode 5, for instance,
			// reads A4 and its 12-bar window. A count of 14 after 12 lands here, while 12 after 14
			// lands in AA1 or AA2.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 colours bars below the pivot zone red, at or above its top blue, and
			// inside it (or on PLmn) gold. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & this.CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & this.CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With DD 101 and DD1 99, PLmn is 99 and PLmx is 101. A close of 98.5 then goes to AA5
			// or AA6, 101 to AA7 or AA8, and 100 to AA9 or AA10.
			FormulaData AA7 = IF(DALDARA == 22 & this.CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & this.CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split against the smaller and larger of Tenkan
			// and Kijun. A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & this.CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & this.CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & this.CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & this.CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of all sixteen recolouring series.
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

			// Only these 39 series are returned. Tenkan, Kijun, the scores, the breakout tests and
			// both Totals feed them but are not in the array themselves.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, VS1, VS2, VS3, VS4, VS5, VS6, DD, DD1, WD, PLTG, PLTR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// The display name is a fixed string, unrelated to the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
