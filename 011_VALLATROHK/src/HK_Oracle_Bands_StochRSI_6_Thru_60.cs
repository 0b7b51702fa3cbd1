/*
 * Builds a chart indicator that tests ten stochastic RSI series, with periods 6 through 60 in
 * steps of 6, against a 0.5 midpoint and shows the result in two ways. Each test becomes a 0/1
 * flag, and the flags are summed and scaled by 10 into a 0–100 Total line with a 3-bar moving
 * average. The same flags also paint ten stacked strips between fixed levels running from 100 down
 * to 0. There is one strip per period, with the longest period at the top, and each strip is
 * filled with one brush when its flag is 1 and another when it is 0. All of this is done in a
 * single Run call, which returns every plotted series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// Has no fields; every series is a local built fresh on each Run, so nothing carries over between
/// calls.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_StochRSI_6_Thru_60 : FormulaBase
{
	public HK_Oracle_Bands_StochRSI_6_Thru_60()
	{
	}

	/// <summary>
	/// Builds the series in dependency order: RSI, then stochastic RSI, then the fixed band levels,
	/// the flags, Total, and finally the per-strip tracks and fills. Each later series is an
	/// expression over earlier ones, so moving a block above what it uses will not compile.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Stores the provider on the base class before any price series such as CLOSE is requested
		// below.
		this.DataProvider = DP;

		// The numeric suffix in these names is not the period: WRSI5 uses 6 bars, WRSI10 uses 12,
		// and so on up to WRSI50 with 60 bars.
		FormulaData wrsi5 = base.RSI(base.CLOSE, 6.0);
		wrsi5.Name = "WRSI5";
		// Rescales RSI to its position within its own low–high range over the same 6-bar window,
		// giving 0 at the window low and 1 at the window high. For example, RSI 40 with a window
		// low of 30 and a high of 70 gives (40-30)/(70-30) = 0.25.
		FormulaData stochrsi5 = (wrsi5 - FormulaBase.LLV(wrsi5, 6.0)) / (FormulaBase.HHV(wrsi5, 6.0) - FormulaBase.LLV(wrsi5, 6.0));
		stochrsi5.Name = "STOCHRSI5";
		FormulaData wrsi10 = base.RSI(base.CLOSE, 12.0);
		wrsi10.Name = "WRSI10";
		FormulaData stochrsi10 = (wrsi10 - FormulaBase.LLV(wrsi10, 12.0)) / (FormulaBase.HHV(wrsi10, 12.0) - FormulaBase.LLV(wrsi10, 12.0));
		stochrsi10.Name = "STOCHRSI10";
		FormulaData wrsi15 = base.RSI(base.CLOSE, 18.0);
		wrsi15.Name = "WRSI15";
		FormulaData stochrsi15 = (wrsi15 - FormulaBase.LLV(wrsi15, 18.0)) / (FormulaBase.HHV(wrsi15, 18.0) - FormulaBase.LLV(wrsi15, 18.0));
		stochrsi15.Name = "STOCHRSI15";
		FormulaData wrsi20 = base.RSI(base.CLOSE, 24.0);
		wrsi20.Name = "WRSI20";
		FormulaData stochrsi20 = (wrsi20 - FormulaBase.LLV(wrsi20, 24.0)) / (FormulaBase.HHV(wrsi20, 24.0) - FormulaBase.LLV(wrsi20, 24.0));
		stochrsi20.Name = "STOCHRSI20";
		FormulaData wrsi25 = base.RSI(base.CLOSE, 30.0);
		wrsi25.Name = "WRSI25";
		FormulaData stochrsi25 = (wrsi25 - FormulaBase.LLV(wrsi25, 30.0)) / (FormulaBase.HHV(wrsi25, 30.0) - FormulaBase.LLV(wrsi25, 30.0));
		stochrsi25.Name = "STOCHRSI25";
		FormulaData wrsi30 = base.RSI(base.CLOSE, 36.0);
		wrsi30.Name = "WRSI30";
		FormulaData stochrsi30 = (wrsi30 - FormulaBase.LLV(wrsi30, 36.0)) / (FormulaBase.HHV(wrsi30, 36.0) - FormulaBase.LLV(wrsi30, 36.0));
		stochrsi30.Name = "STOCHRSI30";
		FormulaData wrsi35 = base.RSI(base.CLOSE, 42.0);
		wrsi35.Name = "WRSI35";
		FormulaData stochrsi35 = (wrsi35 - FormulaBase.LLV(wrsi35, 42.0)) / (FormulaBase.HHV(wrsi35, 42.0) - FormulaBase.LLV(wrsi35, 42.0));
		stochrsi35.Name = "STOCHRSI35";
		FormulaData wrsi40 = base.RSI(base.CLOSE, 48.0);
		wrsi40.Name = "WRSI40";
		FormulaData stochrsi40 = (wrsi40 - FormulaBase.LLV(wrsi40, 48.0)) / (FormulaBase.HHV(wrsi40, 48.0) - FormulaBase.LLV(wrsi40, 48.0));
		stochrsi40.Name = "STOCHRSI40";
		FormulaData wrsi45 = base.RSI(base.CLOSE, 54.0);
		wrsi45.Name = "WRSI45";
		FormulaData stochrsi45 = (wrsi45 - FormulaBase.LLV(wrsi45, 54.0)) / (FormulaBase.HHV(wrsi45, 54.0) - FormulaBase.LLV(wrsi45, 54.0));
		stochrsi45.Name = "STOCHRSI45";
		// The last and longest pair uses a 60-bar window. It feeds the A50 flag and the top strip.
		FormulaData wrsi50 = base.RSI(base.CLOSE, 60.0);
		wrsi50.Name = "WRSI50";
		FormulaData stochrsi50 = (wrsi50 - FormulaBase.LLV(wrsi50, 60.0)) / (FormulaBase.HHV(wrsi50, 60.0) - FormulaBase.LLV(wrsi50, 60.0));
		stochrsi50.Name = "STOCHRSI50";

		// These three constants fix the strip layout. Changing any of them moves every band level,
		// and total stays on a separate 0–100 scale.
		FormulaData width = 11.0;
		width.Name = "width";
		FormulaData lowest = 0.0;
		lowest.Name = "lowest";
		FormulaData highest = 110.0;
		highest.Name = "highest";

		// (110 - 0) / 11 = 10, so each strip is 10 units tall.
		FormulaData BandWidth = (highest - lowest) / width;
		BandWidth.Name = "BandWidth";
		
		// band1 = 110 - 10 = 100. Each following band steps down by another 10.
		FormulaData band1 = highest - BandWidth;
		band1.Name = "band1";
		band1.SetAttrs("Width2,ColorBlack");
		
		FormulaData band2 = band1 - BandWidth;
		band2.Name = "band2";
		band2.SetAttrs("Width2,ColorBlack");
		
		FormulaData band3 = band2 - BandWidth;
		band3.Name = "band3";
		band3.SetAttrs("Width2,ColorBlack");
		
		FormulaData band4 = band3 - BandWidth;
		band4.Name = "band4";
		band4.SetAttrs("Width2,ColorBlack");
		
		FormulaData band5 = band4 - BandWidth;
		band5.Name = "band5";
		band5.SetAttrs("Width2,ColorBlack");
		
		FormulaData band6 = band5 - BandWidth;
		band6.Name = "band6";
		band6.SetAttrs("Width2,ColorBlack");
		
		FormulaData band7 = band6 - BandWidth;
		band7.Name = "band7";
		band7.SetAttrs("Width2,ColorBlack");
		
		FormulaData band8 = band7 - BandWidth;
		band8.Name = "band8";
		band8.SetAttrs("Width2,ColorBlack");
		
		FormulaData band9 = band8 - BandWidth;
		band9.Name = "band9";
		band9.SetAttrs("Width2,ColorBlack");
		
		FormulaData band10 = band9 - BandWidth;
		band10.Name = "band10";
		band10.SetAttrs("Width2,ColorBlack");
		
		// band11 = 100 - 10*10 = 0, so the eleven levels 100, 90, …, 0 bound exactly ten strips,
		// one per flag.
		FormulaData band11 = band10 - BandWidth;
		band11.Name = "band11";
		band11.SetAttrs("Width2,ColorBlack");

		FormulaData typ = (base.HIGH + base.LOW + base.CLOSE) / 3.0;
		typ.Name = "TYP";
		
		// A value of exactly 0.5 counts as 1. An RSI of 40 in a 30–70 window gives 0.25, which
		// yields 0.
		FormulaData a5 = FormulaBase.IF((stochrsi5 >= 0.5), 1.0, 0.0);
		a5.Name = "A5";
		FormulaData a10 = FormulaBase.IF((stochrsi10 >= 0.5), 1.0, 0.0);
		a10.Name = "A10";
		FormulaData a15 = FormulaBase.IF((stochrsi15 >= 0.5), 1.0, 0.0);
		a15.Name = "A15";
		FormulaData a20 = FormulaBase.IF((stochrsi20 >= 0.5), 1.0, 0.0);
		a20.Name = "A20";
		FormulaData a25 = FormulaBase.IF((stochrsi25 >= 0.5), 1.0, 0.0);
		a25.Name = "A25";
		FormulaData a30 = FormulaBase.IF((stochrsi30 >= 0.5), 1.0, 0.0);
		a30.Name = "A30";
		FormulaData a35 = FormulaBase.IF((stochrsi35 >= 0.5), 1.0, 0.0);
		a35.Name = "A35";
		FormulaData a40 = FormulaBase.IF((stochrsi40 >= 0.5), 1.0, 0.0);
		a40.Name = "A40";
		FormulaData a45 = FormulaBase.IF((stochrsi45 >= 0.5), 1.0, 0.0);
		a45.Name = "A45";
		FormulaData a50 = FormulaBase.IF((stochrsi50 >= 0.5), 1.0, 0.0);
		a50.Name = "A50";

		// Counts how many of the ten stochastic RSI series are at or above 0.5 on each bar, giving
		// a whole number from 0 to 10.
		FormulaData combine = a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50;
		
		// Scaling by 10 matches the strip spacing. For example, 7 set flags give Total = 70, which
		// lies on band4.
		FormulaData total = combine * 10;
		total.Name = "Total";
		total.SetAttrs("Width2,ColorBlack");
		
		// Averages the last 3 Total values. For example, 60, 70 and 80 give 70.
		FormulaData totalma = FormulaBase.MA(total, 3.0);
		totalma.Name = "TotalA";
		totalma.SetAttrs("Width2,ColorRed");

		#region A50
		// When A50 is 1, track1 is the upper level (band1 = 100) and track2 the lower (band2 =
		// 90). When A50 is 0, the two swap. Either way, the pair spans the same 90–100 strip, and
		// only their order reflects the flag.
		FormulaData track1_a50 = FormulaBase.IF(a50 == 1, band1, band2);
		track1_a50.Name = "track1_AR50";
		track1_a50.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a50 = FormulaBase.IF(a50 == 1, band2, band1);
		track2_a50.Name = "track2_AR50";
		track2_a50.SetAttrs("width2,ColorBlack");
		
		// Fills between the two tracks on bars where A50 is 1. The fill below uses the opposite
		// condition with a different brush, so every bar in the strip gets exactly one of the two
		// fills.
		FormulaData fillrgn_a50 = base.FILLRGN(a50 == 1, track1_a50, track2_a50);
		fillrgn_a50.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a502 = base.FILLRGN(a50 == 0, track1_a50, track2_a50);
		filrgn_a502.SetAttrs("Brush#70800000");
		#endregion
		
		#region A45
		// Same pattern one strip lower, between band2 (90) and band3 (80), driven by the 54-bar
		// flag A45.
		FormulaData track1_a45 = FormulaBase.IF(a45 == 1, band2, band3);
		track1_a45.Name = "track1_AR45";
		track1_a45.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a45 = FormulaBase.IF(a45 == 1, band3, band2);
		track2_a45.Name = "track2_AR45";
		track2_a45.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a45 = base.FILLRGN(a45 == 1, track1_a45, track2_a45);
		fillrgn_a45.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a452 = base.FILLRGN(a45 == 0, track1_a45, track2_a45);
		filrgn_a452.SetAttrs("Brush#70800000");
		#endregion

		#region A40
		FormulaData track1_a40 = FormulaBase.IF(a40 == 1, band3, band4);
		track1_a40.Name = "track1_AR40";
		track1_a40.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a40 = FormulaBase.IF(a40 == 1, band4, band3);
		track2_a40.Name = "track2_AR40";
		track2_a40.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a40 = base.FILLRGN(a40 == 1, track1_a40, track2_a40);
		fillrgn_a40.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a402 = base.FILLRGN(a40 == 0, track1_a40, track2_a40);
		filrgn_a402.SetAttrs("Brush#70800000");
		#endregion

		#region A35
		FormulaData track1_a35 = FormulaBase.IF(a35 == 1, band4, band5);
		track1_a35.Name = "track1_AR35";
		track1_a35.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a35 = FormulaBase.IF(a35 == 1, band5, band4);
		track2_a35.Name = "track2_AR35";
		track2_a35.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a35 = base.FILLRGN(a35 == 1, track1_a35, track2_a35);
		fillrgn_a35.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a352 = base.FILLRGN(a35 == 0, track1_a35, track2_a35);
		filrgn_a352.SetAttrs("Brush#70800000");
		#endregion

		#region A30
		FormulaData track1_a30 = FormulaBase.IF(a30 == 1, band5, band6);
		track1_a30.Name = "track1_AR30";
		track1_a30.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a30 = FormulaBase.IF(a30 == 1, band6, band5);
		track2_a30.Name = "track2_AR30";
		track2_a30.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a30 = base.FILLRGN(a30 == 1, track1_a30, track2_a30);
		fillrgn_a30.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a302 = base.FILLRGN(a30 == 0, track1_a30, track2_a30);
		filrgn_a302.SetAttrs("Brush#70800000");
		#endregion

		#region A25
		// Strip between band6 (50) and band7 (40), driven by the 30-bar flag A25.
		FormulaData track1_a25 = FormulaBase.IF(a25 == 1, band6, band7);
		track1_a25.Name = "track1_AR25";
		track1_a25.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a25 = FormulaBase.IF(a25 == 1, band7, band6);
		track2_a25.Name = "track2_AR25";
		track2_a25.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a25 = base.FILLRGN(a25 == 1, track1_a25, track2_a25);
		fillrgn_a25.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a252 = base.FILLRGN(a25 == 0, track1_a25, track2_a25);
		filrgn_a252.SetAttrs("Brush#70800000");
		#endregion

		#region A20
		FormulaData track1_a20 = FormulaBase.IF(a20 == 1, band7, band8);
		track1_a20.Name = "track1_AR20";
		track1_a20.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a20 = FormulaBase.IF(a20 == 1, band8, band7);
		track2_a20.Name = "track2_AR20";
		track2_a20.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a20 = base.FILLRGN(a20 == 1, track1_a20, track2_a20);
		fillrgn_a20.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a202 = base.FILLRGN(a20 == 0, track1_a20, track2_a20);
		filrgn_a202.SetAttrs("Brush#70800000");
		#endregion

		#region A15
		FormulaData track1_a15 = FormulaBase.IF(a15 == 1, band8, band9);
		track1_a15.Name = "track1_AR15";
		track1_a15.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a15 = FormulaBase.IF(a15 == 1, band9, band8);
		track2_a15.Name = "track2_AR15";
		track2_a15.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a15 = base.FILLRGN(a15 == 1, track1_a15, track2_a15);
		fillrgn_a15.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a152 = base.FILLRGN(a15 == 0, track1_a15, track2_a15);
		filrgn_a152.SetAttrs("Brush#70800000");
		#endregion

		#region A10
		FormulaData track1_a10 = FormulaBase.IF(a10 == 1, band9, band10);
		track1_a10.Name = "track1_AR10";
		track1_a10.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a10 = FormulaBase.IF(a10 == 1, band10, band9);
		track2_a10.Name = "track2_AR10";
		track2_a10.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a10 = base.FILLRGN(a10 == 1, track1_a10, track2_a10);
		fillrgn_a10.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a102 = base.FILLRGN(a10 == 0, track1_a10, track2_a10);
		filrgn_a102.SetAttrs("Brush#70800000");
		#endregion

		#region A5
		// Bottom strip, between band10 (10) and band11 (0), driven by the shortest 6-bar flag A5.
		FormulaData track1_a5 = FormulaBase.IF(a5 == 1, band10, band11);
		track1_a5.Name = "track1_AR5";
		track1_a5.SetAttrs("width2,ColorBlack");
		
		FormulaData track2_a5 = FormulaBase.IF(a5 == 1, band11, band10);
		track2_a5.Name = "track2_AR5";
		track2_a5.SetAttrs("width2,ColorBlack");
		
		FormulaData fillrgn_a5 = base.FILLRGN(a5 == 1, track1_a5, track2_a5);
		fillrgn_a5.SetAttrs("Brush#70008000");
		
		FormulaData filrgn_a52 = base.FILLRGN(a5 == 0, track1_a5, track2_a5);
		filrgn_a52.SetAttrs("Brush#70800000");
		#endregion
		
		// Calls SETTEXTVISIBLE with false on all twenty track series. Total and TotalA are not
		// passed here.
		base.SETTEXTVISIBLE(track1_a5, false);
		base.SETTEXTVISIBLE(track2_a5, false);

		base.SETTEXTVISIBLE(track1_a10, false);
		base.SETTEXTVISIBLE(track2_a10, false);

		base.SETTEXTVISIBLE(track1_a15, false);
		base.SETTEXTVISIBLE(track2_a15, false);

		base.SETTEXTVISIBLE(track1_a20, false);
		base.SETTEXTVISIBLE(track2_a20, false);

		base.SETTEXTVISIBLE(track1_a25, false);
		base.SETTEXTVISIBLE(track2_a25, false);

		base.SETTEXTVISIBLE(track1_a30, false);
		base.SETTEXTVISIBLE(track2_a30, false);

		base.SETTEXTVISIBLE(track1_a35, false);
		base.SETTEXTVISIBLE(track2_a35, false);

		base.SETTEXTVISIBLE(track1_a40, false);
		base.SETTEXTVISIBLE(track2_a40, false);

		base.SETTEXTVISIBLE(track1_a45, false);
		base.SETTEXTVISIBLE(track2_a45, false);

		base.SETTEXTVISIBLE(track1_a50, false);
		base.SETTEXTVISIBLE(track2_a50, false);
		
		// Order in the array: Total and TotalA first, then four series per strip from A50 down to
		// A5: track1, track2, the fill for flag 1, and the fill for flag 0. Band levels, flags and
		// stochastic RSI values are not returned directly and reach the chart only through these.
		return new FormulaPackage(new FormulaData[] { total, totalma, track1_a50, track2_a50, fillrgn_a50,
			filrgn_a502, track1_a45, track2_a45, fillrgn_a45, filrgn_a452, track1_a40, track2_a40, fillrgn_a40,
			filrgn_a402, track1_a35, track2_a35, fillrgn_a35, filrgn_a352, track1_a30, track2_a30, fillrgn_a30,
			filrgn_a302, track1_a25, track2_a25, fillrgn_a25, filrgn_a252, track1_a20, track2_a20, fillrgn_a20,
			filrgn_a202, track1_a15, track2_a15, fillrgn_a15, filrgn_a152, track1_a10, track2_a10, fillrgn_a10,
			filrgn_a102, track1_a5, track2_a5, fillrgn_a5, filrgn_a52 }, "");
	}
	/// <summary>
	/// The returned name "Bands" differs from the class name. The description is left empty.
	/// </summary>
	public override string LongName => "Bands";
	public override string Description => "";
}
