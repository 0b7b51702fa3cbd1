/*
 * Builds a trailing-stop band indicator from Heikin-Ashi bars. Run averages each bar's Heikin-Ashi
 * open and close, smooths that price with four short and four long EMAs, and scores how each set
 * of four is ordered. This gives a short rank from -5 to 5 and a long rank in tens from -50 to 50.
 * Whether the short rank is above zero decides if six stop lines trail below the 20-bar highs or
 * above the 20-bar lows, spaced by the average two-bar range and its standard deviation. Only the
 * six lines and the five fills between them are returned.
 */
#region Using declarations
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_4_EMA_Rank_w_MTF_Dev_Stop : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// EMA lengths: N1–N4 feed the short set D1–D4 and N5–N8 feed the long set W1–W4. Their
		/// names match the parameters registered in the constructor.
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
		/// Registers eight parameters by name, each with a default and a 0–100 range, all typed
		/// Default rather than Integer.
		/// </summary>
		public HK_HA_4_EMA_Rank_w_MTF_Dev_Stop()
		{
			// Initial values: (Name, Value, MinValue, MaxValue, Comment, Type.)
			// Type (FormulaParamType.) can be either: Default, Integer, Boolean.
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Default);
			// Defaults rise from 3 to 60, so each set runs from its fastest average at index 1 to
			// its slowest at index 4. With these defaults, D1>D2>D3>D4 means the faster averages
			// sit above the slower ones.
			AddParam("N2", "6", "0", "100", "", FormulaParamType.Default);
			AddParam("N3", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("N4", "12", "0", "100", "", FormulaParamType.Default);
			AddParam("N5", "15", "0", "100", "", FormulaParamType.Default);
			AddParam("N6", "30", "0", "100", "", FormulaParamType.Default);
			AddParam("N7", "45", "0", "100", "", FormulaParamType.Default);
			AddParam("N8", "60", "0", "100", "", FormulaParamType.Default);
		}
	
		/// <summary>
		/// Run builds every series as one chain of expressions and keeps no state of its own
		/// between calls beyond reading N1–N8.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{		
			// Assigned first; every series below is built after this.
			DataProvider = DP;
			
			////////////////////////
			/// InputData
			////////////////////////      
			FormulaData HC = STOCKHEIKINASHI; 
			HC.Name = "HC";
			
			// HC, the Heikin-Ashi series itself, is used as the close in Price; open, high and low
			// are taken from it by field name.
			FormulaData HO = HC["O"];
			HO.Name = "HO";
			
			FormulaData HH = HC["H"];
			HH.Name = "HH";
			
			FormulaData HL = HC["L"];
			HL.Name = "HL";

			// Partial Input data
			FormulaData Price = (HO + HC) / 2; Price.Name = "Price";
			
			// Price is the midpoint of the Heikin-Ashi open and close, e.g. open 10 and close 12
			// give 11, and all eight EMAs smooth this one series.
			FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
			FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
			FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
			FormulaData D4 = EMA(Price, N4); D4.Name = "D4";			
			
			FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
			FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
			FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
			FormulaData W4 = EMA(Price, N8); W4.Name = "W4";
			
			////////////////////////
			/// Daily
			////////////////////////
			// DP5			
			FormulaData DP5 = IF((D1>D2 & D2>D3 & D3>D4), 5, 0); DP5.Name="DP5";

			// DP4
			FormulaData DP4C1 = IF((D1>D2 & D2>D4 & D4>D3), 4, 0); DP4C1.Name="DP4C1";
			// Each IF tests one strict ordering of D1–D4, so on a given bar at most one of the 22
			// daily tests is true, and any tie fails them all.
			FormulaData DP4C2 = IF((D1>D3 & D3>D2 & D2>D4), 4, 0); DP4C2.Name="DP4C2";
			FormulaData DP4C3 = IF((D2>D1 & D1>D3 & D3>D4), 4, 0); DP4C3.Name="DP4C3";
			// Summing the variants works because they exclude one another, so DP4 is either 4 or
			// 0.
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name="DP4";

			// DP3
			FormulaData DP3 = IF((D2>D1 & D1>D4 & D4>D3), 3, 0); DP3.Name="DP3"; 

			// DP2
			FormulaData DP2C1 = IF((D1>D3 & D3>D4 & D4>D2), 2, 0); DP2C1.Name="DP2C1";
            // Scores fall from 5 toward 1 as the order drifts away from D1>D2>D3>D4.
            FormulaData DP2C2 = IF((D1>D4 & D4>D2 & D2>D3), 2, 0); DP2C2.Name="DP2C2";
			FormulaData DP2C3 = IF((D2>D3 & D3>D1 & D1>D4), 2, 0); DP2C3.Name="DP2C3";
			FormulaData DP2C4 = IF((D3>D1 & D1>D2 & D2>D4), 2, 0); DP2C4.Name="DP2C4";
			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name="DP2";
			
			// DP1
			FormulaData DP1C1 = IF((D1>D4 & D4>D3 & D3>D2), 1, 0); DP1C1.Name="DP1C1";
			// The orders D2>D4>D1>D3 and D3>D1>D4>D2 appear in no test, so, like ties, they score
			// 0.
			FormulaData DP1C2 = IF((D3>D2 & D2>D1 & D1>D4), 1, 0); DP1C2.Name="DP1C2";
			FormulaData DP1 = DP1C1 + DP1C2; DP1.Name="DP1";

			////////////////////////
			/// Daily
			////////////////////////
			// DM5
			FormulaData DM5 = IF((D4>D3 & D3>D2 & D2>D1), -5, 0); DM5.Name="DM5";

			// DM4
			FormulaData DM4C1 = IF((D3>D4 & D4>D2 & D2>D1), -4, 0); DM4C1.Name="DM4C1";
			// Each DM test is the reversed order of a matching DP test, e.g. D3>D4>D2>D1 reverses
			// DP4C1, so a flipped stack gets the negated score.
			FormulaData DM4C2 = IF((D4>D2 & D2>D3 & D3>D1), -4, 0); DM4C2.Name="DM4C2";
			FormulaData DM4C3 = IF((D4>D3 & D3>D1 & D1>D2), -4, 0); DM4C3.Name="DM4C3";
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name="DM4";
			
			// DM3
			FormulaData DM3 = IF((D3>D4 & D4>D1 & D1>D2), -3, 0); DM3.Name="DM3";

			// DM2
			FormulaData DM2C1 = IF((D2>D4 & D4>D3 & D3>D1), -2, 0); DM2C1.Name="DM2C1";
			FormulaData DM2C2 = IF((D3>D2 & D2>D4 & D4>D1), -2, 0); DM2C2.Name="DM2C2";
			FormulaData DM2C3 = IF((D4>D1 & D1>D3 & D3>D2), -2, 0); DM2C3.Name="DM2C3";
			FormulaData DM2C4 = IF((D4>D2 & D2>D1 & D1>D3), -2, 0); DM2C4.Name="DM2C4";
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name="DM2";

			// DM1
			FormulaData DM1C1 = IF((D2>D3 & D3>D4 & D4>D1), -1, 0); DM1C1.Name="DM1C1";
			FormulaData DM1C2 = IF((D4>D1 & D1>D2 & D2>D3), -1, 0); DM1C2.Name="DM1C2";
			FormulaData DM1 = DM1C1 + DM1C2; DM1.Name="DM1";
			
			////////////////////////
			/// Weekly
			////////////////////////
			// WP5			
			FormulaData WP5 = IF((W1>W2 & W2>W3 & W3>W4), 50, 0); WP5.Name="WP5";
			
            // WP4
			FormulaData WP4C1 = IF((W1>W2 & W2>W4 & W4>W3), 40, 0); WP4C1.Name="WP4C1";
			// Same 22 orderings as the daily block, applied to W1–W4 and scaled by ten so the long
			// score stays in tens and never overlaps the short one.
			FormulaData WP4C2 = IF((W1>W3 & W3>W2 & W2>W4), 40, 0); WP4C2.Name="WP4C2";
			FormulaData WP4C3 = IF((W2>W1 & W1>W3 & W3>W4), 40, 0); WP4C3.Name="WP4C3";
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name="WP4";

			// WP3
			FormulaData WP3 = IF((W2>W1 & W1>W4 & W4>W3), 30, 0); WP3.Name="WP3"; 

			// WP2
			FormulaData WP2C1 = IF((W1>W3 & W3>W4 & W4>W2), 20, 0); WP2C1.Name="WP2C1";
			FormulaData WP2C2 = IF((W1>W4 & W4>W2 & W2>W3), 20, 0); WP2C2.Name="WP2C2";
			FormulaData WP2C3 = IF((W2>W3 & W3>W1 & W1>W4), 20, 0); WP2C3.Name="WP2C3";
			FormulaData WP2C4 = IF((W3>W1 & W1>W2 & W2>W4), 20, 0); WP2C4.Name="WP2C4";
			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name="WP2";
			
			// WP1
			FormulaData WP1C1 = IF((W1>W4 & W4>W3 & W3>W2), 10, 0); WP1C1.Name="WP1C1";
			FormulaData WP1C2 = IF((W3>W2 & W2>W1 & W1>W4), 10, 0); WP1C2.Name="WP1C2";
			FormulaData WP1 = WP1C1 + WP1C2;  WP1.Name="WP1";
			
			////////////////////////
			/// Weekly
			////////////////////////
			// WM5			
			FormulaData WM5 = IF((W4>W3 & W3>W2 & W2>W1), -50, 0); WM5.Name="WM5";

            // WM4
			FormulaData WM4C1 = IF((W3>W4 & W4>W2 & W2>W1), -40, 0); WM4C1.Name="WM4C1";
			FormulaData WM4C2 = IF((W4>W2 & W2>W3 & W3>W1), -40, 0); WM4C2.Name="WM4C2";
			FormulaData WM4C3 = IF((W4>W3 & W3>W1 & W1>W2), -40, 0); WM4C3.Name="WM4C3";
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name="WM4";
			
			// WM3
			FormulaData WM3 = IF((W3>W4 & W4>W1 & W1>W2), -30, 0); WM3.Name="WM3";

			// WM2
			FormulaData WM2C1 = IF((W2>W4 & W4>W3 & W3>W1), -20, 0); WM2C1.Name="WM2C1";
			FormulaData WM2C2 = IF((W3>W2 & W2>W4 & W4>W1), -20, 0); WM2C2.Name="WM2C2";
			FormulaData WM2C3 = IF((W4>W1 & W1>W3 & W3>W2), -20, 0); WM2C3.Name="WM2C3";
			FormulaData WM2C4 = IF((W4>W2 & W2>W1 & W1>W3), -20, 0); WM2C4.Name="WM2C4";
			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name="WM2";

			// WM1
			FormulaData WM1C1 = IF((W2>W3 & W3>W4 & W4>W1), -10, 0); WM1C1.Name="WM1C1";
			FormulaData WM1C2 = IF((W4>W1 & W1>W2 & W2>W3), -10, 0); WM1C2.Name="WM1C2";
			FormulaData WM1 = WM1C1 + WM1C2;  WM1.Name="WM1";
			
			////////////////////////
			/// Daily + Weekly
			////////////////////////
			// DRank
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name="DRank";
			
			// WRank
			FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name="WRank";
			
			// TRank
			FormulaData TRank = DRank + WRank; TRank.Name="TRank"; TRank.SetAttrs("width2,ColorBlack");

			////////////////////////
			/// SD
			////////////////////////
			// Un-Condition SD
			FormulaData AVTR = MA((HHV(HH, 2)-LLV(HL, 2)), 20); AVTR.Name="AVTR";
			// AVTR is the 20-bar average of the range across the current and prior bar (highest
			// high minus lowest low of the two). SD is that range's 20-bar standard deviation, and
			// together they set the band spacing.
			FormulaData SD = STD((HHV(HH, 2)-LLV(HL, 2)), 20); SD.Name="SD";

			// Condition SD
			FormulaData Val6 = IF((TRank>WRank), (HHV(HH - AVTR - 4*SD, 20)), (LLV(HL + AVTR + 4*SD, 20))); Val6.Name="Val6"; Val6.SetAttrs("colorBlack");
			// TRank>WRank reduces to DRank>0. When it holds, each line is the 20-bar highest of HH
			// minus AVTR and k·SD, placing it below the highs. Otherwise it is the 20-bar lowest
			// of HL plus them, placing it above the lows. Example: DRank 4 and WRank -20 give
			// TRank -16 > -20, so the below-highs side is used.
			FormulaData Val5 = IF((TRank>WRank), (HHV(HH - AVTR - 3*SD, 20)), (LLV(HL + AVTR + 3*SD, 20))); Val5.Name="Val5"; Val5.SetAttrs("colorBlue");
			FormulaData Val4 = IF((TRank>WRank), (HHV(HH - AVTR - 2*SD, 20)), (LLV(HL + AVTR + 2*SD, 20))); Val4.Name="Val4"; Val4.SetAttrs("colorRed");
			FormulaData Val3 = IF((TRank>WRank), (HHV(HH - AVTR - SD, 20)), (LLV(HL + AVTR + SD, 20))); Val3.Name="Val3"; Val3.SetAttrs("colorgreen");
			FormulaData Val2 = IF((TRank>WRank), (HHV(HH - AVTR, 20)), (LLV(HL + AVTR, 20))); Val2.Name="Val2"; Val2.SetAttrs("colorlime");
			// With HH 100, AVTR 3 and SD 1 on every bar, the below-highs lines are Val1 98, Val2
			// 97, Val3 96, Val4 95, Val5 94 and Val6 93, so Val1 lies closest to price and Val6
			// farthest.
			FormulaData Val1 = IF((TRank>WRank), (HHV(HH - AVTR + SD, 20)), (LLV(HL + AVTR - SD, 20))); Val1.Name="Val1"; Val1.SetAttrs("coloryellow");
			
			// FILLRGN

			FormulaData F5 = FILLRGN(1, Val1, Val2);  F5.SetAttrs("Brush#40FFD700");
			// Each FILLRGN shades between two neighbouring lines, giving five bands from Val1–Val2
			// out to Val5–Val6.
			FormulaData F4 = FILLRGN(1, Val2, Val3);  F4.SetAttrs("Brush#50ADFF2F");
			FormulaData F3 = FILLRGN(1, Val3, Val4);  F3.SetAttrs("Brush#30008000");
			FormulaData F2 = FILLRGN(1, Val4, Val5); F2.SetAttrs("Brush#20FF0000");
			FormulaData F1 = FILLRGN(1, Val5, Val6); F1.SetAttrs("Brush#2087CEEB");

			// Output lists the six lines from farthest to closest, then the fills. The rank
			// series, including TRank with its width and colour attributes, are computed but not
			// placed in this package.
			return new FormulaPackage(new[] { Val6, Val5, Val4, Val3, Val2, Val1, F5, F4, F3, F2, F1}, "");
	
		}
		
		/////////////////////////
		/// Formula Description
		/////////////////////////
		public override string LongName { get { return "Dev Stop"; } }
		public override string Description { get { return ""; } }
	}
}
