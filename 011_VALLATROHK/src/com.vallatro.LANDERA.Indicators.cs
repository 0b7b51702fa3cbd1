/*
 * Builds a price overlay for a chart: ATR-scaled bands around a twice-averaged typical price,
 * Ichimoku-style lines and clouds, shaded pivot lines from a lagged three-bar typical price, and
 * bar-colouring series. The constructor registers the parameters, and Run reads the matching
 * fields. Run assigns DataProvider first and then derives every series from the highs, lows and
 * closes. Twenty Butterworth high/low channels, from 3 to 60 bars, each cast an up or down vote.
 * By DALDARA, the votes, the pivot lines or the Tenkan/Kijun lines then decide which of sixteen AA
 * series draws each bar. Run returns 41 series, and the channel votes and other intermediates are
 * not among them.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	/// <summary>
	/// Each Run call rebuilds every series from the provider it is given, and nothing it computes
	/// is stored in fields between calls.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these fields. BBN sets the MID average length, and TENKANPERIOD and
		/// KIJUNPERIOD set the Ichimoku windows, with KIJUNPERIOD also setting the Senkou and
		/// Chikou shifts. A nonzero CHIKOU_PLT turns the Chikou line on, and DALDARA picks the bar
		/// colouring rule.
		/// </summary>
		public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
		
		public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Parameters give a default, then a minimum and a maximum. All are floats, so DALDARA
			// comparisons depend on whole-number entries.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Float);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Float);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
			// Kijun sets three things in Run: the Kijun window, twice that window for SenkouB (52
			// at the default 26), and the shift applied to both Senkou lines and to Chikou.
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
			// Run only tests Chikou_Plt against 0, so any nonzero value in range, such as 0.5,
			// shows the Chikou line.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
			// The DALDARA range 0 to 23 covers every rule the AA series test.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Float);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// DataProvider is assigned before any series is built, and every series below is
			// derived from the bars this call was given.
			DataProvider = DP;
			// MID averages the typical price (H+L+C)/3 over BBN bars and shifts it back one bar,
			// so a bar's MID ends at the previous bar. A bar with H 12, L 8 and C 10 adds a
			// typical price of 10. MID feeds only Base.
			FormulaData MID = REF(MA((H + L + C) / 3,BBN),1);	MID.Name = "MID";	MID.SetAttrs("Width3,ColorBlue");
			// Base averages MID again over a fixed 60 bars, whatever BBN is, and is the centre of
			// all eight bands.
			FormulaData Base = MA(MID,60);	Base.Name = "Base";
			// TR, a 60-bar average of the 10-bar ATR, is the unit of band width, and the factor 1
			// leaves ATR unchanged.
			FormulaData A = 1 * ATR(10);	A.Name = "A";
			FormulaData TR = MA(A,60);	TR.Name = "TR";
			// Each band is Base plus or minus a fixed multiple of TR: 1.618, 2.618, 4.25 or 6.85.
			// With Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7. LB1 to LB4
			// mirror them at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + 6.85 * TR;	UB4.Name = "UB4";	UB4.SetAttrs("width2,colorGray");	SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + 4.25 * TR;	UB3.Name = "UB3";	UB3.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + 2.618 * TR;	UB2.Name = "UB2";	UB2.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + 1.618 * TR;	UB1.Name = "UB1";	UB1.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(UB1, false);
			// Cen repeats Base so that the centre line is drawn with the bands under its own name
			// and style.
			FormulaData Cen = Base.Clone();	Cen.Name = "Cen";	Cen.SetAttrs("Width3,ColorBlue");	SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - 1.618 * TR;	LB1.Name = "LB1";	LB1.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - 2.618 * TR;	LB2.Name = "LB2";	LB2.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - 4.25 * TR;	LB3.Name = "LB3";	LB3.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - 6.85 * TR;	LB4.Name = "LB4";	LB4.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(LB4, false);
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// window, so a 9-bar high of 110 and low of 100 give Tenkan 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;	Tenkan.Name = "Tenkan";	Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;	Kijun.Name = "Kijun";	Kijun.SetAttrs("ColorMagenta");
			// Chikou is NaN on every bar when CHIKOU_PLT is 0. Otherwise the negative offset makes
			// REF take the close KIJUNPERIOD bars ahead, so each close is plotted that many bars
			// back.
			FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,- KIJUNPERIOD));	Chikou.Name = "Chikou";	Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and the upper of Tenkan and Kijun, and both the Kumo
			// fills and DALDARA 23 compare against them.
			FormulaData MnTK = MIN(Tenkan,Kijun);	MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);	MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;	BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;	BRTK.Name = "BRTK";
			// The positive shift places on each bar the Tenkan/Kijun midpoint from KIJUNPERIOD
			// bars earlier. With KIJUNPERIOD 26, Tenkan 105 and Kijun 103 on one bar give SenkouA
			// 104 twenty-six bars later.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2,KIJUNPERIOD);	SenkouA.Name = "SenkouA";	SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars and applies the same
			// backward-looking shift as SenkouA.
			FormulaData SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD)) / 2,KIJUNPERIOD);	SenkouB.Name = "SenkouB";	SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);	MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);	MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;	BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;	BRSAB.Name = "BRSAB";
			// FILLRGN shades between its two lines only on bars where the condition holds. Kumo1
			// shades from MnTK to MxSAB when both Tenkan and Kijun sit above both Senkou lines,
			// and Kumo2 shades the gap when both sit below. When the two pairs overlap, neither
			// fill applies.
			FormulaData Kumo1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);	Kumo1.SetAttrs("Brush#307FFF00");
			FormulaData Kumo2 = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);	Kumo2.SetAttrs("Brush#30F4A460");
			// Cloud1 and Cloud2 colour the Senkou band by which line is higher, and on bars where
			// SenkouA equals SenkouB neither fills.
			FormulaData Cloud1 = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);	Cloud1.SetAttrs("Brush#300000FF");
			FormulaData Cloud2 = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);	Cloud2.SetAttrs("Brush#30FF0000");
			// Tenkan and Kijun get the same split, and equal values leave the gap between them
			// unshaded.
			FormulaData TKCross1 = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);	TKCross1.SetAttrs("Brush#3500FFFF");
			FormulaData TKCross2 = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);	TKCross2.SetAttrs("Brush#30FF00FF");
			// Value text is hidden for the Ichimoku lines, while the lines themselves stay in the
			// returned package.
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is the lagged 3-bar typical price and DD1 is DD one bar earlier. PLmx and PLmn
			// bound the gap between them used by DALDARA 22.
			FormulaData DD = REF(MA((H + L + C) / 3,3),1);	DD.Name = "DD";	DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1);	DD1.Name = "DD1";	DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD, a 15-bar lagged typical-price average, is only plotted, and no colouring rule
			// reads it.
			FormulaData WD = REF(MA((H + L + C) / 3,15),1);	WD.Name = "WD";	WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD,DD1);	PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);	PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// PL1 shades between DD and DD1 where DD rose from the previous bar, and PL2 where it
			// fell. An unchanged DD leaves no fill.
			FormulaData PL1 = FILLRGN(DD > DD1,DD,DD1);	PL1.SetAttrs("Brush#5000FF00");
			FormulaData PL2 = FILLRGN(DD < DD1,DD,DD1);	PL2.SetAttrs("Brush#80008000");
			// Twenty 2-pole Butterworth filters of the high and of the low, with periods 3, 6 and
			// so on up to 60, form the channels that vote below. Channel k uses period 3k, so H7
			// and L7 use 21.
			FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH,3);	H1.Name = "H1";
			FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW,3);	L1.Name = "L1";
			FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH,6);	H2.Name = "H2";
			FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW,6);	L2.Name = "L2";
			FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH,9);	H3.Name = "H3";
			FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW,9);	L3.Name = "L3";
			FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH,12);	H4.Name = "H4";
			FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW,12);	L4.Name = "L4";
			FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH,15);	H5.Name = "H5";
			FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW,15);	L5.Name = "L5";
			FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH,18);	H6.Name = "H6";
			FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW,18);	L6.Name = "L6";
			FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH,21);	H7.Name = "H7";
			FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW,21);	L7.Name = "L7";
			FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH,24);	H8.Name = "H8";
			FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW,24);	L8.Name = "L8";
			FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH,27);	H9.Name = "H9";
			FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW,27);	L9.Name = "L9";
			FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH,30);	H10.Name = "H10";
			FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW,30);	L10.Name = "L10";
			FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH,33);	H11.Name = "H11";
			FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW,33);	L11.Name = "L11";
			FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH,36);	H12.Name = "H12";
			FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW,36);	L12.Name = "L12";
			FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH,39);	H13.Name = "H13";
			FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW,39);	L13.Name = "L13";
			FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH,42);	H14.Name = "H14";
			FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW,42);	L14.Name = "L14";
			FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH,45);	H15.Name = "H15";
			FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW,45);	L15.Name = "L15";
			FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH,48);	H16.Name = "H16";
			FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW,48);	L16.Name = "L16";
			FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH,51);	H17.Name = "H17";
			FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW,51);	L17.Name = "L17";
			FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH,54);	H18.Name = "H18";
			FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW,54);	L18.Name = "L18";
			FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH,57);	H19.Name = "H19";
			FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW,57);	L19.Name = "L19";
			FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH,60);	H20.Name = "H20";
			FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW,60);	L20.Name = "L20";
			// Each Hlv state is +1 when the close is above the channel's filtered high, -1 when it
			// is below the filtered low, and 0 otherwise, including a close equal to either line.
			// The state is worked out afresh on each bar, with nothing carried from the bar
			// before.
			FormulaData HlvA = IF(CLOSE > H1,1,IF(CLOSE < L1,- 1,0));	HlvA.Name = "HlvA";
			FormulaData HlvB = IF(CLOSE > H2,1,IF(CLOSE < L2,- 1,0));	HlvB.Name = "HlvB";
			FormulaData HlvC = IF(CLOSE > H3,1,IF(CLOSE < L3,- 1,0));	HlvC.Name = "HlvC";
			FormulaData HlvD = IF(CLOSE > H4,1,IF(CLOSE < L4,- 1,0));	HlvD.Name = "HlvD";
			FormulaData HlvE = IF(CLOSE > H5,1,IF(CLOSE < L5,- 1,0));	HlvE.Name = "HlvE";
			FormulaData HlvF = IF(CLOSE > H6,1,IF(CLOSE < L6,- 1,0));	HlvF.Name = "HlvF";
			FormulaData HlvG = IF(CLOSE > H7,1,IF(CLOSE < L7,- 1,0));	HlvG.Name = "HlvG";
			FormulaData HlvH = IF(CLOSE > H8,1,IF(CLOSE < L8,- 1,0));	HlvH.Name = "HlvH";
			FormulaData HlvI = IF(CLOSE > H9,1,IF(CLOSE < L9,- 1,0));	HlvI.Name = "HlvI";
			FormulaData HlvJ = IF(CLOSE > H10,1,IF(CLOSE < L10,- 1,0));	HlvJ.Name = "HlvJ";
			FormulaData HlvK = IF(CLOSE > H11,1,IF(CLOSE < L11,- 1,0));	HlvK.Name = "HlvK";
			FormulaData HlvL = IF(CLOSE > H12,1,IF(CLOSE < L12,- 1,0));	HlvL.Name = "HlvL";
			FormulaData HlvM = IF(CLOSE > H13,1,IF(CLOSE < L13,- 1,0));	HlvM.Name = "HlvM";
			FormulaData HlvN = IF(CLOSE > H14,1,IF(CLOSE < L14,- 1,0));	HlvN.Name = "HlvN";
			FormulaData HlvO = IF(CLOSE > H15,1,IF(CLOSE < L15,- 1,0));	HlvO.Name = "HlvO";
			FormulaData HlvP = IF(CLOSE > H16,1,IF(CLOSE < L16,- 1,0));	HlvP.Name = "HlvP";
			FormulaData HlvQ = IF(CLOSE > H17,1,IF(CLOSE < L17,- 1,0));	HlvQ.Name = "HlvQ";
			FormulaData HlvR = IF(CLOSE > H18,1,IF(CLOSE < L18,- 1,0));	HlvR.Name = "HlvR";
			FormulaData HlvS = IF(CLOSE > H19,1,IF(CLOSE < L19,- 1,0));	HlvS.Name = "HlvS";
			FormulaData HlvT = IF(CLOSE > H20,1,IF(CLOSE < L20,- 1,0));	HlvT.Name = "HlvT";
			// A negative state puts Down on the filtered high and Up on the filtered low. A state
			// of 0 is treated like +1, with Up on the high and Down on the low.
			FormulaData sslDownA = IF(HlvA < 0,H1,L1);	sslDownA.Name = "sslDownA";
			FormulaData sslUpA = IF(HlvA < 0,L1,H1);	sslUpA.Name = "sslUpA";
			FormulaData sslDownB = IF(HlvB < 0,H2,L2);	sslDownB.Name = "sslDownB";
			FormulaData sslUpB = IF(HlvB < 0,L2,H2);	sslUpB.Name = "sslUpB";
			FormulaData sslDownC = IF(HlvC < 0,H3,L3);	sslDownC.Name = "sslDownC";
			FormulaData sslUpC = IF(HlvC < 0,L3,H3);	sslUpC.Name = "sslUpC";
			FormulaData sslDownD = IF(HlvD < 0,H4,L4);	sslDownD.Name = "sslDownD";
			FormulaData sslUpD = IF(HlvD < 0,L4,H4);	sslUpD.Name = "sslUpD";
			FormulaData sslDownE = IF(HlvE < 0,H5,L5);	sslDownE.Name = "sslDownE";
			FormulaData sslUpE = IF(HlvE < 0,L5,H5);	sslUpE.Name = "sslUpE";
			FormulaData sslDownF = IF(HlvF < 0,H6,L6);	sslDownF.Name = "sslDownF";
			FormulaData sslUpF = IF(HlvF < 0,L6,H6);	sslUpF.Name = "sslUpF";
			FormulaData sslDownG = IF(HlvG < 0,H7,L7);	sslDownG.Name = "sslDownG";
			FormulaData sslUpG = IF(HlvG < 0,L7,H7);	sslUpG.Name = "sslUpG";
			FormulaData sslDownH = IF(HlvH < 0,H8,L8);	sslDownH.Name = "sslDownH";
			FormulaData sslUpH = IF(HlvH < 0,L8,H8);	sslUpH.Name = "sslUpH";
			FormulaData sslDownI = IF(HlvI < 0,H9,L9);	sslDownI.Name = "sslDownI";
			FormulaData sslUpI = IF(HlvI < 0,L9,H9);	sslUpI.Name = "sslUpI";
			FormulaData sslDownJ = IF(HlvJ < 0,H10,L10);	sslDownJ.Name = "sslDownJ";
			FormulaData sslUpJ = IF(HlvJ < 0,L10,H10);	sslUpJ.Name = "sslUpJ";
			FormulaData sslDownK = IF(HlvK < 0,H11,L11);	sslDownK.Name = "sslDownK";
			FormulaData sslUpK = IF(HlvK < 0,L11,H11);	sslUpK.Name = "sslUpK";
			FormulaData sslDownL = IF(HlvL < 0,H12,L12);	sslDownL.Name = "sslDownL";
			FormulaData sslUpL = IF(HlvL < 0,L12,H12);	sslUpL.Name = "sslUpL";
			FormulaData sslDownM = IF(HlvM < 0,H13,L13);	sslDownM.Name = "sslDownM";
			FormulaData sslUpM = IF(HlvM < 0,L13,H13);	sslUpM.Name = "sslUpM";
			FormulaData sslDownN = IF(HlvN < 0,H14,L14);	sslDownN.Name = "sslDownN";
			FormulaData sslUpN = IF(HlvN < 0,L14,H14);	sslUpN.Name = "sslUpN";
			FormulaData sslDownO = IF(HlvO < 0,H15,L15);	sslDownO.Name = "sslDownO";
			FormulaData sslUpO = IF(HlvO < 0,L15,H15);	sslUpO.Name = "sslUpO";
			FormulaData sslDownP = IF(HlvP < 0,H16,L16);	sslDownP.Name = "sslDownP";
			FormulaData sslUpP = IF(HlvP < 0,L16,H16);	sslUpP.Name = "sslUpP";
			FormulaData sslDownQ = IF(HlvQ < 0,H17,L17);	sslDownQ.Name = "sslDownQ";
			FormulaData sslUpQ = IF(HlvQ < 0,L17,H17);	sslUpQ.Name = "sslUpQ";
			FormulaData sslDownR = IF(HlvR < 0,H18,L18);	sslDownR.Name = "sslDownR";
			FormulaData sslUpR = IF(HlvR < 0,L18,H18);	sslUpR.Name = "sslUpR";
			FormulaData sslDownS = IF(HlvS < 0,H19,L19);	sslDownS.Name = "sslDownS";
			FormulaData sslUpS = IF(HlvS < 0,L19,H19);	sslUpS.Name = "sslUpS";
			FormulaData sslDownT = IF(HlvT < 0,H20,L20);	sslDownT.Name = "sslDownT";
			FormulaData sslUpT = IF(HlvT < 0,L20,H20);	sslUpT.Name = "sslUpT";
			// A flag is 1 when Up exceeds Down. With H1 10.5 and L1 9.5, a close of 9 gives HlvA
			// -1, Up 9.5 and Down 10.5, so A1 is 0. A close of 10 gives HlvA 0, Up 10.5 and Down
			// 9.5, so A1 is 1. If the filtered high and low are equal, the flag is 0 in every
			// state.
			FormulaData A1 = IF(sslUpA > sslDownA,1,0);	A1.Name = "A1";
			FormulaData A2 = IF(sslUpB > sslDownB,1,0);	A2.Name = "A2";
			FormulaData A3 = IF(sslUpC > sslDownC,1,0);	A3.Name = "A3";
			FormulaData A4 = IF(sslUpD > sslDownD,1,0);	A4.Name = "A4";
			FormulaData A5 = IF(sslUpE > sslDownE,1,0);	A5.Name = "A5";
			FormulaData A6 = IF(sslUpF > sslDownF,1,0);	A6.Name = "A6";
			FormulaData A7 = IF(sslUpG > sslDownG,1,0);	A7.Name = "A7";
			FormulaData A8 = IF(sslUpH > sslDownH,1,0);	A8.Name = "A8";
			FormulaData A9 = IF(sslUpI > sslDownI,1,0);	A9.Name = "A9";
			FormulaData A10 = IF(sslUpJ > sslDownJ,1,0);	A10.Name = "A10";
			FormulaData A11 = IF(sslUpK > sslDownK,1,0);	A11.Name = "A11";
			FormulaData A12 = IF(sslUpL > sslDownL,1,0);	A12.Name = "A12";
			FormulaData A13 = IF(sslUpM > sslDownM,1,0);	A13.Name = "A13";
			FormulaData A14 = IF(sslUpN > sslDownN,1,0);	A14.Name = "A14";
			FormulaData A15 = IF(sslUpO > sslDownO,1,0);	A15.Name = "A15";
			FormulaData A16 = IF(sslUpP > sslDownP,1,0);	A16.Name = "A16";
			FormulaData A17 = IF(sslUpQ > sslDownQ,1,0);	A17.Name = "A17";
			FormulaData A18 = IF(sslUpR > sslDownR,1,0);	A18.Name = "A18";
			FormulaData A19 = IF(sslUpS > sslDownS,1,0);	A19.Name = "A19";
			FormulaData A20 = IF(sslUpT > sslDownT,1,0);	A20.Name = "A20";
			// Total counts the channels voting up, from 0 to 20. DALDARA 1 colours a bar bearish when
			// Total fell from the previous bar and bullish when it rose or stayed equal.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;	Total.Name = "Total";	Total.SetAttrs("Width3,ColorBlack");
			// Closeup and CloseDn are strict complements, and an unchanged close counts as up. In
			// each AA pair, up bars get a white brush and down bars the solid colour.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);	Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);	CloseDn.Name = "CloseDn";
			// DALDARA picks the colouring rule: 1 uses the vote change, 2 to 21 use one channel flag
			// with DALDARA 2 reading A1 up to DALDARA 21 reading A20 (DALDARA minus one), 22 uses the pivot
			// lines and 23 uses Tenkan/Kijun. At DALDARA 0, or at any value not equal to a whole
			// number from 1 to 23, every AA series is NaN and no bar is coloured.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1 == 0 & Closeup,STOCK,IF(DALDARA == 3 & A2 == 0 & Closeup,STOCK,IF(DALDARA == 4 & A3 == 0 & Closeup,STOCK,IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK,IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK,IF(DALDARA == 7 & A6 == 0 & Closeup,STOCK,IF(DALDARA == 8 & A7 == 0 & Closeup,STOCK,IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK,IF(DALDARA == 10 & A9 == 0 & Closeup,STOCK,IF(DALDARA == 11 & A10 == 0 & Closeup,STOCK,IF(DALDARA == 12 & A11 == 0 & Closeup,STOCK,IF(DALDARA == 13 & A12 == 0 & Closeup,STOCK,IF(DALDARA == 14 & A13 == 0 & Closeup,STOCK,IF(DALDARA == 15 & A14 == 0 & Closeup,STOCK,IF(DALDARA == 16 & A15 == 0 & Closeup,STOCK,IF(DALDARA == 17 & A16 == 0 & Closeup,STOCK,IF(DALDARA == 18 & A17 == 0 & Closeup,STOCK,IF(DALDARA == 19 & A18 == 0 & Closeup,STOCK,IF(DALDARA == 20 & A19 == 0 & Closeup,STOCK,IF(DALDARA == 21 & A20 == 0 & Closeup,STOCK,double.NaN)))))))))))))))))))));	AA1.Name = "AA1";	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA2 keeps AA1's bearish test, takes the down closes and draws them solid dark red.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1 == 0 & CloseDn,STOCK,IF(DALDARA == 3 & A2 == 0 & CloseDn,STOCK,IF(DALDARA == 4 & A3 == 0 & CloseDn,STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK,IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK,IF(DALDARA == 7 & A6 == 0 & CloseDn,STOCK,IF(DALDARA == 8 & A7 == 0 & CloseDn,STOCK,IF(DALDARA == 9 & A8 == 0 & CloseDn,STOCK,IF(DALDARA == 10 & A9 == 0 & CloseDn,STOCK,IF(DALDARA == 11 & A10 == 0 & CloseDn,STOCK,IF(DALDARA == 12 & A11 == 0 & CloseDn,STOCK,IF(DALDARA == 13 & A12 == 0 & CloseDn,STOCK,IF(DALDARA == 14 & A13 == 0 & CloseDn,STOCK,IF(DALDARA == 15 & A14 == 0 & CloseDn,STOCK,IF(DALDARA == 16 & A15 == 0 & CloseDn,STOCK,IF(DALDARA == 17 & A16 == 0 & CloseDn,STOCK,IF(DALDARA == 18 & A17 == 0 & CloseDn,STOCK,IF(DALDARA == 19 & A18 == 0 & CloseDn,STOCK,IF(DALDARA == 20 & A19 == 0 & CloseDn,STOCK,IF(DALDARA == 21 & A20 == 0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));	AA2.Name = "AA2";	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 are the bullish halves, drawn in blue: a set flag for DALDARA 2 to 21,
			// or, for DALDARA 1, a Total no lower than on the previous bar.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup,STOCK,IF(DALDARA == 2 & A1 == 1 & Closeup,STOCK,IF(DALDARA == 3 & A2 == 1 & Closeup,STOCK,IF(DALDARA == 4 & A3 == 1 & Closeup,STOCK,IF(DALDARA == 5 & A4 == 1 & Closeup,STOCK,IF(DALDARA == 6 & A5 == 1 & Closeup,STOCK,IF(DALDARA == 7 & A6 == 1 & Closeup,STOCK,IF(DALDARA == 8 & A7 == 1 & Closeup,STOCK,IF(DALDARA == 9 & A8 == 1 & Closeup,STOCK,IF(DALDARA == 10 & A9 == 1 & Closeup,STOCK,IF(DALDARA == 11 & A10 == 1 & Closeup,STOCK,IF(DALDARA == 12 & A11 == 1 & Closeup,STOCK,IF(DALDARA == 13 & A12 == 1 & Closeup,STOCK,IF(DALDARA == 14 & A13 == 1 & Closeup,STOCK,IF(DALDARA == 15 & A14 == 1 & Closeup,STOCK,IF(DALDARA == 16 & A15 == 1 & Closeup,STOCK,IF(DALDARA == 17 & A16 == 1 & Closeup,STOCK,IF(DALDARA == 18 & A17 == 1 & Closeup,STOCK,IF(DALDARA == 19 & A18 == 1 & Closeup,STOCK,IF(DALDARA == 20 & A19 == 1 & Closeup,STOCK,IF(DALDARA == 21 & A20 == 1 & Closeup,STOCK,double.NaN)))))))))))))))))))));	AA3.Name = "AA3";	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn,STOCK,IF(DALDARA == 2 & A1 == 1 & CloseDn,STOCK,IF(DALDARA == 3 & A2 == 1 & CloseDn,STOCK,IF(DALDARA == 4 & A3 == 1 & CloseDn,STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn,STOCK,IF(DALDARA == 6 & A5 == 1 & CloseDn,STOCK,IF(DALDARA == 7 & A6 == 1 & CloseDn,STOCK,IF(DALDARA == 8 & A7 == 1 & CloseDn,STOCK,IF(DALDARA == 9 & A8 == 1 & CloseDn,STOCK,IF(DALDARA == 10 & A9 == 1 & CloseDn,STOCK,IF(DALDARA == 11 & A10 == 1 & CloseDn,STOCK,IF(DALDARA == 12 & A11 == 1 & CloseDn,STOCK,IF(DALDARA == 13 & A12 == 1 & CloseDn,STOCK,IF(DALDARA == 14 & A13 == 1 & CloseDn,STOCK,IF(DALDARA == 15 & A14 == 1 & CloseDn,STOCK,IF(DALDARA == 16 & A15 == 1 & CloseDn,STOCK,IF(DALDARA == 17 & A16 == 1 & CloseDn,STOCK,IF(DALDARA == 18 & A17 == 1 & CloseDn,STOCK,IF(DALDARA == 19 & A18 == 1 & CloseDn,STOCK,IF(DALDARA == 20 & A19 == 1 & CloseDn,STOCK,IF(DALDARA == 21 & A20 == 1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));	AA4.Name = "AA4";	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The pivot colouring reads red below PLmn, gold between the lines (or on PLmn) and
			// blue at or above PLmx. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup,STOCK,double.NaN);	AA5.Name = "AA5";	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);	AA6.Name = "AA6";	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);	AA7.Name = "AA7";	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);	AA8.Name = "AA8";	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);	AA9.Name = "AA9";	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);	AA10.Name = "AA10";	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three zones to MnTK and MxTK. With Tenkan 105 and Kijun
			// 103, closes of 102, 104 and 105 colour red, gold and blue, and equal Tenkan and
			// Kijun leave no gold zone.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup,STOCK,double.NaN);	AA11.Name = "AA11";	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);	AA12.Name = "AA12";	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);	AA13.Name = "AA13";	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);	AA14.Name = "AA14";	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);	AA15.Name = "AA15";	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);	AA16.Name = "AA16";	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Value text is hidden for all sixteen colouring series.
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
			// The package holds 41 series: the bands, the Ichimoku lines and fills, the pivot
			// lines and fills, and then the sixteen AA series. MID, Base, TR, the channels, the
			// votes and Total are computed but reach the chart only through the series they feed.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,Kumo1,Kumo2,Cloud1,Cloud2,TKCross1,TKCross2,DD,DD1,WD,PL1,PL2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		
		/// <summary>
		/// Returns fixed display text that does not depend on the class name or any parameter.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		
		/// <summary>
		/// Always returns an empty string, and the package built in Run is also given an empty
		/// string.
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
