/*
 * Builds a price-chart overlay and a bar colouring from the open, high, low, close and volume
 * series. Run computes every series in one pass, each from series built above it, and returns only
 * the ones to draw. A score from 10 to -10 for how the close and four Ichimoku-style lines are
 * ordered picks which side seven stop levels sit on. Those levels are drawn as six shaded bands,
 * beside a band around the previous bar's average typical price and two short pivot lines. A count
 * of twenty money-flow windows, or the pivot lines or the Tenkan/Kijun pair, decides bar colours,
 * depending on DALDARA.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the HK user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
	/// <summary>
	/// Each field matches by name, ignoring case, a parameter added in the constructor, and Run
	/// reads them without assigning them. BBN is the window, in bars, for the band's typical-price
	/// average and for its standard deviation of closes.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier on the standard deviation for the inner band HL/LL, registered with default 1 and
	/// range 0.8 to 3.
	/// </summary>
	public double PZ1;
	/// <summary>
	/// Multiplier for the outer band HL2/LL2, default 2 and range 1.8 to 4. The two ranges overlap,
	/// so PZ1 at 3 with PZ2 at 2 draws the second band inside the first.
	/// </summary>
	public double PZ2;
	/// <summary>
	/// Lookback, in bars, for the Tenkan midpoint of highest high and lowest low.
	/// </summary>
	public double TENKANPERIOD;
	/// <summary>
	/// Lookback for Kijun. It is also the bar shift applied to both Senkou lines, half the SenkouB
	/// window, and the look-ahead for Chikou.
	/// </summary>
	public double KIJUNPERIOD;
	/// <summary>
	/// Chikou is NaN on every bar when this is 0, and any other value fills it with the later
	/// close.
	/// </summary>
	public double CHIKOU_PLT;
	/// <summary>
	/// Compared by exact equality in every AA chain, so a fractional value such as 2.5 matches no
	/// branch.
	/// </summary>
	public double DALDARA;
	/// <summary>
	/// Registers the seven parameters. Each call passes the name and then, as strings, what serve
	/// as the default, the minimum and the maximum.
	/// </summary>
	public DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_ICDevStop_BB60_PL_Dots()
	{
	    AddParam("BBN","60","10","100","",FormulaParamType.Default);
	    AddParam("Pz1","1",".8","3","",FormulaParamType.Default);
	    AddParam("Pz2","2","1.8","4","",FormulaParamType.Default);
	    AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Default);
	    AddParam("KijunPeriod","26","0","100","",FormulaParamType.Default);
	    AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Default);
	    // DALDARA accepts 0 to 23, and the meaning of each value is set by the AA chains below.
	    AddParam("DALDARA","2","0","23","",FormulaParamType.Default);
	}
	/// <summary>
	/// Builds all series in order and returns the drawable ones. A line can be moved only to a
	/// point below every series it reads, because each local is built from values already computed
	/// above it.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{ 
	    // Set first so that H, L, C, VOL and the other price series used below come from this
	    // provider.
	    DataProvider = DP;
	    // Takes the BBN-bar average of (H+L+C)/3 as it stood one bar earlier. With BBN 60, the
	    // value on a bar covers the 60 bars that end one bar before it.
	    var MID = REF(MA((H+L+C)/3,BBN),1);
	    MID.Name = "MID";
	    MID.SetAttrs("Width3,ColorBlue");
	    // The width uses STDP of closes on the current bar, while MID is shifted back one bar. For
	    // example, MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
	    var HL = MID+PZ1*STDP(CLOSE,BBN);
	    HL.Name = "HL";
	    HL.SetAttrs("Width2,ColorBlack");
	    var LL = MID-PZ1*STDP(CLOSE,BBN);
	    LL.Name = "LL";
	    LL.SetAttrs("Width2,ColorBlack");
	    // With the same MID 100 and STDP 2, PZ2 2 gives HL2 104 and LL2 96.
	    var HL2 = MID+PZ2*STDP(CLOSE,BBN);
	    HL2.Name = "HL2";
	    HL2.SetAttrs("Width2,ColorBlack");
	    var LL2 = MID-PZ2*STDP(CLOSE,BBN);
	    LL2.Name = "LL2";
	    LL2.SetAttrs("Width2,ColorBlack");
	    // Turns text display off for the five band lines.
	    SETTEXTVISIBLE(MID, false);
	    SETTEXTVISIBLE(HL, false);
	    SETTEXTVISIBLE(LL, false);
	    SETTEXTVISIBLE(HL2, false);
	    SETTEXTVISIBLE(LL2, false);
	    // Midpoint of the range over TENKANPERIOD bars. A highest high of 110 and a lowest low of
	    // 100 over 9 bars give 105.
	    var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
	    Tenkan.Name = "Tenkan";
	    Tenkan.SetAttrs("ColorCyan");
	    var Kijun = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;
	    Kijun.Name = "Kijun";
	    Kijun.SetAttrs("ColorMagenta");
	    // The negative shift reads the close KIJUNPERIOD bars after each bar, so Chikou shows a
	    // later close at an earlier bar.
	    var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));
	    Chikou.Name = "Chikou";
	    Chikou.SetAttrs("ColorBlack");
	    // Each bar shows the Tenkan/Kijun average as it stood KIJUNPERIOD bars earlier, which is
	    // 26 bars earlier by default.
	    var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
	    SenkouA.Name = "SenkouA";
	    SenkouA.SetAttrs("colorBlue");
	    // Takes the range midpoint over 2*KIJUNPERIOD bars, 52 by default, then shifts it back
	    // KIJUNPERIOD bars like SenkouA.
	    var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
	    SenkouB.Name = "SenkouB";
	    SenkouB.SetAttrs("Colorred");
	    // Lower and upper of Tenkan and Kijun, used as the bounds for the DALDARA 23 colouring.
	    var MnTK = MIN(Tenkan, Kijun);
	    MnTK.Name = "MnTK";
	    var MxTK = MAX(Tenkan, Kijun);
	    MxTK.Name = "MxTK";
	    var BLTK = Tenkan>=Kijun;
	    BLTK.Name = "BLTK";
	    var BRTK = Tenkan<Kijun;
	    BRTK.Name = "BRTK";
	    // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB. They are the five values
	    // whose order is scored below.
	    var SMA1 = CLOSE;
	    SMA1.Name = "SMA1";
	    var SMA2 = Tenkan.Clone();
	    SMA2.Name = "SMA2";
	    var SMA3 = Kijun.Clone();
	    SMA3.Name = "SMA3";
	    var SMA4 = SenkouA.Clone();
	    SMA4.Name = "SMA4";
	    var SMA5 = SenkouB.Clone();
	    SMA5.Name = "SMA5";
	    // Each Con term requires one complete strict ordering of the five values, so any tie
	    // between two of them makes every term 0. P10 needs close above Tenkan, above Kijun, above
	    // SenkouA, above SenkouB, for example 110 > 108 > 105 > 103 > 100.
	    var P10 = IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA5), 10, 0);
	    P10.Name = "P10";
	    // Two terms that test different complete orderings cannot both hold on the same bar. The
	    // four terms of P9 are distinct orderings, so P9 is either 9 or 0.
	    var Con9A = IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4), 9, 0);
	    Con9A.Name = "Con9A";
	    var Con9B = IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5), 9, 0);
	    Con9B.Name = "Con9B";
	    var Con9C = IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5), 9, 0);
	    Con9C.Name = "Con9C";
	    var Con9D = IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5), 9, 0);
	    Con9D.Name = "Con9D";
	    // Each P group below sums its Con terms in the same way. The score falls as the close and
	    // Tenkan move down the order.
	    var P9 = Con9A+Con9B+Con9C+Con9D;
	    P9.Name = "P9";
	    var Con8A = IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4), 8, 0);
	    Con8A.Name = "Con8A";
	    var Con8B = IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4), 8, 0);
	    Con8B.Name = "Con8B";
	    var Con8C = IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5), 8, 0);
	    Con8C.Name = "Con8C";
	    var P8 = Con8A+Con8B+Con8C;
	    P8.Name = "P8";
	    var Con7A = IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4), 7, 0);
	    Con7A.Name = "Con7A";
	    var Con7B = IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5), 7, 0);
	    Con7B.Name = "Con7B";
	    var Con7C = IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5), 7, 0);
	    Con7C.Name = "Con7C";
	    var Con7D = IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3), 7, 0);
	    Con7D.Name = "Con7D";
	    var Con7E = IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5), 7, 0);
	    Con7E.Name = "Con7E";
	    var Con7F = IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5), 7, 0);
	    Con7F.Name = "Con7F";
	    var P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
	    P7.Name = "P7";
	    var Con6A = IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4), 6, 0);
	    Con6A.Name = "Con6A";
	    var Con6B = IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4), 6, 0);
	    Con6B.Name = "Con6B";
	    var Con6C = IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4), 6, 0);
	    Con6C.Name = "Con6C";
	    var Con6D = IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5), 6, 0);
	    Con6D.Name = "Con6D";
	    var Con6E = IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3), 6, 0);
	    Con6E.Name = "Con6E";
	    var Con6F = IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5), 6, 0);
	    Con6F.Name = "Con6F";
	    var Con6G = IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3), 6, 0);
	    Con6G.Name = "Con6G";
	    var P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
	    P6.Name = "P6";
	    var Con5A = IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4), 5, 0);
	    Con5A.Name = "Con5A";
	    var Con5B = IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4), 5, 0);
	    Con5B.Name = "Con5B";
	    var Con5C = IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA3), 5, 0);
	    Con5C.Name = "Con5C";
	    var Con5D = IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5), 5, 0);
	    Con5D.Name = "Con5D";
	    var Con5E = IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3), 5, 0);
	    Con5E.Name = "Con5E";
	    var Con5F = IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA5), 5, 0);
	    Con5F.Name = "Con5F";
	    var P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
	    P5.Name = "P5";
	    var Con4A = IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4), 4, 0);
	    Con4A.Name = "Con4A";
	    var Con4B = IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2), 4, 0);
	    Con4B.Name = "Con4B";
	    var Con4C = IF((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5), 4, 0);
	    Con4C.Name = "Con4C";
	    var Con4D = IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5), 4, 0);
	    Con4D.Name = "Con4D";
	    var P4 = Con4A+Con4B+Con4C+Con4D;
	    P4.Name = "P4";
	    var Con3A = IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4), 3, 0);
	    Con3A.Name = "Con3A";
	    var Con3B = IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4), 3, 0);
	    Con3B.Name = "Con3B";
	    var Con3C = IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3), 3, 0);
	    Con3C.Name = "Con3C";
	    var Con3D = IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2), 3, 0);
	    Con3D.Name = "Con3D";
	    var Con3E = IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5), 3, 0);
	    Con3E.Name = "Con3E";
	    var Con3F = IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2), 3, 0);
	    Con3F.Name = "Con3F";
	    var Con3G = IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3), 3, 0);
	    Con3G.Name = "Con3G";
	    var Con3H = IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5), 3, 0);
	    Con3H.Name = "Con3H";
	    var Con3I = IF((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5), 3, 0);
	    Con3I.Name = "Con3I";
	    var Con3J = IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5), 3, 0);
	    Con3J.Name = "Con3J";
	    var P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
	    P3.Name = "P3";
	    var Con2A = IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4), 2, 0);
	    Con2A.Name = "Con2A";
	    var Con2B = IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4), 2, 0);
	    Con2B.Name = "Con2B";
	    var Con2C = IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2), 2, 0);
	    Con2C.Name = "Con2C";
	    var Con2D = IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3), 2, 0);
	    Con2D.Name = "Con2D";
	    var Con2E = IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5), 2, 0);
	    Con2E.Name = "Con2E";
	    var Con2F = IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3), 2, 0);
	    Con2F.Name = "Con2F";
	    var P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
	    P2.Name = "P2";
	    var Con1A = IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4), 1, 0);
	    Con1A.Name = "Con1A";
	    var Con1B = IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2), 1, 0);
	    Con1B.Name = "Con1B";
	    var Con1C = IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3), 1, 0);
	    Con1C.Name = "Con1C";
	    var Con1D = IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2), 1, 0);
	    Con1D.Name = "Con1D";
	    var Con1E = IF((SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3), 1, 0);
	    Con1E.Name = "Con1E";
	    var Con1F = IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2), 1, 0);
	    Con1F.Name = "Con1F";
	    var Con1G = IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5), 1, 0);
	    Con1G.Name = "Con1G";
	    var Con1H = IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3), 1, 0);
	    Con1H.Name = "Con1H";
	    var Con1I = IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5), 1, 0);
	    Con1I.Name = "Con1I";
	    var Con1J = IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5), 1, 0);
	    Con1J.Name = "Con1J";
	    var P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
	    P1.Name = "P1";
	    // The M groups score orderings with negative values. Many of them are the reverse of a P
	    // ordering, for example ConM1A, 5>1>3>2>4, against Con1B, 1>5>3>2>4 read backwards... so a
	    // maintainer adding or changing an ordering should keep both signs in step.
	    var ConM1A = IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4), -1, 0);
	    ConM1A.Name = "ConM1A";
	    var ConM1B = IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4), -1, 0);
	    ConM1B.Name = "ConM1B";
	    var ConM1C = IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4), -1, 0);
	    ConM1C.Name = "ConM1C";
	    var ConM1D = IF((SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3), -1, 0);
	    ConM1D.Name = "ConM1D";
	    var ConM1E = IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1), -1, 0);
	    ConM1E.Name = "ConM1E";
	    var ConM1F = IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1), -1, 0);
	    ConM1F.Name = "ConM1F";
	    var ConM1G = IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3), -1, 0);
	    ConM1G.Name = "ConM1G";
	    var ConM1H = IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1), -1, 0);
	    ConM1H.Name = "ConM1H";
	    var ConM1I = IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2), -1, 0);
	    ConM1I.Name = "ConM1I";
	    var ConM1J = IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3), -1, 0);
	    ConM1J.Name = "ConM1J";
	    var M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
	    M1.Name = "M1";
	    var ConM2A = IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3), -2, 0);
	    ConM2A.Name = "ConM2A";
	    var ConM2B = IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4), -2, 0);
	    ConM2B.Name = "ConM2B";
	    var ConM2C = IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1), -2, 0);
	    ConM2C.Name = "ConM2C";
	    var ConM2D = IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3), -2, 0);
	    ConM2D.Name = "ConM2D";
	    var ConM2E = IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2), -2, 0);
	    ConM2E.Name = "ConM2E";
	    var ConM2F = IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2), -2, 0);
	    ConM2F.Name = "ConM2F";
	    var M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
	    M2.Name = "M2";
	    var ConM3A = IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4), -3, 0);
	    ConM3A.Name = "ConM3A";
	    var ConM3B = IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4), -3, 0);
	    ConM3B.Name = "ConM3B";
	    var ConM3C = IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2), -3, 0);
	    ConM3C.Name = "ConM3C";
	    var ConM3D = IF((SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1), -3, 0);
	    ConM3D.Name = "ConM3D";
	    var ConM3E = IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2), -3, 0);
	    ConM3E.Name = "ConM3E";
	    var ConM3F = IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3), -3, 0);
	    ConM3F.Name = "ConM3F";
	    var ConM3G = IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1), -3, 0);
	    ConM3G.Name = "ConM3G";
	    var ConM3H = IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1), -3, 0);
	    ConM3H.Name = "ConM3H";
	    var ConM3I = IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3), -3, 0);
	    ConM3I.Name = "ConM3I";
	    var ConM3J = IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1), -3, 0);
	    ConM3J.Name = "ConM3J";
	    var M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
	    M3.Name = "M3";
	    var ConM4A = IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4), -4, 0);
	    ConM4A.Name = "ConM4A";
	    var ConM4B = IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2), -4, 0);
	    ConM4B.Name = "ConM4B";
	    var ConM4C = IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1), -4, 0);
	    ConM4C.Name = "ConM4C";
	    var ConM4D = IF((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1), -4, 0);
	    ConM4D.Name = "ConM4D";
	    var M4 = ConM4A+ConM4B+ConM4C+ConM4D;
	    M4.Name = "M4";
	    var ConM5A = IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2), -5, 0);
	    ConM5A.Name = "ConM5A";
	    var ConM5B = IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1), -5, 0);
	    ConM5B.Name = "ConM5B";
	    var ConM5C = IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3), -5, 0);
	    ConM5C.Name = "ConM5C";
	    var ConM5D = IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2), -5, 0);
	    ConM5D.Name = "ConM5D";
	    var ConM5E = IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA3), -5, 0);
	    ConM5E.Name = "ConM5E";
	    var ConM5F = IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA1), -5, 0);
	    ConM5F.Name = "ConM5F";
	    var M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
	    M5.Name = "M5";
	    var ConM6A = IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1), -6, 0);
	    ConM6A.Name = "ConM6A";
	    var ConM6B = IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2), -6, 0);
	    ConM6B.Name = "ConM6B";
	    var ConM6C = IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1), -6, 0);
	    ConM6C.Name = "ConM6C";
	    var ConM6D = IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3), -6, 0);
	    ConM6D.Name = "ConM6D";
	    var ConM6E = IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2), -6, 0);
	    ConM6E.Name = "ConM6E";
	    var ConM6F = IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2), -6, 0);
	    ConM6F.Name = "ConM6F";
	    var ConM6G = IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3), -6, 0);
	    ConM6G.Name = "ConM6G";
	    var M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
	    M6.Name = "M6";
	    var ConM7A = IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1), -7, 0);
	    ConM7A.Name = "ConM7A";
	    var ConM7B = IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1), -7, 0);
	    ConM7B.Name = "ConM7B";
	    var ConM7C = IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1), -7, 0);
	    ConM7C.Name = "ConM7C";
	    var ConM7D = IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2), -7, 0);
	    ConM7D.Name = "ConM7D";
	    var ConM7E = IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3), -7, 0);
	    ConM7E.Name = "ConM7E";
	    var ConM7F = IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1), -7, 0);
	    ConM7F.Name = "ConM7F";
	    var M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
	    M7.Name = "M7";
	    var ConM8A = IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2), -8, 0);
	    ConM8A.Name = "ConM8A";
	    var ConM8B = IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1), -8, 0);
	    ConM8B.Name = "ConM8B";
	    var ConM8C = IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2), -8, 0);
	    ConM8C.Name = "ConM8C";
	    var M8 = ConM8A+ConM8B+ConM8C;
	    M8.Name = "M8";
	    var ConM9A = IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1), -9, 0);
	    ConM9A.Name = "ConM9A";
	    var ConM9B = IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1), -9, 0);
	    ConM9B.Name = "ConM9B";
	    var ConM9C = IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2), -9, 0);
	    ConM9C.Name = "ConM9C";
	    var ConM9D = IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1), -9, 0);
	    ConM9D.Name = "ConM9D";
	    var M9 = ConM9A+ConM9B+ConM9C+ConM9D;
	    M9.Name = "M9";
	    // The exact reverse of P10, with SenkouB on top and the close at the bottom, so it scores
	    // -10.
	    var M10 = IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1), -10, 0);
	    M10.Name = "M10";
	    // Adds all twenty group scores. With the P10 example (110, 108, 105, 103, 100) only P10 is
	    // nonzero and Total is 10. The same five values in reverse order give -10. A tie, or an
	    // ordering no term lists, gives 0.
	    var Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
	    Total.Name = "Total";
	    Total.SetAttrs("Width2,ColorBlack");
	    var RT = REF(Total,1);
	    RT.Name = "RT";
	    RT.SetAttrs("width2,ColorBlue");
	    // Average over 20 bars of the two-bar range: the higher of this and the previous high,
	    // minus the lower of the two lows.
	    var AVTR = MA(HHV(H,2)-LLV(L,2),20);
	    AVTR.Name = "AVTR";
	    // Standard deviation over 20 bars of the same two-bar range. It is never negative, which
	    // fixes the order of the levels below.
	    var SD = STD(HHV(H,2)-LLV(L,2),20);
	    SD.Name = "SD";
	    // Long-side levels take the highest of H minus AVTR, shifted by 3, 2, 1, 0, -1, -2 or -3
	    // SD, over 20 bars. Since SD ≥ 0, BLV1 ≥ BLV2 ≥ … ≥ BLV7 on every bar. For example, H 50,
	    // AVTR 2 and SD 0.5 give 46.5 for the term inside BLV7 and 49.5 for the term inside BLV1.
	    var BLV7 = HHV(H-AVTR-3*SD,20);
	    BLV7.Name = "BLV7";
	    // Short-side mirror. It takes the lowest of L plus AVTR, shifted the other way, over 20
	    // bars, so BrV1 ≤ BrV2 ≤ … ≤ BrV7. With L 40, AVTR 2 and SD 0.5, the term inside BrV7 is
	    // 43.5.
	    var BrV7 = LLV(L+AVTR+3*SD,20);
	    BrV7.Name = "BrV7";
	    var BLV6 = HHV(H-AVTR-2*SD,20);
	    BLV6.Name = "BLV6";
	    var BrV6 = LLV(L+AVTR+2*SD,20);
	    BrV6.Name = "BrV6";
	    var BLV5 = HHV(H-AVTR-SD,20);
	    BLV5.Name = "BLV5";
	    var BrV5 = LLV(L+AVTR+SD,20);
	    BrV5.Name = "BrV5";
	    var BLV4 = HHV(H-AVTR,20);
	    BLV4.Name = "BLV4";
	    var BrV4 = LLV(L+AVTR,20);
	    BrV4.Name = "BrV4";
	    var BLV3 = HHV(H-AVTR+SD,20);
	    BLV3.Name = "BLV3";
	    var BrV3 = LLV(L+AVTR-SD,20);
	    BrV3.Name = "BrV3";
	    var BLV2 = HHV(H-AVTR+2*SD,20);
	    BLV2.Name = "BLV2";
	    var BrV2 = LLV(L+AVTR-2*SD,20);
	    BrV2.Name = "BrV2";
	    var BLV1 = HHV(H-AVTR+3*SD,20);
	    BLV1.Name = "BLV1";
	    var BrV1 = LLV(L+AVTR-3*SD,20);
	    BrV1.Name = "BrV1";
	    // Total ≥ 0 picks the long-side level and a negative Total picks the short side. A score
	    // of 0, from ties or unlisted orderings, therefore shows the long side.
	    var Val7 = IF((Total>=0), BLV7, BrV7);
	    Val7.Name = "Val7";
	    Val7.SetAttrs("ColorBlack");
	    var Val6 = IF((Total>=0), BLV6, BrV6);
	    Val6.Name = "Val6";
	    Val6.SetAttrs("ColorBlue");
	    var Val5 = IF((Total>=0), BLV5, BrV5);
	    Val5.Name = "Val5";
	    Val5.SetAttrs("ColorCyan");
	    var Val4 = IF((Total>=0), BLV4, BrV4);
	    Val4.Name = "Val4";
	    Val4.SetAttrs("ColorRed");
	    var Val3 = IF((Total>=0), BLV3, BrV3);
	    Val3.Name = "Val3";
	    Val3.SetAttrs("ColorGreen");
	    var Val2 = IF((Total>=0), BLV2, BrV2);
	    Val2.Name = "Val2";
	    Val2.SetAttrs("ColorLime");
	    var Val1 = IF((Total>=0), BLV1, BrV1);
	    Val1.Name = "Val1";
	    Val1.SetAttrs("ColorGold");
	    // The fill condition is the constant 1, so each of the six bands between adjacent Val
	    // lines is shaded on every bar. Each band has its own translucent brush.
	    var pRg1 = FILLRGN(1, Val1, Val2);
	    pRg1.SetAttrs("Brush#45FFD700");
	    var pRg2 = FILLRGN(1, Val2, Val3);
	    pRg2.SetAttrs("Brush#55ADFF2F");
	    var pRg3 = FILLRGN(1, Val3, Val4);
	    pRg3.SetAttrs("Brush#35008000");
	    var pRg4 = FILLRGN(1, Val4, Val5);
	    pRg4.SetAttrs("Brush#30FF0000");
	    var pRg5 = FILLRGN(1, Val5, Val6);
	    pRg5.SetAttrs("Brush#2000FFFF");
	    var pRg6 = FILLRGN(1, Val6, Val7);
	    pRg6.SetAttrs("Brush#30D3D3D3");
	    SETTEXTVISIBLE(Val7, false);
	    SETTEXTVISIBLE(Val6, false);
	    SETTEXTVISIBLE(Val5, false);
	    SETTEXTVISIBLE(Val4, false);
	    SETTEXTVISIBLE(Val3, false);
	    SETTEXTVISIBLE(Val2, false);
	    SETTEXTVISIBLE(Val1, false);
	    // Three-bar average of the typical price, shifted back one bar. DD1 is the same line one
	    // further bar back, so the two compare consecutive values.
	    var DD = REF(MA((H+L+C)/3,3),1);
	    DD.Name = "DD";
	    DD.SetAttrs("Width2,ColorDarkGreen");
	    var DD1 = REF(DD,1);
	    DD1.Name = "DD1";
	    DD1.SetAttrs("Width2,ColorDarkGreen");
	    // Fifteen-bar typical-price average, shifted back one bar like DD.
	    var WD = REF(MA((H+L+C)/3,15),1);
	    WD.Name = "WD";
	    WD.SetAttrs("Width3,ColorRed");
	    // PLmx and PLmn are the upper and lower of the two pivot lines. They give the bounds for
	    // the DALDARA 22 colouring.
	    var PLmx = MAX(DD, DD1);
	    PLmx.Name = "PLmx";
	    var PLmn = MIN(DD, DD1);
	    PLmn.Name = "PLmn";
	    SETTEXTVISIBLE(DD, false);
	    SETTEXTVISIBLE(DD1, false);
	    SETTEXTVISIBLE(WD, false);
	    // The shading between DD and DD1 uses one brush when DD is above DD1 and the other when it
	    // is below. Neither fills where the two are equal.
	    var pru = FILLRGN(DD>DD1, DD, DD1);
	    pru.SetAttrs("Brush#5000FF00");
	    var prd = FILLRGN(DD<DD1, DD, DD1);
	    prd.SetAttrs("Brush#80008000");
	    // Bar range. A bar with HIGH equal to LOW gives 0 here, and the next line takes that case
	    // apart.
	    var D = HIGH-LOW;
	    D.Name = "D";
	    // Places the close within the bar's range, from -1 at the low to +1 at the high, and
	    // scales it by volume. H 12, L 10, C 11.5 and VOL 1000 give ((1.5 - 0.5) / 2) * 1000 =
	    // 500. A zero-range bar contributes 0 rather than dividing by zero.
	    var AD = IF(D == 0, 0, (((CLOSE-LOW)-(HIGH-CLOSE))/D)*VOL);
	    AD.Name = "AD";
	    // Twenty volume averages with windows of 5, 10, … 100 bars. Window k is 5*k bars.
	    var MV1 = MA(VOL,5);
	    MV1.Name = "MV1";
	    var MV2 = MA(VOL,10);
	    MV2.Name = "MV2";
	    var MV3 = MA(VOL,15);
	    MV3.Name = "MV3";
	    var MV4 = MA(VOL,20);
	    MV4.Name = "MV4";
	    var MV5 = MA(VOL,25);
	    MV5.Name = "MV5";
	    var MV6 = MA(VOL,30);
	    MV6.Name = "MV6";
	    var MV7 = MA(VOL,35);
	    MV7.Name = "MV7";
	    var MV8 = MA(VOL,40);
	    MV8.Name = "MV8";
	    var MV9 = MA(VOL,45);
	    MV9.Name = "MV9";
	    var MV10 = MA(VOL,50);
	    MV10.Name = "MV10";
	    var MV11 = MA(VOL,55);
	    MV11.Name = "MV11";
	    var MV12 = MA(VOL,60);
	    MV12.Name = "MV12";
	    var MV13 = MA(VOL,65);
	    MV13.Name = "MV13";
	    var MV14 = MA(VOL,70);
	    MV14.Name = "MV14";
	    var MV15 = MA(VOL,75);
	    MV15.Name = "MV15";
	    var MV16 = MA(VOL,80);
	    MV16.Name = "MV16";
	    var MV17 = MA(VOL,85);
	    MV17.Name = "MV17";
	    var MV18 = MA(VOL,90);
	    MV18.Name = "MV18";
	    var MV19 = MA(VOL,95);
	    MV19.Name = "MV19";
	    var MV20 = MA(VOL,100);
	    MV20.Name = "MV20";
	    // MA(AD,n)/MA(VOL,n) equals sum(AD)/sum(VOL) over the same n bars, which is the Chaikin
	    // Money Flow ratio. A1 is 1 when that ratio over 5 bars is zero or positive and 0 when it
	    // is negative. A zero average volume makes the ratio 0, so the flag becomes 1.
	    var A1 = IF((IF(MV1 == 0, 0, (MA(AD,5)/MV1))>=0), 1, 0);
	    A1.Name = "A1";
	    var A2 = IF((IF(MV2 == 0, 0, (MA(AD,10)/MV2))>=0), 1, 0);
	    A2.Name = "A2";
	    var A3 = IF((IF(MV3 == 0, 0, (MA(AD,15)/MV3))>=0), 1, 0);
	    A3.Name = "A3";
	    var A4 = IF((IF(MV4 == 0, 0, (MA(AD,20)/MV4))>=0), 1, 0);
	    A4.Name = "A4";
	    var A5 = IF((IF(MV5 == 0, 0, (MA(AD,25)/MV5))>=0), 1, 0);
	    A5.Name = "A5";
	    var A6 = IF((IF(MV6 == 0, 0, (MA(AD,30)/MV6))>=0), 1, 0);
	    A6.Name = "A6";
	    var A7 = IF((IF(MV7 == 0, 0, (MA(AD,35)/MV7))>=0), 1, 0);
	    A7.Name = "A7";
	    var A8 = IF((IF(MV8 == 0, 0, (MA(AD,40)/MV8))>=0), 1, 0);
	    A8.Name = "A8";
	    var A9 = IF((IF(MV9 == 0, 0, (MA(AD,45)/MV9))>=0), 1, 0);
	    A9.Name = "A9";
	    var A10 = IF((IF(MV10 == 0, 0, (MA(AD,50)/MV10))>=0), 1, 0);
	    A10.Name = "A10";
	    var A11 = IF((IF(MV11 == 0, 0, (MA(AD,55)/MV11))>=0), 1, 0);
	    A11.Name = "A11";
	    var A12 = IF((IF(MV12 == 0, 0, (MA(AD,60)/MV12))>=0), 1, 0);
	    A12.Name = "A12";
	    var A13 = IF((IF(MV13 == 0, 0, (MA(AD,65)/MV13))>=0), 1, 0);
	    A13.Name = "A13";
	    var A14 = IF((IF(MV14 == 0, 0, (MA(AD,70)/MV14))>=0), 1, 0);
	    A14.Name = "A14";
	    var A15 = IF((IF(MV15 == 0, 0, (MA(AD,75)/MV15))>=0), 1, 0);
	    A15.Name = "A15";
	    var A16 = IF((IF(MV16 == 0, 0, (MA(AD,80)/MV16))>=0), 1, 0);
	    A16.Name = "A16";
	    var A17 = IF((IF(MV17 == 0, 0, (MA(AD,85)/MV17))>=0), 1, 0);
	    A17.Name = "A17";
	    var A18 = IF((IF(MV18 == 0, 0, (MA(AD,90)/MV18))>=0), 1, 0);
	    A18.Name = "A18";
	    var A19 = IF((IF(MV19 == 0, 0, (MA(AD,95)/MV19))>=0), 1, 0);
	    A19.Name = "A19";
	    var A20 = IF((IF(MV20 == 0, 0, (MA(AD,100)/MV20))>=0), 1, 0);
	    A20.Name = "A20";
	    // Total is bound here to a new series, the count of windows from A1 to A20 with
	    // nonnegative flow, from 0 to 20. The Val lines above were built from the ordering score,
	    // while the DALDARA 1 branch below reads this count. For example, 14 nonnegative windows
	    // give 14.
	    Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
	    Total.Name = "Total";
	    Total.SetAttrs("Width3,ColorBlack");
	    var TotalA = MA(Total,5);
	    TotalA.Name = "TotalA";
	    TotalA.SetAttrs("Width3,ColorRed");
	    // An unchanged close counts as up. Closeup and CloseDn are opposite tests against the same
	    // previous close, so at most one of them holds on a bar.
	    var Closeup = CLOSE>=REF(CLOSE,1);
	    Closeup.Name = "Closeup";
	    var CloseDn = CLOSE<REF(CLOSE,1);
	    CloseDn.Name = "CloseDn";
	    // DALDARA picks the bar colouring. 1 compares the money-flow count against the previous bar. 2
	    // to 21 test A(DALDARA-1), whose window is 5*(DALDARA-1) bars, so DALDARA=4 reads A3 over 15 bars. 22
	    // and 23 are handled by AA5 to AA16. Any other value, 0 included, leaves AA1 to AA4 as NaN
	    // on every bar.
	    var AA1 = IF((DALDARA == 1)&(Total<REF(Total,1))&(Closeup), STOCK, IF((DALDARA == 2)&(A1 == 0)&(Closeup), STOCK, IF((DALDARA == 3)&(A2 == 0)&(Closeup), STOCK, IF((DALDARA == 4)&(A3 == 0)&(Closeup), STOCK, IF((DALDARA == 5)&(A4 == 0)&(Closeup), STOCK, IF((DALDARA == 6)&(A5 == 0)&(Closeup), STOCK, IF((DALDARA == 7)&(A6 == 0)&(Closeup), STOCK, IF((DALDARA == 8)&(A7 == 0)&(Closeup), STOCK, IF((DALDARA == 9)&(A8 == 0)&(Closeup), STOCK, IF((DALDARA == 10)&(A9 == 0)&(Closeup), STOCK, IF((DALDARA == 11)&(A10 == 0)&(Closeup), STOCK, IF((DALDARA == 12)&(A11 == 0)&(Closeup), STOCK, IF((DALDARA == 13)&(A12 == 0)&(Closeup), STOCK, IF((DALDARA == 14)&(A13 == 0)&(Closeup), STOCK, IF((DALDARA == 15)&(A14 == 0)&(Closeup), STOCK, IF((DALDARA == 16)&(A15 == 0)&(Closeup), STOCK, IF((DALDARA == 17)&(A16 == 0)&(Closeup), STOCK, IF((DALDARA == 18)&(A17 == 0)&(Closeup), STOCK, IF((DALDARA == 19)&(A18 == 0)&(Closeup), STOCK, IF((DALDARA == 20)&(A19 == 0)&(Closeup), STOCK, IF((DALDARA == 21)&(A20 == 0)&(Closeup), STOCK, double.NaN)))))))))))))))))))));
	    AA1.Name = "AA1";
	    // AA1 and AA2 share the dark red outline and differ only in brush, white for up closes and
	    // dark red for down closes. The blue and the red/gold pairs below follow the same pattern.
	    AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	    // This chain mirrors AA1 for down closes, and AA3/AA4 mirror both with the flow flags
	    // equal to 1. Each DALDARA value must map to the same A term in all four chains, or up and
	    // down bars will read different periods.
	    var AA2 = IF((DALDARA == 1)&(Total<REF(Total,1))&(CloseDn), STOCK, IF((DALDARA == 2)&(A1 == 0)&(CloseDn), STOCK, IF((DALDARA == 3)&(A2 == 0)&(CloseDn), STOCK, IF((DALDARA == 4)&(A3 == 0)&(CloseDn), STOCK, IF((DALDARA == 5)&(A4 == 0)&(CloseDn), STOCK, IF((DALDARA == 6)&(A5 == 0)&(CloseDn), STOCK, IF((DALDARA == 7)&(A6 == 0)&(CloseDn), STOCK, IF((DALDARA == 8)&(A7 == 0)&(CloseDn), STOCK, IF((DALDARA == 9)&(A8 == 0)&(CloseDn), STOCK, IF((DALDARA == 10)&(A9 == 0)&(CloseDn), STOCK, IF((DALDARA == 11)&(A10 == 0)&(CloseDn), STOCK, IF((DALDARA == 12)&(A11 == 0)&(CloseDn), STOCK, IF((DALDARA == 13)&(A12 == 0)&(CloseDn), STOCK, IF((DALDARA == 14)&(A13 == 0)&(CloseDn), STOCK, IF((DALDARA == 15)&(A14 == 0)&(CloseDn), STOCK, IF((DALDARA == 16)&(A15 == 0)&(CloseDn), STOCK, IF((DALDARA == 17)&(A16 == 0)&(CloseDn), STOCK, IF((DALDARA == 18)&(A17 == 0)&(CloseDn), STOCK, IF((DALDARA == 19)&(A18 == 0)&(CloseDn), STOCK, IF((DALDARA == 20)&(A19 == 0)&(CloseDn), STOCK, IF((DALDARA == 21)&(A20 == 0)&(CloseDn), STOCK, double.NaN)))))))))))))))))))));
	    AA2.Name = "AA2";
	    AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	    // For DALDARA 1, a rising or unchanged count colours the bar blue and a falling one colours it
	    // dark red.
	    var AA3 = IF((DALDARA == 1)&(Total>=REF(Total,1))&(Closeup), STOCK, IF((DALDARA == 2)&(A1 == 1)&(Closeup), STOCK, IF((DALDARA == 3)&(A2 == 1)&(Closeup), STOCK, IF((DALDARA == 4)&(A3 == 1)&(Closeup), STOCK, IF((DALDARA == 5)&(A4 == 1)&(Closeup), STOCK, IF((DALDARA == 6)&(A5 == 1)&(Closeup), STOCK, IF((DALDARA == 7)&(A6 == 1)&(Closeup), STOCK, IF((DALDARA == 8)&(A7 == 1)&(Closeup), STOCK, IF((DALDARA == 9)&(A8 == 1)&(Closeup), STOCK, IF((DALDARA == 10)&(A9 == 1)&(Closeup), STOCK, IF((DALDARA == 11)&(A10 == 1)&(Closeup), STOCK, IF((DALDARA == 12)&(A11 == 1)&(Closeup), STOCK, IF((DALDARA == 13)&(A12 == 1)&(Closeup), STOCK, IF((DALDARA == 14)&(A13 == 1)&(Closeup), STOCK, IF((DALDARA == 15)&(A14 == 1)&(Closeup), STOCK, IF((DALDARA == 16)&(A15 == 1)&(Closeup), STOCK, IF((DALDARA == 17)&(A16 == 1)&(Closeup), STOCK, IF((DALDARA == 18)&(A17 == 1)&(Closeup), STOCK, IF((DALDARA == 19)&(A18 == 1)&(Closeup), STOCK, IF((DALDARA == 20)&(A19 == 1)&(Closeup), STOCK, IF((DALDARA == 21)&(A20 == 1)&(Closeup), STOCK, double.NaN)))))))))))))))))))));
	    AA3.Name = "AA3";
	    AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	    // Every A flag is 0 or 1 on every bar. For DALDARA 2 to 21, a bar whose close is up or
	    // down therefore lands in exactly one of AA1 to AA4. For DALDARA 4, a bar with A3 = 1 and
	    // a lower close is drawn by this series.
	    var AA4 = IF((DALDARA == 1)&(Total>=REF(Total,1))&(CloseDn), STOCK, IF((DALDARA == 2)&(A1 == 1)&(CloseDn), STOCK, IF((DALDARA == 3)&(A2 == 1)&(CloseDn), STOCK, IF((DALDARA == 4)&(A3 == 1)&(CloseDn), STOCK, IF((DALDARA == 5)&(A4 == 1)&(CloseDn), STOCK, IF((DALDARA == 6)&(A5 == 1)&(CloseDn), STOCK, IF((DALDARA == 7)&(A6 == 1)&(CloseDn), STOCK, IF((DALDARA == 8)&(A7 == 1)&(CloseDn), STOCK, IF((DALDARA == 9)&(A8 == 1)&(CloseDn), STOCK, IF((DALDARA == 10)&(A9 == 1)&(CloseDn), STOCK, IF((DALDARA == 11)&(A10 == 1)&(CloseDn), STOCK, IF((DALDARA == 12)&(A11 == 1)&(CloseDn), STOCK, IF((DALDARA == 13)&(A12 == 1)&(CloseDn), STOCK, IF((DALDARA == 14)&(A13 == 1)&(CloseDn), STOCK, IF((DALDARA == 15)&(A14 == 1)&(CloseDn), STOCK, IF((DALDARA == 16)&(A15 == 1)&(CloseDn), STOCK, IF((DALDARA == 17)&(A16 == 1)&(CloseDn), STOCK, IF((DALDARA == 18)&(A17 == 1)&(CloseDn), STOCK, IF((DALDARA == 19)&(A18 == 1)&(CloseDn), STOCK, IF((DALDARA == 20)&(A19 == 1)&(CloseDn), STOCK, IF((DALDARA == 21)&(A20 == 1)&(CloseDn), STOCK, double.NaN)))))))))))))))))))));
	    AA4.Name = "AA4";
	    AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	    // DALDARA 22 colours red below PLmn, blue at or above PLmx, and gold between (or on PLmn). A
	    // close exactly on PLmn, below PLmx, is gold.
	    var AA5 = IF((DALDARA == 22)&(CLOSE<PLmn)&(Closeup), STOCK, double.NaN);
	    AA5.Name = "AA5";
	    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	    var AA6 = IF((DALDARA == 22)&(CLOSE<PLmn)&(CloseDn), STOCK, double.NaN);
	    AA6.Name = "AA6";
	    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	    var AA7 = IF((DALDARA == 22)&(CLOSE>=PLmx)&(Closeup), STOCK, double.NaN);
	    AA7.Name = "AA7";
	    AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	    var AA8 = IF((DALDARA == 22)&(CLOSE>=PLmx)&(CloseDn), STOCK, double.NaN);
	    AA8.Name = "AA8";
	    AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	    var AA9 = IF((DALDARA == 22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(Closeup), STOCK, double.NaN);
	    AA9.Name = "AA9";
	    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	    var AA10 = IF((DALDARA == 22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseDn), STOCK, double.NaN);
	    AA10.Name = "AA10";
	    AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	    // DALDARA 23 applies the same three-way split against the lower and upper of Tenkan and Kijun.
	    // A close exactly on MnTK, below MxTK, is gold.
	    var AA11 = IF((DALDARA == 23)&(CLOSE<MnTK)&(Closeup), STOCK, double.NaN);
	    AA11.Name = "AA11";
	    AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	    var AA12 = IF((DALDARA == 23)&(CLOSE<MnTK)&(CloseDn), STOCK, double.NaN);
	    AA12.Name = "AA12";
	    AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	    var AA13 = IF((DALDARA == 23)&(CLOSE>=MxTK)&(Closeup), STOCK, double.NaN);
	    AA13.Name = "AA13";
	    AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	    var AA14 = IF((DALDARA == 23)&(CLOSE>=MxTK)&(CloseDn), STOCK, double.NaN);
	    AA14.Name = "AA14";
	    AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	    var AA15 = IF((DALDARA == 23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(Closeup), STOCK, double.NaN);
	    AA15.Name = "AA15";
	    AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	    var AA16 = IF((DALDARA == 23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(CloseDn), STOCK, double.NaN);
	    AA16.Name = "AA16";
	    AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	    // Turns text display off for all sixteen bar-colouring series.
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
	    // Only these 39 series are output, in this order: bands, stop levels, fills, pivot lines
	    // and fills, then bar colourings. Tenkan, Kijun, both Total series and the flags feed them
	    // but are not listed.
	    return new FormulaPackage(new FormulaData[]{
	MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3,
	Val2, Val1, pRg1, pRg2, pRg3, pRg4, pRg5, pRg6, DD, DD1,
	WD, pru, prd, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
	AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
	}
	/// <summary>
	/// Display name returned for the formula.
	/// </summary>
	public override string LongName {get{ return "Clouds";}}
	/// <summary>
	/// The description is returned as an empty string.
	/// </summary>
	public override string Description {get{ return "";}}
    }
}
