/*
 * Draws a price overlay with four pairs of ATR-scaled bands around a smoothed typical price,
 * Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions, a short pivot-line
 * pair, and recoloured price bars. Run builds every series from the bar data in one pass, with
 * each step feeding later ones, and returns only the plotted series in a fixed order. The DALDARA
 * setting picks one of several bar-colouring rules. Every AA series outside the chosen rule yields
 * NaN on each bar, so it draws nothing. The constructor registers the settings, and Run reads them
 * from the public fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart formula whose Run turns bar data into band, cloud, pivot and bar-colour series, shown
	/// under the LongName "Clouds".
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Weltara_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Length of the moving average of typical price that forms MID, and through it the centre
		/// of every band.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Lookback lengths for Tenkan and Kijun. KIJUNPERIOD also sets the Senkou shift, the
		/// SenkouB window of twice its value and the Chikou offset.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero leaves Chikou NaN on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses which bar-colouring test the AA series apply in Run.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_Weltara_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			// Each AddParam passes name, default, lower and upper limit, so BBN defaults to 60
			// within 10 to 100.
			AddParam("BBN", "60", "10", "100", "");

			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");

			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");

			// Chikou_Plt has limits 0 and 1 and acts as an on/off switch for the Chikou line.
			AddParam("Chikou_Plt", "0", "0", "1", "");

			// DALDARA may be 0 to 23, covering every rule chosen at AA1 to AA16.
			AddParam("DALDARA", "2", "0", "23", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// MID is the BBN-bar mean of typical price, shifted one bar back. For example, H 12, L
			// 8 and C 10 give a typical price of 10 for that bar.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Base smooths MID again over a fixed 60 bars, and all bands centre on Base rather
			// than on MID.
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";

			// A is the 10-period ATR, and TR averages it over 60 bars to give the unit used for
			// band width.
			FormulaData A = 1 * ATR(10.0);
			A.Name = "A";

			FormulaData TR = MA(A, 60);
			TR.Name = "TR";

			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 units of TR. With Base
			// 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. The lower bands
			// mirror them at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);

			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);

			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);

			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);

			// Cen plots the Base line itself as the blue centre band.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);

			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);

			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);

			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);

			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, so
			// a high of 110 and a low of 100 give 105. Kijun does the same over KIJUNPERIOD bars.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// When Chikou_Plt is non-zero, Chikou is the close taken at an offset of minus
			// KIJUNPERIOD bars. Otherwise it is NaN and nothing draws.
			FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK hold the lower and upper of Tenkan and Kijun on each bar. The cloud
			// fills and the DALDARA 23 rule test against them.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars, which
			// is 26 with the defaults.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// SenkouB takes the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, and
			// applies the same shift.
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

			// Filter1 shades between MnTK and MxSAB only where both Tenkan and Kijun lie above the
			// higher Senkou line. Filter2 shades where both lie below the lower one.
			FormulaData Filter1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			Filter1.SetAttrs("Brush#307FFF00");

			FormulaData Filter2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			Filter2.SetAttrs("Brush#30F4A460");

			// Filter3 and Filter4 colour the span between SenkouA and SenkouB by which line is
			// higher, and Filter5 and Filter6 do the same for Tenkan and Kijun. Where the two
			// lines of a pair are equal, neither of that pair's fills applies.
			FormulaData Filter3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			Filter3.SetAttrs("Brush#300000FF");

			FormulaData Filter4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			Filter4.SetAttrs("Brush#30FF0000");

			FormulaData Filter5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			Filter5.SetAttrs("Brush#3500FFFF");

			FormulaData Filter6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			Filter6.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// DD is the 3-bar mean of typical price shifted one bar back. DD1 is DD one bar
			// further back, and WD is the same shifted mean over 15 bars.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the upper and lower of the DD pair, and DALDARA 22 places the
			// close against them.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Filter shades where DD is above DD1 and Filter1_ where it is below, so bars with
			// equal values get no fill.
			FormulaData Filter = FILLRGN((DD > DD1), DD, DD1);
			Filter.SetAttrs("Brush#5000FF00");

			FormulaData Filter1_ = FILLRGN((DD < DD1), DD, DD1);
			Filter1_.SetAttrs("Brush#80008000");

			// Momentum is the close change divided by the two-bar high-low range, weighted by the
			// mean volume of this bar and the previous one. A two-bar range of zero gives a
			// value of 0 on that bar.
			FormulaData AccDist = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * ((V + REF(V, 1)) / 2));
			AccDist.Name = "A";

			// Each flag An is 1 when the EMA of AccDist over 5·n bars is zero or above, and 0
			// otherwise. A1 therefore uses 5 bars and A20 uses 100.
			FormulaData A1 = IF((EMA(AccDist, 5) >= 0), 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF((EMA(AccDist, 10) >= 0), 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF((EMA(AccDist, 15) >= 0), 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF((EMA(AccDist, 20) >= 0), 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF((EMA(AccDist, 25) >= 0), 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF((EMA(AccDist, 30) >= 0), 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF((EMA(AccDist, 35) >= 0), 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF((EMA(AccDist, 40) >= 0), 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF((EMA(AccDist, 45) >= 0), 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF((EMA(AccDist, 50) >= 0), 1, 0);
			A10.Name = "A10";

			FormulaData A11 = IF((EMA(AccDist, 55) >= 0), 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF((EMA(AccDist, 60) >= 0), 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF((EMA(AccDist, 65) >= 0), 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF((EMA(AccDist, 70) >= 0), 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF((EMA(AccDist, 75) >= 0), 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF((EMA(AccDist, 80) >= 0), 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF((EMA(AccDist, 85) >= 0), 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF((EMA(AccDist, 90) >= 0), 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF((EMA(AccDist, 95) >= 0), 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF((EMA(AccDist, 100) >= 0), 1, 0);
			A20.Name = "A20";

			// Total counts the non-negative EMAs, so it ranges from 0 to 20. If the 5- to 40-bar
			// EMAs are non-negative and the longer ones negative, A1 to A8 are 1 and Total is 8.
			FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn split each bar by its close against the previous close, so for
			// one DALDARA value exactly one of the up/down pair can draw a bar. An unchanged close
			// counts as up.
			FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";

			FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";

			// DALDARA selects the bar-colouring rule: 1 compares Total with its previous bar, 2 to 21
			// read one flag from A1 to A20 (DALDARA n uses A(n-1)), 22 uses the DD/DD1 pivot pair and
			// 23 uses the Tenkan/Kijun pair. DALDARA 0 matches no branch, so every AA series is NaN
			// and bars keep their default look.
			FormulaData AA1 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 0) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 0) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 0) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 0) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 0) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 0) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 0) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 0) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 0) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 0) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 0) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 0) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 0) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 0) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 0) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 0) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 0) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 0) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 0) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 0) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// AA1 and AA2 fire when the chosen flag is 0, or for DALDARA 1 when Total fell from
			// the previous bar. AA1 takes up closes with a white brush, and AA2 takes down closes
			// filled dark red. For example, DALDARA 5 reads A4, the 20-bar EMA: if that EMA is −3,
			// A4 is 0 and a down close puts the bar in AA2.
			FormulaData AA2 = IF(((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 0) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 0) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 0) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 0) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 0) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 0) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 0) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 0) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 0) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 0) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 0) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 0) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 0) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 0) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 0) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 0) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 0) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 0) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 0) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 0) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 apply the complementary test, flag 1 or Total not below the previous
			// bar, and draw in blue. The brush is white for an up close and blue for a down close.
			FormulaData AA3 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup), STOCK, IF(((DALDARA == 2) & (A1 == 1) & Closeup), STOCK, IF(((DALDARA == 3) & (A2 == 1) & Closeup), STOCK, IF(((DALDARA == 4) & (A3 == 1) & Closeup), STOCK, IF(((DALDARA == 5) & (A4 == 1) & Closeup), STOCK, IF(((DALDARA == 6) & (A5 == 1) & Closeup), STOCK, IF(((DALDARA == 7) & (A6 == 1) & Closeup), STOCK, IF(((DALDARA == 8) & (A7 == 1) & Closeup), STOCK, IF(((DALDARA == 9) & (A8 == 1) & Closeup), STOCK, IF(((DALDARA == 10) & (A9 == 1) & Closeup), STOCK, IF(((DALDARA == 11) & (A10 == 1) & Closeup), STOCK, IF(((DALDARA == 12) & (A11 == 1) & Closeup), STOCK, IF(((DALDARA == 13) & (A12 == 1) & Closeup), STOCK, IF(((DALDARA == 14) & (A13 == 1) & Closeup), STOCK, IF(((DALDARA == 15) & (A14 == 1) & Closeup), STOCK, IF(((DALDARA == 16) & (A15 == 1) & Closeup), STOCK, IF(((DALDARA == 17) & (A16 == 1) & Closeup), STOCK, IF(((DALDARA == 18) & (A17 == 1) & Closeup), STOCK, IF(((DALDARA == 19) & (A18 == 1) & Closeup), STOCK, IF(((DALDARA == 20) & (A19 == 1) & Closeup), STOCK, IF(((DALDARA == 21) & (A20 == 1) & Closeup), STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn), STOCK, IF(((DALDARA == 2) & (A1 == 1) & CloseDn), STOCK, IF(((DALDARA == 3) & (A2 == 1) & CloseDn), STOCK, IF(((DALDARA == 4) & (A3 == 1) & CloseDn), STOCK, IF(((DALDARA == 5) & (A4 == 1) & CloseDn), STOCK, IF(((DALDARA == 6) & (A5 == 1) & CloseDn), STOCK, IF(((DALDARA == 7) & (A6 == 1) & CloseDn), STOCK, IF(((DALDARA == 8) & (A7 == 1) & CloseDn), STOCK, IF(((DALDARA == 9) & (A8 == 1) & CloseDn), STOCK, IF(((DALDARA == 10) & (A9 == 1) & CloseDn), STOCK, IF(((DALDARA == 11) & (A10 == 1) & CloseDn), STOCK, IF(((DALDARA == 12) & (A11 == 1) & CloseDn), STOCK, IF(((DALDARA == 13) & (A12 == 1) & CloseDn), STOCK, IF(((DALDARA == 14) & (A13 == 1) & CloseDn), STOCK, IF(((DALDARA == 15) & (A14 == 1) & CloseDn), STOCK, IF(((DALDARA == 16) & (A15 == 1) & CloseDn), STOCK, IF(((DALDARA == 17) & (A16 == 1) & CloseDn), STOCK, IF(((DALDARA == 18) & (A17 == 1) & CloseDn), STOCK, IF(((DALDARA == 19) & (A18 == 1) & CloseDn), STOCK, IF(((DALDARA == 20) & (A19 == 1) & CloseDn), STOCK, IF(((DALDARA == 21) & (A20 == 1) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// For DALDARA 22 the close is red below PLmn, blue at or above PLmx and gold in
			// between, with a white brush on an up close and a filled one on a down close. DD 10.2
			// and DD1 10.0 give PLmx 10.2 and PLmn 10.0, so a close of 9.9 is red, 10.1 gold and
			// 10.2 blue.
			FormulaData AA5 = IF(((DALDARA == 22) & (CLOSE < PLmn) & Closeup), STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(((DALDARA == 22) & (CLOSE < PLmn) & CloseDn), STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & Closeup), STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn), STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA9 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup), STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn), STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 uses the same three zones and brush split, with MnTK and MxTK from Tenkan
			// and Kijun in place of the DD pair.
			FormulaData AA11 = IF(((DALDARA == 23) & (CLOSE < MnTK) & Closeup), STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(((DALDARA == 23) & (CLOSE < MnTK) & CloseDn), STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & Closeup), STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn), STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA15 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup), STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn), STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text visibility is switched off for all sixteen AA series, matching the bands and
			// cloud lines above.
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

			// The array fixes the drawing order: bands, Ichimoku lines, cloud fills, pivot lines
			// and fills, then AA1 to AA16. Series left out, such as MID, Base, TR, AccDist and
			// Total, serve only as inputs to the listed ones.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Filter1, Filter2, Filter3, Filter4, Filter5, Filter6, DD, DD1, WD, Filter, Filter1_, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		public override string LongName
		{
			// Display name shown for the formula.
			get { return "Clouds"; }
		}

		public override string Description
		{
			// The formula supplies an empty description.
			get { return ""; }
		}
	}
}
