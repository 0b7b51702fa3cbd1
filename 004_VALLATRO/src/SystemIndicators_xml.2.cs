/*
 * Defines chart indicators, each a FormulaBase subclass whose Run stores the given data provider,
 * picks the main price pane or a sub pane, builds named series from price and volume arithmetic,
 * and returns the series to plot in a FormulaPackage. Run reads its settings from the public
 * double fields, which the constructors pair with AddParam entries. The classes share no state;
 * each works only from the bars of the provider passed to Run. The anchored VWAP variants differ
 * only in the per-bar condition that marks the anchor, and several band indicators rebuild the
 * same moving average and deviation bands before deriving their one output.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	#region System Indicators
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVWAP : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public AVWAP()
		{
			AddParam("N",  "10",  "1",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// ISLASTVALUE(C) is true only on the final bar. Shifting it by the negative offset -(N
			// - 1) reads N - 1 bars ahead, so START is true on the bar N - 1 before the last.
			// Example: with 100 bars (indexes 0 to 99) and N = 10, START is true at bar 90, so the
			// anchored span is the final 10 bars. N = 1 gives an offset of zero and anchors on the
			// last bar itself.
			FormulaData START = REF(ISLASTVALUE(C), -(N - 1));
			START.Name = "START";
			
			// The anchor is passed as a per-bar condition series rather than a bar index; per the
			// Description, the VWAP is measured from the bar where that condition holds.
			FormulaData VWAP = AVWAP(START);
			VWAP.Name = "VWAP";
			VWAP.SetAttrs("width2");
			
			return new FormulaPackage(new FormulaData[] {
				VWAP
			}, "");
		}
		
		/// <summary>
		/// All five anchored VWAP classes return this same long name, so only Description tells
		/// them apart.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Anchored VWAP";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Anchored VWAP. The anchor is set N bars prior to the end of the chart.";
			}
		}
	}
		
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVWAP_CONTINUOUS : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public AVWAP_CONTINUOUS()
		{
			AddParam("N",  "10",  "1",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Typical price per bar, the mean of high, low and close.
			FormulaData TYP = (H + L + C) / 3;
			TYP.Name = "TYP";
			
			FormulaData PV = TYP * V;
			PV.Name = "PV";
			
			// There is no fixed anchor here: both sums cover a rolling window of the last N bars,
			// so the window start moves forward one bar with each new bar.
			FormulaData CUMVOL = SUM(V, N);
			CUMVOL.Name = "CUMVOL";
			
			FormulaData CUMPV = SUM(PV, N);
			CUMPV.Name = "CUMPV";
			
			// Volume-weighted mean of typical price over the window. Example: N = 2, with typical
			// price 10 on volume 100 and then 12 on volume 300, gives (1000 + 3600) / 400 = 11.5.
			// If every volume in the window is zero the divisor is zero.
			FormulaData VWAP = CUMPV / CUMVOL;
			VWAP.Name = "VWAP";
			VWAP.SetAttrs("width2");
			
			return new FormulaPackage(new FormulaData[] {
				VWAP
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Anchored VWAP";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Anchored VWAP continuously calculated. Anchor is a configured number of bars from current bar.";
			}
		}
	}
		
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVWAP_STARTOFWEEK : FormulaBase
	{
		
		public AVWAP_STARTOFWEEK()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// WEEKOFYEAR differs from its value one bar back only on the first bar of a new week
			// number, so the anchor condition fires once per week and the line restarts there.
			FormulaData VWAP = AVWAP(WEEKOFYEAR != REF(WEEKOFYEAR, 1));
			VWAP.Name = "VWAP";
			VWAP.SetAttrs("width2");
			
			return new FormulaPackage(new FormulaData[] {
				VWAP
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Anchored VWAP";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Anchored VWAP. Anchor is set on the first bar of the week.";
			}
		}
	}
		
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVWAP_STARTOFMONTH : FormulaBase
	{
		
		public AVWAP_STARTOFMONTH()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Same pattern with MONTH: the comparison is true on the first bar whose month differs
			// from the previous bar's, so the VWAP restarts each month.
			FormulaData VWAP = AVWAP(MONTH != REF(MONTH, 1));
			VWAP.Name = "VWAP";
			VWAP.SetAttrs("width2");
			
			return new FormulaPackage(new FormulaData[] {
				VWAP
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Anchored VWAP";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Anchored VWAP. Anchor is set on the first bar of the month.";
			}
		}
	}
		
	[UserCategory("Price Volume Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVWAP_AFTEREARNINGS : FormulaBase
	{
		
		public AVWAP_AFTEREARNINGS()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// The anchor condition comes straight from EARNINGS_FIRST_BAR_AFTER() with no further
			// test, so the reset points depend entirely on that call.
			FormulaData VWAP = AVWAP(EARNINGS_FIRST_BAR_AFTER());
			VWAP.Name = "VWAP";
			VWAP.SetAttrs("width2");
			
			return new FormulaPackage(new FormulaData[] {
				VWAP
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Anchored VWAP";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Anchored VWAP. Anchor is set on the first bar after earnings are released.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class BB : FormulaBase
	{
		#region Linker
		/// <summary>
		/// N is the window in bars for both the average and the deviation; P is how many deviations
		/// each band sits from the middle.
		/// </summary>
		public double N;
		public double P;
		#endregion
		
		public BB()
		{
			AddParam("N",  "20",  "5",  "300",  "", FormulaParamType.PERIOD);
			AddParam("P",  "2",  "0.1",  "10",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Middle band: simple moving average of close over N bars.
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			
			// STDP is the population standard deviation of close over the same N bars. Example: N
			// = 3 with closes 9, 10, 11 gives MID 10 and STDP about 0.816, so with P = 2 UPPER is
			// about 11.63.
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			
			// Mirror of UPPER, so the bands stay symmetric about MID; when all N closes are equal,
			// both bands collapse onto MID. In the example LOWER is about 8.37.
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			
			return new FormulaPackage(new FormulaData[] {
				MID,
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Bollinger Bands";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The Bollinger Bands were developed by John Bollinger and are primarily used for presenting the volatility of the stock in an easy to view form. By definition prices are high at the upper band and low at the lower band. Bollinger Bands consist of a set of three curves drawn in relation to the stock price. The middle band is a Simple Moving Average (SMA) used to measure of the intermediate-term trend that serves as the base for the upper band and lower band. The interval between the upper and lower bands and the middle band is determined by volatility, typically the standard deviation of the same data that were used for the average. The default parameters are 20 periods and two Standard Deviations.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class PP : FormulaBase
	{
		
		public PP()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// The pivot and all six levels use the same bar's high, low and close, so each bar
			// gets its own set of levels. Example: H 12, L 8, C 10 give Pivot 10, R1 12, R2 14, R3
			// 16, S1 8, S2 6, S3 4.
			FormulaData Pivot = (HIGH + LOW + CLOSE) / 3;
			Pivot.Name = "Pivot";
			
			// R1 mirrors the low through the pivot, so R1 - Pivot equals Pivot - L; S1 below does
			// the same with the high.
			FormulaData R1 = 2 * Pivot - L;
			R1.Name = "R1";
			
			// R2 and S2 sit one full bar range (H - L) above and below the pivot.
			FormulaData R2 = Pivot + (H - L);
			R2.Name = "R2";
			
			// R3 adds twice the pivot's distance from the low onto the high; S3 subtracts twice
			// the pivot's distance from the high off the low.
			FormulaData R3 = H + 2 * (Pivot - L);
			R3.Name = "R3";
			
			FormulaData S1 = 2 * Pivot - H;
			S1.Name = "S1";
			
			FormulaData S2 = Pivot - (H - L);
			S2.Name = "S2";
			
			FormulaData S3 = L - 2 * (H - Pivot);
			S3.Name = "S3";
			
			return new FormulaPackage(new FormulaData[] {
				Pivot,
				R1,
				R2,
				R3,
				S1,
				S2,
				S3
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Pivot Points";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Pivot Points is an indicator that is used to predict resistance and  support levels for a stock. If the market rises to a resistance pivot (R1,  R2 , R3), it might be a turnaround point. If the market increases above a resistance pivot, that becomes a new support level if the stock retraces.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class ENV : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public ENV()
		{
			AddParam("N",  "14",  "2",  "300",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Band offset is fixed at 6% of the average on each side; N changes only the averaging
			// window. Example: an average of 100 gives UPPER 106 and LOWER 94.
			FormulaData UPPER = MA(CLOSE, N) * 1.06;
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MA(CLOSE, N) * 0.94;
			LOWER.Name = "LOWER";
			
			return new FormulaPackage(new FormulaData[] {
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Envelope";
			}
		}
		
		public override string Description
		{
			get
			{
				return "An envelope is comprised of a single moving average shifted above and below the close price by a fixed amount.\n\n";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=false)]
	public class BBWidth : FormulaBase
	{
		#region Linker
		public double N;
		public double P;
		#endregion
		
		public BBWidth()
		{
			AddParam("N",  "20",  "1",  "100",  "", FormulaParamType.PERIOD);
			AddParam("P",  "2",  "0.1",  "100",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			// Upper minus lower Bollinger band reduces to 2·P·STDP, so the middle band drops out
			// and is not computed. Example: STDP 0.816 with P = 2 gives a width of about 3.27.
			FormulaData Width = P * STDP(CLOSE, N) * 2;
			
			return new FormulaPackage(new FormulaData[] {
				Width
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Bollinger Band Width";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The Bollinger Band Width indicator displays the absolute width of the Bollinger Bands. When the Bollinger Band Width increases in value, it indicates that the volatility of the underlying stock has also increased.\n";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class KeltnerChannelEMA : FormulaBase
	{
		#region Linker
		public double LENGTH;
		public double FACTOR;
		#endregion
		
		public KeltnerChannelEMA()
		{
			AddParam("Length",  "20",  "1",  "100",  "", FormulaParamType.PERIOD);
			AddParam("Factor",  "1.5",  "0",  "100",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			FormulaData SHIFT = FACTOR * ATR(LENGTH);
			SHIFT.Name = "Shift";
			
			// The channel is centred on an exponential moving average of close over the same
			// LENGTH.
			FormulaData AVG = EMA(C, LENGTH);
			AVG.Name = "Avg";
			
			FormulaData UPPER = AVG + SHIFT;
			UPPER.Name = "Upper";
			
			FormulaData LOWER = AVG - SHIFT;
			LOWER.Name = "Lower";
			
			// Only the two channel lines go into the package.
			return new FormulaPackage(new FormulaData[] {
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Keltner channel";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The Keltner channel indicator shows a central moving average line plus channel lines at a distance avove and below. The indicator is named afer Chester W.  Keltner who described it in his 1960 book \"How To Make Money in Commodities\". Keltner called this indicator the Ten-Day moving average trading rule. His intention was to regard a close above the upper line as a strong bullish signal, and below the lower line as a strong bearish signal.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class KeltnerChannelSMA : FormulaBase
	{
		#region Linker
		public double LENGTH;
		public double FACTOR;
		#endregion
		
		public KeltnerChannelSMA()
		{
			AddParam("Length",  "20",  "1",  "100",  "", FormulaParamType.PERIOD);
			AddParam("Factor",  "1.5",  "0",  "100",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			FormulaData SHIFT = FACTOR * ATR(LENGTH);
			SHIFT.Name = "Shift";
			
			// Same channel as KeltnerChannelEMA but centred on a simple moving average, and here
			// the centre line is returned along with both channel lines.
			FormulaData AVG = MA(C, LENGTH);
			AVG.Name = "Avg";
			
			FormulaData UPPER = AVG + SHIFT;
			UPPER.Name = "Upper";
			
			FormulaData LOWER = AVG - SHIFT;
			LOWER.Name = "Lower";
			
			return new FormulaPackage(new FormulaData[] {
				AVG,
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Keltner channel";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The Keltner channel indicator shows a central moving average line plus channel lines at a distance avove and below. The indicator is named afer Chester W.  Keltner who described it in his 1960 book \"How To Make Money in Commodities\". Keltner called this indicator the Ten-Day moving average trading rule. His intention was to regard a close above the upper line as a strong bullish signal, and below the lower line as a strong bearish signal.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=false)]
	public class PercentB : FormulaBase
	{
		#region Linker
		public double N;
		public double P;
		#endregion
		
		public PercentB()
		{
			AddParam("N",  "20",  "1",  "100",  "", FormulaParamType.PERIOD);
			AddParam("P",  "2",  ".01",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			
			// Position of close within the bands: 0 at LOWER, 1 at UPPER, 0.5 at MID, with values
			// below 0 or above 1 when close is outside the bands. Example: bands 8.37 and 11.63
			// with close 11 give (11 - 8.37) / 3.26, about 0.81. The divisor is zero when all N
			// closes are equal.
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			
			return new FormulaPackage(new FormulaData[] {
				B
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "%B";
			}
		}
		
		public override string Description
		{
			get
			{
				return "%B is a measure of where the price is in relation to the Bollinger Bands";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=false)]
	public class BandWidth : FormulaBase
	{
		#region Linker
		public double N;
		public double P;
		#endregion
		
		public BandWidth()
		{
			AddParam("N",  "20",  "5",  "300",  "", FormulaParamType.PERIOD);
			AddParam("P",  "2",  ".1",  "10",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			
			// Band width relative to the middle band, equal to 2·P·STDP / MID. Example: MID 10 and
			// STDP 0.816 with P = 2 give about 0.33.
			FormulaData BandWidth = (UPPER - LOWER) / MID;
			BandWidth.Name = "BandWidth";
			
			return new FormulaPackage(new FormulaData[] {
				BandWidth
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "BandWidth";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Bandwidth is a relative measure of the width of the Bollinger Bands.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=false)]
	public class PercentBChg : FormulaBase
	{
		#region Linker
		public double N;
		public double P;
		#endregion
		
		public PercentBChg()
		{
			AddParam("N",  "20",  "5",  "300",  "", FormulaParamType.PERIOD);
			AddParam("P",  "2",  ".1",  "10",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			
			// This bar's %B minus the previous bar's, read through REF(B, 1). Example: %B 0.81
			// after 0.60 gives 0.21.
			FormulaData Chg = B - REF(B, 1);
			Chg.Name = "Chg";
			
			return new FormulaPackage(new FormulaData[] {
				Chg
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "%B one day change";
			}
		}
		
		public override string Description
		{
			get
			{
				return "One day change in %B";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVDEVTPBands : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public AVDEVTPBands()
		{
			AddParam("N",  "50",  "1",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Typical price feeds every series below, so MID and the bands describe typical price
			// rather than close.
			FormulaData TYP = (H + L + C) / 3;
			TYP.Name = "TYP";
			
			// AVEDEV is the mean absolute deviation from the N-bar mean, and the bands sit one
			// such deviation to either side. Example: N = 3 with typical prices 9, 10, 11 gives
			// MID 10 and AVDEV (1 + 0 + 1) / 3, about 0.667, so UPPER is about 10.67 and LOWER
			// about 9.33.
			FormulaData AVDEV = AVEDEV(TYP, N);
			AVDEV.Name = "AVDEV";
			
			FormulaData MID = MA(TYP, N);
			MID.Name = "MID";
			
			FormulaData UPPER = MID + AVDEV;
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MID - AVDEV;
			LOWER.Name = "LOWER";
			
			// TYP is returned as well, so typical price is drawn against its own bands.
			return new FormulaPackage(new FormulaData[] {
				TYP,
				MID,
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Average Deviation of Typical Price Bands";
			}
		}
		
		public override string Description
		{
			get
			{
				return "CCI is the current deviation of typical price from the average typical price divided by the average deviation of typical price multiplied by a constant factor. These bands help to visualize what CCI represents. Typical price needs to be beyond the bands by approximately 10% of the bandwidth in order for CCI to reach the +100/-100  levels.";
			}
		}
	}
		
	[UserCategory("Bands Indicators")]
	[PanePlacement(Overlay=true)]
	public class AVDEVBands : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public AVDEVBands()
		{
			AddParam("N",  "50",  "1",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("MAIN");
			
			// Same construction as AVDEVTPBands but applied to close instead of typical price;
			// close itself is not returned.
			FormulaData AVDEV = AVEDEV(C, N);
			AVDEV.Name = "AVDEV";
			
			FormulaData MID = MA(C, N);
			MID.Name = "MID";
			
			FormulaData UPPER = MID + AVDEV;
			UPPER.Name = "UPPER";
			
			FormulaData LOWER = MID - AVDEV;
			LOWER.Name = "LOWER";
			
			return new FormulaPackage(new FormulaData[] {
				MID,
				UPPER,
				LOWER
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Average Deviation Bands (of Close Price)";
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
		
	[UserCategory("Volume Indicators")]
	[PanePlacement(Overlay=false)]
	public class TSV : FormulaBase
	{
		#region Linker
		public double PERIOD;
		#endregion
		
		public TSV()
		{
			AddParam("PERIOD",  "18",  "1",  "10000",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			FormulaData C1 = REF(C, 1);
			C1.Name = "C1";
			
			// Force index per bar: volume times the change in close from the previous bar. It is
			// positive on up closes, negative on down closes, and zero when the close is
			// unchanged. Example: volume 1000 with close moving from 10 to 10.5 gives 500.
			FormulaData FI = V * (C - REF(C, 1));
			FI.Name = "FI";
			
			// Running total over the last PERIOD bars, so each bar's force index leaves the sum
			// PERIOD bars later.
			FormulaData TSV = SUM(FI, PERIOD);
			TSV.Name = "TSV";
			
			return new FormulaPackage(new FormulaData[] {
				TSV
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Time Segmented Volume";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The sum of Force Index values over N Bars. Shows buying/selling pressure";
			}
		}
	}
		
	[UserCategory("Volume Indicators")]
	[PanePlacement(Overlay=false)]
	public class GPDV : FormulaBase
	{
		#region Linker
		public double PERIOD;
		#endregion
		
		public GPDV()
		{
			AddParam("PERIOD",  "10",  "1",  "500",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			// Volume counts only on bars that close below their open; every other bar, including
			// one whose close equals its open, contributes 0.
			FormulaData DV = IF(C < O, V, 0);
			DV.Name = "DV";
			
			// Largest down-bar volume over the last PERIOD bars, this one included.
			FormulaData HHDV = HHV(DV, PERIOD);
			HHDV.Name = "HHDV";
			
			// Shifting by one bar excludes the current bar: at bar t the value is the maximum over
			// bars t - PERIOD through t - 1. Example: PERIOD 3 with down volumes 0, 500, 0, 800 at
			// bars 1 to 4 gives 500 at bar 4, and 800 appears only from bar 5.
			FormulaData HHDVP = REF(HHDV, 1);
			HHDVP.Name = "HHDVP";
			
			return new FormulaPackage(new FormulaData[] {
				HHDVP
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Greatest Previous Down Vol";
			}
		}
		
		public override string Description
		{
			get
			{
				return "The greatest previous down volume for the last PERIOD bars. Does not include current bar";
			}
		}
	}
		
	[UserCategory("Volume Indicators")]
	[PanePlacement(Overlay=false)]
	public class VOLMA : FormulaBase
	{
		#region Linker
		public double N;
		#endregion
		
		public VOLMA()
		{
			AddParam("N",  "60",  "1",  "100",  "", FormulaParamType.PERIOD);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PANE("SUB");
			
			// Raw volume is returned alongside its average, so both are drawn in the same sub
			// pane.
			FormulaData VOL1 = VOL;
			VOL1.Name = "VOL1";
			VOL1.SetAttrs("VOLSTICK");
			
			// Simple moving average of volume over N bars.
			FormulaData MA1 = MA(V, N);
			MA1.Name = "MA1";
			
			// SETNAME gives the two series the names Vol and VMA, and it runs after the Name
			// assignments above.
			SETNAME(VOL1, "Vol");
			SETNAME(MA1, "VMA");
			
			return new FormulaPackage(new FormulaData[] {
				VOL1,
				MA1
			}, "");
		}
		
		public override string LongName
		{
			get
			{
				return "Volume Moving Average";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Displays volume and an N period moving average of volume on the same chart area";
			}
		}
	}
	#endregion

}
