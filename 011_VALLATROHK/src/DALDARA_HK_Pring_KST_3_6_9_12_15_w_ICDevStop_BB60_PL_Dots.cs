/*
 * Builds a chart overlay from bar data in one Run call. It draws a lagged typical-price average
 * with two pairs of deviation bands, seven stacked stop levels whose side flips with a trend
 * score, a short pivot channel with coloured fills, and recoloured price bars. The trend score
 * puts close, Tenkan, Kijun and the two shifted spans into one strict descending order and gives
 * that order a signed score. The sign of the score decides whether the stop levels trail below
 * highs or above lows. The bar colours come from one of three modes: a weighted momentum sum of
 * smoothed rates of return, the pivot channel, or the Tenkan/Kijun pair.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategory("HK")]
public class DALDARA_HK_Pring_KST_3_6_9_12_15_w_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
{
	public double N1;
	public double N2;
	public double N3;
	public double TYPE1;
	/// <summary>
	/// Bar count for the typical-price average behind MID and for the STDP of close that sets the
	/// band widths.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier of STDP(CLOSE, BBN) for the inner bands HL and LL; PZ2 sets the outer pair HL2
	/// and LL2 the same way.
	/// </summary>
	public double PZ1;
	public double PZ2;
	/// <summary>
	/// Lookback of the highest-high/lowest-low midpoint that forms Tenkan.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Lookback of Kijun, and also the shift applied to both spans, half the lookback of SenkouB,
	/// and the forward offset of Chikou.
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// Zero leaves Chikou as NaN on every bar; any other value fills it.
	/// </summary>
	public double CHIKOU_PLT;
	public double DALDARA;
	/// <summary>
	/// Registers the user inputs by name, each followed by three numeric strings.
	/// </summary>
	public DALDARA_HK_Pring_KST_3_6_9_12_15_w_ICDevStop_BB60_PL_Dots()
	{
		AddParam("N1", "5", "2", "200", "", FormulaParamType.UNDEFINED);
		AddParam("N2", "17", "3", "400", "", FormulaParamType.UNDEFINED);
		AddParam("N3", "5", "2", "200", "", FormulaParamType.UNDEFINED);
		AddParam("Type1", "5", "1", "8", "", FormulaParamType.UNDEFINED);
		AddParam("BBN", "60", "10", "100", "", FormulaParamType.UNDEFINED);
		AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.UNDEFINED);
		AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.UNDEFINED);
		AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UNDEFINED);
		AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UNDEFINED);
		AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UNDEFINED);
		// DALDARA picks the bar colouring mode: 1 colours by momentum state, 2 by the pivot channel, 3
		// by the trend lines. Any other value, such as the default minimum 0, leaves every
		// colouring series NaN.
		AddParam("DALDARA ", "1", "0", "3", "", FormulaParamType.UNDEFINED);
	}

	/// <summary>
	/// Each statement builds a whole series from series defined above it, so a line can only refer
	/// to names assigned earlier in the method.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP) 
	{
		DataProvider = DP;


FormulaData MID ;
// Typical price (H+L+C)/3 is averaged over BBN bars, then REF(...,1) moves it back one bar, so
// each bar's centre uses only earlier bars. Example: with BBN 3 and typical prices 10, 11 and 12
// on the three bars before the current one, MID is 11.
MID = REF(MA(( H + L + C ) / 3d , BBN) , 1d );
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
FormulaData HL ;
// The width comes from STDP of CLOSE, not of typical price, and is not shifted, so the band mixes
// the previous bar's centre with the current bar's spread. Example: MID 100, PZ1 1 and STDP 2 give
// HL 102 and LL 98, and PZ2 2 would put HL2 at 104.
HL = MID + PZ1 * STDP(CLOSE , BBN);
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");
FormulaData LL ;
LL = MID - PZ1 * STDP(CLOSE , BBN);
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");
FormulaData HL2 ;
HL2 = MID + PZ2 * STDP(CLOSE , BBN);
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2 ;
LL2 = MID - PZ2 * STDP(CLOSE , BBN);
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");
// Hides the value labels of the five band lines; the lines themselves are still returned.
SETTEXTVISIBLE(MID , false);
SETTEXTVISIBLE(HL , false);
SETTEXTVISIBLE(LL , false);
SETTEXTVISIBLE(HL2 , false);
SETTEXTVISIBLE(LL2 , false);
FormulaData Tenkan ;
// Midpoint of the highest high and lowest low over TENKANPERIOD bars; Kijun does the same over
// KIJUNPERIOD. Example: a 9-bar high of 110 and low of 100 give 105.
Tenkan = ( HHV(H , TENKANPERIOD) + LLV(L , TENKANPERIOD) ) / 2d;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun ;
Kijun = ( HHV(H , KIJUNPERIOD) + LLV(L , KIJUNPERIOD) ) / 2d;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");
FormulaData Chikou ;
// REF with a negative offset reads KIJUNPERIOD bars ahead, so with plotting switched on, each bar
// holds a later close.
Chikou = IF(CHIKOU_PLT == 0d , double.NaN , REF(C , -KIJUNPERIOD));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");
FormulaData SenkouA ;
// The average of Tenkan and Kijun, taken from KIJUNPERIOD bars back. SenkouB uses the midpoint
// over twice that lookback with the same shift, so with the default 26 it spans 52 bars of highs
// and lows.
SenkouA = REF(( Tenkan + Kijun ) / 2d , KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
FormulaData SenkouB ;
SenkouB = REF(( HHV(H , 2d * KIJUNPERIOD) + LLV(L , 2d * KIJUNPERIOD) ) / 2d , KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");
FormulaData MnTK ;
// The lower and upper of Tenkan and Kijun bound the middle zone that colouring mode 3 tests the
// close against.
MnTK = MIN(Tenkan , Kijun);
MnTK.Name = "MnTK";
FormulaData MxTK ;
MxTK = MAX(Tenkan , Kijun);
MxTK.Name = "MxTK";
FormulaData BLTK ;
BLTK = Tenkan >= Kijun;
BLTK.Name = "BLTK";
FormulaData BRTK ;
BRTK = Tenkan < Kijun;
BRTK.Name = "BRTK";
FormulaData SMA1 ;
// SMA1 to SMA5 are just the five lines being ranked: close, Tenkan, Kijun, SenkouA and SenkouB. No
// averaging happens here.
SMA1 = CLOSE;
SMA1.Name = "SMA1";
FormulaData SMA2 ;
SMA2 = Tenkan.Clone();
SMA2.Name = "SMA2";
FormulaData SMA3 ;
SMA3 = Kijun.Clone();
SMA3.Name = "SMA3";
FormulaData SMA4 ;
SMA4 = SenkouA.Clone();
SMA4.Name = "SMA4";
FormulaData SMA5 ;
SMA5 = SenkouB.Clone();
SMA5.Name = "SMA5";
FormulaData P10 ;
// Each Con and P term tests one strict descending order of all five lines. Because > binds tighter
// than &, the chain reads as four adjacent comparisons joined by &. Close above Tenkan above Kijun
// above SenkouA above SenkouB scores 10, for example 105 > 104 > 103 > 102 > 101.
P10 = IF(( SMA1 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 , 10d , 0d);
P10.Name = "P10";
FormulaData Con9A ;
// The four 9-point orders are exactly the four ways to swap one adjacent pair in the 10-point
// order. Con9A exchanges only SenkouA and SenkouB, Con9B Tenkan and Kijun, Con9C close and Tenkan,
// and Con9D Kijun and SenkouA.
Con9A = IF(( SMA1 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 , 9d , 0d);
Con9A.Name = "Con9A";
FormulaData Con9B ;
Con9B = IF(( SMA1 > SMA3 ) & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 , 9d , 0d);
Con9B.Name = "Con9B";
FormulaData Con9C ;
Con9C = IF(( SMA2 > SMA1 ) & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 , 9d , 0d);
Con9C.Name = "Con9C";
FormulaData Con9D ;
Con9D = IF(( SMA1 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 , 9d , 0d);
Con9D.Name = "Con9D";
FormulaData P9 ;
// Each group sum adds the matching score or zero. Five distinct values have only one descending
// order, so on any bar only conditions testing that order can be nonzero.
P9 = Con9A + Con9B + Con9C + Con9D;
P9.Name = "P9";
FormulaData Con8A ;
Con8A = IF(( SMA1 > SMA3 ) & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 , 8d , 0d);
Con8A.Name = "Con8A";
FormulaData Con8B ;
Con8B = IF(( SMA2 > SMA1 ) & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 , 8d , 0d);
Con8B.Name = "Con8B";
FormulaData Con8C ;
Con8C = IF(( SMA2 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 , 8d , 0d);
Con8C.Name = "Con8C";
FormulaData P8 ;
P8 = Con8A + Con8B + Con8C;
P8.Name = "P8";
FormulaData Con7A ;
Con7A = IF(( SMA1 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 , 7d , 0d);
Con7A.Name = "Con7A";
FormulaData Con7B ;
Con7B = IF(( SMA2 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 , 7d , 0d);
Con7B.Name = "Con7B";
FormulaData Con7C ;
Con7C = IF(( SMA3 > SMA1 ) & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 , 7d , 0d);
Con7C.Name = "Con7C";
FormulaData Con7D ;
Con7D = IF(( SMA1 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 , 7d , 0d);
Con7D.Name = "Con7D";
FormulaData Con7E ;
Con7E = IF(( SMA1 > SMA3 ) & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 , 7d , 0d);
Con7E.Name = "Con7E";
FormulaData Con7F ;
Con7F = IF(( SMA1 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 , 7d , 0d);
Con7F.Name = "Con7F";
FormulaData P7 ;
P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
P7.Name = "P7";
FormulaData Con6A ;
Con6A = IF(( SMA2 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 , 6d , 0d);
Con6A.Name = "Con6A";
FormulaData Con6B ;
Con6B = IF(( SMA2 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 , 6d , 0d);
Con6B.Name = "Con6B";
FormulaData Con6C ;
Con6C = IF(( SMA3 > SMA1 ) & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 , 6d , 0d);
Con6C.Name = "Con6C";
FormulaData Con6D ;
Con6D = IF(( SMA3 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 , 6d , 0d);
Con6D.Name = "Con6D";
FormulaData Con6E ;
Con6E = IF(( SMA1 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 , 6d , 0d);
Con6E.Name = "Con6E";
FormulaData Con6F ;
Con6F = IF(( SMA1 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 , 6d , 0d);
Con6F.Name = "Con6F";
FormulaData Con6G ;
Con6G = IF(( SMA2 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 , 6d , 0d);
Con6G.Name = "Con6G";
FormulaData P6 ;
P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
P6.Name = "P6";
FormulaData Con5A ;
Con5A = IF(( SMA1 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 , 5d , 0d);
Con5A.Name = "Con5A";
FormulaData Con5B ;
Con5B = IF(( SMA3 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 , 5d , 0d);
Con5B.Name = "Con5B";
FormulaData Con5C ;
Con5C = IF(( SMA2 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 , 5d , 0d);
Con5C.Name = "Con5C";
FormulaData Con5D ;
Con5D = IF(( SMA3 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 , 5d , 0d);
Con5D.Name = "Con5D";
FormulaData Con5E ;
Con5E = IF(( SMA1 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 , 5d , 0d);
Con5E.Name = "Con5E";
FormulaData Con5F ;
Con5F = IF(( SMA2 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 , 5d , 0d);
Con5F.Name = "Con5F";
FormulaData P5 ;
P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
P5.Name = "P5";
FormulaData Con4A ;
Con4A = IF(( SMA1 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 , 4d , 0d);
Con4A.Name = "Con4A";
FormulaData Con4B ;
Con4B = IF(( SMA1 > SMA3 ) & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 , 4d , 0d);
Con4B.Name = "Con4B";
FormulaData Con4C ;
Con4C = IF(( SMA2 > SMA3 ) & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 , 4d , 0d);
Con4C.Name = "Con4C";
FormulaData Con4D ;
Con4D = IF(( SMA4 > SMA1 ) & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 , 4d , 0d);
Con4D.Name = "Con4D";
FormulaData P4 ;
P4 = Con4A + Con4B + Con4C + Con4D;
P4.Name = "P4";
FormulaData Con3A ;
Con3A = IF(( SMA1 > SMA5 ) & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 , 3d , 0d);
Con3A.Name = "Con3A";
FormulaData Con3B ;
Con3B = IF(( SMA3 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 , 3d , 0d);
Con3B.Name = "Con3B";
FormulaData Con3C ;
Con3C = IF(( SMA1 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 , 3d , 0d);
Con3C.Name = "Con3C";
FormulaData Con3D ;
Con3D = IF(( SMA1 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 , 3d , 0d);
Con3D.Name = "Con3D";
FormulaData Con3E ;
Con3E = IF(( SMA3 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 , 3d , 0d);
Con3E.Name = "Con3E";
FormulaData Con3F ;
Con3F = IF(( SMA1 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 , 3d , 0d);
Con3F.Name = "Con3F";
FormulaData Con3G ;
Con3G = IF(( SMA2 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 , 3d , 0d);
Con3G.Name = "Con3G";
FormulaData Con3H ;
Con3H = IF(( SMA2 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 , 3d , 0d);
Con3H.Name = "Con3H";
FormulaData Con3I ;
Con3I = IF(( SMA4 > SMA1 ) & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 , 3d , 0d);
Con3I.Name = "Con3I";
FormulaData Con3J ;
Con3J = IF(( SMA4 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 , 3d , 0d);
Con3J.Name = "Con3J";
FormulaData P3 ;
P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
P3.Name = "P3";
FormulaData Con2A ;
Con2A = IF(( SMA2 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 , 2d , 0d);
Con2A.Name = "Con2A";
FormulaData Con2B ;
Con2B = IF(( SMA2 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 , 2d , 0d);
Con2B.Name = "Con2B";
FormulaData Con2C ;
Con2C = IF(( SMA3 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 , 2d , 0d);
Con2C.Name = "Con2C";
FormulaData Con2D ;
Con2D = IF(( SMA1 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 , 2d , 0d);
Con2D.Name = "Con2D";
FormulaData Con2E ;
Con2E = IF(( SMA3 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 , 2d , 0d);
Con2E.Name = "Con2E";
FormulaData Con2F ;
Con2F = IF(( SMA4 > SMA1 ) & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 , 2d , 0d);
Con2F.Name = "Con2F";
FormulaData P2 ;
P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
P2.Name = "P2";
FormulaData Con1A ;
Con1A = IF(( SMA3 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 , 1d , 0d);
Con1A.Name = "Con1A";
FormulaData Con1B ;
Con1B = IF(( SMA1 > SMA5 ) & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 , 1d , 0d);
Con1B.Name = "Con1B";
FormulaData Con1C ;
Con1C = IF(( SMA2 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 , 1d , 0d);
Con1C.Name = "Con1C";
FormulaData Con1D ;
Con1D = IF(( SMA3 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 , 1d , 0d);
Con1D.Name = "Con1D";
FormulaData Con1E ;
Con1E = IF(( SMA1 > SMA5 ) & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 , 1d , 0d);
Con1E.Name = "Con1E";
FormulaData Con1F ;
Con1F = IF(( SMA1 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 , 1d , 0d);
Con1F.Name = "Con1F";
FormulaData Con1G ;
Con1G = IF(( SMA3 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 , 1d , 0d);
Con1G.Name = "Con1G";
FormulaData Con1H ;
Con1H = IF(( SMA4 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 , 1d , 0d);
Con1H.Name = "Con1H";
FormulaData Con1I ;
Con1I = IF(( SMA4 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 , 1d , 0d);
Con1I.Name = "Con1I";
FormulaData Con1J ;
Con1J = IF(( SMA4 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 , 1d , 0d);
Con1J.Name = "Con1J";
FormulaData P1 ;
P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
P1.Name = "P1";
FormulaData ConM1A ;
ConM1A = IF(( SMA5 > SMA1 ) & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 , -1d , 0d);
ConM1A.Name = "ConM1A";
FormulaData ConM1B ;
ConM1B = IF(( SMA5 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 , -1d , 0d);
ConM1B.Name = "ConM1B";
FormulaData ConM1C ;
ConM1C = IF(( SMA3 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 , -1d , 0d);
ConM1C.Name = "ConM1C";
FormulaData ConM1D ;
ConM1D = IF(( SMA5 > SMA1 ) & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 , -1d , 0d);
ConM1D.Name = "ConM1D";
FormulaData ConM1E ;
ConM1E = IF(( SMA2 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 , -1d , 0d);
ConM1E.Name = "ConM1E";
FormulaData ConM1F ;
ConM1F = IF(( SMA3 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 , -1d , 0d);
ConM1F.Name = "ConM1F";
FormulaData ConM1G ;
ConM1G = IF(( SMA2 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 , -1d , 0d);
ConM1G.Name = "ConM1G";
FormulaData ConM1H ;
ConM1H = IF(( SMA2 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 , -1d , 0d);
ConM1H.Name = "ConM1H";
FormulaData ConM1I ;
ConM1I = IF(( SMA3 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 , -1d , 0d);
ConM1I.Name = "ConM1I";
FormulaData ConM1J ;
ConM1J = IF(( SMA4 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 , -1d , 0d);
ConM1J.Name = "ConM1J";
FormulaData M1 ;
M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
M1.Name = "M1";
FormulaData ConM2A ;
ConM2A = IF(( SMA5 > SMA2 ) & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 , -2d , 0d);
ConM2A.Name = "ConM2A";
FormulaData ConM2B ;
ConM2B = IF(( SMA3 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 , -2d , 0d);
ConM2B.Name = "ConM2B";
FormulaData ConM2C ;
ConM2C = IF(( SMA3 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 , -2d , 0d);
ConM2C.Name = "ConM2C";
FormulaData ConM2D ;
ConM2D = IF(( SMA2 > SMA5 ) & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 , -2d , 0d);
ConM2D.Name = "ConM2D";
FormulaData ConM2E ;
ConM2E = IF(( SMA4 > SMA1 ) & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 , -2d , 0d);
ConM2E.Name = "ConM2E";
FormulaData ConM2F ;
ConM2F = IF(( SMA4 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 , -2d , 0d);
ConM2F.Name = "ConM2F";
FormulaData M2 ;
M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
M2.Name = "M2";
FormulaData ConM3A ;
ConM3A = IF(( SMA5 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 , -3d , 0d);
ConM3A.Name = "ConM3A";
FormulaData ConM3B ;
ConM3B = IF(( SMA5 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 , -3d , 0d);
ConM3B.Name = "ConM3B";
FormulaData ConM3C ;
ConM3C = IF(( SMA5 > SMA1 ) & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 , -3d , 0d);
ConM3C.Name = "ConM3C";
FormulaData ConM3D ;
ConM3D = IF(( SMA2 > SMA5 ) & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 , -3d , 0d);
ConM3D.Name = "ConM3D";
FormulaData ConM3E ;
ConM3E = IF(( SMA3 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 , -3d , 0d);
ConM3E.Name = "ConM3E";
FormulaData ConM3F ;
ConM3F = IF(( SMA5 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 , -3d , 0d);
ConM3F.Name = "ConM3F";
FormulaData ConM3G ;
ConM3G = IF(( SMA2 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 , -3d , 0d);
ConM3G.Name = "ConM3G";
FormulaData ConM3H ;
ConM3H = IF(( SMA3 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 , -3d , 0d);
ConM3H.Name = "ConM3H";
FormulaData ConM3I ;
ConM3I = IF(( SMA4 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 , -3d , 0d);
ConM3I.Name = "ConM3I";
FormulaData ConM3J ;
ConM3J = IF(( SMA4 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 , -3d , 0d);
ConM3J.Name = "ConM3J";
FormulaData M3 ;
M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
M3.Name = "M3";
FormulaData ConM4A ;
ConM4A = IF(( SMA5 > SMA3 ) & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 , -4d , 0d);
ConM4A.Name = "ConM4A";
FormulaData ConM4B ;
ConM4B = IF(( SMA5 > SMA1 ) & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 , -4d , 0d);
ConM4B.Name = "ConM4B";
FormulaData ConM4C ;
ConM4C = IF(( SMA2 > SMA5 ) & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 , -4d , 0d);
ConM4C.Name = "ConM4C";
FormulaData ConM4D ;
ConM4D = IF(( SMA4 > SMA3 ) & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 , -4d , 0d);
ConM4D.Name = "ConM4D";
FormulaData M4 ;
M4 = ConM4A + ConM4B + ConM4C + ConM4D;
M4.Name = "M4";
FormulaData ConM5A ;
ConM5A = IF(( SMA5 > SMA3 ) & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 , -5d , 0d);
ConM5A.Name = "ConM5A";
FormulaData ConM5B ;
ConM5B = IF(( SMA3 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 , -5d , 0d);
ConM5B.Name = "ConM5B";
FormulaData ConM5C ;
ConM5C = IF(( SMA5 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 , -5d , 0d);
ConM5C.Name = "ConM5C";
FormulaData ConM5D ;
ConM5D = IF(( SMA3 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 , -5d , 0d);
ConM5D.Name = "ConM5D";
FormulaData ConM5E ;
ConM5E = IF(( SMA4 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 , -5d , 0d);
ConM5E.Name = "ConM5E";
FormulaData ConM5F ;
ConM5F = IF(( SMA4 > SMA2 ) & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 , -5d , 0d);
ConM5F.Name = "ConM5F";
FormulaData M5 ;
M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
M5.Name = "M5";
FormulaData ConM6A ;
ConM6A = IF(( SMA5 > SMA2 ) & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 , -6d , 0d);
ConM6A.Name = "ConM6A";
FormulaData ConM6B ;
ConM6B = IF(( SMA3 > SMA5 ) & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 , -6d , 0d);
ConM6B.Name = "ConM6B";
FormulaData ConM6C ;
ConM6C = IF(( SMA3 > SMA4 ) & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 , -6d , 0d);
ConM6C.Name = "ConM6C";
FormulaData ConM6D ;
ConM6D = IF(( SMA5 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 , -6d , 0d);
ConM6D.Name = "ConM6D";
FormulaData ConM6E ;
ConM6E = IF(( SMA4 > SMA5 ) & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 , -6d , 0d);
ConM6E.Name = "ConM6E";
FormulaData ConM6F ;
ConM6F = IF(( SMA4 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 , -6d , 0d);
ConM6F.Name = "ConM6F";
FormulaData ConM6G ;
ConM6G = IF(( SMA4 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 , -6d , 0d);
ConM6G.Name = "ConM6G";
FormulaData M6 ;
M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
M6.Name = "M6";
FormulaData ConM7A ;
ConM7A = IF(( SMA5 > SMA3 ) & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 , -7d , 0d);
ConM7A.Name = "ConM7A";
FormulaData ConM7B ;
ConM7B = IF(( SMA5 > SMA2 ) & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 , -7d , 0d);
ConM7B.Name = "ConM7B";
FormulaData ConM7C ;
ConM7C = IF(( SMA3 > SMA5 ) & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 , -7d , 0d);
ConM7C.Name = "ConM7C";
FormulaData ConM7D ;
ConM7D = IF(( SMA5 > SMA4 ) & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 , -7d , 0d);
ConM7D.Name = "ConM7D";
FormulaData ConM7E ;
ConM7E = IF(( SMA5 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 , -7d , 0d);
ConM7E.Name = "ConM7E";
FormulaData ConM7F ;
ConM7F = IF(( SMA4 > SMA3 ) & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 , -7d , 0d);
ConM7F.Name = "ConM7F";
FormulaData M7 ;
M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
M7.Name = "M7";
FormulaData ConM8A ;
ConM8A = IF(( SMA5 > SMA3 ) & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 , -8d , 0d);
ConM8A.Name = "ConM8A";
FormulaData ConM8B ;
ConM8B = IF(( SMA4 > SMA5 ) & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 , -8d , 0d);
ConM8B.Name = "ConM8B";
FormulaData ConM8C ;
ConM8C = IF(( SMA4 > SMA5 ) & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 , -8d , 0d);
ConM8C.Name = "ConM8C";
FormulaData M8 ;
M8 = ConM8A + ConM8B + ConM8C;
M8.Name = "M8";
FormulaData ConM9A ;
ConM9A = IF(( SMA5 > SMA3 ) & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 , -9d , 0d);
ConM9A.Name = "ConM9A";
FormulaData ConM9B ;
ConM9B = IF(( SMA5 > SMA4 ) & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 , -9d , 0d);
ConM9B.Name = "ConM9B";
FormulaData ConM9C ;
ConM9C = IF(( SMA5 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 , -9d , 0d);
ConM9C.Name = "ConM9C";
FormulaData ConM9D ;
ConM9D = IF(( SMA4 > SMA5 ) & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 , -9d , 0d);
ConM9D.Name = "ConM9D";
FormulaData M9 ;
M9 = ConM9A + ConM9B + ConM9C + ConM9D;
M9.Name = "M9";
FormulaData M10 ;
// The full reverse of the 10-point order, SenkouB above SenkouA above Kijun above Tenkan above
// close, scores -10.
M10 = IF(( SMA5 > SMA4 ) & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 , -10d , 0d);
M10.Name = "M10";
FormulaData Total ;
// The M1 to M10 groups carry negative scores and are added together with P1 to P10. Every
// comparison is strict, so on a bar where any two of the five lines are equal no chain holds and
// Total is 0. The stop levels below treat a Total of 0 like a positive score, and Total is also 0
// for any order that no condition lists.
Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
FormulaData RT ;
RT = REF(Total , 1d);
RT.Name = "RT";
RT.SetAttrs("width2,ColorBlue");
FormulaData AVTR ;
// 20-bar average of the two-bar range, which is the highest high minus the lowest low over the
// current and previous bar. SD is the 20-bar STD of the same range. Example: highs 12 and 13 with
// lows 10 and 11 give a range of 3.
AVTR = MA(HHV(H , 2d) - LLV(L , 2d) , 20d);
AVTR.Name = "AVTR";
FormulaData SD ;
SD = STD(HHV(H , 2d) - LLV(L , 2d) , 20d);
SD.Name = "SD";
FormulaData BLV7 ;
// Long levels take the 20-bar highest of H minus AVTR, shifted by a multiple of SD: -3 SD for
// BLV7, 0 for BLV4 and +3 SD for BLV1. Short levels mirror this with the 20-bar lowest of L plus
// AVTR. Example: H 100, AVTR 4 and SD 1 give candidates 99 down to 93 for BLV1 to BLV7 on that
// bar.
BLV7 = HHV(H - AVTR - 3d * SD , 20d);
BLV7.Name = "BLV7";
FormulaData BrV7 ;
BrV7 = LLV(L + AVTR + 3d * SD , 20d);
BrV7.Name = "BrV7";
FormulaData BLV6 ;
BLV6 = HHV(H - AVTR - 2d * SD , 20d);
BLV6.Name = "BLV6";
FormulaData BrV6 ;
BrV6 = LLV(L + AVTR + 2d * SD , 20d);
BrV6.Name = "BrV6";
FormulaData BLV5 ;
BLV5 = HHV(H - AVTR - SD , 20d);
BLV5.Name = "BLV5";
FormulaData BrV5 ;
BrV5 = LLV(L + AVTR + SD , 20d);
BrV5.Name = "BrV5";
FormulaData BLV4 ;
// SD is never negative, so on every bar the candidate for a lower-numbered long level is at least
// that of the next one. That keeps BLV1 >= BLV2 >= ... >= BLV7 and BrV1 <= ... <= BrV7 after the
// 20-bar extremes.
BLV4 = HHV(H - AVTR , 20d);
BLV4.Name = "BLV4";
FormulaData BrV4 ;
BrV4 = LLV(L + AVTR , 20d);
BrV4.Name = "BrV4";
FormulaData BLV3 ;
BLV3 = HHV(H - AVTR + SD , 20d);
BLV3.Name = "BLV3";
FormulaData BrV3 ;
BrV3 = LLV(L + AVTR - SD , 20d);
BrV3.Name = "BrV3";
FormulaData BLV2 ;
BLV2 = HHV(H - AVTR + 2d * SD , 20d);
BLV2.Name = "BLV2";
FormulaData BrV2 ;
BrV2 = LLV(L + AVTR - 2d * SD , 20d);
BrV2.Name = "BrV2";
FormulaData BLV1 ;
BLV1 = HHV(H - AVTR + 3d * SD , 20d);
BLV1.Name = "BLV1";
FormulaData BrV1 ;
BrV1 = LLV(L + AVTR - 3d * SD , 20d);
BrV1.Name = "BrV1";
FormulaData Val7 ;
// A Total of 0 or more picks the long level and a negative Total picks the short level. All seven
// lines therefore jump from below the highs to above the lows on the bar where the score turns
// negative.
Val7 = IF(Total >= 0d , BLV7 , BrV7);
Val7.Name = "Val7";
Val7.SetAttrs("ColorBlack");
FormulaData Val6 ;
Val6 = IF(Total >= 0d , BLV6 , BrV6);
Val6.Name = "Val6";
Val6.SetAttrs("ColorBlue");
FormulaData Val5 ;
Val5 = IF(Total >= 0d , BLV5 , BrV5);
Val5.Name = "Val5";
Val5.SetAttrs("ColorCyan");
FormulaData Val4 ;
Val4 = IF(Total >= 0d , BLV4 , BrV4);
Val4.Name = "Val4";
Val4.SetAttrs("ColorRed");
FormulaData Val3 ;
Val3 = IF(Total >= 0d , BLV3 , BrV3);
Val3.Name = "Val3";
Val3.SetAttrs("ColorGreen");
FormulaData Val2 ;
Val2 = IF(Total >= 0d , BLV2 , BrV2);
Val2.Name = "Val2";
Val2.SetAttrs("ColorLime");
FormulaData Val1 ;
Val1 = IF(Total >= 0d , BLV1 , BrV1);
Val1.Name = "Val1";
Val1.SetAttrs("ColorGold");
FormulaData Val8 ;
// A constant condition of 1 fills every bar between adjacent levels, from Val1 to Val2 here
// through Val6 to Val7, each band with its own brush.
Val8 = FILLRGN(1d , Val1 , Val2);
Val8.SetAttrs("Brush#45FFD700");
FormulaData Val9 ;
Val9 = FILLRGN(1d , Val2 , Val3);
Val9.SetAttrs("Brush#55ADFF2F");
FormulaData Val10 ;
Val10 = FILLRGN(1d , Val3 , Val4);
Val10.SetAttrs("Brush#35008000");
FormulaData Val11 ;
Val11 = FILLRGN(1d , Val4 , Val5);
Val11.SetAttrs("Brush#30FF0000");
FormulaData Val12 ;
Val12 = FILLRGN(1d , Val5 , Val6);
Val12.SetAttrs("Brush#2000FFFF");
FormulaData Val13 ;
Val13 = FILLRGN(1d , Val6 , Val7);
Val13.SetAttrs("Brush#30D3D3D3");
// Hides the value labels of the seven level lines so only the lines and fills show.
SETTEXTVISIBLE(Val7 , false);
SETTEXTVISIBLE(Val6 , false);
SETTEXTVISIBLE(Val5 , false);
SETTEXTVISIBLE(Val4 , false);
SETTEXTVISIBLE(Val3 , false);
SETTEXTVISIBLE(Val2 , false);
SETTEXTVISIBLE(Val1 , false);
FormulaData DD ;
// DD is the 3-bar typical-price average from one bar back, and DD1 is DD one more bar back, so
// together they draw on the four bars before the current one. WD is the 15-bar version, also
// shifted one bar.
DD = REF(MA(( H + L + C ) / 3d , 3d) , 1d );
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1 ;
DD1 = REF(DD , 1d);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD ;
WD = REF(MA(( H + L + C ) / 3d , 15d) , 1d );
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");
FormulaData PLmx ;
// The upper and lower of DD and DD1 form the pivot channel that colouring mode 2 tests the close
// against.
PLmx = MAX(DD , DD1);
PLmx.Name = "PLmx";
FormulaData PLmn ;
PLmn = MIN(DD , DD1);
PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD , false);
SETTEXTVISIBLE(DD1 , false);
SETTEXTVISIBLE(WD , false);
FormulaData PLa ;
// Fills between DD and DD1 with this brush while DD is above DD1, and with PLr's brush while it is
// below. On a bar where they are equal, neither condition holds and nothing is filled.
PLa = FILLRGN(DD > DD1 , DD , DD1);
PLa.SetAttrs("Brush#5000FF00");
FormulaData PLr ;
PLr = FILLRGN(DD < DD1 , DD , DD1);
PLr.SetAttrs("Brush#80008000");
FormulaData KST ;
// Each term is ROR of close over n bars, smoothed by an EMA of the same n, with weights 1 to 5 for
// n = 3, 6, 9, 12 and 15. The weights add up to 15, so the division gives a weighted mean.
// Example: if every smoothed term is 2, KST is (2+4+6+8+10)/15 = 2.
KST = ( EMA(ROR(C , 3d) , 3d) * 1d + EMA(ROR(C , 6d) , 6d) * 2d + EMA(ROR(C , 9d) , 9d) * 3d + EMA(ROR(C , 12d) , 12d) * 4d + EMA(ROR(C , 15d) , 15d) * 5d ) / 15d;
KST.Name = "KST";
FormulaData Con1 ;
Con1 = KST >= 0d;
Con1.Name = "Con1";
FormulaData Con2 ;
Con2 = KST < 0d;
Con2.Name = "Con2";
FormulaData Con3 ;
// Con3 and Con4 compare KST with its value on the previous bar. On a bar where KST is unchanged
// both are false, so none of the four momentum states is set and mode 1 draws no coloured bar
// there.
Con3 = KST > REF(KST , 1d);
Con3.Name = "Con3";
FormulaData Con4 ;
Con4 = KST < REF(KST , 1d);
Con4.Name = "Con4";
FormulaData BullRise ;
// Sign and direction give four exclusive momentum states: at or above zero and rising, at or above
// zero and falling, below zero and falling, and below zero and rising.
BullRise = IF(Con1 & Con3 , 1d , 0d);
BullRise.Name = "BullRise";
BullRise.SetAttrs(" Width2,ColorLime");
FormulaData BullFall ;
BullFall = IF(Con1 & Con4 , 1d , 0d);
BullFall.Name = "BullFall";
BullFall.SetAttrs(" Width2,ColorGreen");
FormulaData BearFall ;
BearFall = IF(Con2 & Con4 , 1d , 0d);
BearFall.Name = "BearFall";
BearFall.SetAttrs(" Width2,ColorRed");
FormulaData BearRise ;
BearRise = IF(Con2 & Con3 , 1d , 0d);
BearRise.Name = "BearRise";
BearRise.SetAttrs(" Width2,ColorDarkRed");
FormulaData Closeup ;
// A close equal to the previous close counts as up, so every bar with a previous close falls into
// exactly one of Closeup and CloseDn.
Closeup = CLOSE >= REF(CLOSE , 1d);
Closeup.Name = "Closeup";
FormulaData CloseDn ;
CloseDn = CLOSE < REF(CLOSE , 1d);
CloseDn.Name = "CloseDn";
FormulaData AA1 ;
// Each AA series shows STOCK only where the mode, the state and the close direction all match, and
// NaN elsewhere. Within a chosen mode the states and directions are exclusive, so at most one AA
// series draws any given bar.
AA1 = IF(( DALDARA == 1d ) & BullFall == 1d & Closeup , STOCK , double.NaN);
AA1.Name = "AA1";
// A white brush marks an up-close bar; the down-close twin uses a brush matching its outline
// colour.
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
FormulaData AA2 ;
AA2 = IF(( DALDARA == 1d ) & BullFall == 1d & CloseDn , STOCK , double.NaN);
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
FormulaData AA3 ;
AA3 = IF(( DALDARA == 1d ) & BullRise == 1d & Closeup , STOCK , double.NaN);
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
FormulaData AA4 ;
AA4 = IF(( DALDARA == 1d ) & BullRise == 1d & CloseDn , STOCK , double.NaN);
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
FormulaData AA5 ;
AA5 = IF(( DALDARA == 1d ) & BearFall == 1d & Closeup , STOCK , double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA6 ;
AA6 = IF(( DALDARA == 1d ) & BearFall == 1d & CloseDn , STOCK , double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA7 ;
AA7 = IF(( DALDARA == 1d ) & BearRise == 1d & Closeup , STOCK , double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA8 ;
AA8 = IF(( DALDARA == 1d ) & BearRise == 1d & CloseDn , STOCK , double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA9 ;
// Mode 2 splits closes into three exclusive zones against the pivot channel: below PLmn is red, at
// or above PLmx is blue, and in between is gold. When DD equals DD1, PLmn equals PLmx and the gold
// zone is empty.
AA9 = IF(( DALDARA == 2d ) & CLOSE < PLmn & Closeup , STOCK , double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA10 ;
AA10 = IF(( DALDARA == 2d ) & CLOSE < PLmn & CloseDn , STOCK , double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA11 ;
AA11 = IF(( DALDARA == 2d ) & CLOSE >= PLmx & Closeup , STOCK , double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA12 ;
AA12 = IF(( DALDARA == 2d ) & CLOSE >= PLmx & CloseDn , STOCK , double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA13 ;
AA13 = IF(( DALDARA == 2d ) & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK , double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA14 ;
AA14 = IF(( DALDARA == 2d ) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK , double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
FormulaData AA15 ;
// Mode 3 uses the same three zones against MnTK and MxTK. Example: Tenkan 105 and Kijun 100 with a
// close of 102 fall in the gold zone, drawn by AA19 or AA20 depending on the close direction.
AA15 = IF(( DALDARA == 3d ) & CLOSE < MnTK & Closeup , STOCK , double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA16 ;
AA16 = IF(( DALDARA == 3d ) & CLOSE < MnTK & CloseDn , STOCK , double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA17 ;
AA17 = IF(( DALDARA == 3d ) & CLOSE >= MxTK & Closeup , STOCK , double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA18 ;
AA18 = IF(( DALDARA == 3d ) & CLOSE >= MxTK & CloseDn , STOCK , double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA19 ;
AA19 = IF(( DALDARA == 3d ) & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK , double.NaN);
AA19.Name = "AA19";
AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA20 ;
AA20 = IF(( DALDARA == 3d ) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK , double.NaN);
AA20.Name = "AA20";
AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Hides the labels of all twenty coloured-bar series, which would otherwise repeat the price on
// the chart.
SETTEXTVISIBLE(AA1 , false);
SETTEXTVISIBLE(AA2 , false);
SETTEXTVISIBLE(AA3 , false);
SETTEXTVISIBLE(AA4 , false);
SETTEXTVISIBLE(AA5 , false);
SETTEXTVISIBLE(AA6 , false);
SETTEXTVISIBLE(AA7 , false);
SETTEXTVISIBLE(AA8 , false);
SETTEXTVISIBLE(AA9 , false);
SETTEXTVISIBLE(AA10 , false);
SETTEXTVISIBLE(AA11 , false);
SETTEXTVISIBLE(AA12 , false);
SETTEXTVISIBLE(AA13 , false);
SETTEXTVISIBLE(AA14 , false);
SETTEXTVISIBLE(AA15 , false);
SETTEXTVISIBLE(AA16 , false);
SETTEXTVISIBLE(AA17 , false);
SETTEXTVISIBLE(AA18 , false);
SETTEXTVISIBLE(AA19 , false);
SETTEXTVISIBLE(AA20 , false);
// Packages the bands, the stop levels and their fills, the pivot lines and their fills, and the
// twenty coloured-bar series. Tenkan, Kijun, Total and KST feed these series but are not in the
// package themselves.
return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { MID , HL , LL , HL2 , LL2 , Val7 , Val6 , Val5 , Val4 , Val3 , Val2 , Val1 , Val8 , Val9 , Val10 , Val11 , Val12 , Val13 , DD , DD1 , WD , PLa , PLr , AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 , AA17 , AA18 , AA19 , AA20 }, "");
	}
	/// <summary>
	/// Display name of the indicator.
	/// </summary>
	public override string LongName
	{
		get
		{
			return "Bands";
		}
	}
	/// <summary>
	/// Returns fixed text: a price formula keyed by Type1 and a list of suggested period sets. Run
	/// computes nothing from this text.
	/// </summary>
	public override string Description
	{
		get
		{
			return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
		}
	}


}
}
