/*
 * Builds a chart oscillator from bar highs, lows and closes, computed three times with base
 * periods 3, 4 and 5, and returns it with side lines, fill bands and reference levels for
 * plotting. In each copy, twenty close-in-range series over windows of 1 to 20 times the base
 * period are each rescaled within their own window, averaged with heavier weight on the longer
 * windows, smoothed, and scaled by 100, with a two-bar signal line on top. Bull and bear side
 * lines, split at 50 and by bar-to-bar direction, and colour fills are drawn around each copy.
 * Only the period-5 copy also gets a standard deviation band and 144-bar high, low and ratio
 * levels. Run builds every series from the provider passed to it and returns the plotted ones in
 * one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    /// <summary>
    /// Places the formula under the HK category in the platform's formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_Triple_3_Thru_100 : FormulaBase {
        /// <summary>
        /// Rebuilds every series on each call. Statements only need to follow data dependency: each
        /// series is declared before it is used. The returned array decides which series come back
        /// and in what order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any price series or formula function below is read.
            DataProvider = DP;

            #region [--code body--]
			// Each P series places the close inside the low to high range of the last n bars: 0 at
			// the lowest low, 1 at the highest high. The result is then smoothed with a 3-bar EMA.
			// When high and low are equal across the whole window, the denominator is zero, so 1 is used instead.
			var P0_0=EMA((C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3);
			// The Name strings label each series; the suffix a, b or c marks the copy with base
			// period 3, 4 or 5.
			P0_0.Name="P0a";
			var P1_0=EMA((C-LLV(L,6))/IF(HHV(H,6)>LLV(L,6),HHV(H,6)-LLV(L,6),(FormulaData)1),3);
			P1_0.Name="P1a";
			var P2_0=EMA((C-LLV(L,9))/IF(HHV(H,9)>LLV(L,9),HHV(H,9)-LLV(L,9),(FormulaData)1),3);
			P2_0.Name="P2a";
			var P3_0=EMA((C-LLV(L,12))/IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1),3);
			P3_0.Name="P3a";
			var P4_0=EMA((C-LLV(L,15))/IF(HHV(H,15)>LLV(L,15),HHV(H,15)-LLV(L,15),(FormulaData)1),3);
			P4_0.Name="P4a";
			var P5_0=EMA((C-LLV(L,18))/IF(HHV(H,18)>LLV(L,18),HHV(H,18)-LLV(L,18),(FormulaData)1),3);
			P5_0.Name="P5a";
			var P6_0=EMA((C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);
			P6_0.Name="P6a";
			var P7_0=EMA((C-LLV(L,24))/IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1),3);
			P7_0.Name="P7a";
			var P8_0=EMA((C-LLV(L,27))/IF(HHV(H,27)>LLV(L,27),HHV(H,27)-LLV(L,27),(FormulaData)1),3);
			P8_0.Name="P8a";
			var P9_0=EMA((C-LLV(L,30))/IF(HHV(H,30)>LLV(L,30),HHV(H,30)-LLV(L,30),(FormulaData)1),3);
			P9_0.Name="P9a";
			var P10_0=EMA((C-LLV(L,33))/IF(HHV(H,33)>LLV(L,33),HHV(H,33)-LLV(L,33),(FormulaData)1),3);
			P10_0.Name="P10a";
			var P11_0=EMA((C-LLV(L,36))/IF(HHV(H,36)>LLV(L,36),HHV(H,36)-LLV(L,36),(FormulaData)1),3);
			P11_0.Name="P11a";
			var P12_0=EMA((C-LLV(L,39))/IF(HHV(H,39)>LLV(L,39),HHV(H,39)-LLV(L,39),(FormulaData)1),3);
			P12_0.Name="P12a";
			var P13_0=EMA((C-LLV(L,42))/IF(HHV(H,42)>LLV(L,42),HHV(H,42)-LLV(L,42),(FormulaData)1),3);
			P13_0.Name="P13a";
			var P14_0=EMA((C-LLV(L,45))/IF(HHV(H,45)>LLV(L,45),HHV(H,45)-LLV(L,45),(FormulaData)1),3);
			P14_0.Name="P14a";
			var P15_0=EMA((C-LLV(L,48))/IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1),3);
			P15_0.Name="P15a";
			var P16_0=EMA((C-LLV(L,51))/IF(HHV(H,51)>LLV(L,51),HHV(H,51)-LLV(L,51),(FormulaData)1),3);
			P16_0.Name="P16a";
			var P17_0=EMA((C-LLV(L,54))/IF(HHV(H,54)>LLV(L,54),HHV(H,54)-LLV(L,54),(FormulaData)1),3);
			P17_0.Name="P17a";
			var P18_0=EMA((C-LLV(L,57))/IF(HHV(H,57)>LLV(L,57),HHV(H,57)-LLV(L,57),(FormulaData)1),3);
			P18_0.Name="P18a";
			var P19_0=EMA((C-LLV(L,60))/IF(HHV(H,60)>LLV(L,60),HHV(H,60)-LLV(L,60),(FormulaData)1),3);
			P19_0.Name="P19a";
			// Each A series rescales its P series against the lowest and highest P over the same
			// window that P used, then smooths with another 3-bar EMA. For example, P values
			// spanning 0.2 to 0.8 with the current one at 0.65 give (0.65-0.2)/0.6 = 0.75. The
			// result is 0 when P sits at its window low and 1 at its window high.
			var A0_0=EMA((P0_0-LLV(P0_0,3))/(HHV(P0_0,3)-LLV(P0_0,3)),3);
			A0_0.Name="A0a";
			var A1_0=EMA((P1_0-LLV(P1_0,6))/(HHV(P1_0,6)-LLV(P1_0,6)),3);
			A1_0.Name="A1a";
			var A2_0=EMA((P2_0-LLV(P2_0,9))/(HHV(P2_0,9)-LLV(P2_0,9)),3);
			A2_0.Name="A2a";
			var A3_0=EMA((P3_0-LLV(P3_0,12))/(HHV(P3_0,12)-LLV(P3_0,12)),3);
			A3_0.Name="A3a";
			var A4_0=EMA((P4_0-LLV(P4_0,15))/(HHV(P4_0,15)-LLV(P4_0,15)),3);
			A4_0.Name="A4a";
			var A5_0=EMA((P5_0-LLV(P5_0,18))/(HHV(P5_0,18)-LLV(P5_0,18)),3);
			A5_0.Name="A5a";
			var A6_0=EMA((P6_0-LLV(P6_0,21))/(HHV(P6_0,21)-LLV(P6_0,21)),3);
			A6_0.Name="A6a";
			var A7_0=EMA((P7_0-LLV(P7_0,24))/(HHV(P7_0,24)-LLV(P7_0,24)),3);
			A7_0.Name="A7a";
			var A8_0=EMA((P8_0-LLV(P8_0,27))/(HHV(P8_0,27)-LLV(P8_0,27)),3);
			A8_0.Name="A8a";
			var A9_0=EMA((P9_0-LLV(P9_0,30))/(HHV(P9_0,30)-LLV(P9_0,30)),3);
			A9_0.Name="A9a";
			var A10_0=EMA((P10_0-LLV(P10_0,33))/(HHV(P10_0,33)-LLV(P10_0,33)),3);
			A10_0.Name="A10a";
			var A11_0=EMA((P11_0-LLV(P11_0,36))/(HHV(P11_0,36)-LLV(P11_0,36)),3);
			A11_0.Name="A11a";
			var A12_0=EMA((P12_0-LLV(P12_0,39))/(HHV(P12_0,39)-LLV(P12_0,39)),3);
			A12_0.Name="A12a";
			var A13_0=EMA((P13_0-LLV(P13_0,42))/(HHV(P13_0,42)-LLV(P13_0,42)),3);
			A13_0.Name="A13a";
			var A14_0=EMA((P14_0-LLV(P14_0,45))/(HHV(P14_0,45)-LLV(P14_0,45)),3);
			A14_0.Name="A14a";
			var A15_0=EMA((P15_0-LLV(P15_0,48))/(HHV(P15_0,48)-LLV(P15_0,48)),3);
			A15_0.Name="A15a";
			var A16_0=EMA((P16_0-LLV(P16_0,51))/(HHV(P16_0,51)-LLV(P16_0,51)),3);
			A16_0.Name="A16a";
			var A17_0=EMA((P17_0-LLV(P17_0,54))/(HHV(P17_0,54)-LLV(P17_0,54)),3);
			A17_0.Name="A17a";
			var A18_0=EMA((P18_0-LLV(P18_0,57))/(HHV(P18_0,57)-LLV(P18_0,57)),3);
			A18_0.Name="A18a";
			var A19_0=EMA((P19_0-LLV(P19_0,60))/(HHV(P19_0,60)-LLV(P19_0,60)),3);
			A19_0.Name="A19a";
			// Weighted average of the twenty A series with weights 1 to 20, which sum to 210, so
			// A19 counts twenty times as much as A0. If every A equals 0.6, the sum is 0.6*210,
			// dividing gives 0.6, the two 2-bar averages leave it at 0.6, and the factor 100 gives
			// 60. Whenever each A lies between 0 and 1, OST lies between 0 and 100.
			var OST0=MA(MA((A0_0+2*A1_0+3*A2_0+4*A3_0+5*A4_0+6*A5_0+7*A6_0+8*A7_0+9*A8_0+10*A9_0+11*A10_0+12*A11_0+13*A12_0+14*A13_0+15*A14_0+16*A15_0+17*A16_0+18*A17_0+19*A18_0+20*A19_0)/210,2),2)*100;
			OST0.Name="OSTa";
			OST0.SetAttrs("Width2,ColorBlue");
			// Two-bar average of OST, so it trails OST by about a bar and the two cross when OST
			// turns.
			var Signal0=MA(OST0,2);
			Signal0.Name="Signala";
			Signal0.SetAttrs("width2,ColorBlue");
			// MaxX and MinX take the larger and smaller of OST and Signal on each bar. The bull
			// lines below sit on the lower of the two and the bear lines on the upper.
			var MaxX0=MAX(OST0,Signal0);
			MaxX0.Name="MaxXa";
			var MinX0=MIN(OST0,Signal0);
			MinX0.Name="MinXa";
			// Con1 and Con2 split bars at the 50 midline; a value of exactly 50 counts as bullish.
			var Con1=OST0>=50;
			Con1.Name="Con1a";
			var Con2=OST0<50;
			Con2.Name="Con2a";
			// Con3 and Con4 compare OST with the previous bar. When OST equals that value, both
			// are false and none of the four side lines below has a value on that bar.
			var Con3=OST0>REF(OST0,1);
			Con3.Name="Con3a";
			var Con4=OST0<REF(OST0,1);
			Con4.Name="Con4a";
			// Each side line holds the envelope value only on bars matching its pair of conditions
			// and NaN elsewhere, so at most one of the four has a value on a bar. Example: OST at
			// 62 after 58, with Signal at 60, meets Con1 and Con3 and puts MinX = 60 into
			// BullRise.
			var BullRise=IF(Con1 & Con3,MinX0,double.NaN);
			BullRise.Name="BullRisea";
			BullRise.SetAttrs("Partline,ColorLime");
			var BullFall=IF(Con1 & Con4,MinX0,double.NaN);
			BullFall.Name="BullFalla";
			BullFall.SetAttrs("Partline,ColorGreen");
			var BearFall=IF(Con2 & Con4,MaxX0,double.NaN);
			BearFall.Name="BearFalla";
			BearFall.SetAttrs("Partline,ColorDarkRed");
			var BearRise=IF(Con2 & Con3,MaxX0,double.NaN);
			BearRise.Name="BearRisea";
			BearRise.SetAttrs("Partline,ColorRed");
			// The constant condition 1 applies each fill on every bar, spanning from its side line
			// to the 50 level, so the shaded band follows whichever of the four states the bar is
			// in.
			var BFill=FILLRGN(1,BullRise,50);
			BFill.SetAttrs("ExtendLR,Brush#3500FF00");
			var BFill1=FILLRGN(1,BullFall,50);
			BFill1.SetAttrs("ExtendLR,Brush#35006400");
			var BFill2=FILLRGN(1,BearFall,50);
			BFill2.SetAttrs("ExtendLR,Brush#358B0000");
			var BFill3=FILLRGN(1,BearRise,50);
			BFill3.SetAttrs("ExtendLR,Brush#35FF0000");
			// These two fills shade between OST and Signal, one where OST is above and one where
			// it is below; on bars where the two are equal, neither condition holds.
			var BFill4=FILLRGN(OST0>Signal0,OST0,Signal0);
			BFill4.SetAttrs("Brush#FF0000FF");
			var BFill5=FILLRGN(OST0<Signal0,OST0,Signal0);
			BFill5.SetAttrs("Brush#FFFF0000");
			// The second copy repeats every step above with base period 4, so the windows run 4,
			// 8, … 80, and each A series rescales over the same window as its P.
			var P0_1=EMA((C-LLV(L,4))/IF(HHV(H,4)>LLV(L,4),HHV(H,4)-LLV(L,4),(FormulaData)1),3);
			P0_1.Name="P0b";
			var P1_1=EMA((C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3);
			P1_1.Name="P1b";
			var P2_1=EMA((C-LLV(L,12))/IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1),3);
			P2_1.Name="P2b";
			var P3_1=EMA((C-LLV(L,16))/IF(HHV(H,16)>LLV(L,16),HHV(H,16)-LLV(L,16),(FormulaData)1),3);
			P3_1.Name="P3b";
			var P4_1=EMA((C-LLV(L,20))/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(FormulaData)1),3);
			P4_1.Name="P4b";
			var P5_1=EMA((C-LLV(L,24))/IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1),3);
			P5_1.Name="P5b";
			var P6_1=EMA((C-LLV(L,28))/IF(HHV(H,28)>LLV(L,28),HHV(H,28)-LLV(L,28),(FormulaData)1),3);
			P6_1.Name="P6b";
			var P7_1=EMA((C-LLV(L,32))/IF(HHV(H,32)>LLV(L,32),HHV(H,32)-LLV(L,32),(FormulaData)1),3);
			P7_1.Name="P7b";
			var P8_1=EMA((C-LLV(L,36))/IF(HHV(H,36)>LLV(L,36),HHV(H,36)-LLV(L,36),(FormulaData)1),3);
			P8_1.Name="P8b";
			var P9_1=EMA((C-LLV(L,40))/IF(HHV(H,40)>LLV(L,40),HHV(H,40)-LLV(L,40),(FormulaData)1),3);
			P9_1.Name="P9b";
			var P10_1=EMA((C-LLV(L,44))/IF(HHV(H,44)>LLV(L,44),HHV(H,44)-LLV(L,44),(FormulaData)1),3);
			P10_1.Name="P10b";
			var P11_1=EMA((C-LLV(L,48))/IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1),3);
			P11_1.Name="P11b";
			var P12_1=EMA((C-LLV(L,52))/IF(HHV(H,52)>LLV(L,52),HHV(H,52)-LLV(L,52),(FormulaData)1),3);
			P12_1.Name="P12b";
			var P13_1=EMA((C-LLV(L,56))/IF(HHV(H,56)>LLV(L,56),HHV(H,56)-LLV(L,56),(FormulaData)1),3);
			P13_1.Name="P13b";
			var P14_1=EMA((C-LLV(L,60))/IF(HHV(H,60)>LLV(L,60),HHV(H,60)-LLV(L,60),(FormulaData)1),3);
			P14_1.Name="P14b";
			var P15_1=EMA((C-LLV(L,64))/IF(HHV(H,64)>LLV(L,64),HHV(H,64)-LLV(L,64),(FormulaData)1),3);
			P15_1.Name="P15b";
			var P16_1=EMA((C-LLV(L,68))/IF(HHV(H,68)>LLV(L,68),HHV(H,68)-LLV(L,68),(FormulaData)1),3);
			P16_1.Name="P16b";
			var P17_1=EMA((C-LLV(L,72))/IF(HHV(H,72)>LLV(L,72),HHV(H,72)-LLV(L,72),(FormulaData)1),3);
			P17_1.Name="P17b";
			var P18_1=EMA((C-LLV(L,76))/IF(HHV(H,76)>LLV(L,76),HHV(H,76)-LLV(L,76),(FormulaData)1),3);
			P18_1.Name="P18b";
			var P19_1=EMA((C-LLV(L,80))/IF(HHV(H,80)>LLV(L,80),HHV(H,80)-LLV(L,80),(FormulaData)1),3);
			P19_1.Name="P19b";
			// As in the first copy, the rescaling window of each A matches the window of its P,
			// here a multiple of 4.
			var A0_1=EMA((P0_1-LLV(P0_1,4))/(HHV(P0_1,4)-LLV(P0_1,4)),3);
			A0_1.Name="A0b";
			var A1_1=EMA((P1_1-LLV(P1_1,8))/(HHV(P1_1,8)-LLV(P1_1,8)),3);
			A1_1.Name="A1b";
			var A2_1=EMA((P2_1-LLV(P2_1,12))/(HHV(P2_1,12)-LLV(P2_1,12)),3);
			A2_1.Name="A2b";
			var A3_1=EMA((P3_1-LLV(P3_1,16))/(HHV(P3_1,16)-LLV(P3_1,16)),3);
			A3_1.Name="A3b";
			var A4_1=EMA((P4_1-LLV(P4_1,20))/(HHV(P4_1,20)-LLV(P4_1,20)),3);
			A4_1.Name="A4b";
			var A5_1=EMA((P5_1-LLV(P5_1,24))/(HHV(P5_1,24)-LLV(P5_1,24)),3);
			A5_1.Name="A5b";
			var A6_1=EMA((P6_1-LLV(P6_1,28))/(HHV(P6_1,28)-LLV(P6_1,28)),3);
			A6_1.Name="A6b";
			var A7_1=EMA((P7_1-LLV(P7_1,32))/(HHV(P7_1,32)-LLV(P7_1,32)),3);
			A7_1.Name="A7b";
			var A8_1=EMA((P8_1-LLV(P8_1,36))/(HHV(P8_1,36)-LLV(P8_1,36)),3);
			A8_1.Name="A8b";
			var A9_1=EMA((P9_1-LLV(P9_1,40))/(HHV(P9_1,40)-LLV(P9_1,40)),3);
			A9_1.Name="A9b";
			var A10_1=EMA((P10_1-LLV(P10_1,44))/(HHV(P10_1,44)-LLV(P10_1,44)),3);
			A10_1.Name="A10b";
			var A11_1=EMA((P11_1-LLV(P11_1,48))/(HHV(P11_1,48)-LLV(P11_1,48)),3);
			A11_1.Name="A11b";
			var A12_1=EMA((P12_1-LLV(P12_1,52))/(HHV(P12_1,52)-LLV(P12_1,52)),3);
			A12_1.Name="A12b";
			var A13_1=EMA((P13_1-LLV(P13_1,56))/(HHV(P13_1,56)-LLV(P13_1,56)),3);
			A13_1.Name="A13b";
			var A14_1=EMA((P14_1-LLV(P14_1,60))/(HHV(P14_1,60)-LLV(P14_1,60)),3);
			A14_1.Name="A14b";
			var A15_1=EMA((P15_1-LLV(P15_1,64))/(HHV(P15_1,64)-LLV(P15_1,64)),3);
			A15_1.Name="A15b";
			var A16_1=EMA((P16_1-LLV(P16_1,68))/(HHV(P16_1,68)-LLV(P16_1,68)),3);
			A16_1.Name="A16b";
			var A17_1=EMA((P17_1-LLV(P17_1,72))/(HHV(P17_1,72)-LLV(P17_1,72)),3);
			A17_1.Name="A17b";
			var A18_1=EMA((P18_1-LLV(P18_1,76))/(HHV(P18_1,76)-LLV(P18_1,76)),3);
			A18_1.Name="A18b";
			var A19_1=EMA((P19_1-LLV(P19_1,80))/(HHV(P19_1,80)-LLV(P19_1,80)),3);
			A19_1.Name="A19b";
			// Same weights, divisor and double smoothing as OST0, so both copies share one scale
			// and can be compared with the same 50 midline.
			var OST1=MA(MA((A0_1+2*A1_1+3*A2_1+4*A3_1+5*A4_1+6*A5_1+7*A6_1+8*A7_1+9*A8_1+10*A9_1+11*A10_1+12*A11_1+13*A12_1+14*A13_1+15*A14_1+16*A15_1+17*A16_1+18*A17_1+19*A18_1+20*A19_1)/210,2),2)*100;
			OST1.Name="OSTb";
			OST1.SetAttrs("Width2,ColorBlue");
			var Signal1=MA(OST1,2);
			Signal1.Name="Signalb";
			Signal1.SetAttrs("width2,ColorBlue");
			var MaxX1=MAX(OST1,Signal1);
			MaxX1.Name="MaxXb";
			var MinX1=MIN(OST1,Signal1);
			MinX1.Name="MinXb";
			// The conditions, side lines and fills below mirror the first copy exactly, using OST1
			// and Signal1.
			var Con11=OST1>=50;
			Con11.Name="Con1b";
			var Con21=OST1<50;
			Con21.Name="Con2b";
			var Con31=OST1>REF(OST1,1);
			Con31.Name="Con3b";
			var Con41=OST1<REF(OST1,1);
			Con41.Name="Con4b";
			var BullRise1=IF(Con11 & Con31,MinX1,double.NaN);
			BullRise1.Name="BullRiseb";
			BullRise1.SetAttrs("Partline,ColorLime");
			var BullFall1=IF(Con11 & Con41,MinX1,double.NaN);
			BullFall1.Name="BullFallb";
			BullFall1.SetAttrs("Partline,ColorGreen");
			var BearFall1=IF(Con21 & Con41,MaxX1,double.NaN);
			BearFall1.Name="BearFallb";
			BearFall1.SetAttrs("Partline,ColorDarkRed");
			var BearRise1=IF(Con21 & Con31,MaxX1,double.NaN);
			BearRise1.Name="BearRiseb";
			BearRise1.SetAttrs("Partline,ColorRed");
			var BFill10=FILLRGN(1,BullRise1,50);
			BFill10.SetAttrs("ExtendLR,Brush#3500FF00");
			var BFill11=FILLRGN(1,BullFall1,50);
			BFill11.SetAttrs("ExtendLR,Brush#35006400");
			var BFill21=FILLRGN(1,BearFall1,50);
			BFill21.SetAttrs("ExtendLR,Brush#358B0000");
			var BFill31=FILLRGN(1,BearRise1,50);
			BFill31.SetAttrs("ExtendLR,Brush#35FF0000");
			var BFill41=FILLRGN(OST1>Signal1,OST1,Signal1);
			BFill41.SetAttrs("Brush#FF0000FF");
			var BFill51=FILLRGN(OST1<Signal1,OST1,Signal1);
			BFill51.SetAttrs("Brush#FFFF0000");
			// The third copy uses base period 5, so the longest window reaches 100 bars. P19_2 and
			// its A series each read 100 bars, which makes this copy need the longest history
			// before all terms are defined.
			var P0_2=EMA((C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3);
			P0_2.Name="P0c";
			var P1_2=EMA((C-LLV(L,10))/IF(HHV(H,10)>LLV(L,10),HHV(H,10)-LLV(L,10),(FormulaData)1),3);
			P1_2.Name="P1c";
			var P2_2=EMA((C-LLV(L,15))/IF(HHV(H,15)>LLV(L,15),HHV(H,15)-LLV(L,15),(FormulaData)1),3);
			P2_2.Name="P2c";
			var P3_2=EMA((C-LLV(L,20))/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(FormulaData)1),3);
			P3_2.Name="P3c";
			var P4_2=EMA((C-LLV(L,25))/IF(HHV(H,25)>LLV(L,25),HHV(H,25)-LLV(L,25),(FormulaData)1),3);
			P4_2.Name="P4c";
			var P5_2=EMA((C-LLV(L,30))/IF(HHV(H,30)>LLV(L,30),HHV(H,30)-LLV(L,30),(FormulaData)1),3);
			P5_2.Name="P5c";
			var P6_2=EMA((C-LLV(L,35))/IF(HHV(H,35)>LLV(L,35),HHV(H,35)-LLV(L,35),(FormulaData)1),3);
			P6_2.Name="P6c";
			var P7_2=EMA((C-LLV(L,40))/IF(HHV(H,40)>LLV(L,40),HHV(H,40)-LLV(L,40),(FormulaData)1),3);
			P7_2.Name="P7c";
			var P8_2=EMA((C-LLV(L,45))/IF(HHV(H,45)>LLV(L,45),HHV(H,45)-LLV(L,45),(FormulaData)1),3);
			P8_2.Name="P8c";
			var P9_2=EMA((C-LLV(L,50))/IF(HHV(H,50)>LLV(L,50),HHV(H,50)-LLV(L,50),(FormulaData)1),3);
			P9_2.Name="P9c";
			var P10_2=EMA((C-LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3);
			P10_2.Name="P10c";
			var P11_2=EMA((C-LLV(L,60))/IF(HHV(H,60)>LLV(L,60),HHV(H,60)-LLV(L,60),(FormulaData)1),3);
			P11_2.Name="P11c";
			var P12_2=EMA((C-LLV(L,65))/IF(HHV(H,65)>LLV(L,65),HHV(H,65)-LLV(L,65),(FormulaData)1),3);
			P12_2.Name="P12c";
			var P13_2=EMA((C-LLV(L,70))/IF(HHV(H,70)>LLV(L,70),HHV(H,70)-LLV(L,70),(FormulaData)1),3);
			P13_2.Name="P13c";
			var P14_2=EMA((C-LLV(L,75))/IF(HHV(H,75)>LLV(L,75),HHV(H,75)-LLV(L,75),(FormulaData)1),3);
			P14_2.Name="P14c";
			var P15_2=EMA((C-LLV(L,80))/IF(HHV(H,80)>LLV(L,80),HHV(H,80)-LLV(L,80),(FormulaData)1),3);
			P15_2.Name="P15c";
			var P16_2=EMA((C-LLV(L,85))/IF(HHV(H,85)>LLV(L,85),HHV(H,85)-LLV(L,85),(FormulaData)1),3);
			P16_2.Name="P16c";
			var P17_2=EMA((C-LLV(L,90))/IF(HHV(H,90)>LLV(L,90),HHV(H,90)-LLV(L,90),(FormulaData)1),3);
			P17_2.Name="P17c";
			var P18_2=EMA((C-LLV(L,95))/IF(HHV(H,95)>LLV(L,95),HHV(H,95)-LLV(L,95),(FormulaData)1),3);
			P18_2.Name="P18c";
			var P19_2=EMA((C-LLV(L,100))/IF(HHV(H,100)>LLV(L,100),HHV(H,100)-LLV(L,100),(FormulaData)1),3);
			P19_2.Name="P19c";
			// Rescaling windows again match each P window, from 5 up to 100 bars.
			var A0_2=EMA((P0_2-LLV(P0_2,5))/(HHV(P0_2,5)-LLV(P0_2,5)),3);
			A0_2.Name="A0c";
			var A1_2=EMA((P1_2-LLV(P1_2,10))/(HHV(P1_2,10)-LLV(P1_2,10)),3);
			A1_2.Name="A1c";
			var A2_2=EMA((P2_2-LLV(P2_2,15))/(HHV(P2_2,15)-LLV(P2_2,15)),3);
			A2_2.Name="A2c";
			var A3_2=EMA((P3_2-LLV(P3_2,20))/(HHV(P3_2,20)-LLV(P3_2,20)),3);
			A3_2.Name="A3c";
			var A4_2=EMA((P4_2-LLV(P4_2,25))/(HHV(P4_2,25)-LLV(P4_2,25)),3);
			A4_2.Name="A4c";
			var A5_2=EMA((P5_2-LLV(P5_2,30))/(HHV(P5_2,30)-LLV(P5_2,30)),3);
			A5_2.Name="A5c";
			var A6_2=EMA((P6_2-LLV(P6_2,35))/(HHV(P6_2,35)-LLV(P6_2,35)),3);
			A6_2.Name="A6c";
			var A7_2=EMA((P7_2-LLV(P7_2,40))/(HHV(P7_2,40)-LLV(P7_2,40)),3);
			A7_2.Name="A7c";
			var A8_2=EMA((P8_2-LLV(P8_2,45))/(HHV(P8_2,45)-LLV(P8_2,45)),3);
			A8_2.Name="A8c";
			var A9_2=EMA((P9_2-LLV(P9_2,50))/(HHV(P9_2,50)-LLV(P9_2,50)),3);
			A9_2.Name="A9c";
			var A10_2=EMA((P10_2-LLV(P10_2,55))/(HHV(P10_2,55)-LLV(P10_2,55)),3);
			A10_2.Name="A10c";
			var A11_2=EMA((P11_2-LLV(P11_2,60))/(HHV(P11_2,60)-LLV(P11_2,60)),3);
			A11_2.Name="A11c";
			var A12_2=EMA((P12_2-LLV(P12_2,65))/(HHV(P12_2,65)-LLV(P12_2,65)),3);
			A12_2.Name="A12c";
			var A13_2=EMA((P13_2-LLV(P13_2,70))/(HHV(P13_2,70)-LLV(P13_2,70)),3);
			A13_2.Name="A13c";
			var A14_2=EMA((P14_2-LLV(P14_2,75))/(HHV(P14_2,75)-LLV(P14_2,75)),3);
			A14_2.Name="A14c";
			var A15_2=EMA((P15_2-LLV(P15_2,80))/(HHV(P15_2,80)-LLV(P15_2,80)),3);
			A15_2.Name="A15c";
			var A16_2=EMA((P16_2-LLV(P16_2,85))/(HHV(P16_2,85)-LLV(P16_2,85)),3);
			A16_2.Name="A16c";
			var A17_2=EMA((P17_2-LLV(P17_2,90))/(HHV(P17_2,90)-LLV(P17_2,90)),3);
			A17_2.Name="A17c";
			var A18_2=EMA((P18_2-LLV(P18_2,95))/(HHV(P18_2,95)-LLV(P18_2,95)),3);
			A18_2.Name="A18c";
			var A19_2=EMA((P19_2-LLV(P19_2,100))/(HHV(P19_2,100)-LLV(P19_2,100)),3);
			A19_2.Name="A19c";
			// Only this third oscillator feeds the band and level lines further below.
			var OST2=MA(MA((A0_2+2*A1_2+3*A2_2+4*A3_2+5*A4_2+6*A5_2+7*A6_2+8*A7_2+9*A8_2+10*A9_2+11*A10_2+12*A11_2+13*A12_2+14*A13_2+15*A14_2+16*A15_2+17*A16_2+18*A17_2+19*A18_2+20*A19_2)/210,2),2)*100;
			OST2.Name="OSTc";
			OST2.SetAttrs("Width2,ColorBlue");
			var Signal2=MA(OST2,2);
			Signal2.Name="Signalc";
			Signal2.SetAttrs("width2,ColorBlue");
			var MaxX2=MAX(OST2,Signal2);
			MaxX2.Name="MaxXc";
			var MinX2=MIN(OST2,Signal2);
			MinX2.Name="MinXc";
			// Same midline and direction tests as the first two copies, applied to OST2.
			var Con12=OST2>=50;
			Con12.Name="Con1c";
			var Con22=OST2<50;
			Con22.Name="Con2c";
			var Con32=OST2>REF(OST2,1);
			Con32.Name="Con3c";
			var Con42=OST2<REF(OST2,1);
			Con42.Name="Con4c";
			var BullRise2=IF(Con12 & Con32,MinX2,double.NaN);
			BullRise2.Name="BullRisec";
			BullRise2.SetAttrs("Partline,ColorLime");
			var BullFall2=IF(Con12 & Con42,MinX2,double.NaN);
			BullFall2.Name="BullFallc";
			BullFall2.SetAttrs("Partline,ColorGreen");
			var BearFall2=IF(Con22 & Con42,MaxX2,double.NaN);
			BearFall2.Name="BearFallc";
			BearFall2.SetAttrs("Partline,ColorDarkRed");
			var BearRise2=IF(Con22 & Con32,MaxX2,double.NaN);
			BearRise2.Name="BearRisec";
			BearRise2.SetAttrs("Partline,ColorRed");
			var BFill20=FILLRGN(1,BullRise2,50);
			BFill20.SetAttrs("ExtendLR,Brush#3500FF00");
			var BFill12=FILLRGN(1,BullFall2,50);
			BFill12.SetAttrs("ExtendLR,Brush#35006400");
			var BFill22=FILLRGN(1,BearFall2,50);
			BFill22.SetAttrs("ExtendLR,Brush#358B0000");
			var BFill32=FILLRGN(1,BearRise2,50);
			BFill32.SetAttrs("ExtendLR,Brush#35FF0000");
			var BFill42=FILLRGN(OST2>Signal2,OST2,Signal2);
			BFill42.SetAttrs("Brush#FF0000FF");
			var BFill52=FILLRGN(OST2<Signal2,OST2,Signal2);
			BFill52.SetAttrs("Brush#FFFF0000");
			// Band set 1.3185 standard deviations of OST2 above and below its 34-bar average, with
			// the multiplier used as given. With an average of 50 and a deviation of 10, StdUp is
			// 63.185 and StdDown is 36.815.
			var StdUp=MA(OST2,34)+1.3185*STD(OST2,34);
			StdUp.Name="UZ";
			StdUp.SetAttrs("width2,ColorViolet");
			var StdDown=MA(OST2,34)-1.3185*STD(OST2,34);
			StdDown.Name="LZ";
			StdDown.SetAttrs("width2,ColorViolet");
			// Fixed horizontal lines at 95 and 5 on the oscillator's scale.
			FormulaData NF=95;
			NF.Name="NF";
			NF.SetAttrs("width2,ColorBlack");
			FormulaData F=5;
			F.Name="F";
			F.SetAttrs("width2,ColorBlack");
			// HL and LL take the highest and lowest OST2 over the 144 bars ending one bar back.
			// The current bar is left out, so OST2 can plot above HL or below LL.
			var HL=HHV(REF(OST2,1),144);
			HL.Name="hl";
			HL.SetAttrs("Width2,ColorBlue");
			var LL=LLV(REF(OST2,1),144);
			LL.Name="ll";
			LL.SetAttrs("Width2,ColorBlue");
			// Levels lie at fixed fractions of the HL to LL distance measured down from HL. With
			// HL 80 and LL 20, DIST is 60, giving HF 65.84, CFH 57.08, MID 50, CFL 42.92 and LF
			// 34.16. LF equals LL plus 0.236 of DIST, mirroring HF.
			var DIST=HL-LL;
			DIST.Name="dist";
			var HF=HL-DIST*0.236;
			HF.Name="hf";
			var CFH=HL-DIST*0.382;
			CFH.Name="cfh";
			var MID=HL-DIST*0.5;
			MID.Name="Mid";
			MID.SetAttrs("Crossdot,ColorBlack");
			var CFL=HL-DIST*0.618;
			CFL.Name="cfl";
			var LF=HL-DIST*0.764;
			LF.Name="lf";
			// Three bands: HL down to HF, CFH down to CFL around the middle, and LL up to LF. Each
			// uses the constant condition 1 and is applied on every bar.
			var HFP=FILLRGN(1,HL,HF);
			HFP.SetAttrs("ExtendLR,Brush#30FFA500");
			var FIP=FILLRGN(1,CFH,CFL);
			FIP.SetAttrs("ExtendLR,Brush#60B0C4DE");
			var LFP=FILLRGN(1,LL,LF);
			LFP.SetAttrs("ExtendLR,Brush#30FFA500");
			// Value text is switched off for these returned series. Fills are not listed and keep
			// the platform's default.
			SETTEXTVISIBLE(NF,false);
			SETTEXTVISIBLE(F,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(BullRise,false);
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(BullRise,false);
			SETTEXTVISIBLE(BullFall,false);
			SETTEXTVISIBLE(BearRise,false);
			SETTEXTVISIBLE(BearFall,false);
			SETTEXTVISIBLE(BullRise1,false);
			SETTEXTVISIBLE(BullFall1,false);
			SETTEXTVISIBLE(BearRise1,false);
			SETTEXTVISIBLE(BearFall1,false);
			SETTEXTVISIBLE(BullRise2,false);
			SETTEXTVISIBLE(BullFall2,false);
			SETTEXTVISIBLE(BearRise2,false);
			SETTEXTVISIBLE(BearFall2,false);
			SETTEXTVISIBLE(StdUp,false);
			SETTEXTVISIBLE(StdDown,false);
			SETTEXTVISIBLE(OST0,false);
			SETTEXTVISIBLE(OST1,false);
			SETTEXTVISIBLE(OST2,false);
			SETTEXTVISIBLE(Signal0,false);
			SETTEXTVISIBLE(Signal1,false);
			SETTEXTVISIBLE(Signal2,false);
			#endregion
			// The array order is the output order: each copy's OST, Signal, four side lines and
			// six fills, then the two band lines, the constant lines, HL, LL, MID and the three
			// level fills. The P and A series, MaxX, MinX, the conditions, DIST and the ratio
			// levels other than MID are not returned and serve only as inputs to these.
			return new FormulaPackage(new FormulaData[] { OST0, Signal0, BullRise, BullFall, BearFall, BearRise, BFill, BFill1, BFill2, BFill3, BFill4, BFill5, OST1, Signal1, BullRise1, BullFall1, BearFall1, BearRise1, BFill10, BFill11, BFill21, BFill31, BFill41, BFill51, OST2, Signal2, BullRise2, BullFall2, BearFall2, BearRise2, BFill20, BFill12, BFill22, BFill32, BFill42, BFill52, StdUp, StdDown, NF, F, HL, LL, MID, HFP, FIP, LFP }, "");
        }
        /// <summary>
        /// Short name reported for the formula; Description returns an empty string.
        /// </summary>
        public override string LongName { get{return "Osc";} } 
        public override string Description { get{return "";} } 

    }//end of class
}//end of namespace
