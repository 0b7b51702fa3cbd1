/*
 * Scores how eight EMAs of the open-close midpoint are ordered, uses that score to pick a trailing
 * level built from recent lows or highs and ATR, and outputs the bars where price crosses below
 * that level. The constructor only registers the nine parameters. Run then builds everything in
 * one pass in this order: price, two groups of four EMAs, a short-group rank DRank and a
 * long-group rank WRank, their sum TRank, the level MT, and finally Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_w_MTF_w_Magic_Trend_XBS : FormulaBase
	{
		/// <summary>
		/// Period passed to ATR for both the lower and upper band below.
		/// </summary>
		public double AN;
		/// <summary>
		/// N1 to N4 set the periods of the short group D1 to D4, and N5 to N8 those of the long
		/// group W1 to W4; the defaults rise, so D1 is the fastest and W4 the slowest.
		/// </summary>
		public double N1, N2, N3, N4, N5, N6, N7, N8;
		
        public HK_4_EMA_Rank_w_MTF_w_Magic_Trend_XBS()
		{
			// Each parameter is registered with a default and a range of 0 to 100.
			AddParam("AN", "5", "0", "100", "", FormulaParamType.Value);
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Value);
			AddParam("N2", "6", "0", "100", "", FormulaParamType.Value);
			AddParam("N3", "9", "0", "100", "", FormulaParamType.Value);
			AddParam("N4", "12", "0", "100", "", FormulaParamType.Value);
			AddParam("N5", "15", "0", "100", "", FormulaParamType.Value);
			AddParam("N6", "30", "0", "100", "", FormulaParamType.Value);
			AddParam("N7", "45", "0", "100", "", FormulaParamType.Value);
			AddParam("N8", "60", "0", "100", "", FormulaParamType.Value);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so O, C, H, L and ATR below read from DP.
			DataProvider = DP;

            // Midpoint of open and close, not of high and low; every EMA and the cross test use
            // it.
            FormulaData P=(O + C) / 2d; P.Name = "Price";
			
            FormulaData D1 = FormulaBase.EMA(P, N1); D1.Name="D1";
            FormulaData D2 = FormulaBase.EMA(P, N2); D2.Name="D2";
            FormulaData D3 = FormulaBase.EMA(P, N3); D3.Name="D3";
            FormulaData D4 = FormulaBase.EMA(P, N4); D4.Name="D4";

            FormulaData W1 = FormulaBase.EMA(P, N5); W1.Name="W1";
            FormulaData W2 = FormulaBase.EMA(P, N6); W2.Name="W2";
            FormulaData W3 = FormulaBase.EMA(P, N7); W3.Name="W3";
            FormulaData W4 = FormulaBase.EMA(P, N8); W4.Name="W4";

            #region D-Rank
            
            // Comparisons are strict, so on a given bar at most one ordering condition can hold;
            // any tie between EMAs makes every case 0.
            FormulaData DP5 = FormulaBase.IF(D1>D2 & D2>D3 & D3>D4, 5d, 0d); DP5.Name="DP5";
            FormulaData DP4C1 = FormulaBase.IF(D1>D2 & D2>D4 & D4>D3, 4d, 0d); DP4C1.Name="DP4C1";
            FormulaData DP4C2 = FormulaBase.IF(D1>D3 & D3>D2 & D2>D4, 4d, 0d); DP4C2.Name="DP4C2";
            FormulaData DP4C3 = FormulaBase.IF(D2>D1 & D1>D3 & D3>D4, 4d, 0d); DP4C3.Name="DP4C3";
            // Adding the case series works like a logical OR because the orderings exclude each
            // other, so DP4 is either 4 or 0.
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name="DP4";
            FormulaData DP3 = FormulaBase.IF(D2>D1 & D1>D4 & D4>D3, 3d, 0d); DP3.Name="DP3";

            FormulaData DP2C1 = FormulaBase.IF(D1>D3 & D3>D4 & D4>D2, 2d, 0d); DP2C1.Name="DP2C1";
            FormulaData DP2C2 = FormulaBase.IF(D1>D4 & D4>D2 & D2>D3, 2d, 0d); DP2C2.Name="DP2C2";
            FormulaData DP2C3 = FormulaBase.IF(D2>D3 & D3>D1 & D1>D4, 2d, 0d); DP2C3.Name="DP2C3";
            FormulaData DP2C4 = FormulaBase.IF(D3>D1 & D1>D2 & D2>D4, 2d, 0d); DP2C4.Name="DP2C4";
            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name="DP2";

            FormulaData DP1C1 = FormulaBase.IF(D1>D4 & D4>D3 & D3>D2, 1d, 0d); DP1C1.Name="DP1C1";
            FormulaData DP1C2 = FormulaBase.IF(D3>D2 & D2>D1 & D1>D4, 1d, 0d); DP1C2.Name="DP1C2";
            FormulaData DP1 = DP1C1 + DP1C2; DP1.Name="DP1";

            FormulaData DM5 = FormulaBase.IF(D4>D3 & D3>D2 & D2>D1, -5d, 0d); DM5.Name="DM5";
            FormulaData DM4C1 = FormulaBase.IF(D3>D4 & D4>D2 & D2>D1, -4d, 0d); DM4C1.Name="DM4C1";
            FormulaData DM4C2 = FormulaBase.IF(D4>D2 & D2>D3 & D3>D1, -4d, 0d); DM4C2.Name="DM4C2";
            FormulaData DM4C3 = FormulaBase.IF(D4>D3 & D3>D1 & D1>D2, -4d, 0d); DM4C3.Name="DM4C3";
            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name="DM4";
            FormulaData DM3 = FormulaBase.IF(D3>D4 & D4>D1 & D1>D2, -3d, 0d); DM3.Name="DM3";

            FormulaData DM2C1 = FormulaBase.IF(D2>D4 & D4>D3 & D3>D1, -2d, 0d); DM2C1.Name="DM2C1";
            FormulaData DM2C2 = FormulaBase.IF(D3>D2 & D2>D4 & D4>D1, -2d, 0d); DM2C2.Name="DM2C2";
            FormulaData DM2C3 = FormulaBase.IF(D4>D1 & D1>D3 & D3>D2, -2d, 0d); DM2C3.Name="DM2C3";
            FormulaData DM2C4 = FormulaBase.IF(D4>D2 & D2>D1 & D1>D3, -2d, 0d); DM2C4.Name="DM2C4";
            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name="DM2";

            FormulaData DM1C1 = FormulaBase.IF(D2>D3 & D3>D4 & D4>D1, -1d, 0d); DM1C1.Name="DM1C1";
            FormulaData DM1C2 = FormulaBase.IF(D4>D1 & D1>D2 & D2>D3, -1d, 0d); DM1C2.Name="DM1C2";
            FormulaData DM1 = DM1C1 + DM1C2; DM1.Name="DM1";
            
            // DRank ranges from -5 to 5. Only 22 of the 24 orderings are scored; D2>D4>D1>D3 and
            // D3>D1>D4>D2 match no case and give 0.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name="DRank";
            #endregion
            
            #region W-Rank

            // Same ordering table as the D group, scaled by ten, so WRank takes values from -50 to
            // 50 in steps of 10.
            FormulaData WP5 = FormulaBase.IF(W1>W2 & W2>W3 & W3>W4, 50d, 0d); WP5.Name="WP5";
            FormulaData WP4C1 = FormulaBase.IF(W1>W2 & W2>W4 & W4>W3, 40d, 0d); WP4C1.Name="WP4C1";
            FormulaData WP4C2 = FormulaBase.IF(W1>W3 & W3>W2 & W2>W4, 40d, 0d); WP4C2.Name="WP4C2";
            FormulaData WP4C3 = FormulaBase.IF(W2>W1 & W1>W3 & W3>W4, 40d, 0d); WP4C3.Name="WP4C3";
            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name="WP4";
            FormulaData WP3 = FormulaBase.IF(W2>W1 & W1>W4 & W4>W3, 30d, 0d); WP3.Name="WP3";

            FormulaData WP2C1 = FormulaBase.IF(W1>W3 & W3>W4 & W4>W2, 20d, 0d); WP2C1.Name="WP2C1";
            FormulaData WP2C2 = FormulaBase.IF(W1>W4 & W4>W2 & W2>W3, 20d, 0d); WP2C2.Name="WP2C2";
            FormulaData WP2C3 = FormulaBase.IF(W2>W3 & W3>W1 & W1>W4, 20d, 0d); WP2C3.Name="WP2C3";
            FormulaData WP2C4 = FormulaBase.IF(W3>W1 & W1>W2 & W2>W4, 20d, 0d); WP2C4.Name="WP2C4";
            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name="WP2";

            FormulaData WP1C1 = FormulaBase.IF(W1>W4 & W4>W3 & W3>W2, 10d, 0d); WP1C1.Name="WP1C1";
            FormulaData WP1C2 = FormulaBase.IF(W3>W2 & W2>W1 & W1>W4, 10d, 0d); WP1C2.Name="WP1C2";
            FormulaData WP1 = WP1C1 + WP1C2; WP1.Name="WP1";

            FormulaData WM5 = FormulaBase.IF(W4>W3 & W3>W2 & W2>W1, -50d, 0d); WM5.Name="WM5";
            FormulaData WM4C1 = FormulaBase.IF(W3>W4 & W4>W2 & W2>W1, -40d, 0d); WM4C1.Name="WM4C1";
            FormulaData WM4C2 = FormulaBase.IF(W4>W2 & W2>W3 & W3>W1, -40d, 0d); WM4C2.Name="WM4C2";
            FormulaData WM4C3 = FormulaBase.IF(W4>W3 & W3>W1 & W1>W2, -40d, 0d); WM4C3.Name="WM4C3";
            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name="WM4";
            FormulaData WM3 = FormulaBase.IF(W3>W4 & W4>W1 & W1>W2, -30d, 0d); WM3.Name="WM3";

            FormulaData WM2C1 = FormulaBase.IF(W2>W4 & W4>W3 & W3>W1, -20d, 0d); WM2C1.Name="WM2C1";
            FormulaData WM2C2 = FormulaBase.IF(W3>W2 & W2>W4 & W4>W1, -20d, 0d); WM2C2.Name="WM2C2";
            FormulaData WM2C3 = FormulaBase.IF(W4>W1 & W1>W3 & W3>W2, -20d, 0d); WM2C3.Name="WM2C3";
            FormulaData WM2C4 = FormulaBase.IF(W4>W2 & W2>W1 & W1>W3, -20d, 0d); WM2C4.Name="WM2C4";
            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name="WM2";

            FormulaData WM1C1 = FormulaBase.IF(W2>W3 & W3>W4 & W4>W1, -10d, 0d); WM1C1.Name="WM1C1";
            FormulaData WM1C2 = FormulaBase.IF(W4>W1 & W1>W2 & W2>W3, -10d, 0d); WM1C2.Name="WM1C2";
            FormulaData WM1 = WM1C1 + WM1C2; WM1.Name="WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name="WRank";
            #endregion

            // The scaling keeps both ranks readable from one number, e.g. WRank 40 plus DRank 5
            // gives TRank 45.
            FormulaData TRank = DRank + WRank; TRank.Name= "TRank"; TRank.SetAttrs("width2,ColorBlack");

            #region Magic_Trend

            // Lower band: the larger of L and its 4-bar high minus ATR(AN); ml mirrors it above,
            // using H, its 4-bar low and plus ATR.
            FormulaData mh = FormulaBase.MAX(L, FormulaBase.HHV(L, 4))-ATR(AN); mh.Name = "mh";
            FormulaData ml = FormulaBase.MIN(H, FormulaBase.LLV(H, 4)) + ATR(AN); ml.Name = "ml";

            // TRank>WRank holds exactly when DRank>0, so only the short group picks the branch.
            // Example: DRank 5 and WRank 40 give 45>40, so MT is the larger of mh and the previous
            // bar's mh. DRank<0 takes the smaller of ml and its previous value, and DRank 0 sets
            // MT to P.
            FormulaData MT = FormulaBase.IF(TRank>WRank, FormulaBase.MAX(mh, FormulaBase.REF(mh, 1)), 
						    FormulaBase.IF(TRank<WRank,FormulaBase.MIN(ml, FormulaBase.REF(ml, 1)),P)); MT.Name="MT"; MT.SetAttrs("Width2,ColorBlack");

            #endregion

            // Marks the bars where P crosses from above MT to below it.
            FormulaData Event = FormulaBase.CROSSBELOW(P, MT); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");

            // Only the Event series is placed in the returned package.
            return new FormulaPackage(new[] { Event }, "");
        }

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
