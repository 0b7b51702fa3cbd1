/*
 * Builds ten trend votes from the series C and combines them into one signal series. Each vote
 * divides SLOPELR of C by C over one window length (7 up to 70 in steps of 7). It compares that
 * ratio with its own MA over 15 bars, and votes Long when the ratio was above its MA more recently
 * than below. Total is the count of Long votes times 10. Event applies CROSSBELOW to Total against
 * its own 3-bar MA, TotalA, so the trigger follows a moving reference rather than a fixed level.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	// VALLATRO.HK.HK_Oracle_Bands_PS_Division_v3_7_Thru_70_XBS
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v3_7_Thru_70_XBS : FormulaBase
	{
		/// <summary>
		/// Each group uses only C and its own earlier lines, and Total and TotalA must exist before
		/// Event reads them.
		/// </summary>
		override public FormulaPackage Run(IDataProvider DP)
		{
			// The provider passed in is stored on the inherited DataProvider before any series is
			// derived from C.
			DataProvider = DP;
			// The window is not the label number: label n uses n*7/5 bars, so Var5 uses 7 and
			// Var30 uses 42.
			FormulaData Var5 = SLOPELR(C, 7) / C;
			Var5.Name = "Var5";
			// Strict > and < against the same 15-bar MA mean a bar where Var5 equals its MA sets
			// neither A5 nor B5.
			FormulaData Var5A = Var5 > MA(Var5,15);
			Var5A.Name = "A5";
			FormulaData Var5B = Var5 < MA(Var5,15);
			Var5B.Name = "B5";
			// Long5 holds when A5 was true more recently than B5: A5 last 1 bar ago and B5 4 bars
			// ago gives 1 < 4. Equal counts set neither Long5 nor Short5.
			FormulaData Var5buy = BARSSINCE(Var5A) < BARSSINCE(Var5B);
			Var5buy.Name = "Long5";
			Var5buy.SetAttrs("ColorGreen");
			FormulaData Var5sell = BARSSINCE(Var5A) > BARSSINCE(Var5B);
			Var5sell.Name = "Short5";
			Var5sell.SetAttrs("ColorRed");

			// Repeats the first group's steps with a 14-bar window. Later groups step the window
			// by 7 up to 70 and keep the MA length at 15.
			FormulaData Var10 = SLOPELR(C, 14) / C;
			Var10.Name = "Var10";
			FormulaData Var10A = Var10 > MA(Var10,15);
			Var10A.Name = "A10";
			FormulaData Var10B = Var10 < MA(Var10,15);
			Var10B.Name = "B10";
			FormulaData Var10buy = BARSSINCE(Var10A) < BARSSINCE(Var10B);
			Var10buy.Name = "Long10";
			Var10buy.SetAttrs("ColorGreen");
			FormulaData Var10sell = BARSSINCE(Var10A) > BARSSINCE(Var10B);
			Var10sell.Name = "Short10";
			Var10sell.SetAttrs("ColorRed");

			FormulaData Var15 = SLOPELR(C, 21) / C;
			Var15.Name = "Var15";
			FormulaData Var15A = Var15 > MA(Var15, 15);
			Var15A.Name = "A15";
			FormulaData Var15B = Var15 < MA(Var15, 15);
			Var15B.Name = "B15";
			FormulaData Var15buy = BARSSINCE(Var15A) < BARSSINCE(Var15B);
			Var15buy.Name = "Long15";
			Var15buy.SetAttrs("ColorGreen");
			FormulaData Var15sell = BARSSINCE(Var15A) > BARSSINCE(Var15B);
			Var15sell.Name = "Short15";
			Var15sell.SetAttrs("ColorRed");

			FormulaData Var20 = SLOPELR(C, 28) / C;
			Var20.Name = "Var20";
			FormulaData Var20A = Var20 > MA(Var20, 15);
			Var20A.Name = "A20";
			FormulaData Var20B = Var20 < MA(Var20, 15);
			Var20B.Name = "B20";
			FormulaData Var20buy = BARSSINCE(Var20A) < BARSSINCE(Var20B);
			Var20buy.Name = "Long20";
			Var20buy.SetAttrs("ColorGreen");
			FormulaData Var20sell = BARSSINCE(Var20A) > BARSSINCE(Var20B);
			Var20sell.Name = "Short20";
			Var20sell.SetAttrs("ColorRed");

			FormulaData Var25 = SLOPELR(C, 35) / C;
			Var25.Name = "Var25";
			FormulaData Var25A = Var25 > MA(Var25, 15);
			Var25A.Name = "A25";
			FormulaData Var25B = Var25 < MA(Var25, 15);
			Var25B.Name = "B25";
			FormulaData Var25buy = BARSSINCE(Var25A) < BARSSINCE(Var25B);
			Var25buy.Name = "Long25";
			Var25buy.SetAttrs("ColorGreen");
			FormulaData Var25sell = BARSSINCE(Var25A) > BARSSINCE(Var25B);
			Var25sell.Name = "Short25";
			Var25sell.SetAttrs("ColorRed");

			FormulaData Var30 = SLOPELR(C, 42) / C;
			Var30.Name = "Var30";
			FormulaData Var30A = Var30 > MA(Var30, 15);
			Var30A.Name = "A30";
			FormulaData Var30B = Var30 < MA(Var30, 15);
			Var30B.Name = "B30";
			FormulaData Var30buy = BARSSINCE(Var30A) < BARSSINCE(Var30B);
			Var30buy.Name = "Long30";
			Var30buy.SetAttrs("ColorGreen");
			FormulaData Var30sell = BARSSINCE(Var30A) > BARSSINCE(Var30B);
			Var30sell.Name = "Short30";
			Var30sell.SetAttrs("ColorRed");

			FormulaData Var35 = SLOPELR(C, 49) / C;
			Var35.Name = "Var35";
			FormulaData Var35A = Var35 > MA(Var35, 15);
			Var35A.Name = "A35";
			FormulaData Var35B = Var35 < MA(Var35, 15);
			Var35B.Name = "B35";
			FormulaData Var35buy = BARSSINCE(Var35A) < BARSSINCE(Var35B);
			Var35buy.Name = "Long35";
			Var35buy.SetAttrs("ColorGreen");
			FormulaData Var35sell = BARSSINCE(Var35A) > BARSSINCE(Var35B);
			Var35sell.Name = "Short35";
			Var35sell.SetAttrs("ColorRed");

			FormulaData Var40 = SLOPELR(C, 56) / C;
			Var40.Name = "Var40";
			FormulaData Var40A = Var40 > MA(Var40, 15);
			Var40A.Name = "A40";
			FormulaData Var40B = Var40 < MA(Var40, 15);
			Var40B.Name = "B40";
			FormulaData Var40buy = BARSSINCE(Var40A) < BARSSINCE(Var40B);
			Var40buy.Name = "Long40";
			Var40buy.SetAttrs("ColorGreen");
			FormulaData Var40sell = BARSSINCE(Var40A) > BARSSINCE(Var40B);
			Var40sell.Name = "Short40";
			Var40sell.SetAttrs("ColorRed");

			FormulaData Var45 = SLOPELR(C, 63) / C;
			Var45.Name = "Var45";
			FormulaData Var45A = Var45 > MA(Var45, 15);
			Var45A.Name = "A45";
			FormulaData Var45B = Var45 < MA(Var45, 15);
			Var45B.Name = "B45";
			FormulaData Var45buy = BARSSINCE(Var45A) < BARSSINCE(Var45B);
			Var45buy.Name = "Long45";
			Var45buy.SetAttrs("ColorGreen");
			FormulaData Var45sell = BARSSINCE(Var45A) > BARSSINCE(Var45B);
			Var45sell.Name = "Short45";
			Var45sell.SetAttrs("ColorRed");

			FormulaData Var50 = SLOPELR(C, 70) / C;
			Var50.Name = "Var50";
			FormulaData Var50A = Var50 > MA(Var50, 15);
			Var50A.Name = "A50";
			FormulaData Var50B = Var50 < MA(Var50, 15);
			Var50B.Name = "B50";
			FormulaData Var50buy = BARSSINCE(Var50A) < BARSSINCE(Var50B);
			Var50buy.Name = "Long50";
			Var50buy.SetAttrs("ColorGreen");
			FormulaData Var50sell = BARSSINCE(Var50A) > BARSSINCE(Var50B);
			Var50sell.Name = "Short50";
			Var50sell.SetAttrs("ColorRed");

			// Only the Long series are summed. Assuming 1 or 0 per comparison, three Long groups
			// give 3 * 10 = 30.
			FormulaData Total = (Var5buy + Var10buy + Var15buy + Var20buy + Var25buy + Var30buy + Var35buy + Var40buy + Var45buy + Var50buy) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA over 3 bars of Total and is the reference that Event tests against
			// below.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event compares Total with TotalA instead of a constant. For example, if Total goes
			// from 70 to 40 while TotalA is about 60, Total moves from above its MA to below it on
			// that bar.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			// Event is the only series placed in the package, and the second argument is an empty
			// string.
			return new FormulaPackage(new FormulaData[]{Event} ,"");
		}

		/// <summary>
		/// LongName returns "Event", matching the Name set on the returned series.
		/// </summary>
		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
