/*
 * Builds the chart series for a price indicator: a typical-price midline with two pairs of
 * standard-deviation bands, Ichimoku lines and cloud with shaded regions, a short and a medium
 * typical-price average with a rising/falling fill, and sixteen coloured-bar series. Run computes
 * everything in one pass from the current data provider. Each later series is an expression over
 * earlier ones, so the statement order follows their dependencies. The coloured bars depend on the
 * DALDARA setting: modes 1 to 21 use trend votes from twenty pairs of Butterworth filters, mode 22
 * uses the band between the last two short averages, and mode 23 uses the band between Tenkan and
 * Kijun. The constructor declares the user settings, and Run reads them as fields.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{	
	/// <summary>
	/// The indicator is listed under the HK category, and LongName gives its display name.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN is the bar count for both the midline average and the close standard deviation
		/// behind all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 is the inner band width in standard deviations. With the default of 1, and MID at 100
		/// with a deviation of 2, HL is 102 and LL is 98.
		/// </summary>
		public double P1;
		/// <summary>
		/// P2 is the outer band width. With the default of 2 and the same numbers, HL2 is 104 and
		/// LL2 is 96.
		/// </summary>
		public double P2;
		/// <summary>
		/// TENKANPERIOD is the high/low window for Tenkan. Its declared range allows 0, so a
		/// maintainer narrowing or widening it should check how HHV and LLV treat very short
		/// windows.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD is used three ways: as the Kijun window, as the forward shift of both Senkou
		/// lines and the Chikou offset, and doubled as the SenkouB window. The default of 26 gives
		/// a 52-bar window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou is plotted only when CHIKOU_PLT is nonzero. With 0 it is all NaN.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// DALDARA selects which coloured-bar rule is active, from 0 to 23. Values outside 1 to 23
		/// leave every AA series empty.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Each AddParam gives a setting name, then a default, a minimum and a maximum as text. For
		/// example, BBN defaults to 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam( "BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam( "P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam( "P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam( "TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam( "KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam( "Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam( "DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		/// <summary>
		/// DataProvider is assigned first because H, L, C, OPEN and CLOSE are read from it by every
		/// expression below. The method returns only the series listed in the final FormulaPackage,
		/// in that order.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The midline is the BBN-bar average of typical price, taken one bar back. A bar with
			// H 12, L 8 and C 10 contributes 10. Because of the shift, the current bar's price
			// never moves its own midline. The band deviation on the next lines is not shifted.
			var MID=REF(MA(((H + L) + C)/3, BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			var HL = MID + P1 * STDP(CLOSE, BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - P1 * STDP(CLOSE, BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			// Hiding the text labels of the band series here does not change their values.
			SETTEXTVISIBLE(MID,false); SETTEXTVISIBLE(HL,false); SETTEXTVISIBLE(LL,false); SETTEXTVISIBLE(HL2,false); SETTEXTVISIBLE(LL2,false);
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// window. A highest high of 110 and a lowest low of 90 give 100.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// REF here gets the negative of KIJUNPERIOD, the opposite direction of the shift used
			// for SenkouA and SenkouB.
			var Chikou = IF((CHIKOU_PLT==0), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the fills
			// against the cloud and the mode 23 colour band.
			var MnTK = MIN(Tenkan, Kijun); MnTK.Name="MnTK";
			var MxTK = MAX(Tenkan, Kijun); MxTK.Name="MxTK";
			var BLTK = (Tenkan>=Kijun); BLTK.Name="BLTK";
			var BRTK = (Tenkan<Kijun); BRTK.Name="BRTK";
			// SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD. Tenkan 100
			// and Kijun 96 give 98, placed KIJUNPERIOD bars away.
			var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB is the high/low midpoint over twice KIJUNPERIOD, with the same shift, so
			// both cloud edges stay aligned.
			var SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			var MnSAB = MIN(SenkouA , SenkouB); MnSAB.Name="MnSAB";
			var MxSAB = MAX(SenkouA , SenkouB); MxSAB.Name="MxSAB";
			var BLSAB = (SenkouA>=SenkouB); BLSAB.Name="BLSAB";
			var BRSAB = (SenkouA<SenkouB); BRSAB.Name="BRSAB";
			// This area is filled only when the whole Tenkan/Kijun pair sits above the cloud,
			// meaning even the lower of the two exceeds the higher Senkou line. The next line
			// covers the pair sitting wholly below. Bars where the pair overlaps the cloud get
			// neither fill.
			var T_of_ST = FILLRGN((MnTK>MxSAB), MnTK, MxSAB); T_of_ST.SetAttrs("Brush#307FFF00");
			var B_of_ST = FILLRGN((MxTK<MnSAB), MxTK, MnSAB); B_of_ST.SetAttrs("Brush#30F4A460");
			// Both cloud fills pass SenkouA and SenkouB as edges, and only the strict condition
			// differs. Where the two lines are equal, neither region is drawn.
			var T_of_PK = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB); T_of_PK.SetAttrs("Brush#300000FF");
			var B_of_PK = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB); B_of_PK.SetAttrs("Brush#30FF0000");
			// The Tenkan/Kijun fill follows the same rule, so equal lines leave no shading.
			var T_of_TK = FILLRGN((Tenkan>Kijun), Tenkan, Kijun); T_of_TK.SetAttrs("Brush#3500FFFF");
			var B_of_TK = FILLRGN((Kijun>Tenkan), Tenkan, Kijun); B_of_TK.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false); SETTEXTVISIBLE(Chikou,false); SETTEXTVISIBLE(SenkouA,false); SETTEXTVISIBLE(SenkouB,false);
			// DD is the 3-bar typical-price average taken one bar back, and DD1 is the same value
			// one bar earlier still. WD is the 15-bar version with the same one-bar shift.
			var DD = REF(MA(((H + L) + C)/3, 3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA(((H + L) + C)/3, 15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn form the band between the two latest DD values that mode 22 compares
			// the close against.
			var PLmx = MAX(DD, DD1); PLmx.Name="PLmx";
			var PLmn = MIN(DD, DD1); PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false); SETTEXTVISIBLE(WD,false);
			// DUp shades bars where DD rose, and DDn shades bars where it fell. A flat DD gets no
			// shading.
			var DUp = FILLRGN((DD>DD1), DD, DD1); DUp.SetAttrs("Brush#5000FF00");
			var DDn = FILLRGN((DD<DD1), DD, DD1); DDn.SetAttrs("Brush#80008000");
			// B1 to B34 are two-pole Butterworth filters of the bar midpoint (open+close)/2. B1 to
			// B21 use periods 5 to 105 in steps of 5, and B22 to B34 use 120 to 300 in steps of
			// 15.
			var B1=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,5);B1.Name="B1";
			var B2=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,10);B2.Name="B2";
			var B3=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,15);B3.Name="B3";
			var B4=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,20);B4.Name="B4";
			var B5=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,25);B5.Name="B5";
			var B6=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,30);B6.Name="B6";
			var B7=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,35);B7.Name="B7";
			var B8=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,40);B8.Name="B8";
			var B9=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,45);B9.Name="B9";
			var B10=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,50);B10.Name="B10";
			var B11=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,55);B11.Name="B11";
			var B12=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,60);B12.Name="B12";
			var B13=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,65);B13.Name="B13";
			var B14=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,70);B14.Name="B14";
			var B15=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,75);B15.Name="B15";
			var B16=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,80);B16.Name="B16";
			var B17=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,85);B17.Name="B17";
			var B18=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,90);B18.Name="B18";
			var B19=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,95);B19.Name="B19";
			var B20=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,100);B20.Name="B20";
			var B21=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,105);B21.Name="B21";
			var B22=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,120);B22.Name="B22";
			var B23=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,135);B23.Name="B23";
			var B24=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,150);B24.Name="B24";
			var B25=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,165);B25.Name="B25";
			var B26=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,180);B26.Name="B26";
			var B27=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,195);B27.Name="B27";
			var B28=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,210);B28.Name="B28";
			var B29=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,225);B29.Name="B29";
			var B30=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,240);B30.Name="B30";
			var B31=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,255);B31.Name="B31";
			var B32=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,270);B32.Name="B32";
			var B33=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,285);B33.Name="B33";
			var B34=BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,300);B34.Name="B34";
			// Each vote compares a filter with one whose period is three times longer: A1 compares
			// 5 with 15 and A20 compares 100 with 300. A1 to A7 pair Bk with B(3k), and A8 to A20
			// pair Bk with B(k+14). A vote is 1 only when the faster filter is strictly higher, so
			// equal values count as 0.
			var A1 = IF((B1 - B3 >0), 1, 0); A1.Name="A1";
			var A2 = IF((B2 - B6 >0), 1, 0); A2.Name="A2";
			var A3 = IF((B3 - B9 >0), 1, 0); A3.Name="A3";
			var A4 = IF((B4 - B12 >0), 1, 0); A4.Name="A4";
			var A5 = IF((B5 - B15 >0), 1, 0); A5.Name="A5";
			var A6 = IF((B6 - B18 >0), 1, 0); A6.Name="A6";
			var A7 = IF((B7 - B21 >0), 1, 0); A7.Name="A7";
			var A8 = IF((B8 - B22 >0), 1, 0); A8.Name="A8";
			var A9 = IF((B9 - B23 >0), 1, 0); A9.Name="A9";
			var A10 = IF((B10 - B24 >0), 1, 0); A10.Name="A10";
			var A11 = IF((B11 - B25 >0), 1, 0); A11.Name="A11";
			var A12 = IF((B12 - B26 >0), 1, 0); A12.Name="A12";
			var A13 = IF((B13 - B27 >0), 1, 0); A13.Name="A13";
			var A14 = IF((B14 - B28 >0), 1, 0); A14.Name="A14";
			var A15 = IF((B15 - B29 >0), 1, 0); A15.Name="A15";
			var A16 = IF((B16 - B30 >0), 1, 0); A16.Name="A16";
			var A17 = IF((B17 - B31 >0), 1, 0); A17.Name="A17";
			var A18 = IF((B18 - B32 >0), 1, 0); A18.Name="A18";
			var A19 = IF((B19 - B33 >0), 1, 0); A19.Name="A19";
			var A20 = IF((B20 - B34 >0), 1, 0); A20.Name="A20";
			// Total counts how many of the twenty pairs are bullish, from 0 to 20. DALDARA 1 treats a
			// falling count as bearish and a flat or rising count as bullish.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			// Closeup and CloseDn are complements, and an unchanged close counts as up. Every
			// coloured-bar rule therefore splits bars into up and down closes with no overlap.
			var Closeup = CLOSE>=REF(CLOSE, 1); Closeup.Name="Closeup";
			var CloseDn = CLOSE<REF(CLOSE, 1); CloseDn.Name="CloseDn";
			// DALDARA picks a single colouring rule. 1 compares Total with the previous bar. 2 through
			// 21 test one pair, A(DALDARA-1), so DALDARA 2 reads A1 and DALDARA 21 reads A20. A series is
			// non-NaN only when the mode matches and its pair state and close direction agree. AA1
			// marks pair off with an up close, AA2 pair off with a down close, AA3 pair on with an
			// up close, AA4 pair on with a down close. Any other DALDARA value, including a fraction
			// like 2.5, leaves all four NaN, so no bar is drawn.
			var AA1 = IF((DALDARA==1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA==2) & A1==0 & Closeup, STOCK, IF((DALDARA==3) & A2==0 & Closeup, STOCK, IF((DALDARA==4) & A3==0 & Closeup, STOCK, IF((DALDARA==5) & A4==0 & Closeup, STOCK, IF((DALDARA==6) & A5==0 & Closeup, STOCK, IF((DALDARA==7) & A6==0 & Closeup, STOCK, IF((DALDARA==8) & A7==0 & Closeup, STOCK, IF((DALDARA==9) & A8==0 & Closeup, STOCK, IF((DALDARA==10) & A9==0 & Closeup, STOCK, IF((DALDARA==11) & A10==0 & Closeup, STOCK, IF((DALDARA==12) & A11==0 & Closeup, STOCK, IF((DALDARA==13) & A12==0 & Closeup, STOCK, IF((DALDARA==14) & A13==0 & Closeup, STOCK, IF((DALDARA==15) & A14==0 & Closeup, STOCK, IF((DALDARA==16) & A15==0 & Closeup, STOCK, IF((DALDARA==17) & A16==0 & Closeup, STOCK, IF((DALDARA==18) & A17==0 & Closeup, STOCK, IF((DALDARA==19) & A18==0 & Closeup, STOCK, IF((DALDARA==20) & A19==0 & Closeup, STOCK, IF((DALDARA==21) & A20==0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA1 to AA4 cover the four combinations of vote state and close direction, so a bar
			// is drawn by at most one of them. In all four, up-close bars get a white brush and
			// down-close bars get a filled one.
			var AA2 = IF((DALDARA==1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA==2) & A1==0 & CloseDn, STOCK, IF((DALDARA==3) & A2==0 & CloseDn, STOCK, IF((DALDARA==4) & A3==0 & CloseDn, STOCK, IF((DALDARA==5) & A4==0 & CloseDn, STOCK, IF((DALDARA==6) & A5==0 & CloseDn, STOCK, IF((DALDARA==7) & A6==0 & CloseDn, STOCK, IF((DALDARA==8) & A7==0 & CloseDn, STOCK, IF((DALDARA==9) & A8==0 & CloseDn, STOCK, IF((DALDARA==10) & A9==0 & CloseDn, STOCK, IF((DALDARA==11) & A10==0 & CloseDn, STOCK, IF((DALDARA==12) & A11==0 & CloseDn, STOCK, IF((DALDARA==13) & A12==0 & CloseDn, STOCK, IF((DALDARA==14) & A13==0 & CloseDn, STOCK, IF((DALDARA==15) & A14==0 & CloseDn, STOCK, IF((DALDARA==16) & A15==0 & CloseDn, STOCK, IF((DALDARA==17) & A16==0 & CloseDn, STOCK, IF((DALDARA==18) & A17==0 & CloseDn, STOCK, IF((DALDARA==19) & A18==0 & CloseDn, STOCK, IF((DALDARA==20) & A19==0 & CloseDn, STOCK, IF((DALDARA==21) & A20==0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA3 = IF((DALDARA==1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA==2) & A1==1 & Closeup, STOCK, IF((DALDARA==3) & A2==1 & Closeup, STOCK, IF((DALDARA==4) & A3==1 & Closeup, STOCK, IF((DALDARA==5) & A4==1 & Closeup, STOCK, IF((DALDARA==6) & A5==1 & Closeup, STOCK, IF((DALDARA==7) & A6==1 & Closeup, STOCK, IF((DALDARA==8) & A7==1 & Closeup, STOCK, IF((DALDARA==9) & A8==1 & Closeup, STOCK, IF((DALDARA==10) & A9==1 & Closeup, STOCK, IF((DALDARA==11) & A10==1 & Closeup, STOCK, IF((DALDARA==12) & A11==1 & Closeup, STOCK, IF((DALDARA==13) & A12==1 & Closeup, STOCK, IF((DALDARA==14) & A13==1 & Closeup, STOCK, IF((DALDARA==15) & A14==1 & Closeup, STOCK, IF((DALDARA==16) & A15==1 & Closeup, STOCK, IF((DALDARA==17) & A16==1 & Closeup, STOCK, IF((DALDARA==18) & A17==1 & Closeup, STOCK, IF((DALDARA==19) & A18==1 & Closeup, STOCK, IF((DALDARA==20) & A19==1 & Closeup, STOCK, IF((DALDARA==21) & A20==1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF((DALDARA==1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA==2) & A1==1 & CloseDn, STOCK, IF((DALDARA==3) & A2==1 & CloseDn, STOCK, IF((DALDARA==4) & A3==1 & CloseDn, STOCK, IF((DALDARA==5) & A4==1 & CloseDn, STOCK, IF((DALDARA==6) & A5==1 & CloseDn, STOCK, IF((DALDARA==7) & A6==1 & CloseDn, STOCK, IF((DALDARA==8) & A7==1 & CloseDn, STOCK, IF((DALDARA==9) & A8==1 & CloseDn, STOCK, IF((DALDARA==10) & A9==1 & CloseDn, STOCK, IF((DALDARA==11) & A10==1 & CloseDn, STOCK, IF((DALDARA==12) & A11==1 & CloseDn, STOCK, IF((DALDARA==13) & A12==1 & CloseDn, STOCK, IF((DALDARA==14) & A13==1 & CloseDn, STOCK, IF((DALDARA==15) & A14==1 & CloseDn, STOCK, IF((DALDARA==16) & A15==1 & CloseDn, STOCK, IF((DALDARA==17) & A16==1 & CloseDn, STOCK, IF((DALDARA==18) & A17==1 & CloseDn, STOCK, IF((DALDARA==19) & A18==1 & CloseDn, STOCK, IF((DALDARA==20) & A19==1 & CloseDn, STOCK, IF((DALDARA==21) & A20==1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// In mode 22 the close is placed against the band between the last two DD values.
			// Below PLmn is red, at or above PLmx is blue, and between (or on PLmn) is gold. A
			// close exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at that
			// value counts as blue. Example: DD is 10.2 and DD1 is 10.0. A close of 10.1 is
			// gold, 9.9 is red and 10.2 is blue.
			var AA5 = IF((DALDARA==22) & CLOSE<PLmn & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF((DALDARA==22) & CLOSE<PLmn & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// For the blue case, a close equal to PLmx is included.
			var AA7 = IF((DALDARA==22) & CLOSE>=PLmx & Closeup, STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((DALDARA==22) & CLOSE>=PLmx & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the mode 22 scheme to the band between Tenkan and Kijun instead of
			// DD and DD1. With Tenkan 101 and Kijun 99, a close of 100 is gold, 98.5 is red and
			// 101 is blue.
			var AA11 = IF((DALDARA==23) & CLOSE<MnTK & Closeup, STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF((DALDARA==23) & CLOSE<MnTK & CloseDn, STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF((DALDARA==23) & CLOSE>=MxTK & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((DALDARA==23) & CLOSE>=MxTK & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF((DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hiding the text of all sixteen coloured-bar series keeps value labels off the chart
			// without affecting the drawn bars.
			SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			// Only the series in this array reach the chart. Intermediates such as the filters,
			// the votes and the min/max helpers feed into them but are not plotted themselves.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, T_of_ST, B_of_ST, T_of_PK, B_of_PK, T_of_TK, B_of_TK, DD, DD1, WD, DUp, DDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
		
		/// <summary>
		/// The indicator's display name, which differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}
		
		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
