/*
 * Draws a chart overlay that combines three groups of series. The first is bands around a
 * one-bar-lagged typical-price average. The second is Ichimoku lines with shaded clouds. The third
 * is a ribbon of two lagged 3-bar averages. Run then builds twenty midpoint windows of 5 to 100
 * bars, flags whether the close is above each one, and counts the flags in Total. The DALDARA
 * field then picks which of sixteen STOCK series colors each bar, split by the direction of the
 * close and by where the close sits against the chosen reference. Each series depends only on
 * series built before it, so statements must keep their order.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
  [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_Flip_It_F_5_Thru_100_IC_BB60_PL_Dots : FormulaBase {

		/// <summary>
		/// Run reads these as plain doubles. BBN is a bar count, P1 and P2 scale the standard
		/// deviation, TENKANPERIOD and KIJUNPERIOD are look-back lengths, CHIKOU_PLT switches the
		/// Chikou line, and DALDARA picks the coloring rule.
		/// </summary>
		public double BBN,P1,P2,TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT,DALDARA;

		/// <summary>
		/// In every AddParam call, the first number after the name lies between the other two. For
		/// example, BBN has 60 with 10 and 100, and P1 has 1 with .8 and 3.
		/// </summary>
		public DALDARA_HK_OB20_Flip_It_F_5_Thru_100_IC_BB60_PL_Dots() {
			AddParam("BBN","60","10","100");
			AddParam("P1","1",".8","3");
			AddParam("P2","2","1.8","4");
			AddParam("TenkanPeriod","9","0","100");
			AddParam("KijunPeriod","26","0","100");
			AddParam("Chikou_Plt","0","0","1");
			// DALDARA chooses the bar-coloring rule. Values 1 to 21 use the count and the midpoint
			// tests, 22 uses the DD ribbon, and 23 uses the Tenkan/Kijun pair. A value of 0 colors
			// no bars.
			AddParam("DALDARA",  "2","0","23");
		}

		/// <summary>
		/// Every statement works on whole series at once, with no explicit loop over bars. A bar
		/// where an input has no value can carry NaN into every series derived from it.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			// The provider is stored before any price series such as H, L, C or CLOSE is read
			// below.
			DataProvider = DP;

			//Bollinger Bands----------------------------------------------------------------------------

			//Bollinger Bands with Middle Line 60

			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			// MID is the BBN-bar average of (H + L + C) / 3, shifted back one bar by REF, so a
			// bar's own prices never enter its centre line. With BBN 60, bar t averages bars t-60
			// to t-1.
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// The deviation term is the BBN-bar STDP of the close, and unlike MID it is not
			// lagged. For example, MID 100, STDP 2 and P1 1 give HL 102 and LL 98, and P2 2 gives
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

			// Only the value labels are hidden; the five band lines are still returned and drawn.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);


			//Ichimoku-----------------------------------------------------------------------------------------

			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
			// 9-bar high of 110 and low of 90 give 100. Kijun below does the same over KIJUNPERIOD
			// bars.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// When CHIKOU_PLT is 0, every bar is NaN and nothing draws. Otherwise the negative
			// offset shifts the close the opposite way from REF(..., 1) above, pairing each bar
			// with the close KIJUNPERIOD bars away.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			//Visualization of Clouds----------------------------------------------------------

			FormulaData MnTK = MIN(Tenkan, Kijun);
			// MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair. They bound the Cl1
			// and Cl2 fills and the three zones of the DALDARA 23 coloring.
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";

			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			// SenkouA averages Tenkan and Kijun, and REF by KIJUNPERIOD shows on each bar the
			// value from KIJUNPERIOD bars earlier.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// SenkouB takes its midpoint over twice the Kijun length, so the default 26 gives a
			// 52-bar window, then shifts it by the same KIJUNPERIOD.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB are the lower and upper edges of the span cloud, so the fills below
			// can compare the whole Tenkan/Kijun pair against the whole cloud.
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			// Cl1 shades only where even the lower of Tenkan and Kijun is above the higher span.
			// Cl2 below shades only where the higher of the pair is below the lower span. Bars
			// where the pair touches or overlaps the cloud get neither fill.
			FormulaData Cl1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			Cl1.SetAttrs("Brush#307FFF00");

			FormulaData Cl2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			Cl2.SetAttrs("Brush#30F4A460");

			// Cl3 and Cl4 use strict comparisons, so bars where SenkouA equals SenkouB get no span
			// fill. Cl5 and Cl6 treat equal Tenkan and Kijun the same way.
			FormulaData Cl3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			Cl3.SetAttrs("Brush#300000FF");

			FormulaData Cl4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			Cl4.SetAttrs("Brush#30FF0000");

			FormulaData Cl5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			Cl5.SetAttrs("Brush#3500FFFF");

			FormulaData Cl6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			Cl6.SetAttrs("Brush#30FF00FF");

			// Labels are hidden here too, while the five Ichimoku lines stay in the returned
			// package.
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//Clouds Extra Study---------------------------------------------------------

			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD averages the typical price over 3 bars, lagged one bar, so bar t averages t-3 to
			// t-1. DD1 is DD one bar further back, covering t-4 to t-2.
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			// WD is the 15-bar version with the same one-bar lag. It is drawn, but no coloring
			// test reads it.
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon, and the DALDARA 22
			// coloring tests the close against them.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// PL4 shades the ribbon while DD is above DD1 and PL5 while it is below. Equal values
			// leave that bar unshaded.
			FormulaData PL4 = FILLRGN(DD > DD1, DD, DD1);
			PL4.SetAttrs("Brush#5000FF00");

			FormulaData PL5 = FILLRGN(DD < DD1, DD, DD1);
			PL5.SetAttrs("Brush#80008000");

			// Each window k from 1 to 20 spans 5k bars. Fk is the midpoint of the average high and
			// the average low over that window. For example, an average high of 12 and an average
			// low of 10 give 11.
			FormulaData D1 = SUM(HIGH, 5) / 5;
			D1.Name = "D1";

			FormulaData E1 = SUM(LOW, 5) / 5;
			E1.Name = "E1";

			FormulaData F1 = (D1 + E1) / 2;
			F1.Name = "F1";

			FormulaData D2 = SUM(HIGH, 10) / 10;
			D2.Name = "D2";

			FormulaData E2 = SUM(LOW, 10) / 10;
			E2.Name = "E2";

			FormulaData F2 = (D2 + E2) / 2;
			F2.Name = "F2";

			FormulaData D3 = SUM(HIGH, 15) / 15;
			D3.Name = "D3";

			FormulaData E3 = SUM(LOW, 15) / 15;
			E3.Name = "E3";

			FormulaData F3 = (D3 + E3) / 2;
			F3.Name = "F3";

			FormulaData D4 = SUM(HIGH, 20) / 20;
			D4.Name = "D4";

			FormulaData E4 = SUM(LOW, 20) / 20;
			E4.Name = "E4";

			FormulaData F4 = (D4 + E4) / 2;
			F4.Name = "F4";

			FormulaData D5 = SUM(HIGH, 25) / 25;
			D5.Name = "D5";

			FormulaData E5 = SUM(LOW, 25) / 25;
			E5.Name = "E5";

			FormulaData F5 = (D5 + E5) / 2;
			F5.Name = "F5";

			FormulaData D6 = SUM(HIGH, 30) / 30;
			D6.Name = "D6";

			FormulaData E6 = SUM(LOW, 30) / 30;
			E6.Name = "E6";

			FormulaData F6 = (D6 + E6) / 2;
			F6.Name = "F6";

			FormulaData D7 = SUM(HIGH, 35) / 35;
			D7.Name = "D7";

			FormulaData E7 = SUM(LOW, 35) / 35;
			E7.Name = "E7";

			FormulaData F7 = (D7 + E7) / 2;
			F7.Name = "F7";

			FormulaData D8 = SUM(HIGH, 40) / 40;
			D8.Name = "D8";

			FormulaData E8 = SUM(LOW, 40) / 40;
			E8.Name = "E8";

			FormulaData F8 = (D8 + E8) / 2;
			F8.Name = "F8";

			FormulaData D9 = SUM(HIGH, 45) / 45;
			D9.Name = "D9";

			FormulaData E9 = SUM(LOW, 45) / 45;
			E9.Name = "E9";

			FormulaData F9 = (D9 + E9) / 2;
			F9.Name = "F9";

			FormulaData D10 = SUM(HIGH, 50) / 50;
			D10.Name = "D10";

			FormulaData E10 = SUM(LOW, 50) / 50;
			E10.Name = "E10";

			FormulaData F10 = (D10 + E10) / 2;
			F10.Name = "F10";

			FormulaData D11 = SUM(HIGH, 55) / 55;
			D11.Name = "D11";

			FormulaData E11 = SUM(LOW, 55) / 55;
			E11.Name = "E11";

			FormulaData F11 = (D11 + E11) / 2;
			F11.Name = "F11";

			FormulaData D12 = SUM(HIGH, 60) / 60;
			D12.Name = "D12";

			FormulaData E12 = SUM(LOW, 60) / 60;
			E12.Name = "E12";

			FormulaData F12 = (D12 + E12) / 2;
			F12.Name = "F12";

			FormulaData D13 = SUM(HIGH, 65) / 65;
			D13.Name = "D13";

			FormulaData E13 = SUM(LOW, 65) / 65;
			E13.Name = "E13";

			FormulaData F13 = (D13 + E13) / 2;
			F13.Name = "F13";

			FormulaData D14 = SUM(HIGH, 70) / 70;
			D14.Name = "D14";

			FormulaData E14 = SUM(LOW, 70) / 70;
			E14.Name = "E14";

			FormulaData F14 = (D14 + E14) / 2;
			F14.Name = "F14";

			FormulaData D15 = SUM(HIGH, 75) / 75;
			D15.Name = "D15";

			FormulaData E15 = SUM(LOW, 75) / 75;
			E15.Name = "E15";

			FormulaData F15 = (D15 + E15) / 2;
			F15.Name = "F15";

			FormulaData D16 = SUM(HIGH, 80) / 80;
			D16.Name = "D16";

			FormulaData E16 = SUM(LOW, 80) / 80;
			E16.Name = "E16";

			FormulaData F16 = (D16 + E16) / 2;
			F16.Name = "F16";

			FormulaData D17 = SUM(HIGH, 85) / 85;
			D17.Name = "D17";

			FormulaData E17 = SUM(LOW, 85) / 85;
			E17.Name = "E17";

			FormulaData F17 = (D17 + E17) / 2;
			F17.Name = "F17";

			FormulaData D18 = SUM(HIGH, 90) / 90;
			D18.Name = "D18";

			FormulaData E18 = SUM(LOW, 90) / 90;
			E18.Name = "E18";

			FormulaData F18 = (D18 + E18) / 2;
			F18.Name = "F18";

			FormulaData D19 = SUM(HIGH, 95) / 95;
			D19.Name = "D19";

			FormulaData E19 = SUM(LOW, 95) / 95;
			E19.Name = "E19";

			FormulaData F19 = (D19 + E19) / 2;
			F19.Name = "F19";

			// This is the twentieth and longest window at 100 bars. A20, the last term of Total,
			// and the DALDARA 21 test rest on it.
			FormulaData D20 = SUM(HIGH, 100) / 100;
			D20.Name = "D20";

			FormulaData E20 = SUM(LOW, 100) / 100;
			E20.Name = "E20";

			FormulaData F20 = (D20 + E20) / 2;
			F20.Name = "F20";

			// Ak is 1 only when the close is strictly above Fk. A close equal to the midpoint
			// counts as 0.
			FormulaData A1 = IF(F1 < CLOSE, 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF(F2 < CLOSE, 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF(F3 < CLOSE, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF(F4 < CLOSE, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF(F5 < CLOSE, 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF(F6 < CLOSE, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF(F7 < CLOSE, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF(F8 < CLOSE, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF(F9 < CLOSE, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF(F10 < CLOSE, 1, 0);
			A10.Name = "A10";

			FormulaData A11 = IF(F11 < CLOSE, 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF(F12 < CLOSE, 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF(F13 < CLOSE, 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF(F14 < CLOSE, 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF(F15 < CLOSE, 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF(F16 < CLOSE, 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF(F17 < CLOSE, 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF(F18 < CLOSE, 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF(F19 < CLOSE, 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF(F20 < CLOSE, 1, 0);
			A20.Name = "A20";

			// Total counts how many of the twenty midpoints lie below the close, from 0 to 20. A
			// close above the 5- to 60-bar midpoints but not the 65- to 100-bar ones gives 12.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			//Up and Down Chart Color----------------------------------------

			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA 1 tests whether Total fell from the prior bar; DALDARA 2 through 21 test A1 through
			// A20, so the averaged span is 5 * (DALDARA - 1) bars. For example, DALDARA 6 tests A5, the
			// 25-bar midpoint. DALDARA values outside 1 to 21 leave this series NaN on every bar.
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
							  IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// A bar that meets the condition takes STOCK, the bar's own price data, and is drawn
			// in this series' style. NaN leaves that bar to the other AA series. AA1 has a white
			// body, which sets up-closes apart from the filled body AA2 uses for down-closes.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// This uses the same DALDARA mapping as AA1 but needs a down close. Because Closeup and
			// CloseDn are complements, AA1 and AA2 never both draw a bar.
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
							  IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			// This is the down-close counterpart of AA1, drawn with a dark red body.
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// This mirrors AA1 with the opposite condition, Total >= its prior value or the
			// selected A equal to 1. On any bar with valid inputs, exactly one of AA1 to AA4 draws
			// when DALDARA is between 1 and 21.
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
							  IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// This pairs with AA3 for down closes and fills the body blue, matching the AA1/AA2
			// split.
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
							  IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 splits closes into three zones against the ribbon. AA5 and AA6 cover
			// closes below both DD and DD1, with a white body on an up close and a filled red body
			// on a down close.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// AA7 and AA8 cover closes at or above the higher ribbon value, drawn in blue. For
			// example, DD 101 and DD1 99 make a close of 101 blue and a close of 98.5 red.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, AA5 to AA8
			// already cover every close.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 repeats the three zones against Tenkan and Kijun. With Tenkan 101 and
			// Kijun 99, a close of 100 falls in the gold zone of AA15 or AA16, 98 is red, and 101
			// is blue.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// The same rule applies here. A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// The sixteen coloring series keep their labels hidden. They go into the returned
			// package together with the bands, the Ichimoku lines, the cloud fills and the ribbon.
			// The helper series built above are not in the package.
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

			//-----------------------------------------------------------------------------------------------------

			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				Cl1, Cl2, Cl3, Cl4, Cl5, Cl6, DD, DD1, WD, PL4, PL5,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// This is the display name reported for the formula.
		/// </summary>
		public override string LongName {
			get { return "Clouds"; }
		}

		/// <summary>
		/// No description text is supplied; the getter returns an empty string.
		/// </summary>
		public override string Description {
			get { return ""; }
		}
	}
}
