/*
 * Counts how many of ten Connors-RSI-style readings on the close sit at or above 50, and reports
 * the bars where that count falls below 50. Run binds the data provider first. It then builds ten
 * close RSIs (periods 6 to 60 in steps of 6) and ten RSIs of STREAK(C) (periods 3, then 6 to 54).
 * Each pair is averaged with one shared 100-bar percent rank of the per-bar percent change. Each
 * average becomes a 0/1 flag, the flags are summed and scaled to 0–100, and the crossing of that
 * sum below 50 is the only series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	// Oracle: Bands, "Connor's RSI 6" Thru "Connor's RSI 60"
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Connors_RSI_6_Thru_60_XB50 : FormulaBase
	{
        /// <summary>
        /// Matches the name given to the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Connors_RSI_6_Thru_60_XB50()
		{
		}

		/// <summary>
		/// Every series is a local, so each call rebuilds all of them from the provider passed in.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, so the calls below run against this call's provider.
			DataProvider = DP;

			// The number in each name is not the period: RSI5 uses 6 bars, RSI10 uses 12, and so
			// on up to RSI50 with 60.
			FormulaData RSI5 = RSI(C, 6); RSI5.Name = "RSI5";

			// Each streak RSI pairs with a close RSI one step longer: RSISTREAK3 uses 3 bars,
			// RSISTREAK5 uses 6, and after that RSISTREAKn uses the same period as the close RSI
			// one row earlier (RSISTREAK10 uses 12, like RSI10).
			FormulaData RSISTREAK3 = RSI(STREAK(C), 3); RSISTREAK3.Name = "RSISTREAK3";

			FormulaData RSI10 = RSI(C, 12); RSI10.Name = "RSI10";

			FormulaData RSISTREAK5 = RSI(STREAK(C), 6); RSISTREAK5.Name = "RSISTREAK5";

			FormulaData RSI15 = RSI(C, 18); RSI15.Name = "RSI15";

			FormulaData RSISTREAK10 = RSI(STREAK(C), 12); RSISTREAK10.Name = "RSISTREAK10";

			FormulaData RSI20 = RSI(C, 24); RSI20.Name = "RSI20";

			FormulaData RSISTREAK15 = RSI(STREAK(C), 18); RSISTREAK15.Name = "RSISTREAK15";

			FormulaData RSI25 = RSI(C, 30); RSI25.Name = "RSI25";

			FormulaData RSISTREAK20 = RSI(STREAK(C), 24); RSISTREAK20.Name = "RSISTREAK20";

			FormulaData RSI30 = RSI(C, 36); RSI30.Name = "RSI30";

			FormulaData RSISTREAK25 = RSI(STREAK(C), 30); RSISTREAK25.Name = "RSISTREAK25";

			FormulaData RSI35 = RSI(C, 42); RSI35.Name = "RSI35";

			FormulaData RSISTREAK30 = RSI(STREAK(C), 36); RSISTREAK30.Name = "RSISTREAK30";

			FormulaData RSI40 = RSI(C, 48); RSI40.Name = "RSI40";

			FormulaData RSISTREAK35 = RSI(STREAK(C), 42); RSISTREAK35.Name = "RSISTREAK35";

			FormulaData RSI45 = RSI(C, 54); RSI45.Name = "RSI45";

			FormulaData RSISTREAK40 = RSI(STREAK(C), 48); RSISTREAK40.Name = "RSISTREAK40";

			FormulaData RSI50 = RSI(C, 60); RSI50.Name = "RSI50";

			FormulaData RSISTREAK45 = RSI(STREAK(C), 54); RSISTREAK45.Name = "RSISTREAK45";

			// PCTCHG
			FormulaData PCTCHG = 100 * (C - REF(C, 1)) / REF(C, 1); PCTCHG.Name = "PCTCHG";

			// PRANK
			FormulaData PRANK = PCTRANK(PCTCHG, 100); PRANK.Name = "PRANK";

			// CONNORS RSI values (three-line RSI average)
			FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3; CONNORSRSI5.Name = "CONNORSRSI5";
			// All ten rows share PRANK, so only the two RSI terms differ between them; for example
			// RSI10 = 70, RSISTREAK5 = 40 and PRANK = 55 give 165 / 3 = 55.
			FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3; CONNORSRSI10.Name = "CONNORSRSI10";
			FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3; CONNORSRSI15.Name = "CONNORSRSI15";
			FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3; CONNORSRSI20.Name = "CONNORSRSI20";
			FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3; CONNORSRSI25.Name = "CONNORSRSI25";
			FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3; CONNORSRSI30.Name = "CONNORSRSI30";
			FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3; CONNORSRSI35.Name = "CONNORSRSI35";
			FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3; CONNORSRSI40.Name = "CONNORSRSI40";
			FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3; CONNORSRSI45.Name = "CONNORSRSI45";
			FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3; CONNORSRSI50.Name = "CONNORSRSI50";

			// A5..A50 indicators: IF(CONNORSRSIx >= 50, 1, 0)
			FormulaData A5 = IF(CONNORSRSI5 >= 50, 1, 0); A5.Name = "A5";
			// Exactly 50 counts as 1; the 55 above gives A10 = 1, and 49.9 would give 0.
			FormulaData A10 = IF(CONNORSRSI10 >= 50, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(CONNORSRSI15 >= 50, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(CONNORSRSI20 >= 50, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(CONNORSRSI25 >= 50, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(CONNORSRSI30 >= 50, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(CONNORSRSI35 >= 50, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(CONNORSRSI40 >= 50, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(CONNORSRSI45 >= 50, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(CONNORSRSI50 >= 50, 1, 0); A50.Name = "A50";

			// Total: sum of A5..A50 * 10 (style width2, Black)
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			// Total runs from 0 to 100 in steps of 10, so seven flags at 1 give 70; the style
			// string sets its plot width and colour.
			Total.SetAttrs("width2,ColorBlack");

			// TotalA: MA(Total, 3) with red/width2
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			// Three-bar average of Total, for example 70, 60 and 50 give 60; it is not placed in
			// the returned package.
			TotalA.SetAttrs("Width2,ColorRed");

			// Event: CROSSBELOW(Total, 50)
			FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
			// Because Total moves in steps of 10, a drop from 60 to 40 is a crossing below 50;
			// this is the one series handed back.
			Event.SetAttrs("ColorRed");

			// Return the event to show crossing below 50
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
