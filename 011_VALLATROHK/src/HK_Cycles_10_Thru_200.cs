/*
 * Builds one composite oscillator from twenty price-position readings with lookbacks from 10 to
 * 200 bars in steps of 10, then adds chart overlays derived from it. Each reading places the close
 * within its window's low-high range and smooths it. It is then rescaled against its own range
 * over the same window, and the twenty results are blended with weights that grow with window
 * length. Run assigns DataProvider before any expression that reads C, H or L, and returns the
 * plotted series in a fixed array.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	#pragma warning disable // Disable all warnings
    
    [UserCategory("HK")]
    public class HK_Cycles_10_Thru_200 : FormulaBase
    {
        public override string LongName => "Osc";
		public override string Description => "";
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
			// Position of the close in the 10-bar low-high range, smoothed with a 3-bar EMA: close
			// 15, low 10, high 20 gives (15-10)/10 = 0.5. When the range is zero the IF
			// substitutes 1 as the divisor, so the division never divides by zero.
			var P0 = EMA((C - LLV(L, 10)) / IF(HHV(H, 10) > LLV(L, 10), HHV(H, 10) - LLV(L, 10), (FormulaData)1), 3); P0.Name = "P0";
			// P1 to P19 repeat the P0 formula, with the window 10 bars longer on each line up to
			// 200. The Name strings are the labels these series carry.
			var P1 = EMA((C - LLV(L, 20)) / IF(HHV(H, 20) > LLV(L, 20), HHV(H, 20) - LLV(L, 20), (FormulaData)1), 3); P1.Name = "P1";
			var P2 = EMA((C - LLV(L, 30)) / IF(HHV(H, 30) > LLV(L, 30), HHV(H, 30) - LLV(L, 30), (FormulaData)1), 3); P2.Name = "P2";
			var P3 = EMA((C - LLV(L, 40)) / IF(HHV(H, 40) > LLV(L, 40), HHV(H, 40) - LLV(L, 40), (FormulaData)1), 3); P3.Name = "P3";
			var P4 = EMA((C - LLV(L, 50)) / IF(HHV(H, 50) > LLV(L, 50), HHV(H, 50) - LLV(L, 50), (FormulaData)1), 3); P4.Name = "P4";
			var P5 = EMA((C - LLV(L, 60)) / IF(HHV(H, 60) > LLV(L, 60), HHV(H, 60) - LLV(L, 60), (FormulaData)1), 3); P5.Name = "P5";
			var P6 = EMA((C - LLV(L, 70)) / IF(HHV(H, 70) > LLV(L, 70), HHV(H, 70) - LLV(L, 70), (FormulaData)1), 3); P6.Name = "P6";
			var P7 = EMA((C - LLV(L, 80)) / IF(HHV(H, 80) > LLV(L, 80), HHV(H, 80) - LLV(L, 80), (FormulaData)1), 3); P7.Name = "P7";
			var P8 = EMA((C - LLV(L, 90)) / IF(HHV(H, 90) > LLV(L, 90), HHV(H, 90) - LLV(L, 90), (FormulaData)1), 3); P8.Name = "P8";
			var P9 = EMA((C - LLV(L, 100)) / IF(HHV(H, 100) > LLV(L, 100), HHV(H, 100) - LLV(L, 100), (FormulaData)1), 3); P9.Name = "P9";
			var P10 = EMA((C - LLV(L, 110)) / IF(HHV(H, 110) > LLV(L, 110), HHV(H, 110) - LLV(L, 110), (FormulaData)1), 3); P10.Name = "P10";
			var P11 = EMA((C - LLV(L, 120)) / IF(HHV(H, 120) > LLV(L, 120), HHV(H, 120) - LLV(L, 120), (FormulaData)1), 3); P11.Name = "P11";
			var P12 = EMA((C - LLV(L, 130)) / IF(HHV(H, 130) > LLV(L, 130), HHV(H, 130) - LLV(L, 130), (FormulaData)1), 3); P12.Name = "P12";
			var P13 = EMA((C - LLV(L, 140)) / IF(HHV(H, 140) > LLV(L, 140), HHV(H, 140) - LLV(L, 140), (FormulaData)1), 3); P13.Name = "P13";
			var P14 = EMA((C - LLV(L, 150)) / IF(HHV(H, 150) > LLV(L, 150), HHV(H, 150) - LLV(L, 150), (FormulaData)1), 3); P14.Name = "P14";
			var P15 = EMA((C - LLV(L, 160)) / IF(HHV(H, 160) > LLV(L, 160), HHV(H, 160) - LLV(L, 160), (FormulaData)1), 3); P15.Name = "P15";
			var P16 = EMA((C - LLV(L, 170)) / IF(HHV(H, 170) > LLV(L, 170), HHV(H, 170) - LLV(L, 170), (FormulaData)1), 3); P16.Name = "P16";
			var P17 = EMA((C - LLV(L, 180)) / IF(HHV(H, 180) > LLV(L, 180), HHV(H, 180) - LLV(L, 180), (FormulaData)1), 3); P17.Name = "P17";
			var P18 = EMA((C - LLV(L, 190)) / IF(HHV(H, 190) > LLV(L, 190), HHV(H, 190) - LLV(L, 190), (FormulaData)1), 3); P18.Name = "P18";
			var P19 = EMA((C - LLV(L, 200)) / IF(HHV(H, 200) > LLV(L, 200), HHV(H, 200) - LLV(L, 200), (FormulaData)1), 3); P19.Name = "P19";
			// Rescales P0 against its own lowest and highest values over the same 10 bars, then
			// smooths with a 3-bar EMA. Every An uses the same window as its Pn.
			var A0 = EMA((P0 - LLV(P0, 10)) / (HHV(P0, 10) - LLV(P0, 10)), 3); A0.Name = "A0";
			var A1 = EMA((P1 - LLV(P1, 20)) / (HHV(P1, 20) - LLV(P1, 20)), 3); A1.Name = "A1";
			var A2 = EMA((P2 - LLV(P2, 30)) / (HHV(P2, 30) - LLV(P2, 30)), 3); A2.Name = "A2";
			var A3 = EMA((P3 - LLV(P3, 40)) / (HHV(P3, 40) - LLV(P3, 40)), 3); A3.Name = "A3";
			var A4 = EMA((P4 - LLV(P4, 50)) / (HHV(P4, 50) - LLV(P4, 50)), 3); A4.Name = "A4";
			var A5 = EMA((P5 - LLV(P5, 60)) / (HHV(P5, 60) - LLV(P5, 60)), 3); A5.Name = "A5";
			var A6 = EMA((P6 - LLV(P6, 70)) / (HHV(P6, 70) - LLV(P6, 70)), 3); A6.Name = "A6";
			var A7 = EMA((P7 - LLV(P7, 80)) / (HHV(P7, 80) - LLV(P7, 80)), 3); A7.Name = "A7";
			var A8 = EMA((P8 - LLV(P8, 90)) / (HHV(P8, 90) - LLV(P8, 90)), 3); A8.Name = "A8";
			var A9 = EMA((P9 - LLV(P9, 100)) / (HHV(P9, 100) - LLV(P9, 100)), 3); A9.Name = "A9";
			var A10 = EMA((P10 - LLV(P10, 110)) / (HHV(P10, 110) - LLV(P10, 110)), 3); A10.Name = "A10";
			var A11 = EMA((P11 - LLV(P11, 120)) / (HHV(P11, 120) - LLV(P11, 120)), 3); A11.Name = "A11";
			var A12 = EMA((P12 - LLV(P12, 130)) / (HHV(P12, 130) - LLV(P12, 130)), 3); A12.Name = "A12";
			var A13 = EMA((P13 - LLV(P13, 140)) / (HHV(P13, 140) - LLV(P13, 140)), 3); A13.Name = "A13";
			var A14 = EMA((P14 - LLV(P14, 150)) / (HHV(P14, 150) - LLV(P14, 150)), 3); A14.Name = "A14";
			var A15 = EMA((P15 - LLV(P15, 160)) / (HHV(P15, 160) - LLV(P15, 160)), 3); A15.Name = "A15";
			var A16 = EMA((P16 - LLV(P16, 170)) / (HHV(P16, 170) - LLV(P16, 170)), 3); A16.Name = "A16";
			var A17 = EMA((P17 - LLV(P17, 180)) / (HHV(P17, 180) - LLV(P17, 180)), 3); A17.Name = "A17";
			var A18 = EMA((P18 - LLV(P18, 190)) / (HHV(P18, 190) - LLV(P18, 190)), 3); A18.Name = "A18";
			var A19 = EMA((P19 - LLV(P19, 200)) / (HHV(P19, 200) - LLV(P19, 200)), 3); A19.Name = "A19";
			// Weights 1 to 20 sum to 210, so dividing by 210 gives a weighted average that favours
			// the longer windows. If every An is 0.6, the sum is 0.6 × 210 = 126, and 126 / 210 =
			// 0.6; two 2-bar MAs and the × 100 then give about 60.
			var OSTa = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10 + A10 * 11 + A11 * 12 + A12 * 13 + A13 * 14 + A14 * 15 + A15 * 16 + A16 * 17 + A17 * 18 + A18 * 19 + A19 * 20) / 210, 2), 2) * 100; OSTa.Name = "OSTa"; OSTa.SetAttrs("Width2,ColorBlue");
			// Signal line: a 2-bar moving average of OSTa.
			var OAvga = MA(OSTa, 2); OAvga.Name = "OAvga"; OAvga.SetAttrs("Width2,ColorRed");
			// Con1a and Con2a split bars at the 50 level. Con3a and Con4a compare with the
			// previous bar, so a bar equal to the one before satisfies neither.
			var Con1a = OSTa >= 50; Con1a.Name = "Con1a";
			var Con2a = OSTa < 50; Con2a.Name = "Con2a";
			var Con3a = OSTa > REF(OSTa, 1); Con3a.Name = "Con3a";
			var Con4a = OSTa < REF(OSTa, 1); Con4a.Name = "Con4a";
			// Bar-by-bar larger and smaller of OSTa and its signal line.
			var MaxX = MAX(new FormulaData[] { OSTa, OAvga }); MaxX.Name = "MaxX";
			var MinX = MIN(new FormulaData[] { OSTa, OAvga }); MinX.Name = "MinX";
			// Above 50 the bull series follow the lower of the two lines, and below 50 the bear
			// series follow the higher one. Bars outside a state get NaN, so each "partline"
			// series has gaps.
			var BullRisea = IF(Con1a & Con3a, MinX, double.NaN); BullRisea.Name = "BullRisea"; BullRisea.SetAttrs("partline");
			var BullFalla = IF(Con1a & Con4a, MinX, double.NaN); BullFalla.Name = "BullFalla"; BullFalla.SetAttrs("partline");
			var BearFalla = IF(Con2a & Con4a, MaxX, double.NaN); BearFalla.Name = "BearFalla"; BearFalla.SetAttrs("partline");
			var BearRisea = IF(Con2a & Con3a, MaxX, double.NaN); BearRisea.Name = "BearRisea"; BearRisea.SetAttrs("partline");
			// Each state series is paired with the constant 50 in a FILLRGN with a first argument
			// of 1, each with its own brush.
			var BullRise = FILLRGN(1, BullRisea, 50); BullRise.SetAttrs("ExtendLR,Brush#6000FF00");
			var BullFall = FILLRGN(1, BullFalla, 50); BullFall.SetAttrs("ExtendLR,Brush#60006400");
			var BearFall = FILLRGN(1, BearFalla, 50); BearFall.SetAttrs("ExtendLR,Brush#608B0000");
			var BearRise = FILLRGN(1, BearRisea, 50); BearRise.SetAttrs("ExtendLR,Brush#60FF0000");
			// The conditions OSTa > OAvga and OSTa < OAvga pick opposite brushes for the area
			// between the two lines. Bars where the two are equal satisfy neither condition.
			var OABULL = FILLRGN(OSTa > OAvga, OSTa, OAvga); OABULL.SetAttrs("Brush#FF0000FF");
			var OABEAR = FILLRGN(OSTa < OAvga, OSTa, OAvga); OABEAR.SetAttrs("Brush#FFFF0000");
			// Upper and lower bands: the 34-bar mean of OSTa plus or minus 1.3185 times its 34-bar
			// STD.
			var UZ = MA(OSTa, 34) + 1.3185 * STD(OSTa, 34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
			var LZ = MA(OSTa, 34) - 1.3185 * STD(OSTa, 34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
			// Constant horizontal lines at 95 and 5.
			FormulaData NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");
			FormulaData F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");
			// REF(OSTa, 1) leaves the current bar out, so hl and ll are the extremes of the
			// previous 233 bars.
			var hl = HHV(REF(OSTa, 1), 233); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
			var ll = LLV(REF(OSTa, 1), 233); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");
			var dist = hl - ll; dist.Name = "dist";
			// Levels measured down from hl as fractions of the range. With hl 80 and ll 20, dist
			// is 60, giving hf 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
			var hf = hl - dist * 0.236; hf.Name = "hf";
			var cfh = hl - dist * 0.382; cfh.Name = "cfh";
			var Mid = hl - dist * 0.5; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
			var cfl = hl - dist * 0.618; cfl.Name = "cfl";
			var lf = hl - dist * 0.764; lf.Name = "lf";
			// Band fills between hl and hf, between cfh and cfl, and between ll and lf, each with
			// a constant first argument of 1.
			var Arcg = FILLRGN(1, hl, hf); Arcg.SetAttrs("ExtendLR,Brush#30FFA500");
			var Arr1 = FILLRGN(1, cfh, cfl); Arr1.SetAttrs("ExtendLR,Brush#60B0C4DE");
			var Arr2 = FILLRGN(1, ll, lf); Arr2.SetAttrs("ExtendLR,Brush#30FFA500");
			// Turns off the text display for these reference lines.
			SETTEXTVISIBLE(NF, false);
			SETTEXTVISIBLE(F, false);
			SETTEXTVISIBLE(hl, false);
			SETTEXTVISIBLE(ll, false);
			SETTEXTVISIBLE(Mid, false);
			SETTEXTVISIBLE(UZ, false);
			SETTEXTVISIBLE(LZ, false);

			// The array order is the order in which the series are handed to FormulaPackage.
			return new FormulaPackage(new FormulaData[] {
				OSTa, OAvga, BullRisea, BullFalla, BearFalla, BearRisea, BullRise, BullFall, BearFall, BearRise, OABULL, OABEAR, UZ, LZ, NF, F, hl, ll, Mid, Arcg, Arr1, Arr2
			}, "");
		}
    }
}
