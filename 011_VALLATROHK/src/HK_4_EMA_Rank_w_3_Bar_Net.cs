/*
 * Scores the ordering of four EMAs of each bar's average price, then combines that score with a
 * swing-based level to mark every bar as long, short or neutral. Run first builds the rank score
 * Total. It then derives breakout levels from earlier lows and highs and picks the level X that
 * follows the latest buy or sell break. Close is compared with X, and the package holds the three
 * state series and their three background fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_w_3_Bar_Net : FormulaBase
	{
		/// <summary>
		/// Run reads these as EMA periods, and the scoring treats sma1 as the fastest; nothing here
		/// enforces N1 &lt; N2 &lt; N3 &lt; N4, so other values change what a rank means.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_EMA_Rank_w_3_Bar_Net()
		{
			// Each period is registered as an integer parameter under the same name as its field.
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Int);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// Average of open, high, low and close, the only input of all four EMAs.
			FormulaData price = (O + H + L + C) / 4;
			price.Name = "Price";

			// Despite the SMA names, all four series are exponential averages.
			FormulaData sma1 = EMA(price, N1);
			sma1.Name = "SMA1";

			FormulaData sma2 = EMA(price, N2);
			sma2.Name = "SMA2";

			FormulaData sma3 = EMA(price, N3);
			sma3.Name = "SMA3";

			FormulaData sma4 = EMA(price, N4);
			sma4.Name = "SMA4";


			// Each IF tests one strict ordering of the four EMAs. Orderings exclude each other, so
			// at most one term below is non-zero on a bar, and any tie zeroes them all. The stack
			// sma1 > sma2 > sma3 > sma4 scores 5.
			FormulaData p5 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4, 5, 0);
			p5.Name = "P5";
			p5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData con4a = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3, 4, 0);
			con4a.Name = "Con4A";
			FormulaData con4b = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4, 4, 0);
			con4b.Name = "Con4B";
			// Example: sma2 > sma1 > sma3 > sma4, with the two fastest swapped, scores 4 here.
			FormulaData con4c = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4, 4, 0);
			con4c.Name = "Con4C";
			FormulaData p4 = con4a + con4b + con4c;
			p4.Name = "P4";
			p4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData p3 = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3, 3, 0);
			p3.Name = "P3";
			p3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData con2a = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2, 2, 0);
			con2a.Name = "Con2A";
			FormulaData con2b = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3, 2, 0);
			con2b.Name = "Con2B";
			FormulaData con2c = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4, 2, 0);
			con2c.Name = "Con2C";
			FormulaData con2d = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4, 2, 0);
			con2d.Name = "Con2D";
			FormulaData p2 = con2a + con2b + con2c + con2d;
			p2.Name = "P2";
			p2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData con1a = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2, 1, 0);
			con1a.Name = "Con1A";
			FormulaData con1b = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4, 1, 0);
			con1b.Name = "Con1B";
			FormulaData p1 = con1a + con1b;
			p1.Name = "P1";
			p1.SetAttrs("Width2,PointDot,ColorGreen");

			// The negative scores mirror the positive ones with the stack reversed, so sma4 > sma3
			// > sma2 > sma1 scores -5.
			FormulaData m5 = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -5, 0);
			m5.Name = "M5";
			m5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData conM4a = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -4, 0);
			conM4a.Name = "ConM4A";
			FormulaData conM4b = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -4, 0);
			conM4b.Name = "ConM4B";
			FormulaData conM4c = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -4, 0);
			conM4c.Name = "ConM4C";
			FormulaData M4 = conM4a + conM4b + conM4c;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3 = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData conM2a = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -2, 0);
			conM2a.Name = "ConM2A";
			FormulaData conM2b = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -2, 0);
			conM2b.Name = "ConM2B";
			FormulaData conM2c = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -2, 0);
			conM2c.Name = "ConM2C";
			FormulaData conM2d = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -2, 0);
			conM2d.Name = "ConM2D";
			FormulaData M2 = conM2a + conM2b + conM2c + conM2d;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData conM1a = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -1, 0);
			conM1a.Name = "ConM1A";
			FormulaData conM1b = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -1, 0);
			conM1b.Name = "ConM1B";
			FormulaData M1 = conM1a + conM1b;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// The sum lies in -5..5 and equals the score of the one matching ordering. 22 of the
			// 24 orderings are scored, while sma2>sma4>sma1>sma3 and sma3>sma1>sma4>sma2 leave
			// Total at 0.
			FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + M4 + M3 + M2 + M1;
			total.Name = "Total";
			total.SetAttrs("ColorBlack");





			// True where the candle-pattern value is below 1; both breakout conditions below
			// require it.
			FormulaData event1 = CDL_THREE_OUTSIDE() < 1;
			event1.Name = "Event1";

			// Low of the latest bar whose high beats the highest high of the ten bars before it;
			// VH1 mirrors this for lows breaking the prior ten-bar lowest low.
			FormulaData vl1 = VALUEWHEN(L, H > REF(HHV(H, 10), 1) & event1 == 1);
			vl1.Name = "VL1";

			FormulaData vh1 = VALUEWHEN(H, L < REF(LLV(L, 10), 1) & event1 == 1);
			vh1.Name = "VH1";

			// On those breakout bars VL1 equals the current low, so this takes the nearest of the
			// previous nine lows below it, falling back to the low ten bars back. Example: if L[1]
			// and L[2] are above it and L[3] is below, VL2 takes L[3].
			FormulaData vl2 = VALUEWHEN(IF((REF(L, 1) < vl1), REF(L, 1), IF((REF(L, 2) < vl1), REF(L, 2), IF((REF(L, 3) < vl1), REF(L, 3), IF((REF(L, 4) < vl1), REF(L, 4), IF((REF(L, 5) < vl1), REF(L, 5), IF((REF(L, 6) < vl1), REF(L, 6), IF((REF(L, 7) < vl1), REF(L, 7), IF((REF(L, 8) < vl1), REF(L, 8), IF((REF(L, 9) < vl1), REF(L, 9), REF(L, 10)))))))))), H > REF(HHV(H, 10), 1) & event1 == 1);
			vl2.Name = "VL2";

			FormulaData vh2 = VALUEWHEN(IF((REF(H, 1) > vh1), REF(H, 1), IF((REF(H, 2) > vh1), REF(H, 2), IF((REF(H, 3) > vh1), REF(H, 3), IF((REF(H, 4) > vh1), REF(H, 4), IF((REF(H, 5) > vh1), REF(H, 5), IF((REF(H, 6) > vh1), REF(H, 6), IF((REF(H, 7) > vh1), REF(H, 7), IF((REF(H, 8) > vh1), REF(H, 8), IF((REF(H, 9) > vh1), REF(H, 9), REF(H, 10)))))))))), L < REF(LLV(L, 10), 1) & event1 == 1);
			vh2.Name = "VH2";

			// Repeats the search one step further out, starting two bars back and comparing with
			// VL2, with L[11] as fallback; VH3 mirrors it against VH2.
			FormulaData vl3 = VALUEWHEN(IF((REF(L, 2) < vl2), REF(L, 2), IF((REF(L, 3) < vl2), REF(L, 3), IF((REF(L, 4) < vl2), REF(L, 4), IF((REF(L, 5) < vl2), REF(L, 5), IF((REF(L, 6) < vl2), REF(L, 6), IF((REF(L, 7) < vl2), REF(L, 7), IF((REF(L, 8) < vl2), REF(L, 8), IF((REF(L, 9) < vl2), REF(L, 9), IF((REF(L, 10) < vl2), REF(L, 10), REF(L, 11)))))))))), H > REF(HHV(H, 10), 1) & event1 == 1);
			vl3.Name = "VL3";

			FormulaData vh3 = VALUEWHEN(IF((REF(H, 2) > vh2), REF(H, 2), IF((REF(H, 3) > vh2), REF(H, 3), IF((REF(H, 4) > vh2), REF(H, 4), IF((REF(H, 5) > vh2), REF(H, 5), IF((REF(H, 6) > vh2), REF(H, 6), IF((REF(H, 7) > vh2), REF(H, 7), IF((REF(H, 8) > vh2), REF(H, 8), IF((REF(H, 9) > vh2), REF(H, 9), IF((REF(H, 10) > vh2), REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L, 10), 1) & event1 == 1);
			vh3.Name = "VH3";

			// A close above VH3 counts as a buy break and a close below VL3 as a sell break.
			FormulaData buy = C > vh3;
			buy.Name = "Buy";

			FormulaData sell = C < vl3;
			sell.Name = "Sell";

			// X is 0 on the first bar. After that it follows VL3 when the last buy break is more
			// recent than the last sell break, VH3 when the sell break is more recent, and VL3
			// when both counts are equal.
			FormulaData x = IF(BARSCOUNT(C) == 1, 0, IF((BARSSINCE(buy) < BARSSINCE(sell)), vl3, IF((BARSSINCE(buy) > BARSSINCE(sell)), vh3, vl3)));
			x.Name = "X";
			x.SetAttrs("CircleDot");

			// Long needs a positive rank and a close above X, and Short a negative rank and a
			// close below X. Every other bar, including those with Total 0, is Neutral, so exactly
			// one of the three holds.
			FormulaData IsLong = total > 0 & C > x;
			IsLong.Name = "Long";
			IsLong.SetAttrs("Width2,ColorBlack");
			FormulaData IsShort = total < 0 & C < x;
			IsShort.Name = "Short";
			IsShort.SetAttrs("Width2,ColorBlack");
			FormulaData IsNeut = NOT(IsLong) & NOT(IsShort);
			IsNeut.Name = "Neutral";
			IsNeut.SetAttrs("Width2,ColorBlack");

			// Each fill shades the band between 0 and 1 on bars where its state holds, with its
			// brush setting the colour.
			FormulaData plotup = FILLRGN(IsLong > 0, 0, 1);
			plotup.Name = "PlotUp";
			plotup.SetAttrs("ExtendLR,Brush#80006400");
			FormulaData plotdn = FILLRGN(IsShort > 0, 1, 0);
			plotdn.Name = "PlotDn";
			plotdn.SetAttrs("ExtendLR,Brush#908B008B");
			FormulaData plotneut = FILLRGN(IsNeut == 1, 1, 0);
			plotneut.Name = "PlotNeut";
			plotneut.SetAttrs("ExtendLR,Brush#504169E1");

			return new FormulaPackage(new FormulaData[]{IsLong, IsShort, IsNeut, plotup, plotdn, plotneut}, "");



		}

		/// <summary>
		/// Name shown for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Rank"; }
		}

		public override string Description
		{
			get { return ""; }
		}




	}
}
