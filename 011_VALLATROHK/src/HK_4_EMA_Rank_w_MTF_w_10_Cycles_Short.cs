/*
 * Builds a chart formula that marks the bars where a short signal first appears, by combining two
 * scores taken from a chosen price series. One score ranks the order of four fast and four slow
 * EMAs, from +5 to -5 and from +50 to -50. The two are added into a total whose units digit
 * carries the fast score. The other score averages ten stochastic-style oscillators, weighted
 * toward the later cycles, into a line that is normally 0-100. Each bar is then classed as above
 * or below 50 and as rising or falling. Run assigns the data provider before it builds any price
 * series, and it returns only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	// UserCategoryAttribute have one string param. for userCategoryName in Formula Manager 
	[UserCategoryAttribute("HK")]
	// This class must be extend from FormulaBase class.
	public class HK_4_EMA_Rank_w_MTF_w_10_Cycles_Short : FormulaBase
	{
		// define Formula params
		public double CY1;
		/// <summary>
		/// CY1-CY10 are the lookback lengths of the ten oscillator cycles P0-P9 and A0-A9, and
		/// cycle CYk gets weight k in OST.
		/// </summary>
		public double CY10;
		public double CY2;
		public double CY3;
		public double CY4;
		public double CY5;
		public double CY6;
		public double CY7;
		public double CY8;
		public double CY9;
		/// <summary>
		/// N1-N4 set the periods of the fast EMAs D1-D4, and N5-N8 those of W1-W4.
		/// D1&gt;D2&gt;D3&gt;D4 earns +5, so when N1..N4 rise in length a positive score means the
		/// shorter EMAs sit above the longer ones.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		/// <summary>
		/// TYPE1 picks the price source in Run. Values 1-7 select a single field or an average, and
		/// any other value selects the four-price mean.
		/// </summary>
		public double TYPE1;

		// define Formula constructor
		public HK_4_EMA_Rank_w_MTF_w_10_Cycles_Short()
		{
			// Registration follows text order, with CY10 right after CY1, but CY10 still drives
			// the tenth cycle, P9 and A9, which carries weight 10 in OST.
			base.AddParam("CY1", "3", "2", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY10", "233", "11", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY2", "5", "3", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY3", "8", "4", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY4", "13", "5", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY5", "21", "6", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY6", "34", "7", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY7", "55", "8", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY8", "89", "9", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("CY9", "144", "10", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N1", "3", "2", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N2", "6", "4", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N3", "9", "6", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N4", "12", "8", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N5", "15", "10", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N6", "30", "12", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N7", "45", "14", "1000", "", FormulaParamType.DefaultParam);
			base.AddParam("N8", "60", "16", "1000", "", FormulaParamType.DefaultParam);
			// The bounds 1 and 8 given for Type1 match the eight price choices built in Run.
			base.AddParam("Type1", "5", "1", "8", "", FormulaParamType.DefaultParam);
		}

		// The default implementation calculates and returns the result. You can freely change the contents of the implementation to suit the purpose of the formula.
		public override FormulaPackage Run(IDataProvider DP)	// DP = IDataProvider()
		{
			//Set DataProvider in order to get OHLCV data of instrument currently selected.
			base.DataProvider = DP;

			//Initialize variables and indicators here.	
			FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			// TYPE1 values 1-4 pick OPEN, HIGH, LOW or CLOSE. Value 5 is (OPEN+CLOSE)/2, 6 is
			// (HIGH+LOW)/2 and 7 is (HIGH+LOW+CLOSE)/3. Value 8, or anything else, falls through
			// to the mean of all four.
			Price.Name = "Price";
			// D1-D4 are the fast EMAs of Price, and only their relative order feeds DRank.
			FormulaData D1 = EMA(Price, N1);
			D1.Name = "D1";
			FormulaData D2 = EMA(Price, N2);
			D2.Name = "D2";
			FormulaData D3 = EMA(Price, N3);
			D3.Name = "D3";
			FormulaData D4 = EMA(Price, N4);
			D4.Name = "D4";
			// W1-W4 are built the same way from N5-N8, and their order feeds WRank.
			FormulaData W1 = EMA(Price, N5);
			W1.Name = "W1";
			FormulaData W2 = EMA(Price, N6);
			W2.Name = "W2";
			FormulaData W3 = EMA(Price, N7);
			W3.Name = "W3";
			FormulaData W4 = EMA(Price, N8);
			W4.Name = "W4";
			//Calculate indicators and return result value.
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
			// Each IF tests one strict ordering of D1-D4. Orderings score +5 down to +1, and each
			// negative ordering is the exact reverse of a positive one with the same size.
			// Orderings exclude one another, so at most one term is nonzero on a bar. D2>D4>D1>D3,
			// D3>D1>D4>D2 and any bar with two equal EMAs match nothing and score 0.
			DP5.Name = "DP5";
			FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
			DP4C1.Name = "DP4C1";
			FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
			DP4C2.Name = "DP4C2";
			FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
			DP4C3.Name = "DP4C3";
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
			DP4.Name = "DP4";
			FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
			DP3.Name = "DP3";
			FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
			DP2C1.Name = "DP2C1";
			FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
			DP2C2.Name = "DP2C2";
			FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
			DP2C3.Name = "DP2C3";
			FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
			DP2C4.Name = "DP2C4";
			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
			DP2.Name = "DP2";
			FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
			DP1C1.Name = "DP1C1";
			FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
			DP1C2.Name = "DP1C2";
			FormulaData DP1 = DP1C1 + DP1C2;
			DP1.Name = "DP1";
			FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
			DM5.Name = "DM5";
			FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
			DM4C1.Name = "DM4C1";
			FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
			DM4C2.Name = "DM4C2";
			FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
			DM4C3.Name = "DM4C3";
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
			FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
			DM3.Name = "DM3";
			FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
			DM2C1.Name = "DM2C1";
			FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
			DM2C2.Name = "DM2C2";
			FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
			DM2C3.Name = "DM2C3";
			FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
			DM2C4.Name = "DM2C4";
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
			FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
			DM1C1.Name = "DM1C1";
			FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
			DM1C2.Name = "DM1C2";
			FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";
			// DRank therefore lies in -5..5. For example, D2>D1>D3>D4 fires only DP4C3, so DRank
			// is 4.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
			// The slow group repeats the same ordering table on W1-W4 with scores ten times
			// larger, so WRank is a multiple of 10 between -50 and 50.
			FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
			WP5.Name = "WP5";
			FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
			WP4C1.Name = "WP4C1";
			FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
			WP4C2.Name = "WP4C2";
			FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
			WP4C3.Name = "WP4C3";
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
			WP4.Name = "WP4";
			FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
			WP3.Name = "WP3";
			FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
			WP2C1.Name = "WP2C1";
			FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
			WP2C2.Name = "WP2C2";
			FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
			WP2C3.Name = "WP2C3";
			FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
			WP2C4.Name = "WP2C4";
			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
			WP2.Name = "WP2";
			FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
			WP1C1.Name = "WP1C1";
			FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
			WP1C2.Name = "WP1C2";
			FormulaData WP1 = WP1C1 + WP1C2;
			WP1.Name = "WP1";
			FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
			WM5.Name = "WM5";
			FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
			WM4C1.Name = "WM4C1";
			FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
			WM4C2.Name = "WM4C2";
			FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
			WM4C3.Name = "WM4C3";
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
			WM4.Name = "WM4";
			FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
			WM3.Name = "WM3";
			FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
			WM2C1.Name = "WM2C1";
			FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
			WM2C2.Name = "WM2C2";
			FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
			WM2C3.Name = "WM2C3";
			FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
			WM2C4.Name = "WM2C4";
			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
			WM2.Name = "WM2";
			FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
			WM1C1.Name = "WM1C1";
			FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
			WM1C2.Name = "WM1C2";
			FormulaData WM1 = WM1C1 + WM1C2;
			WM1.Name = "WM1";
			FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
			WRank.Name = "WRank";
			// WRank is a multiple of 10 and DRank stays within ±5, so TRank keeps both scores.
			// WRank 40 with DRank -3 gives 37, and TRank minus WRank recovers the fast score. The
			// Long and Short tests rely on this, since TRank > WRank simply means DRank > 0.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			// Each P series divides the distance of C above LLV(L, CYk) by the span up to HHV(H,
			// CYk), then smooths the result with a 3-bar EMA. When the span is zero, the divisor
			// falls back to 1 so the ratio stays finite.
			FormulaData P0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1), 3);
			P0.Name = "P0";
			FormulaData P1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1), 3);
			P1.Name = "P1";
			FormulaData P2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1), 3);
			P2.Name = "P2";
			FormulaData P3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1), 3);
			P3.Name = "P3";
			FormulaData P4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1), 3);
			P4.Name = "P4";
			FormulaData P5 = EMA((C - LLV(L, CY6)) / IF(HHV(H, CY6) > LLV(L, CY6), HHV(H, CY6) - LLV(L, CY6), (FormulaData)1), 3);
			P5.Name = "P5";
			FormulaData P6 = EMA((C - LLV(L, CY7)) / IF(HHV(H, CY7) > LLV(L, CY7), HHV(H, CY7) - LLV(L, CY7), (FormulaData)1), 3);
			P6.Name = "P6";
			FormulaData P7 = EMA((C - LLV(L, CY8)) / IF(HHV(H, CY8) > LLV(L, CY8), HHV(H, CY8) - LLV(L, CY8), (FormulaData)1), 3);
			P7.Name = "P7";
			FormulaData P8 = EMA((C - LLV(L, CY9)) / IF(HHV(H, CY9) > LLV(L, CY9), HHV(H, CY9) - LLV(L, CY9), (FormulaData)1), 3);
			P8.Name = "P8";
			FormulaData P9 = EMA((C - LLV(L, CY10)) / IF(HHV(H, CY10) > LLV(L, CY10), HHV(H, CY10) - LLV(L, CY10), (FormulaData)1), 3);
			P9.Name = "P9";
			// A0-A9 rescale each P series against its own lowest and highest value over the same
			// CYk window and smooth again with a 3-bar EMA. A reading of 1 before smoothing means
			// P is at the top of its recent range.
			FormulaData A0 = EMA((P0 - LLV(P0, CY1)) / (HHV(P0, CY1) - LLV(P0, CY1)), 3);
			A0.Name = "A0";
			FormulaData A1 = EMA((P1 - LLV(P1, CY2)) / (HHV(P1, CY2) - LLV(P1, CY2)), 3);
			A1.Name = "A1";
			FormulaData A2 = EMA((P2 - LLV(P2, CY3)) / (HHV(P2, CY3) - LLV(P2, CY3)), 3);
			A2.Name = "A2";
			FormulaData A3 = EMA((P3 - LLV(P3, CY4)) / (HHV(P3, CY4) - LLV(P3, CY4)), 3);
			A3.Name = "A3";
			FormulaData A4 = EMA((P4 - LLV(P4, CY5)) / (HHV(P4, CY5) - LLV(P4, CY5)), 3);
			A4.Name = "A4";
			FormulaData A5 = EMA((P5 - LLV(P5, CY6)) / (HHV(P5, CY6) - LLV(P5, CY6)), 3);
			A5.Name = "A5";
			FormulaData A6 = EMA((P6 - LLV(P6, CY7)) / (HHV(P6, CY7) - LLV(P6, CY7)), 3);
			A6.Name = "A6";
			FormulaData A7 = EMA((P7 - LLV(P7, CY8)) / (HHV(P7, CY8) - LLV(P7, CY8)), 3);
			A7.Name = "A7";
			FormulaData A8 = EMA((P8 - LLV(P8, CY9)) / (HHV(P8, CY9) - LLV(P8, CY9)), 3);
			A8.Name = "A8";
			FormulaData A9 = EMA((P9 - LLV(P9, CY10)) / (HHV(P9, CY10) - LLV(P9, CY10)), 3);
			A9.Name = "A9";
			// A0..A9 are weighted 1..10, and those weights sum to 55, so dividing by 55 gives a
			// weighted mean that favours the later cycles. If every A is 0.6, the mean is also
			// 0.6. Two 2-bar MAs then smooth it, and ×100 puts it on a 0-100 scale when each A
			// lies within 0-1.
			FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9 + A9 * 10) / 55, 2), 2) * 100;
			OST.Name = "OST";
			// Con1 and Con2 split at 50 and between them cover every finite value. Con3 and Con4
			// compare with the previous bar's OST, so an unchanged OST satisfies neither.
			FormulaData Con1 = OST >= 50;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 50;
			Con2.Name = "Con2";
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			// The four states combine level and direction. At most one of them is 1 on a bar, and
			// none is 1 when OST equals its previous value.
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			// & binds tighter than |, so Long is (DRank > 0 and BullRise) or (DRank > 0 and
			// BearRise). It is true when the fast EMAs rank bullish while OST rises on either side
			// of 50.
			FormulaData Long = TRank > WRank & BullRise == 1 | TRank > WRank & BearRise == 1;
			Long.Name = "Long";
			Long.SetAttrs("ColorBlue");
			// Short mirrors Long: the fast score is negative, because TRank is below WRank, while
			// OST falls above or below 50. With WRank 20 and DRank -2, TRank is 18 and passes the
			// first test.
			FormulaData Short = TRank < WRank & BullFall == 1 | TRank < WRank & BearFall == 1;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// Short is 0 or 1, so crossing above 0.5 marks only the bar where it switches from 0
			// to 1, not every bar on which it stays true.
			FormulaData Event = CROSSABOVE(Short, 0.5);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorBlue");
			//Return the outcome value of indicators.				
			return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
		}
		
		//Following attributes are defined in order to show information on FormulaManager.
		public override string LongName
		{
			// LongName reuses the name of the single returned series, Event.
			get
			{
				return "Event";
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
