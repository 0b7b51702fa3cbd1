/*
 * Draws a price-chart overlay with bands around a lagged typical-price average, a cloud built from
 * Tenkan, Kijun and two Senkou lines, short averages with shaded gaps between them, and recoloured
 * bars. Run builds each series from the bar data in dependency order and returns the drawable ones
 * in one package. DALDARA decides which of the sixteen AA series can hold a bar. Modes 1 to 21
 * read twenty StochRSI flags over periods 3 to 60, mode 22 reads the DD/DD1 pair, and mode 23
 * reads the Tenkan/Kijun pair. Within each mode, the close-up test and its opposite split the
 * painted bars between paired series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]

	public class DALDARA_HK_OB20_StochRSI_3_Thru_60_IC_BB60_PL_Dots :FormulaBase
	{
		/// <summary>
		/// Look-back period shared by the midline average and the standard deviation that widens it
		/// into bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Band multipliers for the inner (P1) and outer (P2) bands. Nothing forces P1 below P2, so
		/// values inside the allowed ranges, such as 2.5 and 2, can make the inner pair wider than
		/// the outer one.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides the Chikou line by turning it into NaN, and any other value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run tests this with exact equality against whole numbers, so a fractional setting such
		/// as 2.5 matches no branch and leaves every bar unpainted.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam gives a name, a default, a minimum and a maximum. The DALDARA default of 2
		/// selects the three-period momentum rule at start-up.
		/// </summary>
		public DALDARA_HK_OB20_StochRSI_3_Thru_60_IC_BB60_PL_Dots()
		{
			AddParam("BBN","60","10","100","", FormulaParamType.Normal);		
			AddParam("P1","1",".8","3","", FormulaParamType.Normal);		
			AddParam("P2","2","1.8","4","", FormulaParamType.Normal);		
			AddParam("TenkanPeriod","9","0","100","", FormulaParamType.Normal);		
			AddParam("KijunPeriod","26","0","100","", FormulaParamType.Normal);		
			AddParam("Chikou_Plt","0","0","1","", FormulaParamType.Normal);		
			// DALDARA picks the bar colouring. 1 compares the twenty-period total with the bar before.
			// 2 to 21 use one period each, three bars per step from 3 up to 60. 22 uses the short
			// pivot lines and 23 the Tenkan/Kijun pair. Any other value paints no bar.
			AddParam("DALDARA","2","0","23","", FormulaParamType.Normal);		


		}
		/// <summary>
		/// Reads all bars through the provider, derives every line and fill from the parameter
		/// fields, and returns them. No state survives between calls apart from DataProvider.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because H, L, C and the series functions below
			// read bars from this provider.
			DataProvider = DP;
			// The one-bar shift keeps the current bar's price out of its own midline. With BBN 60,
			// the midline on bar t averages (H+L+C)/3 over the 60 bars ending at t−1.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The width uses the population standard deviation of closes, not of typical price,
			// over the BBN bars ending at the current bar. For example, MID 100 and STDP 2 give HL
			// 102 and LL 98, and with P2 of 2, HL2 104 and LL2 96.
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
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Midpoint of the range over the period. For example, a highest high of 110 and a
			// lowest low of 100 over 9 bars give 105. Kijun below does the same over KIJUNPERIOD.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Passing the negated KIJUNPERIOD to REF shifts the close the opposite way from the
			// positive shifts used for the Senkou lines.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN,REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun. They set the fill edges against the cloud
			// and serve as the price bounds for mode 23.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// The Tenkan/Kijun midpoint taken KIJUNPERIOD bars back, which is 26 bars with the
			// defaults.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Range midpoint over twice KIJUNPERIOD, so 52 bars by default, also shifted
			// KIJUNPERIOD bars back.
			FormulaData SenkouB = REF((HHV(H,2 * KIJUNPERIOD)  + LLV(L,2 * KIJUNPERIOD) ) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// Shades between the pair and the cloud only while both Tenkan and Kijun are above the
			// cloud top. Btng covers the case where both are below the cloud bottom. Bars where
			// the pair overlaps the cloud get neither fill.
			FormulaData Rtng = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			Rtng.SetAttrs("Brush#307FFF00");
			FormulaData Btng = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			Btng.SetAttrs("Brush#30F4A460");
			// Rko and Bko use strict comparisons, so bars where SenkouA equals SenkouB get no
			// cloud fill. Rtk and Btk treat Tenkan equal to Kijun the same way.
			FormulaData Rko = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			Rko.SetAttrs("Brush#300000FF");
			FormulaData Bko = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			Bko.SetAttrs("Brush#30FF0000");
			FormulaData Rtk = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			Rtk.SetAttrs("Brush#3500FFFF");
			FormulaData Btk = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			Btk.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// Three-bar typical-price average, lagged one bar, so on bar t it covers bars t−3 to
			// t−1.
			FormulaData DD = REF(MA( (H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// The same average one more bar back. Comparing DD with DD1 shows whether that short
			// average rose or fell.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// A fifteen-bar average with the same one-bar lag, drawn as a line only.
			FormulaData WD = REF(MA((H + L + C) / 3, 15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of DD and DD1. Mode 22 measures the close against these two bounds.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// MO fills while DD is rising and SH while it is falling, and both test strictly. When
			// DD equals DD1 neither fill shows.
			FormulaData MO = FILLRGN(DD>DD1,DD,DD1);
			MO.SetAttrs("Brush#5000FF00");
			FormulaData SH = FILLRGN(DD<DD1,DD,DD1);
			SH.SetAttrs("Brush#80008000");
			// Twenty StochRSI series follow, one for each period from 3 to 60 in steps of three.
			// Each uses one period for both the RSI and the window of its own range.
			FormulaData WRSI1 = RSI(CLOSE, 3);
			WRSI1.Name = "WRSI1";
			// Scales RSI to 0..1 within its own recent range. For example, an RSI of 60 with a
			// 3-bar low of 40 and high of 80 gives (60−40)/(80−40) = 0.5. When RSI is flat over
			// the window the divisor is zero, and the result then depends on how FormulaData
			// division treats zero.
			FormulaData STOCHRSI1 = (WRSI1 - LLV(WRSI1, 3)) / (HHV(WRSI1, 3) - LLV(WRSI1, 3));
			STOCHRSI1.Name = "STOCHRSI1";
			FormulaData WRSI2 = RSI(CLOSE, 6);
			WRSI2.Name = "WRSI2";
			FormulaData STOCHRSI2 = (WRSI2 - LLV(WRSI2, 6)) / (HHV(WRSI2, 6) - LLV(WRSI2, 6));
			STOCHRSI2.Name = "STOCHRSI2";
			FormulaData WRSI3 = RSI(CLOSE, 9);
			WRSI3.Name = "WRSI3";
			FormulaData STOCHRSI3 = (WRSI3 - LLV(WRSI3, 9)) / (HHV(WRSI3, 9) - LLV(WRSI3, 9));
			STOCHRSI3.Name = "STOCHRSI3";
			FormulaData WRSI4 = RSI(CLOSE, 12);
			WRSI4.Name = "WRSI4";
			FormulaData STOCHRSI4 = (WRSI4 - LLV(WRSI4, 12)) / (HHV(WRSI4, 12) - LLV(WRSI4, 12));
			STOCHRSI4.Name = "STOCHRSI4";
			FormulaData WRSI5 = RSI(CLOSE, 15);
			WRSI5.Name = "WRSI5";
			FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 15)) / (HHV(WRSI5, 15) - LLV(WRSI5, 15));
			STOCHRSI5.Name = "STOCHRSI5";
			FormulaData WRSI6 = RSI(CLOSE, 18);
			WRSI6.Name = "WRSI6";
			FormulaData STOCHRSI6 = (WRSI6 - LLV(WRSI6, 18)) / (HHV(WRSI6, 18) - LLV(WRSI6, 18));
			STOCHRSI6.Name = "STOCHRSI6";
			FormulaData WRSI7 = RSI(CLOSE, 21);
			WRSI7.Name = "WRSI7";
			FormulaData STOCHRSI7 = (WRSI7 - LLV(WRSI7, 21)) / (HHV(WRSI7, 21) - LLV(WRSI7, 21));
			STOCHRSI7.Name = "STOCHRSI7";
			FormulaData WRSI8 = RSI(CLOSE, 24);
			WRSI8.Name = "WRSI8";
			FormulaData STOCHRSI8 = (WRSI8 - LLV(WRSI8, 24)) / (HHV(WRSI8, 24) - LLV(WRSI8, 24));
			STOCHRSI8.Name = "STOCHRSI8";
			FormulaData WRSI9 = RSI(CLOSE, 27);
			WRSI9.Name = "WRSI9";
			FormulaData STOCHRSI9 = (WRSI9 - LLV(WRSI9, 27)) / (HHV(WRSI9, 27) - LLV(WRSI9, 27));
			STOCHRSI9.Name = "STOCHRSI9";
			FormulaData WRSI10 = RSI(CLOSE, 30);
			WRSI10.Name = "WRSI10";
			FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 30)) / (HHV(WRSI10, 30) - LLV(WRSI10, 30));
			STOCHRSI10.Name = "STOCHRSI10";
			FormulaData WRSI11 = RSI(CLOSE, 33);
			WRSI11.Name = "WRSI11";
			FormulaData STOCHRSI11 = (WRSI11 - LLV(WRSI11, 33)) / (HHV(WRSI11, 33) - LLV(WRSI11, 33));
			STOCHRSI11.Name = "STOCHRSI11";
			FormulaData WRSI12 = RSI(CLOSE, 36);
			WRSI12.Name = "WRSI12";
			FormulaData STOCHRSI12 = (WRSI12 - LLV(WRSI12, 36)) / (HHV(WRSI12, 36) - LLV(WRSI12, 36));
			STOCHRSI12.Name = "STOCHRSI12";
			FormulaData WRSI13 = RSI(CLOSE, 39);
			WRSI13.Name = "WRSI13";
			FormulaData STOCHRSI13 = (WRSI13 - LLV(WRSI13, 39)) / (HHV(WRSI13, 39) - LLV(WRSI13, 39));
			STOCHRSI13.Name = "STOCHRSI13";
			FormulaData WRSI14 = RSI(CLOSE, 42);
			WRSI14.Name = "WRSI14";
			FormulaData STOCHRSI14 = (WRSI14 - LLV(WRSI14, 42)) / (HHV(WRSI14, 42) - LLV(WRSI14, 42));
			STOCHRSI14.Name = "STOCHRSI14";
			FormulaData WRSI15 = RSI(CLOSE, 45);
			WRSI15.Name = "WRSI15";
			FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 45)) / (HHV(WRSI15, 45) - LLV(WRSI15, 45));
			STOCHRSI15.Name = "STOCHRSI15";
			FormulaData WRSI16 = RSI(CLOSE, 48);
			WRSI16.Name = "WRSI16";
			FormulaData STOCHRSI16 = (WRSI16 - LLV(WRSI16, 48)) / (HHV(WRSI16, 48) - LLV(WRSI16, 48));
			STOCHRSI16.Name = "STOCHRSI16";
			FormulaData WRSI17 = RSI(CLOSE, 51);
			WRSI17.Name = "WRSI17";
			FormulaData STOCHRSI17 = (WRSI17 - LLV(WRSI17, 51)) / (HHV(WRSI17, 51) - LLV(WRSI17, 51));
			STOCHRSI17.Name = "STOCHRSI17";
			FormulaData WRSI18 = RSI(CLOSE, 54);
			WRSI18.Name = "WRSI18";
			FormulaData STOCHRSI18 = (WRSI18 - LLV(WRSI18, 54)) / (HHV(WRSI18, 54) - LLV(WRSI18, 54));
			STOCHRSI18.Name = "STOCHRSI18";
			FormulaData WRSI19 = RSI(CLOSE, 57);
			WRSI19.Name = "WRSI19";
			FormulaData STOCHRSI19 = (WRSI19 - LLV(WRSI19, 57)) / (HHV(WRSI19, 57) - LLV(WRSI19, 57));
			STOCHRSI19.Name = "STOCHRSI19";
			FormulaData WRSI20 = RSI(CLOSE, 60);
			WRSI20.Name = "WRSI20";
			FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 60)) / (HHV(WRSI20, 60) - LLV(WRSI20, 60));
			STOCHRSI20.Name = "STOCHRSI20";
			// Each flag is 1 when its StochRSI is at or above its midpoint of 0.5, otherwise 0. A
			// value of exactly 0.5 counts as 1.
			FormulaData A1 = IF(STOCHRSI1 >=.50, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(STOCHRSI2 >= .50, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(STOCHRSI3 >=.50, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(STOCHRSI4 >=.50, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(STOCHRSI5 >=.50, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(STOCHRSI6 >=.50, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(STOCHRSI7 >=.50, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(STOCHRSI8 >=.50, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(STOCHRSI9 >=.50, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(STOCHRSI10 >= .50, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(STOCHRSI11 >=.50, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(STOCHRSI12 >=.50, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(STOCHRSI13 >=.50, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(STOCHRSI14 >=.50, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(STOCHRSI15 >=.50, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(STOCHRSI16 >=.50, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(STOCHRSI17 >=.50, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(STOCHRSI18 >=.50, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(STOCHRSI19 >=.50, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(STOCHRSI20 >=.50, 1,  0);
			A20.Name = "A20";
			// Counts how many of the twenty periods sit at or above their midpoint, so Total
			// ranges from 0 to 20. Mode 1 compares it with the previous bar, so going from 12 to
			// 11 counts as falling.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Equal closes count as up, and CloseDn is its strict opposite. Any bar that meets a
			// mode's trend test lands in exactly one series of each up/down pair.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
            // Only one DALDARA branch can hold at a time, so the nesting order decides nothing. An DALDARA
            // that matches no branch gives NaN and leaves the bar unpainted. Mode 1 here tests a
            // falling Total, and modes 2 to 21 test a period sitting below its midpoint.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK,IF(DALDARA == 2 & A1 == 0 & Closeup,STOCK,IF(DALDARA == 3 & A2 == 0 & Closeup,STOCK,IF(DALDARA == 4 & A3 == 0 & Closeup,STOCK,IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK,IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK,IF(DALDARA == 7 & A6 == 0 & Closeup,STOCK,IF(DALDARA == 8 & A7 == 0 & Closeup,STOCK,IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK,IF(DALDARA == 10 & A9 == 0 & Closeup,STOCK,IF(DALDARA == 11 & A10 == 0 & Closeup,STOCK,IF(DALDARA == 12 & A11 == 0 & Closeup,STOCK,IF(DALDARA == 13 & A12 == 0 & Closeup,STOCK,IF(DALDARA == 14 & A13 == 0 & Closeup,STOCK,IF(DALDARA == 15 & A14 == 0 & Closeup,STOCK,IF(DALDARA == 16 & A15 == 0 & Closeup,STOCK,IF(DALDARA == 17 & A16 == 0 & Closeup,STOCK,IF(DALDARA == 18 & A17 == 0 & Closeup,STOCK,IF(DALDARA == 19 & A18 == 0 & Closeup,STOCK,IF(DALDARA == 20 & A19 == 0 & Closeup,STOCK,IF(DALDARA == 21 & A20 == 0 & Closeup,STOCK,NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Mirrors AA1 with CloseDn. For modes 2 to 21, DALDARA k reads flag A(k−1), whose
			// period is 3×(k−1). So DALDARA 2 reads the 3-period flag and DALDARA 21 the 60-period
			// flag.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1 == 0 & CloseDn,STOCK,IF(DALDARA == 3 & A2 == 0 & CloseDn,STOCK,IF(DALDARA == 4 & A3 == 0 & CloseDn,STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK,IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK,IF(DALDARA == 7 & A6 == 0 & CloseDn,STOCK,IF(DALDARA == 8 & A7 == 0 & CloseDn,STOCK,IF(DALDARA == 9 & A8 == 0 & CloseDn,STOCK,IF(DALDARA == 10 & A9 == 0 & CloseDn,STOCK,IF(DALDARA == 11 & A10 == 0 & CloseDn,STOCK,IF(DALDARA == 12 & A11 == 0 & CloseDn,STOCK,IF(DALDARA == 13 & A12 == 0 & CloseDn,STOCK,IF(DALDARA == 14 & A13 == 0 & CloseDn,STOCK,IF(DALDARA == 15 & A14 == 0 & CloseDn,STOCK,IF(DALDARA == 16 & A15 == 0 & CloseDn,STOCK,IF(DALDARA == 17 & A16 == 0 & CloseDn,STOCK,IF(DALDARA == 18 & A17 == 0 & CloseDn,STOCK,IF(DALDARA == 19 & A18 == 0 & CloseDn,STOCK,IF(DALDARA == 20 & A19 == 0 & CloseDn,STOCK,IF(DALDARA == 21 & A20 == 0 & CloseDn,STOCK,NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 take the complementary side: in mode 1, Total at or above the previous
			// bar (12 to 12 qualifies), and in modes 2 to 21, the chosen flag equal to 1.
			FormulaData AA3 = IF(DALDARA == 1 & Total>= REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1 == 1 & Closeup,STOCK,IF(DALDARA == 3 & A2 == 1 & Closeup,STOCK,IF(DALDARA == 4 & A3 == 1 & Closeup,STOCK,IF(DALDARA == 5 & A4 == 1 & Closeup,STOCK,IF(DALDARA == 6 & A5 == 1 & Closeup,STOCK,IF(DALDARA == 7 & A6 == 1 & Closeup,STOCK,IF(DALDARA == 8 & A7 == 1 & Closeup,STOCK,IF(DALDARA == 9 & A8 == 1 & Closeup,STOCK,IF(DALDARA == 10 & A9 == 1 & Closeup,STOCK,IF(DALDARA == 11 & A10 == 1 & Closeup,STOCK,IF(DALDARA == 12 & A11 == 1 & Closeup,STOCK,IF(DALDARA == 13 & A12 == 1 & Closeup,STOCK,IF(DALDARA == 14 & A13 == 1 & Closeup,STOCK,IF(DALDARA == 15 & A14 == 1 & Closeup,STOCK,IF(DALDARA == 16 & A15 == 1 & Closeup,STOCK,IF(DALDARA == 17 & A16 == 1 & Closeup,STOCK,IF(DALDARA == 18 & A17 == 1 & Closeup,STOCK,IF(DALDARA == 19 & A18 == 1 & Closeup,STOCK,IF(DALDARA == 20 & A19 == 1 & Closeup,STOCK,IF(DALDARA == 21 & A20 == 1 & Closeup,STOCK,NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1 == 1 & CloseDn,STOCK,IF(DALDARA == 3 & A2 == 1 & CloseDn,STOCK,IF(DALDARA == 4 & A3 == 1 & CloseDn,STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn,STOCK,IF(DALDARA == 6 & A5 == 1 & CloseDn,STOCK,IF(DALDARA == 7 & A6 == 1 & CloseDn,STOCK,IF(DALDARA == 8 & A7 == 1 & CloseDn,STOCK,IF(DALDARA == 9 & A8 == 1 & CloseDn,STOCK,IF(DALDARA == 10 & A9 == 1 & CloseDn,STOCK,IF(DALDARA == 11 & A10 == 1 & CloseDn,STOCK,IF(DALDARA == 12 & A11 == 1 & CloseDn,STOCK,IF(DALDARA == 13 & A12 == 1 & CloseDn,STOCK,IF(DALDARA == 14 & A13 == 1 & CloseDn,STOCK,IF(DALDARA == 15 & A14 == 1 & CloseDn,STOCK,IF(DALDARA == 16 & A15 == 1 & CloseDn,STOCK,IF(DALDARA == 17 & A16 == 1 & CloseDn,STOCK,IF(DALDARA == 18 & A17 == 1 & CloseDn,STOCK,IF(DALDARA == 19 & A18 == 1 & CloseDn,STOCK,IF(DALDARA == 20 & A19 == 1 & CloseDn,STOCK,IF(DALDARA == 21 & A20 == 1 & CloseDn,STOCK,NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 sorts the close against PLmn and PLmx. Below PLmn paints red, at or above
			// PLmx paints blue, and strictly between paints gold. For example, DD 101 and DD1 99
			// make a close of 98 red, 101 blue and 100 gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup,STOCK,NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK,NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup,STOCK,NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK,NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly equal to PLmn, while PLmn is below PLmx, fails all three mode-22
			// tests, so that bar is left unpainted. In the example above, a close of 99 gets no
			// bar. When DD equals DD1, a close equal to both counts as blue.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup,STOCK,NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn,STOCK,NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split using the lower and upper of Tenkan and
			// Kijun in place of the DD pair.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup,STOCK,NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn,STOCK,NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup,STOCK,NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn,STOCK,NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As in mode 22, a close exactly at MnTK below MxTK matches none of the three mode-23
			// tests and stays unpainted.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup,STOCK,NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn,STOCK,NaN);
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
			// Only these 37 series are returned. The StochRSI values, the A flags, Total and the
			// min/max bounds shape the AA series and fills but are not drawn themselves.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Rtng, Btng, Rko, Bko, Rtk, Btk, DD, DD1, WD, MO, SH, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}
		/// <summary>
		/// Display name returned to the platform, which differs from the class name.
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
