/*
 * Builds a single signal series from the closing data C by checking ten weighted moving averages,
 * with periods 3 through 30 in steps of 3, to see whether each is rising or falling. Every period
 * produces an up flag and a down flag, and a Long series that is 1 when the latest up move is more
 * recent than the latest down move. The ten Long values are added and scaled into a 0 to 100
 * score, Total. Run returns only Event, the bar where that score crosses below the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30_XB50()
		{
		}

		#region BEGIN AUTO-GENERATED EDGEFML
		/// <summary>
		/// Each intermediate series is built from the ones above it, so the blocks must stay in
		/// order: A and B first, then Long and Short, then Total, then the outputs derived from it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built so that C and the functions below
			// work on the data passed to this call.
			DataProvider = DP;
			// A5 is true on a bar where the period-3 weighted average is strictly above its value
			// one bar earlier.
			FormulaData A5 = WEIGHTEDMA(C, 3) > REF(WEIGHTEDMA(C, 3), 1);
			A5.Name = "A5";
			
			// B5 is the strict opposite of A5, so a bar with an unchanged average sets neither
			// flag.
			FormulaData B5 = WEIGHTEDMA(C, 3) < REF(WEIGHTEDMA(C, 3), 1);
			B5.Name = "B5";
			
			// Long5 compares bars since the last rise with bars since the last fall. For example,
			// 2 bars since a rise and 5 since a fall gives 1, meaning the latest move was up.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			
			// The same four-series block repeats for each suffix, and the average period grows by
			// 3 each time. Suffixes 10 through 50 use periods 6 through 30.
			FormulaData A10 = WEIGHTEDMA(C, 6) > REF(WEIGHTEDMA(C, 6), 1);
			A10.Name = "A10";
			
			FormulaData B10 = WEIGHTEDMA(C, 6) < REF(WEIGHTEDMA(C, 6), 1);
			B10.Name = "B10";
			
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			
			FormulaData A15 = WEIGHTEDMA(C, 9) > REF(WEIGHTEDMA(C, 9), 1);
			A15.Name = "A15";
			
			FormulaData B15 = WEIGHTEDMA(C, 9) < REF(WEIGHTEDMA(C, 9), 1);
			B15.Name = "B15";
			
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			FormulaData A20 = WEIGHTEDMA(C, 12) > REF(WEIGHTEDMA(C, 12), 1);
			A20.Name = "A20";
			
			FormulaData B20 = WEIGHTEDMA(C, 12) < REF(WEIGHTEDMA(C, 12), 1);
			B20.Name = "B20";
			
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			FormulaData A25 = WEIGHTEDMA(C, 15) > REF(WEIGHTEDMA(C, 15), 1);
			A25.Name = "A25";
			
			FormulaData B25 = WEIGHTEDMA(C, 15) < REF(WEIGHTEDMA(C, 15), 1);
			B25.Name = "B25";
			
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			FormulaData A30 = WEIGHTEDMA(C, 18) > REF(WEIGHTEDMA(C, 18), 1);
			A30.Name = "A30";
			
			FormulaData B30 = WEIGHTEDMA(C, 18) < REF(WEIGHTEDMA(C, 18), 1);
			B30.Name = "B30";
			
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			FormulaData A35 = WEIGHTEDMA(C, 21) > REF(WEIGHTEDMA(C, 21), 1);
			A35.Name = "A35";
			
			FormulaData B35 = WEIGHTEDMA(C, 21) < REF(WEIGHTEDMA(C, 21), 1);
			B35.Name = "B35";
			
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			FormulaData A40 = WEIGHTEDMA(C, 24) > REF(WEIGHTEDMA(C, 24), 1);
			A40.Name = "A40";
			
			FormulaData B40 = WEIGHTEDMA(C, 24) < REF(WEIGHTEDMA(C, 24), 1);
			B40.Name = "B40";
			
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			FormulaData A45 = WEIGHTEDMA(C, 27) > REF(WEIGHTEDMA(C, 27), 1);
			A45.Name = "A45";
			
			FormulaData B45 = WEIGHTEDMA(C, 27) < REF(WEIGHTEDMA(C, 27), 1);
			B45.Name = "B45";
			
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			
			FormulaData A50 = WEIGHTEDMA(C, 30) > REF(WEIGHTEDMA(C, 30), 1);
			A50.Name = "A50";
			
			FormulaData B50 = WEIGHTEDMA(C, 30) < REF(WEIGHTEDMA(C, 30), 1);
			B50.Name = "B50";
			
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			
			// Each Long term is 0 or 1, so Total is a multiple of 10 between 0 and 100. For
			// example, seven rising averages give 70.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			// TotalA is a 3-bar average of Total. For example, scores of 70, 60 and 50 give 60.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Total only moves in steps of 10, so this fires when it falls from 50 or above to 40
			// or below. A drop from 60 to 40 triggers it, but a drop from 40 to 30 does not.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			
			// Only Event is placed in the package, so no other series is returned.
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		#endregion

		/// <summary>
		/// The display name matches the one returned series.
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
