/*
 * Builds one event series from ten lookback periods, 5 through 50 in steps of 5, each comparing
 * LRC(C, n) with MA(C, n). Each period yields an An and Bn flag pair, and then Longn where
 * BARSSINCE(An) is below BARSSINCE(Bn) and Shortn where it is above. The ten Long series are
 * summed and multiplied by 10 into Total. The returned series is CROSSABOVE(Total, 50), a
 * crossover against a fixed level. All ten period blocks share one layout, so an edit to one
 * should be mirrored in the rest.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_5_Thru_50_XA50: FormulaBase{
		/// <summary>
		/// Run stores DP in DataProvider first, then builds every series below and returns only the
		/// last one.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
			// Strict comparison: bars where LRC(C, 5) equals MA(C, 5) set neither A5 nor B5.
			var A5 = LRC(C, 5) > MA(C, 5);
			A5.Name = "A5";
			var B5 = LRC(C, 5) < MA(C, 5);
			B5.Name = "B5";
			// Equal BARSSINCE values leave both Long5 and Short5 false, since both tests are
			// strict.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			
			var A10 = LRC(C, 10) > MA(C, 10);
			A10.Name = "A10";
			var B10 = LRC(C, 10) < MA(C, 10);
			B10.Name = "b10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			
			var A15 = LRC(C, 15) > MA(C, 15);
			A15.Name = "A15";
			var B15 = LRC(C, 15) < MA(C, 15);
			B15.Name = "b15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			var A20 = LRC(C, 20) > MA(C, 20);
			A20.Name = "A20";
			var B20 = LRC(C, 20) < MA(C, 20);
			B20.Name = "b20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			var A25 = LRC(C, 25) > MA(C, 25);
			A25.Name = "A25";
			var B25 = LRC(C, 25) < MA(C, 25);
			B25.Name = "B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			var A30 = LRC(C, 30) > MA(C, 30);
			A30.Name = "A30";
			var B30 = LRC(C, 30) < MA(C, 30);
			B30.Name = "b30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			var A35 = LRC(C, 35) > MA(C, 35);
			A35.Name = "A35";
			var B35 = LRC(C, 35) < MA(C, 35);
			B35.Name = "b35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			var A40 = LRC(C, 40) > MA(C, 40);
			A40.Name = "A40";
			var B40 = LRC(C, 40) < MA(C, 40);
			B40.Name = "b40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			var A45 = LRC(C, 45) > MA(C, 45);
			A45.Name = "A45";
			var B45 = LRC(C, 45) < MA(C, 45);
			B45.Name = "B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			
			var A50 = LRC(C, 50) > MA(C, 50);
			A50.Name = "A50";
			var B50 = LRC(C, 50) < MA(C, 50);
			B50.Name = "B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// If each Long series is 0 or 1, Total takes values 0, 10, ... 100. For example, four
			// Long series true gives 40.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Total_MA is built with the same 3 bars as its counterpart, but the event below
			// compares Total against the constant 50 instead of against this series.
			var Total_MA = MA(Total, 3);
			Total_MA.Name = "TotalA";
			Total_MA.SetAttrs("Width2,ColorRed");

			// On the 0-to-100 scale, Total is above 50 only when at least six Long series are 1:
			// five give exactly 50 and six give 60.
			var EVENT = CROSSABOVE(Total, 50);
			EVENT.Name = "Event";
			EVENT.SetAttrs("ColorGreen");
			
			// Only EVENT goes into the package, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[] {EVENT}, "");
		}
		/// <summary>
		/// LongName returns "Event" and Description returns an empty string.
		/// </summary>
		public override string LongName{get{
				return "Event";
			}}
		public override string Description{get{
				return "";
			}}


	}
}
