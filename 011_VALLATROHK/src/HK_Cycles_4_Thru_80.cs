/*
 * Builds one oscillator from price bars. Twenty stochastic-style readings over windows of 4 to 80
 * bars are each smoothed, rescaled over their own window, and blended into a weighted line, OST,
 * scaled by 100. From OST, Run derives a short signal average, coloured part lines keyed to OST's
 * side of 50 and its direction from the previous bar, deviation bands, and retracement levels from
 * OST's prior 144-bar range. Every intermediate is a FormulaData series combined bar by bar, and
 * only the 22 series packed at the end are returned.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	using JalveVel.Edge;

	[UserCategory("HK")]
	public class HK_Cycles_4_Thru_80 : FormulaBase
	{
		public HK_Cycles_4_Thru_80()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, since every formula below works
			// on the bars it supplies.
			DataProvider = DP;

			// Places the close within the high-low range of the last 4 bars, then applies a 3-bar
			// EMA. For example, close 105, lowest low 100 and highest high 110 give (105-100)/10 =
			// 0.5. When the range is zero, the IF divides by 1 instead, so a flat window yields
			// close minus low rather than a division by zero.
			FormulaData P0; P0 = EMA((C - LLV(L,4)) / IF(HHV( H,4) > LLV(L, 4), HHV( H,4) - LLV(L, 4), (FormulaData)1) , 3) ; P0.Name = "P0";

			// Each following P line repeats the same formula with the window grown by 4 bars, so
			// P_i uses 4*(i+1) bars, ending at 80 for P19.
			FormulaData P1; P1 = EMA((C - LLV(L,8)) / IF(HHV( H,8) > LLV(L, 8), HHV( H,8) - LLV(L, 8), (FormulaData)1) , 3) ; P1.Name = "P1";

			FormulaData P2; P2 = EMA((C - LLV(L,12)) / IF(HHV( H,12) > LLV(L, 12), HHV( H,12) - LLV(L, 12), (FormulaData)1) , 3) ; P2.Name = "P2";

			FormulaData P3; P3 = EMA((C - LLV(L,16)) / IF(HHV( H,16) > LLV(L, 16), HHV( H,16) - LLV(L, 16), (FormulaData)1) , 3) ; P3.Name = "P3";

			FormulaData P4; P4 = EMA((C - LLV(L,20)) / IF(HHV( H,20) > LLV(L, 20), HHV( H,20) - LLV(L, 20), (FormulaData)1) , 3) ; P4.Name = "P4";

			FormulaData P5; P5 = EMA((C - LLV(L,24)) / IF(HHV( H,24) > LLV(L, 24), HHV( H,24) - LLV(L, 24), (FormulaData)1) , 3) ; P5.Name = "P5";

			FormulaData P6; P6 = EMA((C - LLV(L,28)) / IF(HHV( H,28) > LLV(L, 28), HHV( H,28) - LLV(L, 28), (FormulaData)1) , 3) ; P6.Name = "P6";

			FormulaData P7; P7 = EMA((C - LLV(L,32)) / IF(HHV( H,32) > LLV(L, 32), HHV( H,32) - LLV(L, 32), (FormulaData)1) , 3) ; P7.Name = "P7";

			FormulaData P8; P8 = EMA((C - LLV(L,36)) / IF(HHV( H,36) > LLV(L, 36), HHV( H,36) - LLV(L, 36), (FormulaData)1) , 3) ; P8.Name = "P8";

			FormulaData P9; P9 = EMA((C - LLV(L,40)) / IF(HHV( H,40) > LLV(L, 40), HHV( H,40) - LLV(L, 40), (FormulaData)1) , 3) ; P9.Name = "P9";

			FormulaData P10; P10 = EMA((C - LLV(L,44)) / IF(HHV( H,44) > LLV(L, 44), HHV( H,44) - LLV(L, 44), (FormulaData)1) , 3) ; P10.Name = "P10";

			FormulaData P11; P11 = EMA((C - LLV(L,48)) / IF(HHV( H,48) > LLV(L, 48), HHV( H,48) - LLV(L, 48), (FormulaData)1) , 3) ; P11.Name = "P11";

			FormulaData P12; P12 = EMA((C - LLV(L,52)) / IF(HHV( H,52) > LLV(L, 52), HHV( H,52) - LLV(L, 52), (FormulaData)1) , 3) ; P12.Name = "P12";

			FormulaData P13; P13 = EMA((C - LLV(L,56)) / IF(HHV( H,56) > LLV(L, 56), HHV( H,56) - LLV(L, 56), (FormulaData)1) , 3) ; P13.Name = "P13";

			FormulaData P14; P14 = EMA((C - LLV(L,60)) / IF(HHV( H,60) > LLV(L, 60), HHV( H,60) - LLV(L, 60), (FormulaData)1) , 3) ; P14.Name = "P14";

			FormulaData P15; P15 = EMA((C - LLV(L,64)) / IF(HHV( H,64) > LLV(L, 64), HHV( H,64) - LLV(L, 64), (FormulaData)1) , 3) ; P15.Name = "P15";

			FormulaData P16; P16 = EMA((C - LLV(L,68)) / IF(HHV( H,68) > LLV(L, 68), HHV( H,68) - LLV(L, 68), (FormulaData)1) , 3) ; P16.Name = "P16";

			FormulaData P17; P17 = EMA((C - LLV(L,72)) / IF(HHV( H,72) > LLV(L, 72), HHV( H,72) - LLV(L, 72), (FormulaData)1) , 3) ; P17.Name = "P17";

			FormulaData P18; P18 = EMA((C - LLV(L,76)) / IF(HHV( H,76) > LLV(L, 76), HHV( H,76) - LLV(L, 76), (FormulaData)1) , 3) ; P18.Name = "P18";

			FormulaData P19; P19 = EMA((C - LLV(L,80)) / IF(HHV( H,80) > LLV(L, 80), HHV( H,80) - LLV(L, 80), (FormulaData)1) , 3) ; P19.Name = "P19";

			// Rescales each P series to 0..1 against its own lowest and highest values over the
			// same window that built it, then applies another 3-bar EMA.
			FormulaData A0; A0 = EMA((P0 - LLV(P0,4)) / (HHV( P0,4) - LLV(P0, 4)) , 3) ; A0.Name = "A0";

			FormulaData A1; A1 = EMA((P1 - LLV(P1,8)) / (HHV( P1,8) - LLV(P1, 8)) , 3) ; A1.Name = "A1";

			FormulaData A2; A2 = EMA((P2 - LLV(P2,12)) / (HHV( P2,12) - LLV(P2, 12)) , 3) ; A2.Name = "A2";

			FormulaData A3; A3 = EMA((P3 - LLV(P3,16)) / (HHV( P3,16) - LLV(P3, 16)) , 3) ; A3.Name = "A3";

			FormulaData A4; A4 = EMA((P4 - LLV(P4,20)) / (HHV( P4,20) - LLV(P4, 20)) , 3) ; A4.Name = "A4";

			FormulaData A5; A5 = EMA((P5 - LLV(P5,24)) / (HHV( P5,24) - LLV(P5, 24)) , 3) ; A5.Name = "A5";

			FormulaData A6; A6 = EMA((P6 - LLV(P6,28)) / (HHV( P6,28) - LLV(P6, 28)) , 3) ; A6.Name = "A6";

			FormulaData A7; A7 = EMA((P7 - LLV(P7,32)) / (HHV( P7,32) - LLV(P7, 32)) , 3) ; A7.Name = "A7";

			FormulaData A8; A8 = EMA((P8 - LLV(P8,36)) / (HHV( P8,36) - LLV(P8, 36)) , 3) ; A8.Name = "A8";

			FormulaData A9; A9 = EMA((P9 - LLV(P9,40)) / (HHV( P9,40) - LLV(P9, 40)) , 3) ; A9.Name = "A9";

			FormulaData A10; A10 = EMA((P10 - LLV(P10,44)) / (HHV( P10,44) - LLV(P10, 44)) , 3) ; A10.Name = "A10";

			FormulaData A11; A11 = EMA((P11 - LLV(P11,48)) / (HHV( P11,48) - LLV(P11, 48)) , 3) ; A11.Name = "A11";

			FormulaData A12; A12 = EMA((P12 - LLV(P12,52)) / (HHV( P12,52) - LLV(P12, 52)) , 3) ; A12.Name = "A12";

			FormulaData A13; A13 = EMA((P13 - LLV(P13,56)) / (HHV( P13,56) - LLV(P13, 56)) , 3) ; A13.Name = "A13";

			FormulaData A14; A14 = EMA((P14 - LLV(P14,60)) / (HHV( P14,60) - LLV(P14, 60)) , 3) ; A14.Name = "A14";

			FormulaData A15; A15 = EMA((P15 - LLV(P15,64)) / (HHV( P15,64) - LLV(P15, 64)) , 3) ; A15.Name = "A15";

			FormulaData A16; A16 = EMA((P16 - LLV(P16,68)) / (HHV( P16,68) - LLV(P16, 68)) , 3) ; A16.Name = "A16";

			FormulaData A17; A17 = EMA((P17 - LLV(P17,72)) / (HHV( P17,72) - LLV(P17, 72)) , 3) ; A17.Name = "A17";

			FormulaData A18; A18 = EMA((P18 - LLV(P18,76)) / (HHV( P18,76) - LLV(P18, 76)) , 3) ; A18.Name = "A18";

			FormulaData A19; A19 = EMA((P19 - LLV(P19,80)) / (HHV( P19,80) - LLV(P19, 80)) , 3) ; A19.Name = "A19";

			// The weights 1 to 20 sum to 210, so dividing by 210 gives a weighted average that
			// favours the longer windows. If every A equals 0.6, the sum is 126, and 126/210 = 0.6
			// becomes 60 after two 2-bar averages and the ×100.
			FormulaData OST; OST = MA((MA((A0 + A1*2 + A2*3 + A3*4 + A4*5 + A5*6 + A6*7 + A7*8 + A8*9 + A9*10 + A10*11 + A11*12 + A12*13 + A13*14 + A14*15 + A15*16 + A16*17 + A17*18 + A18*19 + A19*20) / 210 , 2)),2)*100; OST.Name = "OST"; OST.SetAttrs("Width2,ColorBlue");

			// Signal lags OST by one more 2-bar average. MaxX and MinX below pick whichever of the
			// two lines is higher or lower on each bar.
			FormulaData Signal; Signal = MA(OST,2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");

			FormulaData MaxX; MaxX = MAX(OST,Signal); MaxX.Name = "MaxX";

			FormulaData MinX; MinX = MIN(OST,Signal); MinX.Name = "MinX";

			// Con1 and Con2 split every bar at the 50 level, with 50 itself counted as bullish.
			FormulaData Con1; Con1 = OST >= 50; Con1.Name = "Con1";

			FormulaData Con2; Con2 = OST < 50; Con2.Name = "Con2";

			// When OST equals its previous value, neither Con3 nor Con4 holds, so none of the four
			// part lines below is drawn on that bar.
			FormulaData Con3; Con3 = OST > REF(OST,1); Con3.Name = "Con3";

			FormulaData Con4; Con4 = OST < REF(OST,1); Con4.Name = "Con4";

			// NaN outside the condition leaves gaps, so each part line shows only where its
			// side-and-direction pair holds. Bullish lines trace the lower of OST/Signal, and
			// bearish lines trace the higher.
			FormulaData BullRise; BullRise = IF(Con1 & Con3,MinX,NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs("Partline,ColorLime");

			FormulaData BullFall; BullFall = IF(Con1 & Con4,MinX,NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs("Partline,ColorGreen");

			FormulaData BearFall; BearFall = IF(Con2 & Con4,MaxX,NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs("Partline,ColorDarkRed");

			FormulaData BearRise; BearRise = IF(Con2 & Con3,MaxX,NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs("Partline,ColorRed");

			// Bands sit 1.3185 standard deviations of OST above and below its 34-bar mean. LZ
			// mirrors UZ around the same mean.
			FormulaData UZ; UZ = MA(OST,34) + 1.3185*STD(OST,34); UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");

			FormulaData LZ; LZ = MA(OST,34) - 1.3185*STD(OST,34); LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");

			// Each fill shades between its part line and the 50 level. Where the part line is NaN,
			// nothing is filled.
			FormulaData RegBullishF1; RegBullishF1 = FILLRGN(1, BullRise,50); RegBullishF1.SetAttrs("ExtendLR,Brush#6000FF00");

			FormulaData RegBullishF2; RegBullishF2 = FILLRGN(1 ,BullFall,50); RegBullishF2.SetAttrs("ExtendLR,Brush#60006400");

			FormulaData RegBearishF3; RegBearishF3 = FILLRGN(1, BearFall, 50); RegBearishF3.SetAttrs("ExtendLR,Brush#608B0000");

			FormulaData RegBearishF4; RegBearishF4 = FILLRGN(1 ,BearRise,50); RegBearishF4.SetAttrs("ExtendLR,Brush#60FF0000");

			// Shades the gap between OST and Signal in one brush while OST is above and in another
			// while it is below. Equal bars get no fill.
			FormulaData crossU; crossU = FILLRGN(OST > Signal, OST, Signal); crossU.SetAttrs("Brush#FF0000FF");

			FormulaData crossD; crossD = FILLRGN(OST < Signal, OST, Signal); crossD.SetAttrs("Brush#FFFF0000");

			// NF and F are fixed horizontal reference lines at 95 and 5.
			FormulaData NF; NF = 95; NF.Name = "NF"; NF.SetAttrs("width2,ColorBlack");

			FormulaData F; F = 5; F.Name = "F"; F.SetAttrs("width2,ColorBlack");

			// REF shifts by one bar, so hl and ll cover the 144 bars before the current one and
			// exclude the current OST value.
			FormulaData hl; hl = HHV(REF(OST,1),144); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");

			FormulaData ll; ll = LLV(REF(OST,1),144); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

			FormulaData dist; dist = hl - ll; dist.Name = "dist";

			// Levels are measured down from hl as fractions of the range. For hl 80 and ll 20
			// (dist 60): hf 65.84, cfh 57.08, Mid 50, cfl 42.92, lf 34.16. lf sits as far above ll
			// as hf sits below hl.
			FormulaData hf; hf = hl - dist*0.236; hf.Name = "hf";

			FormulaData cfh; cfh = hl - dist*0.382; cfh.Name = "cfh";

			FormulaData Mid; Mid = hl - dist*0.5; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");

			FormulaData cfl; cfl = hl - dist*0.618; cfl.Name = "cfl";

			FormulaData lf; lf = hl - dist*0.764; lf.Name = "lf";

			// Three shaded bands are drawn: hl to hf at the top, cfh to cfl around the middle, and
			// ll to lf at the bottom.
			FormulaData Rangef; Rangef = FILLRGN(1 ,hl,hf); Rangef.SetAttrs("ExtendLR,Brush#30FFA500");

			FormulaData Rangefa; Rangefa = FILLRGN(1 ,cfh,cfl); Rangefa.SetAttrs("ExtendLR,Brush#60B0C4DE");

			FormulaData Rangefb; Rangefb = FILLRGN(1 ,ll,lf); Rangefb.SetAttrs("ExtendLR,Brush#30FFA500");

			// The array length must match the 22 listed series. P, A, Con, MaxX/MinX, dist and the
			// unfilled levels feed these outputs but are not returned themselves.
			return new FormulaPackage(
			new FormulaData[22]{OST,Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,RegBullishF1,RegBullishF2,RegBearishF3,RegBearishF4,crossU,crossD,NF,F,hl,ll,Mid,Rangef,Rangefa,Rangefb}, ""
			);
		}

		/// <summary>
		/// Short display name the platform shows for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Osc";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
