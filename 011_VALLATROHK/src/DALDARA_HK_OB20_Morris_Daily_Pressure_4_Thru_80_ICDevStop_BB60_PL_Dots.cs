/*
 * Builds one chart overlay from price bars in a single pass of Run. It draws a band around a
 * lagged typical-price average and Ichimoku-style lines, then scores how the close, Tenkan, Kijun
 * and the two Senkou spans are ordered. Seven volatility stop lines take their side from the sign
 * of that score, and it adds short pivot lines and a count of twenty smoothed bar-pressure tests.
 * The DALDARA parameter then picks which test colours the price bars through sixteen candle
 * series, each NaN where its case fails. Later series read earlier ones and the name Total is
 * reused, so the order of statements matters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class takes its inputs from the public fields below and does all its work inside Run.
	/// Run returns every drawn series in one package, and LongName and Description only supply
	/// text.
	/// </summary>
	[UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
{
	/// <summary>
	/// This is the bar window for the band average and for the STDP deviation that widens it.
	/// </summary>
	public double BBN;
	/// <summary>
	/// This multiplies the deviation for the inner band HL/LL. PZ2 does the same for the outer band
	/// HL2/LL2.
	/// </summary>
	public double PZ1;
	public double PZ2;
	/// <summary>
	/// These are the lookbacks for the Tenkan and Kijun midpoints. KIJUNPERIOD also sets the Senkou
	/// shift, the Senkou B window (twice its value) and the Chikou offset.
	/// </summary>
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	/// <summary>
	/// Any value other than 0 lets Chikou carry a shifted close. At 0, Chikou is NaN on every bar.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// This selects the candle colouring mode read by AA1 to AA16. Values outside 1 to 23 match no
	/// branch.
	/// </summary>
	public double DALDARA;

	/// <summary>
	/// The constructor only registers the seven parameters by name and sets no fields itself.
	/// </summary>
	public DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_ICDevStop_BB60_PL_Dots()
	{
		// The range arguments appear to set the default, minimum and maximum. DALDARA runs from 0 to
		// 23, matching the colouring modes handled below.
		AddParam("BBN","60","10","100");
		AddParam("Pz1","1",".8","3");
		AddParam("Pz2","2","1.8","4");
		AddParam("TenkanPeriod","9","0","100");
		AddParam("KijunPeriod","26","0","100");
		AddParam("Chikou_Plt","0","0","1");
		AddParam("DALDARA","2","0","23");
	}
	
	/// <summary>
	/// Run returns one FormulaPackage. Each value in it is a whole series over all bars, and IF,
	/// REF and the comparisons all work bar by bar.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// This assignment comes before every series expression in Run.
		DataProvider = DP; // Устанавливаем провайдер данных
		
// MID is the previous bar's BBN-bar average of (H+L+C)/3. Because of the one-bar REF, the current
// bar never feeds its own midline.
var MID = REF(MA((H + L + C) / 3, BBN), 1);
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
// The deviation added here is not lagged, unlike MID. Example: MID 100, PZ1 1 and STDP 2 give HL
// 102 and LL 98.
var HL = MID + PZ1 * STDP(CLOSE, BBN);
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");
var LL = MID - PZ1 * STDP(CLOSE, BBN);
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");
var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");
var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");
// This hides the value labels of the band lines while the lines themselves stay in the package.
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);
	// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. Example:
	// highest 110 and lowest 100 give 105.
	var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
	var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
	// The offset here is negative, the opposite sign of every other REF in this file.
	var Chikou = IF(CHIKOU_PLT==0,NaN,REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
	// SenkouA is the Tenkan/Kijun average taken KIJUNPERIOD bars back. With the default 26, each
	// bar shows the value from 26 bars earlier.
	var SenkouA = REF((Tenkan + Kijun) / 2,KIJUNPERIOD); SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
	// SenkouB is a midpoint over twice the Kijun window, 52 bars by default, also taken
	// KIJUNPERIOD bars back.
	var SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2,KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
	// MnTK and MxTK bound the Tenkan/Kijun band used by DALDARA 23. They are equal when Tenkan
	// equals Kijun.
	var MnTK = MIN(Tenkan,Kijun);MnTK.Name="MnTK";
	var MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
	// BLTK and BRTK are complements, with a tie counting as BLTK.
	var BLTK =Tenkan >= Kijun;BLTK.Name="BLTK";
	var BRTK = Tenkan < Kijun;BRTK.Name="BRTK";
	
// SMA1 to SMA5 fix the order that every chain below compares: close, Tenkan, Kijun, SenkouA,
// SenkouB.
var SMA1 = CLOSE; SMA1.Name="SMA1";
var SMA2 = Tenkan.Clone(); SMA2.Name="SMA2";
var SMA3 = Kijun.Clone(); SMA3.Name="SMA3";
var SMA4 = SenkouA.Clone(); SMA4.Name="SMA4";
var SMA5 = SenkouB.Clone(); SMA5.Name="SMA5";
	// Each chain needs four strict comparisons that put all five series into one full order, and
	// it yields its weight or 0. P10 is the order SMA1 > SMA2 > SMA3 > SMA4 > SMA5. If any two
	// series are equal on a bar, no chain can hold, so every weight is 0.
	var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0); P10.Name="P10";
	var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);Con9A.Name="Con9A";
	var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);Con9B.Name="Con9B";
	var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0);Con9C.Name="Con9C";
	var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0);Con9D.Name="Con9D";
	// Each P group adds the chains that share one weight, and the groups get smaller weights as
	// the order drifts from P10.
	var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name="P9";
	var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0);Con8A.Name="Con8A";
	var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0);Con8B.Name="Con8B";
	var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0);Con8C.Name="Con8C";
	var P8 = Con8A + Con8B + Con8C; P8.Name="P8";
	var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0);Con7A.Name="Con7A";
	var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);Con7B.Name="Con7B";
	var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);Con7C.Name="Con7C";
	var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0);Con7D.Name="Con7D";
	var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0);Con7E.Name="Con7E";
	var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0);Con7F.Name="Con7F";
	var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name="P7";
	var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0);Con6A.Name="Con6A";
	var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);Con6B.Name="Con6B";
	var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);Con6C.Name="Con6C";
	var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);Con6D.Name="Con6D";
	var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);Con6E.Name="Con6E";
	var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);Con6F.Name="Con6F";
	var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0);Con6G.Name="Con6G";
	var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name="P6";
	var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);Con5A.Name="Con5A";
	var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);Con5B.Name="Con5B";
	var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);Con5C.Name="Con5C";
	var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);Con5D.Name="Con5D";
	var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);Con5E.Name="Con5E";
	var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);Con5F.Name="Con5F";
	var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name="P5";
	var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);Con4A.Name="Con4A";
	var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);Con4B.Name="Con4B";
	var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);Con4C.Name="Con4C";
	var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);Con4D.Name="Con4D";
	var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name="P4";
	var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);Con3A.Name="Con3A";
	var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);Con3B.Name="Con3B";
	var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);Con3C.Name="Con3C";
	var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0);Con3D.Name="Con3D";
	var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0);Con3E.Name="Con3E";
	var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0);Con3F.Name="Con3F";
	var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0);Con3G.Name="Con3G";
	var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0);Con3H.Name="Con3H";
	var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0);Con3I.Name="Con3I";
	var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0);Con3J.Name="Con3J";
	var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;P3.Name="P3";
	var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);Con2A.Name="Con2A";
	var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);Con2B.Name="Con2B";
	var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);Con2C.Name="Con2C";
	var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);Con2D.Name="Con2D";
	var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0);Con2E.Name="Con2E";
	var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0);Con2F.Name="Con2F";
	var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name="P2";
	var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0);Con1A.Name="Con1A";
	var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0);Con1B.Name="Con1B";
	var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0);Con1C.Name="Con1C";
	var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0);Con1D.Name="Con1D";
	var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0);Con1E.Name="Con1E";
	var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0);Con1F.Name="Con1F";
	var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0);Con1G.Name="Con1G";
	var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0);Con1H.Name="Con1H";
	var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0);Con1I.Name="Con1I";
	var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0);Con1J.Name="Con1J";
	var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;P1.Name="P1";
	// From here on the weights are negative, for orders where SenkouB and SenkouA sit higher
	// relative to the close and Tenkan.
	var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0);ConM1A.Name="ConM1A";
	var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0);ConM1B.Name="ConM1B";
	var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0);ConM1C.Name="ConM1C";
	var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0);ConM1D.Name="ConM1D";
	var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0);ConM1E.Name="ConM1E";
	var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0);ConM1F.Name="ConM1F";
	var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0);ConM1G.Name="ConM1G";
	var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0);ConM1H.Name="ConM1H";
	var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0);ConM1I.Name="ConM1I";
	var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0);ConM1J.Name="ConM1J";
	var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;M1.Name="M1";
	var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0);ConM2A.Name="ConM2A";
	var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0);ConM2B.Name="ConM2B";
	var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0);ConM2C.Name="ConM2C";
	var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0);ConM2D.Name="ConM2D";
	var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0);ConM2E.Name="ConM2E";
	var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0);ConM2F.Name="ConM2F";
	var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;M2.Name="M2";
	var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0);ConM3A.Name="ConM3A";
	var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0);ConM3B.Name="ConM3B";
	var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0);ConM3C.Name="ConM3C";
	var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0);ConM3D.Name="ConM3D";
	var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0);ConM3E.Name="ConM3E";
	var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0);ConM3F.Name="ConM3F";
	var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0);ConM3G.Name="ConM3G";
	var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0);ConM3H.Name="ConM3H";
	var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0);ConM3I.Name="ConM3I";
	var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0);ConM3J.Name="ConM3J";
	var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;M3.Name="M3";
	var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0);ConM4A.Name="ConM4A";
	var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0);ConM4B.Name="ConM4B";
	var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0);ConM4C.Name="ConM4C";
	var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0);ConM4D.Name="ConM4D";
	var M4 = ConM4A + ConM4B + ConM4C + ConM4D;M4.Name="M4";
	var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0);ConM5A.Name="ConM5A";
	var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0);ConM5B.Name="ConM5B";
	var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0);ConM5C.Name="ConM5C";
	var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0);ConM5D.Name="ConM5D";
	var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0);ConM5E.Name="ConM5E";
	var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0);ConM5F.Name="ConM5F";
	var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;M5.Name="M5";
	var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0);ConM6A.Name="ConM6A";
	var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0);ConM6B.Name="ConM6B";
	var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0);ConM6C.Name="ConM6C";
	var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0);ConM6D.Name="ConM6D";
	var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0);ConM6E.Name="ConM6E";
	var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0);ConM6F.Name="ConM6F";
	var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0);ConM6G.Name="ConM6G";
	var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;M6.Name="M6";
	var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0);ConM7A.Name="ConM7A";
	var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0);ConM7B.Name="ConM7B";
	var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0);ConM7C.Name="ConM7C";
	var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0);ConM7D.Name="ConM7D";	
	var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0);ConM7E.Name="ConM7E";
	var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0);ConM7F.Name="ConM7F";
	var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;M7.Name="M7";
	var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0);ConM8A.Name="ConM8A";
	var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0);ConM8B.Name="ConM8B";
	var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0);ConM8C.Name="ConM8C";
	var M8 = ConM8A + ConM8B + ConM8C;M8.Name="M8";
	var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0);ConM9A.Name="ConM9A";
	var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0);ConM9B.Name="ConM9B";
	var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0);ConM9C.Name="ConM9C";
	var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0);ConM9D.Name="ConM9D";
	var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name="M9";
	// M10 is the fully reversed order, SMA5 > SMA4 > SMA3 > SMA2 > SMA1, with weight -10.
	var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10,0);M10.Name="M10";
	// Total sums every group. Each chain demands a different strict order, so a bar in the P10
	// order gets exactly 10 and a bar in the M10 order exactly -10. A bar with any tie gets 0.
	var Total= P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
	Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
	// RT is the ordering score one bar earlier. It is drawn from the score, since it is built
	// before Total is reassigned.
	var RT = REF (Total,1); RT.Name="RT";RT.SetAttrs("width2,ColorBlue");
	// AVTR averages the two-bar range, HHV(H,2) - LLV(L,2), over 20 bars. SD is the 20-bar
	// deviation of that same range.
	var AVTR = MA(HHV(H,2) - LLV(L,2),20); AVTR.Name = "AVTR";
	var SD = STD(HHV(H,2) - LLV(L,2),20); SD.Name = "SD";	
	// The BLV lines trail below highs and the BrV lines trail above lows, each at AVTR plus a
	// multiple of SD from -3 to +3. Example: H 100, AVTR 4 and SD 1 held for 20 bars give BLV7 93,
	// BLV4 96 and BLV1 99.
	var BLV7 = HHV(H- AVTR - 3 * SD,20); BLV7.Name = "BLV7";
	var BrV7 = LLV(L+ AVTR + 3 * SD,20); BrV7.Name = "BrV7";
	var BLV6 = HHV(H- AVTR - 2 * SD,20); BLV6.Name = "BLV6";
	var BrV6 = LLV(L+ AVTR + 2 * SD,20); BrV6.Name = "BrV6";
	var BLV5 = HHV(H- AVTR - SD,20); BLV5.Name = "BLV5";
	var BrV5 = LLV(L+ AVTR + SD,20); BrV5.Name = "BrV5";
	var BLV4 = HHV(H- AVTR,20); BLV4.Name = "BLV4";
	var BrV4 = LLV(L+ AVTR,20); BrV4.Name = "BrV4";
	var BLV3 = HHV(H- AVTR + SD,20); BLV3.Name = "BLV3";
	var BrV3 = LLV(L+ AVTR - SD,20); BrV3.Name = "BrV3";
	var BLV2 = HHV(H- AVTR + 2 * SD,20); BLV2.Name = "BLV2";
	var BrV2 = LLV(L+ AVTR - 2 * SD,20); BrV2.Name = "BrV2";
	// SD is never negative, so BLV1 is the highest of the BLV lines and BrV1 the lowest of the BrV
	// lines. Val1 is therefore always nearest to price.
	var BLV1 = HHV(H - AVTR + 3 * SD,20); BLV1.Name = "BLV1";
	var BrV1 = LLV(L +AVTR - 3 * SD,20); BrV1.Name = "BrV1";
	// The side follows the sign of the ordering score on each bar. A Total of 0, including any
	// tie, picks the BLV side, so the stop lines can jump when the score crosses zero.
	var Val7 = IF(Total >= 0,BLV7,BrV7); Val7.Name="Val7";Val7.SetAttrs("ColorBlack");
	var Val6 = IF(Total >= 0,BLV6,BrV6); Val6.Name="Val6"; Val6.SetAttrs("ColorBlue");
	var Val5 = IF(Total >= 0,BLV5,BrV5);Val5.Name="Val5"; Val5.SetAttrs("ColorCyan");
	var Val4 = IF(Total >= 0,BLV4,BrV4);Val4.Name="Val4"; Val4.SetAttrs("ColorRed");
	var Val3 = IF(Total >= 0,BLV3,BrV3);Val3.Name="Val3"; Val3.SetAttrs("ColorGreen");
	var Val2 =IF(Total >= 0,BLV2,BrV2);Val2.Name="Val2"; Val2.SetAttrs("ColorLime");
	var Val1 =  IF(Total >= 0,BLV1,BrV1);Val1.Name="Val1"; Val1.SetAttrs("ColorGold");

	// Each fill shades the gap between two neighbouring Val lines on every bar, since its
	// condition is the constant 1. The first two hex digits of each brush set its opacity, and the
	// rest give the colour named in the trailing comment.
	var RGN1 = FILLRGN(1,Val1,Val2);RGN1.SetAttrs("Brush#45FFD700");   //Gold #FFD700
	var RGN2 = FILLRGN(1,Val2,Val3);RGN2.SetAttrs("Brush#55ADFF2F");   //GreenYellow #ADFF2F
	var RGN3 = FILLRGN(1,Val3,Val4);RGN3.SetAttrs("Brush#35008000");   //Green #008000
	var RGN4 = FILLRGN(1,Val4,Val5);RGN4.SetAttrs("Brush#30FF0000");   //Red #FF0000
	var RGN5 = FILLRGN(1,Val5,Val6);RGN5.SetAttrs("Brush#2000FFFF");   //Cyan #00FFFF
	var RGN6 = FILLRGN(1,Val6,Val7);RGN6.SetAttrs("Brush#30D3D3D3");   //LightGray #D3D3D3	
	// This hides the labels of all seven stop lines while the lines and fills stay drawn.
	SETTEXTVISIBLE(Val7,false);SETTEXTVISIBLE(Val6,false);SETTEXTVISIBLE(Val5,false);SETTEXTVISIBLE(Val4,false);SETTEXTVISIBLE(Val3,false);SETTEXTVISIBLE(Val2,false);SETTEXTVISIBLE(Val1,false);
	
// DD is the previous bar's 3-bar typical-price average, and DD1 is that same value one bar further
// back, so together they compare two consecutive lagged points.
var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name="DD";	DD.SetAttrs("Width2,ColorDarkGreen");
var DD1 = REF(DD, 1); DD1.Name="DD1";	DD1.SetAttrs("Width2,ColorDarkGreen");
// WD is the same lagged typical-price average over 15 bars, drawn wider and in red.
var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name="WD";	WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn bound the pivot band used by DALDARA 22. Its three states are below PLmn, at or above
// PLmx, and strictly inside.
var PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
var PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
// RGN7 shades bars where DD rose and RGN8 bars where it fell. When DD equals DD1, neither region
// is filled.
var RGN7 = FILLRGN(DD>DD1,DD,DD1); RGN7.SetAttrs("Brush#5000FF00"); //Lime #00FF00	
var RGN8 = FILLRGN(DD<DD1,DD,DD1); RGN8.SetAttrs("Brush#80008000"); //Green #008000
// Each bar's pressure (H-O+C-L)/(2H-2L) lies between 0 and 1 when O and C stay within the bar. A
// zero-range bar takes 0.5 so that the division is skipped. Example: O 10, H 12, L 9 and C 11 give
// 4/6, about 0.67.
var A1 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),4)*100 >=50,1,0);A1.Name="A1";
// A1 to A20 repeat the same test with EMA periods from 4 to 80 in steps of 4. Each is 1 when the
// smoothed pressure is at least 50 percent and 0 otherwise.
var A2 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),8)*100 >=50,1,0);A2.Name="A2";
var A3 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),12)*100 >=50,1,0);A3.Name="A3";
var A4 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),16)*100 >=50,1,0);A4.Name="A4";
var A5 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),20)*100 >=50,1,0);A5.Name="A5";
var A6 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),24)*100 >=50,1,0);A6.Name="A6";
var A7 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),28)*100 >=50,1,0);A7.Name="A7";
var A8 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),32)*100 >=50,1,0);A8.Name="A8";
var A9 = IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),36)*100 >=50,1,0);A9.Name="A9";
var A10= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),40)*100 >=50,1,0);A10.Name="A10";
var A11= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),44)*100 >=50,1,0);A11.Name="A11";
var A12= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),48)*100 >=50,1,0);A12.Name="A12";
var A13= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),52)*100 >=50,1,0);A13.Name="A13";
var A14= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),56)*100 >=50,1,0);A14.Name="A14";
var A15= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),60)*100 >=50,1,0);A15.Name="A15";
var A16= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),64)*100 >=50,1,0);A16.Name="A16";
var A17= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),68)*100 >=50,1,0);A17.Name="A17";
var A18= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),72)*100 >=50,1,0);A18.Name="A18";
var A19= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),76)*100 >=50,1,0);A19.Name="A19";
var A20= IF( EMA(IF(H-L==0, 0.5,  (H-O+C-L)/(2*H-2*L)),80)*100 >=50,1,0);A20.Name="A20";
// This reassigns Total from the ordering score to the pressure count, from 0 to 20. Val1 to Val7
// were built above, so they keep the score. AA1 to AA4 come below, so under DALDARA 1 they compare the
// pressure count with its value one bar earlier. Moving any of these lines across this one changes
// which Total they read.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10+ A11+ A12+ A13+ A14+ A15+ A16+ A17+ A18+ A19+ A20;
	// The redrawn Total is the sum of the twenty 0-or-1 flags, from 0 to 20, and it replaces the
	// earlier width and colour settings.
	Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
	// TotalA is a 5-bar average of the pressure count.
	var TotalA = MA(Total,5); TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
	// Closeup counts an unchanged close as up, and CloseDn takes only strictly lower closes, so
	// the two never hold together.
	var Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
	var CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
	
	// DALDARA picks the colouring. 1 uses a falling pressure count. 2 to 21 use A1 to A20, so DALDARA n
	// reads A(n-1). 22 uses the pivot band and 23 uses the Tenkan/Kijun band. Each branch requires
	// its own DALDARA value, so at most one branch is true and the nesting order does not matter. With
	// DALDARA 0, or with DALDARA 22 or 23 here, every bar is NaN and nothing is painted by this series.
	var AA1 = IF (DALDARA==1 & Total < REF( Total, 1 ) & Closeup ,STOCK,
	IF (DALDARA==2 & A1==0 & Closeup ,STOCK,
	IF (DALDARA==3 & A2==0 & Closeup ,STOCK,
	IF (DALDARA==4 & A3==0 & Closeup ,STOCK,
	IF (DALDARA==5 & A4==0 & Closeup ,STOCK,
	IF (DALDARA==6 & A5==0 & Closeup ,STOCK,
	IF (DALDARA==7 & A6==0 & Closeup ,STOCK,
	IF (DALDARA==8 & A7==0 & Closeup ,STOCK,
	IF (DALDARA==9 & A8==0 & Closeup ,STOCK,
	IF (DALDARA==10 & A9==0 & Closeup ,STOCK,
	IF (DALDARA==11 & A10==0 & Closeup ,STOCK,
	IF (DALDARA==12 & A11==0 & Closeup ,STOCK,
	IF (DALDARA==13 & A12==0 & Closeup ,STOCK,
	IF (DALDARA==14 & A13==0 & Closeup ,STOCK,
	IF (DALDARA==15 & A14==0 & Closeup ,STOCK,
	IF (DALDARA==16 & A15==0 & Closeup ,STOCK,
	IF (DALDARA==17 & A16==0 & Closeup ,STOCK,
	IF (DALDARA==18 & A17==0 & Closeup ,STOCK,
	IF (DALDARA==19 & A18==0 & Closeup ,STOCK,
	IF (DALDARA==20 & A19==0 & Closeup ,STOCK,
	IF (DALDARA==21 & A20==0 & Closeup ,STOCK,
	NaN))))) ))))) ))))) ))))) ); AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	// This mirrors AA1 on down-closes. AA1 to AA4 split each bar by condition true or false and by
	// Closeup or CloseDn. Those two are complements, so for DALDARA 1 to 21 each bar with a prior
	// close gets exactly one of the four.
	var AA2 = IF (DALDARA==1 & Total < REF( Total, 1 ) & CloseDn ,STOCK,
	IF (DALDARA==2 & A1==0 & CloseDn ,STOCK,
	IF (DALDARA==3 & A2==0 & CloseDn ,STOCK,
	IF (DALDARA==4 & A3==0 & CloseDn ,STOCK,
	IF (DALDARA==5 & A4==0 & CloseDn ,STOCK,
	IF (DALDARA==6 & A5==0 & CloseDn ,STOCK,
	IF (DALDARA==7 & A6==0 & CloseDn ,STOCK,
	IF (DALDARA==8 & A7==0 & CloseDn ,STOCK,
	IF (DALDARA==9 & A8==0 & CloseDn ,STOCK,
	IF (DALDARA==10 & A9==0 & CloseDn ,STOCK,
	IF (DALDARA==11 & A10==0 & CloseDn ,STOCK,
	IF (DALDARA==12 & A11==0 & CloseDn ,STOCK,
	IF (DALDARA==13 & A12==0 & CloseDn ,STOCK,
	IF (DALDARA==14 & A13==0 & CloseDn ,STOCK,
	IF (DALDARA==15 & A14==0 & CloseDn ,STOCK,
	IF (DALDARA==16 & A15==0 & CloseDn ,STOCK,
	IF (DALDARA==17 & A16==0 & CloseDn ,STOCK,
	IF (DALDARA==18 & A17==0 & CloseDn ,STOCK,
	IF (DALDARA==19 & A18==0 & CloseDn ,STOCK,
	IF (DALDARA==20 & A19==0 & CloseDn ,STOCK,
	IF (DALDARA==21 & A20==0 & CloseDn ,STOCK,
	NaN))))) ))))) ))))) ))))) ); AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	// This is the bullish counterpart of AA1. Under DALDARA 1, a pressure count equal to the previous
	// bar counts as rising.
	var AA3 = IF (DALDARA==1 & Total >= REF( Total, 1 ) & Closeup ,STOCK,
	IF (DALDARA==2 & A1==1 & Closeup ,STOCK,
	IF (DALDARA==3 & A2==1 & Closeup ,STOCK,
	IF (DALDARA==4 & A3==1 & Closeup ,STOCK,
	IF (DALDARA==5 & A4==1 & Closeup ,STOCK,
	IF (DALDARA==6 & A5==1 & Closeup ,STOCK,
	IF (DALDARA==7 & A6==1 & Closeup ,STOCK,
	IF (DALDARA==8 & A7==1 & Closeup ,STOCK,
	IF (DALDARA==9 & A8==1 & Closeup ,STOCK,
	IF (DALDARA==10 & A9==1 & Closeup ,STOCK,
	IF (DALDARA==11 & A10==1 & Closeup ,STOCK,
	IF (DALDARA==12 & A11==1 & Closeup ,STOCK,
	IF (DALDARA==13 & A12==1 & Closeup ,STOCK,
	IF (DALDARA==14 & A13==1 & Closeup ,STOCK,
	IF (DALDARA==15 & A14==1 & Closeup ,STOCK,
	IF (DALDARA==16 & A15==1 & Closeup ,STOCK,
	IF (DALDARA==17 & A16==1 & Closeup ,STOCK,
	IF (DALDARA==18 & A17==1 & Closeup ,STOCK,
	IF (DALDARA==19 & A18==1 & Closeup ,STOCK,
	IF (DALDARA==20 & A19==1 & Closeup ,STOCK,
	IF (DALDARA==21 & A20==1 & Closeup ,STOCK,
	NaN))))) ))))) ))))) ))))) ); AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	// This is the bullish counterpart of AA2: a rising or flat count, or an A flag of 1, on a
	// down-close. Its blue brush fills the body, while AA3 keeps a white body.
	var AA4 = IF (DALDARA==1 & Total >= REF( Total, 1 ) & CloseDn ,STOCK,
	IF (DALDARA==2 & A1==1 & CloseDn ,STOCK,
	IF (DALDARA==3 & A2==1 & CloseDn ,STOCK,
	IF (DALDARA==4 & A3==1 & CloseDn ,STOCK,
	IF (DALDARA==5 & A4==1 & CloseDn ,STOCK,
	IF (DALDARA==6 & A5==1 & CloseDn ,STOCK,
	IF (DALDARA==7 & A6==1 & CloseDn ,STOCK,
	IF (DALDARA==8 & A7==1 & CloseDn ,STOCK,
	IF (DALDARA==9 & A8==1 & CloseDn ,STOCK,
	IF (DALDARA==10 & A9==1 & CloseDn ,STOCK,
	IF (DALDARA==11 & A10==1 & CloseDn ,STOCK,
	IF (DALDARA==12 & A11==1 & CloseDn ,STOCK,
	IF (DALDARA==13 & A12==1 & CloseDn ,STOCK,
	IF (DALDARA==14 & A13==1 & CloseDn ,STOCK,
	IF (DALDARA==15 & A14==1 & CloseDn ,STOCK,
	IF (DALDARA==16 & A15==1 & CloseDn ,STOCK,
	IF (DALDARA==17 & A16==1 & CloseDn ,STOCK,
	IF (DALDARA==18 & A17==1 & CloseDn ,STOCK,
	IF (DALDARA==19 & A18==1 & CloseDn ,STOCK,
	IF (DALDARA==20 & A19==1 & CloseDn ,STOCK,
	IF (DALDARA==21 & A20==1 & CloseDn ,STOCK,
	NaN))))) ))))) ))))) ))))) ); AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
	// DALDARA 22 sorts the close against the pivot band: red below PLmn, blue at or above PLmx,
	// gold inside. A white brush marks an up-close and a solid brush a down-close. When DD equals
	// DD1 the inside case cannot hold, so only red or blue appear.
	var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// This is the same three-state split as DALDARA 22, but against the Tenkan/Kijun band MnTK to
	// MxTK.
	var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	// When Tenkan equals Kijun, MnTK equals MxTK, so AA15 and AA16 are NaN and each bar is red or
	// blue.
	var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// This hides the value labels of all sixteen candle series so that only their painted bars
	// show.
	SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);
	SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);

// The package lists the bands, stop lines, fills, pivot lines and candle series in drawing order.
// Series such as Tenkan, Kijun and both Total values reach the chart only through the series built
// from them.
return new FormulaPackage(new FormulaData[] {
	MID, HL, LL, HL2, LL2,
	Val7, Val6, Val5, Val4, Val3, Val2, Val1,
	RGN1, RGN2, RGN3, RGN4, RGN5, RGN6,
	DD, DD1, WD, RGN7, RGN8,
	AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
	AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
	}
	
	/// <summary>
	/// This is the display name the host shows for this formula.
	/// </summary>
	public override string LongName
	{
		get { return "Clouds"; }
	}

	/// <summary>
	/// This description is the empty string.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}	
}
}
