/*
 * Draws a stop-level overlay on the price chart. Ten stochastics over Fibonacci windows from 3 to
 * 233 bars are each rescaled within their own range, weighted 1 to 10 and averaged into OST, a 0
 * to 100 oscillator with a 2-bar Signal line. A 20-bar mean and standard deviation of the two-bar
 * range set seven stop levels: while OST is at least 50 they trail below highs, and otherwise
 * above lows. Bands between adjacent levels are filled, and bars are colored by OST against Signal
 * and by close direction. OST and Signal are used only for these choices and are not in the
 * returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class Color_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops : FormulaBase
	{
		public Color_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{           
			this.DataProvider = DP;
			// Each P is a stochastic over a Fibonacci window, smoothed by a 3-bar EMA. A bar range
			// of zero (HHV equal to LLV) makes the divisor zero, so 1 is used instead.
			FormulaData P0 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			P0.Name = "P0";
			FormulaData P1 = EMA((C - LLV(L, 5)) / IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3);
			P1.Name = "P1";
			FormulaData P2 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3);
			P2.Name = "P2";
			FormulaData P3 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3);
			P3.Name = "P3";
			FormulaData P4 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3);
			P4.Name = "P4";
			FormulaData P5 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3);
			P5.Name = "P5";
			FormulaData P6 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3);
			P6.Name = "P6";
			FormulaData P7 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3);
			P7.Name = "P7";
			FormulaData P8 = EMA((C - LLV(L, 144)) / IF(HHV(H, 144) > LLV(L, 144), HHV(H, 144) - LLV(L, 144), (FormulaData)1), 3);
			P8.Name = "P8";
			FormulaData P9 = EMA((C - LLV(L, 233)) / IF(HHV(H, 233) > LLV(L, 233), HHV(H, 233) - LLV(L, 233), (FormulaData)1), 3);
			P9.Name = "P9";
			// Each A places its P within P's own high-low range over the same window, then smooths
			// it with a 3-bar EMA, for example P0 values 0.2, 0.5, 0.8 give (0.8 - 0.2) / (0.8 -
			// 0.2) = 1 before smoothing.
			FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
			A0.Name = "A0";
			FormulaData A1 = EMA((P1 - LLV(P1, 5)) / (HHV(P1, 5) - LLV(P1, 5)), 3);
			A1.Name = "A1";
			FormulaData A2 = EMA((P2 - LLV(P2, 8)) / (HHV(P2, 8) - LLV(P2, 8)), 3);
			A2.Name = "A2";
			FormulaData A3 = EMA((P3 - LLV(P3, 13)) / (HHV(P3, 13) - LLV(P3, 13)), 3);
			A3.Name = "A3";
			FormulaData A4 = EMA((P4 - LLV(P4, 21)) / (HHV(P4, 21) - LLV(P4, 21)), 3);
			A4.Name = "A4";
			FormulaData A5 = EMA((P5 - LLV(P5, 34)) / (HHV(P5, 34) - LLV(P5, 34)), 3);
			A5.Name = "A5";
			FormulaData A6 = EMA((P6 - LLV(P6, 55)) / (HHV(P6, 55) - LLV(P6, 55)), 3);
			A6.Name = "A6";
			FormulaData A7 = EMA((P7 - LLV(P7, 89)) / (HHV(P7, 89) - LLV(P7, 89)), 3);
			A7.Name = "A7";
			FormulaData A8 = EMA((P8 - LLV(P8, 144)) / (HHV(P8, 144) - LLV(P8, 144)), 3);
			A8.Name = "A8";
			FormulaData A9 = EMA((P9 - LLV(P9, 233)) / (HHV(P9, 233) - LLV(P9, 233)), 3);
			A9.Name = "A9";
			// The weights 1 through 10 add up to 55, so dividing by 55 keeps the weighted mean in
			// the range of the A values, for example all A at 1 gives 55 / 55 = 1, times 100 is
			// 100. A9 counts ten times as much as A0, and two 2-bar averages smooth the result.
			FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100;
			OST.Name = "OST";
			OST.SetAttrs("ColorBlue");
			FormulaData Signal = MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			// The two-bar range is the highest high minus the lowest low of the current and
			// previous bar. AVTR is its 20-bar mean and SD its 20-bar standard deviation.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Levels run from 7, the farthest from price, to 1, the nearest. With H = 100, AVTR =
			// 4 and SD = 1, the bar adds 93 to BLV7, 96 to BLV4 and 99 to BLV1. Each BLV is the
			// highest such value over 20 bars.
			FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
			BLV7.Name = "BLV7";
			// Each BrV mirrors its BLV above the lows. With L = 90, the bar adds 97 to BrV7 and 91
			// to BrV1, and each BrV keeps the lowest such value over 20 bars.
			FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
			BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
			BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(H - AVTR, 20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(L + AVTR, 20);
			BrV4.Name = "BrV4";
			FormulaData BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
			BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
			BrV1.Name = "BrV1";
			// All seven levels switch between the below-high and above-low sets on the same bar,
			// whenever OST crosses 50.
			FormulaData val7 = IF(OST >= 50, BLV7, BrV7);
			val7.Name = "Val7";
			val7.SetAttrs("ColorBlack");
			FormulaData val6 = IF(OST >= 50, BLV6, BrV6);
			val6.Name = "Val6";
			val6.SetAttrs("ColorBlue");
			FormulaData val5 = IF(OST >= 50, BLV5, BrV5);
			val5.Name = "Val5";
			val5.SetAttrs("ColorCyan");
			FormulaData val4 = IF(OST >= 50, BLV4, BrV4);
			val4.Name = "Val4";
			val4.SetAttrs("ColorRed");
			FormulaData val3 = IF(OST >= 50, BLV3, BrV3);
			val3.Name = "Val3";
			val3.SetAttrs("ColorGreen");
			FormulaData val2 = IF(OST >= 50, BLV2, BrV2);
			val2.Name = "Val2";
			val2.SetAttrs("ColorLime");
			FormulaData val1 = IF(OST >= 50, BLV1, BrV1);
			val1.Name = "Val1";
			val1.SetAttrs("ColorGold");
			// A condition of 1 fills every bar, so the seven levels give six bands between
			// neighbours.
			FormulaData rgn1 = FILLRGN(1, val1, val2);
			rgn1.SetAttrs("Brush#45FFD700");
			FormulaData rgn2 = FILLRGN(1, val2, val3);
			rgn2.SetAttrs("Brush#55ADFF2F");
			FormulaData rgn3 = FILLRGN(1, val3, val4);
			rgn3.SetAttrs("Brush#35008000");
			FormulaData rgn4 = FILLRGN(1, val4, val5);
			rgn4.SetAttrs("Brush#30FF0000");
			FormulaData rgn5 = FILLRGN(1, val5, val6);
			rgn5.SetAttrs("Brush#2000FFFF");
			FormulaData rgn6 = FILLRGN(1, val6, val7);
			rgn6.SetAttrs("Brush#30D3D3D3");
			// An unchanged close counts as up, so on each bar only one of closeup and closeDn
			// holds.
			FormulaData closeup = CLOSE >= REF(CLOSE, 1);
			closeup.Name = "Closeup";
			FormulaData closeDn = CLOSE < REF(CLOSE, 1);
			closeDn.Name = "CloseDn";
			// Each AA keeps the bar only where its condition holds and is NaN elsewhere. The four
			// conditions split the bars by OST against Signal and by close direction, so each bar
			// takes one style: red outline below Signal, blue at or above it, white fill on up
			// closes.
			FormulaData AA1 = IF(OST < Signal & closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF(OST < Signal & closeDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(OST >= Signal & closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(OST >= Signal & closeDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(val7, false);
			SETTEXTVISIBLE(val6, false);
			SETTEXTVISIBLE(val5, false);
			SETTEXTVISIBLE(val4, false);
			SETTEXTVISIBLE(val3, false);
			SETTEXTVISIBLE(val2, false);
			SETTEXTVISIBLE(val1, false);
			return new FormulaPackage(new FormulaData[] { val7, val6, val5, val4, val3, val2, val1, rgn1, rgn2, rgn3, rgn4, rgn5, rgn6, AA1, AA2, AA3, AA4 }, "");
		}
		public override string LongName { get { return "Plot on Price"; } }
		public override string Description { get { return ""; } }
	}
}
