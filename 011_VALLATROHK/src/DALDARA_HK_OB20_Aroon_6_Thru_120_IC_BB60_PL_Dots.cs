/*
 * Builds a price-chart overlay with volatility bands around a one-bar-lagged average of typical
 * price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions between them,
 * and short and long typical-price averages with a shaded ribbon. Twenty Aroon readings, with
 * periods from 6 to 120 in steps of 6, are each reduced to a 0 or 1 flag and summed into a score
 * from 0 to 100. The DALDARA parameter then picks one rule for colouring price bars: the score's
 * change, a single Aroon flag, the close against the DD/DD1 ribbon, or the close against the
 * Tenkan/Kijun pair. Run builds every series in one pass, each from earlier ones, and returns only
 * the drawable ones.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the HK category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Aroon_6_Thru_120_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length shared by the band centre average and the standard deviation of the close.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 and P2 scale the standard deviation for the inner and outer band pairs.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		/// <summary>
		/// Besides the Kijun window, this sets the Senkou shift and is doubled for the SenkouB
		/// window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 hides the Chikou line on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the bar-colouring rule: 1 uses the score's change, 2 to 21 use one Aroon flag,
		/// 22 uses the DD ribbon and 23 the Tenkan/Kijun pair, so 0, the lowest allowed value,
		/// paints no bars.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_OB20_Aroon_6_Thru_120_IC_BB60_PL_Dots()
		{
			// Each registration gives a default and then two numbers that bracket it, e.g. BBN
			// defaults to 60 between 10 and 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
// The provider is stored before any series is computed.
DataProvider = DP;
// Averages typical price (H+L+C)/3 over BBN bars and takes the prior bar's value, e.g. H 12, L 9,
// C 9 gives a typical price of 10.
FormulaData MID = REF((MA(((H + L) + C) / 3, (BBN))),(1));
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
// The deviation is of the close over the current BBN bars and is not lagged like MID; with MID
// 100, deviation 2, P1 1 and P2 2 the bands are 102/98 and 104/96.
FormulaData hl = MID + P1 * STDP(CLOSE, (BBN));
hl.Name = "HL";
hl.SetAttrs("Width2,ColorBlack");
FormulaData ll = MID - P1 * STDP(CLOSE, (BBN));
ll.Name = "LL";
ll.SetAttrs("Width2,ColorBlack");
FormulaData hl2 = MID + P2 * STDP(CLOSE, (BBN));
hl2.Name = "HL2";
hl2.SetAttrs("Width2,ColorBlack");
FormulaData ll2 = MID - P2 * STDP(CLOSE, (BBN));
ll2.Name = "LL2";
ll2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(hl,false);
SETTEXTVISIBLE(ll,false);
SETTEXTVISIBLE(hl2,false);
SETTEXTVISIBLE(ll2,false);
// Midpoint of the highest high and lowest low over the window, e.g. 110 and 100 over 9 bars give
// 105.
FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");
// The negated offset looks the opposite way from the REF(...,1) prior-bar lookups used elsewhere.
FormulaData Chikou = IF((CHIKOU_PLT == 0),double.NaN,REF(C,-KIJUNPERIOD));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");
// Lower and upper edges of the Tenkan–Kijun pair, used by the upper clouds and by mode 23.
FormulaData MnTK = MIN(Tenkan,Kijun);
MnTK.Name = "MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun);
MxTK.Name = "MxTK";
FormulaData BLTK = (Tenkan >= Kijun);
BLTK.Name = "BLTK";
FormulaData BRTK = (Tenkan < Kijun);
BRTK.Name = "BRTK";
// Average of Tenkan and Kijun, taken from KIJUNPERIOD bars back, 26 by default.
FormulaData SenkouA = REF(((Tenkan + Kijun) / 2),KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
// Uses a window of twice KIJUNPERIOD, 52 by default, with the same 26-bar shift as SenkouA.
FormulaData SenkouB = REF(((HHV(H,((2 * KIJUNPERIOD))) + LLV(L,((2 * KIJUNPERIOD)))) / 2),KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");
FormulaData MnSAB = MIN(SenkouA,SenkouB);
MnSAB.Name = "MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB);
MxSAB.Name = "MxSAB";
FormulaData BLSAB = (SenkouA >= SenkouB);
BLSAB.Name = "BLSAB";
FormulaData BRSAB = (SenkouA < SenkouB);
BRSAB.Name = "BRSAB";
// Fills only where the whole Tenkan–Kijun pair lies above both Senkou lines, or, for the red
// region, wholly below them; overlapping pairs get no upper fill.
FormulaData BLUPPERCLOUD = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
BLUPPERCLOUD.SetAttrs("Brush#307FFF00");
FormulaData REDUPPERCLOUD = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
REDUPPERCLOUD.SetAttrs("Brush#30F4A460");
// The two lower regions split on which Senkou line is higher; where they are equal neither fills.
FormulaData BLLOWERCLOUD = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
BLLOWERCLOUD.SetAttrs("Brush#300000FF");
FormulaData REDLOWERCLOUD = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
REDLOWERCLOUD.SetAttrs("Brush#30FF0000");
// Shades between Tenkan and Kijun by which is higher, again with no fill when they are equal.
FormulaData BLMIDD = FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
BLMIDD.SetAttrs("Brush#3500FFFF");
FormulaData REDMIDD = FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
REDMIDD.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);
// Three-bar average of typical price, taken from the prior bar.
FormulaData DD = REF(MA(((H + L + C) / 3),(3)),(1));
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");
// DD one bar further back, so the DD/DD1 pair shows whether that short average rose or fell.
FormulaData DD1 = REF(DD,(1));
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
// Fifteen-bar average of typical price, lagged one bar like DD.
FormulaData WD = REF(MA(((H + L + C) / 3),(15)),(1));
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");
// Top and bottom of the DD/DD1 ribbon, used by mode 22.
FormulaData PLmx = MAX(DD,DD1);
PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1);
PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// Shades the ribbon green where DD rose above DD1 and in the second colour where it fell; an
// unchanged DD leaves no fill.
FormulaData BLIC = FILLRGN((DD > DD1),DD,DD1);
BLIC.SetAttrs("Brush#5000FF00");
FormulaData REDIC = FILLRGN((DD < DD1),DD,DD1);
REDIC.SetAttrs("Brush#80008000");
// Each flag is 1 when the Aroon UP output is at least the DOWN output for that period, read
// through FML by name, and 0 otherwise.
FormulaData A1 = IF((FML("Aroon(6)[UP]") - FML("Aroon(6)[DOWN]") >= 0),1,0);
A1.Name = "A1";
FormulaData A2 = IF((FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0),1,0);
A2.Name = "A2";
FormulaData A3 = IF((FML("Aroon(18)[UP]") - FML("Aroon(18)[DOWN]") >= 0),1,0);
A3.Name = "A3";
FormulaData A4 = IF((FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0),1,0);
A4.Name = "A4";
FormulaData A5 = IF((FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0),1,0);
A5.Name = "A5";
FormulaData A6 = IF((FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0),1,0);
A6.Name = "A6";
FormulaData A7 = IF((FML("Aroon(42)[UP]") - FML("Aroon(42)[DOWN]") >= 0),1,0);
A7.Name = "A7";
FormulaData A8 = IF((FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0),1,0);
A8.Name = "A8";
FormulaData A9 = IF((FML("Aroon(54)[UP]") - FML("Aroon(54)[DOWN]") >= 0),1,0);
A9.Name = "A9";
FormulaData A10 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0),1,0);
A10.Name = "A10";
FormulaData A11 = IF((FML("Aroon(66)[UP]") - FML("Aroon(66)[DOWN]") >= 0),1,0);
A11.Name = "A11";
FormulaData A12 = IF((FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0),1,0);
A12.Name = "A12";
FormulaData A13 = IF((FML("Aroon(78)[UP]") - FML("Aroon(78)[DOWN]") >= 0),1,0);
A13.Name = "A13";
FormulaData A14 = IF((FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0),1,0);
A14.Name = "A14";
FormulaData A15 = IF((FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0),1,0);
A15.Name = "A15";
FormulaData A16 = IF((FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >= 0),1,0);
A16.Name = "A16";
FormulaData A17 = IF((FML("Aroon(102)[UP]") - FML("Aroon(102)[DOWN]") >= 0),1,0);
A17.Name = "A17";
FormulaData A18 = IF((FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >= 0),1,0);
A18.Name = "A18";
FormulaData A19 = IF((FML("Aroon(114)[UP]") - FML("Aroon(114)[DOWN]") >= 0),1,0);
A19.Name = "A19";
FormulaData A20 = IF((FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >= 0),1,0);
A20.Name = "A20";
// Twenty flags times 5 span 0 to 100, e.g. 13 flags at 1 give 65.
FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
// Five-bar simple average of the score.
FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Direction of the score against the prior bar: 65 after 60 gives 1, 55 after 60 gives -1, an
// equal score gives 0.
FormulaData BSL = IF((Total > REF(Total,(1))),1,IF((Total < REF(Total,(1))),-1,0));
BSL.Name = "BSL";
// Closeup and CloseDn are complementary; a close equal to the prior one counts as up.
FormulaData Closeup = CLOSE >= REF(CLOSE,(1));
Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE,(1));
CloseDn.Name = "CloseDn";
// With DALDARA 1 to 21 exactly one branch can match: 1 compares Total with the prior bar, 2 to 21 test
// A1 to A20 in turn, so DALDARA 2 uses the 6-period Aroon and DALDARA 21 the 120-period one. Any other DALDARA
// value leaves AA1 to AA4 NaN on every bar, so no bar is painted by them.
FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total,(1)) & Closeup,STOCK,IF((DALDARA == 2) & A1 == 0 & Closeup,STOCK,IF((DALDARA == 3) & A2 == 0 & Closeup,STOCK,IF((DALDARA == 4) & A3 == 0 & Closeup,STOCK,IF((DALDARA == 5) & A4 == 0 & Closeup,STOCK,IF((DALDARA == 6) & A5 == 0 & Closeup,STOCK,IF((DALDARA == 7) & A6 == 0 & Closeup,STOCK,IF((DALDARA == 8) & A7 == 0 & Closeup,STOCK,IF((DALDARA == 9) & A8 == 0 & Closeup,STOCK,IF((DALDARA == 10) & A9 == 0 & Closeup,STOCK,IF((DALDARA == 11) & A10 == 0 & Closeup,STOCK,IF((DALDARA == 12) & A11 == 0 & Closeup,STOCK,IF((DALDARA == 13) & A12 == 0 & Closeup,STOCK,IF((DALDARA == 14) & A13 == 0 & Closeup,STOCK,IF((DALDARA == 15) & A14 == 0 & Closeup,STOCK,IF((DALDARA == 16) & A15 == 0 & Closeup,STOCK,IF((DALDARA == 17) & A16 == 0 & Closeup,STOCK,IF((DALDARA == 18) & A17 == 0 & Closeup,STOCK,IF((DALDARA == 19) & A18 == 0 & Closeup,STOCK,IF((DALDARA == 20) & A19 == 0 & Closeup,STOCK,IF((DALDARA == 21) & A20 == 0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Mirrors AA1 with CloseDn; AA1 and AA2 split bearish bars by the direction of the close, so
// exactly one of them paints a bar when the DALDARA check is bearish.
FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total,(1)) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == 0 & CloseDn,STOCK,IF((DALDARA == 3) & A2 == 0 & CloseDn,STOCK,IF((DALDARA == 4) & A3 == 0 & CloseDn,STOCK,IF((DALDARA == 5) & A4 == 0 & CloseDn,STOCK,IF((DALDARA == 6) & A5 == 0 & CloseDn,STOCK,IF((DALDARA == 7) & A6 == 0 & CloseDn,STOCK,IF((DALDARA == 8) & A7 == 0 & CloseDn,STOCK,IF((DALDARA == 9) & A8 == 0 & CloseDn,STOCK,IF((DALDARA == 10) & A9 == 0 & CloseDn,STOCK,IF((DALDARA == 11) & A10 == 0 & CloseDn,STOCK,IF((DALDARA == 12) & A11 == 0 & CloseDn,STOCK,IF((DALDARA == 13) & A12 == 0 & CloseDn,STOCK,IF((DALDARA == 14) & A13 == 0 & CloseDn,STOCK,IF((DALDARA == 15) & A14 == 0 & CloseDn,STOCK,IF((DALDARA == 16) & A15 == 0 & CloseDn,STOCK,IF((DALDARA == 17) & A16 == 0 & CloseDn,STOCK,IF((DALDARA == 18) & A17 == 0 & CloseDn,STOCK,IF((DALDARA == 19) & A18 == 0 & CloseDn,STOCK,IF((DALDARA == 20) & A19 == 0 & CloseDn,STOCK,IF((DALDARA == 21) & A20 == 0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Bullish counterparts of AA1 and AA2: the flag is 1, or in mode 1 the score did not fall, so an
// unchanged score paints as bullish.
FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total,(1)) & Closeup,STOCK,IF((DALDARA == 2) & A1 == 1 & Closeup,STOCK,IF((DALDARA == 3) & A2 == 1 & Closeup,STOCK,IF((DALDARA == 4) & A3 == 1 & Closeup,STOCK,IF((DALDARA == 5) & A4 == 1 & Closeup,STOCK,IF((DALDARA == 6) & A5 == 1 & Closeup,STOCK,IF((DALDARA == 7) & A6 == 1 & Closeup,STOCK,IF((DALDARA == 8) & A7 == 1 & Closeup,STOCK,IF((DALDARA == 9) & A8 == 1 & Closeup,STOCK,IF((DALDARA == 10) & A9 == 1 & Closeup,STOCK,IF((DALDARA == 11) & A10 == 1 & Closeup,STOCK,IF((DALDARA == 12) & A11 == 1 & Closeup,STOCK,IF((DALDARA == 13) & A12 == 1 & Closeup,STOCK,IF((DALDARA == 14) & A13 == 1 & Closeup,STOCK,IF((DALDARA == 15) & A14 == 1 & Closeup,STOCK,IF((DALDARA == 16) & A15 == 1 & Closeup,STOCK,IF((DALDARA == 17) & A16 == 1 & Closeup,STOCK,IF((DALDARA == 18) & A17 == 1 & Closeup,STOCK,IF((DALDARA == 19) & A18 == 1 & Closeup,STOCK,IF((DALDARA == 20) & A19 == 1 & Closeup,STOCK,IF((DALDARA == 21) & A20 == 1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total,(1)) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == 1 & CloseDn,STOCK,IF((DALDARA == 3) & A2 == 1 & CloseDn,STOCK,IF((DALDARA == 4) & A3 == 1 & CloseDn,STOCK,IF((DALDARA == 5) & A4 == 1 & CloseDn,STOCK,IF((DALDARA == 6) & A5 == 1 & CloseDn,STOCK,IF((DALDARA == 7) & A6 == 1 & CloseDn,STOCK,IF((DALDARA == 8) & A7 == 1 & CloseDn,STOCK,IF((DALDARA == 9) & A8 == 1 & CloseDn,STOCK,IF((DALDARA == 10) & A9 == 1 & CloseDn,STOCK,IF((DALDARA == 11) & A10 == 1 & CloseDn,STOCK,IF((DALDARA == 12) & A11 == 1 & CloseDn,STOCK,IF((DALDARA == 13) & A12 == 1 & CloseDn,STOCK,IF((DALDARA == 14) & A13 == 1 & CloseDn,STOCK,IF((DALDARA == 15) & A14 == 1 & CloseDn,STOCK,IF((DALDARA == 16) & A15 == 1 & CloseDn,STOCK,IF((DALDARA == 17) & A16 == 1 & CloseDn,STOCK,IF((DALDARA == 18) & A17 == 1 & CloseDn,STOCK,IF((DALDARA == 19) & A18 == 1 & CloseDn,STOCK,IF((DALDARA == 20) & A19 == 1 & CloseDn,STOCK,IF((DALDARA == 21) & A20 == 1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Mode 22 colours bars by the close against the band between DD and DD1: below it, at or above its
// top, or inside it (or on PLmn).
FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup,STOCK,double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on PLmn, below PLmx, is gold in mode 22; a close equal to PLmx goes to AA7 or
// AA8 through >=.
FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 23 repeats the mode 22 layout with MnTK and MxTK as the band, so a close at or above the
// higher of Tenkan and Kijun is blue and one below the lower is red.
FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup,STOCK,double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on MnTK, below MxTK, is gold.
FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Text display is turned off for every bar-colouring series, as for the lines above.
SETTEXTVISIBLE(AA1,false);
SETTEXTVISIBLE(AA2,false);
SETTEXTVISIBLE(AA3,false);
SETTEXTVISIBLE(AA4,false);
SETTEXTVISIBLE(AA5,false);
SETTEXTVISIBLE(AA6,false);
SETTEXTVISIBLE(AA7,false);
SETTEXTVISIBLE(AA8,false);
SETTEXTVISIBLE(AA9,false);
SETTEXTVISIBLE(AA10,false);
SETTEXTVISIBLE(AA11,false);
SETTEXTVISIBLE(AA12,false);
SETTEXTVISIBLE(AA13,false);
SETTEXTVISIBLE(AA14,false);
SETTEXTVISIBLE(AA15,false);
SETTEXTVISIBLE(AA16,false);
// Returns 37 series; MnTK, MxTK, the BL/BR comparisons, Total, TotalA, BSL and the Aroon flags
// serve only as intermediates and are not in the package.
return new FormulaPackage(new FormulaData[]{
MID
,hl
,ll
,hl2
,ll2
,Tenkan
,Kijun
,Chikou
,SenkouA
,SenkouB
,BLUPPERCLOUD
,REDUPPERCLOUD
,BLLOWERCLOUD
,REDLOWERCLOUD
,BLMIDD
,REDMIDD
,DD
,DD1
,WD
,BLIC
,REDIC
,AA1
,AA2
,AA3
,AA4
,AA5
,AA6
,AA7
,AA8
,AA9
,AA10
,AA11
,AA12
,AA13
,AA14
,AA15
,AA16
},"");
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
		/// <summary>
		/// The description is empty.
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
