/*
 * Draws a price overlay with four deviation bands around a lagged typical-price average, seven
 * stepped stop lines with shaded zones between them, a lagged 3-bar and 15-bar average pair, and
 * coloured price bars. Run builds every series in one pass. First, the close and four Ichimoku
 * lines are ranked against each other into an ordering score, and the sign of that score decides
 * whether the stop lines sit under or over the price. Next, thirty-five Butterworth filters of the
 * open-close midpoint are paired into twenty up or down flags. The DALDARA parameter then picks
 * which flag, flag count or line pair decides each bar's colour, and the close's direction picks
 * the white or coloured brush.
 */
namespace VALLATRO.HK
{
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

/// <summary>
/// Registered under the HK category. All work happens in Run, which reads the seven public fields
/// as its inputs.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
{
	/// <summary>
	/// Window length for the MID average and for the STDP of close that sets the band width. The
	/// default is 60.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier of the close deviation for the inner bands HL and LL.
	/// </summary>
	public double PZ1;
	/// <summary>
	/// Multiplier for the outer bands HL2 and LL2. With the defaults 1 and 2, the outer bands sit
	/// twice as far from MID as the inner ones.
	/// </summary>
	public double PZ2;
	/// <summary>
	/// Lookback for Tenkan, the midpoint of the highest high and lowest low.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Lookback for Kijun, the displacement of both Senkou lines, and half the range window of
	/// SenkouB. With 26, SenkouB spans 52 bars and both Senkou lines are read 26 bars back.
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// Zero makes Chikou NaN; any other value makes it the close KIJUNPERIOD bars ahead.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Colour rule selector, matched with == in Run, so a fractional value such as 2.5 matches no
	/// rule and leaves every bar uncoloured.
	/// </summary>
	public double DALDARA;
	
	/// <summary>
	/// Each AddParam gives a name, a default, a minimum and a maximum. DALDARA runs from 0 to 23, and 0
	/// selects none of the bar-colouring rules, so no bars are coloured.
	/// </summary>
	public DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots()
	{
		AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
		// Pz1 may go up to 3 and Pz2 down to 1.8, so nothing keeps Pz2 above Pz1. With Pz1 3 and
		// Pz2 1.8, the inner and outer bands swap places.
		AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Normal);
		AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Normal);
		AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
		AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
		// The range 0 to 1 makes Chikou_Plt an on or off switch for the Chikou series.
		AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
		AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
	}

	/// <summary>
	/// Builds each series from ones defined above it and returns only those listed in the final
	/// array. The scores, filters and flags shape the outputs without being returned themselves.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Assigned first so that every expression below is computed against this provider's bars.
		base.DataProvider = DP;

		// Typical price (H+L+C)/3 averaged over BBN bars, then taken from the previous bar, so the
		// current bar's prices do not move its own midline.
		FormulaData MID=REF( MA( (H+L+C)/3,BBN) ,1);  MID.Name="MID";
MID.SetAttrs("Width3,ColorBlue");
// Band width uses the population deviation of CLOSE, not of typical price. With MID 100, STDP 2
// and the default multipliers, HL is 102, LL 98, HL2 104 and LL2 96.
FormulaData HL = MID +PZ1*STDP(CLOSE,BBN);  HL.Name="HL";
HL.SetAttrs("Width2,ColorBlack");
FormulaData LL = MID -PZ1*STDP(CLOSE,BBN);  LL.Name="LL";
LL.SetAttrs("Width2,ColorBlack");
FormulaData HL2 = MID +PZ2*STDP(CLOSE,BBN);  HL2.Name="HL2";
HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2 = MID -PZ2*STDP(CLOSE,BBN);  LL2.Name="LL2";
LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);
// Over 9 bars with a highest high of 110 and a lowest low of 100, Tenkan is 105. Kijun is built
// the same way over KIJUNPERIOD bars.
FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;  Tenkan.Name="Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;  Kijun.Name="Kijun";
Kijun.SetAttrs("ColorMagenta");
// When CHIKOU_PLT is 0 the IF yields the cast NaN. Otherwise the negative REF count reads the
// close KIJUNPERIOD bars forward.
FormulaData Chikou = IF(CHIKOU_PLT == 0 , (FormulaData)double.NaN,REF(C,-KIJUNPERIOD));  Chikou.Name="Chikou";
Chikou.SetAttrs("ColorBlack");
// Both Senkou lines are REF'd back by KIJUNPERIOD, so each bar holds the value computed
// KIJUNPERIOD bars earlier. SenkouB's high-low range covers twice KIJUNPERIOD.
FormulaData SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD);  SenkouA.Name="SenkouA";
SenkouA.SetAttrs("colorBlue");
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);  SenkouB.Name="SenkouB";
SenkouB.SetAttrs("Colorred");
// The lower and upper of Tenkan and Kijun serve as the boundaries for DALDARA mode 23.
FormulaData MnTK = MIN(Tenkan,Kijun);  MnTK.Name="MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun);  MxTK.Name="MxTK";
(Tenkan >= Kijun).Name="BLTK";
(Tenkan < Kijun).Name="BRTK";
// SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB, the five lines whose
// top-to-bottom ordering is scored below.
FormulaData SMA1 = CLOSE;  SMA1.Name="SMA1";
FormulaData SMA2 = Tenkan.Clone();  SMA2.Name="SMA2";
FormulaData SMA3 = Kijun.Clone();  SMA3.Name="SMA3";
FormulaData SMA4 = SenkouA.Clone();  SMA4.Name="SMA4";
FormulaData SMA5 = SenkouB.Clone();  SMA5.Name="SMA5";
// Each Con tests one strict top-to-bottom chain of the five lines and yields its weight, or 0. For
// example, close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 satisfy this chain and
// score 10.
FormulaData P10 = IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4&SMA4>SMA5,10,0);  P10.Name="P10";
// Strict orderings exclude each other, so a bar with five distinct values can satisfy only the
// conditions for its one ordering. If any two lines tie, no strict chain can hold, and the bar
// contributes 0.
FormulaData Con9A = IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA5&SMA5>SMA4,9,0);  Con9A.Name="Con9A";
FormulaData Con9B = IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4&SMA4>SMA5,9,0);  Con9B.Name="Con9B";
FormulaData Con9C = IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4&SMA4>SMA5,9,0);  Con9C.Name="Con9C";
FormulaData Con9D = IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3&SMA3>SMA5,9,0);  Con9D.Name="Con9D";
// P9 collects the orderings weighted 9, and the other P groups and the ConM groups collect their
// own weights the same way.
FormulaData P9 = Con9A+Con9B+Con9C+Con9D;  P9.Name="P9";
FormulaData Con8A = IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA5&SMA5>SMA4,8,0);  Con8A.Name="Con8A";
FormulaData Con8B = IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA5&SMA5>SMA4,8,0);  Con8B.Name="Con8B";
FormulaData Con8C = IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3&SMA3>SMA5,8,0);  Con8C.Name="Con8C";
FormulaData P8 = Con8A+Con8B+Con8C;  P8.Name="P8";
FormulaData Con7A = IF(SMA1>SMA2&SMA2>SMA5&SMA5>SMA3&SMA3>SMA4,7,0);  Con7A.Name="Con7A";
FormulaData Con7B = IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4&SMA4>SMA5,7,0);  Con7B.Name="Con7B";
FormulaData Con7C = IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4&SMA4>SMA5,7,0);  Con7C.Name="Con7C";
FormulaData Con7D = IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA5&SMA5>SMA3,7,0);  Con7D.Name="Con7D";
FormulaData Con7E = IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2&SMA2>SMA5,7,0);  Con7E.Name="Con7E";
FormulaData Con7F = IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3&SMA3>SMA5,7,0);  Con7F.Name="Con7F";
FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;  P7.Name="P7";
FormulaData Con6A = IF(SMA2>SMA1&SMA1>SMA5&SMA5>SMA3&SMA3>SMA4,6,0);  Con6A.Name="Con6A";
FormulaData Con6B = IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA5&SMA5>SMA4,6,0);  Con6B.Name="Con6B";
FormulaData Con6C = IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA5&SMA5>SMA4,6,0);  Con6C.Name="Con6C";
FormulaData Con6D = IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4&SMA4>SMA5,6,0);  Con6D.Name="Con6D";
FormulaData Con6E = IF(SMA1>SMA2&SMA2>SMA5&SMA5>SMA4&SMA4>SMA3,6,0);  Con6E.Name="Con6E";
FormulaData Con6F = IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2&SMA2>SMA5,6,0);  Con6F.Name="Con6F";
FormulaData Con6G = IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA5&SMA5>SMA3,6,0);  Con6G.Name="Con6G";
FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;  P6.Name="P6";
FormulaData Con5A = IF(SMA1>SMA3&SMA3>SMA5&SMA5>SMA2&SMA2>SMA4,5,0);  Con5A.Name="Con5A";
FormulaData Con5B = IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA5&SMA5>SMA4,5,0);  Con5B.Name="Con5B";
FormulaData Con5C = IF(SMA2>SMA1&SMA1>SMA5&SMA5>SMA4&SMA4>SMA3,5,0);  Con5C.Name="Con5C";
FormulaData Con5D = IF(SMA3>SMA1&SMA1>SMA4&SMA4>SMA2&SMA2>SMA5,5,0);  Con5D.Name="Con5D";
FormulaData Con5E = IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA5&SMA5>SMA3,5,0);  Con5E.Name="Con5E";
FormulaData Con5F = IF(SMA2>SMA4&SMA4>SMA1&SMA1>SMA3&SMA3>SMA5,5,0);  Con5F.Name="Con5F";
FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;  P5.Name="P5";
FormulaData Con4A = IF(SMA1>SMA5&SMA5>SMA2&SMA2>SMA3&SMA3>SMA4,4,0);  Con4A.Name="Con4A";
FormulaData Con4B = IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA5&SMA5>SMA2,4,0);  Con4B.Name="Con4B";
FormulaData Con4C = IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1&SMA1>SMA5,4,0);  Con4C.Name="Con4C";
FormulaData Con4D = IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3&SMA3>SMA5,4,0);  Con4D.Name="Con4D";
FormulaData P4 = Con4A+Con4B+Con4C+Con4D;  P4.Name="P4";
FormulaData Con3A = IF(SMA1>SMA5&SMA5>SMA3&SMA3>SMA2&SMA2>SMA4,3,0);  Con3A.Name="Con3A";
FormulaData Con3B = IF(SMA3>SMA1&SMA1>SMA5&SMA5>SMA2&SMA2>SMA4,3,0);  Con3B.Name="Con3B";
FormulaData Con3C = IF(SMA1>SMA5&SMA5>SMA2&SMA2>SMA4&SMA4>SMA3,3,0);  Con3C.Name="Con3C";
FormulaData Con3D = IF(SMA1>SMA3&SMA3>SMA5&SMA5>SMA4&SMA4>SMA2,3,0);  Con3D.Name="Con3D";
FormulaData Con3E = IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1&SMA1>SMA5,3,0);  Con3E.Name="Con3E";
FormulaData Con3F = IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA5&SMA5>SMA2,3,0);  Con3F.Name="Con3F";
FormulaData Con3G = IF(SMA2>SMA4&SMA4>SMA1&SMA1>SMA5&SMA5>SMA3,3,0);  Con3G.Name="Con3G";
FormulaData Con3H = IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1&SMA1>SMA5,3,0);  Con3H.Name="Con3H";
FormulaData Con3I = IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2&SMA2>SMA5,3,0);  Con3I.Name="Con3I";
FormulaData Con3J = IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3&SMA3>SMA5,3,0);  Con3J.Name="Con3J";
FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;  P3.Name="P3";
FormulaData Con2A = IF(SMA2>SMA5&SMA5>SMA1&SMA1>SMA3&SMA3>SMA4,2,0);  Con2A.Name="Con2A";
FormulaData Con2B = IF(SMA2>SMA3&SMA3>SMA5&SMA5>SMA1&SMA1>SMA4,2,0);  Con2B.Name="Con2B";
FormulaData Con2C = IF(SMA3>SMA1&SMA1>SMA4&SMA4>SMA5&SMA5>SMA2,2,0);  Con2C.Name="Con2C";
FormulaData Con2D = IF(SMA1>SMA4&SMA4>SMA5&SMA5>SMA2&SMA2>SMA3,2,0);  Con2D.Name="Con2D";
FormulaData Con2E = IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2&SMA2>SMA5,2,0);  Con2E.Name="Con2E";
FormulaData Con2F = IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA5&SMA5>SMA3,2,0);  Con2F.Name="Con2F";
FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;  P2.Name="P2";
FormulaData Con1A = IF(SMA3>SMA2&SMA2>SMA5&SMA5>SMA1&SMA1>SMA4,1,0);  Con1A.Name="Con1A";
FormulaData Con1B = IF(SMA1>SMA5&SMA5>SMA3&SMA3>SMA4&SMA4>SMA2,1,0);  Con1B.Name="Con1B";
FormulaData Con1C = IF(SMA2>SMA5&SMA5>SMA1&SMA1>SMA4&SMA4>SMA3,1,0);  Con1C.Name="Con1C";
FormulaData Con1D = IF(SMA3>SMA1&SMA1>SMA5&SMA5>SMA4&SMA4>SMA2,1,0);  Con1D.Name="Con1D";
FormulaData Con1E = IF(SMA1>SMA5&SMA5>SMA4&SMA4>SMA2&SMA2>SMA3,1,0);  Con1E.Name="Con1E";
FormulaData Con1F = IF(SMA1>SMA4&SMA4>SMA5&SMA5>SMA3&SMA3>SMA2,1,0);  Con1F.Name="Con1F";
FormulaData Con1G = IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1&SMA1>SMA5,1,0);  Con1G.Name="Con1G";
FormulaData Con1H = IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA5&SMA5>SMA3,1,0);  Con1H.Name="Con1H";
FormulaData Con1I = IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1&SMA1>SMA5,1,0);  Con1I.Name="Con1I";
FormulaData Con1J = IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2&SMA2>SMA5,1,0);  Con1J.Name="Con1J";
FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;  P1.Name="P1";
// ConM groups carry negative weights. ConM10 at the end is the exact reverse of P10, with SMA5
// highest down to SMA1 lowest.
FormulaData ConM1A = IF(SMA5>SMA1&SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,-1,0);  ConM1A.Name="ConM1A";
FormulaData ConM1B = IF(SMA5>SMA2&SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,-1,0);  ConM1B.Name="ConM1B";
FormulaData ConM1C = IF(SMA3>SMA5&SMA5>SMA1&SMA1>SMA2&SMA2>SMA4,-1,0);  ConM1C.Name="ConM1C";
FormulaData ConM1D = IF(SMA5>SMA1&SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,-1,0);  ConM1D.Name="ConM1D";
FormulaData ConM1E = IF(SMA2>SMA3&SMA3>SMA5&SMA5>SMA4&SMA4>SMA1,-1,0);  ConM1E.Name="ConM1E";
FormulaData ConM1F = IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA5&SMA5>SMA1,-1,0);  ConM1F.Name="ConM1F";
FormulaData ConM1G = IF(SMA2>SMA4&SMA4>SMA5&SMA5>SMA1&SMA1>SMA3,-1,0);  ConM1G.Name="ConM1G";
FormulaData ConM1H = IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA5&SMA5>SMA1,-1,0);  ConM1H.Name="ConM1H";
FormulaData ConM1I = IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA5&SMA5>SMA2,-1,0);  ConM1I.Name="ConM1I";
FormulaData ConM1J = IF(SMA4>SMA1&SMA1>SMA5&SMA5>SMA2&SMA2>SMA3,-1,0);  ConM1J.Name="ConM1J";
// The sum is named M1 rather than ConM1, and the same holds for M2 to M10.
FormulaData ConM1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;  ConM1.Name="M1";
FormulaData ConM2A = IF(SMA5>SMA2&SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,-2,0);  ConM2A.Name="ConM2A";
FormulaData ConM2B = IF(SMA3>SMA5&SMA5>SMA2&SMA2>SMA1&SMA1>SMA4,-2,0);  ConM2B.Name="ConM2B";
FormulaData ConM2C = IF(SMA3>SMA2&SMA2>SMA5&SMA5>SMA4&SMA4>SMA1,-2,0);  ConM2C.Name="ConM2C";
FormulaData ConM2D = IF(SMA2>SMA5&SMA5>SMA4&SMA4>SMA1&SMA1>SMA3,-2,0);  ConM2D.Name="ConM2D";
FormulaData ConM2E = IF(SMA4>SMA1&SMA1>SMA5&SMA5>SMA3&SMA3>SMA2,-2,0);  ConM2E.Name="ConM2E";
FormulaData ConM2F = IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA5&SMA5>SMA2,-2,0);  ConM2F.Name="ConM2F";
FormulaData ConM2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;  ConM2.Name="M2";
FormulaData ConM3A = IF(SMA5>SMA2&SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,-3,0);  ConM3A.Name="ConM3A";
FormulaData ConM3B = IF(SMA5>SMA3&SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,-3,0);  ConM3B.Name="ConM3B";
FormulaData ConM3C = IF(SMA5>SMA1&SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,-3,0);  ConM3C.Name="ConM3C";
FormulaData ConM3D = IF(SMA2>SMA5&SMA5>SMA3&SMA3>SMA4&SMA4>SMA1,-3,0);  ConM3D.Name="ConM3D";
FormulaData ConM3E = IF(SMA3>SMA5&SMA5>SMA1&SMA1>SMA4&SMA4>SMA2,-3,0);  ConM3E.Name="ConM3E";
FormulaData ConM3F = IF(SMA5>SMA1&SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,-3,0);  ConM3F.Name="ConM3F";
FormulaData ConM3G = IF(SMA2>SMA4&SMA4>SMA5&SMA5>SMA3&SMA3>SMA1,-3,0);  ConM3G.Name="ConM3G";
FormulaData ConM3H = IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA5&SMA5>SMA1,-3,0);  ConM3H.Name="ConM3H";
FormulaData ConM3I = IF(SMA4>SMA2&SMA2>SMA5&SMA5>SMA1&SMA1>SMA3,-3,0);  ConM3I.Name="ConM3I";
FormulaData ConM3J = IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA5&SMA5>SMA1,-3,0);  ConM3J.Name="ConM3J";
FormulaData ConM3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;  ConM3.Name="M3";
FormulaData ConM4A = IF(SMA5>SMA3&SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,-4,0);  ConM4A.Name="ConM4A";
FormulaData ConM4B = IF(SMA5>SMA1&SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,-4,0);  ConM4B.Name="ConM4B";
FormulaData ConM4C = IF(SMA2>SMA5&SMA5>SMA4&SMA4>SMA3&SMA3>SMA1,-4,0);  ConM4C.Name="ConM4C";
FormulaData ConM4D = IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA5&SMA5>SMA1,-4,0);  ConM4D.Name="ConM4D";
FormulaData ConM4 = ConM4A+ConM4B+ConM4C+ConM4D;  ConM4.Name="M4";
FormulaData ConM5A = IF(SMA5>SMA3&SMA3>SMA1&SMA1>SMA4&SMA4>SMA2,-5,0);  ConM5A.Name="ConM5A";
FormulaData ConM5B = IF(SMA3>SMA5&SMA5>SMA2&SMA2>SMA4&SMA4>SMA1,-5,0);  ConM5B.Name="ConM5B";
FormulaData ConM5C = IF(SMA5>SMA2&SMA2>SMA4&SMA4>SMA1&SMA1>SMA3,-5,0);  ConM5C.Name="ConM5C";
FormulaData ConM5D = IF(SMA3>SMA4&SMA4>SMA5&SMA5>SMA1&SMA1>SMA2,-5,0);  ConM5D.Name="ConM5D";
FormulaData ConM5E = IF(SMA4>SMA5&SMA5>SMA1&SMA1>SMA2&SMA2>SMA3,-5,0);  ConM5E.Name="ConM5E";
FormulaData ConM5F = IF(SMA4>SMA2&SMA2>SMA5&SMA5>SMA3&SMA3>SMA1,-5,0);  ConM5F.Name="ConM5F";
FormulaData ConM5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;  ConM5.Name="M5";
FormulaData ConM6A = IF(SMA5>SMA2&SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-6,0);  ConM6A.Name="ConM6A";
FormulaData ConM6B = IF(SMA3>SMA5&SMA5>SMA4&SMA4>SMA1&SMA1>SMA2,-6,0);  ConM6B.Name="ConM6B";
FormulaData ConM6C = IF(SMA3>SMA4&SMA4>SMA5&SMA5>SMA2&SMA2>SMA1,-6,0);  ConM6C.Name="ConM6C";
FormulaData ConM6D = IF(SMA5>SMA4&SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-6,0);  ConM6D.Name="ConM6D";
FormulaData ConM6E = IF(SMA4>SMA5&SMA5>SMA1&SMA1>SMA3&SMA3>SMA2,-6,0);  ConM6E.Name="ConM6E";
FormulaData ConM6F = IF(SMA4>SMA3&SMA3>SMA5&SMA5>SMA1&SMA1>SMA2,-6,0);  ConM6F.Name="ConM6F";
FormulaData ConM6G = IF(SMA4>SMA5&SMA5>SMA2&SMA2>SMA1&SMA1>SMA3,-6,0);  ConM6G.Name="ConM6G";
FormulaData ConM6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;  ConM6.Name="M6";
FormulaData ConM7A = IF(SMA5>SMA3&SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-7,0);  ConM7A.Name="ConM7A";
FormulaData ConM7B = IF(SMA5>SMA2&SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-7,0);  ConM7B.Name="ConM7B";
FormulaData ConM7C = IF(SMA3>SMA5&SMA5>SMA4&SMA4>SMA2&SMA2>SMA1,-7,0);  ConM7C.Name="ConM7C";
FormulaData ConM7D = IF(SMA5>SMA4&SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-7,0);  ConM7D.Name="ConM7D";
FormulaData ConM7E = IF(SMA5>SMA4&SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-7,0);  ConM7E.Name="ConM7E";
FormulaData ConM7F = IF(SMA4>SMA3&SMA3>SMA5&SMA5>SMA2&SMA2>SMA1,-7,0);  ConM7F.Name="ConM7F";
FormulaData ConM7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;  ConM7.Name="M7";
FormulaData ConM8A = IF(SMA5>SMA3&SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-8,0);  ConM8A.Name="ConM8A";
FormulaData ConM8B = IF(SMA4>SMA5&SMA5>SMA2&SMA2>SMA3&SMA3>SMA1,-8,0);  ConM8B.Name="ConM8B";
FormulaData ConM8C = IF(SMA4>SMA5&SMA5>SMA3&SMA3>SMA1&SMA1>SMA2,-8,0);  ConM8C.Name="ConM8C";
FormulaData ConM8 = ConM8A+ConM8B+ConM8C;  ConM8.Name="M8";
FormulaData ConM9A = IF(SMA5>SMA3&SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-9,0);  ConM9A.Name="ConM9A";
FormulaData ConM9B = IF(SMA5>SMA4&SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-9,0);  ConM9B.Name="ConM9B";
FormulaData ConM9C = IF(SMA5>SMA4&SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-9,0);  ConM9C.Name="ConM9C";
FormulaData ConM9D = IF(SMA4>SMA5&SMA5>SMA3&SMA3>SMA2&SMA2>SMA1,-9,0);  ConM9D.Name="ConM9D";
FormulaData ConM9 = ConM9A+ConM9B+ConM9C+ConM9D;  ConM9.Name="M9";
FormulaData ConM10 = IF(SMA5>SMA4&SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-10,0);  ConM10.Name="M10";
// The ordering score for this bar is the weight of whichever listed ordering holds, or 0 if none
// does. The Val lines below test this score, not the flag count that later reuses the name Total.
FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+ConM10+ConM9+ConM8+ConM7+ConM6+ConM5+ConM4+ConM3+ConM2+ConM1;  Total.Name="Total";
Total.SetAttrs("Width2,ColorBlack");
// The ordering score taken from the previous bar.
FormulaData RT = REF(Total,1);  RT.Name="RT";
RT.SetAttrs("width2,ColorBlue");
// HHV(H,2)-LLV(L,2) is the range across this bar and the previous one. AVTR is its 20-bar average
// and SD is its 20-bar deviation.
FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20); AVTR.Name="AVTR";
FormulaData SD  = STD(HHV(H,2)-LLV(L,2),20); SD.Name="SD";
// Each BLV is the 20-bar highest of the high minus AVTR, shifted by a multiple of SD, from minus 3
// SD in BLV7 to plus 3 SD in BLV1. With a flat high of 110, AVTR 4 and SD 1, BLV7 is 103, BLV4 is
// 106 and BLV1 is 109.
FormulaData BLV7 = HHV(H-AVTR-3*SD,20);  BLV7.Name="BLV7";
// BrV uses the low plus AVTR with the SD sign reversed, so BrV7 is the highest BrV line and BrV1
// the lowest. With a flat low of 100, AVTR 4 and SD 1, BrV7 is 107 and BrV1 is 101.
FormulaData BrV7 = LLV(L+AVTR+3*SD,20);  BrV7.Name="BrV7";
FormulaData BLV6 = HHV(H-AVTR-2*SD,20);  BLV6.Name="BLV6";
FormulaData BrV6 = LLV(L+AVTR+2*SD,20);  BrV6.Name="BrV6";
FormulaData BLV5 = HHV(H-AVTR-1*SD,20);  BLV5.Name="BLV5";
FormulaData BrV5 = LLV(L+AVTR+1*SD,20);  BrV5.Name="BrV5";
FormulaData BLV4 = HHV(H-AVTR,20);  BLV4.Name="BLV4";
FormulaData BrV4 = LLV(L+AVTR,20);  BrV4.Name="BrV4";
FormulaData BLV3 = HHV(H-AVTR+1*SD,20);  BLV3.Name="BLV3";
FormulaData BrV3 = LLV(L+AVTR-1*SD,20);  BrV3.Name="BrV3";
FormulaData BLV2 = HHV(H-AVTR+2*SD,20);  BLV2.Name="BLV2";
FormulaData BrV2 = LLV(L+AVTR-2*SD,20);  BrV2.Name="BrV2";
FormulaData BLV1 = HHV(H-AVTR+3*SD,20);  BLV1.Name="BLV1";
FormulaData BrV1 = LLV(L+AVTR-3*SD,20);  BrV1.Name="BrV1";
// A score of 0 or more draws the seven Val lines below price from the BLV set, and a negative
// score draws them above price from the BrV set. Because SD is never negative, the lines stay
// stacked in number order either way, with Val7 furthest from price and Val1 nearest.
FormulaData Val7 = IF(Total >=0,BLV7,BrV7);  Val7.Name="Val7";
Val7.SetAttrs("ColorBlack");
FormulaData Val6 = IF(Total >=0,BLV6,BrV6);  Val6.Name="Val6";
Val6.SetAttrs("ColorBlue");
FormulaData Val5 = IF(Total >=0,BLV5,BrV5);  Val5.Name="Val5";
Val5.SetAttrs("ColorCyan");
FormulaData Val4 = IF(Total >=0,BLV4,BrV4);  Val4.Name="Val4";
Val4.SetAttrs("ColorRed");
FormulaData Val3 = IF(Total >=0,BLV3,BrV3);  Val3.Name="Val3";
Val3.SetAttrs("ColorGreen");
FormulaData Val2 = IF(Total >=0,BLV2,BrV2);  Val2.Name="Val2";
Val2.SetAttrs("ColorLime");
FormulaData Val1 = IF(Total >=0,BLV1,BrV1);  Val1.Name="Val1";
Val1.SetAttrs("ColorGold");
// Each FILLRGN with the condition 1 shades the gap between two neighbouring Val lines on every
// bar, giving six zones between the seven lines.
FormulaData __NAME18 = FILLRGN((FormulaData)1,Val1,Val2);  __NAME18.SetAttrs("Brush#45FFD700");
FormulaData __NAME19 = FILLRGN((FormulaData)1,Val2,Val3);  __NAME19.SetAttrs("Brush#55ADFF2F");
FormulaData __NAME20 = FILLRGN((FormulaData)1,Val3,Val4);  __NAME20.SetAttrs("Brush#35008000");
FormulaData __NAME21 = FILLRGN((FormulaData)1,Val4,Val5);  __NAME21.SetAttrs("Brush#30FF0000");
FormulaData __NAME22 = FILLRGN((FormulaData)1,Val5,Val6);  __NAME22.SetAttrs("Brush#2000FFFF");
FormulaData __NAME23 = FILLRGN((FormulaData)1,Val6,Val7);  __NAME23.SetAttrs("Brush#30D3D3D3");
SETTEXTVISIBLE(Val7,false);
SETTEXTVISIBLE(Val6,false);
SETTEXTVISIBLE(Val5,false);
SETTEXTVISIBLE(Val4,false);
SETTEXTVISIBLE(Val3,false);
SETTEXTVISIBLE(Val2,false);
SETTEXTVISIBLE(Val1,false);
// Three-bar typical-price average taken from the previous bar. DD1 shifts it one more bar back,
// and WD uses 15 bars with the same one-bar lag.
FormulaData DD = REF( MA( (H+L+C)/3,3) ,1);  DD.Name="DD";
DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1 = REF(DD,1);  DD1.Name="DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD = REF( MA( (H+L+C)/3,15) ,1);  WD.Name="WD";
WD.SetAttrs("Width3,ColorRed");
// Upper and lower of DD and DD1, the boundaries for DALDARA mode 22. With DD 101 and DD1 99, PLmx
// is 101 and PLmn is 99.
FormulaData PLmx = MAX(DD,DD1);  PLmx.Name="PLmx";
FormulaData PLmn = MIN(DD,DD1);  PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// One brush fills when DD is above DD1 and another when it is below. On bars where the two are
// equal, neither fill is drawn.
FormulaData __NAME38 = FILLRGN((DD>DD1),DD,DD1);  __NAME38.SetAttrs("Brush#5000FF00");
FormulaData __NAME39 = FILLRGN((DD<DD1),DD,DD1);  __NAME39.SetAttrs("Brush#80008000");
// Thirty-five two-pole Butterworth filters of the open-close midpoint, with periods 5 to 100 in
// steps of 5, then 120 to 400 in steps of 20.
FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);  B1.Name="B1";
FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);  B2.Name="B2";
FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);  B3.Name="B3";
FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);  B4.Name="B4";
FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);  B5.Name="B5";
FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);  B6.Name="B6";
FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);  B7.Name="B7";
FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);  B8.Name="B8";
FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);  B9.Name="B9";
FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);  B10.Name="B10";
FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);  B11.Name="B11";
FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);  B12.Name="B12";
FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);  B13.Name="B13";
FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);  B14.Name="B14";
FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);  B15.Name="B15";
FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);  B16.Name="B16";
FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);  B17.Name="B17";
FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);  B18.Name="B18";
FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);  B19.Name="B19";
FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);  B20.Name="B20";
FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);  B21.Name="B21";
FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140);  B22.Name="B22";
FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);  B23.Name="B23";
FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);  B24.Name="B24";
FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);  B25.Name="B25";
FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,220);  B26.Name="B26";
FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);  B27.Name="B27";
FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,260);  B28.Name="B28";
FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,280);  B29.Name="B29";
FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300);  B30.Name="B30";
FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320);  B31.Name="B31";
FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,340);  B32.Name="B32";
FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,360);  B33.Name="B33";
FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,380);  B34.Name="B34";
FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,400);  B35.Name="B35";
// Each A flag compares a filter with one whose period is four times longer, from 5 against 20 in
// A1 up to 100 against 400 in A20. The flag is 1 only when the shorter filter is strictly above,
// so equal values give 0.
FormulaData A1 = IF(B1-B4>0,1,0);  A1.Name="A1";
FormulaData A2 = IF(B2-B8>0,1,0);  A2.Name="A2";
FormulaData A3 = IF(B3-B12>0,1,0);  A3.Name="A3";
FormulaData A4 = IF(B4-B16>0,1,0);  A4.Name="A4";
FormulaData A5 = IF(B5-B20>0,1,0);  A5.Name="A5";
FormulaData A6 = IF(B6-B21>0,1,0);  A6.Name="A6";
FormulaData A7 = IF(B7-B22>0,1,0);  A7.Name="A7";
FormulaData A8 = IF(B8-B23>0,1,0);  A8.Name="A8";
FormulaData A9 = IF(B9-B24>0,1,0);  A9.Name="A9";
FormulaData A10 = IF(B10-B25>0,1,0);  A10.Name="A10";
FormulaData A11 = IF(B11-B26>0,1,0);  A11.Name="A11";
FormulaData A12 = IF(B12-B27>0,1,0);  A12.Name="A12";
FormulaData A13 = IF(B13-B28>0,1,0);  A13.Name="A13";
FormulaData A14 = IF(B14-B29>0,1,0);  A14.Name="A14";
FormulaData A15 = IF(B15-B30>0,1,0);  A15.Name="A15";
FormulaData A16 = IF(B16-B31>0,1,0);  A16.Name="A16";
FormulaData A17 = IF(B17-B32>0,1,0);  A17.Name="A17";
FormulaData A18 = IF(B18-B33>0,1,0);  A18.Name="A18";
FormulaData A19 = IF(B19-B34>0,1,0);  A19.Name="A19";
FormulaData A20 = IF(B20-B35>0,1,0);  A20.Name="A20";
// Total is reassigned here to the count of raised A flags, from 0 to 20. Everything after this
// line, including DALDARA mode 1, sees this count and not the ordering score.
Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;  Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");
// A close equal to the previous one counts as up, so on every bar with a previous close exactly
// one of Closeup and CloseDn holds.
FormulaData Closeup = CLOSE>=REF(CLOSE,1);  Closeup.Name="Closeup";
FormulaData CloseDn = CLOSE< REF(CLOSE,1);  CloseDn.Name="CloseDn";
// DALDARA 1 compares the flag count with the previous bar. DALDARA n from 2 to 21 reads flag A(n-1). AA1
// and AA2 mark a falling count or a cleared flag, and AA3 and AA4 mark a steady or rising count or
// a raised flag. The final NaN leaves bars uncoloured for any DALDARA outside 1 to 21.
FormulaData AA1 = IF(DALDARA==1 &  Total<REF(Total,1)  &  Closeup,STOCK,IF(DALDARA==2 &  A1==0  &  Closeup,STOCK,IF(DALDARA==3 &  A2==0  &  Closeup,STOCK,IF(DALDARA==4 &  A3==0  &  Closeup,STOCK,IF(DALDARA==5 &  A4==0  &  Closeup,STOCK,IF(DALDARA==6 &  A5==0  &  Closeup,STOCK,IF(DALDARA==7 &  A6==0  &  Closeup,STOCK,IF(DALDARA==8 &  A7==0  &  Closeup,STOCK,IF(DALDARA==9 &  A8==0  &  Closeup,STOCK,IF(DALDARA==10 &  A9==0  &  Closeup,STOCK,IF(DALDARA==11 &  A10==0  &  Closeup,STOCK,IF(DALDARA==12 &  A11==0  &  Closeup,STOCK,IF(DALDARA==13 &  A12==0  &  Closeup,STOCK,IF(DALDARA==14 &  A13==0  &  Closeup,STOCK,IF(DALDARA==15 &  A14==0  &  Closeup,STOCK,IF(DALDARA==16 &  A15==0  &  Closeup,STOCK,IF(DALDARA==17 &  A16==0  &  Closeup,STOCK,IF(DALDARA==18 &  A17==0  &  Closeup,STOCK,IF(DALDARA==19 &  A18==0  &  Closeup,STOCK,IF(DALDARA==20 &  A19==0  &  Closeup,STOCK,IF(DALDARA==21 &  A20==0  &  Closeup,STOCK,(FormulaData)double.NaN)))))))))))))))))))));  AA1.Name="AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA2 = IF(DALDARA==1 &  Total<REF(Total,1) &  CloseDn,STOCK,IF(DALDARA==2 &  A1==0 &  CloseDn,STOCK,IF(DALDARA==3 &  A2==0 &  CloseDn,STOCK,IF(DALDARA==4 &  A3==0 &  CloseDn,STOCK,IF(DALDARA==5 &  A4==0 &  CloseDn,STOCK,IF(DALDARA==6 &  A5==0 &  CloseDn,STOCK,IF(DALDARA==7 &  A6==0 &  CloseDn,STOCK,IF(DALDARA==8 &  A7==0 &  CloseDn,STOCK,IF(DALDARA==9 &  A8==0 &  CloseDn,STOCK,IF(DALDARA==10 &  A9==0 &  CloseDn,STOCK,IF(DALDARA==11 &  A10==0 &  CloseDn,STOCK,IF(DALDARA==12 &  A11==0 &  CloseDn,STOCK,IF(DALDARA==13 &  A12==0 &  CloseDn,STOCK,IF(DALDARA==14 &  A13==0 &  CloseDn,STOCK,IF(DALDARA==15 &  A14==0 &  CloseDn,STOCK,IF(DALDARA==16 &  A15==0 &  CloseDn,STOCK,IF(DALDARA==17 &  A16==0 &  CloseDn,STOCK,IF(DALDARA==18 &  A17==0 &  CloseDn,STOCK,IF(DALDARA==19 &  A18==0 &  CloseDn,STOCK,IF(DALDARA==20 &  A19==0 &  CloseDn,STOCK,IF(DALDARA==21 &  A20==0 &  CloseDn,STOCK,(FormulaData)double.NaN)))))))))))))))))))));  AA2.Name="AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Mode 1 uses >= here and < in AA1 and AA2, so a flag count unchanged from the previous bar falls
// to AA3 or AA4.
FormulaData AA3 = IF(DALDARA==1 &  Total>=REF(Total,1) &  Closeup,STOCK,IF(DALDARA==2 &  A1==1 &  Closeup,STOCK,IF(DALDARA==3 &  A2==1 &  Closeup,STOCK,IF(DALDARA==4 &  A3==1 &  Closeup,STOCK,IF(DALDARA==5 &  A4==1 &  Closeup,STOCK,IF(DALDARA==6 &  A5==1 &  Closeup,STOCK,IF(DALDARA==7 &  A6==1 &  Closeup,STOCK,IF(DALDARA==8 &  A7==1 &  Closeup,STOCK,IF(DALDARA==9 &  A8==1 &  Closeup,STOCK,IF(DALDARA==10 &  A9==1 &  Closeup,STOCK,IF(DALDARA==11 &  A10==1 &  Closeup,STOCK,IF(DALDARA==12 &  A11==1 &  Closeup,STOCK,IF(DALDARA==13 &  A12==1 &  Closeup,STOCK,IF(DALDARA==14 &  A13==1 &  Closeup,STOCK,IF(DALDARA==15 &  A14==1 &  Closeup,STOCK,IF(DALDARA==16 &  A15==1 &  Closeup,STOCK,IF(DALDARA==17 &  A16==1 &  Closeup,STOCK,IF(DALDARA==18 &  A17==1 &  Closeup,STOCK,IF(DALDARA==19 &  A18==1 &  Closeup,STOCK,IF(DALDARA==20 &  A19==1 &  Closeup,STOCK,IF(DALDARA==21 &  A20==1 &  Closeup,STOCK,(FormulaData)double.NaN)))))))))))))))))))));  AA3.Name="AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// In mode 1, a bar whose flag count held or rose but whose close fell lands here with the blue
// brush.
FormulaData AA4 = IF(DALDARA==1 &  Total>=REF(Total,1) &  CloseDn,STOCK,IF(DALDARA==2 &  A1==1 &  CloseDn,STOCK,IF(DALDARA==3 &  A2==1 &  CloseDn,STOCK,IF(DALDARA==4 &  A3==1 &  CloseDn,STOCK,IF(DALDARA==5 &  A4==1 &  CloseDn,STOCK,IF(DALDARA==6 &  A5==1 &  CloseDn,STOCK,IF(DALDARA==7 &  A6==1 &  CloseDn,STOCK,IF(DALDARA==8 &  A7==1 &  CloseDn,STOCK,IF(DALDARA==9 &  A8==1 &  CloseDn,STOCK,IF(DALDARA==10 &  A9==1 &  CloseDn,STOCK,IF(DALDARA==11 &  A10==1 &  CloseDn,STOCK,IF(DALDARA==12 &  A11==1 &  CloseDn,STOCK,IF(DALDARA==13 &  A12==1 &  CloseDn,STOCK,IF(DALDARA==14 &  A13==1 &  CloseDn,STOCK,IF(DALDARA==15 &  A14==1 &  CloseDn,STOCK,IF(DALDARA==16 &  A15==1 &  CloseDn,STOCK,IF(DALDARA==17 &  A16==1 &  CloseDn,STOCK,IF(DALDARA==18 &  A17==1 &  CloseDn,STOCK,IF(DALDARA==19 &  A18==1 &  CloseDn,STOCK,IF(DALDARA==20 &  A19==1 &  CloseDn,STOCK,IF(DALDARA==21 &  A20==1 &  CloseDn,STOCK,(FormulaData)double.NaN)))))))))))))))))))));  AA4.Name="AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 places the close against the lagged 3-bar pair. A close exactly on PLmn, below PLmx,
// is gold.
FormulaData AA5 = IF(DALDARA==22 &  CLOSE<PLmn &  Closeup,STOCK,(FormulaData)double.NaN);  AA5.Name="AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF(DALDARA==22 &  CLOSE<PLmn &  CloseDn,STOCK,(FormulaData)double.NaN);  AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Closes at or above PLmx go blue. With PLmx 101 and PLmn 99, a close of 98 is red, 101 is blue
// and 100 is gold, with the brush again chosen by close direction.
FormulaData AA7 = IF(DALDARA==22 &  CLOSE>=PLmx &  Closeup,STOCK,(FormulaData)double.NaN);  AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF(DALDARA==22 &  CLOSE>=PLmx &  CloseDn,STOCK,(FormulaData)double.NaN);  AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA9 = IF(DALDARA==22 &  CLOSE>=PLmn &  CLOSE<PLmx &  Closeup,STOCK,(FormulaData)double.NaN);  AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF(DALDARA==22 &  CLOSE>=PLmn &  CLOSE<PLmx &  CloseDn,STOCK,(FormulaData)double.NaN);  AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 does the same against the lower and upper of Tenkan and Kijun, with the same rule for
// a close exactly on MnTK.
FormulaData AA11 = IF(DALDARA==23 &  CLOSE<MnTK &  Closeup,STOCK,(FormulaData)double.NaN);  AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF(DALDARA==23 &  CLOSE<MnTK &  CloseDn,STOCK,(FormulaData)double.NaN);  AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// With Tenkan 104 and Kijun 102, a close of 103 is gold, 104 is blue and 101.5 is red.
FormulaData AA13 = IF(DALDARA==23 &  CLOSE>=MxTK &  Closeup,STOCK,(FormulaData)double.NaN);  AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF(DALDARA==23 &  CLOSE>=MxTK &  CloseDn,STOCK,(FormulaData)double.NaN);  AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15 = IF(DALDARA==23 &  CLOSE>=MnTK &  CLOSE<MxTK &  Closeup,STOCK,(FormulaData)double.NaN);  AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF(DALDARA==23 &  CLOSE>=MnTK &  CLOSE<MxTK &  CloseDn,STOCK,(FormulaData)double.NaN);  AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

		// The returned order is the bands, then the Val lines and their fills, then the DD pair,
		// WD and their fills, then the sixteen bar-colour series.
		return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, __NAME18, __NAME19, __NAME20, __NAME21, __NAME22, __NAME23, DD, DD1, WD, __NAME38, __NAME39, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
	}

	public override string LongName { get { return @"Clouds"; } }
	public override string Description { get { return @""; } }
}
}
