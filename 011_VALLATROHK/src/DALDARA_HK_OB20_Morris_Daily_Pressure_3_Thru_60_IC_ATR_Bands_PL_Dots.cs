/*
 * Draws a price-chart overlay with three parts. The first is nine bands set at fixed multiples of
 * a smoothed ATR around a doubly averaged typical price. The second is an Ichimoku-style set of
 * Tenkan, Kijun, Chikou and Senkou lines with shaded regions, and the third is a pair of short
 * typical-price averages with their own fill. It also smooths a per-bar buying-pressure ratio with
 * twenty EMAs of growing length and counts how many sit at or above the midpoint. The DALDARA
 * parameter then picks one rule that repaints each price bar into one of several coloured series,
 * split by whether the close rose or fell. The constructor only registers parameters, and Run
 * builds every series in one pass and returns the drawn ones in a single package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The whole indicator lives in Run. It keeps no state between calls beyond the parameter
	/// fields below.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Averaging length for the typical-price line MID. The bands built from MID use a fixed
		/// 60-bar smoothing that does not follow this value.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD set the lookbacks for the two midpoint lines. KIJUNPERIOD
		/// also sets the Senkou shift, the Chikou offset and half of the SenkouB lookback.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// When 0, Chikou is NaN on every bar and draws nothing. Any other value plots the shifted
		/// close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared with exact whole numbers in Run, so a fractional value such as 2.5 matches no
		/// rule and paints no bars.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Parameter names here differ in case from the fields (for example "TenkanPeriod" and
		/// TENKANPERIOD).
		/// </summary>
		public DALDARA_HK_OB20_Morris_Daily_Pressure_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Each AddParam gives a name, a default, a minimum and a maximum. DALDARA's range of 0..23
			// covers rule 0 (no colouring) through rule 23.
			base.AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
		}
		/// <summary>
		/// Each series is a whole-column expression over all bars, not a per-bar loop. Later series
		/// can therefore use earlier ones in any combination, but each must be declared before it
		/// is used.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored on the base before any series is built. Every later
			// expression reads its bar data through it.
			base.DataProvider = DP;
			// Typical price (H+L+C)/3, averaged over BBN bars and then shifted by one bar. Each
			// bar therefore sees the average as of the previous bar and never includes its own
			// prices.
			JalveVel.Edge.Scripting.FormulaData MID = REF(MA((this.H + this.L + this.C) / 3d, this.BBN), 1d);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// A second, fixed 60-bar smoothing of MID. Base is the centre line for all eight
			// bands.
			JalveVel.Edge.Scripting.FormulaData Base = MA(MID, 60.0);
			Base.Name = "Base";
			// Ten-bar ATR. The factor of 1 leaves the values unchanged.
			JalveVel.Edge.Scripting.FormulaData A = 1d * base.ATR(10.0);
			A.Name = "A";
			// TR averages the ATR over 60 bars, so band widths change slowly. TR is the unit for
			// every band offset below.
			JalveVel.Edge.Scripting.FormulaData TR = MA(A, 60.0);
			TR.Name = "TR";
			// Each upper band sits above Base by a fixed multiple of TR, and the lower bands
			// mirror them below. With Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5
			// and 113.7, and LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
			JalveVel.Edge.Scripting.FormulaData UB4 = Base + (JalveVel.Edge.Scripting.FormulaData)6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			base.SETTEXTVISIBLE(UB4, false);
			JalveVel.Edge.Scripting.FormulaData UB3 = Base + (JalveVel.Edge.Scripting.FormulaData)4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB3, false);
			JalveVel.Edge.Scripting.FormulaData UB2 = Base + (JalveVel.Edge.Scripting.FormulaData)2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(UB2, false);
			JalveVel.Edge.Scripting.FormulaData UB1 = Base + (JalveVel.Edge.Scripting.FormulaData)1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB1, false);
			// Draws the Base values as a named, styled line of its own, placed in the middle of
			// the band list.
			JalveVel.Edge.Scripting.FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			base.SETTEXTVISIBLE(Cen, false);
			JalveVel.Edge.Scripting.FormulaData LB1 = Base - (JalveVel.Edge.Scripting.FormulaData)1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB1, false);
			JalveVel.Edge.Scripting.FormulaData LB2 = Base - (JalveVel.Edge.Scripting.FormulaData)2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB2, false);
			JalveVel.Edge.Scripting.FormulaData LB3 = Base - (JalveVel.Edge.Scripting.FormulaData)4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB3, false);
			JalveVel.Edge.Scripting.FormulaData LB4 = Base - (JalveVel.Edge.Scripting.FormulaData)6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB4, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
			// highest high of 110 and lowest low of 100 give 105. Kijun uses the same formula over
			// KIJUNPERIOD.
			JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(this.H, this.TENKANPERIOD) + LLV(this.L, this.TENKANPERIOD)) / 2d;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(this.H, this.KIJUNPERIOD) + LLV(this.L, this.KIJUNPERIOD)) / 2d;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads forward. Each bar holds the close from KIJUNPERIOD bars
			// later, so the line appears that many bars back, and the last KIJUNPERIOD bars have
			// no later close to show.
			JalveVel.Edge.Scripting.FormulaData Chikou = IF(this.CHIKOU_PLT == 0.0, double.NaN, REF(this.C, -this.KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
			// the K1/K2 fills and the three zones of rule 23.
			JalveVel.Edge.Scripting.FormulaData MnTK = MIN(new JalveVel.Edge.Scripting.FormulaData[]
			{
				Tenkan,
				Kijun
			});
			MnTK.Name = "MnTK";
			JalveVel.Edge.Scripting.FormulaData MxTK = MAX(new JalveVel.Edge.Scripting.FormulaData[]
			{
				Tenkan,
				Kijun
			});
			MxTK.Name = "MxTK";
			JalveVel.Edge.Scripting.FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			JalveVel.Edge.Scripting.FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// The average of Tenkan and Kijun, taken from KIJUNPERIOD bars ago. With the default
			// of 26, each bar shows the value computed 26 bars earlier.
			JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, this.KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the high/low range over twice KIJUNPERIOD (52 bars by default), shifted
			// by KIJUNPERIOD like SenkouA.
			JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(this.H, 2d * this.KIJUNPERIOD) + LLV(this.L, 2d * this.KIJUNPERIOD)) / 2d, this.KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnSAB and MxSAB are the bottom and top of the area between the two Senkou lines. K1
			// and K2 use them to test whether the Tenkan/Kijun pair lies wholly outside that area.
			JalveVel.Edge.Scripting.FormulaData MnSAB = MIN(new JalveVel.Edge.Scripting.FormulaData[]
			{
				SenkouA,
				SenkouB
			});
			MnSAB.Name = "MnSAB";
			JalveVel.Edge.Scripting.FormulaData MxSAB = MAX(new JalveVel.Edge.Scripting.FormulaData[]
			{
				SenkouA,
				SenkouB
			});
			MxSAB.Name = "MxSAB";
			JalveVel.Edge.Scripting.FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			JalveVel.Edge.Scripting.FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades between the pair and the Senkou area only where even the lower of
			// Tenkan/Kijun is above the higher Senkou line. Partial overlap gets no K1 or K2
			// shading.
			JalveVel.Edge.Scripting.FormulaData K1 = base.FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			K1.SetAttrs("Brush#307FFF00");
			// The mirror of K1, where even the higher of Tenkan/Kijun is below the lower Senkou
			// line.
			JalveVel.Edge.Scripting.FormulaData K2 = base.FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			K2.SetAttrs("Brush#30F4A460");
			// MK1 and MK2 shade between the two Senkou lines in different brushes depending on
			// which leads. Where the lines are equal, neither condition holds and nothing is
			// filled.
			JalveVel.Edge.Scripting.FormulaData MK1 = base.FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			MK1.SetAttrs("Brush#300000FF");
			JalveVel.Edge.Scripting.FormulaData MK2 = base.FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			MK2.SetAttrs("Brush#30FF0000");
			// TK1 and TK2 do the same for Tenkan against Kijun. Their strict comparisons also
			// leave equal bars unfilled.
			JalveVel.Edge.Scripting.FormulaData TK1 = base.FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TK1.SetAttrs("Brush#3500FFFF");
			JalveVel.Edge.Scripting.FormulaData TK2 = base.FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TK2.SetAttrs("Brush#30FF00FF");
			// The lines are still drawn; only their text display is switched off.
			base.SETTEXTVISIBLE(Tenkan, false);
			base.SETTEXTVISIBLE(Kijun, false);
			base.SETTEXTVISIBLE(Chikou, false);
			base.SETTEXTVISIBLE(SenkouA, false);
			base.SETTEXTVISIBLE(SenkouB, false);
			// Three-bar typical-price average, shifted by one bar like MID. It feeds the PL fill
			// and the band for rule 22.
			JalveVel.Edge.Scripting.FormulaData DD = REF(MA((this.H + this.L + this.C) / 3d, 3d), 1d);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD taken one bar further back, so DD against DD1 shows whether the short average
			// rose or fell on the last step.
			JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1d);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// A 15-bar version of the same shifted typical-price average. It is drawn only and
			// feeds no rule.
			JalveVel.Edge.Scripting.FormulaData WD = REF(MA((this.H + this.L + this.C) / 3d, 15d), 1d);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1 into an upper and lower edge for rule 22, whichever
			// of the two is higher.
			JalveVel.Edge.Scripting.FormulaData PLmx = MAX(new JalveVel.Edge.Scripting.FormulaData[]
			{
				DD,
				DD1
			});
			PLmx.Name = "PLmx";
			JalveVel.Edge.Scripting.FormulaData PLmn = MIN(new JalveVel.Edge.Scripting.FormulaData[]
			{
				DD,
				DD1
			});
			PLmn.Name = "PLmn";
			base.SETTEXTVISIBLE(DD, false);
			base.SETTEXTVISIBLE(DD1, false);
			base.SETTEXTVISIBLE(WD, false);
			// PL1 fills between DD and DD1 where DD rose and PL2 where it fell. Equal values fill
			// neither.
			JalveVel.Edge.Scripting.FormulaData PL1 = base.FILLRGN(DD > DD1, DD, DD1);
			PL1.SetAttrs("Brush#5000FF00");
			JalveVel.Edge.Scripting.FormulaData PL2 = base.FILLRGN(DD < DD1, DD, DD1);
			PL2.SetAttrs("Brush#80008000");
			// Each A-series flag is a buying-pressure ratio: (H-O + C-L) / (2(H-L)), smoothed by
			// an EMA, scaled to 0..100 and compared with 50. For example, H=10, L=8, O=8.5, C=9.5
			// gives (1.5+1.5)/4 = 0.75, which is 75 and sets the flag to 1. A1..A20 differ only in
			// EMA length, which steps by 3 from 3 to 60. A bar with no range counts as 0.5.
			JalveVel.Edge.Scripting.FormulaData Pressure = IF(this.H - this.L == 0d, (JalveVel.Edge.Scripting.FormulaData)0.5, (this.H - this.O + (this.C - this.L)) / (2d * this.H - 2d * this.L));
			JalveVel.Edge.Scripting.FormulaData A1 = IF(EMA(Pressure, 3d) * 100d >= 50d, 1d, 0d);
			A1.Name = "A1";
			JalveVel.Edge.Scripting.FormulaData A2 = IF(EMA(Pressure, 6d) * 100d >= 50d, 1d, 0d);
			A2.Name = "A2";
			JalveVel.Edge.Scripting.FormulaData A3 = IF(EMA(Pressure, 9d) * 100d >= 50d, 1d, 0d);
			A3.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData A4 = IF(EMA(Pressure, 12d) * 100d >= 50d, 1d, 0d);
			A4.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData A5 = IF(EMA(Pressure, 15d) * 100d >= 50d, 1d, 0d);
			A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A6 = IF(EMA(Pressure, 18d) * 100d >= 50d, 1d, 0d);
			A6.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData A7 = IF(EMA(Pressure, 21d) * 100d >= 50d, 1d, 0d);
			A7.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData A8 = IF(EMA(Pressure, 24d) * 100d >= 50d, 1d, 0d);
			A8.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData A9 = IF(EMA(Pressure, 27d) * 100d >= 50d, 1d, 0d);
			A9.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData A10 = IF(EMA(Pressure, 30d) * 100d >= 50d, 1d, 0d);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A11 = IF(EMA(Pressure, 33d) * 100d >= 50d, 1d, 0d);
			A11.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData A12 = IF(EMA(Pressure, 36d) * 100d >= 50d, 1d, 0d);
			A12.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData A13 = IF(EMA(Pressure, 39d) * 100d >= 50d, 1d, 0d);
			A13.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData A14 = IF(EMA(Pressure, 42d) * 100d >= 50d, 1d, 0d);
			A14.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData A15 = IF(EMA(Pressure, 45d) * 100d >= 50d, 1d, 0d);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A16 = IF(EMA(Pressure, 48d) * 100d >= 50d, 1d, 0d);
			A16.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData A17 = IF(EMA(Pressure, 51d) * 100d >= 50d, 1d, 0d);
			A17.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData A18 = IF(EMA(Pressure, 54d) * 100d >= 50d, 1d, 0d);
			A18.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData A19 = IF(EMA(Pressure, 57d) * 100d >= 50d, 1d, 0d);
			A19.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData A20 = IF(EMA(Pressure, 60d) * 100d >= 50d, 1d, 0d);
			A20.Name = "A20";
			// Counts how many of the twenty flags are 1, giving a range of 0 to 20. For example,
			// with A1 through A5 set and the rest clear, Total is 5.
			JalveVel.Edge.Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar simple average of Total, drawn as a smoother companion line.
			JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 5.0);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are exact complements, and an unchanged close counts as up.
			// Every colouring rule uses this split to choose between an outline-only bar and a
			// filled bar of the same colour.
			JalveVel.Edge.Scripting.FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1d);
			Closeup.Name = "Closeup";
			JalveVel.Edge.Scripting.FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1d);
			CloseDn.Name = "CloseDn";
			// The DALDARA parameter picks the bar-colouring rule. DALDARA 1 compares Total with its
			// previous bar. DALDARA 2..21 read the single flag A(DALDARA-1), whose EMA length is
			// 3*(DALDARA-1); for example, DALDARA 5 reads A4, the 12-bar EMA. DALDARA 22 and 23 are handled by
			// AA5..AA16. Any other value paints nothing here. AA1..AA4 must keep the same branch
			// order so that each DALDARA value tests the same flag in all four series.
			JalveVel.Edge.Scripting.FormulaData AA1 = IF((this.DALDARA == 1d) & (Total < REF(Total, 1d)) & Closeup, this.STOCK, IF((this.DALDARA == 2d) & (A1 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 3d) & (A2 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 4d) & (A3 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 5d) & (A4 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 6d) & (A5 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 7d) & (A6 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 8d) & (A7 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 9d) & (A8 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 10d) & (A9 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 11d) & (A10 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 12d) & (A11 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 13d) & (A12 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 14d) & (A13 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 15d) & (A14 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 16d) & (A15 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 17d) & (A16 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 18d) & (A17 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 19d) & (A18 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 20d) & (A19 == 0d) & Closeup, this.STOCK, IF((this.DALDARA == 21d) & (A20 == 0d) & Closeup, this.STOCK, double.NaN)))))))))))))))))))));
			// AA1 holds bar prices where the chosen rule reads as weak (flag 0, or Total falling
			// for rule 1) on an up close. For rules 2 to 21, flag 0 or 1 and up or down are each
			// exclusive, so at most one of AA1 to AA4 holds a given bar.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 is the weak reading on a down close and uses the same outline colour as AA1 with
			// a filled body.
			JalveVel.Edge.Scripting.FormulaData AA2 = IF((this.DALDARA == 1d) & (Total < REF(Total, 1d)) & CloseDn, this.STOCK, IF((this.DALDARA == 2d) & (A1 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 3d) & (A2 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 4d) & (A3 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 5d) & (A4 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 6d) & (A5 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 7d) & (A6 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 8d) & (A7 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 9d) & (A8 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 10d) & (A9 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 11d) & (A10 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 12d) & (A11 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 13d) & (A12 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 14d) & (A13 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 15d) & (A14 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 16d) & (A15 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 17d) & (A16 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 18d) & (A17 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 19d) & (A18 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 20d) & (A19 == 0d) & CloseDn, this.STOCK, IF((this.DALDARA == 21d) & (A20 == 0d) & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 is the strong reading (flag 1, or Total at or above its previous value) on an up
			// close. With rule 1, a Total of 12 after 14 is weak, but 14 after 14 counts as
			// strong.
			JalveVel.Edge.Scripting.FormulaData AA3 = IF((this.DALDARA == 1d) & (Total >= REF(Total, 1d)) & Closeup, this.STOCK, IF((this.DALDARA == 2d) & (A1 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 3d) & (A2 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 4d) & (A3 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 5d) & (A4 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 6d) & (A5 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 7d) & (A6 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 8d) & (A7 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 9d) & (A8 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 10d) & (A9 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 11d) & (A10 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 12d) & (A11 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 13d) & (A12 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 14d) & (A13 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 15d) & (A14 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 16d) & (A15 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 17d) & (A16 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 18d) & (A17 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 19d) & (A18 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 20d) & (A19 == 1d) & Closeup, this.STOCK, IF((this.DALDARA == 21d) & (A20 == 1d) & Closeup, this.STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA4 is the strong reading on a down close. Its tests mirror AA3 except for CloseDn,
			// so the two must change together.
			JalveVel.Edge.Scripting.FormulaData AA4 = IF((this.DALDARA == 1d) & (Total >= REF(Total, 1d)) & CloseDn, this.STOCK, IF((this.DALDARA == 2d) & (A1 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 3d) & (A2 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 4d) & (A3 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 5d) & (A4 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 6d) & (A5 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 7d) & (A6 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 8d) & (A7 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 9d) & (A8 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 10d) & (A9 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 11d) & (A10 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 12d) & (A11 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 13d) & (A12 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 14d) & (A13 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 15d) & (A14 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 16d) & (A15 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 17d) & (A16 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 18d) & (A17 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 19d) & (A18 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 20d) & (A19 == 1d) & CloseDn, this.STOCK, IF((this.DALDARA == 21d) & (A20 == 1d) & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// For DALDARA 22, the close is placed against the band between DD and DD1. Below PLmn the
			// bar is red, at or above PLmx it is blue, and strictly between them it is gold. A
			// close exactly equal to PLmn while PLmn < PLmx matches none of the three tests and is
			// left uncoloured. When DD equals DD1, a close at that value counts as at or above
			// PLmx.
			JalveVel.Edge.Scripting.FormulaData AA5 = IF((this.DALDARA == 22d) & (this.CLOSE < PLmn) & Closeup, this.STOCK, double.NaN);
			// Rule 22, close below the lower of DD and DD1 on an up close. With DD 101 and DD1 99,
			// a close of 98 lands here or in AA6.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Same zone as AA5 for a down close.
			JalveVel.Edge.Scripting.FormulaData AA6 = IF((this.DALDARA == 22d) & (this.CLOSE < PLmn) & CloseDn, this.STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// AA7 and AA8 cover a close at or above the higher of DD and DD1, split by up or down
			// close. With DD 101 and DD1 99, a close of 101 qualifies.
			JalveVel.Edge.Scripting.FormulaData AA7 = IF((this.DALDARA == 22d) & (this.CLOSE >= PLmx) & Closeup, this.STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			JalveVel.Edge.Scripting.FormulaData AA8 = IF((this.DALDARA == 22d) & (this.CLOSE >= PLmx) & CloseDn, this.STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// AA9 and AA10 cover a close strictly inside the band, such as 100 with DD 101 and DD1
			// 99.
			JalveVel.Edge.Scripting.FormulaData AA9 = IF((this.DALDARA == 22d) & (this.CLOSE > PLmn) & (this.CLOSE < PLmx) & Closeup, this.STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			JalveVel.Edge.Scripting.FormulaData AA10 = IF((this.DALDARA == 22d) & (this.CLOSE > PLmn) & (this.CLOSE < PLmx) & CloseDn, this.STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split against the Tenkan/Kijun range, with the
			// same boundary behaviour at MnTK.
			JalveVel.Edge.Scripting.FormulaData AA11 = IF((this.DALDARA == 23d) & (this.CLOSE < MnTK) & Closeup, this.STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Rule 23, close below both Tenkan and Kijun on a down close.
			JalveVel.Edge.Scripting.FormulaData AA12 = IF((this.DALDARA == 23d) & (this.CLOSE < MnTK) & CloseDn, this.STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// AA13 and AA14 cover a close at or above both Tenkan and Kijun.
			JalveVel.Edge.Scripting.FormulaData AA13 = IF((this.DALDARA == 23d) & (this.CLOSE >= MxTK) & Closeup, this.STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			JalveVel.Edge.Scripting.FormulaData AA14 = IF((this.DALDARA == 23d) & (this.CLOSE >= MxTK) & CloseDn, this.STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// AA15 and AA16 cover a close strictly between Tenkan and Kijun. If the two are equal,
			// no close can meet both strict tests.
			JalveVel.Edge.Scripting.FormulaData AA15 = IF((this.DALDARA == 23d) & (this.CLOSE > MnTK) & (this.CLOSE < MxTK) & Closeup, this.STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			JalveVel.Edge.Scripting.FormulaData AA16 = IF((this.DALDARA == 23d) & (this.CLOSE > MnTK) & (this.CLOSE < MxTK) & CloseDn, this.STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// The colouring series repaint bars rather than draw lines, so their text display is
			// switched off as well.
			base.SETTEXTVISIBLE(AA1, false);
			base.SETTEXTVISIBLE(AA2, false);
			base.SETTEXTVISIBLE(AA3, false);
			base.SETTEXTVISIBLE(AA4, false);
			base.SETTEXTVISIBLE(AA5, false);
			base.SETTEXTVISIBLE(AA6, false);
			base.SETTEXTVISIBLE(AA7, false);
			base.SETTEXTVISIBLE(AA8, false);
			base.SETTEXTVISIBLE(AA9, false);
			base.SETTEXTVISIBLE(AA10, false);
			base.SETTEXTVISIBLE(AA11, false);
			base.SETTEXTVISIBLE(AA12, false);
			base.SETTEXTVISIBLE(AA13, false);
			base.SETTEXTVISIBLE(AA14, false);
			base.SETTEXTVISIBLE(AA15, false);
			base.SETTEXTVISIBLE(AA16, false);
			// Only the series listed here reach the chart. Intermediates such as MID, Base, TR,
			// the flags and Total shape the output only through the series built from them.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
			{
				UB4,
				UB3,
				UB2,
				UB1,
				Cen,
				LB1,
				LB2,
				LB3,
				LB4,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				K1,
				K2,
				MK1,
				MK2,
				TK1,
				TK2,
				DD,
				DD1,
				WD,
				PL1,
				PL2,
				AA1,
				AA2,
				AA3,
				AA4,
				AA5,
				AA6,
				AA7,
				AA8,
				AA9,
				AA10,
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16
			}, "");
		}
		/// <summary>
		/// Fixed display name; it does not change with the parameters chosen.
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
