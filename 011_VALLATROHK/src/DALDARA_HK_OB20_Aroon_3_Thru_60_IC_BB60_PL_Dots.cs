/*
 * Builds a price-chart overlay from bar data: shifted bands around a lagged typical-price average,
 * an Ichimoku-style cloud with shaded regions, a short and a medium lagged average, and coloured
 * markers on the bars. Run is the only entry point. It reads the parameter fields, derives every
 * series from the bars, and returns the drawable ones in a FormulaPackage. Intermediate series
 * such as the Tenkan/Kijun extremes, the DD pair and twenty Aroon votes feed only the marker
 * rules. The DALDARA field decides which of the sixteen marker series can hold values, and all the
 * others stay NaN on every bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
/// <summary>
/// Indicator that draws volatility bands, a cloud overlay, two short averages and coloured price
/// markers. The DALDARA setting picks which rule colours the markers.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_Aroon_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
{
	/// <summary>
	/// Bar count shared by the band average and the close deviation.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier for the inner band pair. Its range overlaps P2's, so a setting such as P1 = 2.5
	/// with P2 = 2 puts the P1 lines outside the P2 lines.
	/// </summary>
	public double P1;
	public double P2;
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	/// <summary>
	/// Zero blanks the Chikou series, and any other value plots it.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Compared with whole numbers by exact equality, so a fractional value such as 2.5 matches no
	/// rule and no markers appear.
	/// </summary>
	public double DALDARA;

	public DALDARA_HK_OB20_Aroon_3_Thru_60_IC_BB60_PL_Dots() : base() 
	{
		AddParam("BBN",	"60", "10",	"100", "", FormulaParamType.Regular);
		AddParam("P1",	"1", ".8",	"3", "", FormulaParamType.Regular);
		AddParam("P2",	"2", "1.8",	"4", "", FormulaParamType.Regular);
		AddParam("TenkanPeriod",	"9", "0",	"100", "", FormulaParamType.Regular);
		AddParam("KijunPeriod",	"26", "0",	"100", "", FormulaParamType.Regular);
		AddParam("Chikou_Plt",	"0", "0",	"1", "", FormulaParamType.Regular);

		// DALDARA picks the marker rule. 1 compares Total with the previous bar. 2 to 21 use the
		// single vote A1 to A20, that is A(DALDARA-1). 22 uses the DD/DD1 band and 23 the Tenkan/Kijun
		// band. Any other value, including the default minimum 0, leaves every marker series NaN,
		// so no markers are drawn.
		AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Regular);
	}


	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Assigned before any price series or formula function below is built.
		DataProvider = DP;


		//Bollinger Bands
		FormulaData BBMID = (REF((MA(((H+L+C)/3), BBN)), 1));
		// The middle line is the previous bar's BBN-bar mean of (H+L+C)/3, so it never includes
		// the current bar.
		BBMID.Name = "MID";
		BBMID.SetAttrs("Width3,ColorBlue");

		// The width uses STDP of CLOSE on the current bar, without the one-bar shift applied to
		// the middle. For example, MID = 100 and STDP = 2 give HL = 102 and LL = 98 at P1 = 1, and
		// HL2 = 104 and LL2 = 96 at P2 = 2.
		FormulaData BBHL = BBMID + (P1 * STDP(CLOSE, BBN));
		BBHL.Name = "HL";
		BBHL.SetAttrs("Width2,ColorBlack");

		FormulaData BBLL = BBMID - (P1 * STDP(CLOSE, BBN));
		BBLL.Name = "LL";
		BBLL.SetAttrs("Width2,ColorBlack");
		
		FormulaData BBHL2 = BBMID + (P2 * STDP(CLOSE, BBN));
		BBHL2.Name = "HL2";
		BBHL2.SetAttrs("Width2,ColorBlack");

		FormulaData BBLL2 = BBMID - (P2 * STDP(CLOSE, BBN));
		BBLL2.Name = "LL2";
		BBLL2.SetAttrs("Width2,ColorBlack");

		SETTEXTVISIBLE(BBMID, false);
		SETTEXTVISIBLE(BBHL, false);
		SETTEXTVISIBLE(BBLL, false);
		SETTEXTVISIBLE(BBHL2, false);
		SETTEXTVISIBLE(BBLL2, false);


		//Ichimoku
		FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
		Tenkan.Name = "Tenkan";
		Tenkan.SetAttrs("ColorCyan");

		FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
		Kijun.Name = "Kijun";
		Kijun.SetAttrs("ColorMagenta");

		// A negative offset reads the close KIJUNPERIOD bars later, so the latest KIJUNPERIOD bars
		// have no later close to show.
		FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
		Chikou.Name = "Chikou";
		Chikou.SetAttrs("ColorBlack");

		// The lower and higher of Tenkan and Kijun serve as the edges for RGN1, RGN2 and the
		// DALDARA 23 marker zones.
		FormulaData MnTK = MIN(Tenkan, Kijun);
		MnTK.Name = "MnTK";
		FormulaData MxTK = MAX(Tenkan, Kijun);
		MxTK.Name = "MxTK";

		FormulaData BLTK = (Tenkan >= Kijun);
		BLTK.Name = "BLTK";
		FormulaData BRTK = (Tenkan < Kijun);
		BRTK.Name = "BRTK";

		// The value shown on a bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
		FormulaData Senkou_A = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
		Senkou_A.Name = "SenkouA";
		Senkou_A.SetAttrs("colorBlue");

		// Uses a range twice the Kijun length (52 bars at the default 26), shifted by the same
		// KIJUNPERIOD as Senkou_A.
		FormulaData Senkou_B = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
		Senkou_B.Name = "SenkouB";
		Senkou_B.SetAttrs("Colorred");

		FormulaData MnSAB = MIN(Senkou_A, Senkou_B);
		MnSAB.Name = "MnSAB";
		FormulaData MxSAB = MAX(Senkou_A, Senkou_B);
		MxSAB.Name = "MxSAB";

		FormulaData BLSAB = (Senkou_A >= Senkou_B);
		BLSAB.Name = "BLSAB";
		FormulaData BRSAB = (Senkou_A < Senkou_B);
		BRSAB.Name = "BRSAB";

		// Shades from the lower Tenkan/Kijun line down to the cloud top, but only on bars where
		// both lines sit above the cloud.
		FormulaData RGN1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
		RGN1.SetAttrs("Brush#307FFF00"); 

		// Mirror of RGN1: shades from the higher Tenkan/Kijun line up to the cloud bottom when
		// both lines sit below the cloud.
		FormulaData RGN2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
		RGN2.SetAttrs("Brush#30F4A460"); 
		
		// RGN3 and RGN4 colour the cloud by which span is higher. On bars where the spans are
		// equal, neither one fills.
		FormulaData RGN3 = FILLRGN(Senkou_A > Senkou_B, Senkou_A, Senkou_B);
		RGN3.SetAttrs("Brush#300000FF"); 
		
		FormulaData RGN4 = FILLRGN(Senkou_B > Senkou_A, Senkou_A, Senkou_B);
		RGN4.SetAttrs("Brush#30FF0000"); 
		
		// RGN5 and RGN6 shade between Tenkan and Kijun, cyan when Tenkan is higher and magenta
		// when Kijun is higher.
		FormulaData RGN5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
		RGN5.SetAttrs("Brush#3500FFFF"); 
		
		FormulaData RGN6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
		RGN6.SetAttrs("Brush#30FF00FF"); 

		SETTEXTVISIBLE(Tenkan, false);
		SETTEXTVISIBLE(Kijun, false);
		SETTEXTVISIBLE(Chikou, false);
		SETTEXTVISIBLE(Senkou_A, false);
		SETTEXTVISIBLE(Senkou_B, false);

		//Plain DD & WD
		FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); 
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");
		FormulaData DD1 = REF(DD, 1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");
		// Same construction as DD over 15 bars. It is drawn only and feeds no marker rule.
		FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); 
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");
		// PLmx and PLmn bound the DALDARA 22 marker zones. When DD equals DD1 they coincide, the
		// gold zone is empty and every close is either red or blue.
		FormulaData PLmx = MAX(DD, DD1); 
		PLmx.Name = "PLmx";
		FormulaData PLmn = MIN(DD, DD1); 
		PLmn.Name = "PLmn";
		SETTEXTVISIBLE(DD, false);
		SETTEXTVISIBLE(DD1, false);
		SETTEXTVISIBLE(WD, false);
		// Green shading while DD is rising over DD1 and darker green while it is falling. No
		// shading appears when they are equal.
		FormulaData DTrgnup = FILLRGN(DD > DD1, DD, DD1); 
		DTrgnup.SetAttrs("Brush#5000FF00"); 
		FormulaData DTrgndn = FILLRGN(DD < DD1, DD, DD1); 
		DTrgndn.SetAttrs("Brush#80008000"); 


		//Aroon
		FormulaData A1 = IF(FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]") >= (0), 1, 0); A1.Name  = "A1";
		FormulaData A2 = IF(FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= (0), 1, 0); A2.Name  = "A2";
		FormulaData A3 = IF(FML("Aroon(9)[UP]") - FML("Aroon(9)[DOWN]") >= (0), 1, 0); A3.Name  = "A3";
		FormulaData A4 = IF(FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= (0), 1, 0); A4.Name  = "A4";
		FormulaData A5 = IF(FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= (0), 1, 0); A5.Name  = "A5";
		FormulaData A6 = IF(FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= (0), 1, 0); A6.Name  = "A6";
		FormulaData A7 = IF(FML("Aroon(21)[UP]") - FML("Aroon(21)[DOWN]") >= (0), 1, 0); A7.Name  = "A7";
		FormulaData A8 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= (0), 1, 0); A8.Name  = "A8";
		FormulaData A9 = IF(FML("Aroon(27)[UP]") - FML("Aroon(27)[DOWN]") >= (0), 1, 0); A9.Name  = "A9";
		FormulaData A10 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= (0), 1, 0); A10.Name  = "A10";
		FormulaData A11 = IF(FML("Aroon(33)[UP]") - FML("Aroon(33)[DOWN]") >= (0), 1, 0); A11.Name  = "A11";
		FormulaData A12 = IF(FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= (0), 1, 0); A12.Name  = "A12";
		FormulaData A13 = IF(FML("Aroon(39)[UP]") - FML("Aroon(39)[DOWN]") >= (0), 1, 0); A13.Name  = "A13";
		FormulaData A14 = IF(FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= (0), 1, 0); A14.Name  = "A14";
		FormulaData A15 = IF(FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= (0), 1, 0); A15.Name  = "A15";
		FormulaData A16 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= (0), 1, 0); A16.Name  = "A16";
		FormulaData A17 = IF(FML("Aroon(51)[UP]") - FML("Aroon(51)[DOWN]") >= (0), 1, 0); A17.Name  = "A17";
		FormulaData A18 = IF(FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= (0), 1, 0); A18.Name  = "A18";
		FormulaData A19 = IF(FML("Aroon(57)[UP]") - FML("Aroon(57)[DOWN]") >= (0), 1, 0); A19.Name  = "A19";
		FormulaData A20 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= (0), 1, 0); A20.Name  = "A20";


		// Counts the votes that are 1 and scales the count to 0..100. For example, 13 of 20 votes
		// give 65.
		FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 +  A12 +  A13 +  A14 +  A15 + A16 + A17 + A18 + A19 + A20) * 5; 
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");

		//Smoothed Aroon
		FormulaData TotalA = MA(Total, 5); 
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");

		FormulaData BSL = IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0)); 
		BSL.Name = "BSL";

		// Closeup and CloseDn are complementary on every bar that has a previous close. Each
		// marker rule below therefore splits into a rising-close series and a falling-close
		// series.
		FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
		Closeup.Name = "Closeup";

		FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
		CloseDn.Name = "CloseDn";


		//Dots

		FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1==0 & Closeup, STOCK, IF(DALDARA == 3 & A2==0 & Closeup, STOCK, IF(DALDARA == 4 & A3==0 & Closeup, STOCK,IF(DALDARA == 5 & A4==0 & Closeup, STOCK, IF(DALDARA == 6 & A5==0 & Closeup, STOCK, IF(DALDARA == 7 & A6==0 & Closeup, STOCK, IF(DALDARA == 8 & A7==0 & Closeup, STOCK, IF(DALDARA == 9 & A8==0 & Closeup, STOCK, IF(DALDARA == 10 & A9==0 & Closeup, STOCK, IF(DALDARA == 11 & A10==0 & Closeup, STOCK, IF(DALDARA == 12 & A11==0 & Closeup, STOCK,IF(DALDARA == 13 & A12==0 & Closeup, STOCK, IF(DALDARA == 14 & A13==0 & Closeup, STOCK, IF(DALDARA == 15 & A14==0 & Closeup, STOCK, IF(DALDARA == 16 & A15==0 & Closeup, STOCK, IF(DALDARA == 17 & A16==0 & Closeup, STOCK, IF(DALDARA == 18 & A17==0 & Closeup, STOCK,IF(DALDARA == 19 & A18==0 & Closeup, STOCK, IF(DALDARA == 20 & A19==0 & Closeup, STOCK, IF(DALDARA == 21 & A20==0 & Closeup, STOCK,NaN )))))))))))))))))))));
		AA1.Name = "AA1";
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same rule as AA1 on falling closes. It is drawn with a filled dark red brush, while
			// AA1 uses a white one.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1==0 & CloseDn, STOCK, IF(DALDARA == 3 & A2==0 & CloseDn, STOCK, IF(DALDARA == 4 & A3==0 & CloseDn, STOCK,IF(DALDARA == 5 & A4==0 & CloseDn, STOCK, IF(DALDARA == 6 & A5==0 & CloseDn, STOCK, IF(DALDARA == 7 & A6==0 & CloseDn, STOCK, IF(DALDARA == 8 & A7==0 & CloseDn, STOCK, IF(DALDARA == 9 & A8==0 & CloseDn, STOCK, IF(DALDARA == 10 & A9==0 & CloseDn, STOCK, IF(DALDARA == 11 & A10==0 & CloseDn, STOCK, IF(DALDARA == 12 & A11==0 & CloseDn, STOCK,IF(DALDARA == 13 & A12==0 & CloseDn, STOCK, IF(DALDARA == 14 & A13==0 & CloseDn, STOCK, IF(DALDARA == 15 & A14==0 & CloseDn, STOCK, IF(DALDARA == 16 & A15==0 & CloseDn, STOCK, IF(DALDARA == 17 & A16==0 & CloseDn, STOCK, IF(DALDARA == 18 & A17==0 & CloseDn, STOCK,IF(DALDARA == 19 & A18==0 & CloseDn, STOCK, IF(DALDARA == 20 & A19==0 & CloseDn, STOCK, IF(DALDARA == 21 & A20==0 & CloseDn, STOCK,NaN )))))))))))))))))))));
		AA2.Name = "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

		// Opposite of AA1: Total is unchanged or higher (DALDARA 1), or the chosen vote is 1. Only
		// rising closes qualify, and the marker is blue with a white brush.
		FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1==1 & Closeup, STOCK, IF(DALDARA == 3 & A2==1 & Closeup, STOCK, IF(DALDARA == 4 & A3==1 & Closeup, STOCK,IF(DALDARA == 5 & A4==1 & Closeup, STOCK, IF(DALDARA == 6 & A5==1 & Closeup, STOCK, IF(DALDARA == 7 & A6==1 & Closeup, STOCK, IF(DALDARA == 8 & A7==1 & Closeup, STOCK, IF(DALDARA == 9 & A8==1 & Closeup, STOCK, IF(DALDARA == 10 & A9==1 & Closeup, STOCK, IF(DALDARA == 11 & A10==1 & Closeup, STOCK, IF(DALDARA == 12 & A11==1 & Closeup, STOCK,IF(DALDARA == 13 & A12==1 & Closeup, STOCK, IF(DALDARA == 14 & A13==1 & Closeup, STOCK, IF(DALDARA == 15 & A14==1 & Closeup, STOCK, IF(DALDARA == 16 & A15==1 & Closeup, STOCK, IF(DALDARA == 17 & A16==1 & Closeup, STOCK, IF(DALDARA == 18 & A17==1 & Closeup, STOCK,IF(DALDARA == 19 & A18==1 & Closeup, STOCK, IF(DALDARA == 20 & A19==1 & Closeup, STOCK, IF(DALDARA == 21 & A20==1 & Closeup, STOCK,NaN )))))))))))))))))))));
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA3's rule on falling closes, with a filled blue brush. For any DALDARA value from 1
			// to 21, each bar with a previous close lands in exactly one of AA1 to AA4.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1==1 & CloseDn, STOCK, IF(DALDARA == 3 & A2==1 & CloseDn, STOCK, IF(DALDARA == 4 & A3==1 & CloseDn, STOCK,IF(DALDARA == 5 & A4==1 & CloseDn, STOCK, IF(DALDARA == 6 & A5==1 & CloseDn, STOCK, IF(DALDARA == 7 & A6==1 & CloseDn, STOCK, IF(DALDARA == 8 & A7==1 & CloseDn, STOCK, IF(DALDARA == 9 & A8==1 & CloseDn, STOCK, IF(DALDARA == 10 & A9==1 & CloseDn, STOCK, IF(DALDARA == 11 & A10==1 & CloseDn, STOCK, IF(DALDARA == 12 & A11==1 & CloseDn, STOCK,IF(DALDARA == 13 & A12==1 & CloseDn, STOCK, IF(DALDARA == 14 & A13==1 & CloseDn, STOCK, IF(DALDARA == 15 & A14==1 & CloseDn, STOCK, IF(DALDARA == 16 & A15==1 & CloseDn, STOCK, IF(DALDARA == 17 & A16==1 & CloseDn, STOCK, IF(DALDARA == 18 & A17==1 & CloseDn, STOCK,IF(DALDARA == 19 & A18==1 & CloseDn, STOCK, IF(DALDARA == 20 & A19==1 & CloseDn, STOCK, IF(DALDARA == 21 & A20==1 & CloseDn, STOCK,NaN )))))))))))))))))))));
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Closes below both DD values are red, and closes at or above the higher one are blue.
			// Closes between the two (or on PLmn) are gold in AA9 and AA10.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly equal to PLmn counts as gold, and one equal to PLmx counts as blue.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// This is the same three-zone rule as DALDARA 22, measured against the lower and higher of
			// Tenkan and Kijun instead of DD and DD1.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly on MxTK is blue. When Tenkan equals Kijun, AA15 and AA16 can never
			// be true.
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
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

		// Only the series in this array are returned and drawn. Total, PLmx, PLmn, MnTK, MxTK and
		// the A votes are computed only to drive the marker rules.
		return new FormulaPackage(new FormulaData[]{
			BBMID, BBHL, BBLL, BBHL2, BBLL2,
			Tenkan, Kijun, Chikou, Senkou_A, Senkou_B, RGN1, RGN2, RGN3, RGN4, RGN5, RGN6,
			DD, DD1, WD, DTrgnup, DTrgndn,
			AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
		}, "");
	}

	public override string LongName
	{
		get
		{
			// Display name that the platform shows for this formula.
			return "Clouds";
		}
	}

	public override string Description
	{
		get
		{
			// No description text is supplied.
			return "";
		}
	}
}
}
