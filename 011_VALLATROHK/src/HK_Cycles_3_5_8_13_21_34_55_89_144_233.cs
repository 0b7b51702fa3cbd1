/*
 * Builds an oscillator from ten lookback windows, 3 through 233, where each length from 8 on is
 * the sum of the two before it, and draws zones and levels around it. For each window, Run finds
 * where the close sits in the price range as P, then rescales P within that same window as A. It
 * blends the ten A series with weights 1 to 10 into OST, which runs from 0 to 100, plus a lagging
 * Signal line. Which side of 50 OST is on, and whether it rose or fell from the last bar, picks
 * one of four colored series and fills. A 34-bar deviation band and fractional levels between
 * OST's 233-bar extremes are laid over it. Only the series placed in the returned package leave
 * the method; the rest are intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    /// <summary>
    /// Takes no parameters, so every window and constant in Run is fixed in code. Changing a window
    /// means editing every LLV and HHV call on that line, plus the matching A line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_233:FormulaBase
    {
        public HK_Cycles_3_5_8_13_21_34_55_89_144_233()
            : base()
        {
        }

        /// <summary>
        /// Each series is built from ones defined above it, so definitions must keep this order.
        /// The whole indicator is computed in this single call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
DataProvider = DP;
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Where of the last 3 bars the close sits, from 0 at the lowest low to 1 at the highest high, then
// smoothed with a 3-bar EMA; a flat range gives a zero divisor, so 1 is used instead.
var P0 = EMA(((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P0.Name = "P0";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// P1 to P9 repeat the P0 formula with windows 5 to 233 and keep the same 3-bar EMA. Example for a
// 5-bar window with lowest low 90, highest high 110 and close 105: (105 - 90) / 20 = 0.75 before
// smoothing.
var P1 = EMA(((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P1.Name = "P1";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P2 = EMA(((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P2.Name = "P2";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P3 = EMA(((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P3.Name = "P3";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P4 = EMA(((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P4.Name = "P4";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P5 = EMA(((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P5.Name = "P5";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P6 = EMA(((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P6.Name = "P6";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P7 = EMA(((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P7.Name = "P7";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P8 = EMA(((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P8.Name = "P8";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var P9 = EMA(((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1)), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
P9.Name = "P9";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// A0 to A9 place each P between its own minimum and maximum over the window that P was built with,
// then smooth with a 3-bar EMA. A P at the top of its recent range gives 1, and one at the bottom
// gives 0. Example: P0 values 0.2, 0.6, 0.5 give (0.5 - 0.2) / (0.6 - 0.2) = 0.75.
var A0 = EMA(((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A0.Name = "A0";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A1 = EMA(((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A1.Name = "A1";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A2 = EMA(((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A2.Name = "A2";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A3 = EMA(((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A3.Name = "A3";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A4 = EMA(((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A4.Name = "A4";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A5 = EMA(((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A5.Name = "A5";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A6 = EMA(((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A6.Name = "A6";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A7 = EMA(((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A7.Name = "A7";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A8 = EMA(((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A8.Name = "A8";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var A9 = EMA(((P9 - LLV(P9, 233)) / (HHV(P9, 233) - LLV(P9, 233))), 3);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
A9.Name = "A9";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// The weights 1 to 10 sum to 55, so dividing by 55 gives a weighted mean that favors the longer
// windows. It stays between 0 and 1 because each A does, and multiplying by 100 puts OST on 0 to
// 100. Example: every A at 0.5 gives 27.5 / 55 = 0.5, or 50, and the two 2-bar averages leave a
// steady value unchanged.
var OST = (MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
OST.Name = "OST";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
OST.SetAttrs("ColorBlue");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Signal is OST averaged over 2 more bars, so it trails OST. The last two fills color the gap
// between them according to which line is on top.
var Signal = MA(OST, 2);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Signal.Name = "Signal";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Signal.SetAttrs("width2,ColorBlue");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(Signal, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Bull series take MinX and bear series take MaxX. A bull fill reaching up from 50 therefore stops
// at the lower of the two lines, and a bear fill reaching down stops at the upper one.
var MaxX = MAX(OST, Signal);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
MaxX.Name = "MaxX";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var MinX = MIN(OST, Signal);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
MinX.Name = "MinX";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Con1 and Con2 split bars at 50, and exactly 50 counts as the bull side. Con3 and Con4 compare
// OST with the bar before.
var Con1 = (OST >= 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Con1.Name = "Con1";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var Con2 = (OST < 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Con2.Name = "Con2";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// When OST equals the previous bar, neither Con3 nor Con4 holds, so none of the four colored
// series below has a value on that bar.
var Con3 = (OST > REF(OST, 1));
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Con3.Name = "Con3";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var Con4 = (OST < REF(OST, 1));
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Con4.Name = "Con4";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Each colored series takes the chosen line where its two conditions hold and NaN elsewhere.
// Con1/Con2 exclude each other, as do Con3/Con4, so at most one of the four has a value on any
// bar. Example: OST at 62, up from 58, makes BullRise equal MinX and leaves the other three NaN.
var BullRise = IF(Con1 & Con3, MinX, System.Double.NaN);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BullRise.Name = "BullRise";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BullRise.SetAttrs("Partline,ColorLime");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var BullFall = IF(Con1 & Con4, MinX, System.Double.NaN);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BullFall.Name = "BullFall";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BullFall.SetAttrs("Partline,ColorGreen");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var BearFall = IF(Con2 & Con4, MaxX, System.Double.NaN);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BearFall.Name = "BearFall";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BearFall.SetAttrs("Partline,ColorDarkRed");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var BearRise = IF(Con2 & Con3, MaxX, System.Double.NaN);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BearRise.Name = "BearRise";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
BearRise.SetAttrs("Partline,ColorRed");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(BullRise, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(BearRise, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(BullFall, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(BearFall, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// UZ and LZ sit 1.3185 standard deviations of OST above and below its 34-bar mean. Example: mean
// 50 and deviation 10 give 63.185 and 36.815.
var UZ = (MA(OST, 34) + (1.3185 * STD(OST, 34)));
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
UZ.Name = "UZ";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
UZ.SetAttrs("width2,ColorViolet");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var LZ = (MA(OST, 34) - (1.3185 * STD(OST, 34)));
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
LZ.Name = "LZ";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
LZ.SetAttrs("width2,ColorViolet");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// The four fills use the constant condition 1 and span from each colored series to the level 50,
// each with its own brush.
var FULLRGN1 = FILLRGN(1, BullRise, 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN1.SetAttrs("ExtendLR,Brush#6000FF00");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN2 = FILLRGN(1, BullFall, 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN2.SetAttrs("ExtendLR,Brush#60006400");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN3 = FILLRGN(1, BearFall, 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN3.SetAttrs("ExtendLR,Brush#608B0000");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN4 = FILLRGN(1, BearRise, 50);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN4.SetAttrs("ExtendLR,Brush#60FF0000");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// FILLRGN1 shades between OST and Signal when OST is above, and FILLRGN2 when it is below. Bars
// where the two are equal get neither fill.
var FILLRGN1 = FILLRGN((OST > Signal), OST, Signal);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FILLRGN1.SetAttrs("Brush#FF0000FF");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FILLRGN2 = FILLRGN((OST < Signal), OST, Signal);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FILLRGN2.SetAttrs("Brush#FFFF0000");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// NF and F are constant lines at 95 and 5 on the same 0 to 100 scale as OST.
FormulaData NF = 95;
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
NF.Name = "NF";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
NF.SetAttrs("width2,ColorBlack");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FormulaData F = 5;
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
F.Name = "F";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
F.SetAttrs("width2,ColorBlack");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// hl and ll are OST's highest and lowest values over the 233 bars ending one bar back. Because REF
// leaves out the current bar, the current OST can sit above hl or below ll.
var hl = HHV(REF(OST, 1), 233);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
hl.Name = "hl";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
hl.SetAttrs("Width2,ColorBlue");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var ll = LLV(REF(OST, 1), 233);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
ll.Name = "ll";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
ll.SetAttrs("Width2,ColorBlue");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var dist = (hl - ll);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
dist.Name = "dist";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// The five levels step down from hl by fixed fractions of dist. Example: hl 80 and ll 20 give dist
// 60, so hf is 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
var hf = (hl - dist * 0.236);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
hf.Name = "hf";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var cfh = (hl - dist * 0.382);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
cfh.Name = "cfh";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var Mid = (hl - dist * 0.5);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Mid.Name = "Mid";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
Mid.SetAttrs("Crossdot,ColorBlack");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var cfl = (hl - dist * 0.618);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
cfl.Name = "cfl";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var lf = (hl - dist * 0.764);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
lf.Name = "lf";
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN5 = FILLRGN(1, hl, hf);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN5.SetAttrs("ExtendLR,Brush#30FFA500");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN6 = FILLRGN(1, cfh, cfl);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN6.SetAttrs("ExtendLR,Brush#60B0C4DE");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
var FULLRGN7 = FILLRGN(1, ll, lf);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
FULLRGN7.SetAttrs("ExtendLR,Brush#30FFA500");
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(NF, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(F, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(hl, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(ll, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(Mid, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(UZ, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
SETTEXTVISIBLE(LZ, false);
#line 1 "FML Script/HK_Cycles_3_5_8_13_21_34_55_89_144_233.fml"
// Only these 22 series leave the method. P, A, MaxX, MinX, the Con flags, dist, hf, cfh, cfl and
// lf feed them but are not returned.
return new FormulaPackage(new FormulaData[]{OST,Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,FULLRGN1,FULLRGN2,FULLRGN3,FULLRGN4,FILLRGN1,FILLRGN2,NF,F,hl,ll,Mid,FULLRGN5,FULLRGN6,FULLRGN7}, "");
        }


        public override string LongName { get { return "Cycles"; } }
        public override string Description { get { return ""; } }
    }
}
