/*
 * Builds one on/off event series from the bar closes. For each of ten Hull moving average periods,
 * 5 through 50 in steps of 5, it marks whether the average last moved up more recently than it
 * last moved down. It adds those ten marks, scales the sum by 10, and flags the bars where that
 * score crosses below a fixed level of 50. Run is the only entry point, and it must set
 * DataProvider before any series is built, because C and every indicator call read from it. Only
 * the crossing series is handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{

	/// <summary>
	/// Registers the formula under the "HK" user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_5_Thru_50_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Hull_MA_5_Thru_50_XB50() : base() { }


		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so that C and the indicator calls below work on the bars supplied for
			// this run rather than on whatever provider was set before.
			DataProvider = DP;

			// A5 is true on bars where the 5-period Hull average of the close is above its value
			// one bar earlier. B5 is true where it is below, so a flat bar sets neither.
			FormulaData A5 = HULLMA(C, 5) > REF(HULLMA(C, 5), 1); A5.Name = "A5";
			FormulaData B5 = HULLMA(C, 5) < REF(HULLMA(C, 5), 1); B5.Name = "B5";
			// Long5 holds when fewer bars have passed since A5 than since B5, meaning the latest
			// move was up. For example, if A5 was last true 2 bars ago and B5 7 bars ago, Long5 is
			// true. Short5 is the reverse, and both are false when the two counts are equal.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

			// The same up/down and recency test repeats for periods 10 through 50, and only the
			// period differs between blocks, so a change to the rule has to be made in all ten.
			FormulaData A10 = HULLMA(C, 10) > REF(HULLMA(C, 10), 1); A10.Name = "A10";
			FormulaData B10 = HULLMA(C, 10) < REF(HULLMA(C, 10), 1); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

			FormulaData A15 = HULLMA(C, 15) > REF(HULLMA(C, 15), 1); A15.Name = "A15";
			FormulaData B15 = HULLMA(C, 15) < REF(HULLMA(C, 15), 1); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

			FormulaData A20 = HULLMA(C, 20) > REF(HULLMA(C, 20), 1); A20.Name = "A20";
			FormulaData B20 = HULLMA(C, 20) < REF(HULLMA(C, 20), 1); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

			FormulaData A25 = HULLMA(C, 25) > REF(HULLMA(C, 25), 1); A25.Name = "A25";
			FormulaData B25 = HULLMA(C, 25) < REF(HULLMA(C, 25), 1); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

			FormulaData A30 = HULLMA(C, 30) > REF(HULLMA(C, 30), 1); A30.Name = "A30";
			FormulaData B30 = HULLMA(C, 30) < REF(HULLMA(C, 30), 1); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

			FormulaData A35 = HULLMA(C, 35) > REF(HULLMA(C, 35), 1); A35.Name = "A35";
			FormulaData B35 = HULLMA(C, 35) < REF(HULLMA(C, 35), 1); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

			FormulaData A40 = HULLMA(C, 40) > REF(HULLMA(C, 40), 1); A40.Name = "A40";
			FormulaData B40 = HULLMA(C, 40) < REF(HULLMA(C, 40), 1); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

			FormulaData A45 = HULLMA(C, 45) > REF(HULLMA(C, 45), 1); A45.Name = "A45";
			FormulaData B45 = HULLMA(C, 45) < REF(HULLMA(C, 45), 1); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

			FormulaData A50 = HULLMA(C, 50) > REF(HULLMA(C, 50), 1); A50.Name = "A50";
			FormulaData B50 = HULLMA(C, 50) < REF(HULLMA(C, 50), 1); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

			// Only the Long series feed the score. If each true comparison counts as 1, the sum
			// runs from 0 to 10, and multiplying by 10 gives a 0–100 score in steps of 10; seven
			// long periods give 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
                        Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

			// TotalA is a 3-bar moving average of Total, so scores of 60, 70 and 80 average to 70.
			// It is styled but not included in the returned package.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Event marks bars where Total crosses below the constant 50, such as a drop from 60
			// on one bar to 40 on the next.
			FormulaData EventBar = CROSSBELOW(Total, 50); EventBar.Name = "Event"; EventBar.SetAttrs("ColorRed");
			// The package carries only the Event series, so none of the named intermediate series
			// reach the caller.
			return new FormulaPackage(new FormulaData[] { EventBar }, "");
		}
		/// <summary>
		/// LongName repeats the name given to the returned series, and Description is left empty.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
