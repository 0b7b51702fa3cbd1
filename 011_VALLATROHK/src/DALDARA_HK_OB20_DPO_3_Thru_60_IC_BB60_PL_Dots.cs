/*
 * Computes a set of chart series from the price data and returns them together for drawing. Run
 * builds a typical-price average shifted back one bar with two pairs of standard-deviation bands
 * around it, Tenkan and Kijun lines with shifted Senkou lines and filled regions between them, and
 * a three-bar average compared with its own one-bar lag. Twenty detrended close oscillators feed a
 * count, Total, and the DALDARA field then picks which of these tests decides each bar's colour
 * across sixteen price-bar series. Run reads the public fields as its settings, so they must hold
 * values before it is called.
 */
namespace VALLATRO.HK {
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	using Scripting = JalveVel.Edge.Scripting;

/// <summary>
/// Draws volatility bands, a trend cloud, short averages, and price bars coloured according to the
/// DALDARA setting.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_DPO_3_Thru_60_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
{
	/// <summary>
	/// Window length for both the middle average and the standard deviation that sets the band
	/// width.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier for the inner band pair; with MID at 100, P1 at 1 and a standard deviation of 2,
	/// HL is 102 and LL is 98.
	/// </summary>
	public double P1;
	/// <summary>
	/// Multiplier for the outer band pair; with the same numbers and P2 at 2, HL2 is 104 and LL2 is
	/// 96.
	/// </summary>
	public double P2;
	/// <summary>
	/// Window for Tenkan, the midpoint of the highest high and lowest low over that many bars.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Window for Kijun; it is also doubled for SenkouB and used as the shift for both Senkou lines
	/// and for Chikou.
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// Zero makes Chikou NaN on every bar; any other value draws the shifted close.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// DALDARA chooses the bar-colouring mode: 1 to 21 use the oscillators, 22 uses the short average
	/// pair and 23 uses the short trend lines. The input range allows 0, which paints no bars.
	/// </summary>
	public double DALDARA;
	/// <summary>
	/// Registers the seven settings. The three numeric strings after each name give the default and
	/// the range; for example BBN defaults to 60 within 10 to 100.
	/// </summary>
	public DALDARA_HK_OB20_DPO_3_Thru_60_IC_BB60_PL_Dots()
	{
		this.AddParam("BBN", "60", "10", "100", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("P1", "1", ".8", "3", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("P2", "2", "1.8", "4", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("TenkanPeriod", "9", "0", "100", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("KijunPeriod", "26", "0", "100", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("Chikou_Plt", "0", "0", "1", "", Scripting.FormulaParamType.JustReal);
		this.AddParam("DALDARA", "2", "0", "23", "", Scripting.FormulaParamType.JustReal);
	}

	/// <summary>
	/// Builds every series from the provider's bars in one pass and returns the drawable ones in a
	/// single package. Later series are built from earlier ones, so the order of the statements
	/// matters.
	/// </summary>
	public override Scripting.FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
	{
		// Must come first, because every price series and function used below reads from the
		// provider set here.
		this.DataProvider = DP;

		// Typical price is (H + L + C) / 3; with H 12, L 8 and C 10 it is 10. REF with 1 makes
		// each bar show the average as it stood on the bar before.
		Scripting.FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
		MID.Name = "MID";
		MID.SetAttrs("Width3,ColorBlue");
		// The deviation is taken over CLOSE on the current bar, while MID is one bar back, so the
		// bands use an unshifted width around a shifted centre.
		Scripting.FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
		HL.Name = "HL";
		HL.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
		LL.Name = "LL";
		LL.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
		HL2.Name = "HL2";
		HL2.SetAttrs("Width2,ColorBlack");

		Scripting.FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
		LL2.Name = "LL2";
		LL2.SetAttrs("Width2,ColorBlack");

		// Hides the value text of the five band lines.
		SETTEXTVISIBLE(MID, false);
		SETTEXTVISIBLE(HL, false);
		SETTEXTVISIBLE(LL, false);
		SETTEXTVISIBLE(HL2, false);
		SETTEXTVISIBLE(LL2, false);

		// With a high of 110 and a low of 90 over the window, Tenkan is 100.
		Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
		Tenkan.Name = "Tenkan";
		Tenkan.SetAttrs("ColorCyan");

		Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
		Kijun.Name = "Kijun";
		Kijun.SetAttrs("ColorMagenta");

		// The condition is a plain C# bool, so the whole series is either NaN or the close. The
		// negative shift reads the close KIJUNPERIOD bars ahead of each bar.
		Scripting.FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
		Chikou.Name = "Chikou";
		Chikou.SetAttrs("ColorBlack");

		// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the inner cloud
		// fills and mode 23 use them.
		Scripting.FormulaData MnTK = MIN(Tenkan, Kijun);
		MnTK.Name = "MnTK";

		Scripting.FormulaData MxTK = MAX(Tenkan, Kijun);
		MxTK.Name = "MxTK";

		Scripting.FormulaData BLTK = Tenkan >= Kijun;
		BLTK.Name = "BLTK";

		Scripting.FormulaData BRTK = Tenkan < Kijun;
		BRTK.Name = "BRTK";

		// The positive shift means each bar shows the Tenkan and Kijun average from KIJUNPERIOD
		// bars earlier.
		Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
		SenkouA.Name = "SenkouA";
		SenkouA.SetAttrs("colorBlue");

		// Uses a window twice as long as Kijun's; with the default 26 it spans 52 bars, shifted
		// back 26.
		Scripting.FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
		SenkouB.Name = "SenkouB";
		SenkouB.SetAttrs("Colorred");

		// Lower and upper of the two Senkou lines, used to test whether Tenkan and Kijun lie
		// wholly above or below them.
		Scripting.FormulaData MnSAB = MIN(SenkouA, SenkouB);
		MnSAB.Name = "MnSAB";
		Scripting.FormulaData MxSAB = MAX(SenkouA, SenkouB);
		MxSAB.Name = "MxSAB";
		Scripting.FormulaData BLSAB = SenkouA >= SenkouB;
		BLSAB.Name = "BLSAB";
		Scripting.FormulaData BRSAB = SenkouA < SenkouB;
		BRSAB.Name = "BRSAB";

		// The green fill appears only when the lower of Tenkan and Kijun is above the upper Senkou
		// line. The red fill appears only when the upper of them is below the lower Senkou line.
		Scripting.FormulaData CloudInGreen = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
		CloudInGreen.SetAttrs("Brush#307FFF00");
		Scripting.FormulaData CloudInRed = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
		CloudInRed.SetAttrs("Brush#30F4A460");

		// Each pair of fills uses strict comparisons, so a bar where the two lines are equal gets
		// neither fill.
		Scripting.FormulaData CloudOutsideColorA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
		CloudOutsideColorA.SetAttrs("Brush#300000FF");
		Scripting.FormulaData CloudOutsideColorB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
		CloudOutsideColorB.SetAttrs("Brush#30FF0000");
		Scripting.FormulaData CloudInsideColorA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
		CloudInsideColorA.SetAttrs("Brush#3500FFFF");
		Scripting.FormulaData CloudInsideColorB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
		CloudInsideColorB.SetAttrs("Brush#30FF00FF");

		SETTEXTVISIBLE(Tenkan, false);
		SETTEXTVISIBLE(Kijun, false);
		SETTEXTVISIBLE(Chikou, false);
		SETTEXTVISIBLE(SenkouA, false);
		SETTEXTVISIBLE(SenkouB, false);

		// DD is the three-bar typical-price average, one bar back. DD1 is DD one bar further back,
		// so comparing them shows whether the average rose or fell.
		Scripting.FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");

		Scripting.FormulaData DD1 = REF(DD, 1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");

		// Fifteen-bar typical-price average, one bar back.
		Scripting.FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");

		// PLmx and PLmn bound the zone between DD and DD1 that mode 22 tests the close against.
		Scripting.FormulaData PLmx = MAX(DD, DD1);
		PLmx.Name = "PLmx";

		Scripting.FormulaData PLmn = MIN(DD, DD1);
		PLmn.Name = "PLmn";

		SETTEXTVISIBLE(DD, false);
		SETTEXTVISIBLE(DD1, false);
		SETTEXTVISIBLE(WD, false);

		// The up fill shows where DD rose and the down fill where it fell; a bar with DD equal to
		// DD1 gets neither.
		Scripting.FormulaData CloudUp = FILLRGN(DD > DD1, DD, DD1);
		CloudUp.SetAttrs("Brush#5000FF00");
		Scripting.FormulaData CloudDown = FILLRGN(DD < DD1, DD, DD1);
		CloudDown.SetAttrs("Brush#80008000");

		// Each line subtracts from the close an N-bar close average shifted back N / 2 + 1 bars in
		// integer division. For N 15 the shift is 15 / 2 + 1 = 8, as in DPO5. N steps by 3 from 3
		// to 60.
		Scripting.FormulaData DPO1 = C - REF(MA(CLOSE, 3), 2); DPO1.Name = "DPO1";
		Scripting.FormulaData DPO2 = C - REF(MA(CLOSE, 6), 4); DPO2.Name = "DPO2";
		Scripting.FormulaData DPO3 = C - REF(MA(CLOSE, 9), 5); DPO3.Name = "DPO3";
		Scripting.FormulaData DPO4 = C - REF(MA(CLOSE, 12), 7); DPO4.Name = "DPO4";
		Scripting.FormulaData DPO5 = C - REF(MA(CLOSE, 15), 8); DPO5.Name = "DPO5";
		Scripting.FormulaData DPO6 = C - REF(MA(CLOSE, 18), 10); DPO6.Name = "DPO6";
		Scripting.FormulaData DPO7 = C - REF(MA(CLOSE, 21), 11); DPO7.Name = "DPO7";
		Scripting.FormulaData DPO8 = C - REF(MA(CLOSE, 24), 13); DPO8.Name = "DPO8";
		Scripting.FormulaData DPO9 = C - REF(MA(CLOSE, 27), 14); DPO9.Name = "DPO9";
		Scripting.FormulaData DPO10 = C - REF(MA(CLOSE, 30), 16); DPO10.Name = "DPO10";
		Scripting.FormulaData DPO11 = C - REF(MA(CLOSE, 33), 17); DPO11.Name = "DPO11";
		Scripting.FormulaData DPO12 = C - REF(MA(CLOSE, 36), 19); DPO12.Name = "DPO12";
		Scripting.FormulaData DPO13 = C - REF(MA(CLOSE, 39), 20); DPO13.Name = "DPO13";
		Scripting.FormulaData DPO14 = C - REF(MA(CLOSE, 42), 22); DPO14.Name = "DPO14";
		Scripting.FormulaData DPO15 = C - REF(MA(CLOSE, 45), 23); DPO15.Name = "DPO15";
		Scripting.FormulaData DPO16 = C - REF(MA(CLOSE, 48), 25); DPO16.Name = "DPO16";
		Scripting.FormulaData DPO17 = C - REF(MA(CLOSE, 51), 26); DPO17.Name = "DPO17";
		Scripting.FormulaData DPO18 = C - REF(MA(CLOSE, 54), 28); DPO18.Name = "DPO18";
		Scripting.FormulaData DPO19 = C - REF(MA(CLOSE, 57), 29); DPO19.Name = "DPO19";
		Scripting.FormulaData DPO20 = C - REF(MA(CLOSE, 60), 31); DPO20.Name = "DPO20";

		// Each flag is 1 when the close is at or above that shifted average and 0 otherwise, so
		// Total ranges from 0 to 20.
		Scripting.FormulaData A1 = IF(DPO1 >= 0, 1, 0); A1.Name = "A1";
		Scripting.FormulaData A2 = IF(DPO2 >= 0, 1, 0); A2.Name = "A2";
		Scripting.FormulaData A3 = IF(DPO3 >= 0, 1, 0); A3.Name = "A3";
		Scripting.FormulaData A4 = IF(DPO4 >= 0, 1, 0); A4.Name = "A4";
		Scripting.FormulaData A5 = IF(DPO5 >= 0, 1, 0); A5.Name = "A5";
		Scripting.FormulaData A6 = IF(DPO6 >= 0, 1, 0); A6.Name = "A6";
		Scripting.FormulaData A7 = IF(DPO7 >= 0, 1, 0); A7.Name = "A7";
		Scripting.FormulaData A8 = IF(DPO8 >= 0, 1, 0); A8.Name = "A8";
		Scripting.FormulaData A9 = IF(DPO9 >= 0, 1, 0); A9.Name = "A9";
		Scripting.FormulaData A10 = IF(DPO10 >= 0, 1, 0); A10.Name = "A10";
		Scripting.FormulaData A11 = IF(DPO11 >= 0, 1, 0); A11.Name = "A11";
		Scripting.FormulaData A12 = IF(DPO12 >= 0, 1, 0); A12.Name = "A12";
		Scripting.FormulaData A13 = IF(DPO13 >= 0, 1, 0); A13.Name = "A13";
		Scripting.FormulaData A14 = IF(DPO14 >= 0, 1, 0); A14.Name = "A14";
		Scripting.FormulaData A15 = IF(DPO15 >= 0, 1, 0); A15.Name = "A15";
		Scripting.FormulaData A16 = IF(DPO16 >= 0, 1, 0); A16.Name = "A16";
		Scripting.FormulaData A17 = IF(DPO17 >= 0, 1, 0); A17.Name = "A17";
		Scripting.FormulaData A18 = IF(DPO18 >= 0, 1, 0); A18.Name = "A18";
		Scripting.FormulaData A19 = IF(DPO19 >= 0, 1, 0); A19.Name = "A19";
		Scripting.FormulaData A20 = IF(DPO20 >= 0, 1, 0); A20.Name = "A20";

		// With 13 of the 20 oscillators at or above zero, Total is 13; mode 1 compares it with its
		// value on the previous bar.
		Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");

		Scripting.FormulaData TotalA = MA(Total, 5);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width3,ColorRed");

		// The two tests split every bar with a previous close; an unchanged close counts as up.
		Scripting.FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
		Scripting.FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

		// Mode 1 colours by whether Total fell from the previous bar; modes 2 to 21 each pick one
		// oscillator, so DALDARA 2 reads A1 and DALDARA 21 reads A20. Any mode outside 1 to 21 leaves this
		// series NaN on every bar, so no bar is drawn from it.
		Scripting.FormulaData AA1 = IF((DALDARA == 1 & Total < REF(Total, 1) & Closeup), STOCK, (IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK, (IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK, (IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK, (IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK, (IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK, (IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK, (IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK, (IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK, (IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK, (IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK, (IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK, (IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK, (IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK, (IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK, (IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK, (IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK, (IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK, (IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK, (IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK, (IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))));
		AA1.Name = "AA1";
		// Up closes get a white brush; AA2 carries the same colour with a solid brush for down
		// closes.
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// Same mode ladder as AA1 but gated on CloseDn; for any bar and mode exactly one of AA1 to
		// AA4 is non-NaN when DALDARA is 1 to 21, because the oscillator test and the close test each
		// split into two complementary cases.
		Scripting.FormulaData AA2 = IF((DALDARA == 1 & Total < REF(Total, 1) & CloseDn), STOCK, (IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK, (IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK, (IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK, (IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK, (IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK, (IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK, (IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK, (IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK, (IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK, (IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK, (IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK, (IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK, (IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK, (IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK, (IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK, (IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK, (IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK, (IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK, (IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK, (IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))));
		AA2.Name = "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// Mirror of AA1 for the other outcome: Total not falling in mode 1, or the chosen flag
		// equal to 1 in modes 2 to 21, drawn in blue.
		Scripting.FormulaData AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1) & Closeup), STOCK, (IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK, (IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK, (IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK, (IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK, (IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK, (IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK, (IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK, (IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK, (IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK, (IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK, (IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK, (IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK, (IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK, (IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK, (IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK, (IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK, (IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK, (IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK, (IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK, (IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))));
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		// Down-close partner of AA3, with a solid blue brush.
		Scripting.FormulaData AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1) & CloseDn), STOCK, (IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK, (IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK, (IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK, (IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK, (IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK, (IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK, (IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK, (IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK, (IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK, (IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK, (IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK, (IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK, (IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK, (IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK, (IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK, (IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK, (IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK, (IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK, (IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK, (IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))))))))))))))))))))))));
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// A close exactly on PLmn or MnTK, below the upper line, is gold for mode 23.
		Scripting.FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		Scripting.FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// Mode 22 sorts the close into three zones: below PLmn is red, at or above PLmx is blue,
		// and from PLmn up to PLmx is gold. Each zone is split again by close direction, giving
		// AA5 to AA10. With DD 101 and DD1 99, a close of 100 is gold.
		Scripting.FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		Scripting.FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		Scripting.FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		Scripting.FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Mode 23 repeats the three zones against MnTK and MxTK, giving AA11 to AA16. With Tenkan
		// 105 and Kijun 100, a close of 102 is gold and a close of 99 is red.
		Scripting.FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		Scripting.FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		Scripting.FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		Scripting.FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		Scripting.FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		Scripting.FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
		AA16.Name = "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Hides the value text of all sixteen bar series.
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

		// The package holds 37 series in this order, with the coloured bar series last. The
		// oscillators, flags and Total only feed the bar conditions and are not in the array.
		return new Scripting.FormulaPackage(new Scripting.FormulaData[] {
			MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudInGreen, CloudInRed, CloudOutsideColorA, CloudOutsideColorB,
			CloudInsideColorA, CloudInsideColorB, DD, DD1, WD, CloudUp, CloudDown, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
			AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
		}, "");
	}

	/// <summary>
	/// Display name of the formula.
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
