/*
 * Draws a price-pane study from each bar's open, high, low and close. Eight EMAs of the open-close
 * midpoint form a short set and a long set of four. The ordering of each set is scored, and the
 * sum of the two scores chooses whether six deviation stop lines trail below recent highs or above
 * recent lows. The study also plots 4- and 34-period EMAs against lagged copies of themselves,
 * with shading between them, and a Donchian channel over prior bars. Everything is returned
 * together as one package of lines and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_w_MTF_Dev_Stop_4_34_EMA_Donchain_Channel : FormulaBase
	{
		public HK_4_EMA_Rank_w_MTF_Dev_Stop_4_34_EMA_Donchain_Channel()
		{
			// DCN is the Donchian lookback used by upperBand and lowerBand. MN1 and MN2 are the
			// periods of the two EMA pairs. N1..N4 and N5..N8 are the short and long ranking EMA
			// periods. R1 and R2 are the bar lags for the reference EMAs.
			AddParam("DCN", "50", "10", "255", "", FormulaParamType.None);
			AddParam("MN1", "4", "2", "100", "", FormulaParamType.None);
			AddParam("MN2", "34", "10", "200", "", FormulaParamType.None);
			AddParam("N1", "3", "2", "100", "", FormulaParamType.None);
			AddParam("N2", "6", "4", "120", "", FormulaParamType.None);
			AddParam("N3", "9", "6", "140", "", FormulaParamType.None);
			AddParam("N4", "12", "8", "160", "", FormulaParamType.None);
			AddParam("N5", "15", "10", "180", "", FormulaParamType.None);
			AddParam("N6", "30", "12", "200", "", FormulaParamType.None);
			AddParam("N7", "45", "14", "220", "", FormulaParamType.None);
			AddParam("N8", "60", "16", "240", "", FormulaParamType.None);
			AddParam("R1", "1", "0", "20", "", FormulaParamType.None);
			AddParam("R2", "1", "0", "20", "", FormulaParamType.None);
		}
		
		/// <summary>
		/// These fields share the parameter names and are read in Run as periods and lags.
		/// </summary>
		public double DCN;
		public double MN1;
		public double MN2;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double R1;
		public double R2;
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, since every series below is built from this provider's bar data.
			DataProvider = DP;
			
			// The midpoint of open and close, e.g. O=10 and C=12 give 11. All eight ranking EMAs
			// smooth this value, not the close.
			FormulaData Price = (O + C) / 2;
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
			
			// Each IF tests one strict ordering of D1..D4, so at most one term is nonzero on a
			// bar. The reversed ordering always scores the negative, e.g. 1>2>3>4 gives +5 and
			// 4>3>2>1 gives -5. 22 of the 24 orderings are scored. D2>D4>D1>D3, D3>D1>D4>D2 and
			// any tie between EMAs score 0.
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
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
			FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1 , -5, 0);
			DM5.Name = "DM5";
			FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1 , -4, 0);
			DM4C1.Name = "DM4C1";
			FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1 , -4, 0);
			DM4C2.Name = "DM4C2";
			FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2 , -4, 0);
			DM4C3.Name = "DM4C3";
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
			FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2 , -3, 0);
			DM3.Name = "DM3";
			FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1 , -2, 0);
			DM2C1.Name = "DM2C1";
			FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1 , -2, 0);
			DM2C2.Name = "DM2C2";
			FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2 , -2, 0);
			DM2C3.Name = "DM2C3";
			FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3 , -2, 0);
			DM2C4.Name = "DM2C4";
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
			FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1 , -1, 0); 
			DM1C1.Name = "DM1C1";
			FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3 , -1, 0);
			DM1C2.Name = "DM1C2";
			FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";

			// Because the orderings exclude each other, DRank lies in -5..5. For example, D1=4,
			// D2=3, D3=2, D4=1 gives DP5=5 and DRank=5.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
			
			// Same ordering table applied to W1..W4, with every score multiplied by 10, so WRank
			// is a multiple of 10 in -50..50.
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
			
			// For example, DRank=3 and WRank=-20 give -17. Since |DRank| is at most 5, the sign of
			// TRank follows WRank unless WRank is 0.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			
			// The two-bar range is the higher high of this bar and the prior bar minus their lower
			// low. AVTR averages it over 20 bars, and SD is its 20-bar standard deviation.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			
			// TRank > WRank reduces to DRank > 0. When true, the line is the 20-bar highest of H -
			// AVTR - k·SD, trailing below price. Otherwise it is the 20-bar lowest of L + AVTR +
			// k·SD, trailing above price. Val6..Val1 use k = 4, 3, 2, 1, 0, -1. For example,
			// H=100, AVTR=3 and SD=1 give candidates 93 for Val6 and 98 for Val1.
			FormulaData Val6 = IF(TRank > WRank, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs("colorBlack");
			FormulaData Val5 = IF(TRank > WRank, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("colorBlue");
			FormulaData Val4 = IF(TRank > WRank, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("colorRed");
			FormulaData Val3 = IF(TRank > WRank, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("colorgreen");
			FormulaData Val2 = IF(TRank > WRank, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("colorlime");
			FormulaData Val1 = IF(TRank > WRank, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs("coloryellow");
			
			// MA1R is the same MN1 EMA taken over the midpoint shifted R1 bars back. With R1=1 it
			// trails MA1 by a bar, and with R1=0 the two lines coincide.
			FormulaData MA1 = EMA((OPEN + CLOSE) / 2, MN1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorBlue");
			
			FormulaData MA1R = EMA(REF((OPEN + CLOSE) / 2, R1), MN1);
			MA1R.Name = "MA1R";
			MA1R.SetAttrs("width2,ColorRed");
			
			// Each pair of fills splits the bars by which line is above, blue when the current EMA
			// leads and red when it lags. The 34-period pair below uses a higher alpha, so its
			// shading is more opaque.
			FormulaData FL1 = FILLRGN(MA1 > MA1R, MA1, MA1R);
			FL1.SetAttrs("Brush#300000FF");
			FormulaData FL2 = FILLRGN(MA1R > MA1, MA1R, MA1);
			FL2.SetAttrs("Brush#30FF0000");
			
			FormulaData MA2 = EMA((OPEN + CLOSE) / 2, MN2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorBlue");
			
			FormulaData MA2R = EMA(REF((OPEN + CLOSE) / 2, R2), MN2);
			MA2R.Name = "MA2R";
			MA2R.SetAttrs("width2,ColorRed");
			
			FormulaData FL3 = FILLRGN(MA2 > MA2R, MA2, MA2R);
			FL3.SetAttrs("Brush#700000FF");
			FormulaData FL4 = FILLRGN(MA2R > MA2, MA2R, MA2);
			FL4.SetAttrs("Brush#70FF0000");
			
			// A constant condition of 1 shades every bar, giving five bands between adjacent Val
			// lines.
			FormulaData FL12 = FILLRGN(1, Val1, Val2);
			FL12.SetAttrs("Brush#40FFD700");
			FormulaData FL11 = FILLRGN(1, Val2, Val3);
			FL11.SetAttrs("Brush#50ADFF2F");
			FormulaData FL10 = FILLRGN(1, Val3, Val4);
			FL10.SetAttrs("Brush#30008000");
			FormulaData FL9 = FILLRGN(1, Val4, Val5);
			FL9.SetAttrs("Brush#20FF0000");
			FormulaData FL8 = FILLRGN(1, Val5, Val6);
			FL8.SetAttrs("Brush#2087CEEB");
			
			// Which of Val1 and Val6 is higher flips with the DRank branch: Val1 is above in the
			// below-price case and below in the above-price case. MAX and MIN pick the outer edges
			// of the stop stack either way.
			FormulaData MaxX = MAX(Val1, Val6);
			MaxX.Name = "MaxX";
			FormulaData MinX = MIN(Val1, Val6);
			MinX.Name = "MinX";
			
			// REF(HIGH, 1) leaves out the current bar, so the band covers the DCN bars before it,
			// and the current high can exceed it.
			FormulaData upperBand = HHV(REF(HIGH, 1), DCN);
			upperBand.Name = "upperBand";
			upperBand.SetAttrs("width2,ColorBlack");
			
			FormulaData lowerBand = LLV(REF(LOW, 1), DCN);
			lowerBand.Name = "lowerBand";
			lowerBand.SetAttrs("width2,ColorBlack");
			
			FormulaData middleBand = (upperBand + lowerBand) / 2;
			middleBand.Name = "middleBand";
			middleBand.SetAttrs("width2,ColorBlack");
			
			// These fills shade the gap between each Donchian band and the nearest outer edge of
			// the stop stack.
			FormulaData FL6 = FILLRGN(1, lowerBand, MinX);
			FL6.SetAttrs("Brush#100000C0");
			
			FormulaData FL7 = FILLRGN(1, upperBand, MaxX);
			FL7.SetAttrs("Brush#100000C0");
			
			// The ranking EMAs, DRank, WRank, TRank, MaxX and MinX are not in the returned
			// package. They act only through the Val lines and fills.
			return new FormulaPackage(new FormulaData[]{ 
				Val6, Val5, Val4, Val3, Val2, Val1, MA1,
				MA1R, FL1, FL2, MA2, MA2R, FL3, FL4, 
				FL12, FL11, FL10, FL9, FL8, upperBand,
				lowerBand, middleBand, FL6, FL7}, "");
		}
		
		/// <summary>
		/// Display text only, with no effect on the calculation.
		/// </summary>
		public override string LongName { get { return "Price Plot"; } }
		public override string Description { get { return "4 EMA Rank w MTF Dev Stops\n4/34 EMA's w Ref Lookback\nDonchain Channels"; } }
	}
}
