/*
 * Builds one chart overlay from price bars in a single pass of Run. The overlay has nine bands set
 * off a smoothed typical-price average by multiples of averaged ATR, and a Tenkan/Kijun/Senkou
 * cloud with shaded fills. It also draws short and medium typical-price averages, and candles
 * recoloured under the one mode that DALDARA picks. Each series is built from ones made earlier,
 * so a series must be defined above any line that reads it. The colouring modes rest on twenty
 * flags, each comparing a Butterworth-filtered price with the same filter at three times its
 * period.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


    [UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
{
	/// <summary>
	/// These fields match the names given to AddParam in the constructor apart from letter case
	/// (TENKANPERIOD and "TenkanPeriod", for example).
	/// </summary>
	public double BBN;
	public double P1;
	public double P2;
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	public double CHIKOU_PLT;
	public double DALDARA;
	public DALDARA_HK_OB20_BMA_Divide_BMA_X3_4_Thru_80_IC_ATR_Bands_PL_Dots() 
	{
		AddParam("BBN","60", "10", "100", "", FormulaParamType.Int);
		AddParam("P1","1", ".8", "3", "", FormulaParamType.Int);
		AddParam("P2","2", "1.8", "4", "", FormulaParamType.Int);
		AddParam("TenkanPeriod","9", "0", "100", "", FormulaParamType.Int);
		AddParam("KijunPeriod","26", "0", "100", "", FormulaParamType.Int);
		AddParam("Chikou_Plt","0", "0", "1", "", FormulaParamType.Int);
		// Run handles DALDARA values 1 to 23; with 0 no condition matches, so every candle series
		// below stays NaN.
		AddParam("DALDARA","2", "0", "23", "", FormulaParamType.Int);
	}

	public override FormulaPackage Run(IDataProvider DP)
	{
		this.DataProvider = DP;
		// Previous bar's BBN-bar average of the typical price (H+L+C)/3; with BBN 60 this averages
		// bars 1 to 60 back, never the current bar.
		var MID = REF(MA((H+L+C)/3, BBN), 1);
		MID.Name = "MID";
		MID.SetAttrs("Width3,ColorBlue");
		// Smooths MID again over a fixed 60 bars, so the band centre lags price by both averages.
		var BASE = MA(MID, 60);
		BASE.Name = "Base";
		var A = 1*ATR(10);
		A.Name = "A";
		// TR is the 60-bar mean of the 10-bar ATR and is the one width unit for all eight bands.
		var TR = MA(A,60);
		TR.Name = "TR";
		// Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 TR around BASE; with BASE 100 and TR 2 they
		// run 103.236, 105.236, 108.5 and 113.7 above and the mirror values below.
		var UB4 = BASE + 6.85*TR;
		UB4.Name = "UB4";
		UB4.SetAttrs("width2,colorGray");
		SETTEXTVISIBLE(UB4,false);
		var UB3 = BASE + 4.25*TR;
		UB3.Name = "UB3";
		UB3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(UB3,false);
		var UB2 = BASE + 2.618*TR;
		UB2.Name = "UB2";
		UB2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(UB2,false);
		var UB1 = BASE + 1.618*TR;
		UB1.Name = "UB1";
		UB1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(UB1,false);
		// CEN gets its own copy so that naming and styling it does not rename or restyle BASE,
		// which the bands above read.
		var CEN = BASE.Clone();
		CEN.Name = "Cen";
		CEN.SetAttrs("Width3,ColorBlue");
		SETTEXTVISIBLE(CEN,false);
		var LB1 = BASE - 1.618*TR;
		LB1.Name = "LB1";
		LB1.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(LB1,false);
		var LB2 = BASE - 2.618*TR;
		LB2.Name = "LB2";
		LB2.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(LB2,false);
		var LB3 = BASE - 4.25*TR;
		LB3.Name = "LB3";
		LB3.SetAttrs("width2,ColorOrange");
		SETTEXTVISIBLE(LB3,false);
		var LB4 = BASE - 6.85*TR;
		LB4.Name = "LB4";
		LB4.SetAttrs("width2,ColorGray");
		SETTEXTVISIBLE(LB4,false);
		// Midpoint of the highest high and lowest low over TENKANPERIOD bars; Kijun below does the
		// same over KIJUNPERIOD.
		var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
		Tenkan.Name = "Tenkan";
		Tenkan.SetAttrs("ColorCyan");
		var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
		Kijun.Name = "Kijun";
		Kijun.SetAttrs("ColorMagenta");
		// With CHIKOU_PLT 0 the series is all NaN, so nothing plots. Otherwise the negative offset
		// reads the close KIJUNPERIOD bars ahead, 26 with the default, so the latest bars have no
		// value.
		var Chikou = 	IF(CHIKOU_PLT==0, double.NaN, 
		REF(C,-KIJUNPERIOD));
		Chikou.Name = "Chikou";
		Chikou.SetAttrs("ColorBlack");
		var MnTK = MIN(Tenkan,Kijun);
		MnTK.Name = "MnTK";
		var MxTK = MAX(Tenkan,Kijun);
		MxTK.Name = "MxTK";
		var BLTK = Tenkan >= Kijun;
		BLTK.Name = "BLTK";
		var BRTK = Tenkan < Kijun;
		BRTK.Name = "BRTK";
		// The positive offset plots each bar with the Tenkan/Kijun midpoint from KIJUNPERIOD bars
		// earlier.
		var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
		SenkouA.Name = "SenkouA";
		SenkouA.SetAttrs("colorBlue");
		// SenkouB takes its high/low range over twice KIJUNPERIOD (52 with the default) and then
		// applies the same KIJUNPERIOD shift as SenkouA.
		var SenkouB = REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2, KIJUNPERIOD);
		SenkouB.Name = "SenkouB";
		SenkouB.SetAttrs("Colorred");
		var MnSAB = MIN(SenkouA,SenkouB);
		MnSAB.Name = "MnSAB";
		var MxSAB = MAX(SenkouA,SenkouB);
		MxSAB.Name = "MxSAB";
		var BLSAB = SenkouA >= SenkouB;
		BLSAB.Name = "BLSAB";
		var BRSAB = SenkouA < SenkouB;
		BRSAB.Name = "BRSAB";
		// FW1 shades where both Tenkan and Kijun sit above the whole cloud, and FW2 where both sit
		// below it; a bar with either line inside the cloud gets neither fill.
		var FW1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
		FW1.SetAttrs("Brush#307FFF00");
		var FW2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
		FW2.SetAttrs("Brush#30F4A460");
		// FR1 and FR2 shade the cloud by which span is higher. Equal spans meet neither strict
		// test, so that bar has no fill; FY1 and FY2 treat Tenkan and Kijun the same way.
		var FR1 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
		FR1.SetAttrs("Brush#300000FF");
		var FR2 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
		FR2.SetAttrs("Brush#30FF0000");
		var FY1 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
		FY1.SetAttrs("Brush#3500FFFF");
		var FY2 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
		FY2.SetAttrs("Brush#30FF00FF");
		SETTEXTVISIBLE(Tenkan,false);
		SETTEXTVISIBLE(Kijun, false);
		SETTEXTVISIBLE(Chikou,false);
		SETTEXTVISIBLE(SenkouA,false);
		SETTEXTVISIBLE(SenkouB,false);
		// DD is the previous bar's 3-bar typical-price average, so it never includes the current
		// bar.
		var DD = REF(MA((H+L+C)/3, 3),1);
		DD.Name = "DD";
		DD.SetAttrs("Width2,ColorDarkGreen");
		// DD1 is DD one bar earlier, a 3-bar average ending two bars back.
		var DD1 = REF(DD,1);
		DD1.Name = "DD1";
		DD1.SetAttrs("Width2,ColorDarkGreen");
		// WD uses the same one-bar lag over 15 bars.
		var WD = REF(MA((H+L+C)/3, 15),1);
		WD.Name = "WD";
		WD.SetAttrs("Width3,ColorRed");
		// PLmx and PLmn bound the band between DD and DD1, which DALDARA 22 uses as its zones.
		var PLmx = MAX(DD,DD1);
		PLmx.Name = "PLmx";
		var PLmn = MIN(DD,DD1);
		PLmn.Name = "PLmn";
		SETTEXTVISIBLE(DD,false);
		SETTEXTVISIBLE(DD1,false);
		SETTEXTVISIBLE(WD,false);		
		// The fill shade depends on whether DD is above or below DD1; on bars where they are equal
		// neither fill applies.
		var SFWR1 = FILLRGN(DD > DD1, DD, DD1);
		SFWR1.SetAttrs("Brush#5000FF00");
		var SFWR2 = FILLRGN(DD < DD1, DD, DD1);
		SFWR2.SetAttrs("Brush#80008000");
		// Every filter smooths the open/close midpoint. Periods step by 4 from 4 (B1) to 84 (B21),
		// then by 12 from 96 (B22) to 240 (B34).
		var B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,2*2);
		B1.Name = "B1";
		var B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4*2);
		B2.Name = "B2";
		var B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6*2);
		B3.Name = "B3";
		var B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8*2);
		B4.Name = "B4";
		var B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10*2);
		B5.Name = "B5";
		var B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12*2);
		B6.Name = "B6";
		var B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,14*2);
		B7.Name = "B7";
		var B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16*2);
		B8.Name = "B8";
		var B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18*2);
		B9.Name = "B9";
		var B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20*2);
		B10.Name = "B10";
		var B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,22*2);
		B11.Name = "B11";
		var B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24*2);
		B12.Name = "B12";
		var B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,26*2);
		B13.Name = "B13";
		var B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28*2);
		B14.Name = "B14";
		var B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30*2);
		B15.Name = "B15";
		var B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32*2);
		B16.Name = "B16";
		var B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,34*2);
		B17.Name = "B17";
		var B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36*2);
		B18.Name = "B18";
		var B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,38*2);
		B19.Name = "B19";
		var B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40*2);
		B20.Name = "B20";
		var B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42*2);
		B21.Name = "B21";
		var B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48*2);
		B22.Name = "B22";
		var B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54*2);
		B23.Name = "B23";
		var B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60*2);
		B24.Name = "B24";
		var B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66*2);
		B25.Name = "B25";
		var B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72*2);
		B26.Name = "B26";
		var B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,78*2);
		B27.Name = "B27";
		var B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,84*2);
		B28.Name = "B28";
		var B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90*2);
		B29.Name = "B29";
		var B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96*2);
		B30.Name = "B30";
		var B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,102*2);
		B31.Name = "B31";
		var B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,108*2);
		B32.Name = "B32";
		var B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,114*2);
		B33.Name = "B33";
		var B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120*2);
		B34.Name = "B34";
		// Each An pairs a filter with the one at three times its period: A1 compares 4 with 12, A8
		// compares 32 with 96, and A20 compares 80 with 240. For positive prices the ratio exceeds
		// 1 exactly when the faster filter is above the slower one, giving 1; otherwise the flag
		// is 0.
		var A1 = IF(B1/B3>1,1,0);
		A1.Name = "A1";
		var A2 = IF(B2/B6>1,1,0);
		A2.Name = "A2";
		var A3 = IF(B3/B9>1,1,0);
		A3.Name = "A3";
		var A4 = IF(B4/B12>1,1,0);
		A4.Name = "A4";
		var A5 = IF(B5/B15>1,1,0);
		A5.Name = "A5";
		var A6 = IF(B6/B18>1,1,0);
		A6.Name = "A6";
		var A7 = IF(B7/B21>1,1,0);
		A7.Name = "A7";
		var A8 = IF(B8/B22>1,1,0);
		A8.Name = "A8";
		var A9 = IF(B9/B23>1,1,0);
		A9.Name = "A9";
		var A10 = IF(B10/B24>1,1,0);
		A10.Name = "A10";
		var A11 = IF(B11/B25>1,1,0);
		A11.Name = "A11";
		var A12 = IF(B12/B26>1,1,0);
		A12.Name = "A12";
		var A13 = IF(B13/B27>1,1,0);
		A13.Name = "A13";
		var A14 = IF(B14/B28>1,1,0);
		A14.Name = "A14";
		var A15 = IF(B15/B29>1,1,0);
		A15.Name = "A15";
		var A16 = IF(B16/B30>1,1,0);
		A16.Name = "A16";
		var A17 = IF(B17/B31>1,1,0);
		A17.Name = "A17";
		var A18 = IF(B18/B32>1,1,0);
		A18.Name = "A18";
		var A19 = IF(B19/B33>1,1,0);
		A19.Name = "A19";
		var A20 = IF(B20/B34>1,1,0);
		A20.Name = "A20";
		// Total counts how many of the 20 fast/slow pairs are rising, so it runs from 0 to 20. DALDARA
		// 1 reads a drop from the previous bar as weakening.
		var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");
		
		// Closeup and CloseDn are exact complements, and an unchanged close counts as up.
		var Closeup = (CLOSE >= REF(CLOSE,1));
		Closeup.Name = "Closeup";
		var CloseDn = (CLOSE < REF(CLOSE,1));
		CloseDn.Name = "CloseDn";
		// DALDARA picks one colouring rule: 1 compares Total with the previous bar, and 2 to 21 test
		// flags A1 to A20 (DALDARA n uses A(n-1)). AA1 to AA4 split each bar by flag state and close
		// direction, so a bar matches at most one of them. DALDARA 0, or 22 and 23, leaves all four
		// NaN.
		var AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup, STOCK,
		IF(DALDARA==2 & A1==0 & Closeup,STOCK,
		IF(DALDARA==3 & A2==0 & Closeup,STOCK,
		IF(DALDARA==4 & A3==0 & Closeup,STOCK,
		IF(DALDARA==5 & A4==0 & Closeup,STOCK,
		IF(DALDARA==6 & A5==0 & Closeup,STOCK,
		IF(DALDARA==7 & A6==0 & Closeup,STOCK,
		IF(DALDARA==8 & A7==0 & Closeup,STOCK,
		IF(DALDARA==9 & A8==0 & Closeup,STOCK,
		IF(DALDARA==10 & A9==0 & Closeup,STOCK,
		IF(DALDARA==11 & A10==0 & Closeup,STOCK,
		IF(DALDARA==12 & A11==0 & Closeup,STOCK,
		IF(DALDARA==13 & A12==0 & Closeup,STOCK,
		IF(DALDARA==14 & A13==0 & Closeup,STOCK,
		IF(DALDARA==15 & A14==0 & Closeup,STOCK,
		IF(DALDARA==16 & A15==0 & Closeup,STOCK,
		IF(DALDARA==17 & A16==0 & Closeup,STOCK,
		IF(DALDARA==18 & A17==0 & Closeup,STOCK,
		IF(DALDARA==19 & A18==0 & Closeup,STOCK,
		IF(DALDARA==20 & A19==0 & Closeup,STOCK,
		IF(DALDARA==21 & A20==0 & Closeup,STOCK, double.NaN)))))))))))))))))))));
		
		AA1.Name = "AA1";
		// In these modes an up close draws hollow (white brush) and a down close draws filled.
		// Dark red marks a cleared flag or a falling Total, as in AA1 and AA2, and blue marks a
		// set flag or a steady or rising Total, as in AA3 and AA4.
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		var AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn, STOCK,
		IF(DALDARA==2 & A1==0 & CloseDn,STOCK,
		IF(DALDARA==3 & A2==0 & CloseDn,STOCK,
		IF(DALDARA==4 & A3==0 & CloseDn,STOCK,
		IF(DALDARA==5 & A4==0 & CloseDn,STOCK,
		IF(DALDARA==6 & A5==0 & CloseDn,STOCK,
		IF(DALDARA==7 & A6==0 & CloseDn,STOCK,
		IF(DALDARA==8 & A7==0 & CloseDn,STOCK,
		IF(DALDARA==9 & A8==0 & CloseDn,STOCK,
		IF(DALDARA==10 & A9==0 & CloseDn,STOCK,
		IF(DALDARA==11 & A10==0 & CloseDn,STOCK,
		IF(DALDARA==12 & A11==0 & CloseDn,STOCK,
		IF(DALDARA==13 & A12==0 & CloseDn,STOCK,
		IF(DALDARA==14 & A13==0 & CloseDn,STOCK,
		IF(DALDARA==15 & A14==0 & CloseDn,STOCK,
		IF(DALDARA==16 & A15==0 & CloseDn,STOCK,
		IF(DALDARA==17 & A16==0 & CloseDn,STOCK,
		IF(DALDARA==18 & A17==0 & CloseDn,STOCK,
		IF(DALDARA==19 & A18==0 & CloseDn,STOCK,
		IF(DALDARA==20 & A19==0 & CloseDn,STOCK,
		IF(DALDARA==21 & A20==0 & CloseDn,STOCK, double.NaN)))))))))))))))))))));
		AA2.Name = "AA2";
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// Every branch of the chain also tests DALDARA against its own number, so for one setting
		// only one branch can ever match. For DALDARA 1 a Total of 15 after 15 counts as steady
		// and lands here or in AA4, while 14 after 15 goes to AA1 or AA2.
		var AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup, STOCK,
		IF(DALDARA==2 & A1==1 & Closeup,STOCK,
		IF(DALDARA==3 & A2==1 & Closeup,STOCK,
		IF(DALDARA==4 & A3==1 & Closeup,STOCK,
		IF(DALDARA==5 & A4==1 & Closeup,STOCK,
		IF(DALDARA==6 & A5==1 & Closeup,STOCK,
		IF(DALDARA==7 & A6==1 & Closeup,STOCK,
		IF(DALDARA==8 & A7==1 & Closeup,STOCK,
		IF(DALDARA==9 & A8==1 & Closeup,STOCK,
		IF(DALDARA==10 & A9==1 & Closeup,STOCK,
		IF(DALDARA==11 & A10==1 & Closeup,STOCK,
		IF(DALDARA==12 & A11==1 & Closeup,STOCK,
		IF(DALDARA==13 & A12==1 & Closeup,STOCK,
		IF(DALDARA==14 & A13==1 & Closeup,STOCK,
		IF(DALDARA==15 & A14==1 & Closeup,STOCK,
		IF(DALDARA==16 & A15==1 & Closeup,STOCK,
		IF(DALDARA==17 & A16==1 & Closeup,STOCK,
		IF(DALDARA==18 & A17==1 & Closeup,STOCK,
		IF(DALDARA==19 & A18==1 & Closeup,STOCK,
		IF(DALDARA==20 & A19==1 & Closeup,STOCK,
		IF(DALDARA==21 & A20==1 & Closeup,STOCK, double.NaN)))))))))))))))))))));
		AA3.Name = "AA3";
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		// AA4 is AA3 with CloseDn, so up and down bars in the same flag state never both draw.
		var AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn, STOCK,
		IF(DALDARA==2 & A1==1 & CloseDn,STOCK,
		IF(DALDARA==3 & A2==1 & CloseDn,STOCK,
		IF(DALDARA==4 & A3==1 & CloseDn,STOCK,
		IF(DALDARA==5 & A4==1 & CloseDn,STOCK,
		IF(DALDARA==6 & A5==1 & CloseDn,STOCK,
		IF(DALDARA==7 & A6==1 & CloseDn,STOCK,
		IF(DALDARA==8 & A7==1 & CloseDn,STOCK,
		IF(DALDARA==9 & A8==1 & CloseDn,STOCK,
		IF(DALDARA==10 & A9==1 & CloseDn,STOCK,
		IF(DALDARA==11 & A10==1 & CloseDn,STOCK,
		IF(DALDARA==12 & A11==1 & CloseDn,STOCK,
		IF(DALDARA==13 & A12==1 & CloseDn,STOCK,
		IF(DALDARA==14 & A13==1 & CloseDn,STOCK,
		IF(DALDARA==15 & A14==1 & CloseDn,STOCK,
		IF(DALDARA==16 & A15==1 & CloseDn,STOCK,
		IF(DALDARA==17 & A16==1 & CloseDn,STOCK,
		IF(DALDARA==18 & A17==1 & CloseDn,STOCK,
		IF(DALDARA==19 & A18==1 & CloseDn,STOCK,
		IF(DALDARA==20 & A19==1 & CloseDn,STOCK,
		IF(DALDARA==21 & A20==1 & CloseDn,STOCK, double.NaN)))))))))))))))))))));
		
		AA4.Name = "AA4";
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// DALDARA 22 colours by where the close sits against the DD/DD1 envelope. Red is below, blue
		// is at or above the top, gold is inside (or on PLmn). A close exactly on PLmn, below PLmx,
		// is gold.
		var AA5 =  IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK, double.NaN);
		// The three zone tests use a strict < against PLmn, >= against PLmx, and both together for
		// the middle. Every close falls in exactly one zone, and Closeup/CloseDn split each zone
		// into a hollow and a filled series.
		AA5.Name = "AA5";
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA6 =  IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK, double.NaN);
		AA6.Name = "AA6";
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// If DD equals DD1 then PLmn equals PLmx, the middle zone is empty, and a close on that
		// value is blue.
		var AA7 =  IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK, double.NaN);
		AA7.Name = "AA7";
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA8 =  IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK, double.NaN);
		AA8.Name = "AA8";
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		// With PLmn 99 and PLmx 101, a close of 99 or 100.5 is gold, while 101 is blue.
		var AA9 =  IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK, double.NaN);
		AA9.Name = "AA9";
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA10 =  IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK, double.NaN);
		AA10.Name = "AA10";
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// DALDARA 23 applies the same three-zone rule to the Tenkan/Kijun pair. A close exactly on
		// MnTK, below MxTK, is gold.
		var AA11 =  IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK, double.NaN);
		AA11.Name = "AA11";
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var AA12 =  IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK, double.NaN);
		AA12.Name = "AA12";
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// As with PLmx, a close equal to MxTK counts as blue. When Tenkan equals Kijun the gold
		// zone vanishes.
		var AA13 =  IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK, double.NaN);
		AA13.Name = "AA13";
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var AA14 =  IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK, double.NaN);
		AA14.Name = "AA14";
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		var AA15 =  IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK, double.NaN);
		AA15.Name = "AA15";
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var AA16 =  IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK, double.NaN);
		AA16.Name = "AA16";
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		// Turns text visibility off for all sixteen candle series.
		SETTEXTVISIBLE(AA1,false);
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
		// The array holds every returned series. MID, BASE, TR, the Butterworth filters, the A
		// flags, Total and the min/max helpers feed these results but are not themselves in it.
		return new FormulaPackage(new FormulaData[]{
		UB4,UB3,UB2,UB1,CEN,LB1,LB2,LB3,LB4, 
		Tenkan, Kijun, Chikou, SenkouA, SenkouB,
		FW1,FW2,FR1,FR2,FY1,FY2,
		DD, DD1, WD, SFWR1,SFWR2,
		AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
		}, "");
	}
	/// <summary>
	/// LongName returns a fixed display string that does not change with any parameter.
	/// </summary>
	public override string LongName
	{
		get
		{
			return "Clouds";
		}
	}
	/// <summary>
	/// Description is an empty string.
	/// </summary>
	public override string Description
	{
		get
		{
			return "";
		}
	}
}
}
