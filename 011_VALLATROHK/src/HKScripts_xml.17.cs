/*
 * Builds two chart indicators that turn closing prices into a single event series. For ten
 * look-back windows of 7 to 70 bars, each class scales the SLOPELR value of the close by the close
 * itself and flags the window as long when that ratio most recently rose above its own 5-bar
 * average rather than fell below it. The ten long flags are summed into a 0 to 100 score, and only
 * the bars where that score crosses below a reference are returned. The two classes run the same
 * steps in the same order and differ only in that reference: the XB50 class uses a fixed 50 and
 * the XBS class uses the score's 3-bar average. Each Run call sets the shared DataProvider first,
 * because every series helper it then calls reads prices from it.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK{
// DELETE_FOLLOWING_LINE - for XML files only.
[JalveVel.Edge.UserCategoryAttribute("HK")]
// DELETE_PRECEEDING_LINE - for XML files only.
public class HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XB50 : FormulaBase
{
	public HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XB50()
		{ }

	/// <summary>
	/// Builds each series from ones assigned above it, so the assignments must keep this order;
	/// every series is bar-by-bar, and nothing is stored between calls.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Compatibility Code
		DataProvider = DP;

		/*
		Formula Name:	HK - Oracle - Bands PS Division v1.7 Thru 70 --- XB50
		Formula Type:	Indicator
		Chart Type:	PaneHoriz
		Created:	8/26/2010 10:16:33 AM
		Modified:       1/18/2016 11:08:39 AM
		Description:	3x5
		Input Parameter Usage:
		 - C ( Close )
		*/

		FormulaData VAR5;
		FormulaData A5;
		FormulaData B5;
		FormulaData LONG5;
		FormulaData SHORT5;
		FormulaData VAR10;
		FormulaData A10;
		FormulaData B10;
		FormulaData LONG10;
		FormulaData SHORT10;
		FormulaData VAR15;
		FormulaData A15;
		FormulaData B15;
		FormulaData LONG15;
		FormulaData SHORT15;
		FormulaData VAR20;
		FormulaData A20;
		FormulaData B20;
		FormulaData LONG20;
		FormulaData SHORT20;
		FormulaData VAR25;
		FormulaData A25;
		FormulaData B25;
		FormulaData LONG25;
		FormulaData SHORT25;
		FormulaData VAR30;
		FormulaData A30;
		FormulaData B30;
		FormulaData LONG30;
		FormulaData SHORT30;
		FormulaData VAR35;
		FormulaData A35;
		FormulaData B35;
		FormulaData LONG35;
		FormulaData SHORT35;
		FormulaData VAR40;
		FormulaData A40;
		FormulaData B40;
		FormulaData LONG40;
		FormulaData SHORT40;
		FormulaData VAR45;
		FormulaData A45;
		FormulaData B45;
		FormulaData LONG45;
		FormulaData SHORT45;
		FormulaData VAR50;
		FormulaData A50;
		FormulaData B50;
		FormulaData LONG50;
		FormulaData SHORT50;
		FormulaData OUTPUT;
		FormulaData TOTAL;
		FormulaData TOTALA;
		FormulaData EVENT;


		// Dividing the slope by the close makes the value relative to price level, so windows and
		// symbols at different prices can be compared; the 7-bar window pairs with the suffix 5,
		// and each later block adds 7 bars.
		VAR5 = (SLOPELR(C, 7) / C).SetName("Var5");
		// The comparison is strict, so a bar where the ratio equals its 5-bar average sets neither
		// A5 nor B5.
		A5 = (VAR5 > MA(VAR5, 5)).SetName("A5");
		B5 = (VAR5 < MA(VAR5, 5)).SetName("B5");
		// Long when A5 happened more recently than B5; for example, if the ratio last rose above
		// its average 2 bars ago and last fell below it 6 bars ago, 2 < 6 makes Long5 true.
		LONG5 = (BARSSINCE(A5) < BARSSINCE(B5)).SetName("Long5").SetAttrs("ColorGreen");
		// The mirror test; when both bar counts are equal, neither Long5 nor Short5 is set.
		SHORT5 = (BARSSINCE(A5) > BARSSINCE(B5)).SetName("Short5").SetAttrs("ColorRed");
		// Same four steps as the block above with a 14-bar window; window length is always 1.4
		// times the suffix, so Var25 uses 35 bars and Var50 uses 70.
		VAR10 = (SLOPELR(C, 14) / C).SetName("Var10");
		A10 = (VAR10 > MA(VAR10, 5)).SetName("A10");
		B10 = (VAR10 < MA(VAR10, 5)).SetName("B10");
		LONG10 = (BARSSINCE(A10) < BARSSINCE(B10)).SetName("Long10").SetAttrs("ColorGreen");
		SHORT10 = (BARSSINCE(A10) > BARSSINCE(B10)).SetName("Short10").SetAttrs("ColorRed");
		VAR15 = (SLOPELR(C, 21) / C).SetName("Var15");
		A15 = (VAR15 > MA(VAR15, 5)).SetName("A15");
		B15 = (VAR15 < MA(VAR15, 5)).SetName("B15");
		LONG15 = (BARSSINCE(A15) < BARSSINCE(B15)).SetName("Long15").SetAttrs("ColorGreen");
		SHORT15 = (BARSSINCE(A15) > BARSSINCE(B15)).SetName("Short15").SetAttrs("ColorRed");
		VAR20 = (SLOPELR(C, 28) / C).SetName("Var20");
		A20 = (VAR20 > MA(VAR20, 5)).SetName("A20");
		B20 = (VAR20 < MA(VAR20, 5)).SetName("B20");
		LONG20 = (BARSSINCE(A20) < BARSSINCE(B20)).SetName("Long20").SetAttrs("ColorGreen");
		SHORT20 = (BARSSINCE(A20) > BARSSINCE(B20)).SetName("Short20").SetAttrs("ColorRed");
		VAR25 = (SLOPELR(C, 35) / C).SetName("Var25");
		A25 = (VAR25 > MA(VAR25, 5)).SetName("A25");
		B25 = (VAR25 < MA(VAR25, 5)).SetName("B25");
		LONG25 = (BARSSINCE(A25) < BARSSINCE(B25)).SetName("Long25").SetAttrs("ColorGreen");
		SHORT25 = (BARSSINCE(A25) > BARSSINCE(B25)).SetName("Short25").SetAttrs("ColorRed");
		VAR30 = (SLOPELR(C, 42) / C).SetName("Var30");
		A30 = (VAR30 > MA(VAR30, 5)).SetName("A30");
		B30 = (VAR30 < MA(VAR30, 5)).SetName("B30");
		LONG30 = (BARSSINCE(A30) < BARSSINCE(B30)).SetName("Long30").SetAttrs("ColorGreen");
		SHORT30 = (BARSSINCE(A30) > BARSSINCE(B30)).SetName("Short30").SetAttrs("ColorRed");
		VAR35 = (SLOPELR(C, 49) / C).SetName("Var35");
		A35 = (VAR35 > MA(VAR35, 5)).SetName("A35");
		B35 = (VAR35 < MA(VAR35, 5)).SetName("B35");
		LONG35 = (BARSSINCE(A35) < BARSSINCE(B35)).SetName("Long35").SetAttrs("ColorGreen");
		SHORT35 = (BARSSINCE(A35) > BARSSINCE(B35)).SetName("Short35").SetAttrs("ColorRed");
		VAR40 = (SLOPELR(C, 56) / C).SetName("Var40");
		A40 = (VAR40 > MA(VAR40, 5)).SetName("A40");
		B40 = (VAR40 < MA(VAR40, 5)).SetName("B40");
		LONG40 = (BARSSINCE(A40) < BARSSINCE(B40)).SetName("Long40").SetAttrs("ColorGreen");
		SHORT40 = (BARSSINCE(A40) > BARSSINCE(B40)).SetName("Short40").SetAttrs("ColorRed");
		VAR45 = (SLOPELR(C, 63) / C).SetName("Var45");
		A45 = (VAR45 > MA(VAR45, 5)).SetName("A45");
		B45 = (VAR45 < MA(VAR45, 5)).SetName("B45");
		LONG45 = (BARSSINCE(A45) < BARSSINCE(B45)).SetName("Long45").SetAttrs("ColorGreen");
		SHORT45 = (BARSSINCE(A45) > BARSSINCE(B45)).SetName("Short45").SetAttrs("ColorRed");
		VAR50 = (SLOPELR(C, 70) / C).SetName("Var50");
		A50 = (VAR50 > MA(VAR50, 5)).SetName("A50");
		B50 = (VAR50 < MA(VAR50, 5)).SetName("B50");
		LONG50 = (BARSSINCE(A50) < BARSSINCE(B50)).SetName("Long50").SetAttrs("ColorGreen");
		SHORT50 = (BARSSINCE(A50) > BARSSINCE(B50)).SetName("Short50").SetAttrs("ColorRed");
		// Each true long flag counts as 1, so the sum is how many of the ten windows are long and
		// multiplying by 10 maps it to 0 to 100; seven long windows give 70.
		TOTAL = ((LONG5 + LONG10 + LONG15 + LONG20 + LONG25 + LONG30 + LONG35 + LONG40 + LONG45 + LONG50) * 10).SetName("Total").SetAttrs("Width2,ColorBlack");
		// A 3-bar average of the score, so it lags the score by a few bars.
		TOTALA = (MA(TOTAL, 3)).SetName("TotalA").SetAttrs("Width2,ColorRed");
		// True only on the bar where the score moves from above 50 to below it, for example from
		// 60 (six long windows) to 40 (four).
		EVENT = (CROSSBELOW(TOTAL, 50)).SetName("Event").SetAttrs("ColorRed");
		// Only the event series is handed back, so the intermediate series do not reach the chart
		// output.
		OUTPUT = EVENT;

		// Wraps the single output series in the package the formula host expects, with an empty
		// string as the second argument.
		return new FormulaPackage(new FormulaData[]
		       {
			       OUTPUT
		       }, "");
	}

	/// <summary>
	/// The name shown for this formula, which matches the name given to the event series.
	/// </summary>
	public override string LongName
	{
		get { return "Event"; }
	}

	/// <summary>
	/// Empty, so no description text is supplied to the host.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}
}

// DELETE_FOLLOWING_LINE - for XML files only.
[JalveVel.Edge.UserCategoryAttribute("HK")]
// DELETE_PRECEEDING_LINE - for XML files only.
public class HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XBS : FormulaBase
{
	public HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XBS()
		{ }

	/// <summary>
	/// Runs the same pipeline as the XB50 class: assign DataProvider, build ten ratio windows,
	/// count the long ones, then test for a downward cross; only the final comparison differs.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Compatibility Code
		DataProvider = DP;

		/*
		Formula Name:	HK - Oracle - Bands PS Division v1.7 Thru 70 --- XBS
		Formula Type:	Indicator
		Chart Type:	PaneHoriz
		Created:	8/26/2010 10:24:49 AM
		Modified:       1/6/2016 2:28:59 PM
		Description:	3x5
		Input Parameter Usage:
		 - C ( Close )
		*/

		FormulaData VAR5;
		FormulaData A5;
		FormulaData B5;
		FormulaData LONG5;
		FormulaData SHORT5;
		FormulaData VAR10;
		FormulaData A10;
		FormulaData B10;
		FormulaData LONG10;
		FormulaData SHORT10;
		FormulaData VAR15;
		FormulaData A15;
		FormulaData B15;
		FormulaData LONG15;
		FormulaData SHORT15;
		FormulaData VAR20;
		FormulaData A20;
		FormulaData B20;
		FormulaData LONG20;
		FormulaData SHORT20;
		FormulaData VAR25;
		FormulaData A25;
		FormulaData B25;
		FormulaData LONG25;
		FormulaData SHORT25;
		FormulaData VAR30;
		FormulaData A30;
		FormulaData B30;
		FormulaData LONG30;
		FormulaData SHORT30;
		FormulaData VAR35;
		FormulaData A35;
		FormulaData B35;
		FormulaData LONG35;
		FormulaData SHORT35;
		FormulaData VAR40;
		FormulaData A40;
		FormulaData B40;
		FormulaData LONG40;
		FormulaData SHORT40;
		FormulaData VAR45;
		FormulaData A45;
		FormulaData B45;
		FormulaData LONG45;
		FormulaData SHORT45;
		FormulaData VAR50;
		FormulaData A50;
		FormulaData B50;
		FormulaData LONG50;
		FormulaData SHORT50;
		FormulaData OUTPUT;
		FormulaData TOTAL;
		FormulaData TOTALA;
		FormulaData EVENT;


		// Same 7-bar ratio as in the XB50 class; changing a window length here does not change the
		// other class, so the two must be edited together to stay aligned.
		VAR5 = (SLOPELR(C, 7) / C).SetName("Var5");
		A5 = (VAR5 > MA(VAR5, 5)).SetName("A5");
		B5 = (VAR5 < MA(VAR5, 5)).SetName("B5");
		// Long5 again compares how recently the ratio rose above its 5-bar average against how
		// recently it fell below it.
		LONG5 = (BARSSINCE(A5) < BARSSINCE(B5)).SetName("Long5").SetAttrs("ColorGreen");
		SHORT5 = (BARSSINCE(A5) > BARSSINCE(B5)).SetName("Short5").SetAttrs("ColorRed");
		VAR10 = (SLOPELR(C, 14) / C).SetName("Var10");
		A10 = (VAR10 > MA(VAR10, 5)).SetName("A10");
		B10 = (VAR10 < MA(VAR10, 5)).SetName("B10");
		LONG10 = (BARSSINCE(A10) < BARSSINCE(B10)).SetName("Long10").SetAttrs("ColorGreen");
		SHORT10 = (BARSSINCE(A10) > BARSSINCE(B10)).SetName("Short10").SetAttrs("ColorRed");
		VAR15 = (SLOPELR(C, 21) / C).SetName("Var15");
		A15 = (VAR15 > MA(VAR15, 5)).SetName("A15");
		B15 = (VAR15 < MA(VAR15, 5)).SetName("B15");
		LONG15 = (BARSSINCE(A15) < BARSSINCE(B15)).SetName("Long15").SetAttrs("ColorGreen");
		SHORT15 = (BARSSINCE(A15) > BARSSINCE(B15)).SetName("Short15").SetAttrs("ColorRed");
		VAR20 = (SLOPELR(C, 28) / C).SetName("Var20");
		A20 = (VAR20 > MA(VAR20, 5)).SetName("A20");
		B20 = (VAR20 < MA(VAR20, 5)).SetName("B20");
		LONG20 = (BARSSINCE(A20) < BARSSINCE(B20)).SetName("Long20").SetAttrs("ColorGreen");
		SHORT20 = (BARSSINCE(A20) > BARSSINCE(B20)).SetName("Short20").SetAttrs("ColorRed");
		VAR25 = (SLOPELR(C, 35) / C).SetName("Var25");
		A25 = (VAR25 > MA(VAR25, 5)).SetName("A25");
		B25 = (VAR25 < MA(VAR25, 5)).SetName("B25");
		LONG25 = (BARSSINCE(A25) < BARSSINCE(B25)).SetName("Long25").SetAttrs("ColorGreen");
		SHORT25 = (BARSSINCE(A25) > BARSSINCE(B25)).SetName("Short25").SetAttrs("ColorRed");
		VAR30 = (SLOPELR(C, 42) / C).SetName("Var30");
		A30 = (VAR30 > MA(VAR30, 5)).SetName("A30");
		B30 = (VAR30 < MA(VAR30, 5)).SetName("B30");
		LONG30 = (BARSSINCE(A30) < BARSSINCE(B30)).SetName("Long30").SetAttrs("ColorGreen");
		SHORT30 = (BARSSINCE(A30) > BARSSINCE(B30)).SetName("Short30").SetAttrs("ColorRed");
		VAR35 = (SLOPELR(C, 49) / C).SetName("Var35");
		A35 = (VAR35 > MA(VAR35, 5)).SetName("A35");
		B35 = (VAR35 < MA(VAR35, 5)).SetName("B35");
		LONG35 = (BARSSINCE(A35) < BARSSINCE(B35)).SetName("Long35").SetAttrs("ColorGreen");
		SHORT35 = (BARSSINCE(A35) > BARSSINCE(B35)).SetName("Short35").SetAttrs("ColorRed");
		VAR40 = (SLOPELR(C, 56) / C).SetName("Var40");
		A40 = (VAR40 > MA(VAR40, 5)).SetName("A40");
		B40 = (VAR40 < MA(VAR40, 5)).SetName("B40");
		LONG40 = (BARSSINCE(A40) < BARSSINCE(B40)).SetName("Long40").SetAttrs("ColorGreen");
		SHORT40 = (BARSSINCE(A40) > BARSSINCE(B40)).SetName("Short40").SetAttrs("ColorRed");
		VAR45 = (SLOPELR(C, 63) / C).SetName("Var45");
		A45 = (VAR45 > MA(VAR45, 5)).SetName("A45");
		B45 = (VAR45 < MA(VAR45, 5)).SetName("B45");
		LONG45 = (BARSSINCE(A45) < BARSSINCE(B45)).SetName("Long45").SetAttrs("ColorGreen");
		SHORT45 = (BARSSINCE(A45) > BARSSINCE(B45)).SetName("Short45").SetAttrs("ColorRed");
		// The longest window, 70 bars; on early bars without enough history this ratio and
		// everything built on it depend on what SLOPELR and MA return for short data.
		VAR50 = (SLOPELR(C, 70) / C).SetName("Var50");
		A50 = (VAR50 > MA(VAR50, 5)).SetName("A50");
		B50 = (VAR50 < MA(VAR50, 5)).SetName("B50");
		LONG50 = (BARSSINCE(A50) < BARSSINCE(B50)).SetName("Long50").SetAttrs("ColorGreen");
		SHORT50 = (BARSSINCE(A50) > BARSSINCE(B50)).SetName("Short50").SetAttrs("ColorRed");
		// Same 0 to 100 score; for example, three long windows give 30.
		TOTAL = ((LONG5 + LONG10 + LONG15 + LONG20 + LONG25 + LONG30 + LONG35 + LONG40 + LONG45 + LONG50) * 10).SetName("Total").SetAttrs("Width2,ColorBlack");
		// Here the 3-bar average is the reference line for the event below, so its length sets how
		// quickly that reference follows the score.
		TOTALA = (MA(TOTAL, 3)).SetName("TotalA").SetAttrs("Width2,ColorRed");
		// Fires when the score drops below its own 3-bar average; for scores 60, 80, 80 then 50,
		// the prior average is 73.3 with the score 80 above it, and the new average is 70 with the
		// score 50 below it, so this bar is an event.
		EVENT = (CROSSBELOW(TOTAL, TOTALA)).SetName("Event").SetAttrs("ColorRed");
		// As in the XB50 class, the event series is the only output.
		OUTPUT = EVENT;

		// Packs the one output series with an empty second argument, matching the XB50 class.
		return new FormulaPackage(new FormulaData[]
		       {
			       OUTPUT
		       }, "");
	}

	/// <summary>
	/// Returns the same display name as the XB50 class, so the two are not told apart by this
	/// property.
	/// </summary>
	public override string LongName
	{
		get { return "Event"; }
	}

	/// <summary>
	/// Returns an empty description, as in the XB50 class.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}
}

}
