/*
 * Builds a chart overlay from one price feed: bands scaled by average true range around a
 * twice-smoothed typical-price average, Tenkan, Kijun, Senkou and Chikou lines with shaded regions
 * between them, a short three-bar ribbon, and bar colouring. Run reads the parameter fields,
 * derives every series from the open, high, low and close of the data provider, and returns them
 * in one package in a fixed order. The DALDARA parameter picks one colouring rule: trend flags
 * from twenty pairs of Butterworth filters, the close against the ribbon, or the close against the
 * Tenkan-Kijun span. All sixteen colouring series are always built and returned, and any whose
 * rule is not selected is NaN on every bar.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
/// <summary>
/// Indicator formula listed under the HK category. The constructor declares its inputs and Run
/// turns one data provider into the whole set of plotted series.
/// </summary>
[UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
{
	
    /// <summary>
    /// Input values read in Run. Their names match the parameters added in the constructor. They
    /// are doubles, so the DALDARA rule tests below compare them with exact equality.
    /// </summary>
    public  double BBN				;
	public  double P1				;
	public  double P2				;
	public  double TENKANPERIOD		;
	public  double KIJUNPERIOD		;
	public  double CHIKOU_PLT		;
	public  double DALDARA				; 


    /// <summary>
    /// Registers seven inputs, each with a default, a minimum, a maximum and a double type.
    /// </summary>
    public DALDARA_HK_OB20_BMA_Divide_BMA_X4_4_Thru_80_IC_ATR_Bands_PL_Dots()
    {

// Arguments are name, default, minimum, maximum. DALDARA runs from 0 to 23: 0 disables bar colouring,
// 1 to 21 use the filter trend rules, 22 uses ribbon position and 23 uses cloud position.
AddParam("BBN",				"60",	"10",	"100",		"",		FormulaParamType.DOUBLE	);
AddParam("P1",				"1",	".8",	"3",		"",		FormulaParamType.DOUBLE	);
AddParam("P2",				"2",	"1.8",	"4",		"",		FormulaParamType.DOUBLE	);
AddParam("TenkanPeriod",	"9",	"0",	"100",		"",		FormulaParamType.DOUBLE	);
AddParam("KijunPeriod",		"26",	"0",	"100",		"",		FormulaParamType.DOUBLE	);
AddParam("Chikou_Plt",		"0",	"0",	"1",		"",		FormulaParamType.DOUBLE	);
AddParam("DALDARA",				"2",	"0",	"23",		"",		FormulaParamType.DOUBLE	);


}
      
    /// <summary>
    /// Builds every series in dependency order: bands, then Tenkan and Kijun, the Senkou lines and
    /// fills, the ribbon, the filter flags, and last the colouring series that read them. The
    /// returned array sets the order in which the outputs are drawn.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        
        // Assigned before any series is built, so H, L, C, OPEN, CLOSE and the functions below all
        // read this provider's bars.
        DataProvider = DP;


// REF by one bar keeps the current bar's prices out of the average. With BBN 60, each value is the
// 60-bar mean of (H+L+C)/3 ending at the previous bar.
FormulaData MID = REF(MA((H+L+C)/3, BBN), 1);
	MID.Name = "MID";
	MID.SetAttrs("Width3,ColorBlue"); 

// Second 60-bar smoothing of MID. It is the centre for all eight bands, and Cen is a clone of it.
FormulaData Base = MA(MID, 60);
	Base.Name = "Base";

FormulaData At = 1 * ATR(10);
	At.Name = "A";

// 60-bar mean of the 10-bar ATR. It sets band width, so the bands widen and narrow with
// volatility.
FormulaData TR = MA(At, 60);
	TR.Name = "TR";

// Each band is Base plus or minus a fixed multiple of TR, with multiples 1.618, 2.618, 4.25 and
// 6.85 on both sides. For example, with Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5,
// UB4 113.7, LB1 96.764 and LB4 86.3.
FormulaData UB4 = Base + 6.85*TR;
	UB4.Name = "UB4";
	UB4.SetAttrs("width2,colorGray"); 
	SETTEXTVISIBLE(UB4, false);

FormulaData UB3 = Base + 4.25*TR;
	UB3.Name = "UB3";
	UB3.SetAttrs("width2,ColorOrange"); 
	SETTEXTVISIBLE(UB3, false);

FormulaData UB2 = Base + 2.618*TR;
	UB2.Name = "UB2";
	UB2.SetAttrs("width2,ColorGray"); 
	SETTEXTVISIBLE(UB2, false);

FormulaData UB1 = Base + 1.618*TR;
	UB1.Name = "UB1";
	UB1.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(UB1, false);

FormulaData Cen = Base.Clone();
	Cen.Name = "Cen";
	Cen.SetAttrs("Width3,ColorBlue"); 
	SETTEXTVISIBLE(Cen, false);

FormulaData LB1 = Base - 1.618*TR;
	LB1.Name = "LB1";
	LB1.SetAttrs("width2,ColorOrange"); 
	SETTEXTVISIBLE(LB1, false);

FormulaData LB2 = Base - 2.618*TR;
	LB2.Name = "LB2";
	LB2.SetAttrs("width2,ColorGray"); 
	SETTEXTVISIBLE(LB2, false);

FormulaData LB3 = Base - 4.25*TR;
	LB3.Name = "LB3";
	LB3.SetAttrs("width2,ColorOrange"); 
	SETTEXTVISIBLE(LB3, false);

FormulaData LB4 = Base - 6.85*TR;
	LB4.Name = "LB4";
	LB4.SetAttrs("width2,ColorGray"); 
	SETTEXTVISIBLE(LB4, false);


// Midpoint of the highest high and lowest low over TenkanPeriod bars. Kijun below does the same
// over KijunPeriod.
FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
	Tenkan.Name = "Tenkan";
	Tenkan.SetAttrs("ColorCyan");

FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
	Kijun.Name = "Kijun";
	Kijun.SetAttrs("ColorMagenta");

// The test is on a plain double, so one choice applies to the whole chart. At 0 every bar is NaN;
// otherwise the series is the close shifted by the negated Kijun period, the opposite direction to
// the positive shifts used for the Senkou lines.
FormulaData Chikou = IF((CHIKOU_PLT == 0), Double.NaN, REF(C, -KIJUNPERIOD));
	Chikou.Name = "Chikou";
	Chikou.SetAttrs("ColorBlack"); 

// MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. They feed the Cld1 and
// Cld2 fills and the DALDARA 23 colouring.
FormulaData MnTK = MIN(Tenkan, Kijun);
	MnTK.Name = "MnTK";

FormulaData MxTK = MAX(Tenkan, Kijun);
	MxTK.Name = "MxTK";

FormulaData BLTK = (Tenkan >= Kijun);
	BLTK.Name = "BLTK";

FormulaData BRTK = (Tenkan < Kijun);
	BRTK.Name = "BRTK";
//--------------------------------------

FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
	SenkouA.Name = "SenkouA";
	SenkouA.SetAttrs("colorBlue"); 

// Midpoint of high and low over twice the Kijun period, so 52 bars by default, then shifted by the
// same KIJUNPERIOD as SenkouA so the two lines stay aligned.
FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
	SenkouB.Name = "SenkouB";
	SenkouB.SetAttrs("Colorred"); 

// Lower and upper edge of the Senkou span on each bar, used by the Cld1 and Cld2 fills.
FormulaData MnSAB = MIN(SenkouA, SenkouB);
	MnSAB.Name = "MnSAB";

FormulaData MxSAB = MAX(SenkouA, SenkouB);
	MxSAB.Name = "MxSAB";

FormulaData BLSAB = (SenkouA >= SenkouB);
	BLSAB.Name = "BLSAB";

FormulaData BRSAB = (SenkouA < SenkouB);
	BRSAB.Name = "BRSAB";
//--------------------------------------


FormulaData Cld1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); Cld1.SetAttrs("Brush#307FFF00");
FormulaData Cld2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Cld2.SetAttrs("Brush#30F4A460");
FormulaData Cld3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Cld3.SetAttrs("Brush#300000FF");
FormulaData Cld4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Cld4.SetAttrs("Brush#30FF0000");
FormulaData Cld5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Cld5.SetAttrs("Brush#3500FFFF");
FormulaData Cld6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Cld6.SetAttrs("Brush#30FF00FF");
	SETTEXTVISIBLE(Tenkan, false);
	SETTEXTVISIBLE(Kijun, false);
	SETTEXTVISIBLE(Chikou, false);
	SETTEXTVISIBLE(SenkouA, false);
	SETTEXTVISIBLE(SenkouB, false);
 







// Three-bar average of the previous bar. DD1 lags it one further bar, and the band between them
// forms the short ribbon used by DALDARA 22.
FormulaData DD = REF(MA((H+L+C)/3, 3), 1);
	DD.Name = "DD";
	DD.SetAttrs("Width2,ColorDarkGreen"); 

FormulaData DD1 = REF(DD, 1);
	DD1.Name = "DD1";
	DD1.SetAttrs("Width2,ColorDarkGreen"); 

// Previous bar's 15-bar average of typical price. It is plotted only and no rule reads it.
FormulaData WD = REF(MA((H+L+C)/3, 15), 1);
	WD.Name = "WD";
	WD.SetAttrs("Width3,ColorRed"); 

// Upper and lower edge of the DD/DD1 ribbon. The DALDARA 22 rule compares the close with these.
FormulaData PLmx = MAX(DD, DD1);
	PLmx.Name = "PLmx";

FormulaData PLmn = MIN(DD, DD1);
	PLmn.Name = "PLmn";

	SETTEXTVISIBLE(DD, false);
	SETTEXTVISIBLE(DD1, false);
	SETTEXTVISIBLE(WD, false);

// OBV shades the ribbon while DD is above DD1, and OBV1 while it is below. Where DD equals DD1,
// neither is filled.
FormulaData OBV = FILLRGN(DD > DD1, DD, DD1); OBV.SetAttrs("Brush#5000FF00");
FormulaData OBV1 = FILLRGN(DD < DD1, DD, DD1); OBV1.SetAttrs("Brush#80008000");





// Each filter smooths the open-close midpoint. B1 to B20 use periods 4 to 80 in steps of 4, and
// B21 to B35 continue from 96 to 320 in steps of 16.
FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 4); B1.Name = "B1";
FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 8); B2.Name = "B2";
FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 12); B3.Name = "B3";
FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 16); B4.Name = "B4";
FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 20); B5.Name = "B5";
FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 24); B6.Name = "B6";
FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 28); B7.Name = "B7";
FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 32); B8.Name = "B8";
FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 36); B9.Name = "B9";
FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 40); B10.Name = "B10";
FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 44); B11.Name = "B11";
FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 48); B12.Name = "B12";
FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 52); B13.Name = "B13";
FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 56); B14.Name = "B14";
FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60); B15.Name = "B15";
FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 64); B16.Name = "B16";
FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 68); B17.Name = "B17";
FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 72); B18.Name = "B18";
FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 76); B19.Name = "B19";
FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 80); B20.Name = "B20";
FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 96); B21.Name = "B21";
FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 112); B22.Name = "B22";
FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 128); B23.Name = "B23";
FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 144); B24.Name = "B24";
FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 160); B25.Name = "B25";
FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 176); B26.Name = "B26";
FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 192); B27.Name = "B27";
FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 208); B28.Name = "B28";
FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 224); B29.Name = "B29";
FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 240); B30.Name = "B30";
FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 256); B31.Name = "B31";
FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 272); B32.Name = "B32";
FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 288); B33.Name = "B33";
FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 304); B34.Name = "B34";
FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 320); B35.Name = "B35";


// Each flag is 1 when the faster filter is strictly above the slower one and 0 otherwise. Flag Ak
// compares period 4k with period 16k, always a ratio of four. For example, A1 is B1 (4) against B4
// (16), A6 is B6 (24) against B21 (96), and A20 is B20 (80) against B35 (320). Changing any B
// period changes which pairs these lines compare.
FormulaData A1 = IF (B1-B4 > 0, 1, 0); A1.Name = "A1";
FormulaData A2 = IF (B2-B8 > 0, 1, 0); A2.Name = "A2";
FormulaData A3 = IF (B3-B12 > 0, 1, 0); A3.Name = "A3";
FormulaData A4 = IF (B4-B16 > 0, 1, 0); A4.Name = "A4";
FormulaData A5 = IF (B5-B20 > 0, 1, 0); A5.Name = "A5";
FormulaData A6 = IF (B6-B21 > 0, 1, 0); A6.Name = "A6";
FormulaData A7 = IF (B7-B22 > 0, 1, 0); A7.Name = "A7";
FormulaData A8 = IF (B8-B23 > 0, 1, 0); A8.Name = "A8";
FormulaData A9 = IF (B9-B24 > 0, 1, 0); A9.Name = "A9";
FormulaData A10 = IF (B10-B25 > 0, 1, 0); A10.Name = "A10";
FormulaData A11 = IF (B11-B26 > 0, 1, 0); A11.Name = "A11";
FormulaData A12 = IF (B12-B27 > 0, 1, 0); A12.Name = "A12";
FormulaData A13 = IF (B13-B28 > 0, 1, 0); A13.Name = "A13";
FormulaData A14 = IF (B14-B29 > 0, 1, 0); A14.Name = "A14";
FormulaData A15 = IF (B15-B30 > 0, 1, 0); A15.Name = "A15";
FormulaData A16 = IF (B16-B31 > 0, 1, 0); A16.Name = "A16";
FormulaData A17 = IF (B17-B32 > 0, 1, 0); A17.Name = "A17";
FormulaData A18 = IF (B18-B33 > 0, 1, 0); A18.Name = "A18";
FormulaData A19 = IF (B19-B34 > 0, 1, 0); A19.Name = "A19";
FormulaData A20 = IF (B20-B35 > 0, 1, 0); A20.Name = "A20";




// Sum of the twenty 0/1 flags, so it always lies between 0 and 20. DALDARA 1 colours bars by whether
// this count fell or held against the previous bar.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; 
	Total.Name = "Total";
	Total.SetAttrs("Width3,ColorBlack"); 

// Closeup counts an unchanged close as up, while CloseDn needs a strictly lower close. So each bar
// with a previous close falls in exactly one of the two.
FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

// Bar colouring rule. DALDARA 1 compares Total with the previous bar. DALDARA k from 2 to 21 uses flag
// A(k-1); for example, DALDARA 5 reads A4. DALDARA 0, 22 and 23 fall through every branch to NaN, so AA1
// to AA4 draw nothing for them. DALDARA is a double, so a fractional value such as 2.5 matches no
// branch at all and leaves every bar uncoloured.
FormulaData AA1 = IF ((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK,                
                  IF ((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 5) & (A4 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 6) & (A5 == 0) & Closeup, STOCK,
				  IF ((DALDARA == 7) & (A6 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 8) & (A7 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 9) & (A8 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, 
                  IF ((DALDARA == 13) & (A12 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 14) & (A13 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 15) & (A14 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 16) & (A15 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 17) & (A16 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 18) & (A17 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 19) & (A18 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 20) & (A19 == 0) & Closeup, STOCK,
                  IF ((DALDARA == 21) & (A20 == 0) & Closeup, STOCK,
                  Double.NaN
                  )))))))))))))))))))));
	AA1.Name = "AA1";
	// Hollow body with a dark red outline: down-side trend, up close.
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 

// Same mapping as AA1 but for down closes. AA1 to AA4 must keep identical DALDARA-to-flag branches;
// otherwise one setting would colour only part of the bars.
FormulaData AA2 = IF ((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, 
                  IF ((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, 
                  IF ((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK,
                  IF ((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK,
                  Double.NaN
                  )))))))))))))))))))));
	AA2.Name = "AA2";
	// Solid dark red body: down-side trend, down close. Within each colour, hollow marks Closeup
	// and solid marks CloseDn.
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 

// Complement of AA1 on the trend side. For DALDARA 1 this is Total >= previous Total, and for the
// others the flag equals 1. Together with AA1, AA2 and AA4, each bar gets exactly one colour while
// DALDARA is in 1..21.
FormulaData AA3 = IF ((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, 
                  IF ((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 5) & (A4 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 6) & (A5 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 7) & (A6 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 8) & (A7 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 9) & (A8 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, 
                  IF ((DALDARA == 13) & (A12 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 14) & (A13 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 15) & (A14 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 16) & (A15 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 17) & (A16 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 18) & (A17 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 19) & (A18 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 20) & (A19 == 1) & Closeup, STOCK,
                  IF ((DALDARA == 21) & (A20 == 1) & Closeup, STOCK,
                  Double.NaN
                  )))))))))))))))))))));
	AA3.Name = "AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 

// Trend side with a down close, drawn as a solid blue body. It pairs with the hollow blue of AA3.
FormulaData AA4 = IF ((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, 
                  IF ((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, 
                  IF ((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK,
                  IF ((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK,
                  Double.NaN
                  )))))))))))))))))))));
	AA4.Name = "AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 

// DALDARA 22 rule. Close below the lower of DD and DD1 is red, close at or above the higher is blue,
// and close between them (or on PLmn) is gold.
FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN); //Red
	AA5.Name = "AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
// Down-close version of AA5, drawn as a solid red body.
FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); //Red
	AA6.Name = "AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
//--------------------------------------
FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); //Blue
	AA7.Name = "AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
// Down-close version of AA7, drawn as a solid blue body.
FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); //Blue
	AA8.Name = "AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
//--------------------------------------
FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); //Gold
	AA9.Name = "AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); //Gold
	AA10.Name = "AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
//--------------------------------------------------------------------------------
FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN); //Red
	AA11.Name = "AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); //Red
	AA12.Name = "AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
//--------------------------------------
FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); //Blue
	AA13.Name = "AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); //Blue
	AA14.Name = "AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
//--------------------------------------
FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); //Gold
	AA15.Name = "AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
// If Tenkan equals Kijun, MnTK equals MxTK and this gold range is empty, as with the ribbon rule.
FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); //Gold
	AA16.Name = "AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");






	// Hides the value text of every colouring series, since each one only repeats the bar's prices
	// where it is set.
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
	
    // Everything drawn goes through this array. A series built above but left out of it, such as
    // MID, Total or the filters, is never plotted. The empty string is passed as the package's
    // second argument.
    return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, 
    											 Kijun, Chikou, SenkouA, SenkouB, Cld1, Cld2, Cld3, Cld4, Cld5, Cld6,
	                                          	 DD, DD1, WD, OBV, OBV1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, 
                                              	 AA11, AA12, AA13, AA14, AA15, AA16
                                                	}, 
                      "");

    }
    /// <summary>
    /// Display name shown for this formula. The description is empty.
    /// </summary>
    public override string LongName { get { return "Clouds"; } }
    	public override string Description { get { return ""; } }
    	
 
}// EOC
}// EON
