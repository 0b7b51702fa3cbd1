/*
 * Draws a price overlay built from high, low and close: bands around a lagged typical-price
 * average, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills, a pair of
 * short lagged averages, and recoloured price bars. The constructor registers seven parameters
 * named like the seven public fields that Run reads. Run derives every series in one pass and
 * returns the drawable ones as a single package. DALDARA chooses how bars are coloured. Modes 1 to
 * 21 use how many of twenty high/low midpoints the close sits above, mode 22 uses the DD pair and
 * mode 23 uses the Tenkan/Kijun pair.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class DALDARA_HK_OB20_Flip_It_F_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// All of these are read as doubles in Run. DALDARA is only compared with == against whole
		/// numbers from 1 to 23, so a value such as 0 or 2.5 matches no mode and leaves every AA
		/// series NaN. CHIKOU_PLT is only checked against 0.
		/// </summary>
		public  double BBN;
        public  double P1;
        public  double P2;
        public  double TENKANPERIOD;
        public  double KIJUNPERIOD;
        public  double CHIKOU_PLT;
        public  double DALDARA;

		public DALDARA_HK_OB20_Flip_It_F_3_Thru_60_IC_BB60_PL_Dots() :  base()
		{
			// In each call the second value lies between the third and the fourth. For example,
			// BBN's 60 lies within 10 and 100. DALDARA spans 0 to 23, and 0 selects no mode.
			AddParam("BBN","60", "10", "100");
			AddParam("P1","1", ".8", "3");
			AddParam("P2","2", "1.8", "4");
			AddParam("TenkanPeriod","9", "0", "100");
			AddParam("KijunPeriod","26", "0", "100");
			AddParam("Chikou_Plt","0", "0", "1");
			AddParam("DALDARA","2", "0", "23");
		}

		/// <summary>
		/// Run keeps no state besides DataProvider, and every series is a local rebuilt on each
		/// call. Each expression uses only series defined above it, so moving a block ahead of its
		/// inputs will not compile.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This is assigned before any price series is read below.
			DataProvider = DP;
			// REF(..., 1) takes the previous bar's BBN-bar average of the typical price (H+L+C)/3,
			// so the current bar does not enter its own centre line.
			FormulaData  MID = REF(MA((H + L + C)/3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width uses STDP of CLOSE over BBN bars on the current bar, without the
			// one-bar lag applied to MID. With the defaults, HL and LL sit one STDP from MID and
			// HL2 and LL2 sit two.
			FormulaData  HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData  LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData  HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData  LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
			// their period, which is 9 and 26 bars by default.
			FormulaData  Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData  Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With Chikou_Plt at 0 the series is all NaN and draws nothing. Any other value gives
			// the close taken with the offset -KIJUNPERIOD, which is the only negative REF offset
			// in this method.
			FormulaData  Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the conversion/base pair. The fills below and the DALDARA 23 bar
			// colouring read them; they are not plotted themselves.
			FormulaData  MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData  MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData  BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			FormulaData  BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// Both Senkou lines are shifted by KIJUNPERIOD bars. SenkouB's range spans twice the
			// Kijun period, which is 52 bars with the default of 26.
			FormulaData  SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData  SenkouB = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData  MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData  MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData  BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData  BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			// BULLTH shades between the lower of Tenkan/Kijun and the upper Senkou line, only
			// where the whole Tenkan/Kijun pair lies above the cloud. BEARTH is the mirror case,
			// with the pair below the cloud. Where the pair overlaps the cloud, neither fills.
			FormulaData  BULLTH = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			BULLTH.SetAttrs("Brush#307FFF00");
			FormulaData  BEARTH = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			BEARTH.SetAttrs("Brush#30F4A460");
			// Both cloud fills span SenkouA to SenkouB, and the condition only picks the colour.
			// On bars where the two lines are equal, neither fill applies.
			FormulaData  BULLKUMO = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			BULLKUMO.SetAttrs("Brush#300000FF");
			FormulaData  BEARKUMO = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			BEARKUMO.SetAttrs("Brush#30FF0000");
			// These fills work like the cloud fills but between Tenkan and Kijun, so a bar where
			// they are equal gets no shade.
			FormulaData  SENBLTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			SENBLTK.SetAttrs("Brush#3500FFFF");
			FormulaData  SENBRTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			SENBRTK.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is the previous bar's 3-bar typical-price average, and DD1 is DD one bar further
			// back, so DD > DD1 means that short average rose. WD is the 15-bar version with the
			// same one-bar lag.
			FormulaData  DD = REF(MA((H + L + C)/3, 3),	1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData  DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData  WD = REF(MA((H + L + C)/3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1 for the DALDARA 22 test. When DD equals DD1 they
			// coincide.
			FormulaData  PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData  PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Green marks bars where DD rose and red marks bars where it fell. Equal values get no
			// fill.
			FormulaData  Green = FILLRGN(DD > DD1, DD, DD1);
			Green.SetAttrs("Brush#5000FF00");
			FormulaData  red = FILLRGN(DD < DD1, DD, DD1);
			red.SetAttrs("Brush#80008000");
			// For k = 1 to 20, Dk and Ek average the highs and the lows over 3k bars, and Fk is
			// their midpoint. For example, F4 uses 12 bars and F20 uses 60. These feed A1 to A20
			// and are not returned.
			FormulaData  D1 = SUM(HIGH,3)/3;
			D1.Name = "D1";
			FormulaData  E1 = SUM(LOW,3)/3;
			E1.Name = "E1";
			FormulaData  F1 = (D1+E1)/2;
			F1.Name = "F1";
			FormulaData  D2 = SUM(HIGH,6)/6;
			D2.Name = "D2";
			FormulaData  E2 = SUM(LOW,6)/6;
			E2.Name = "E2";
			FormulaData  F2 = (D2+E2)/2;
			F2.Name = "F2";
			FormulaData  D3 = SUM(HIGH,9)/9;
			D3.Name = "D3";
			FormulaData  E3 = SUM(LOW,9)/9;
			E3.Name = "E3";
			FormulaData  F3 = (D3+E3)/2;
			F3.Name = "F3";
			FormulaData  D4 = SUM(HIGH,12)/12;
			D4.Name = "D4";
			FormulaData  E4 = SUM(LOW,12)/12;
			E4.Name = "E4";
			FormulaData  F4 = (D4+E4)/2;
			F4.Name = "F4";
			FormulaData  D5 = SUM(HIGH,15)/15;
			D5.Name = "D5";
			FormulaData  E5 = SUM(LOW,15)/15;
			E5.Name = "E5";
			FormulaData  F5 = (D5+E5)/2;
			F5.Name = "F5";
			FormulaData  D6 = SUM(HIGH,18)/18;
			D6.Name = "D6";
			FormulaData  E6 = SUM(LOW,18)/18;
			E6.Name = "E6";
			FormulaData  F6 = (D6+E6)/2;
			F6.Name = "F6";
			FormulaData  D7 = SUM(HIGH,21)/21;
			D7.Name = "D7";
			FormulaData  E7 = SUM(LOW,21)/21;
			E7.Name = "E7";
			FormulaData  F7 = (D7+E7)/2;
			F7.Name = "F7";
			FormulaData  D8 = SUM(HIGH,24)/24;
			D8.Name = "D8";
			FormulaData  E8 = SUM(LOW,24)/24;
			E8.Name = "E8";
			FormulaData  F8 = (D8+E8)/2;
			F8.Name = "F8";
			FormulaData  D9 = SUM(HIGH,27)/27;
			D9.Name = "D9";
			FormulaData  E9 = SUM(LOW,27)/27;
			E9.Name = "E9";
			FormulaData  F9 = (D9+E9)/2;
			F9.Name = "F9";
			FormulaData  D10 = SUM(HIGH,30)/30;
			D10.Name = "D10";
			FormulaData  E10 = SUM(LOW,30)/30;
			E10.Name = "E10";
			FormulaData  F10 = (D10+E10)/2;
			F10.Name = "F10";
			FormulaData  D11 = SUM(HIGH,33)/33;
			D11.Name = "D11";
			FormulaData  E11 = SUM(LOW,33)/33;
			E11.Name = "E11";
			FormulaData  F11 = (D11+E11)/2;
			F11.Name = "F11";
			FormulaData  D12 = SUM(HIGH,36)/36;
			D12.Name = "D12";
			FormulaData  E12 = SUM(LOW,36)/36;
			E12.Name = "E12";
			FormulaData  F12 = (D12+E12)/2;
			F12.Name = "F12";
			FormulaData  D13 = SUM(HIGH,39)/39;
			D13.Name = "D13";
			FormulaData  E13 = SUM(LOW,39)/39;
			E13.Name = "E13";
			FormulaData  F13 = (D13+E13)/2;
			F13.Name = "F13";
			FormulaData  D14 = SUM(HIGH,42)/42;
			D14.Name = "D14";
			FormulaData  E14 = SUM(LOW,42)/42;
			E14.Name = "E14";
			FormulaData  F14 = (D14+E14)/2;
			F14.Name = "F14";
			FormulaData  D15 = SUM(HIGH,45)/45;
			D15.Name = "D15";
			FormulaData  E15 = SUM(LOW,45)/45;
			E15.Name = "E15";
			FormulaData  F15 = (D15+E15)/2;
			F15.Name = "F15";
			FormulaData  D16 = SUM(HIGH,48)/48;
			D16.Name = "D16";
			FormulaData  E16 = SUM(LOW,48)/48;
			E16.Name = "E16";
			FormulaData  F16 = (D16+E16)/2;
			F16.Name = "F16";
			FormulaData  D17 = SUM(HIGH,51)/51;
			D17.Name = "D17";
			FormulaData  E17 = SUM(LOW,51)/51;
			E17.Name = "E17";
			FormulaData  F17 = (D17+E17)/2;
			F17.Name = "F17";
			FormulaData  D18 = SUM(HIGH,54)/54;
			D18.Name = "D18";
			FormulaData  E18 = SUM(LOW,54)/54;
			E18.Name = "E18";
			FormulaData  F18 = (D18+E18)/2;
			F18.Name = "F18";
			FormulaData  D19 = SUM(HIGH,57)/57;
			D19.Name = "D19";
			FormulaData  E19 = SUM(LOW,57)/57;
			E19.Name = "E19";
			FormulaData  F19 = (D19+E19)/2;
			F19.Name = "F19";
			FormulaData  D20 = SUM(HIGH,60)/60;
			D20.Name = "D20";
			FormulaData  E20 = SUM(LOW,60)/60;
			E20.Name = "E20";
			FormulaData  F20 = (D20+E20)/2;
			F20.Name = "F20";
			// Ak is 1 only when the close is strictly above Fk, so a close equal to Fk gives 0.
			FormulaData  A1 = IF(F1 < CLOSE, 1, 0);
			A1.Name = "A1";
			FormulaData  A2 = IF(F2 < CLOSE, 1, 0);
			A2.Name = "A2";
			FormulaData  A3 = IF(F3 < CLOSE, 1, 0);
			A3.Name = "A3";
			FormulaData  A4 = IF(F4 < CLOSE, 1, 0);
			A4.Name = "A4";
			FormulaData  A5 = IF(F5 < CLOSE, 1, 0);
			A5.Name = "A5";
			FormulaData  A6 = IF(F6 < CLOSE, 1, 0);
			A6.Name = "A6";
			FormulaData  A7 = IF(F7 < CLOSE, 1, 0);
			A7.Name = "A7";
			FormulaData  A8 = IF(F8 < CLOSE, 1, 0);
			A8.Name = "A8";
			FormulaData  A9 = IF(F9 < CLOSE, 1, 0);
			A9.Name = "A9";
			FormulaData  A10 = IF(F10 < CLOSE, 1, 0);
			A10.Name = "A10";
			FormulaData  A11 = IF(F11 < CLOSE, 1, 0);
			A11.Name = "A11";
			FormulaData  A12 = IF(F12 < CLOSE, 1, 0);
			A12.Name = "A12";
			FormulaData  A13 = IF(F13 < CLOSE, 1, 0);
			A13.Name = "A13";
			FormulaData  A14 = IF(F14 < CLOSE, 1, 0);
			A14.Name = "A14";
			FormulaData  A15 = IF(F15 < CLOSE, 1, 0);
			A15.Name = "A15";
			FormulaData  A16 = IF(F16 < CLOSE, 1, 0);
			A16.Name = "A16";
			FormulaData  A17 = IF(F17 < CLOSE, 1, 0);
			A17.Name = "A17";
			FormulaData  A18 = IF(F18 < CLOSE, 1, 0);
			A18.Name = "A18";
			FormulaData  A19 = IF(F19 < CLOSE, 1, 0);
			A19.Name = "A19";
			FormulaData  A20 = IF(F20 < CLOSE, 1, 0);
			A20.Name = "A20";
			// Total counts the Ak equal to 1, from 0 to 20. For example, a close above F1 to F5
			// and below or at the rest gives a Total of 5.
			FormulaData  Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData  TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// A close equal to the previous close counts as up, so Closeup and CloseDn never hold
			// on the same bar. They split every AA test into an up half and a down half.
			FormulaData  Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData  CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// DALDARA selects the rule. DALDARA 1 uses a falling Total. DALDARA n from 2 through 21 uses
			// A(n-1); for example, DALDARA 5 tests A4, the 12-bar midpoint. Any other DALDARA leaves this
			// series NaN. AA1 to AA4 split each bar by that test and by close direction.
			FormulaData  AA1 = IF(DALDARA == 1 &	Total < REF(Total, 1) & Closeup, STOCK,	IF(DALDARA == 2 &	(A1 == 0) & Closeup, STOCK,	IF(DALDARA == 3 &	(A2 == 0) & Closeup, STOCK,	IF(DALDARA == 4 &	(A3 == 0) & Closeup, STOCK,	IF(DALDARA == 5 &	(A4 == 0) & Closeup, STOCK,	IF(DALDARA == 6 &	(A5 == 0) & Closeup, STOCK,	IF(DALDARA == 7 &	(A6 == 0) & Closeup, STOCK,	IF(DALDARA == 8 &	(A7 == 0) & Closeup, STOCK,	IF(DALDARA == 9 &	(A8 == 0) & Closeup, STOCK,	IF(DALDARA == 10 &(A9 == 0) & Closeup, STOCK,	IF(DALDARA == 11 &(A10 == 0) & Closeup, STOCK,	IF(DALDARA == 12 &(A11 == 0) & Closeup, STOCK,	IF(DALDARA == 13 &(A12 == 0) & Closeup, STOCK,	IF(DALDARA == 14 &(A13 == 0) & Closeup, STOCK,	IF(DALDARA == 15 &(A14 == 0) & Closeup, STOCK,	IF(DALDARA == 16 &(A15 == 0) & Closeup, STOCK,	IF(DALDARA == 17 &(A16 == 0) & Closeup, STOCK,	IF(DALDARA == 18 &(A17 == 0) & Closeup, STOCK,	IF(DALDARA == 19 &(A18 == 0) & Closeup, STOCK,	IF(DALDARA == 20 &(A19 == 0) & Closeup, STOCK,	IF(DALDARA == 21 &(A20 == 0) & Closeup, STOCK,	double.NaN)))))))))))))))))))));
			// AA1 takes up closes and AA2 takes down closes among bars that pass the selected
			// mode's test. Each IF branch also tests its own DALDARA value, so at most one branch
			// can match and the nesting order does not change the result. A new mode has to be
			// added to AA1 to AA4 alike to keep the four series complementary.
			AA1.Name = "AA1";
			// Up-close bars get a white brush and down-close bars get a brush filled with the
			// outline colour. The same pattern repeats through AA16.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData  AA2 = IF(DALDARA == 1 &	Total < REF(Total, 1) & CloseDn, STOCK,	IF(DALDARA == 2 &	(A1 == 0) & CloseDn, STOCK,	IF(DALDARA == 3 &	(A2 == 0) & CloseDn, STOCK,	IF(DALDARA == 4 &	(A3 == 0) & CloseDn, STOCK,	IF(DALDARA == 5 &	(A4 == 0) & CloseDn, STOCK,	IF(DALDARA == 6 &	(A5 == 0) & CloseDn, STOCK,	IF(DALDARA == 7 &	(A6 == 0) & CloseDn, STOCK,	IF(DALDARA == 8 &	(A7 == 0) & CloseDn, STOCK,	IF(DALDARA == 9 &	(A8 == 0) & CloseDn, STOCK,	IF(DALDARA == 10 &(A9 == 0) & CloseDn, STOCK,	IF(DALDARA == 11 &(A10 == 0) & CloseDn, STOCK,	IF(DALDARA == 12 &(A11 == 0) & CloseDn, STOCK,	IF(DALDARA == 13 &(A12 == 0) & CloseDn, STOCK,	IF(DALDARA == 14 &(A13 == 0) & CloseDn, STOCK,	IF(DALDARA == 15 &(A14 == 0) & CloseDn, STOCK,	IF(DALDARA == 16 &(A15 == 0) & CloseDn, STOCK,	IF(DALDARA == 17 &(A16 == 0) & CloseDn, STOCK,	IF(DALDARA == 18 &(A17 == 0) & CloseDn, STOCK,	IF(DALDARA == 19 &(A18 == 0) & CloseDn, STOCK,	IF(DALDARA == 20 &(A19 == 0) & CloseDn, STOCK,	IF(DALDARA == 21 &(A20 == 0) & CloseDn, STOCK,	double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This is the complement of AA1 and AA2. DALDARA 1 uses Total rising or unchanged, and the
			// other modes use Ak equal to 1.
			FormulaData  AA3 = IF(DALDARA == 1 &	Total >= REF(Total, 1) & Closeup, STOCK,	IF(DALDARA == 2 &	(A1 == 1) & Closeup, STOCK,	IF(DALDARA == 3 &	(A2 == 1) & Closeup, STOCK,	IF(DALDARA == 4 &	(A3 == 1) & Closeup, STOCK,	IF(DALDARA == 5 &	(A4 == 1) & Closeup, STOCK,	IF(DALDARA == 6 &	(A5 == 1) & Closeup, STOCK,	IF(DALDARA == 7 &	(A6 == 1) & Closeup, STOCK,	IF(DALDARA == 8 &	(A7 == 1) & Closeup, STOCK,	IF(DALDARA == 9 &	(A8 == 1) & Closeup, STOCK,	IF(DALDARA == 10 &(A9 == 1) & Closeup, STOCK,	IF(DALDARA == 11 &(A10 == 1) & Closeup, STOCK,	IF(DALDARA == 12 &(A11 == 1) & Closeup, STOCK,	IF(DALDARA == 13 &(A12 == 1) & Closeup, STOCK,	IF(DALDARA == 14 &(A13 == 1) & Closeup, STOCK,	IF(DALDARA == 15 &(A14 == 1) & Closeup, STOCK,	IF(DALDARA == 16 &(A15 == 1) & Closeup, STOCK,	IF(DALDARA == 17 &(A16 == 1) & Closeup, STOCK,	IF(DALDARA == 18 &(A17 == 1) & Closeup, STOCK,	IF(DALDARA == 19 &(A18 == 1) & Closeup, STOCK,	IF(DALDARA == 20 &(A19 == 1) & Closeup, STOCK,	IF(DALDARA == 21 &(A20 == 1) & Closeup, STOCK,	double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData  AA4 = IF(DALDARA == 1 &	Total >= REF(Total, 1) & CloseDn, STOCK,	IF(DALDARA == 2 &	(A1 == 1) & CloseDn, STOCK,	IF(DALDARA == 3 &	(A2 == 1) & CloseDn, STOCK,	IF(DALDARA == 4 &	(A3 == 1) & CloseDn, STOCK,	IF(DALDARA == 5 &	(A4 == 1) & CloseDn, STOCK,	IF(DALDARA == 6 &	(A5 == 1) & CloseDn, STOCK,	IF(DALDARA == 7 &	(A6 == 1) & CloseDn, STOCK,	IF(DALDARA == 8 &	(A7 == 1) & CloseDn, STOCK,	IF(DALDARA == 9 &	(A8 == 1) & CloseDn, STOCK,	IF(DALDARA == 10 &(A9 == 1) & CloseDn, STOCK,	IF(DALDARA == 11 &(A10 == 1) & CloseDn, STOCK,	IF(DALDARA == 12 &(A11 == 1) & CloseDn, STOCK,	IF(DALDARA == 13 &(A12 == 1) & CloseDn, STOCK,	IF(DALDARA == 14 &(A13 == 1) & CloseDn, STOCK,	IF(DALDARA == 15 &(A14 == 1) & CloseDn, STOCK,	IF(DALDARA == 16 &(A15 == 1) & CloseDn, STOCK,	IF(DALDARA == 17 &(A16 == 1) & CloseDn, STOCK,	IF(DALDARA == 18 &(A17 == 1) & CloseDn, STOCK,	IF(DALDARA == 19 &(A18 == 1) & CloseDn, STOCK,	IF(DALDARA == 20 &(A19 == 1) & CloseDn, STOCK,	IF(DALDARA == 21 &(A20 == 1) & CloseDn, STOCK,	double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 places the close against the DD/DD1 pair: below it, at or above its top, or
			// between (or on PLmn) its two values.
			FormulaData  AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData  AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData  AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData  AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and this range is empty, so the bar lands in
			// AA5/AA6 or AA7/AA8 instead. For example, with PLmn 10 and PLmx 12, a close of 11
			// lands here, while a close of 12 goes to AA7 or AA8.
			FormulaData  AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData  AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split as DALDARA 22, but against the Tenkan/Kijun pair
			// instead of the DD pair.
			FormulaData  AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData  AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData  AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData  AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// This range is likewise empty when Tenkan equals Kijun. A close exactly at MnTK
			// counts as between, and a close at MxTK counts as above.
			FormulaData  AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData  AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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
			// The package holds 37 series in this order. Series left out, such as the D, E, F and
			// A chains, Total, PLmx and MnTK, feed the returned series but are not returned
			// themselves.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, BULLTH, BEARTH, BULLKUMO, BEARKUMO, SENBLTK, SENBRTK, DD, DD1, WD, Green, red, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}

		/// <summary>
		/// This returns the fixed name Clouds whatever the parameters are, and Description below
		/// returns an empty string.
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
