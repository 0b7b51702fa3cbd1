/*
 * Builds one output series, Event, out of ten similar blocks that each work on C with a different
 * window length. In each block the ratio SLOPELR(C, n) / C is compared with MA of itself over 3.
 * The BARSSINCE counts of the above and below conditions are then compared to form a Long flag.
 * The ten Long flags are added and scaled by 10 into Total, TotalA is MA(Total, 3), and Event is
 * CROSSABOVE(Total, TotalA). All of the work happens in Run, and only Event is handed back to the
 * caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_8_Thru_80_LANDANIX : FormulaBase
	{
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

		/// <summary>
		/// The ten blocks differ only in window length, so any change to the rule has to be made in
		/// all ten to keep Total consistent.
		/// </summary>
		override public FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored first, ahead of every series expression in this method.
			DataProvider = DP;
			// The window length is the suffix times 8/5: Var5 uses 8, Var25 uses 40 and Var50 uses
			// 80. Dividing by C puts each window's value on a scale relative to C.
			FormulaData var5 = SLOPELR(C, 8) / C;
			var5.Name = "Var5";
			// Both comparisons are strict, so on a bar where var5 equals MA(var5, 3) neither A5
			// nor B5 holds.
			FormulaData A5 = var5 > MA(var5, 3);
			A5.Name = "A5";
			FormulaData B5 = var5 < MA(var5, 3);
			B5.Name = "B5";
			// Long5 holds when A5's BARSSINCE count is the smaller one. With strict < here and
			// strict > in Short5, the two never hold together, and a tie leaves both false.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			FormulaData var10 = SLOPELR(C, 16) / C;
			var10.Name = "Var10";
			FormulaData A10 = var10 > MA(var10, 3);
			A10.Name = "A10";
			FormulaData B10 = var10 < MA(var10, 3);
			B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData var15 = SLOPELR(C, 24) / C;
			var15.Name = "Var15";
			FormulaData A15 = var15 > MA(var15, 3);
			A15.Name = "A15";
			FormulaData B15 = var15 < MA(var15, 3);
			B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData var20 = SLOPELR(C, 32) / C;
			var20.Name = "Var20";
			FormulaData A20 = var20 > MA(var20, 3);
			A20.Name = "A20";
			FormulaData B20 = var20 < MA(var20, 3);
			B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData var25 = SLOPELR(C, 40) / C;
			var25.Name = "Var25";
			FormulaData A25 = var25 > MA(var25, 3);
			A25.Name = "A25";
			FormulaData B25 = var25 < MA(var25, 3);
			B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData var30 = SLOPELR(C, 48) / C;
			var30.Name = "Var30";
			FormulaData A30 = var30 > MA(var30, 3);
			A30.Name = "A30";
			FormulaData B30 = var30 < MA(var30, 3);
			B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData var35 = SLOPELR(C, 56) / C;
			var35.Name = "Var35";
			FormulaData A35 = var35 > MA(var35, 3);
			A35.Name = "A35";
			FormulaData B35 = var35 < MA(var35, 3);
			B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData var40 = SLOPELR(C, 64) / C;
			var40.Name = "Var40";
			FormulaData A40 = var40 > MA(var40, 3);
			A40.Name = "A40";
			FormulaData B40 = var40 < MA(var40, 3);
			B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData var45 = SLOPELR(C, 72) / C;
			var45.Name = "Var45";
			FormulaData A45 = var45 > MA(var45, 3);
			A45.Name = "A45";
			FormulaData B45 = var45 < MA(var45, 3);
			B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData var50 = SLOPELR(C, 80) / C;
			var50.Name = "Var50";
			FormulaData A50 = var50 > MA(var50, 3);
			A50.Name = "A50";
			FormulaData B50 = var50 < MA(var50, 3);
			B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// If each Long flag is 0 or 1, Total steps by 10 from 0 to 100; for example, seven
			// windows long gives 70. The Short flags take no part in it.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// The three-bar MA of Total is the line that Event tests Total against.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event follows Total crossing its own smoothed line, not a fixed level.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Only Event goes into the package; the other named series stay local to this call.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
}
