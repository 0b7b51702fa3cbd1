/*
 * Builds a set of trend-vote series from the close price C and returns one event series that marks
 * when the vote total falls through a fixed level of 50. For each of ten slope windows, from 5 to
 * 50 bars in steps of 5, it divides SLOPELR of C by C and compares that ratio with MA of itself
 * over 10 bars. It then compares the BARSSINCE counts of the "above" and "below" conditions to get
 * a Long and a Short flag. Only the ten Long flags are summed into Total, and only the final
 * crossing series is packaged and returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the "HK" user category, and LongName reports "Event", which is also the name of
	/// the one series Run returns.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v2_5_Thru_50_XB50 : FormulaBase
	{
		/// <summary>
		/// Every series is rebuilt from DP on each call and no fields carry state between runs. The
		/// ten blocks differ only in the SLOPELR window, while the MA window stays at 10 in all of
		/// them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, so that C and the helper calls below work on the
			// provider passed to this run.
			DataProvider = DP;
			// Dividing the slope by C states it relative to the price level.
			var Musk1 = SLOPELR(C, 5) / C; Musk1.Name = "Var5";
			// Both comparisons are strict, so A5 and B5 are never true on the same bar, and both
			// are false where Var5 equals its average.
			var ORACLE_TOP1 = Musk1 > MA(Musk1, 10);
			ORACLE_TOP1.Name = "A5";
			var ORACLE_BOT1 = Musk1 < MA(Musk1, 10);
			ORACLE_BOT1.Name = "B5";
			// Long5 and Short5 compare the same two BARSSINCE counts in opposite directions, so at
			// most one of them holds on a bar, and neither holds where the counts are equal.
			var PS = BARSSINCE(ORACLE_TOP1) < BARSSINCE(ORACLE_BOT1); PS.Name = "Long5"; PS.SetAttrs("ColorGreen");
			var Index1 = BARSSINCE(ORACLE_TOP1) > BARSSINCE(ORACLE_BOT1); Index1.Name = "Short5"; Index1.SetAttrs("ColorRed");

			// Repeats the 5-bar block with a 10-bar slope window; the blocks for 15 through 50
			// follow the same pattern.
			var Musk2 = SLOPELR(C, 10) / C; Musk2.Name = "Var10";
			var ORACLE_TOP2 = Musk2 > MA(Musk2, 10);
			ORACLE_TOP2.Name = "A10";
			var ORACLE_BOT2 = Musk2 < MA(Musk2, 10);
			ORACLE_BOT2.Name = "B10";
			var PS2 = BARSSINCE(ORACLE_TOP2) < BARSSINCE(ORACLE_BOT2); PS2.Name = "Long10"; PS2.SetAttrs("ColorGreen");
			var Index2 = BARSSINCE(ORACLE_TOP2) > BARSSINCE(ORACLE_BOT2); Index2.Name = "Short10"; Index2.SetAttrs("ColorRed");

			var Musk3 = SLOPELR(C, 15) / C; Musk3.Name = "Var15";
			var ORACLE_TOP3 = Musk3 > MA(Musk3, 10);
			ORACLE_TOP3.Name = "A15";
			var ORACLE_BOT3 = Musk3 < MA(Musk3, 10);
			ORACLE_BOT3.Name = "B15";
			var PS3 = BARSSINCE(ORACLE_TOP3) < BARSSINCE(ORACLE_BOT3); PS3.Name = "Long15"; PS3.SetAttrs("ColorGreen");
			var Index3 = BARSSINCE(ORACLE_TOP3) > BARSSINCE(ORACLE_BOT3); Index3.Name = "Short15"; Index3.SetAttrs("ColorRed");

			var Musk4 = SLOPELR(C, 20) / C; Musk4.Name = "Var20";
			var ORACLE_TOP4 = Musk4 > MA(Musk4, 10);
			ORACLE_TOP4.Name = "A20";
			var ORACLE_BOT4 = Musk4 < MA(Musk4, 10);
			ORACLE_BOT4.Name = "B20";
			var PS4 = BARSSINCE(ORACLE_TOP4) < BARSSINCE(ORACLE_BOT4); PS4.Name = "Long20"; PS4.SetAttrs("ColorGreen");
			var Index4 = BARSSINCE(ORACLE_TOP4) > BARSSINCE(ORACLE_BOT4); Index4.Name = "Short20"; Index4.SetAttrs("ColorRed");

			var Musk5 = SLOPELR(C, 25) / C; Musk5.Name = "Var25";
			var ORACLE_TOP5 = Musk5 > MA(Musk5, 10);
			ORACLE_TOP5.Name = "A25";
			var ORACLE_BOT5 = Musk5 < MA(Musk5, 10);
			ORACLE_BOT5.Name = "B25";
			var PS5 = BARSSINCE(ORACLE_TOP5) < BARSSINCE(ORACLE_BOT5); PS5.Name = "Long25"; PS5.SetAttrs("ColorGreen");
			var Index5 = BARSSINCE(ORACLE_TOP5) > BARSSINCE(ORACLE_BOT5); Index5.Name = "Short25"; Index5.SetAttrs("ColorRed");

			var Musk6 = SLOPELR(C, 30) / C; Musk6.Name = "Var30";
			var ORACLE_TOP6 = Musk6 > MA(Musk6, 10);
			ORACLE_TOP6.Name = "A30";
			var ORACLE_BOT6 = Musk6 < MA(Musk6, 10);
			ORACLE_BOT6.Name = "B30";
			var PS6 = BARSSINCE(ORACLE_TOP6) < BARSSINCE(ORACLE_BOT6); PS6.Name = "Long30"; PS6.SetAttrs("ColorGreen");
			var Index6 = BARSSINCE(ORACLE_TOP6) > BARSSINCE(ORACLE_BOT6); Index6.Name = "Short30"; Index6.SetAttrs("ColorRed");

			var Musk7 = SLOPELR(C, 35) / C; Musk7.Name = "Var35";
			var ORACLE_TOP7 = Musk7 > MA(Musk7, 10);
			ORACLE_TOP7.Name = "A35";
			var ORACLE_BOT7 = Musk7 < MA(Musk7, 10);
			ORACLE_BOT7.Name = "B35";
			var PS7 = BARSSINCE(ORACLE_TOP7) < BARSSINCE(ORACLE_BOT7); PS7.Name = "Long35"; PS7.SetAttrs("ColorGreen");
			var Index7 = BARSSINCE(ORACLE_TOP7) > BARSSINCE(ORACLE_BOT7); Index7.Name = "Short35"; Index7.SetAttrs("ColorRed");

			var Musk8 = SLOPELR(C, 40) / C; Musk8.Name = "Var40";
			var ORACLE_TOP8 = Musk8 > MA(Musk8, 10);
			ORACLE_TOP8.Name = "A40";
			var ORACLE_BOT8 = Musk8 < MA(Musk8, 10);
			ORACLE_BOT8.Name = "B40";
			var PS8 = BARSSINCE(ORACLE_TOP8) < BARSSINCE(ORACLE_BOT8); PS8.Name = "Long40"; PS8.SetAttrs("ColorGreen");
			var Index8 = BARSSINCE(ORACLE_TOP8) > BARSSINCE(ORACLE_BOT8); Index8.Name = "Short40"; Index8.SetAttrs("ColorRed");

			var Musk9 = SLOPELR(C, 45) / C; Musk9.Name = "Var45";
			var ORACLE_TOP9 = Musk9 > MA(Musk9, 10);
			ORACLE_TOP9.Name = "A45";
			var ORACLE_BOT9 = Musk9 < MA(Musk9, 10);
			ORACLE_BOT9.Name = "B45";
			var PS9 = BARSSINCE(ORACLE_TOP9) < BARSSINCE(ORACLE_BOT9); PS9.Name = "Long45"; PS9.SetAttrs("ColorGreen");
			var Index9 = BARSSINCE(ORACLE_TOP9) > BARSSINCE(ORACLE_BOT9); Index9.Name = "Short45"; Index9.SetAttrs("ColorRed");

			var Musk10 = SLOPELR(C, 50) / C; Musk10.Name = "Var50";
			var ORACLE_TOP10 = Musk10 > MA(Musk10, 10);
			ORACLE_TOP10.Name = "A50";
			var ORACLE_BOT10 = Musk10 < MA(Musk10, 10);
			ORACLE_BOT10.Name = "B50";
			var PS10 = BARSSINCE(ORACLE_TOP10) < BARSSINCE(ORACLE_BOT10); PS10.Name = "Long50"; PS10.SetAttrs("ColorGreen");
			var Index10 = BARSSINCE(ORACLE_TOP10) > BARSSINCE(ORACLE_BOT10); Index10.Name = "Short50"; Index10.SetAttrs("ColorRed");

			// If each true Long flag counts as 1 and a false one as 0, Total runs from 0 to 100 in
			// steps of 10. For example, six true flags give 6 × 10 = 60.
			var TOTALB = (PS + PS2 + PS3 + PS4 + PS5 + PS6 + PS7 + PS8 + PS9 + PS10) * 10;
			TOTALB.Name = "Total";
			TOTALB.SetAttrs("Width2,ColorBlack");

			// TotalA is named and styled for display, but it is not part of the returned package.
			var TOTAL = MA(TOTALB, 3); TOTAL.Name = "TotalA"; TOTAL.SetAttrs("Width2,ColorRed");

			// The event fires when Total crosses from above 50 to below it. For example, Total
			// dropping from 60 to 40 produces an event on that bar.
			var FINAL = CROSSBELOW(TOTALB, 50); FINAL.Name = "Event"; FINAL.SetAttrs("ColorRed");		
			return new FormulaPackage(new FormulaData[] { FINAL });
		}

		public override string LongName => "Event";

		public override string Description => "";
	}
}
