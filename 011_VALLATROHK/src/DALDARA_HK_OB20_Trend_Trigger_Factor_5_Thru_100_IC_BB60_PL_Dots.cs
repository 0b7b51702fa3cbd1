/*
 * Builds a price-chart overlay from one bar series: bands around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded fills, a short lagged average
 * pair with its own fill, and colour-coded price bars. Run computes every series in a fixed order
 * because later series are built from earlier ones. The twenty trend trigger factor flags A1 to
 * A20 feed Total, and Total, the flags, the DD pair and the Tenkan/Kijun pair feed the bar
 * colourings AA1 to AA16. The public fields hold the parameters registered in the constructor, and
 * DALDARA chooses which colouring set can yield non-NaN bars. Only the series listed in the
 * returned package are output; intermediates such as the Bp/Sp pairs stay local to Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class	DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
	/// <summary>
	/// Bar count for both the typical-price average behind MID and the population standard
	/// deviation of the close that sets every band width.
	/// </summary>
	public double	BBN;
	/// <summary>
	/// Multiplier of that deviation for the inner bands HL and LL.
	/// </summary>
	public double	P1;
	/// <summary>
	/// Multiplier for the outer bands HL2 and LL2; with the defaults 1 and 2 the outer pair sits
	/// twice as far from MID as the inner pair.
	/// </summary>
	public double	P2;
	/// <summary>
	/// Lookback for Tenkan's high-low midpoint.
	/// </summary>
	public double	TENKANPERIOD;
	/// <summary>
	/// Lookback for Kijun, the forward and backward shift of the Senkou lines and Chikou, and half
	/// the lookback of SenkouB.
	/// </summary>
	public double	KIJUNPERIOD;
	/// <summary>
	/// A value of 0 blanks Chikou to NaN on every bar; any other value plots it.
	/// </summary>
	public double	CHIKOU_PLT;
	/// <summary>
	/// Chooses which AA colouring can produce bars; the selector rules are described beside AA1 to
	/// AA16 in Run.
	/// </summary>
	public double	DALDARA;
	/// <summary>
	/// Registers seven parameters, each as a name plus three numbers given as strings; in every
	/// call the first number lies between the second and third. The registered names differ in case
	/// from some fields, for example TenkanPeriod and TENKANPERIOD.
	/// </summary>
	public	DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_IC_BB60_PL_Dots () 
		{
		AddParam("BBN","60","10","100");
		AddParam("P1","1",".8","3");
		AddParam("P2","2","1.8","4");
		AddParam("TenkanPeriod","9","0","100");
		AddParam("KijunPeriod","26","0","100");
		AddParam("Chikou_Plt","0","0","1");
		AddParam("DALDARA","2","0","23");
		}
	public override FormulaPackage Run (IDataProvider DP)
		{
		// Every expression below reads bar data, so the provider is assigned before the first
		// series is built.
		DataProvider = DP;
		// Average of typical price (H+L+C)/3 over BBN bars, taken from the previous bar through
		// REF(...,1), so the current bar's prices never enter MID.
		FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
		MID.Name = "MID";
		MID.SetAttrs("Width3,ColorBlue");
		// MID plus or minus P1 population standard deviations of the close over BBN bars. Example:
		// MID 100 and deviation 2 give HL 102 and LL 98 with P1 = 1, and HL2 104 and LL2 96 with
		// P2 = 2. The deviation is not shifted, so unlike MID it includes the current close.
		FormulaData HL = MID+P1*STDP(CLOSE,BBN);
		HL.Name = "HL";
		HL.SetAttrs("Width2,ColorBlack");
		FormulaData LL = MID-P1*STDP(CLOSE,BBN);
		LL.Name = "LL";
		LL.SetAttrs("Width2,ColorBlack");
		FormulaData HL2 = MID+P2*STDP(CLOSE,BBN);
		HL2.Name = "HL2";
		HL2.SetAttrs("Width2,ColorBlack");
		FormulaData LL2 = MID-P2*STDP(CLOSE,BBN);
		LL2.Name = "LL2";
		LL2.SetAttrs("Width2,ColorBlack");
		 // Text display is switched off for the band lines; they are still returned in the package
		 // and drawn with the attributes set above.
		 SETTEXTVISIBLE(MID, false);
		 SETTEXTVISIBLE(HL, false);
		 SETTEXTVISIBLE(LL, false);
		 SETTEXTVISIBLE(HL2, false);
		 SETTEXTVISIBLE(LL2, false);
		// Midpoint of the highest high and lowest low over the last TENKANPERIOD bars; with the
		// default 9 bars, a high of 110 and a low of 100 give 105.
		FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
		Tenkan.Name = "Tenkan";
		Tenkan.SetAttrs("ColorCyan");
		FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
		Kijun.Name = "Kijun";
		Kijun.SetAttrs("ColorMagenta");
		// A negative REF offset reads the close KIJUNPERIOD bars later, so each bar shows a close
		// from further ahead in the series; the parameter test is a scalar, so the whole line is
		// either on or off.
		FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN , REF(C, -KIJUNPERIOD));
		Chikou.Name = "Chikou";
		Chikou.SetAttrs("ColorBlack");
		// Lower and upper of Tenkan and Kijun on each bar, used by the fills against the Senkou
		// lines and by mode 23.
		FormulaData MnTK = MIN(Tenkan, Kijun);
		MnTK.Name = "MnTK";
		FormulaData MxTK = MAX(Tenkan, Kijun);
		MxTK.Name = "MxTK";
		FormulaData BLTK = (Tenkan >= Kijun);
		BLTK.Name = "BLTK";
		FormulaData BRTK = (Tenkan < Kijun);
		BRTK.Name = "BRTK";
		// Tenkan-Kijun midpoint from KIJUNPERIOD bars earlier, shown on the current bar.
		FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
		SenkouA.Name = "SenkouA";
		SenkouA.SetAttrs("colorBlue");
		// High-low midpoint over twice KIJUNPERIOD bars, also taken from KIJUNPERIOD bars earlier;
		// the defaults give a 52-bar range shifted by 26 bars.
		FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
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
		// Filled only where even the lower of Tenkan and Kijun is above the higher Senkou line,
		// that is, the whole Tenkan-Kijun pair sits above both Senkou lines; SABT_Floor is the
		// mirror case with the whole pair below them.
		FormulaData K1_SAB_Cap = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
		K1_SAB_Cap.SetAttrs("Brush#307FFF00");
		FormulaData SABT_Floor = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
		SABT_Floor.SetAttrs("Brush#30F4A460");
		// The area between the Senkou lines is shaded by which line is on top; on bars where they
		// are equal neither strict test holds and nothing is filled.
		FormulaData K1_Up = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
		K1_Up.SetAttrs("Brush#300000FF");
		FormulaData K1_Down = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
		K1_Down.SetAttrs("Brush#30FF0000");
		// Same split for Tenkan against Kijun, again leaving bars where the two are equal
		// unfilled.
		FormulaData SENKO_Cloud = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
		SENKO_Cloud.SetAttrs("Brush#3500FFFF");
		FormulaData SENKO_AntiC = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
		SENKO_AntiC.SetAttrs("Brush#30FF00FF");
		 SETTEXTVISIBLE(Tenkan, false);
		 SETTEXTVISIBLE(Kijun, false);
		 SETTEXTVISIBLE(Chikou, false);
		 SETTEXTVISIBLE(SenkouA, false);
		 SETTEXTVISIBLE(SenkouB, false);
		// DD is the 3-bar typical-price average from the previous bar and DD1 is DD one bar
		// earlier still, so the pair compares the last two completed values; WD is the 15-bar
		// version of DD.
		FormulaData DD = REF(MA((H+L+C)/3,3),1);
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");
		FormulaData DD1 = REF(DD,1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");
		FormulaData WD = REF(MA((H+L+C)/3,15),1);
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");
		// Upper and lower edge of the DD/DD1 band, used by the mode 22 colouring.
		FormulaData PLmx = MAX(DD, DD1);
		PLmx.Name = "PLmx";
		FormulaData PLmn = MIN(DD, DD1);
		PLmn.Name = "PLmn";
		 SETTEXTVISIBLE(DD, false);
		 SETTEXTVISIBLE(DD1, false);
		 SETTEXTVISIBLE(WD, false);
		// The DD/DD1 band is shaded by direction: one brush while DD rises above DD1, another
		// while it falls below.
		FormulaData PL_Up = FILLRGN((DD > DD1), DD, DD1);
		PL_Up.SetAttrs("Brush#5000FF00");
		FormulaData PL_Down = FILLRGN((DD < DD1), DD, DD1);
		PL_Down.SetAttrs("Brush#80008000");
		// For each length n from 5 to 100 in steps of 5, Bp is the highest high of the latest n
		// bars minus the lowest low of the n bars before them, and Sp is that earlier window's
		// highest high minus the latest window's lowest low. Example for n = 5: latest high 110,
		// latest low 100, earlier high 105 and earlier low 95 give Bp 15 and Sp 5.
		FormulaData Bp1 = HHV(H, 5) - REF(LLV(L, 5), 5);
		Bp1.Name = "Bp1";
		FormulaData Sp1 = REF(HHV(H, 5), 5) - LLV(L, 5);
		Sp1.Name = "Sp1";
		// The difference over the mean of Bp and Sp, times 100: (15 - 5)/(0.5*20)*100 = 100. Bp +
		// Sp equals the sum of the two windows' ranges, so whenever it is positive the sign of Ttf
		// is the sign of (latest high - earlier high) + (latest low - earlier low).
		FormulaData Ttf1 = (Bp1 - Sp1)/(0.5*(Bp1 + Sp1))*100;
		Ttf1.Name = "Ttf1";
		// The blocks repeat for n = 10, 15, ..., 100; n appears as both window length and shift in
		// each Bp and Sp line, so every occurrence within a block must match. The 100-bar block
		// spans 200 bars of history.
		FormulaData Bp2 = HHV(H, 10) - REF(LLV(L, 10), 10);
		Bp2.Name = "Bp2";
		FormulaData Sp2 = REF(HHV(H, 10), 10) - LLV(L, 10);
		Sp2.Name = "Sp2";
		FormulaData Ttf2 = (Bp2 - Sp2)/(0.5*(Bp2 + Sp2))*100;
		Ttf2.Name = "Ttf2";
		FormulaData Bp3 = HHV(H, 15) - REF(LLV(L, 15), 15);
		Bp3.Name = "Bp3";
		FormulaData Sp3 = REF(HHV(H, 15), 15) - LLV(L, 15);
		Sp3.Name = "Sp3";
		FormulaData Ttf3 = (Bp3 - Sp3)/(0.5*(Bp3 + Sp3))*100;
		Ttf3.Name = "Ttf3";
		FormulaData Bp4 = HHV(H, 20) - REF(LLV(L, 20), 20);
		Bp4.Name = "Bp4";
		FormulaData Sp4 = REF(HHV(H, 20), 20) - LLV(L, 20);
		Sp4.Name = "Sp4";
		FormulaData Ttf4 = (Bp4 - Sp4)/(0.5*(Bp4 + Sp4))*100;
		Ttf4.Name = "Ttf4";
		FormulaData bp5 = HHV(H, 25) - REF(LLV(L, 25), 25);
		bp5.Name = "bp5";
		FormulaData sp5 = REF(HHV(H, 25), 25) - LLV(L, 25);
		sp5.Name = "sp5";
		FormulaData ttf5 = (bp5 - sp5)/(0.5*(bp5 + sp5))*100;
		ttf5.Name = "ttf5";
		FormulaData bp6 = HHV(H, 30) - REF(LLV(L, 30), 30);
		bp6.Name = "bp6";
		FormulaData sp6 = REF(HHV(H, 30), 30) - LLV(L, 30);
		sp6.Name = "sp6";
		FormulaData ttf6 = (bp6 - sp6)/(0.5*(bp6 + sp6))*100;
		ttf6.Name = "ttf6";
		FormulaData bp7 = HHV(H, 35) - REF(LLV(L, 35), 35);
		bp7.Name = "bp7";
		FormulaData sp7 = REF(HHV(H, 35), 35) - LLV(L, 35);
		sp7.Name = "sp7";
		FormulaData ttf7 = (bp7 - sp7)/(0.5*(bp7 + sp7))*100;
		ttf7.Name = "ttf7";
		FormulaData bp8 = HHV(H, 40) - REF(LLV(L, 40), 40);
		bp8.Name = "bp8";
		FormulaData sp8 = REF(HHV(H, 40), 40) - LLV(L, 40);
		sp8.Name = "sp8";
		FormulaData ttf8 = (bp8 - sp8)/(0.5*(bp8 + sp8))*100;
		ttf8.Name = "ttf8";
		FormulaData bp9 = HHV(H, 45) - REF(LLV(L, 45), 45);
		bp9.Name = "bp9";
		FormulaData sp9 = REF(HHV(H, 45), 45) - LLV(L, 45);
		sp9.Name = "sp9";
		FormulaData ttf9 = (bp9 - sp9)/(0.5*(bp9 + sp9))*100;
		ttf9.Name = "ttf9";
		FormulaData bp10 = HHV(H, 50) - REF(LLV(L, 50), 50);
		bp10.Name = "bp10";
		FormulaData sp10 = REF(HHV(H, 50), 50) - LLV(L, 50);
		sp10.Name = "sp10";
		FormulaData ttf10 = (bp10 - sp10)/(0.5*(bp10 + sp10))*100;
		ttf10.Name = "ttf10";
		FormulaData Bp11 = HHV(H, 55) - REF(LLV(L, 55), 55);
		Bp11.Name = "Bp11";
		FormulaData Sp11 = REF(HHV(H, 55), 55) - LLV(L, 55);
		Sp11.Name = "Sp11";
		FormulaData Ttf11 = (Bp11 - Sp11)/(0.5*(Bp11 + Sp11))*100;
		Ttf11.Name = "Ttf11";
		FormulaData Bp12 = HHV(H, 60) - REF(LLV(L, 60), 60);
		Bp12.Name = "Bp12";
		FormulaData Sp12 = REF(HHV(H, 60), 60) - LLV(L, 60);
		Sp12.Name = "Sp12";
		FormulaData Ttf12 = (Bp12 - Sp12)/(0.5*(Bp12 + Sp12))*100;
		Ttf12.Name = "Ttf12";
		FormulaData Bp13 = HHV(H, 65) - REF(LLV(L, 65), 65);
		Bp13.Name = "Bp13";
		FormulaData Sp13 = REF(HHV(H, 65), 65) - LLV(L, 65);
		Sp13.Name = "Sp13";
		FormulaData Ttf13 = (Bp13 - Sp13)/(0.5*(Bp13 + Sp13))*100;
		Ttf13.Name = "Ttf13";
		FormulaData Bp14 = HHV(H, 70) - REF(LLV(L, 70), 70);
		Bp14.Name = "Bp14";
		FormulaData Sp14 = REF(HHV(H, 70), 70) - LLV(L, 70);
		Sp14.Name = "Sp14";
		FormulaData Ttf14 = (Bp14 - Sp14)/(0.5*(Bp14 + Sp14))*100;
		Ttf14.Name = "Ttf14";
		FormulaData Bp15 = HHV(H, 75) - REF(LLV(L, 75), 75);
		Bp15.Name = "Bp15";
		FormulaData Sp15 = REF(HHV(H, 75), 75) - LLV(L, 75);
		Sp15.Name = "Sp15";
		FormulaData Ttf15 = (Bp15 - Sp15)/(0.5*(Bp15 + Sp15))*100;
		Ttf15.Name = "Ttf15";
		FormulaData Bp16 = HHV(H, 80) - REF(LLV(L, 80), 80);
		Bp16.Name = "Bp16";
		FormulaData Sp16 = REF(HHV(H, 80), 80) - LLV(L, 80);
		Sp16.Name = "Sp16";
		FormulaData Ttf16 = (Bp16 - Sp16)/(0.5*(Bp16 + Sp16))*100;
		Ttf16.Name = "Ttf16";
		FormulaData Bp17 = HHV(H, 85) - REF(LLV(L, 85), 85);
		Bp17.Name = "Bp17";
		FormulaData Sp17 = REF(HHV(H, 85), 85) - LLV(L, 85);
		Sp17.Name = "Sp17";
		FormulaData Ttf17 = (Bp17 - Sp17)/(0.5*(Bp17 + Sp17))*100;
		Ttf17.Name = "Ttf17";
		FormulaData Bp18 = HHV(H, 90) - REF(LLV(L, 90), 90);
		Bp18.Name = "Bp18";
		FormulaData Sp18 = REF(HHV(H, 90), 90) - LLV(L, 90);
		Sp18.Name = "Sp18";
		FormulaData Ttf18 = (Bp18 - Sp18)/(0.5*(Bp18 + Sp18))*100;
		Ttf18.Name = "Ttf18";
		FormulaData Bp19 = HHV(H, 95) - REF(LLV(L, 95), 95);
		Bp19.Name = "Bp19";
		FormulaData Sp19 = REF(HHV(H, 95), 95) - LLV(L, 95);
		Sp19.Name = "Sp19";
		FormulaData Ttf19 = (Bp19 - Sp19)/(0.5*(Bp19 + Sp19))*100;
		Ttf19.Name = "Ttf19";
		FormulaData Bp20 = HHV(H, 100) - REF(LLV(L, 100), 100);
		Bp20.Name = "Bp20";
		FormulaData Sp20 = REF(HHV(H, 100), 100) - LLV(L, 100);
		Sp20.Name = "Sp20";
		FormulaData Ttf20 = (Bp20 - Sp20)/(0.5*(Bp20 + Sp20))*100;
		Ttf20.Name = "Ttf20";
		// Each flag is 1 when its factor is at or above zero, so a zero factor counts as up; An
		// uses the factor of length 5n.
		FormulaData A1 = IF(Ttf1 >= 0, 1 , 0);
		A1.Name = "A1";
		FormulaData A2 = IF(Ttf2 >= 0, 1 , 0);
		A2.Name = "A2";
		FormulaData A3 = IF(Ttf3 >= 0, 1 , 0);
		A3.Name = "A3";
		FormulaData A4 = IF(Ttf4 >= 0, 1 , 0);
		A4.Name = "A4";
		FormulaData A5 = IF(ttf5 >= 0, 1 , 0);
		A5.Name = "A5";
		FormulaData A6 = IF(ttf6 >= 0, 1 , 0);
		A6.Name = "A6";
		FormulaData A7 = IF(ttf7 >= 0, 1 , 0);
		A7.Name = "A7";
		FormulaData A8 = IF(ttf8 >= 0, 1 , 0);
		A8.Name = "A8";
		FormulaData A9 = IF(ttf9 >= 0, 1 , 0);
		A9.Name = "A9";
		FormulaData A10 = IF(ttf10 >= 0, 1 , 0);
		A10.Name = "A10";
		FormulaData A11 = IF(Ttf11 >= 0, 1 , 0);
		A11.Name = "A11";
		FormulaData A12 = IF(Ttf12 >= 0, 1 , 0);
		A12.Name = "A12";
		FormulaData A13 = IF(Ttf13 >= 0, 1 , 0);
		A13.Name = "A13";
		FormulaData A14 = IF(Ttf14 >= 0, 1 , 0);
		A14.Name = "A14";
		FormulaData A15 = IF(Ttf15 >= 0, 1 , 0);
		A15.Name = "A15";
		FormulaData A16 = IF(Ttf16 >= 0, 1 , 0);
		A16.Name = "A16";
		FormulaData A17 = IF(Ttf17 >= 0, 1 , 0);
		A17.Name = "A17";
		FormulaData A18 = IF(Ttf18 >= 0, 1 , 0);
		A18.Name = "A18";
		FormulaData A19 = IF(Ttf19 >= 0, 1 , 0);
		A19.Name = "A19";
		FormulaData A20 = IF(Ttf20 >= 0, 1 , 0);
		A20.Name = "A20";
		// Number of lengths with a non-negative factor, from 0 to 20; mode 1 compares it with its
		// previous bar. TotalA smooths it over 5 bars.
		FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA = MA(Total, 5);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width3,ColorRed");
		// Equal closes count as up, and CloseDn is the exact complement, so each bar falls in
		// exactly one of the two.
		FormulaData Closeup = CLOSE >= REF(CLOSE,1);
		Closeup.Name = "Closeup";
		FormulaData CloseDn = CLOSE < REF(CLOSE,1);
		CloseDn.Name = "CloseDn";
		// DALDARA picks the colouring rule: 1 compares Total with the previous bar, 2 to 21 test A1 to
		// A20 (DALDARA n uses A(n-1)), 22 and 23 are handled by AA5 to AA16; any other value leaves
		// all of AA1 to AA4 as NaN. AA1 marks an up close under a bearish reading.
		FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		AA1.Name = "AA1";
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// Same selector as AA1 but for down closes; for a given DALDARA value and bar, at most one of
		// AA1 to AA4 is non-NaN because Closeup and CloseDn are exact complements and A values are
		// only 0 or 1.
		FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		AA2.Name = "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// Mirror of AA1: the selected test reads the other way (Total not below the previous bar
		// in mode 1, the flag equal to 1 in modes 2 to 21) with an up close. Example: with DALDARA
		// 6, A5 (the 25-bar factor) at 1 and a rising close, AA3 shows the bar while AA1, AA2 and
		// AA4 stay NaN.
		FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		// Same test as AA3 paired with a down close.
		FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Mode 22 positions the close against the band between DD and DD1. A close exactly on
		// PLmn, below PLmx, is gold.
		FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN );
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN );
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN );
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN );
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// Inside the band, or on PLmn; when DD equals DD1 the band is empty and only the below
		// or at-or-above cases can fire.
		FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN );
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN );
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Mode 23 repeats the mode 22 split using the Tenkan and Kijun band; a close exactly on
		// MnTK, below MxTK, is gold.
		FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN );
		// Each of AA11 to AA16 is NaN on every bar unless DALDARA is 23, just as AA5 to AA10 need
		// 22.
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN );
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN );
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN );
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN );
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN );
		AA16.Name = "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		 // Text display is switched off for all sixteen coloured-bar series; they are still
		 // returned and drawn.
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
		// Output order follows this array: bands, Tenkan/Kijun/Chikou/Senkou lines and their
		// fills, the DD lines and fills, the twenty flags, then the coloured bars AA1 to AA16
		// last.
		return new FormulaPackage(
		new FormulaData[] {
		MID,
		HL,
		LL,
		HL2,
		LL2,
		Tenkan,
		Kijun,
		Chikou,
		SenkouA,
		SenkouB,
		K1_SAB_Cap,
		SABT_Floor,
		K1_Up,
		K1_Down,
		SENKO_Cloud,
		SENKO_AntiC,
		DD,
		DD1,
		WD,
		PL_Up,
		PL_Down,
		A1,
		A2,
		A3,
		A4,
		A5,
		A6,
		A7,
		A8,
		A9,
		A10,
		A11,
		A12,
		A13,
		A14,
		A15,
		A16,
		A17,
		A18,
		A19,
		A20,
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
		},
		""
		);
		}
		/// <summary>
		/// The formula's display name is the fixed string "Clouds", independent of the class name;
		/// Description below returns an empty string.
		/// </summary>
		public override string LongName
		{ get { return "Clouds"; } }
		public override string Description
		{ get { return ""; } }
		}
	}
