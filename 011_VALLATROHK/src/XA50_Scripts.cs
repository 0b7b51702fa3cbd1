/*
 * Scores each bar of the series in base.C on ten look-back lengths, 7, 14 and so on up to 70, and
 * reports an event series built from that score. For each length, Run compares LRC and MA of
 * base.C, then checks which of the two comparisons held more recently to get a 0/1 "long" flag.
 * The ten flags are summed and scaled into a Total, assuming true compares to 1 and false to 0.
 * The two classes run the same steps and differ only in the last crossing test: one uses a fixed
 * level of 50, the other a 3-bar MA of Total.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK;

/// <summary>
/// Indicator whose event fires when the ten-length Total crosses above the fixed level 50.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_XA50 : FormulaBase
{
	/// <summary>
	/// Matches the Name given to the single series that Run returns.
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

	public HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_XA50()
	{
	}

	/// <summary>
	/// Builds every series in one pass from DP. No state is kept between calls, so each call
	/// recomputes everything from the provider it is given.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Set first, ahead of every read of base.C below.
		base.DataProvider = DP;
		// A5 and B5 cannot both be true on one bar; on a bar where LRC equals MA, neither holds.
		FormulaData a5 = LRC(base.C, 7.0) > MA(base.C, 7.0);
		a5.Name = "A5";
		FormulaData b5 = LRC(base.C, 7.0) < MA(base.C, 7.0);
		b5.Name = "B5";
		// Taking BARSSINCE as the count of bars since the series was last true, Long5 holds when
		// A5 happened more recently than B5. For example, A5 three bars ago and B5 eight bars ago
		// gives 3 < 8, so Long5 is true. If both counts are equal, for instance when neither has
		// occurred yet, both Long5 and Short5 are false.
		FormulaData long5 = BARSSINCE(a5) < BARSSINCE(b5);
		long5.Name = "Long5";
		long5.SetAttrs("ColorGreen");
		// Mirror of Long5, named and coloured for display; only the Long series feed Total.
		FormulaData short5 = BARSSINCE(a5) > BARSSINCE(b5);
		short5.Name = "Short5";
		short5.SetAttrs("ColorRed");
		// The same block repeats with the length growing by 7 each time (14, 21 … 70), while the
		// name suffix grows by 5 (10, 15 … 50). The suffix is a label only, not the length.
		FormulaData a10 = LRC(base.C, 14.0) > MA(base.C, 14.0);
		a10.Name = "A10";
		FormulaData b10 = LRC(base.C, 14.0) < MA(base.C, 14.0);
		b10.Name = "b10";
		FormulaData long10 = BARSSINCE(a10) < BARSSINCE(b10);
		long10.Name = "Long10";
		long10.SetAttrs("ColorGreen");
		FormulaData short10 = BARSSINCE(a10) > BARSSINCE(b10);
		short10.Name = "Short10";
		short10.SetAttrs("ColorRed");
		FormulaData a15 = LRC(base.C, 21.0) > MA(base.C, 21.0);
		a15.Name = "A15";
		FormulaData b15 = LRC(base.C, 21.0) < MA(base.C, 21.0);
		b15.Name = "b15";
		FormulaData long15 = BARSSINCE(a15) < BARSSINCE(b15);
		long15.Name = "Long15";
		long15.SetAttrs("ColorGreen");
		FormulaData short15 = BARSSINCE(a15) > BARSSINCE(b15);
		short15.Name = "Short15";
		short15.SetAttrs("ColorRed");
		FormulaData a20 = LRC(base.C, 28.0) > MA(base.C, 28.0);
		a20.Name = "A20";
		FormulaData b20 = LRC(base.C, 28.0) < MA(base.C, 28.0);
		b20.Name = "b20";
		FormulaData long20 = BARSSINCE(a20) < BARSSINCE(b20);
		long20.Name = "Long20";
		long20.SetAttrs("ColorGreen");
		FormulaData short20 = BARSSINCE(a20) > BARSSINCE(b20);
		short20.Name = "Short20";
		short20.SetAttrs("ColorRed");
		FormulaData a25 = LRC(base.C, 35.0) > MA(base.C, 35.0);
		a25.Name = "A25";
		FormulaData b25 = LRC(base.C, 35.0) < MA(base.C, 35.0);
		b25.Name = "B25";
		FormulaData long25 = BARSSINCE(a25) < BARSSINCE(b25);
		long25.Name = "Long25";
		long25.SetAttrs("ColorGreen");
		FormulaData short25 = BARSSINCE(a25) > BARSSINCE(b25);
		short25.Name = "Short25";
		short25.SetAttrs("ColorRed");
		FormulaData a30 = LRC(base.C, 42.0) > MA(base.C, 42.0);
		a30.Name = "A30";
		FormulaData b30 = LRC(base.C, 42.0) < MA(base.C, 42.0);
		b30.Name = "b30";
		FormulaData long30 = BARSSINCE(a30) < BARSSINCE(b30);
		long30.Name = "Long30";
		long30.SetAttrs("ColorGreen");
		FormulaData short30 = BARSSINCE(a30) > BARSSINCE(b30);
		short30.Name = "Short30";
		short30.SetAttrs("ColorRed");
		FormulaData a35 = LRC(base.C, 49.0) > MA(base.C, 49.0);
		a35.Name = "A35";
		FormulaData b35 = LRC(base.C, 49.0) < MA(base.C, 49.0);
		b35.Name = "b35";
		FormulaData long35 = BARSSINCE(a35) < BARSSINCE(b35);
		long35.Name = "Long35";
		long35.SetAttrs("ColorGreen");
		FormulaData short35 = BARSSINCE(a35) > BARSSINCE(b35);
		short35.Name = "Short35";
		short35.SetAttrs("ColorRed");
		FormulaData a40 = LRC(base.C, 56.0) > MA(base.C, 56.0);
		a40.Name = "A40";
		FormulaData b40 = LRC(base.C, 56.0) < MA(base.C, 56.0);
		b40.Name = "b40";
		FormulaData long40 = BARSSINCE(a40) < BARSSINCE(b40);
		long40.Name = "Long40";
		long40.SetAttrs("ColorGreen");
		FormulaData short40 = BARSSINCE(a40) > BARSSINCE(b40);
		short40.Name = "Short40";
		short40.SetAttrs("ColorRed");
		FormulaData a45 = LRC(base.C, 63.0) > MA(base.C, 63.0);
		a45.Name = "A45";
		FormulaData b45 = LRC(base.C, 63.0) < MA(base.C, 63.0);
		b45.Name = "B45";
		FormulaData long45 = BARSSINCE(a45) < BARSSINCE(b45);
		long45.Name = "Long45";
		long45.SetAttrs("ColorGreen");
		FormulaData short45 = BARSSINCE(a45) > BARSSINCE(b45);
		short45.Name = "Short45";
		short45.SetAttrs("ColorRed");
		FormulaData a50 = LRC(base.C, 70.0) > MA(base.C, 70.0);
		a50.Name = "A50";
		FormulaData b50 = LRC(base.C, 70.0) < MA(base.C, 70.0);
		b50.Name = "B50";
		FormulaData long50 = BARSSINCE(a50) < BARSSINCE(b50);
		long50.Name = "Long50";
		long50.SetAttrs("ColorGreen");
		FormulaData short50 = BARSSINCE(a50) > BARSSINCE(b50);
		short50.Name = "Short50";
		short50.SetAttrs("ColorRed");
		// With each Long flag at 0 or 1, the sum is between 0 and 10, so Total runs from 0 to 100
		// in steps of 10. For example, six lengths long gives 6 × 10 = 60.
		FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10.0;
		total.Name = "Total";
		total.SetAttrs("Width2,ColorBlack");
		// Three-bar smoothing of Total, computed and styled here, but the event below compares
		// against the fixed 50 instead.
		FormulaData totalA = MA(total, 3.0);
		totalA.Name = "TotalA";
		totalA.SetAttrs("Width2,ColorRed");
		// True only on the bar where Total moves from at or below 50 to above it, for example from
		// 40 to 60. A bar that stays at 60 does not fire again.
		FormulaData crossEvent = CROSSABOVE(total, 50.0);
		crossEvent.Name = "Event";
		crossEvent.SetAttrs("ColorGreen");
		// Only the event series is handed back, so the named Long, Short, Total and TotalA series
		// are not part of the package.
		return new FormulaPackage(new FormulaData[1] { crossEvent }, "");
	}
}
/// <summary>
/// Indicator whose event fires when Total crosses above its own 3-bar MA, rather than above a fixed
/// level.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_LANDANIX : FormulaBase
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

	public HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_LANDANIX()
	{
	}

	/// <summary>
	/// Steps up to TotalA repeat the XA50 Run line for line; only the crossing test that follows
	/// differs.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		base.DataProvider = DP;
		// Same per-length comparisons and Long flags as above, for lengths 7 through 70 in steps
		// of 7.
		FormulaData a5 = LRC(base.C, 7.0) > MA(base.C, 7.0);
		a5.Name = "A5";
		FormulaData b5 = LRC(base.C, 7.0) < MA(base.C, 7.0);
		b5.Name = "B5";
		FormulaData long5 = BARSSINCE(a5) < BARSSINCE(b5);
		long5.Name = "Long5";
		long5.SetAttrs("ColorGreen");
		FormulaData short5 = BARSSINCE(a5) > BARSSINCE(b5);
		short5.Name = "Short5";
		short5.SetAttrs("ColorRed");
		FormulaData a10 = LRC(base.C, 14.0) > MA(base.C, 14.0);
		a10.Name = "A10";
		FormulaData b10 = LRC(base.C, 14.0) < MA(base.C, 14.0);
		b10.Name = "b10";
		FormulaData long10 = BARSSINCE(a10) < BARSSINCE(b10);
		long10.Name = "Long10";
		long10.SetAttrs("ColorGreen");
		FormulaData short10 = BARSSINCE(a10) > BARSSINCE(b10);
		short10.Name = "Short10";
		short10.SetAttrs("ColorRed");
		FormulaData a15 = LRC(base.C, 21.0) > MA(base.C, 21.0);
		a15.Name = "A15";
		FormulaData b15 = LRC(base.C, 21.0) < MA(base.C, 21.0);
		b15.Name = "b15";
		FormulaData long15 = BARSSINCE(a15) < BARSSINCE(b15);
		long15.Name = "Long15";
		long15.SetAttrs("ColorGreen");
		FormulaData short15 = BARSSINCE(a15) > BARSSINCE(b15);
		short15.Name = "Short15";
		short15.SetAttrs("ColorRed");
		FormulaData a20 = LRC(base.C, 28.0) > MA(base.C, 28.0);
		a20.Name = "A20";
		FormulaData b20 = LRC(base.C, 28.0) < MA(base.C, 28.0);
		b20.Name = "b20";
		FormulaData long20 = BARSSINCE(a20) < BARSSINCE(b20);
		long20.Name = "Long20";
		long20.SetAttrs("ColorGreen");
		FormulaData short20 = BARSSINCE(a20) > BARSSINCE(b20);
		short20.Name = "Short20";
		short20.SetAttrs("ColorRed");
		FormulaData a25 = LRC(base.C, 35.0) > MA(base.C, 35.0);
		a25.Name = "A25";
		FormulaData b25 = LRC(base.C, 35.0) < MA(base.C, 35.0);
		b25.Name = "B25";
		FormulaData long25 = BARSSINCE(a25) < BARSSINCE(b25);
		long25.Name = "Long25";
		long25.SetAttrs("ColorGreen");
		FormulaData short25 = BARSSINCE(a25) > BARSSINCE(b25);
		short25.Name = "Short25";
		short25.SetAttrs("ColorRed");
		FormulaData a30 = LRC(base.C, 42.0) > MA(base.C, 42.0);
		a30.Name = "A30";
		FormulaData b30 = LRC(base.C, 42.0) < MA(base.C, 42.0);
		b30.Name = "b30";
		FormulaData long30 = BARSSINCE(a30) < BARSSINCE(b30);
		long30.Name = "Long30";
		long30.SetAttrs("ColorGreen");
		FormulaData short30 = BARSSINCE(a30) > BARSSINCE(b30);
		short30.Name = "Short30";
		short30.SetAttrs("ColorRed");
		FormulaData a35 = LRC(base.C, 49.0) > MA(base.C, 49.0);
		a35.Name = "A35";
		FormulaData b35 = LRC(base.C, 49.0) < MA(base.C, 49.0);
		b35.Name = "b35";
		FormulaData long35 = BARSSINCE(a35) < BARSSINCE(b35);
		long35.Name = "Long35";
		long35.SetAttrs("ColorGreen");
		FormulaData short35 = BARSSINCE(a35) > BARSSINCE(b35);
		short35.Name = "Short35";
		short35.SetAttrs("ColorRed");
		FormulaData a40 = LRC(base.C, 56.0) > MA(base.C, 56.0);
		a40.Name = "A40";
		FormulaData b40 = LRC(base.C, 56.0) < MA(base.C, 56.0);
		b40.Name = "b40";
		FormulaData long40 = BARSSINCE(a40) < BARSSINCE(b40);
		long40.Name = "Long40";
		long40.SetAttrs("ColorGreen");
		FormulaData short40 = BARSSINCE(a40) > BARSSINCE(b40);
		short40.Name = "Short40";
		short40.SetAttrs("ColorRed");
		FormulaData a45 = LRC(base.C, 63.0) > MA(base.C, 63.0);
		a45.Name = "A45";
		FormulaData b45 = LRC(base.C, 63.0) < MA(base.C, 63.0);
		b45.Name = "B45";
		FormulaData long45 = BARSSINCE(a45) < BARSSINCE(b45);
		long45.Name = "Long45";
		long45.SetAttrs("ColorGreen");
		FormulaData short45 = BARSSINCE(a45) > BARSSINCE(b45);
		short45.Name = "Short45";
		short45.SetAttrs("ColorRed");
		FormulaData a50 = LRC(base.C, 70.0) > MA(base.C, 70.0);
		a50.Name = "A50";
		FormulaData b50 = LRC(base.C, 70.0) < MA(base.C, 70.0);
		b50.Name = "B50";
		FormulaData long50 = BARSSINCE(a50) < BARSSINCE(b50);
		long50.Name = "Long50";
		long50.SetAttrs("ColorGreen");
		FormulaData short50 = BARSSINCE(a50) > BARSSINCE(b50);
		short50.Name = "Short50";
		short50.SetAttrs("ColorRed");
		// Same 0–100 scale as above: ten flags, each 0 or 1, times 10.
		FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * 10.0;
		total.Name = "Total";
		total.SetAttrs("Width2,ColorBlack");
		// This smoothed line is the reference for the event, so its 3-bar length controls how
		// quickly the event reacts to a change in Total.
		FormulaData totalA = MA(total, 3.0);
		totalA.Name = "TotalA";
		totalA.SetAttrs("Width2,ColorRed");
		// Fires when Total rises from at or below TotalA to above it. For example, Total going 40,
		// 40, 70 gives TotalA 50 on the last bar, and 70 > 50 while the prior bar had 40 ≤ TotalA.
		FormulaData crossEvent = CROSSABOVE(total, totalA);
		crossEvent.Name = "Event";
		crossEvent.SetAttrs("ColorGreen");
		// As in the XA50 class, only the single event series is returned, with an empty second
		// argument.
		return new FormulaPackage(new FormulaData[1] { crossEvent }, "");
	}
}
