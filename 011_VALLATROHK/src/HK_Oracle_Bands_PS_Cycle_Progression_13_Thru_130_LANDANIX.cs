/*
 * Counts, on each bar, how many of ten lookback windows (13 to 130 bars, in steps of 13) have most
 * recently been dominated by up-closes rather than down-closes. It scales that count to 0–100 and
 * flags bars where the count crosses above its 3-bar average. Run builds the series in a fixed
 * chain. Up and down close counts feed the A/B dominance flags, the A/B flags feed the Long/Short
 * states, and the Long states feed Total, then TotalA, then Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PS_Cycle_Progression_13_Thru_130_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so that C and the series functions below read from the supplied
			// provider.
			DataProvider = DP;
			//;Oracle bands - PS Cycle Progression (13 Thru 130). (LANDANIX)
			FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 13) < SUM(IF(C < REF(C, 1), 1, 0), 13); B5.Name = "B5";
			FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 13) > SUM(IF(C < REF(C, 1), 1, 0), 13); A5.Name = "A5";
			// Long5 holds while an up-dominated bar is more recent than a down-dominated one. For
			// example, A5 last true 2 bars ago and B5 last true 6 bars ago gives 2 < 6, so Long5
			// is true and Short5 is false. The state persists through bars where neither flag is
			// true.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			// The same four-line block repeats with windows of 26, 39, 52, 65, 78, 91, 104, 117
			// and 130 bars. The suffixes 5 to 50 are labels only, not the window lengths.
			FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 26) < SUM(IF(C < REF(C, 1), 1, 0), 26); B10.Name = "B10";
			FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 26) > SUM(IF(C < REF(C, 1), 1, 0), 26); A10.Name = "A10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 39) < SUM(IF(C < REF(C, 1), 1, 0), 39); B15.Name = "B15";
			FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 39) > SUM(IF(C < REF(C, 1), 1, 0), 39); A15.Name = "A15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 52) < SUM(IF(C < REF(C, 1), 1, 0), 52); B20.Name = "B20";
			FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 52) > SUM(IF(C < REF(C, 1), 1, 0), 52); A20.Name = "A20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 65) < SUM(IF(C < REF(C, 1), 1, 0), 65); B25.Name = "B25";
			FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 65) > SUM(IF(C < REF(C, 1), 1, 0), 65); A25.Name = "A25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 78) < SUM(IF(C < REF(C, 1), 1, 0), 78); B30.Name = "B30";
			FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 78) > SUM(IF(C < REF(C, 1), 1, 0), 78); A30.Name = "A30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 91) < SUM(IF(C < REF(C, 1), 1, 0), 91); B35.Name = "B35";
			FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 91) > SUM(IF(C < REF(C, 1), 1, 0), 91); A35.Name = "A35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 104) < SUM(IF(C < REF(C, 1), 1, 0), 104); B40.Name = "B40";
			FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 104) > SUM(IF(C < REF(C, 1), 1, 0), 104); A40.Name = "A40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 117) < SUM(IF(C < REF(C, 1), 1, 0), 117); B45.Name = "B45";
			FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 117) > SUM(IF(C < REF(C, 1), 1, 0), 117); A45.Name = "A45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 130) < SUM(IF(C < REF(C, 1), 1, 0), 130); B50.Name = "B50";
			FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 130) > SUM(IF(C < REF(C, 1), 1, 0), 130); A50.Name = "A50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			// Each Long flag adds 0 or 1, so Total runs from 0 to 100 in steps of 10. For example,
			// seven long windows give 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of Total; Totals of 50, 60 and 70 give 60.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// True only on a bar where Total moves from at or below TotalA to above it.
			FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");
            // Only Event goes into the package, so every other series here serves just to compute
            // it.
            return new FormulaPackage(new[] { Event }, "");
		}

        
		/// <summary>
		/// Matches the name given to the returned Event series.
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
				return "";
			}
		}
	}
}
