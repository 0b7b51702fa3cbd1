/*
 * Builds a long-exit signal for a chart formula from two ingredients. The first is a score of how
 * two sets of four exponential averages of a chosen price are ordered. The second is an oscillator
 * that blends five windowed positions of the close within its high-low range. Run derives every
 * series in one pass, each step feeding the next, starting from the parameter fields. It returns
 * only Event, which marks the bar where the long condition stops holding.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_w_MTF_w_5_Cycles_Long_Exit : FormulaBase
	{
		/// <summary>
		/// CY1 through CY5 are the lookback windows for the oscillator stages; each Z and A pair
		/// uses one of them, and CY5 feeds the most heavily weighted stage.
		/// </summary>
		public double CY1;
		public double CY2;
		public double CY3;
		public double CY4;
		public double CY5;
		/// <summary>
		/// N1 to N4 set the periods of the D averages and N5 to N8 those of the W averages.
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
		/// Chooses which price the averages are built on; see the selector at the top of Run.
		/// </summary>
		public double TYPE1;
		public HK_4_EMA_Rank_w_MTF_w_5_Cycles_Long_Exit()
		{
			// Each call registers an integer parameter with a name and three numeric strings, for
			// example 34, 2 and 1000 for CY1.
			AddParam("CY1","34","2","1000","",FormulaParamType.Integer);
			AddParam("CY2","55","3","1000","",FormulaParamType.Integer);
			AddParam("CY3","89","4","1000","",FormulaParamType.Integer);
			AddParam("CY4","144","5","1000","",FormulaParamType.Integer);
			AddParam("CY5","233","6","1000","",FormulaParamType.Integer);
			AddParam("N1","3","2","1000","",FormulaParamType.Integer);
			AddParam("N2","6","4","1000","",FormulaParamType.Integer);
			AddParam("N3","9","6","1000","",FormulaParamType.Integer);
			AddParam("N4","12","8","1000","",FormulaParamType.Integer);
			AddParam("N5","15","10","1000","",FormulaParamType.Integer);
			AddParam("N6","30","12","1000","",FormulaParamType.Integer);
			AddParam("N7","45","14","1000","",FormulaParamType.Integer);
			AddParam("N8","60","16","1000","",FormulaParamType.Integer);
			// The numbers 1 and 8 bracket the eight branches of the price selector in Run, and the
			// default 5 picks the open/close midpoint.
			AddParam("Type1","5","1","8","",FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any price series below is read.
			DataProvider = DP;
			// TYPE1 values 1 to 7 pick open, high, low, close, (O+C)/2, (H+L)/2 and (H+L+C)/3; any
			// other value falls through to the four-price average.
			FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Price.Name = "Price";
			FormulaData D1 = EMA(Price, N1);
			D1.Name = "D1";
			FormulaData D2 = EMA(Price, N2);
			D2.Name = "D2";
			FormulaData D3 = EMA(Price, N3);
			D3.Name = "D3";
			FormulaData D4 = EMA(Price, N4);
			D4.Name = "D4";
			FormulaData W1 = EMA(Price, N5);
			W1.Name = "W1";
			FormulaData W2 = EMA(Price, N6);
			W2.Name = "W2";
			FormulaData W3 = EMA(Price, N7);
			W3.Name = "W3";
			FormulaData W4 = EMA(Price, N8);
			W4.Name = "W4";
			// Each IF tests one strict ordering of D1 to D4, so at most one fires per bar and
			// DRank equals that ordering's score. Fully descending scores 5, and reversing any
			// ordering negates its score. The orderings D2>D4>D1>D3 and D3>D1>D4>D2, and any tie
			// between averages, score 0.
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
			DP5.Name = "DP5";
			FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
			DP4C1.Name = "DP4C1";
			FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
			DP4C2.Name = "DP4C2";
			FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
			DP4C3.Name = "DP4C3";
			// Sub-cases are simply added because their orderings exclude one another.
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
			// Always an integer from -5 to 5.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
			// Same ordering patterns as the D set, scaled by 10, so WRank runs from -50 to 50 in
			// steps of 10.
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
			// Example: W ordered W1>W3>W2>W4 gives 40 and D ordered D1>D3>D4>D2 gives 2, so TRank
			// is 42.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			// Places the close within the CY1-bar high-low range, giving 0 to 1. When the range is
			// flat, the close equals the low, the numerator is 0 and the divisor 1 keeps the
			// result 0. The result is then smoothed by a 3-bar EMA.
			FormulaData Z0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1), 3);
			Z0.Name = "Z0";
			FormulaData Z1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1), 3);
			Z1.Name = "Z1";
			FormulaData Z2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1), 3);
			Z2.Name = "Z2";
			FormulaData Z3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1), 3);
			Z3.Name = "Z3";
			FormulaData Z4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1), 3);
			Z4.Name = "Z4";
			// Rescales Z0 against its own CY1-bar extremes, so A0 also stays between 0 and 1.
			FormulaData A0 = EMA((Z0 - LLV(Z0, CY1)) / (HHV(Z0, CY1) - LLV(Z0, CY1)), 3);
			A0.Name = "A0";
			FormulaData A1 = EMA((Z1 - LLV(Z1, CY2)) / (HHV(Z1, CY2) - LLV(Z1, CY2)), 3);
			A1.Name = "A1";
			FormulaData A2 = EMA((Z2 - LLV(Z2, CY3)) / (HHV(Z2, CY3) - LLV(Z2, CY3)), 3);
			A2.Name = "A2";
			FormulaData A3 = EMA((Z3 - LLV(Z3, CY4)) / (HHV(Z3, CY4) - LLV(Z3, CY4)), 3);
			A3.Name = "A3";
			FormulaData A4 = EMA((Z4 - LLV(Z4, CY5)) / (HHV(Z4, CY5) - LLV(Z4, CY5)), 3);
			A4.Name = "A4";
			// Weights 1 to 5 sum to 15, so A4 counts five times as much as A0. Two 2-bar averages
			// smooth the blend and ×100 puts it on a 0–100 scale; if every A is 0.6, OST is 60.
			FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
			OST.Name = "OST";
			// 50 splits the scale into an upper and a lower half.
			FormulaData Con1 = OST >= 50;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 50;
			Con2.Name = "Con2";
			// If OST equals its previous value, neither Con3 nor Con4 holds and none of the four
			// states below is 1.
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			// Four states combine the half of the scale with the direction of the last change.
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
			// Because TRank is DRank plus WRank, TRank > WRank reduces to DRank > 0. BullRise or
			// BearRise together mean only that OST rose, so Long is 1 when the D ordering scores
			// positive and OST is rising; & binds before |.
			FormulaData Long = TRank > WRank & BullRise == 1 | TRank > WRank & BearRise == 1;
			Long.Name = "Long";
			Long.SetAttrs("ColorBlue");
			// Mirror of Long: DRank below 0 while OST is falling.
			FormulaData Short = TRank < WRank & BullFall == 1 | TRank < WRank & BearFall == 1;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// Long is a 0/1 series, so crossing below 0.5 marks the bar where it drops from 1 to
			// 0.
			FormulaData Event = CROSSBELOW(Long,0.5);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGold");
			// Event is the only series handed back.
			return new FormulaPackage(new[]{Event},"");
		}
		/// <summary>
		/// Display name matches the returned series' name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		public override string Description
		{
			get
			{
				// No description text is supplied.
				return "";
			}
		}
	}
}
