/*
 * Builds a set of chart series from one data provider on each call to Run and returns them in a
 * single package. The constructor registers the tunable values, and Run reads them through the
 * like-named public fields. Run builds deviation bands around a lagged average,
 * Tenkan/Kijun/Senkou lines with shaded fills, and two short averages. It then scores the close
 * against twenty shifted high-low midpoints, with lookbacks of 5 to 100 bars, and counts how many
 * are met. That count, the per-window flags, or the envelopes of the averages then decide which of
 * sixteen bar series shows the price bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
namespace VALLATRO.HK
{
	/// <summary>
	/// This chart formula draws deviation bands, an Ichimoku-style cloud, short and medium
	/// averages, and price bars coloured by the mode set in DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Window length for MID's average and for the close's population standard deviation that
		/// sets the band widths.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for the inner bands HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Deviation multiplier for the outer bands HL2 and LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// High-low window for the Tenkan midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun. It is also the forward shift of SenkouA and SenkouB and the look-ahead
		/// of Chikou, and twice its value is SenkouB's window (52 by default).
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Compared with 0 only: 0 turns Chikou into all NaN, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this with exact equality against 1 to 23, so a fractional value such as 2.5
		/// matches no mode and every bar series stays NaN.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam passes a name, then three numeric strings read as default, lower and upper
		/// bound, for example BBN defaults to 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA accepts 0 to 23. Only 1 to 23 colour any bars.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// The provider is stored before any price series is used, because every series below is
		/// derived from it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Simple average of the typical price (H+L+C)/3 over BBN bars, taken from the previous
			// bar. With BBN 60, MID at bar t averages bars t-60 to t-1.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation is not lagged, so the lagged MID is combined with the current bar's
			// spread. Example: MID 100, deviation 2 and P1 1 give HL 102 and LL 98, and P2 2 gives
			// HL2 104 and LL2 96.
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

			// Midpoint of the highest high and lowest low over the window. For example, a high of
			// 110 and a low of 90 give 100.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// CHIKOU_PLT == 0 is a plain bool evaluated once, so the whole series is either NaN or
			// the close. The negative shift reads the close KIJUNPERIOD bars later.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun on each bar. They bound the Khmn and Krmx
			// fills and the DALDARA 23 bar colouring.
			FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun});
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun});
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// The Tenkan/Kijun average is shifted by KIJUNPERIOD, so bar t shows the value
			// computed KIJUNPERIOD bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Same shift as SenkouA, applied to the midpoint of the 2×KIJUNPERIOD high-low range.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB});
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB});
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";


			// Shades between the pair's lower line and the cloud's upper line only where the whole
			// Tenkan/Kijun pair sits above the cloud. Krmx is the mirror case where the pair sits
			// wholly below.
			FormulaData Khmn = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			Khmn.SetAttrs("Brush#307FFF00");
			FormulaData Krmx = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			Krmx.SetAttrs("Brush#30F4A460");
			// The two fills use strict comparisons, so a bar where SenkouA equals SenkouB is
			// shaded by neither.
			FormulaData SenkouB1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			SenkouB1.SetAttrs("Brush#300000FF");
			FormulaData SenkouB2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			SenkouB2.SetAttrs("Brush#30FF0000");
			// Tenkan/Kijun fills follow the same split, and bars where the two lines are equal get
			// no shading.
			FormulaData TenkanKijun = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			TenkanKijun.SetAttrs("Brush#3500FFFF");
			FormulaData TenkanKijun2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			TenkanKijun2.SetAttrs("Brush#30FF00FF");


			SETTEXTVISIBLE(Tenkan, false); //тenkan
			SETTEXTVISIBLE(Kijun, false); //кijun
			SETTEXTVISIBLE(Chikou, false);//chikou
			SETTEXTVISIBLE(SenkouA, false); //Senkou A
			SETTEXTVISIBLE(SenkouB, false); //Senkou B

			// Previous bar's 3-bar average of the typical price. DD1 is the same line one bar
			// further back, so DD1 at t equals DD at t-1.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Previous bar's 15-bar average of the typical price. It is only plotted and takes no
			// part in the bar colouring.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// The upper and lower of DD and DD1 on each bar, used as the envelope for DALDARA 22.
			FormulaData PLmx = MAX(new FormulaData[] { DD, DD1});
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(new FormulaData[] { DD, DD1});
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false); //dd
			SETTEXTVISIBLE(DD1, false); //dd1
			SETTEXTVISIBLE(WD, false);

			// Shades between DD and DD1 with one brush while DD is rising and another while it
			// falls. Equal values get no shading.
			FormulaData PL_dmn = FILLRGN(DD > DD1, DD, DD1);
			PL_dmn.SetAttrs("Brush#5000FF00");
			FormulaData PL_dmx = FILLRGN(DD < DD1, DD, DD1);
			PL_dmx.SetAttrs("Brush#80008000");



			// Each score divides the close by the high-low midpoint of an n-bar window, shifted
			// back n bars, with n stepping by 5 from 5 to 100. It then takes the log, adds 1 and
			// multiplies by 50. A close equal to that midpoint gives log 0 and exactly 50, so 50
			// is the dividing line whatever the log base.
			FormulaData B1 = (LOG(C / REF((HHV(H, 5) + LLV(L, 5)) / 2, 5)) + 1) * 50;
			B1.Name = "B1";
			FormulaData B2 = (LOG(C / REF((HHV(H, 10) + LLV(L, 10)) / 2, 10)) + 1) * 50;
			B2.Name = "B2";
			FormulaData B3 = (LOG(C / REF((HHV(H, 15) + LLV(L, 15)) / 2, 15)) + 1) * 50;
			B3.Name = "B3";
			FormulaData B4 = (LOG(C / REF((HHV(H, 20) + LLV(L, 20)) / 2, 20)) + 1) * 50;
			B4.Name = "B4";
			FormulaData B5 = (LOG(C / REF((HHV(H, 25) + LLV(L, 25)) / 2, 25)) + 1) * 50;
			B5.Name = "B5";
			FormulaData B6 = (LOG(C / REF((HHV(H, 30) + LLV(L, 30)) / 2, 30)) + 1) * 50;
			B6.Name = "B6";
			FormulaData B7 = (LOG(C / REF((HHV(H, 35) + LLV(L, 35)) / 2, 35)) + 1) * 50;
			B7.Name = "B7";
			FormulaData B8 = (LOG(C / REF((HHV(H, 40) + LLV(L, 40)) / 2, 40)) + 1) * 50;
			B8.Name = "B8";
			FormulaData B9 = (LOG(C / REF((HHV(H, 45) + LLV(L, 45)) / 2, 45)) + 1) * 50;
			B9.Name = "B9";
			FormulaData B10 = (LOG(C / REF((HHV(H, 50) + LLV(L, 50)) / 2, 50)) + 1) * 50;
			B10.Name = "B10";
			FormulaData B11 = (LOG(C / REF((HHV(H, 55) + LLV(L, 55)) / 2, 55)) + 1) * 50;
			B11.Name = "B11";
			FormulaData B12 = (LOG(C / REF((HHV(H, 60) + LLV(L, 60)) / 2, 60)) + 1) * 50;
			B12.Name = "B12";
			FormulaData B13 = (LOG(C / REF((HHV(H, 65) + LLV(L, 65)) / 2, 65)) + 1) * 50;
			B13.Name = "B13";
			FormulaData B14 = (LOG(C / REF((HHV(H, 70) + LLV(L, 70)) / 2, 70)) + 1) * 50;
			B14.Name = "B14";
			FormulaData B15 = (LOG(C / REF((HHV(H, 75) + LLV(L, 75)) / 2, 75)) + 1) * 50;
			B15.Name = "B15";
			FormulaData B16 = (LOG(C / REF((HHV(H, 80) + LLV(L, 80)) / 2, 80)) + 1) * 50;
			B16.Name = "B16";
			FormulaData B17 = (LOG(C / REF((HHV(H, 85) + LLV(L, 85)) / 2, 85)) + 1) * 50;
			B17.Name = "B17";
			FormulaData B18 = (LOG(C / REF((HHV(H, 90) + LLV(L, 90)) / 2, 90)) + 1) * 50;
			B18.Name = "B18";
			FormulaData B19 = (LOG(C / REF((HHV(H, 95) + LLV(L, 95)) / 2, 95)) + 1) * 50;
			B19.Name = "B19";
			FormulaData B20 = (LOG(C / REF((HHV(H, 100) + LLV(L, 100)) / 2, 100)) + 1) * 50;
			B20.Name = "B20";
			// Because of that mapping, each flag is 1 exactly when the score is at least 50,
			// meaning the close is at or above its shifted midpoint. For example, a close of 105
			// against a midpoint of 100 gives 1.
			FormulaData A1 = IF(B1 >= 50, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(B2 >= 50, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(B3 >= 50, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(B4 >= 50, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(B5 >= 50, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(B6 >= 50, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(B7 >= 50, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(B8 >= 50, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(B9 >= 50, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(B10 >= 50, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(B11 >= 50, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(B12 >= 50, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(B13 >= 50, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(B14 >= 50, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(B15 >= 50, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(B16 >= 50, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(B17 >= 50, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(B18 >= 50, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(B19 >= 50, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(B20 >= 50, 1, 0);
			A20.Name = "A20";
			// Counts how many of the twenty windows have the close at or above their shifted
			// midpoint, so it ranges from 0 to 20. For example, 12 windows met gives 12.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// A close equal to the previous close counts as up. Closeup and CloseDn are
			// complementary wherever a previous close exists.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// DALDARA selects the colouring mode. With DALDARA 1, bars are coloured by whether Total fell
			// against the previous bar. With DALDARA 2 to 21, they follow the single flag A(DALDARA-1):
			// for example, DALDARA 2 uses A1, the 5-bar flag, and DALDARA 21 uses A20, the 100-bar flag.
			// DALDARA 0 matches no branch, and every AA series is then NaN. Each series returns the
			// price bar or NaN, so exactly one of AA1 to AA4 draws a bar whenever DALDARA is 1 to 21.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// AA1 gives the up-close bars in the 'bearish' case: Total below its previous value in
			// mode 1, or the selected flag 0 in modes 2 to 21.
			AA1.Name = "AA1";
			// Across the bar pairs, the up-close series uses a white brush and the down-close
			// series uses a brush matching its colour. Dark red marks the flag-0 or falling-Total
			// case.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same chain as AA1 with CloseDn, so down-close bars of the bearish case land here.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Uses the complement of AA1's test: the flag equal to 1, or Total at or above its
			// previous value. Example: with DALDARA 5 and A4 = 1, a close rising from 50 to 51
			// shows here.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Complement of AA2: bullish case with a down close, drawn with a blue body.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With DALDARA 22, the close is placed against the envelope of DD and DD1: red below the
			// lower of the two, blue at or above the higher, gold in between.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// In DALDARA 22, red marks a close below both DD and DD1, and AA5/AA6 split it by up
			// or down close.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly equal to PLmx counts as above the envelope and is drawn blue.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The gold band includes PLmn and excludes PLmx. Example: DD 100 and DD1 102 put a
			// close of 99 in red, 101 in gold and 102 in blue. When DD equals DD1 the band is
			// empty and no gold bar can appear.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// With DALDARA 23, the same three-way split uses the Tenkan/Kijun pair instead of DD/DD1.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			// Below both Tenkan and Kijun, drawn red and split by close direction like AA5 and
			// AA6.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// At or above the higher of Tenkan and Kijun, drawn blue.
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Between the two lines, lower bound included, drawn gold. It is empty on bars where
			// Tenkan equals Kijun.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is switched off for all sixteen bar series, matching the other plotted
			// lines.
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
			// Only the series listed here reach the package. The scores, flags, Total and the
			// envelope and direction series stay inside Run and serve only to build the listed
			// ones.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Khmn, Krmx, SenkouB1, SenkouB2, TenkanKijun, TenkanKijun2, DD, DD1, WD, PL_dmn, PL_dmx, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}

		/// <summary>
		/// Display name reported for the formula. Description is returned empty.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
