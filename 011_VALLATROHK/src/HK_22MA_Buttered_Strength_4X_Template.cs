/*
 * Ranks twenty-two Butterworth-smoothed copies of the bar midpoint, from fastest to slowest, and
 * turns their ordering into one strength score between -10.5 and +10.5. Run builds the smoothed
 * lines and tests each one against every line on one side of it. It then counts the passes in both
 * directions and halves their difference. From that score it derives lagged copies, colour-split
 * rising and falling segments, adaptive bands from a 34-bar mean and deviation, and crossing
 * flags, which are all returned together as one package.
 */
using JalveVel.Edge.Scripting;
using VALLATRO;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategory("HK")]
public class HK_22MA_Buttered_Strength_4X_Template : FormulaBase
{
public HK_22MA_Buttered_Strength_4X_Template()
{
}

/// <summary>
/// Every output is a series over all bars, built by chaining whole-series operations rather than a
/// per-bar loop, so each step depends on the series assigned above it.
/// </summary>
public override FormulaPackage Run(DataProvider.IDataProvider DP)
{
// The provider is stored before any expression below reads OPEN or CLOSE.
DataProvider = DP;

// Every series is declared up front and given a Name equal to its variable right after it is
// assigned.
FormulaData X1;
FormulaData X2;
FormulaData X3;
FormulaData X4;
FormulaData X5;
FormulaData X6;
FormulaData X7;
FormulaData X8;
FormulaData X9;
FormulaData X10;
FormulaData X11;
FormulaData X12;
FormulaData X13;
FormulaData X14;
FormulaData X15;
FormulaData X16;
FormulaData X17;
FormulaData X18;
FormulaData X19;
FormulaData X20;
FormulaData X21;
FormulaData X22;
FormulaData Cu1;
FormulaData Cu2;
FormulaData Cu3;
FormulaData Cu4;
FormulaData Cu5;
FormulaData Cu6;
FormulaData Cu7;
FormulaData Cu8;
FormulaData Cu9;
FormulaData Cu10;
FormulaData Cu11;
FormulaData Cu12;
FormulaData Cu13;
FormulaData Cu14;
FormulaData Cu15;
FormulaData Cu16;
FormulaData Cu17;
FormulaData Cu18;
FormulaData Cu19;
FormulaData Cu20;
FormulaData Cu21;
FormulaData Cd1;
FormulaData Cd2;
FormulaData Cd3;
FormulaData Cd4;
FormulaData Cd5;
FormulaData Cd6;
FormulaData Cd7;
FormulaData Cd8;
FormulaData Cd9;
FormulaData Cd10;
FormulaData Cd11;
FormulaData Cd12;
FormulaData Cd13;
FormulaData Cd14;
FormulaData Cd15;
FormulaData Cd16;
FormulaData Cd17;
FormulaData Cd18;
FormulaData Cd19;
FormulaData Cd20;
FormulaData Cd21;
FormulaData Tup;
FormulaData Tdn;
FormulaData Str;
FormulaData StrR;
FormulaData StrR2;
FormulaData StrR3;
FormulaData StrR4;
FormulaData StrBull;
FormulaData StrBear;
FormulaData StrRBull;
FormulaData StrRBear;
FormulaData UZA;
FormulaData LZA;
FormulaData LZAS;
FormulaData UZAS;
FormulaData StrS;
// These are twenty-two second-order Butterworth filters of (OPEN + CLOSE) / 2, with periods 4, 8,
// ... 88 rising by 4 each step. X1 is the shortest period and X22 the longest, and the rank tests
// below rely on that index order.
X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4); X1.Name = "X1";
X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); X2.Name = "X2";
X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); X3.Name = "X3";
X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16); X4.Name = "X4";
X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); X5.Name = "X5";
X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); X6.Name = "X6";
X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28); X7.Name = "X7";
X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32); X8.Name = "X8";
X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); X9.Name = "X9";
X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); X10.Name = "X10";
X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44); X11.Name = "X11";
X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); X12.Name = "X12";
X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52); X13.Name = "X13";
X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56); X14.Name = "X14";
X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); X15.Name = "X15";
X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64); X16.Name = "X16";
X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68); X17.Name = "X17";
X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); X18.Name = "X18";
X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76); X19.Name = "X19";
X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80); X20.Name = "X20";
X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84); X21.Name = "X21";
X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88); X22.Name = "X22";

// Cu_k holds when X_k is at or above every longer-period line from X_(k+1) to X22, using nested
// two-way MAX calls. Cu21 needs no MAX because only X22 remains. If the lines are stacked X1
// highest down to X22 lowest, all 21 tests hold.
Cu1 = X1 >= MAX(X2,MAX(X3,MAX(X4,MAX(X5,MAX(X6,MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))))))))))))); Cu1.Name = "Cu1";
Cu2 = X2 >= MAX(X3,MAX(X4,MAX(X5,MAX(X6,MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))))))))))))); Cu2.Name = "Cu2";
Cu3 = X3 >= MAX(X4,MAX(X5,MAX(X6,MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))))))))))); Cu3.Name = "Cu3";
Cu4 = X4 >= MAX(X5,MAX(X6,MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))))))))))); Cu4.Name = "Cu4";
Cu5 = X5 >= MAX(X6,MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))))))))); Cu5.Name = "Cu5";
Cu6 = X6 >= MAX(X7,MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))))))))); Cu6.Name = "Cu6";
Cu7 = X7 >= MAX(X8,MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))))))); Cu7.Name = "Cu7";
Cu8 = X8 >= MAX(X9,MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))))))); Cu8.Name = "Cu8";
Cu9 = X9 >= MAX(X10,MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))))); Cu9.Name = "Cu9";
Cu10 = X10 >= MAX(X11,MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))))); Cu10.Name = "Cu10";
Cu11 = X11 >= MAX(X12,MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))))); Cu11.Name = "Cu11";
Cu12 = X12 >= MAX(X13,MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))))); Cu12.Name = "Cu12";
Cu13 = X13 >= MAX(X14,MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))))); Cu13.Name = "Cu13";
Cu14 = X14 >= MAX(X15,MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))))); Cu14.Name = "Cu14";
Cu15 = X15 >= MAX(X16,MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))))); Cu15.Name = "Cu15";
Cu16 = X16 >= MAX(X17,MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22))))); Cu16.Name = "Cu16";
Cu17 = X17 >= MAX(X18,MAX(X19,MAX(X20,MAX(X21,X22)))); Cu17.Name = "Cu17";
Cu18 = X18 >= MAX(X19,MAX(X20,MAX(X21,X22))); Cu18.Name = "Cu18";
Cu19 = X19 >= MAX(X20,MAX(X21,X22)); Cu19.Name = "Cu19";
Cu20 = X20 >= MAX(X21,X22); Cu20.Name = "Cu20";
Cu21 = X21 >= X22; Cu21.Name = "Cu21";
// Cd mirrors Cu from the other end. Cd_k holds when X_(23-k) is at or above every shorter-period
// line below its index. For example, Cd1 tests X22 against X1 through X21, and Cd21 tests X2
// against X1.
Cd1 = X22 >= MAX(X21,MAX(X20,MAX(X19,MAX(X18,MAX(X17,MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))))))))))))); Cd1.Name = "Cd1";
Cd2 = X21 >= MAX(X20,MAX(X19,MAX(X18,MAX(X17,MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))))))))))))); Cd2.Name = "Cd2";
Cd3 = X20 >= MAX(X19,MAX(X18,MAX(X17,MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))))))))))); Cd3.Name = "Cd3";
Cd4 = X19 >= MAX(X18,MAX(X17,MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))))))))))); Cd4.Name = "Cd4";
Cd5 = X18 >= MAX(X17,MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))))))))); Cd5.Name = "Cd5";
Cd6 = X17 >= MAX(X16,MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))))))))); Cd6.Name = "Cd6";
Cd7 = X16 >= MAX(X15,MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))))))); Cd7.Name = "Cd7";
Cd8 = X15 >= MAX(X14,MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))))))); Cd8.Name = "Cd8";
Cd9 = X14 >= MAX(X13,MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))))); Cd9.Name = "Cd9";
Cd10 = X13 >= MAX(X12,MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))))); Cd10.Name = "Cd10";
Cd11 = X12 >= MAX(X11,MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))))); Cd11.Name = "Cd11";
Cd12 = X11 >= MAX(X10,MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))))); Cd12.Name = "Cd12";
Cd13 = X10 >= MAX(X9,MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))))); Cd13.Name = "Cd13";
Cd14 = X9 >= MAX(X8,MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))))); Cd14.Name = "Cd14";
Cd15 = X8 >= MAX(X7,MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))))); Cd15.Name = "Cd15";
Cd16 = X7 >= MAX(X6,MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1))))); Cd16.Name = "Cd16";
Cd17 = X6 >= MAX(X5,MAX(X4,MAX(X3,MAX(X2,X1)))); Cd17.Name = "Cd17";
Cd18 = X5 >= MAX(X4,MAX(X3,MAX(X2,X1))); Cd18.Name = "Cd18";
Cd19 = X4 >= MAX(X3,MAX(X2,X1)); Cd19.Name = "Cd19";
Cd20 = X3 >= MAX(X2,X1); Cd20.Name = "Cd20";
Cd21 = X2 >= X1; Cd21.Name = "Cd21";
// Adding the comparisons counts how many held on each bar, so Tup and Tdn each range from 0 to 21.
Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21; Tup.Name = "Tup";
Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21; Tdn.Name = "Tdn";
// Halving the difference maps the count gap of -21..21 onto -10.5..10.5. With X1 > X2 > ... > X22,
// Tup is 21 and Tdn is 0, so Str is 10.5, and the reverse order gives -10.5. If all 22 lines are
// equal, every test passes on both sides and Str is 0.
Str = 0.5 * (Tup - Tdn); Str.Name = "Str";
// These are one- to four-bar lagged copies of Str. StrR is also the reference for the
// StrRBull/StrRBear split and the StrS crossing flag.
StrR = REF(Str,1); StrR.Name = "StrR";
StrR2 = REF(Str,2); StrR2.Name = "StrR2";
StrR3 = REF(Str,3); StrR3.Name = "StrR3";
StrR4 = REF(Str,4); StrR4.Name = "StrR4";
// Str is kept only where it did not fall since the previous bar and is NaN elsewhere. Together,
// StrBull and StrBear therefore draw the line in blue on rises and red on falls. A flat bar passes
// both tests and appears in both series.
StrBull = IF((Str >= REF(Str,1)), Str, NaN); StrBull.Name = "StrBull"; StrBull.SetAttrs("ColorBlue,Partline,Width2");
StrBear = IF((Str <= REF(Str,1)), Str, NaN); StrBear.Name = "StrBear"; StrBear.SetAttrs("ColorRed,Partline,Width2");
// The same split is applied to the lagged score, comparing StrR with Str from two bars back.
StrRBull = IF((StrR >= REF(StrR,1)), StrR, NaN); StrRBull.Name = "StrRBull"; StrRBull.SetAttrs("ColorBlue,Partline,Width2");
StrRBear = IF((StrR <= REF(StrR,1)), StrR, NaN); StrRBear.Name = "StrRBear"; StrRBear.SetAttrs("ColorRed,Partline,Width2");
// The upper band is the 34-bar mean of Str plus 1.618 standard deviations, capped at 10.5 because
// Str can never exceed that. For example, a mean of 9 and a deviation of 1 give 10.618, so the
// band is held at 10.5.
UZA = IF((MA(Str,34) + 1.618 * STD(Str,34) >= 10.5), 10.5, MA(Str,34) + 1.618 * STD(Str,34)); UZA.Name = "UZA"; UZA.SetAttrs("width2,ColorBlack");
// The lower band mirrors the upper one: the mean minus 1.618 deviations, floored at the lowest
// reachable score of -10.5.
LZA = IF((MA(Str,34) - 1.618 * STD(Str,34) <= -10.5), -10.5, MA(Str,34) - 1.618 * STD(Str,34)); LZA.Name = "LZA"; LZA.SetAttrs("Width2,ColorBlack");
// Each signal is +1 on a bar where Str crosses above the band, -1 where it crosses below, and 0
// otherwise. The upward cross is tested first.
LZAS = IF(CROSSABOVE(Str,LZA), 1, IF(CROSSBELOW(Str,LZA), -1, 0)); LZAS.Name = "LZAS";
UZAS = IF(CROSSABOVE(Str,UZA), 1, IF(CROSSBELOW(Str,UZA), -1, 0)); UZAS.Name = "UZAS";
// StrS flags Str crossing its own one-bar-lagged value, using the same +1/-1/0 code.
StrS = IF(CROSSABOVE(Str,StrR), 1, IF(CROSSBELOW(Str,StrR), -1, 0)); StrS.Name = "StrS";
// Fourteen series are returned in this order. The filters, rank flags and counts are intermediate
// values and are not part of the package.
return new FormulaPackage(new FormulaData[] { Str, StrR, StrR2, StrR3, StrR4, StrBull, StrBear, StrRBull, StrRBear, UZA, LZA, LZAS, UZAS, StrS }, "");
}

/// <summary>
/// This is the display name reported for the indicator.
/// </summary>
public override string LongName
{
get
{
return "Template";
}
}

/// <summary>
/// The description text is left empty.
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
