/*
 * Draws a price channel with shaded bands, four filtered speed lines with crossover fills, and
 * optional bar colouring chosen by the DALDARA parameter. The constructor registers nine
 * parameters in the same order as the public fields of matching names, and Run reads the settings
 * only through those fields. Run then builds every series in one pass: first channel extremes from
 * prior bars, then Butterworth-filtered typical price, then buy and sell pressure percentages for
 * ten window sizes. Last come 46 conditional bar series, and on any bar at most one of them holds
 * a price. Only the series listed in the returned package are output, so intermediate results stay
 * internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;



namespace VALLATRO.HK
{
/// <summary>
/// Donchain Channel 30/70 w/ Speedlines & Market Energy
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_Donchain_Channel_30_70_w_Speedlines_Market_Energy : FormulaBase
{
/// <summary>
/// Look-back length, in bars, of the four channel extremes. The default of 60 makes each extreme
/// cover the 60 bars before the current one.
/// </summary>
public double PER;
/// <summary>
/// Filter lengths of the two fast speed lines SL1 and SL2. N3 and N4 below serve the slow pair SL3
/// and SL4.
/// </summary>
public double N1;
public double N2;
/// <summary>
/// Number of bars by which all four speed lines are shifted back.
/// </summary>
public double DISPLACE;
/// <summary>
/// Only the value 1 selects the close-based pressure form. Every other value selects the form that
/// compares this bar's extreme with the previous window.
/// </summary>
public double TYPE;
/// <summary>
/// Smoothing length of the pressure averages AvgBP and AvgSP.
/// </summary>
public double LENGTH;
public double DALDARA;
public double N3;
public double N4;
/// <summary>
/// Registers the parameters with three numeric strings each. The order matches the field
/// declarations, so a new parameter needs both an AddParam call and a field.
/// </summary>
public DALDARA_HK_Donchain_Channel_30_70_w_Speedlines_Market_Energy()
{
AddParam("Per", "60", "10", "100");
AddParam("N1", "3", "1", "10");
AddParam("N2", "5", "2", "20");
AddParam("Displace", "2", "0", "10");
// A setting of 0 switches both VBuy and VSell to their breakout form.
AddParam("Type", "1", "0", "1");
AddParam("Length", "150", "100", "200");
// DALDARA values 1 to 10 choose the market-energy window, 5 × DALDARA bars, and 11 switches to speed-line
// colouring. Any other value leaves the bars uncoloured.
AddParam("DALDARA", "1", "0", "11");
AddParam("N3", "15", "3", "100");
AddParam("N4", "25", "4", "100");
}

/// <summary>
/// Builds every output series from DP. Each later series is defined from earlier ones, so the order
/// of definitions must be kept when editing.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Assigned first, before any price series such as HIGH or CLOSE is read.
DataProvider = DP;
// Donchain Channel 30/70 w/ Speedlines & Market Energy
FormulaData hh;
// REF by one bar leaves the current bar out of the window, so a new high on this bar can rise
// above hh. With PER = 60, hh covers the 1st to the 60th bar back.
hh = (HHV(REF(HIGH, 1), PER));
hh.Name = "hh";
hh.SetAttrs("Width2,ColorBlack");
FormulaData hl;
// hl is the highest low of the same window. Every high is at least its own low, so hh is never
// below hl.
hl = (HHV(REF(LOW, 1), PER));
hl.Name = "hl";
hl.SetAttrs("Width2,ColorBlack");
FormulaData lh;
// lh is the lowest high. By the same reasoning, lh is never below ll.
lh = (LLV(REF(HIGH, 1), PER));
lh.Name = "lh";
lh.SetAttrs("Width2,ColorBlack");
FormulaData ll;
ll = (LLV(REF(LOW, 1), PER));
ll.Name = "ll";
ll.SetAttrs("Width2,ColorBlack");
FormulaData Height;
// Full channel range. It is zero when every bar in the window has the same price.
Height = (hh - ll);
Height.Name = "Height";
FormulaData DCA1;
// The three levels split the range at 30, 50 and 70 percent above ll. For example, with ll = 100
// and hh = 120 the range is 20, which puts DCA1 at 106, DCA2 at 110 and DCA3 at 114.
DCA1 = (ll + (Height * 0.3));
DCA1.Name = "DCA1";
DCA1.SetAttrs("Width2,ColorRed");
FormulaData DCA2;
DCA2 = (ll + (Height * 0.5));
DCA2.Name = "DCA2";
DCA2.SetAttrs("Width2,ColorBlue");
FormulaData DCA3;
DCA3 = (ll + (Height * 0.7));
DCA3.Name = "DCA3";
DCA3.SetAttrs("Width2,ColorGreen");
FormulaData ZoneA;
// A condition of constant 1 fills on every bar. ZoneA spans hl to DCA3, ZoneB spans DCA3 to DCA1,
// ZoneC spans DCA1 to lh, ZoneD spans hh to hl, and ZoneE spans lh to ll. DCA1 and DCA3 act only
// as zone edges, since they are not in the returned package.
ZoneA = (FILLRGN((1), hl, DCA3));
ZoneA.SetAttrs("ExtendLR,Brush#20008000");
FormulaData ZoneB;
ZoneB = (FILLRGN((1), DCA3, DCA1));
ZoneB.SetAttrs("ExtendLR,Brush#30FFFF00");
FormulaData ZoneC;
ZoneC = (FILLRGN((1), DCA1, lh));
ZoneC.SetAttrs("ExtendLR,Brush#20FF0000");
FormulaData ZoneD;
ZoneD = (FILLRGN((1), hh, hl));
ZoneD.SetAttrs("ExtendLR,Brush#40FF0000");
FormulaData ZoneE;
ZoneE = (FILLRGN((1), lh, ll));
ZoneE.SetAttrs("ExtendLR,Brush#4098FB98");
// Each channel line is set with text visibility off.
SETTEXTVISIBLE(hh, false);
SETTEXTVISIBLE(ll, false);
SETTEXTVISIBLE(hl, false);
SETTEXTVISIBLE(lh, false);
SETTEXTVISIBLE(DCA1, false);
SETTEXTVISIBLE(DCA2, false);
SETTEXTVISIBLE(DCA3, false);
// Speed Lines Indicator
FormulaData SL1;
// The filter runs on typical price, (HIGH+LOW+CLOSE)/3, with period N1. REF then shifts the result
// so that with DISPLACE = 2 each bar shows the filter value from two bars earlier. The defaults of
// 3, 5, 15 and 25 give a fast pair, SL1/SL2, and a slow pair, SL3/SL4.
SL1 = (REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3, N1), DISPLACE));
SL1.Name = "SL1";
SL1.SetAttrs("width3,ColorCyan");
FormulaData SL2;
SL2 = (REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3, N2), DISPLACE));
SL2.Name = "SL2";
SL2.SetAttrs("width3,ColorMagenta");
FormulaData SL3;
SL3 = (REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3, N3), DISPLACE));
SL3.Name = "SL3";
SL3.SetAttrs("width3,ColorBlue");
FormulaData SL4;
SL4 = (REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3, N4), DISPLACE));
SL4.Name = "SL4";
SL4.SetAttrs("width3,ColorRed");
FormulaData ZoneCyan;
// Cyan fills only while SL1 is above SL2, and violet only while SL2 is above SL1. Where the two
// are equal, neither region is filled.
ZoneCyan = (FILLRGN((SL1 > SL2), SL1, SL2));
ZoneCyan.SetAttrs("Brush#6000FFFF");
FormulaData ZoneViolet;
ZoneViolet = (FILLRGN((SL2 > SL1), SL1, SL2));
ZoneViolet.SetAttrs("Brush#60FF00FF");
FormulaData ZoneDodger;
// Same split for the slow pair. Dodger fills while SL3 leads SL4, and Orange fills while SL4
// leads.
ZoneDodger = (FILLRGN((SL3 > SL4), SL3, SL4));
ZoneDodger.SetAttrs("Brush#500000FF");
FormulaData ZoneOrange;
ZoneOrange = (FILLRGN((SL4 > SL3), SL3, SL4));
ZoneOrange.SetAttrs("Brush#50FF0000");
FormulaData SLMx;
// SLMx and SLMn are the upper and lower of SL1 and SL2 on each bar. They are used only by the DALDARA
// 11 colouring and are not drawn. SLMx2 and SLMn2 are computed in the same way from SL3 and SL4.
SLMx = (MAX(SL1, SL2));
SLMx.Name = "SLMx";
FormulaData SLMn;
SLMn = (MIN(SL1, SL2));
SLMn.Name = "SLMn";
FormulaData SLMx2;
SLMx2 = (MAX(SL3, SL4));
SLMx2.Name = "SLMx2";
FormulaData SLMn2;
SLMn2 = (MIN(SL3, SL4));
SLMn2.Name = "SLMn2";
// The four speed lines are set with text visibility off.
SETTEXTVISIBLE(SL1, false);
SETTEXTVISIBLE(SL2, false);
SETTEXTVISIBLE(SL3, false);
SETTEXTVISIBLE(SL4, false);
// Market Energy #1
FormulaData VBuy1;
// When TYPE is 1, buying pressure is the close's distance above the lowest low of the last 5 bars,
// including this bar, so it is never negative. Otherwise it is this bar's low against the previous
// bar's 5-bar lowest low, which goes negative when price makes a new low. The ten VBuy series
// differ only in window size, from 5 to 50 in steps of 5, and DALDARA = k selects the 5k window.
VBuy1 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 5)), (LOW - (REF(LLV(LOW, 5), 1)))));
VBuy1.Name = "VBuy1";
FormulaData VBuy2;
VBuy2 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 10)), (LOW - (REF(LLV(LOW, 10), 1)))));
VBuy2.Name = "VBuy2";
FormulaData VBuy3;
VBuy3 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 15)), (LOW - (REF(LLV(LOW, 15), 1)))));
VBuy3.Name = "VBuy3";
FormulaData VBuy4;
VBuy4 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 20)), (LOW - (REF(LLV(LOW, 20), 1)))));
VBuy4.Name = "VBuy4";
FormulaData VBuy5;
VBuy5 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 25)), (LOW - (REF(LLV(LOW, 25), 1)))));
VBuy5.Name = "VBuy5";
FormulaData VBuy6;
VBuy6 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 30)), (LOW - (REF(LLV(LOW, 30), 1)))));
VBuy6.Name = "VBuy6";
FormulaData VBuy7;
VBuy7 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 35)), (LOW - (REF(LLV(LOW, 35), 1)))));
VBuy7.Name = "VBuy7";
FormulaData VBuy8;
VBuy8 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 40)), (LOW - (REF(LLV(LOW, 40), 1)))));
VBuy8.Name = "VBuy8";
FormulaData VBuy9;
VBuy9 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 45)), (LOW - (REF(LLV(LOW, 45), 1)))));
VBuy9.Name = "VBuy9";
FormulaData VBuy10;
VBuy10 = (IF((TYPE == 1), (CLOSE - LLV(LOW, 50)), (LOW - (REF(LLV(LOW, 50), 1)))));
VBuy10.Name = "VBuy10";
FormulaData AvgBP1;
// Smooths each VBuy over LENGTH bars, 150 by default. The ten averages differ only in which VBuy
// series they read.
AvgBP1 = (SMA(VBuy1, LENGTH));
AvgBP1.Name = "AvgBP1";
FormulaData AvgBP2;
AvgBP2 = (SMA(VBuy2, LENGTH));
AvgBP2.Name = "AvgBP2";
FormulaData AvgBP3;
AvgBP3 = (SMA(VBuy3, LENGTH));
AvgBP3.Name = "AvgBP3";
FormulaData AvgBP4;
AvgBP4 = (SMA(VBuy4, LENGTH));
AvgBP4.Name = "AvgBP4";
FormulaData AvgBP5;
AvgBP5 = (SMA(VBuy5, LENGTH));
AvgBP5.Name = "AvgBP5";
FormulaData AvgBP6;
AvgBP6 = (SMA(VBuy6, LENGTH));
AvgBP6.Name = "AvgBP6";
FormulaData AvgBP7;
AvgBP7 = (SMA(VBuy7, LENGTH));
AvgBP7.Name = "AvgBP7";
FormulaData AvgBP8;
AvgBP8 = (SMA(VBuy8, LENGTH));
AvgBP8.Name = "AvgBP8";
FormulaData AvgBP9;
AvgBP9 = (SMA(VBuy9, LENGTH));
AvgBP9.Name = "AvgBP9";
FormulaData AvgBP10;
AvgBP10 = (SMA(VBuy10, LENGTH));
AvgBP10.Name = "AvgBP10";
FormulaData VarZB1;
// The divisor is twice the average, replaced by 1 when it is exactly zero so that BuyPCT never
// divides by zero. With an average of 0 the percentage becomes 100 × VBuy. A negative average,
// possible only in the TYPE ≠ 1 form, stays negative and flips the sign of the percentage.
VarZB1 = (IF(((2*AvgBP1) == 0), 1, (2*AvgBP1)));
VarZB1.Name = "VarZB1";
FormulaData VarZB2;
VarZB2 = (IF(((2*AvgBP2) == 0), 1, (2*AvgBP2)));
VarZB2.Name = "VarZB2";
FormulaData VarZB3;
VarZB3 = (IF(((2*AvgBP3) == 0), 1, (2*AvgBP3)));
VarZB3.Name = "VarZB3";
FormulaData VarZB4;
VarZB4 = (IF(((2*AvgBP4) == 0), 1, (2*AvgBP4)));
VarZB4.Name = "VarZB4";
FormulaData VarZB5;
VarZB5 = (IF(((2*AvgBP5) == 0), 1, (2*AvgBP5)));
VarZB5.Name = "VarZB5";
FormulaData VarZB6;
VarZB6 = (IF(((2*AvgBP6) == 0), 1, (2*AvgBP6)));
VarZB6.Name = "VarZB6";
FormulaData VarZB7;
VarZB7 = (IF(((2*AvgBP7) == 0), 1, (2*AvgBP7)));
VarZB7.Name = "VarZB7";
FormulaData VarZB8;
VarZB8 = (IF(((2*AvgBP8) == 0), 1, (2*AvgBP8)));
VarZB8.Name = "VarZB8";
FormulaData VarZB9;
VarZB9 = (IF(((2*AvgBP9) == 0), 1, (2*AvgBP9)));
VarZB9.Name = "VarZB9";
FormulaData VarZB10;
VarZB10 = (IF(((2*AvgBP10) == 0), 1, (2*AvgBP10)));
VarZB10.Name = "VarZB10";
FormulaData BuyPCT1;
// Current pressure relative to twice its average. For example, VBuy = 3 with AvgBP = 2 gives a
// divisor of 4 and a BuyPCT of 75. BuyPCT is 50 whenever VBuy equals its own average.
BuyPCT1 = (100*(VBuy1 / VarZB1));
BuyPCT1.Name = "BuyPCT1";
FormulaData BuyPCT2;
BuyPCT2 = (100*(VBuy2 / VarZB2));
BuyPCT2.Name = "BuyPCT2";
FormulaData BuyPCT3;
BuyPCT3 = (100*(VBuy3 / VarZB3));
BuyPCT3.Name = "BuyPCT3";
FormulaData BuyPCT4;
BuyPCT4 = (100*(VBuy4 / VarZB4));
BuyPCT4.Name = "BuyPCT4";
FormulaData BuyPCT5;
BuyPCT5 = (100*(VBuy5 / VarZB5));
BuyPCT5.Name = "BuyPCT5";
FormulaData BuyPCT6;
BuyPCT6 = (100*(VBuy6 / VarZB6));
BuyPCT6.Name = "BuyPCT6";
FormulaData BuyPCT7;
BuyPCT7 = (100*(VBuy7 / VarZB7));
BuyPCT7.Name = "BuyPCT7";
FormulaData BuyPCT8;
BuyPCT8 = (100*(VBuy8 / VarZB8));
BuyPCT8.Name = "BuyPCT8";
FormulaData BuyPCT9;
BuyPCT9 = (100*(VBuy9 / VarZB9));
BuyPCT9.Name = "BuyPCT9";
FormulaData BuyPCT10;
BuyPCT10 = (100*(VBuy10 / VarZB10));
BuyPCT10.Name = "BuyPCT10";
FormulaData VSell1;
// Mirror of VBuy. When TYPE is 1, it is the close's distance below the highest high of the last n
// bars including this one, so it is never negative. Otherwise it is the previous bar's n-bar
// highest high minus this bar's high, which goes negative on a new high. Windows again run from 5
// to 50 in steps of 5.
VSell1 = (IF((TYPE == 1), (HHV(HIGH, 5) - CLOSE), ((REF(HHV(HIGH, 5), 1)) - HIGH)));
VSell1.Name = "VSell1";
FormulaData VSell2;
VSell2 = (IF((TYPE == 1), (HHV(HIGH, 10) - CLOSE), ((REF(HHV(HIGH, 10), 1)) - HIGH)));
VSell2.Name = "VSell2";
FormulaData VSell3;
VSell3 = (IF((TYPE == 1), (HHV(HIGH, 15) - CLOSE), ((REF(HHV(HIGH, 15), 1)) - HIGH)));
VSell3.Name = "VSell3";
FormulaData VSell4;
VSell4 = (IF((TYPE == 1), (HHV(HIGH, 20) - CLOSE), ((REF(HHV(HIGH, 20), 1)) - HIGH)));
VSell4.Name = "VSell4";
FormulaData VSell5;
VSell5 = (IF((TYPE == 1), (HHV(HIGH, 25) - CLOSE), ((REF(HHV(HIGH, 25), 1)) - HIGH)));
VSell5.Name = "VSell5";
FormulaData VSell6;
VSell6 = (IF((TYPE == 1), (HHV(HIGH, 30) - CLOSE), ((REF(HHV(HIGH, 30), 1)) - HIGH)));
VSell6.Name = "VSell6";
FormulaData VSell7;
VSell7 = (IF((TYPE == 1), (HHV(HIGH, 35) - CLOSE), ((REF(HHV(HIGH, 35), 1)) - HIGH)));
VSell7.Name = "VSell7";
FormulaData VSell8;
VSell8 = (IF((TYPE == 1), (HHV(HIGH, 40) - CLOSE), ((REF(HHV(HIGH, 40), 1)) - HIGH)));
VSell8.Name = "VSell8";
FormulaData VSell9;
VSell9 = (IF((TYPE == 1), (HHV(HIGH, 45) - CLOSE), ((REF(HHV(HIGH, 45), 1)) - HIGH)));
VSell9.Name = "VSell9";
FormulaData VSell10;
VSell10 = (IF((TYPE == 1), (HHV(HIGH, 50) - CLOSE), ((REF(HHV(HIGH, 50), 1)) - HIGH)));
VSell10.Name = "VSell10";
FormulaData AvgSP1;
// Smoothed with the same LENGTH as the buy side, so each BuyPCTk and SellPCTk pair is on a
// comparable scale.
AvgSP1 = (SMA(VSell1, LENGTH));
AvgSP1.Name = "AvgSP1";
FormulaData AvgSP2;
AvgSP2 = (SMA(VSell2, LENGTH));
AvgSP2.Name = "AvgSP2";
FormulaData AvgSP3;
AvgSP3 = (SMA(VSell3, LENGTH));
AvgSP3.Name = "AvgSP3";
FormulaData AvgSP4;
AvgSP4 = (SMA(VSell4, LENGTH));
AvgSP4.Name = "AvgSP4";
FormulaData AvgSP5;
AvgSP5 = (SMA(VSell5, LENGTH));
AvgSP5.Name = "AvgSP5";
FormulaData AvgSP6;
AvgSP6 = (SMA(VSell6, LENGTH));
AvgSP6.Name = "AvgSP6";
FormulaData AvgSP7;
AvgSP7 = (SMA(VSell7, LENGTH));
AvgSP7.Name = "AvgSP7";
FormulaData AvgSP8;
AvgSP8 = (SMA(VSell8, LENGTH));
AvgSP8.Name = "AvgSP8";
FormulaData AvgSP9;
AvgSP9 = (SMA(VSell9, LENGTH));
AvgSP9.Name = "AvgSP9";
FormulaData AvgSP10;
AvgSP10 = (SMA(VSell10, LENGTH));
AvgSP10.Name = "AvgSP10";
FormulaData VarZS1;
// Same zero guard as VarZB. An average of exactly 0 becomes a divisor of 1.
VarZS1 = (IF(((2*AvgSP1) == 0), 1, (2*AvgSP1)));
VarZS1.Name = "VarZS1";
FormulaData VarZS2;
VarZS2 = (IF(((2*AvgSP2) == 0), 1, (2*AvgSP2)));
VarZS2.Name = "VarZS2";
FormulaData VarZS3;
VarZS3 = (IF(((2*AvgSP3) == 0), 1, (2*AvgSP3)));
VarZS3.Name = "VarZS3";
FormulaData VarZS4;
VarZS4 = (IF(((2*AvgSP4) == 0), 1, (2*AvgSP4)));
VarZS4.Name = "VarZS4";
FormulaData VarZS5;
VarZS5 = (IF(((2*AvgSP5) == 0), 1, (2*AvgSP5)));
VarZS5.Name = "VarZS5";
FormulaData VarZS6;
VarZS6 = (IF(((2*AvgSP6) == 0), 1, (2*AvgSP6)));
VarZS6.Name = "VarZS6";
FormulaData VarZS7;
VarZS7 = (IF(((2*AvgSP7) == 0), 1, (2*AvgSP7)));
VarZS7.Name = "VarZS7";
FormulaData VarZS8;
VarZS8 = (IF(((2*AvgSP8) == 0), 1, (2*AvgSP8)));
VarZS8.Name = "VarZS8";
FormulaData VarZS9;
VarZS9 = (IF(((2*AvgSP9) == 0), 1, (2*AvgSP9)));
VarZS9.Name = "VarZS9";
FormulaData VarZS10;
VarZS10 = (IF(((2*AvgSP10) == 0), 1, (2*AvgSP10)));
VarZS10.Name = "VarZS10";
FormulaData SellPCT1;
// Selling pressure as a percentage of twice its average, computed the same way as BuyPCT.
SellPCT1 = (100*(VSell1 / VarZS1));
SellPCT1.Name = "SellPCT1";
FormulaData SellPCT2;
SellPCT2 = (100*(VSell2 / VarZS2));
SellPCT2.Name = "SellPCT2";
FormulaData SellPCT3;
SellPCT3 = (100*(VSell3 / VarZS3));
SellPCT3.Name = "SellPCT3";
FormulaData SellPCT4;
SellPCT4 = (100*(VSell4 / VarZS4));
SellPCT4.Name = "SellPCT4";
FormulaData SellPCT5;
SellPCT5 = (100*(VSell5 / VarZS5));
SellPCT5.Name = "SellPCT5";
FormulaData SellPCT6;
SellPCT6 = (100*(VSell6 / VarZS6));
SellPCT6.Name = "SellPCT6";
FormulaData SellPCT7;
SellPCT7 = (100*(VSell7 / VarZS7));
SellPCT7.Name = "SellPCT7";
FormulaData SellPCT8;
SellPCT8 = (100*(VSell8 / VarZS8));
SellPCT8.Name = "SellPCT8";
FormulaData SellPCT9;
SellPCT9 = (100*(VSell9 / VarZS9));
SellPCT9.Name = "SellPCT9";
FormulaData SellPCT10;
SellPCT10 = (100*(VSell10 / VarZS10));
SellPCT10.Name = "SellPCT10";
FormulaData Closeup;
// An unchanged close counts as up, because Closeup uses >= and CloseDn uses strict <. When both
// closes are numbers, every bar is exactly one of the two.
Closeup = (CLOSE >= REF(CLOSE, 1));
Closeup.Name = "Closeup";
FormulaData CloseDn;
CloseDn = (CLOSE < REF(CLOSE, 1));
CloseDn.Name = "CloseDn";
FormulaData AA1;
// Each DALDARA setting from 1 to 10 uses one buy/sell pair and four bar series. Red means selling
// outweighs buying and blue means the reverse. A white fill marks an up or unchanged close, and a
// solid fill marks a down close. When BuyPCT equals SellPCT, none of the four matches and the bar
// stays undrawn. DALDARA = 0 draws no bars at all.
AA1 = (IF(((DALDARA == 1)&BuyPCT1<SellPCT1&Closeup), STOCK, double.NaN));
// In C#, & binds more loosely than == and <, so each condition reads as (DALDARA == 1) & (BuyPCT1
// < SellPCT1) & Closeup. Where it holds the series takes STOCK; elsewhere it is NaN and draws
// nothing. Adding parentheses differently would change which terms are combined.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA2;
AA2 = (IF(((DALDARA == 1)&BuyPCT1<SellPCT1&CloseDn), STOCK, double.NaN));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA3;
AA3 = (IF(((DALDARA == 1)&BuyPCT1>SellPCT1&Closeup), STOCK, double.NaN));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA4;
AA4 = (IF(((DALDARA == 1)&BuyPCT1>SellPCT1&CloseDn), STOCK, double.NaN));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA5;
// DALDARA = 2 uses the 10-bar pair BuyPCT2/SellPCT2. Each later group of four steps the window by
// 5 bars, up to 50 bars for DALDARA = 10.
AA5 = (IF(((DALDARA == 2)&BuyPCT2<SellPCT2&Closeup), STOCK, double.NaN));
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA6;
AA6 = (IF(((DALDARA == 2)&BuyPCT2<SellPCT2&CloseDn), STOCK, double.NaN));
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA7;
AA7 = (IF(((DALDARA == 2)&BuyPCT2>SellPCT2&Closeup), STOCK, double.NaN));
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA8;
AA8 = (IF(((DALDARA == 2)&BuyPCT2>SellPCT2&CloseDn), STOCK, double.NaN));
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA9;
AA9 = (IF(((DALDARA == 3)&BuyPCT3<SellPCT3&Closeup), STOCK, double.NaN));
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA10;
AA10 = (IF(((DALDARA == 3)&BuyPCT3<SellPCT3&CloseDn), STOCK, double.NaN));
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA11;
AA11 = (IF(((DALDARA == 3)&BuyPCT3>SellPCT3&Closeup), STOCK, double.NaN));
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA12;
AA12 = (IF(((DALDARA == 3)&BuyPCT3>SellPCT3&CloseDn), STOCK, double.NaN));
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA13;
AA13 = (IF(((DALDARA == 4)&BuyPCT4<SellPCT4&Closeup), STOCK, double.NaN));
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA14;
AA14 = (IF(((DALDARA == 4)&BuyPCT4<SellPCT4&CloseDn), STOCK, double.NaN));
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA15;
AA15 = (IF(((DALDARA == 4)&BuyPCT4>SellPCT4&Closeup), STOCK, double.NaN));
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA16;
AA16 = (IF(((DALDARA == 4)&BuyPCT4>SellPCT4&CloseDn), STOCK, double.NaN));
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA17;
// DALDARA = 5 compares the 25-bar pair.
AA17 = (IF(((DALDARA == 5)&BuyPCT5<SellPCT5&Closeup), STOCK, double.NaN));
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA18;
AA18 = (IF(((DALDARA == 5)&BuyPCT5<SellPCT5&CloseDn), STOCK, double.NaN));
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA19;
AA19 = (IF(((DALDARA == 5)&BuyPCT5>SellPCT5&Closeup), STOCK, double.NaN));
AA19.Name = "AA19";
AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA20;
AA20 = (IF(((DALDARA == 5)&BuyPCT5>SellPCT5&CloseDn), STOCK, double.NaN));
AA20.Name = "AA20";
AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA21;
AA21 = (IF(((DALDARA == 6)&BuyPCT6<SellPCT6&Closeup), STOCK, double.NaN));
AA21.Name = "AA21";
AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA22;
AA22 = (IF(((DALDARA == 6)&BuyPCT6<SellPCT6&CloseDn), STOCK, double.NaN));
AA22.Name = "AA22";
AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA23;
AA23 = (IF(((DALDARA == 6)&BuyPCT6>SellPCT6&Closeup), STOCK, double.NaN));
AA23.Name = "AA23";
AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA24;
AA24 = (IF(((DALDARA == 6)&BuyPCT6>SellPCT6&CloseDn), STOCK, double.NaN));
AA24.Name = "AA24";
AA24.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA25;
AA25 = (IF(((DALDARA == 7)&BuyPCT7<SellPCT7&Closeup), STOCK, double.NaN));
AA25.Name = "AA25";
AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA26;
AA26 = (IF(((DALDARA == 7)&BuyPCT7<SellPCT7&CloseDn), STOCK, double.NaN));
AA26.Name = "AA26";
AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA27;
AA27 = (IF(((DALDARA == 7)&BuyPCT7>SellPCT7&Closeup), STOCK, double.NaN));
AA27.Name = "AA27";
AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA28;
AA28 = (IF(((DALDARA == 7)&BuyPCT7>SellPCT7&CloseDn), STOCK, double.NaN));
AA28.Name = "AA28";
AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA29;
AA29 = (IF(((DALDARA == 8)&BuyPCT8<SellPCT8&Closeup), STOCK, double.NaN));
AA29.Name = "AA29";
AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA30;
AA30 = (IF(((DALDARA == 8)&BuyPCT8<SellPCT8&CloseDn), STOCK, double.NaN));
AA30.Name = "AA30";
AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA31;
AA31 = (IF(((DALDARA == 8)&BuyPCT8>SellPCT8&Closeup), STOCK, double.NaN));
AA31.Name = "AA31";
AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA32;
AA32 = (IF(((DALDARA == 8)&BuyPCT8>SellPCT8&CloseDn), STOCK, double.NaN));
AA32.Name = "AA32";
AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA33;
AA33 = (IF(((DALDARA == 9)&BuyPCT9<SellPCT9&Closeup), STOCK, double.NaN));
AA33.Name = "AA33";
AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA34;
AA34 = (IF(((DALDARA == 9)&BuyPCT9<SellPCT9&CloseDn), STOCK, double.NaN));
AA34.Name = "AA34";
AA34.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA35;
AA35 = (IF(((DALDARA == 9)&BuyPCT9>SellPCT9&Closeup), STOCK, double.NaN));
AA35.Name = "AA35";
AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA36;
AA36 = (IF(((DALDARA == 9)&BuyPCT9>SellPCT9&CloseDn), STOCK, double.NaN));
AA36.Name = "AA36";
AA36.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA37;
// DALDARA = 10 compares the 50-bar pair, the longest window.
AA37 = (IF(((DALDARA == 10)&BuyPCT10<SellPCT10&Closeup), STOCK, double.NaN));
AA37.Name = "AA37";
AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA38;
AA38 = (IF(((DALDARA == 10)&BuyPCT10<SellPCT10&CloseDn), STOCK, double.NaN));
AA38.Name = "AA38";
AA38.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA39;
AA39 = (IF(((DALDARA == 10)&BuyPCT10>SellPCT10&Closeup), STOCK, double.NaN));
AA39.Name = "AA39";
AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA40;
AA40 = (IF(((DALDARA == 10)&BuyPCT10>SellPCT10&CloseDn), STOCK, double.NaN));
AA40.Name = "AA40";
AA40.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");FormulaData AA41;
// DALDARA 11 ignores market energy and colours bars by where the close sits against the SL1/SL2 pair.
// Below both lines gives red, at or above the higher line gives blue, and strictly between them
// gives gold. A close exactly equal to SLMn, while below SLMx, matches none of the six series.
AA41 = (IF(((DALDARA == 11)&CLOSE<SLMn&Closeup), STOCK, double.NaN));
AA41.Name = "AA41";
AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");FormulaData AA42;
AA42 = (IF(((DALDARA == 11)&CLOSE<SLMn&CloseDn), STOCK, double.NaN));
AA42.Name = "AA42";
AA42.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");FormulaData AA43;
// Because >= is used, a close exactly on SLMx counts as blue. When SL1 equals SL2, a close equal
// to both lines also lands here, since it is not below SLMn.
AA43 = (IF(((DALDARA == 11)&CLOSE>=SLMx&Closeup), STOCK, double.NaN));
AA43.Name = "AA43";
AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");FormulaData AA44;
AA44 = (IF(((DALDARA == 11)&CLOSE>=SLMx&CloseDn), STOCK, double.NaN));
AA44.Name = "AA44";
AA44.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");FormulaData AA45;
// Both bounds are strict, so gold needs SLMn < CLOSE < SLMx. When the two lines coincide, no close
// can be gold.
AA45 = (IF(((DALDARA == 11)&(CLOSE<SLMx)&(CLOSE>SLMn)&Closeup), STOCK, double.NaN));
AA45.Name = "AA45";
AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");FormulaData AA46;
AA46 = (IF(((DALDARA == 11)&(CLOSE<SLMx)&(CLOSE>SLMn)&CloseDn), STOCK, double.NaN));
AA46.Name = "AA46";
// The 46 bar series are set with text visibility off.
AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");SETTEXTVISIBLE(AA1, false);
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
SETTEXTVISIBLE(AA17, false);
SETTEXTVISIBLE(AA18, false);
SETTEXTVISIBLE(AA19, false);
SETTEXTVISIBLE(AA20, false);
SETTEXTVISIBLE(AA21, false);
SETTEXTVISIBLE(AA22, false);
SETTEXTVISIBLE(AA23, false);
SETTEXTVISIBLE(AA24, false);
SETTEXTVISIBLE(AA25, false);
SETTEXTVISIBLE(AA26, false);
SETTEXTVISIBLE(AA27, false);
SETTEXTVISIBLE(AA28, false);
SETTEXTVISIBLE(AA29, false);
SETTEXTVISIBLE(AA30, false);
SETTEXTVISIBLE(AA31, false);
SETTEXTVISIBLE(AA32, false);
SETTEXTVISIBLE(AA33, false);
SETTEXTVISIBLE(AA34, false);
SETTEXTVISIBLE(AA35, false);
SETTEXTVISIBLE(AA36, false);
SETTEXTVISIBLE(AA37, false);
SETTEXTVISIBLE(AA38, false);
SETTEXTVISIBLE(AA39, false);
SETTEXTVISIBLE(AA40, false);
SETTEXTVISIBLE(AA41, false);
SETTEXTVISIBLE(AA42, false);
SETTEXTVISIBLE(AA43, false);
SETTEXTVISIBLE(AA44, false);
SETTEXTVISIBLE(AA45, false);
SETTEXTVISIBLE(AA46, false);
// Output order is: the four channel extremes, the midline DCA2, the five channel zones, the four
// speed lines with their four fills, then all 46 bar series. All 46 bar series are returned for
// every DALDARA setting. Those whose condition never holds are NaN on every bar.
return new FormulaPackage(new FormulaData[] { hh, hl, lh, ll, DCA2, ZoneA, ZoneB, ZoneC, ZoneD, ZoneE, SL1, SL2, SL3, SL4, ZoneCyan, ZoneViolet, ZoneDodger, ZoneOrange, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44, AA45, AA46
},"");
}
/// <summary>
/// Name exposed for the formula. It differs from the class name.
/// </summary>
public override string LongName
{
get { return @"Bands"; }}
/// <summary>
/// The description is an empty string.
/// </summary>
public override string Description
{
get { return @""; }}
}
}
