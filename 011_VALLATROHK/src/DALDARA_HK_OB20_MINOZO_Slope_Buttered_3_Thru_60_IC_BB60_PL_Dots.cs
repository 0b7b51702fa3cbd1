/*
 * Builds a chart overlay from one set of price bars. It draws bands around a lagged typical-price
 * average, Ichimoku-style Tenkan, Kijun and Senkou lines with shaded fills, and a short pivot
 * pair. It also colours bars by one of 23 modes chosen by the DALDARA parameter. The constructor
 * registers the user parameters. Run reads them from the public fields and builds every series in
 * one pass, each from series built above it. Twenty Butterworth filters of the bar midpoint, at
 * periods 3 to 60, yield slope flags and their count, which drive the bar-colour modes.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator listed under the HK category; its only work happens in the constructor and in Run.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Band period: the number of bars in both the centre average and the STDP deviation.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of STDP for the inner band pair HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier of STDP for the outer band pair HL2 and LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
		/// bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, the Senkou shift and the Chikou shift; Senkou B's window is twice
		/// this.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 keeps the Chikou series at NaN, so it has nothing to draw; any other
		/// value shows it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colour mode: 1 to 21 use the Butterworth slope flags, 22 the pivot band and 23 the
		/// Tenkan/Kijun band.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers each parameter with a default followed by a low and a high bound, for example
		/// BBN defaults to 60 within 10 to 100. The names match the public fields read in Run,
		/// differing only in letter case for three of them.
		/// </summary>
		public DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_IC_BB60_PL_Dots()
			: base()
		{
			////////////
			//Cloud
			///////////
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Common);
			// Inner band multiplier, default 1, allowed from .8 to 3.
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Common);
			// Outer band multiplier, default 2, allowed from 1.8 to 4, so with defaults the outer
			// band is twice as wide as the inner.
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Common);
			// A low bound of 0 admits a zero period, for which the HHV and LLV results are not
			// defined here.
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Common);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Common);
			// The 0 to 1 range makes this an on/off switch for Chikou.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Common);

			////////////
			//OB 20 MINOZO 
			//////////
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Common);
		}

		/// <summary>
		/// Returns the plotted series and fills in a fixed order, mixing lines, shaded regions and
		/// coloured bars.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any price series such as H, L, C or OPEN is used, so every calculation
			// below draws on this provider's bars.
			DataProvider = DP;

			//Bollinger Bands
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Bands are centre plus or minus a multiple of STDP of CLOSE. With MID 100, STDP 2 and
			// defaults P1 1 and P2 2, the lines are HL 102, LL 98, HL2 104, LL2 96.
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			//Cloud
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// When shown, Chikou uses a negative REF offset, shifting CLOSE by KIJUNPERIOD bars in
			// the direction opposite to the Senkou shift.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -1 * KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK give the lower and upper edge of the Tenkan/Kijun pair, whatever their
			// order; the fills and mode 23 use these edges.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// SenkouA averages Tenkan and Kijun, then REF shifts it by KIJUNPERIOD bars.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// SenkouB uses a window of 2*KIJUNPERIOD, 52 bars by default, before the same
			// KIJUNPERIOD shift as SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			// Shades between the pairs only where the whole Tenkan/Kijun pair sits above the whole
			// Senkou pair; PAC2 covers the opposite case. Overlapping pairs get neither fill.
			FormulaData PAC1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			PAC1.SetAttrs("Brush#307FFF00");

			FormulaData PAC2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			PAC2.SetAttrs("Brush#30F4A460");

			// PACBNK and PACBRR shade the Senkou gap in one of two brushes by which line is
			// higher; on bars where the two are equal, neither fill applies.
			FormulaData PACBNK = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			PACBNK.SetAttrs("Brush#300000FF");

			FormulaData PACBRR = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			PACBRR.SetAttrs("Brush#30FF0000");

			// Same two-brush scheme for the Tenkan/Kijun gap; a bar with Tenkan equal to Kijun
			// gets no fill.
			FormulaData PACBMAN = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			PACBMAN.SetAttrs("Brush#3500FFFF");

			FormulaData PACBMAR = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			PACBMAR.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//Pivot
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// WD uses the same formula over 15 bars; it is drawn but no condition uses it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn order DD and DD1 into the upper and lower edge that mode 22 compares
			// against.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Two brushes mark whether DD rose or fell against DD1; equal values get no fill.
			FormulaData PivVsUp = FILLRGN((DD > DD1), DD, DD1);
			PivVsUp.SetAttrs("Brush#5000FF00");

			FormulaData PivVsDN = FILLRGN((DD < DD1), DD, DD1);
			PivVsDN.SetAttrs("Brush#80008000");

			//Butterworth Filter
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
			B1.Name = "B1";

			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
			B2.Name = "B2";

			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
			B3.Name = "B3";

			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			B4.Name = "B4";

			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
			B5.Name = "B5";

			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
			B6.Name = "B6";

			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
			B7.Name = "B7";

			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			B8.Name = "B8";

			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
			B9.Name = "B9";

			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
			B10.Name = "B10";

			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
			B11.Name = "B11";

			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			B12.Name = "B12";

			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
			B13.Name = "B13";

			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
			B14.Name = "B14";

			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
			B15.Name = "B15";

			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			B16.Name = "B16";

			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
			B17.Name = "B17";

			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
			B18.Name = "B18";

			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
			B19.Name = "B19";

			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			B20.Name = "B20";

			// ROR over 2 bars gives each filter's slope; the flags below depend only on whether it
			// is negative.
			FormulaData SLOPE1 = ROR(B1, 2);
			SLOPE1.Name = "SLOPE1";

			FormulaData SLOPE2 = ROR(B2, 2);
			SLOPE2.Name = "SLOPE2";

			FormulaData SLOPE3 = ROR(B3, 2);
			SLOPE3.Name = "SLOPE3";

			FormulaData SLOPE4 = ROR(B4, 2);
			SLOPE4.Name = "SLOPE4";

			FormulaData SLOPE5 = ROR(B5, 2);
			SLOPE5.Name = "SLOPE5";

			FormulaData SLOPE6 = ROR(B6, 2);
			SLOPE6.Name = "SLOPE6";

			FormulaData SLOPE7 = ROR(B7, 2);
			SLOPE7.Name = "SLOPE7";

			FormulaData SLOPE8 = ROR(B8, 2);
			SLOPE8.Name = "SLOPE8";

			FormulaData SLOPE9 = ROR(B9, 2);
			SLOPE9.Name = "SLOPE9";

			FormulaData SLOPE10 = ROR(B10, 2);
			SLOPE10.Name = "SLOPE10";

			FormulaData SLOPE11 = ROR(B11, 2);
			SLOPE11.Name = "SLOPE11";

			FormulaData SLOPE12 = ROR(B12, 2);
			SLOPE12.Name = "SLOPE12";

			FormulaData SLOPE13 = ROR(B13, 2);
			SLOPE13.Name = "SLOPE13";

			FormulaData SLOPE14 = ROR(B14, 2);
			SLOPE14.Name = "SLOPE14";

			FormulaData SLOPE15 = ROR(B15, 2);
			SLOPE15.Name = "SLOPE15";

			FormulaData SLOPE16 = ROR(B16, 2);
			SLOPE16.Name = "SLOPE16";

			FormulaData SLOPE17 = ROR(B17, 2);
			SLOPE17.Name = "SLOPE17";

			FormulaData SLOPE18 = ROR(B18, 2);
			SLOPE18.Name = "SLOPE18";

			FormulaData SLOPE19 = ROR(B19, 2);
			SLOPE19.Name = "SLOPE19";

			FormulaData SLOPE20 = ROR(B20, 2);
			SLOPE20.Name = "SLOPE20";

			// Flag is 1 when the slope is zero or rising and 0 when falling, so a flat filter
			// counts as up.
			FormulaData A1 = IF(SLOPE1 >= 0, 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF(SLOPE2 >= 0, 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF(SLOPE3 >= 0, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF(SLOPE4 >= 0, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF(SLOPE6 >= 0, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF(SLOPE7 >= 0, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF(SLOPE8 >= 0, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF(SLOPE9 >= 0, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
			A10.Name = "A10";

			FormulaData A11 = IF(SLOPE11 >= 0, 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF(SLOPE12 >= 0, 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF(SLOPE13 >= 0, 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF(SLOPE14 >= 0, 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF(SLOPE16 >= 0, 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF(SLOPE17 >= 0, 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF(SLOPE18 >= 0, 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF(SLOPE19 >= 0, 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
			A20.Name = "A20";

			// Counts filters with a non-negative slope, from 0 to 20. If 14 of 20 slopes are
			// non-negative, Total is 14; mode 1 then tests whether this count fell from the prior
			// bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// Five-bar average of the count.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			//OB 20 MINOZO
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA 1 compares the 20-count Total with the previous bar; DALDARA 2 through 21 test one
			// filter each, so DALDARA n reads A(n-1). Any other DALDARA value, including 0, 22 and 23,
			// leaves AA1 to AA4 as NaN, so none of these four series paints a bar.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same mode ladder as AA1 but for down closes, so for a given DALDARA exactly one of AA1
			// and AA2 can paint a bar when its slope condition holds.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
				IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Complement of AA1: mode 1 paints here when Total held or rose, and modes 2 to 21
			// when the chosen flag is 1. With DALDARA 5 this reads A4, the period-12 filter.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
				IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
				IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
				IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
				IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
				IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
				IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
				IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Filled-bar partner of AA3 for down closes, completing the four-way split of flag
			// state by close direction.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
				IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
				IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
				IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
				IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
				IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
				IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
				IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 colours by position against the pivot band. A close exactly on PLmn,
			// below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// A close equal to PLmx counts as above the band, because both this test and AA9's
			// upper bound treat PLmx as the start of the upper zone.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// Mode 23 repeats the three-zone split of mode 22 against MxTK and MnTK, the edges of
			// the Tenkan/Kijun pair, instead of the pivot band.
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// Text display is turned off for every bar-colour series, as for the lines above.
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



			// Only the series listed here are returned; the filter, slope, flag and count series
			// feed the AA conditions but are not in the package.
			FormulaPackage graphData = new FormulaPackage(
				new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, PAC1, PAC2, PACBNK, PACBRR, 
					PACBMAN, PACBMAR, DD, DD1, WD, PivVsUp, PivVsDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

			return graphData;
		}
		// INDICATOR PROPERTIES

		////////////////
		//GENERAL
		////////////////
		public override String LongName { get { return "Clouds"; } }
		/// <summary>
		/// LongName gives the display title "Clouds"; the description is empty.
		/// </summary>
		public override String Description { get { return ""; } }
	}
}
