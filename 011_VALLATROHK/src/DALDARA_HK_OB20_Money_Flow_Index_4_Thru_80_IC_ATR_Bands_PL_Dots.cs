/*
 * Builds one chart overlay in a single Run call that turns each bar's high, low, close and volume
 * into plotted series. Run stacks four blocks. The first is ATR bands around a twice-smoothed
 * typical-price average. The second is Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with
 * shaded fills. The third is a lagged pair of short typical-price averages with its own fill. The
 * fourth is twenty money flow index readings whose 0/1 votes feed a bar-colouring rule chosen by
 * DALDARA. The constructor registers seven parameters whose names match, apart from case, the
 * public fields, and only the series placed in the returned package leave Run.
 */
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		// You must call AddParam for each parameter being used
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Look-back length for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Run uses this value three ways: as the Kijun look-back, as the shift applied to both
		/// Senkou lines and to Chikou, and as half the look-back of SenkouB's range.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Run only compares this with 0. A value of 0 blanks Chikou with NaN on every bar, and any
		/// other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring rule. Values 1 to 21 drive AA1 to AA4, 22 drives AA5 to AA10,
		/// and 23 drives AA11 to AA16.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_Money_Flow_Index_4_Thru_80_IC_ATR_Bands_PL_Dots()
		{
			// BBN is the length of the typical-price average behind MID, and so behind the band
			// centre and every band.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Generic);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Generic);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Generic);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Generic);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Generic);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Generic);
			// Run gives a colouring rule only to DALDARA values 1 to 23. Any other value, 0
			// included, matches no branch and leaves every AA series NaN.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Generic);
		}
		
		/// <summary>
		/// Each call recomputes every series from scratch. Nothing built here is stored in fields,
		/// and results leave only through the returned package.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This assignment comes before any series expression, so every H, L, C, V and
			// indicator call below follows it.
			DataProvider = DP;
			
			// Averages the typical price (H+L+C)/3 over BBN bars and reads it from the previous
			// bar through REF(...,1), so the current bar does not enter MID. MID is not returned
			// and only feeds Base.
			FormulaData MID = REF(MA((H + L + C)/3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// Smooths MID again over 60 bars. Base is the centre every band is offset from.
			FormulaData Base = MA(MID, 60); Base.Name="Base";
			// A is ATR(10) times 1. TR averages it over 60 bars to give the unit of band width.
			FormulaData A = 1*ATR(10); A.Name="A"; 
			FormulaData TR = MA(A, 60); TR.Name="TR";
			
			// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
			// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. LB1 to LB4 mirror these at 96.764,
			// 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + (6.85*TR); UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + (4.25*TR); UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + (2.618*TR); UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + (1.618*TR); UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
			// Cen plots the same values as Base under its own name and attributes.
			FormulaData Cen = Base.Clone(); Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - (1.618*TR); LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - (2.618*TR); LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - (4.25*TR); LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - (6.85*TR); LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, so
			// a high of 110 and a low of 100 give 105. Kijun does the same over KIJUNPERIOD bars.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at 0 every bar is NaN and nothing is drawn. Otherwise the close is
			// shifted by a negative KIJUNPERIOD offset, the opposite sign from the REF(...,1) used
			// for previous-bar values.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
			// the fills against the cloud and the DALDARA 23 colouring.
			FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name="MxTK";

			(Tenkan >= Kijun).Name="BLTK";    
			(Tenkan < Kijun).Name="BRTK";    


			// SenkouA is the Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars with a positive REF
			// offset.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");  
			// SenkouB takes its high/low midpoint over twice KIJUNPERIOD, which is 52 bars when
			// KIJUNPERIOD is 26. It then gets the same KIJUNPERIOD shift as SenkouA.
			FormulaData SenkouB = REF((HHV(H, (2*KIJUNPERIOD)) + LLV(L, (2*KIJUNPERIOD)))/2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");

			// MnSAB and MxSAB are the bottom and top of the cloud between the two Senkou lines.
			FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name="MxSAB";


			(SenkouA >= SenkouB).Name="BLSAB";    
			(SenkouA < SenkouB).Name="BRSAB";    

			// FILLRNG11 shades between the lower of Tenkan/Kijun and the cloud top, only where
			// both lines sit above the whole cloud. FILLRNG12 shades the mirror case, where both
			// sit below the cloud bottom. Bars where either line touches or enters the cloud get
			// neither fill.
			FormulaData FILLRNG11 = FILLRGN(((MnTK)>(MxSAB)), MnTK, MxSAB); FILLRNG11.SetAttrs("Brush#307FFF00"); 
			FormulaData FILLRNG12 = FILLRGN(((MxTK)<(MnSAB)), MxTK, MnSAB); FILLRNG12.SetAttrs("Brush#30F4A460");

			// The two cloud fills use opposite strict tests over the same pair of lines, so at
			// most one applies on a bar. When SenkouA equals SenkouB, neither does.
			FormulaData FILLRNG21 = FILLRGN(((SenkouA)>(SenkouB)), SenkouA, SenkouB); FILLRNG21.SetAttrs("Brush#300000FF");
			FormulaData FILLRNG22 = FILLRGN(((SenkouB)>(SenkouA)), SenkouA, SenkouB); FILLRNG22.SetAttrs("Brush#30FF0000");

			// The same rule as the cloud fills: strict opposite tests, with no fill when Tenkan
			// equals Kijun.
			FormulaData FILLRNG3 = FILLRGN(((Tenkan)>(Kijun)), Tenkan, Kijun); FILLRNG3.SetAttrs("Brush#3500FFFF");
			FormulaData FILLRNG4 = FILLRGN(((Kijun)>(Tenkan)), Tenkan, Kijun); FILLRNG4.SetAttrs("Brush#30FF00FF");

			// Turns off the text display for these lines. The lines themselves stay in the
			// returned package.
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

		
			// DD is the 3-bar typical-price average taken from the previous bar. DD1 is DD one bar
			// further back, so the pair compares two consecutive values of the same average.
			FormulaData DD = REF(MA((H + L + C)/3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is built the same way over 15 bars. It is plotted, but no colouring rule reads
			// it.
			FormulaData WD = REF(MA((H + L + C)/3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
		

			// PLmx and PLmn are the upper and lower of DD and DD1, the band that DALDARA 22
			// measures the close against.
			FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// FILLRNG5 shades where DD is above DD1 and FILLRNG6 where it is below. Equal values
			// get no fill.
			FormulaData FILLRNG5 = FILLRGN(((DD)>(DD1)), DD, DD1); FILLRNG5.SetAttrs("Brush#5000FF00");
			FormulaData FILLRNG6 = FILLRGN(((DD)<(DD1)),  DD, DD1); FILLRNG6.SetAttrs("Brush#80008000");


			// The same typical price as above, written with HIGH, LOW and CLOSE. LTP is its value
			// on the previous bar.
			FormulaData TP = (HIGH + LOW + CLOSE)/3; TP.Name = "TP";
			FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
			// Raw money flow is the typical price times volume.
			FormulaData MF = TP * V; MF.Name = "MF";
			// PMF keeps MF only where TP rose, and NMF keeps it on every other bar. An unchanged
			// TP therefore counts as negative flow, and each bar's MF lands in exactly one of the
			// two.
			FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
			FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";


			// The positive and negative averages use the same window length, 4 here.
			// Readings 1 to 10 use 4k for k from 1 to 10.
			FormulaData MR1 = MA (PMF, 4) / MA (NMF ,4); MR1.Name = "MR1";
			// Both averages in each MR share one window length, so their ratio equals the ratio of
			// the sums of positive and negative flow. MR 3 gives 100 - 100/4 = 75, and MR 1 gives
			// exactly 50.
			FormulaData MFI1 = 100 - 100 / (1 + MR1); MFI1.Name = "MFI1";
			FormulaData MR2 = MA (PMF, 8) / MA (NMF ,8); MR2.Name = "MR2";
			FormulaData MFI2 = 100 - 100 / (1 + MR2); MFI2.Name = "MFI2";
			FormulaData MR3 = MA (PMF, 12) / MA (NMF ,12); MR3.Name = "MR3";
			FormulaData MFI3 = 100 - 100 / (1 + MR3); MFI3.Name = "MFI3";
			FormulaData MR4 = MA (PMF, 16) / MA (NMF ,16); MR4.Name = "MR4";
			FormulaData MFI4 = 100 - 100 / (1 + MR4); MFI4.Name = "MFI4";
			FormulaData MR5 = MA (PMF, 20) / MA (NMF ,20); MR5.Name = "MR5";
			FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
			FormulaData MR6 = MA (PMF, 24) / MA (NMF ,24); MR6.Name = "MR6";
			FormulaData MFI6 = 100 - 100 / (1 + MR6); MFI6.Name = "MFI6";
			FormulaData MR7 = MA (PMF, 28) / MA (NMF ,28); MR7.Name = "MR7";
			FormulaData MFI7 = 100 - 100 / (1 + MR7); MFI7.Name = "MFI7";
			FormulaData MR8 = MA (PMF, 32) / MA (NMF ,32); MR8.Name = "MR8";
			FormulaData MFI8 = 100 - 100 / (1 + MR8); MFI8.Name = "MFI8";
			FormulaData MR9 = MA (PMF, 36) / MA (NMF ,36); MR9.Name = "MR9";
			FormulaData MFI9 = 100 - 100 / (1 + MR9); MFI9.Name = "MFI9";
			FormulaData MR10 = MA (PMF, 40) / MA (NMF ,40); MR10.Name = "MR10";
			FormulaData MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";

			// Readings 11 to 20 run on from 44 to 80 in steps of 4.
			FormulaData MR11 = MA (PMF, 44) / MA (NMF ,44); MR11.Name = "MR11";
			FormulaData MFI11 = 100 - 100 / (1 + MR11); MFI11.Name = "MFI11";
			FormulaData MR12 = MA (PMF, 48) / MA (NMF ,48); MR12.Name = "MR12";
			FormulaData MFI12 = 100 - 100 / (1 + MR12); MFI12.Name = "MFI12";
			FormulaData MR13 = MA (PMF, 52) / MA (NMF ,52); MR13.Name = "MR13";
			FormulaData MFI13 = 100 - 100 / (1 + MR13); MFI13.Name = "MFI13";
			FormulaData MR14 = MA (PMF, 56) / MA (NMF ,56); MR14.Name = "MR14";
			FormulaData MFI14 = 100 - 100 / (1 + MR14); MFI14.Name = "MFI14";
			FormulaData MR15 = MA (PMF, 60) / MA (NMF ,60); MR15.Name = "MR15";
			FormulaData MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";
			FormulaData MR16 = MA (PMF, 64) / MA (NMF ,64); MR16.Name = "MR16";
			FormulaData MFI16 = 100 - 100 / (1 + MR16); MFI16.Name = "MFI16";
			FormulaData MR17 = MA (PMF, 68) / MA (NMF ,68); MR17.Name = "MR17";
			FormulaData MFI17 = 100 - 100 / (1 + MR17); MFI17.Name = "MFI17";
			FormulaData MR18 = MA (PMF, 72) / MA (NMF ,72); MR18.Name = "MR18";
			FormulaData MFI18 = 100 - 100 / (1 + MR18); MFI18.Name = "MFI18";
			FormulaData MR19 = MA (PMF, 76) / MA (NMF ,76); MR19.Name = "MR19";
			FormulaData MFI19 = 100 - 100 / (1 + MR19); MFI19.Name = "MFI19";
			FormulaData MR20 = MA (PMF, 80) / MA (NMF ,80); MR20.Name = "MR20";
			FormulaData MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";

			// A vote is 1 when its MFI is at least 50. That holds when average positive flow is at
			// least average negative flow over that window.
			FormulaData A1 = IF(MFI1 >= 50, 1, 0); A1.Name="A1";
			FormulaData A2 = IF(MFI2 >= 50, 1, 0); A2.Name="A2";
			FormulaData A3 = IF(MFI3 >= 50, 1, 0); A3.Name="A3";
			FormulaData A4 = IF(MFI4 >= 50, 1, 0); A4.Name="A4";
			FormulaData A5 = IF(MFI5 >= 50, 1, 0); A5.Name="A5";
			FormulaData A6 = IF(MFI6 >= 50, 1, 0); A6.Name="A6";
			FormulaData A7 = IF(MFI7 >= 50, 1, 0); A7.Name="A7";
			FormulaData A8 = IF(MFI8 >= 50, 1, 0); A8.Name="A8";
			FormulaData A9 = IF(MFI9 >= 50, 1, 0); A9.Name="A9";
			FormulaData A10 = IF(MFI10 >= 50, 1, 0); A10.Name="A10";
			FormulaData A11 = IF(MFI11 >= 50, 1, 0); A11.Name="A11";
			FormulaData A12 = IF(MFI12 >= 50, 1, 0); A12.Name="A12";
			FormulaData A13 = IF(MFI13 >= 50, 1, 0); A13.Name="A13";
			FormulaData A14 = IF(MFI14 >= 50, 1, 0); A14.Name="A14";
			FormulaData A15 = IF(MFI15 >= 50, 1, 0); A15.Name="A15";
			FormulaData A16 = IF(MFI16 >= 50, 1, 0); A16.Name="A16";
			FormulaData A17 = IF(MFI17 >= 50, 1, 0); A17.Name="A17";
			FormulaData A18 = IF(MFI18 >= 50, 1, 0); A18.Name="A18";
			FormulaData A19 = IF(MFI19 >= 50, 1, 0); A19.Name="A19";
			FormulaData A20 = IF(MFI20 >= 50, 1, 0); A20.Name="A20";

			// Counts the 1 votes and multiplies by 10, so Total runs from 0 to 200, and 13 votes
			// give 130. Total is not returned and feeds the DALDARA 1 rule.
			FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA =  MA(Total, 5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)).Name="BSL";
			// Closeup includes an unchanged close, so Closeup and CloseDn split every bar between
			// them. That split decides which series of each AA pair can paint the bar.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name="CloseDn";

			// DALDARA picks the colouring rule. 1 compares Total with its previous bar, and 2 to 21
			// read vote A(DALDARA-1), so DALDARA 5 reads A4. Any other DALDARA value makes every branch NaN,
			// so AA1 to AA4 paint nothing. For a fixed DALDARA, only one of AA1 to AA4 can be non-NaN
			// on a bar, because Closeup and CloseDn are complements and each vote is 0 or 1.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));  AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// This has the same branch order as AA1 but is filled for down closes. Any new DALDARA
			// branch must be added to all four AA1 to AA4 chains at the same position.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));  AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// For DALDARA 1 this uses >=, so an unchanged Total counts as rising. It is the complement
			// of the < test in AA1 and AA2.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));  AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA4 pairs with AA3 as AA2 pairs with AA1: the same test, filled for down closes.
			// With DALDARA 5, A4 equal to 1 and a down close, AA4 is the only one of AA1 to AA4
			// that is non-NaN.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));  AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 colours bars by where the close sits against the band between DD and DD1. A
			// close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// AA5 and AA6 take closes strictly below PLmn, and AA7 and AA8 closes at or above
			// PLmx. AA9 and AA10 take the band between them, so each close lands in one of the
			// three ranges.
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and this range is empty, so AA5 to AA8 paint
			// every close.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 repeats the DALDARA 22 layout against the Tenkan/Kijun band. A close exactly
			// on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Closes strictly below MnTK go to AA11 and AA12, and closes at or above MxTK go to
			// AA13 and AA14.
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun this range is empty, and AA11 to AA14 paint every close.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is turned off for all sixteen colouring series, as for the lines above.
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
			
			// Returns 41 series in this order, which run from bands to Ichimoku lines and fills,
			// then the DD lines and fills, then AA1 to AA16. MID, Base, TR, the MFI readings, the
			// votes and Total stay inside Run.
			return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLRNG11, FILLRNG12, FILLRNG21, FILLRNG22, FILLRNG3, FILLRNG4, DD, DD1, WD, FILLRNG5, FILLRNG6, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, ""); 
		}

		/// <summary>
		/// LongName returns the display name "Clouds", and Description returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}

}
