/*
 * Builds a set of chart series from each bar's open, high, low and close in one straight pass
 * through Run. A band of lines sits around a shifted average of typical price. Five Ichimoku-style
 * lines are ranked into a score from -10 to 10, and the score's sign picks which side a stack of
 * volatility levels is drawn on and filled. A short-average channel comes next, then bar colouring
 * chosen by DALDARA from Butterworth filter comparisons, the channel, or Tenkan and Kijun. The
 * variable Total is reused for a second score, so the volatility series must be built before it is
 * reassigned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
{
/// <summary>
/// Window length for the MID average and for the population standard deviation of the close that
/// sets the band widths.
/// </summary>
public double BBN;
/// <summary>
/// Standard-deviation multiplier for the inner band pair HL and LL. PZ2 does the same for the outer
/// pair.
/// </summary>
public double PZ1;
public double PZ2;
/// <summary>
/// Tenkan and Kijun window lengths. KIJUNPERIOD also sets the backward shift of both Senkou lines
/// and, doubled, the SenkouB window.
/// </summary>
public double TENKANPERIOD;
public double KIJUNPERIOD;
/// <summary>
/// Only tested against 0 when Chikou is built. At 0, Chikou is NaN on every bar.
/// </summary>
public double CHIKOU_PLT;
/// <summary>
/// Only ever compared with == against whole numbers from 1 to 23, so a fractional value such as 2.5
/// matches no branch, the same as 0 does.
/// </summary>
public double DALDARA;
/// <summary>
/// Registers one parameter per field. The arguments line up as name, default, minimum and maximum,
/// so DALDARA's range of 0 to 23 matches the switch used in Run.
/// </summary>
public DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_ICDevStop_BB60_PL_Dots()
{
AddParam("BBN","60","10","100","",FormulaParamType.Double);
AddParam("Pz1","1",".8","3","",FormulaParamType.Double);
AddParam("Pz2","2","1.8","4","",FormulaParamType.Double);
AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
// DALDARA picks the bar-colouring rule. 1 colours by the change in the filter Total, 2 to 21 by A1 to
// A20 (DALDARA minus 1), 22 by the DD/DD1 channel and 23 by Tenkan/Kijun. At 0 no branch matches, so
// every AA series is NaN and no bar is coloured.
AddParam("DALDARA","2","0","23","",FormulaParamType.Double);
}
/// <summary>
/// DataProvider is set before any price series is read. After that every statement is series
/// arithmetic with no loops, so each series depends only on series built above it.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
DataProvider = DP;
FormulaData MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, MnTK, MxTK, BLTK, BRTK, SMA1, SMA2, SMA3, SMA4, SMA5;
// REF by 1 means MID on a bar is the BBN-bar average of (H+L+C)/3 ending at the previous bar. The
// STDP terms below are not shifted, so they include the current close.
MID = REF(MA((H+L+C) / 3, BBN),1);
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
// Example: MID 100 and STDP 2 with PZ1 1 give HL 102 and LL 98. With PZ2 2, HL2 is 104 and LL2 is
// 96.
HL = MID + PZ1 * STDP(CLOSE,BBN);
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");
LL = MID - PZ1 * STDP(CLOSE,BBN);
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");
HL2 = MID + PZ2 * STDP(CLOSE,BBN);
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");
LL2 = MID - PZ2 * STDP(CLOSE,BBN);
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);
// Midpoint of the highest high and lowest low over the window. A highest high of 110 and a lowest
// low of 100 over 9 bars give a Tenkan of 105.
Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD) ) / 2;
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD) ) / 2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");
// CHIKOU_PLT at 0 gives NaN on every bar. Any other value uses the close offset by minus
// KIJUNPERIOD.
Chikou = IF(CHIKOU_PLT == 0, double.NaN,REF(C,-KIJUNPERIOD));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");
// A positive REF offset takes the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. SenkouB
// does the same with a window twice as long, 52 bars at the default of 26.
SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
SenkouB = REF(((HHV(H, (2) * KIJUNPERIOD) + LLV(L,(2) * KIJUNPERIOD))/2),KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");
// MnTK and MxTK bound the Tenkan/Kijun zone that DALDARA 23 tests the close against.
MnTK = MIN(Tenkan,Kijun);
MnTK.Name = "MnTK";
MxTK = MAX(Tenkan,Kijun);
MxTK.Name = "MxTK";
BLTK = (Tenkan >= Kijun);
BLTK.Name = "BLTK";
BRTK = (Tenkan < Kijun);
BRTK.Name = "BRTK";
// The ranking below treats five lines in this order: SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4
// SenkouA, SMA5 SenkouB.
SMA1 = CLOSE;
SMA1.Name = "SMA1";
SMA2 = Tenkan.Clone();
SMA2.Name = "SMA2";
SMA3 = Kijun.Clone();
SMA3.Name = "SMA3";
SMA4 = SenkouA.Clone();
SMA4.Name = "SMA4";
SMA5 = SenkouB.Clone();
SMA5.Name = "SMA5";
FormulaData  P10, P9, Con9A, Con9B, Con9C, Con9D, P8, Con8A, Con8B, Con8C, P7, Con7A, Con7B, Con7C, Con7D, Con7E, Con7F, P6, Con6A, Con6B, Con6C, Con6D, Con6E, Con6F, Con6G, P5, Con5A, Con5B, Con5C, Con5D, Con5E, Con5F, P4, Con4A, Con4B, Con4C, Con4D, P3, Con3A, Con3B, Con3C, Con3D, Con3E, Con3F, Con3G, Con3H, Con3I, Con3J, P2, Con2A, Con2B, Con2C, Con2D, Con2E, Con2F, P1, Con1A, Con1B, Con1C, Con1D, Con1E, Con1F, Con1G, Con1H, Con1I, Con1J, M1, ConM1A, ConM1B, ConM1C, ConM1D, ConM1E, ConM1F, ConM1G, ConM1H, ConM1I, ConM1J, M2, ConM2A, ConM2B, ConM2C, ConM2D, ConM2E, ConM2F, M3, ConM3A, ConM3B, ConM3C, ConM3D, ConM3E, ConM3F, ConM3G, ConM3H, ConM3I, ConM3J, M4, ConM4A, ConM4B, ConM4C, ConM4D, M5, ConM5A, ConM5B, ConM5C, ConM5D, ConM5E, ConM5F, M6, ConM6A, ConM6B, ConM6C, ConM6D, ConM6E, ConM6F, ConM6G, M7, ConM7A, ConM7B, ConM7C, ConM7D, ConM7E, ConM7F, M8, ConM8A, ConM8B, ConM8C, M9, ConM9A, ConM9B, ConM9C, ConM9D, M10, Total;

// Each condition in the ranking is one strict ordering of all five lines, and two different strict
// orderings can't hold at once. A tie between any two lines fails every strict comparison that
// involves them. Example: close 105, Tenkan 104, Kijun 103, SenkouA 102, SenkouB 101 gives P10 =
// 10.
P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
P10.Name = "P10";
// Each of these orderings differs from P10's by swapping one neighbouring pair. Con9A has SenkouB
// above SenkouA, and Con9C has Tenkan above the close. Each one that holds scores 9.
Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
Con9A.Name = "Con9A";
Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
Con9B.Name = "Con9B";
Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
Con9C.Name = "Con9C";
Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
Con9D.Name = "Con9D";
// Adds the 9-point conditions. On any bar no more than one holds, so P9 is 0 or 9. P8 through M1
// are built the same way at their own weights.
P9 = Con9A + Con9B + Con9C + Con9D;
P9.Name = "P9";
Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
Con8A.Name = "Con8A";
Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
Con8B.Name = "Con8B";
Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
Con8C.Name = "Con8C";
P8 = Con8A + Con8B + Con8C;
P8.Name = "P8";
Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
Con7A.Name = "Con7A";
Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
Con7B.Name = "Con7B";
Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
Con7C.Name = "Con7C";
Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
Con7D.Name = "Con7D";
Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
Con7E.Name = "Con7E";
Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
Con7F.Name = "Con7F";
P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
P7.Name = "P7";
Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
Con6A.Name = "Con6A";
Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
Con6B.Name = "Con6B";
Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
Con6C.Name = "Con6C";
Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
Con6D.Name = "Con6D";
Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
Con6E.Name = "Con6E";
Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
Con6F.Name = "Con6F";
Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
Con6G.Name = "Con6G";
P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
P6.Name = "P6";
Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
Con5A.Name = "Con5A";
Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
Con5B.Name = "Con5B";
Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
Con5C.Name = "Con5C";
Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
Con5D.Name = "Con5D";
Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
Con5E.Name = "Con5E";
Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
Con5F.Name = "Con5F";
P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
P5.Name = "P5";
Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
Con4A.Name = "Con4A";
Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
Con4B.Name = "Con4B";
Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
Con4C.Name = "Con4C";
Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
Con4D.Name = "Con4D";
P4 = Con4A + Con4B + Con4C + Con4D;
P4.Name = "P4";
Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
Con3A.Name = "Con3A";
Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
Con3B.Name = "Con3B";
Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
Con3C.Name = "Con3C";
Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
Con3D.Name = "Con3D";
Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
Con3E.Name = "Con3E";
Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
Con3F.Name = "Con3F";
Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
Con3G.Name = "Con3G";
Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
Con3H.Name = "Con3H";
Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
Con3I.Name = "Con3I";
Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
Con3J.Name = "Con3J";
P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
P3.Name = "P3";
Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
Con2A.Name = "Con2A";
Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
Con2B.Name = "Con2B";
Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
Con2C.Name = "Con2C";
Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
Con2D.Name = "Con2D";
Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
Con2E.Name = "Con2E";
Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
Con2F.Name = "Con2F";
P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
P2.Name = "P2";
Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
Con1A.Name = "Con1A";
Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
Con1B.Name = "Con1B";
Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
Con1C.Name = "Con1C";
Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
Con1D.Name = "Con1D";
Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
Con1E.Name = "Con1E";
Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
Con1F.Name = "Con1F";
Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
Con1G.Name = "Con1G";
Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
Con1H.Name = "Con1H";
Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
Con1I.Name = "Con1I";
Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
Con1J.Name = "Con1J";
P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
P1.Name = "P1";
// The negative weights start here. These orderings mostly put SenkouB or SenkouA high and the
// close low, and each that holds adds its negative weight.
ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (-1), 0);
ConM1A.Name = "ConM1A";
ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (-1), 0);
ConM1B.Name = "ConM1B";
ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (-1), 0);
ConM1C.Name = "ConM1C";
ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (-1), 0);
ConM1D.Name = "ConM1D";
ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (-1), 0);
ConM1E.Name = "ConM1E";
ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, (-1), 0);
ConM1F.Name = "ConM1F";
ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (-1), 0);
ConM1G.Name = "ConM1G";
ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (-1), 0);
ConM1H.Name = "ConM1H";
ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (-1), 0);
ConM1I.Name = "ConM1I";
ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, (-1), 0);
ConM1J.Name = "ConM1J";
M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
M1.Name = "M1";
ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (-2), 0);
ConM2A.Name = "ConM2A";
ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (-2), 0);
ConM2B.Name = "ConM2B";
ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, (-2), 0);
ConM2C.Name = "ConM2C";
ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (-2), 0);
ConM2D.Name = "ConM2D";
ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, (-2), 0);
ConM2E.Name = "ConM2E";
ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, (-2), 0);
ConM2F.Name = "ConM2F";
M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
M2.Name = "M2";
ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (-3), 0);
ConM3A.Name = "ConM3A";
ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (-3), 0);
ConM3B.Name = "ConM3B";
ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (-3), 0);
ConM3C.Name = "ConM3C";
ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (-3), 0);
ConM3D.Name = "ConM3D";
ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (-3), 0);
ConM3E.Name = "ConM3E";
ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (-3), 0);
ConM3F.Name = "ConM3F";
ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (-3), 0);
ConM3G.Name = "ConM3G";
ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (-3), 0);
ConM3H.Name = "ConM3H";
ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, (-3), 0);
ConM3I.Name = "ConM3I";
ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, (-3), 0);
ConM3J.Name = "ConM3J";
M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
M3.Name = "M3";
ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (-4), 0);
ConM4A.Name = "ConM4A";
ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (-4), 0);
ConM4B.Name = "ConM4B";
ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (-4), 0);
ConM4C.Name = "ConM4C";
ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, (-4), 0);
ConM4D.Name = "ConM4D";
M4 = ConM4A + ConM4B + ConM4C + ConM4D;
M4.Name = "M4";
ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, (-5), 0);
ConM5A.Name = "ConM5A";
ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (-5), 0);
ConM5B.Name = "ConM5B";
ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, (-5), 0);
ConM5C.Name = "ConM5C";
ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (-5), 0);
ConM5D.Name = "ConM5D";
ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (-5), 0);
ConM5E.Name = "ConM5E";
ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, (-5), 0);
ConM5F.Name = "ConM5F";
M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
M5.Name = "M5";
ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (-6), 0);
ConM6A.Name = "ConM6A";
ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (-6), 0);
ConM6B.Name = "ConM6B";
ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (-6), 0);
ConM6C.Name = "ConM6C";
ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (-6), 0);
ConM6D.Name = "ConM6D";
ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (-6), 0);
ConM6E.Name = "ConM6E";
ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, (-6), 0);
ConM6F.Name = "ConM6F";
ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (-6), 0);
ConM6G.Name = "ConM6G";
M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
M6.Name = "M6";
ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (-7), 0);
ConM7A.Name = "ConM7A";
ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (-7), 0);
ConM7B.Name = "ConM7B";
ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (-7), 0);
ConM7C.Name = "ConM7C";
ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (-7), 0);
ConM7D.Name = "ConM7D";
ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (-7), 0);
ConM7E.Name = "ConM7E";
ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, (-7), 0);
ConM7F.Name = "ConM7F";
M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
M7.Name = "M7";
ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (-8), 0);
ConM8A.Name = "ConM8A";
ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (-8), 0);
ConM8B.Name = "ConM8B";
ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (-8), 0);
ConM8C.Name = "ConM8C";
M8 = ConM8A + ConM8B + ConM8C;
M8.Name = "M8";
ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (-9), 0);
ConM9A.Name = "ConM9A";
ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (-9), 0);
ConM9B.Name = "ConM9B";
ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (-9), 0);
ConM9C.Name = "ConM9C";
ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (-9), 0);
ConM9D.Name = "ConM9D";
M9 = ConM9A + ConM9B + ConM9C + ConM9D;
M9.Name = "M9";
// The exact reverse of P10: SenkouB above SenkouA above Kijun above Tenkan above the close scores
// -10.
M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (-10), 0);
M10.Name = "M10";
// Every group comes from conditions that can't hold together, so on a bar at most one group is
// non-zero and Total lies in -10 to 10. It is 0 whenever any two of the five lines are equal.
Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
FormulaData  RT, AVTR, SD, BLV7, BRV7, BLV6, BrV6, BLV5, BrV5, BLV4, BrV4, BLV3, BrV3, BLV2, BrV2, BLV1, BrV1, Val7, Val6, Val5, Val4, Val3, Val2, Val1;

RT = REF(Total,1);
RT.Name = "RT";
RT.SetAttrs("width2,ColorBlue");
// Average, over 20 bars, of the two-bar range. Example: highs 101 then 103 and lows 99 then 100
// give a two-bar range of 4. SD is the 20-bar standard deviation of that same range.
AVTR = MA(HHV(H,2) - LLV(L,2),20);
AVTR.Name = "AVTR";
SD = STD(HHV(H,2) - LLV(L,2),20);
SD.Name = "SD";
// The BLV levels are the 20-bar highest of H - AVTR + k*SD for k from -3 to 3, and the BrV levels
// mirror them from the lows. SD is never negative, so on each bar BLV7 <= BLV6 <= ... <= BLV1,
// this order survives taking the highest over the window, and the BrV levels run the opposite way.
BLV7 = HHV(H - AVTR - 3 * SD, 20);
BLV7.Name = "BLV7";
BRV7 = LLV(L + AVTR + 3 * SD, 20);
BRV7.Name = "BrV7";
BLV6 = HHV(H - AVTR - 2 * SD, 20);
BLV6.Name = "BLV6";
BrV6 = LLV(L + AVTR + 2 * SD,20);
BrV6.Name = "BrV6";
BLV5 = HHV(H - AVTR - SD,20);
BLV5.Name = "BLV5";
BrV5 = LLV(L + AVTR + SD,20);
BrV5.Name = "BrV5";
BLV4 = HHV(H - AVTR, 20);
BLV4.Name = "BLV4";
BrV4 = LLV(L + AVTR,20);
BrV4.Name = "BrV4";
BLV3 = HHV(H - AVTR + SD,20);
BLV3.Name = "BLV3";
BrV3 = LLV(L + AVTR - SD,20);
BrV3.Name = "BrV3";
BLV2 = HHV(H - AVTR + (2) * SD,20);
BLV2.Name = "BLV2";
BrV2 = LLV(L + AVTR - (2) * SD,20);
BrV2.Name = "BrV2";
BLV1 = HHV(H - AVTR + (3) * SD,20);
BLV1.Name = "BLV1";
BrV1 = LLV(L + AVTR - (3) * SD,20);
BrV1.Name = "BrV1";
// Reads the ranking Total, not the filter count it is replaced by later. These Val series keep the
// series object they were built from, so reassigning the variable further down doesn't change
// them. Moving these lines below that reassignment would change them. A Total of 0 counts as the
// BLV side.
Val7 = IF(Total >= 0,BLV7,BRV7);
// Example on one bar with H 100, AVTR 2 and SD 0.5: the BLV terms run from 96.5 for Val7 through
// 98 for Val4 to 99.5 for Val1.
Val7.Name = "Val7";
Val7.SetAttrs("ColorBlack");
Val6 = IF(Total >= 0,BLV6,BrV6);
Val6.Name = "Val6";
Val6.SetAttrs("ColorBlue");
Val5 = IF(Total >= 0,BLV5,BrV5);
Val5.Name = "Val5";
Val5.SetAttrs("ColorCyan");
Val4 = IF(Total >= 0,BLV4,BrV4);
Val4.Name = "Val4";
Val4.SetAttrs("ColorRed");
Val3 = IF(Total >= 0,BLV3,BrV3);
Val3.Name = "Val3";
Val3.SetAttrs("ColorGreen");
Val2 = IF(Total >= 0,BLV2,BrV2);
Val2.Name = "Val2";
Val2.SetAttrs("ColorLime");
Val1 = IF(Total >= 0,BLV1,BrV1);
Val1.Name = "Val1";
Val1.SetAttrs("ColorGold");
FormulaData  CGold, CGreen, CNavy, CRed, CCyan, CWhite;

// Six fills cover the seven Val lines, one for each adjacent pair, with the constant 1 as the fill
// condition.
CGold = FILLRGN(1,Val1,Val2);
CGold.SetAttrs("Brush#45FFD700");
CGreen = FILLRGN(1,Val2,Val3);
CGreen.SetAttrs("Brush#55ADFF2F");
CNavy = FILLRGN(1,Val3,Val4);
CNavy.SetAttrs("Brush#35008000");
CRed = FILLRGN(1,Val4,Val5);
CRed.SetAttrs("Brush#30FF0000");
CCyan = FILLRGN(1,Val5,Val6);
CCyan.SetAttrs("Brush#2000FFFF");
CWhite = FILLRGN(1,Val6,Val7);
CWhite.SetAttrs("Brush#30D3D3D3");
SETTEXTVISIBLE(Val7,false);
SETTEXTVISIBLE(Val6,false);
SETTEXTVISIBLE(Val5,false);
SETTEXTVISIBLE(Val4,false);
SETTEXTVISIBLE(Val3,false);
SETTEXTVISIBLE(Val2,false);
SETTEXTVISIBLE(Val1,false);
FormulaData DD, DD1, WD;

// DD is the previous bar's 3-bar average of typical price, and DD1 shifts it back one more bar, so
// the pair shows the short average's last step. WD is the same with 15 bars.
DD = REF(MA((H+L+C)/3,3),1);
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");
DD1 = REF(DD,1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
WD = REF(MA((H+L+C)/3,15),1);
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");
FormulaData  PLmx, PLmn, Bhg, Bln;

// PLmx and PLmn are the top and bottom of that step. DALDARA 22 tests the close against them.
PLmx = MAX(DD,DD1);
PLmx.Name = "PLmx";
PLmn = MIN(DD,DD1);
PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// Bhg needs DD > DD1 and Bln needs DD < DD1, so a flat step (DD equal to DD1) fills neither
// region.
Bhg = FILLRGN(DD > DD1,DD,DD1);
Bhg.SetAttrs("Brush#5000FF00");
Bln = FILLRGN(DD < DD1,DD,DD1);
Bln.SetAttrs("Brush#80008000");
FormulaData B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, B21, B22, B23, B24, B25, B26, B27, B28, B29, B30, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20;

// Two-pole Butterworth filters of the bar midpoint (OPEN+CLOSE)/2. B1 to B20 use periods 3 to 60
// in steps of 3, and B21 to B30 use periods 66 to 120 in steps of 6.
B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
B1.Name = "B1";
B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);
B2.Name = "B2";
B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
B3.Name = "B3";
B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 12);
B4.Name = "B4";
B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
B5.Name = "B5";
B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);
B6.Name = "B6";
B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);
B7.Name = "B7";
B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
B8.Name = "B8";
B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);
B9.Name = "B9";
B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
B10.Name = "B10";
B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);
B11.Name = "B11";
B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
B12.Name = "B12";
B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);
B13.Name = "B13";
B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);
B14.Name = "B14";
B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
B15.Name = "B15";
B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
B16.Name = "B16";
B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);
B17.Name = "B17";
B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);
B18.Name = "B18";
B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);
B19.Name = "B19";
B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
B20.Name = "B20";
B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66);
B21.Name = "B21";
B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
B22.Name = "B22";
B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,78);
B23.Name = "B23";
B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 84);
B24.Name = "B24";
B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 90);
B25.Name = "B25";
B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 96);
B26.Name = "B26";
B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 102);
B27.Name = "B27";
B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 108);
B28.Name = "B28";
B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 114);
B29.Name = "B29";
B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 120);
B30.Name = "B30";
// Each A_k compares the filter of period 3k with the filter of period 6k. A1 is 3 against 6, A11
// is 33 against 66, and A20 is 60 against 120. For a positive denominator, a ratio above 1 means
// the shorter filter is the higher one, which gives 1. A ratio of exactly 1 gives 0.
A1 = IF((B1 / B2 > 1) , 1 , 0);
A1.Name = "A1";
A2 = IF((B2 / B4 > 1) , 1 , 0);
A2.Name = "A2";
A3 = IF((B3 / B6 > 1)  , 1 , 0);
A3.Name = "A3";
A4 = IF((B4 / B8 > 1)  , 1 , 0);
A4.Name = "A4";
A5 = IF((B5 / B10 > 1)  , 1 , 0);
A5.Name = "A5";
A6 = IF((B6 / B12 > 1)  , 1 , 0);
A6.Name = "A6";
A7 = IF((B7 / B14 > 1)  , 1 , 0);
A7.Name = "A7";
A8 = IF((B8 / B16 > 1)  , 1 , 0);
A8.Name = "A8";
A9 = IF((B9 / B18 > 1)  , 1 , 0);
A9.Name = "A9";
A10 = IF((B10 / B20 > 1)  , 1 , 0);
A10.Name = "A10";
A11 = IF((B11 / B21 > 1)  , 1 , 0);
A11.Name = "A11";
A12 = IF((B12 / B22 > 1)  , 1 , 0);
A12.Name = "A12";
A13 = IF((B13 / B23 > 1)  , 1 , 0);
A13.Name = "A13";
A14 = IF((B14 / B24 > 1)  , 1 , 0);
A14.Name = "A14";
A15 = IF((B15 / B25 > 1)  , 1 , 0);
A15.Name = "A15";
A16 = IF((B16 / B26 > 1)  , 1 , 0);
A16.Name = "A16";
A17 = IF((B17 / B27 > 1)  , 1 , 0);
A17.Name = "A17";
A18 = IF((B18 / B28 > 1)  , 1 , 0);
A18.Name = "A18";
A19 = IF((B19 / B29 > 1)  , 1 , 0);
A19.Name = "A19";
A20 = IF((B20 / B30 > 1)  , 1 , 0);
A20.Name = "A20";
// From here Total is the count of A flags set, from 0 to 20, and only DALDARA 1 uses it. Example:
// 13 pairs set here against 14 on the bar before means Total fell, which is AA1/AA2 territory.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");
FormulaData  Closeup, CloseDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16;

// Closeup and CloseDn split each bar by its change in close, with an unchanged close counting as
// up. In every colour pair below, the up-close series uses a white brush and the down-close series
// a filled one.
Closeup = (CLOSE >= REF(CLOSE,1));
Closeup.Name = "Closeup";
CloseDn = (CLOSE < REF(CLOSE,1));
CloseDn.Name = "CloseDn";
// The nested IF is a switch on DALDARA, and only the branch whose DALDARA value matches can yield STOCK.
// Under DALDARA 1 a falling filter count colours dark red, and AA3/AA4 take the non-falling case, so
// the four series never overlap.
AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// The same switch as AA1, with CloseDn in place of Closeup, so on a given bar at most one of AA1
// and AA2 carries STOCK.
AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2== 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// The blue pair takes the other case of each test: A flag 1 for DALDARA 2 to 21, or a Total that
// did not fall for DALDARA 1. Example: at DALDARA 5, B4 (period 12) above B8 (period 24) on an up
// close puts the bar in AA3.
AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// The channel rule: below PLmn is red, at or above PLmx is blue, and between them (or on PLmn) is
// gold. A close exactly on PLmn, below PLmx, is gold. When DD equals DD1 a close either sits
// below PLmn or is at or above PLmx, so the gold series never fires.
AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
// Each AA series carries STOCK only where its test holds and NaN elsewhere, and the brush and
// colour attributes tell the series apart.
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// The Tenkan/Kijun version of the channel rule. Example: Tenkan 105 and Kijun 103 give MnTK 103
// and MxTK 105. A close of 104 is gold, 102 is red and 105 is blue. When Tenkan equals Kijun the
// gold pair never fires.
AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
AA16.Name = "AA16";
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
// The package holds 39 series: the five band lines, seven Val lines, six fills, DD, DD1, WD, two
// channel fills and the sixteen AA series. Tenkan, Kijun, both Total scores, and the B and A
// series feed them but are not in the package.
return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,CGold,CGreen,CNavy,CRed,CCyan,CWhite,DD,DD1,WD,Bhg,Bln,AA1 ,AA2 ,AA3 ,AA4 ,AA5 ,AA6 ,AA7 ,AA8 ,AA9 ,AA10 ,AA11 ,AA12 ,AA13 ,AA14 ,AA15 ,AA16 }, "");
}
/// <summary>
/// A fixed display name that doesn't depend on the class name.
/// </summary>
public override string LongName {
get { 
return "Clouds"; 
}}
public override string Description {
get { 
return ""; 
}}
}}
