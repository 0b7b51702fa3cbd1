/*
 * Builds a price-chart overlay from the provider's bars. It draws deviation bands around a lagged
 * typical-price average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills,
 * a short ribbon from a 3-bar average, and coloured replacement bars. Run derives every series
 * from H, L, C and CLOSE, then feeds helper series such as Total, Con1, PLmx and MnTK into the bar
 * conditions. The DALDARA value picks one of five bar colour schemes, and each bar series is
 * either the price bar or NaN, so at most one scheme shows. Only the series placed in the returned
 * package reach the chart.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_TADP_C_3_6_EMA_w_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these as its settings: BBN is the window for both the band average and the
		/// deviation, PZ1 and PZ2 are the inner and outer band multipliers, the two periods set the
		/// Ichimoku windows, and a CHIKOU_PLT of 0 blanks the Chikou line.
		/// </summary>
		public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT;
		/// <summary>
		/// Selects the bar colour scheme; Run compares it for exact equality with 1 to 5.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Registers one parameter for each field above, passing each as three numeric strings.
		/// </summary>
		public DALDARA_HK_TADP_C_3_6_EMA_w_IC_BB60_PL_Dots() : base()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "5", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Series are built in dependency order, because later ones such as Total, Con1, PLmx and
		/// MnTK are inputs to the bar conditions near the end.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is computed, so that everything below is built over this
			// provider's bars.
			DataProvider = DP;

			// MID is the BBN-bar average of typical price (H+L+C)/3 shifted back one bar, so bar t
			// shows the average ending at t-1. The bands add multiples of the population deviation
			// of CLOSE over BBN bars. With MID 100 and deviation 2.5, PZ1=1 gives HL 102.5 and LL
			// 97.5, and PZ2=2 gives HL2 105 and LL2 95.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows; with a 9-bar high of 110 and a low of 100, Tenkan is 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset reads the close KIJUNPERIOD bars later, so the line is drawn
			// shifted back. A CHIKOU_PLT of 0 turns every value into NaN, so nothing is drawn.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Lower and upper edges of the Tenkan/Kijun pair, used by the fills that compare the
			// pair with the cloud and by bar scheme 5.
			FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
			// Senkou A at bar t is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. Senkou
			// B does the same with the high/low midpoint over 2*KIJUNPERIOD bars, which is 52 at a
			// period of 26.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
			// FilAB shades where the whole Tenkan/Kijun pair sits above the cloud top (MnTK >
			// MxSAB), and FilBA where the pair sits below the cloud bottom. While the pair
			// overlaps the cloud, neither fill is drawn.
			FormulaData FilAB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FilAB.SetAttrs("Brush#307FFF00");
			FormulaData FilBA = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FilBA.SetAttrs("Brush#30F4A460");
			// The cloud fills use strict comparisons, so a bar where Senkou A equals Senkou B gets
			// neither colour. The Tenkan/Kijun fills below follow the same rule.
			FormulaData FilSeo = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FilSeo.SetAttrs("Brush#300000FF");
			FormulaData FilUre = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FilUre.SetAttrs("Brush#30FF0000");
			FormulaData FilTenKan = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FilTenKan.SetAttrs("Brush#3500FFFF");
			FormulaData FilKijTen = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FilKijTen.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// DD is the 3-bar typical-price average ending at the previous bar, DD1 is DD one bar
			// further back, and WD is the 15-bar version. PLmx and PLmn bracket the DD/DD1 range;
			// for example, DD 101 and DD1 99 give PLmx 101 and PLmn 99.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// DayUp shades a rising DD and DayDn a falling one; a bar where DD equals DD1 is
			// shaded by neither.
			FormulaData DayUp = FILLRGN(DD > DD1, DD, DD1);
			DayUp.SetAttrs("Brush#5000FF00");
			FormulaData DayDn = FILLRGN(DD < DD1, DD, DD1);
			DayDn.SetAttrs("Brush#80008000");

			// The six states split bars by whether EMA3 is above EMA6 and where the close sits
			// against both. With EMA3 below EMA6, a close between them is RecP 1, above both is
			// AcumP 2 and below both is BearP -3. With EMA3 above EMA6, the mirror cases are WarnP
			// -1, BullP 3 and DispP -2. Every test is strict, so at most one state is nonzero, and
			// any tie leaves all six at 0.
			FormulaData ML1 = EMA(CLOSE, 3); ML1.Name = "ML1";
			FormulaData ML2 = EMA(CLOSE, 6); ML2.Name = "ML2";
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			// Because at most one term is nonzero, Total is that state's code or 0. For example,
			// EMA3 10, EMA6 11 and close 10.5 give RecP 1 and Total 1.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Con1 places the close against the DD/DD1 range: 1 at or above PLmx, -1 below PLmn, 0
			// in between. Con2 is the sign of Total.
			FormulaData Con1 = IF(CLOSE >= PLmx, 1, IF(CLOSE < PLmn, -1, 0)); Con1.Name = "Con1";
			FormulaData Con2 = IF(Total > 0, 1, IF(Total < 0, -1, 0)); Con2.Name = "Con2";

			// A close equal to the previous close counts as up, so that bar takes the white-body
			// series.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

			// Each colour scheme is a pair of series per state, one for an up close (white body)
			// and one for a down close (filled body). Only the series whose DALDARA test matches
			// yields STOCK; every other series is NaN, so a single scheme draws at a time. An DALDARA
			// value other than 1 to 5 draws no coloured bars.
			FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN); AA1.Name = "AA1";
			// Scheme 1 colours by the sign of Total alone: 0 and above is blue and below 0 is red,
			// so bars with no EMA state are blue.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN); AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// Scheme 2 gives each EMA state its own colour. A bar whose Total is 0 matches none of
			// these twelve series and keeps no coloured bar.
			FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Scheme 3 crosses Con1 with Con2 and covers all nine pairs. When both point the same
			// way the bar is dark red or dark blue. When one is 0 and the other is not, it is red
			// or blue. When they have opposite signs or are both 0, it is gold.
			FormulaData AA17 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & Closeup, STOCK, double.NaN); AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA18 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA19 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & Closeup, STOCK, double.NaN); AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
			FormulaData AA20 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & CloseDn, STOCK, double.NaN); AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
			FormulaData AA21 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & Closeup, STOCK, double.NaN); AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA22 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & CloseDn, STOCK, double.NaN); AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA23 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & Closeup, STOCK, double.NaN); AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA24 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & CloseDn, STOCK, double.NaN); AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA25 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & Closeup, STOCK, double.NaN); AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA26 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & CloseDn, STOCK, double.NaN); AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA27 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & Closeup, STOCK, double.NaN); AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA28 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & CloseDn, STOCK, double.NaN); AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA29 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & Closeup, STOCK, double.NaN); AA29.Name = "AA29";
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA30 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & CloseDn, STOCK, double.NaN); AA30.Name = "AA30";
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA31 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & Closeup, STOCK, double.NaN); AA31.Name = "AA31";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA32 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & CloseDn, STOCK, double.NaN); AA32.Name = "AA32";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA33 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & Closeup, STOCK, double.NaN); AA33.Name = "AA33";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA34 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & CloseDn, STOCK, double.NaN); AA34.Name = "AA34";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Scheme 4 compares close with the DD/DD1 range. A close exactly on PLmn, below PLmx,
			// is gold; when DD equals DD1 the middle band is empty.
			FormulaData AA35 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA35.Name = "AA35";
			AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA36 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA36.Name = "AA36";
			AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA37 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA37.Name = "AA37";
			AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA38 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA38.Name = "AA38";
			AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With PLmn 99 and PLmx 101, closes of 98.9, 99.5 and 101 fall in the red, gold and
			// blue series respectively.
			FormulaData AA39 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA39.Name = "AA39";
			AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA40 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA40.Name = "AA40";
			AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA41 = IF(DALDARA == 5 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA41.Name = "AA41";
			// Scheme 5 tests the close against the Tenkan/Kijun pair the same way scheme 4 uses
			// DD/DD1; with Tenkan 105 and Kijun 102, a close of 103 is gold and 105 is blue.
			AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA42 = IF(DALDARA == 5 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA42.Name = "AA42";
			AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA43 = IF(DALDARA == 5 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA43.Name = "AA43";
			AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA44 = IF(DALDARA == 5 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA44.Name = "AA44";
			AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA45 = IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA45.Name = "AA45";
			AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA46 = IF(DALDARA == 5 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA46.Name = "AA46";
			AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA25, false);
			SETTEXTVISIBLE(AA26, false);
			SETTEXTVISIBLE(AA27, false);
			SETTEXTVISIBLE(AA28, false);
			SETTEXTVISIBLE(AA29, false);
			SETTEXTVISIBLE(AA30, false);
			SETTEXTVISIBLE(AA31, false);
			SETTEXTVISIBLE(AA32, false);
			SETTEXTVISIBLE(AA33, false);
			SETTEXTVISIBLE(AA34, false);
			SETTEXTVISIBLE(AA35, false);
			SETTEXTVISIBLE(AA36, false);
			SETTEXTVISIBLE(AA37, false);
			SETTEXTVISIBLE(AA38, false);
			SETTEXTVISIBLE(AA39, false);
			SETTEXTVISIBLE(AA40, false);
			SETTEXTVISIBLE(AA41, false);
			SETTEXTVISIBLE(AA42, false);
			SETTEXTVISIBLE(AA43, false);
			SETTEXTVISIBLE(AA44, false);
			SETTEXTVISIBLE(AA45, false);
			SETTEXTVISIBLE(AA46, false);

			// The package holds the band, Ichimoku, fill, DD/WD and bar series. Helper series such
			// as MnTK, MxSAB, Total, Con1, Con2 and PLmx are only used inside Run and are not in
			// it.
			return new FormulaPackage
				(
				new FormulaData[]
					{
					MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou,
					SenkouA, SenkouB,
					FilAB, FilBA, FilSeo, FilUre, FilTenKan, FilKijTen,
					DD, DD1, WD, DayUp, DayDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16,
					AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40,
					AA41, AA42, AA43, AA44, AA45, AA46
					},
				""
				);
		}

		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get
			{
				// The text describes a price picked by Type1: 1 to 6 give open, high, low, close,
				// (O+C)/2 and (H+L)/2, 7 gives the typical price, and any other value gives the
				// four-price average. It then lists parameter combos.
				return
				"Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close," +
				"If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));" + "\n" +
				"Possible combos:" + "\n" + "5/17/5_" + "\n" + "5/35/5" + "\n" + "_10/70/10_" + "\n" +
				"4/34/4_" + "\n" + "25/85/25" + "\n" + "_25/175/25";
			}
		}
	}
}
