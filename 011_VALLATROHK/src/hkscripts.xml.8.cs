/*
 * Defines chart formulas in the HK user category, each a FormulaBase subclass whose constructor
 * registers named parameters with a default, a minimum and a maximum through AddParam. Run reads
 * the public fields whose names match those parameters in upper case. It first stores the data
 * provider on the base, then builds FormulaData series from price, volume and other formula
 * results, and returns the chosen series in a FormulaPackage. Series with "norender" are kept in
 * the package without being drawn, and FILLRGN results shade chart areas.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class JS_HIGHJUMP_OSCILLATOR_MTF_WXB0 : FormulaBase {

		public double LOOKBACK;
		public double MN1;
		public double MN2;
		public double MN3;
		public double MN4;
		public double MN5;
		public double MN6;
		public double MN7;
		public double MN8;
		public double THRESHOLD;

		public JS_HIGHJUMP_OSCILLATOR_MTF_WXB0() {
			base.AddParam("Lookback","200","0","10000","",FormulaParamType.INTEGER);
			base.AddParam("MN1","3","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN2","6","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN3","9","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN4","12","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN5","15","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN6","30","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN7","45","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("MN8","60","0","1000","",FormulaParamType.INTEGER);
			base.AddParam("Threshold","95","0","10000","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			FormulaData _1 = MA(C, MN1);
			_1.Name = "MA1";
			_1.SetAttrs("norender");
			FormulaData _2 = MA(C, MN2);
			_2.Name = "MA2";
			_2.SetAttrs("norender");
			FormulaData _3 = MA(C, MN3);
			_3.Name = "MA3";
			_3.SetAttrs("norender");
			FormulaData _4 = MA(C, MN4);
			_4.Name = "MA4";
			_4.SetAttrs("norender");
			FormulaData _5 = MA(C, MN5);
			_5.Name = "MB1";
			_5.SetAttrs("norender");
			FormulaData _6 = MA(C, MN6);
			_6.Name = "MB2";
			_6.SetAttrs("norender");
			FormulaData _7 = MA(C, MN7);
			_7.Name = "MB3";
			_7.SetAttrs("norender");
			FormulaData _8 = MA(C, MN8);
			_8.Name = "MB4";
			_8.SetAttrs("norender");
			// Each term is the close's relative distance from one average; for example, close 110
			// against MA1 100 adds 0.10. HJ1 sums the four short averages and HJ2 the four long
			// ones.
			FormulaData _9 = ((((((C - _1) / _1) + ((C - _2) / _2)) + ((C - _3) / _3)) + ((C - _4) / _4)));
			_9.Name = "HJ1";
			_9.SetAttrs("norender");
			FormulaData _10 = ((((((C - _5) / _5) + ((C - _6) / _6)) + ((C - _7) / _7)) + ((C - _8) / _8)));
			_10.Name = "HJ2";
			_10.SetAttrs("norender");
			// The highest and lowest values of each sum over LOOKBACK bars, 200 by default, are
			// the scaling bounds for the oscillators below.
			FormulaData _11 = HHV(_9, LOOKBACK);
			_11.Name = "MAXHJ1";
			_11.SetAttrs("norender");
			FormulaData _12 = LLV(_9, LOOKBACK);
			_12.Name = "MINHJ1";
			_12.SetAttrs("norender");
			FormulaData _13 = HHV(_10, LOOKBACK);
			_13.Name = "MAXHJ2";
			_13.SetAttrs("norender");
			FormulaData _14 = LLV(_10, LOOKBACK);
			_14.Name = "MINHJ2";
			_14.SetAttrs("norender");
			// Positive values are divided by the window high, and negative values by the window
			// low and then multiplied by -100. With HJ1 0.2 and MAXHJ1 0.4 the result is 50; with
			// HJ1 -0.1 and MINHJ1 -0.5 it is -20. Because the window includes the current bar,
			// each side stays within 0 to 100 in magnitude.
			FormulaData _15 = IF((_9 > (FormulaData) 0), ((_9 / _11) * (FormulaData) 100), ((_9 / _12) * (FormulaData) (-100)));
			_15.Name = "OSC1";
			_15.SetAttrs("Width1,ColorGreen");
			FormulaData _16 = IF((_10 > (FormulaData) 0), ((_10 / _13) * (FormulaData) 100), ((_10 / _14) * (FormulaData) (-100)));
			_16.Name = "OSC2";
			_16.SetAttrs("Width1,ColorBlue");
			// Marks the bars where OSC2 moves from above zero to below it.
			FormulaData _17 = CROSSBELOW(_16, (FormulaData) 0);
			_17.Name = "Event";
			_17.SetAttrs("Width2,ColorRed");
			
			return new FormulaPackage(new FormulaData[] {_1, _2, _3, _4, _5, _6, _7, _8, _9, _10, _11, _12, _13, _14, _17}, "");
		}
		
		public override string LongName {
			get {
				return "Event";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class Kaufman_Efficiency_Ratio : FormulaBase {

		public double AN;
		public double N;

		public Kaufman_Efficiency_Ratio() {
			base.AddParam("AN","5","1","100","",FormulaParamType.INTEGER);
			base.AddParam("N","50","0","200","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// Net change over N bars. The path length below, summed over the same N bars, can't be
			// smaller in magnitude, so KER lies between -1 and 1.
			FormulaData _1 = CLOSE - REF(CLOSE, N);
			_1.Name = "Netchg";
			FormulaData _2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), N);
			_2.Name = "SumChg";
			// For closes 10, 11, 10, 12 with N 3, the net change is 2 and the path is 1+1+2=4,
			// which gives a KER of 0.5. The result is rounded to two decimals.
			FormulaData _3 = ROUND((_1 / _2), 2);
			_3.Name = "KER";
			_3.SetAttrs("width2,Colorblue");
			FormulaData _4 = SMA(_3, AN);
			_4.Name = "AKER";
			_4.SetAttrs("width2,ColorRed");
			// MAXR and MINR are the upper and lower of KER and its smoothed line AKER, and they
			// bound the zero-side fills.
			FormulaData _5 = MAX(_3, _4);
			_5.Name = "MAXR";
			FormulaData _6 = MIN(_3, _4);
			_6.Name = "MINR";
			// Shades between the lower line and zero while both lines are above zero; the next
			// fill does the same below zero using the upper line.
			FormulaData _7 = FILLRGN((_6 > (FormulaData) 0), _6, (FormulaData) 0);
			_7.SetAttrs("Brush#150000FF");
			FormulaData _8 = FILLRGN((_5 < (FormulaData) 0), _5, (FormulaData) 0);
			_8.SetAttrs("Brush#15FF0000");
			// These two fills shade the gap between KER and AKER with different brushes depending
			// on which line is on top.
			FormulaData _9 = FILLRGN((_3 > _4), _3, _4);
			_9.SetAttrs("Brush#450000FF");
			FormulaData _10 = FILLRGN((_3 < _4), _3, _4);
			_10.SetAttrs("Brush#45FF0000");
			
			return new FormulaPackage(new FormulaData[] {_3, _4, _7, _8, _9, _10}, "");
		}
		
		public override string LongName {
			get {
				return "osc";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class LowerCandleCloseEvent : FormulaBase {

		public double N;

		public LowerCandleCloseEvent() {
			base.AddParam("N","20","1","100","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// True on bars whose high is the highest of the last N bars.
			FormulaData _1 = (HHVBARS(H, N) == (FormulaData) 0);
			_1.Name = "HighestHighCond";
			// Keeps the low of the most recent bar that set such a high, so the level changes only
			// when a new N-bar high appears.
			FormulaData _2 = VALUEWHEN(L, _1);
			_2.Name = "LowVal";
			// Fires when the stored low moves from below the close to above it, that is, when the
			// close first drops under that low.
			FormulaData _3 = CROSS(_2, C);
			_3.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {_3}, "");
		}
		
		public override string LongName {
			get {
				return "LowerCandleClose";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class MA : FormulaBase {

		public double N;

		public MA() {
			base.AddParam("N","12","1","1000","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// Simple moving average of close over N bars, drawn at width 2.
			FormulaData _1 = FormulaBase.MA(C, N);
			_1.SetAttrs("Width2");
			
			return new FormulaPackage(new FormulaData[] {_1}, "");
		}
		
		public override string LongName {
			get {
				return "Moving Average";
			}
		}
		
		public override string Description {
			get {
				return "Moving Average of Close prices";
			}
		}
	}

	[UserCategory("HK")]
	public class MACrossUp : FormulaBase {

		public double FASTPERIOD;
		public double SLOWPERIOD;

		public MACrossUp() {
			base.AddParam("FastPeriod","5","1","100","",FormulaParamType.INTEGER);
			base.AddParam("SlowPeriod","20","2","1000","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// Compares a simple average over FASTPERIOD with an exponential average over
			// SLOWPERIOD, and is true on the bar where the fast line crosses above the slow one.
			FormulaData _1 = CROSS(FormulaBase.MA(C, FASTPERIOD), EMA(C, SLOWPERIOD));
			_1.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {_1}, "");
		}
		
		public override string LongName {
			get {
				return "MACrossUp";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class Percent_Buy_Sell_Volume_Smoothed : FormulaBase {

		public double A;

		public Percent_Buy_Sell_Volume_Smoothed() {
			base.AddParam("A","5","1","100","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// BP adds the open-to-high and low-to-close distances, and SP adds the remaining two
			// legs, so BP+SP equals twice the range. For O 10, H 12, L 9, C 11, BP is 4 and SP is
			// 2 against a range of 3.
			FormulaData _1 = (H - O) + (C - L);
			_1.Name = "BP";
			FormulaData _2 = (O - L) + (H - C);
			_2.Name = "SP";
			// Buying pressure as a share of range, halved so BP and SP shares add to 1, is
			// weighted by average volume and smoothed by MA(A) and then two MA(2) passes. A bar
			// with H equal to L counts as an even split.
			FormulaData _3 = MA(MA(MA(IF(H > L, _1 / (H - L), 1) / (FormulaData) 2 * (SUM(V, A) / (FormulaData) A), A), 2), 2);
			_3.Name = "BPA";
			FormulaData _4 = MA(MA(MA(IF(H > L, _2 / (H - L), 1) / (FormulaData) 2 * (SUM(V, A) / (FormulaData) A), A), 2), 2);
			_4.Name = "SPA";
			// BSignal is 1 when smoothed buying pressure is at least smoothed selling pressure, so
			// a tie counts as buying.
			FormulaData _5 = IF((_3 >= _4), (FormulaData) 1, (FormulaData) 0);
			_5.Name = "BSignal";
			
			return new FormulaPackage(new FormulaData[] {_5}, "");
		}
		
		public override string LongName {
			get {
				return "";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class MINOZO_Slope : FormulaBase {

		public double N;

		public MINOZO_Slope() {
			base.AddParam("N","10","1","100","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			FormulaData _1 = EMA(C, N);
			_1.Name = "EMA1";
			// The slope series is ROR of the EMA over 2 bars; the two fills shade between zero and
			// the slope, one where it is positive and one where it is negative.
			FormulaData _2 = ROR(_1, 2);
			_2.Name = "SLOPE1";
			_2.SetAttrs("Width2,ColorBlack");
			FormulaData _3 = FILLRGN((_2 > (FormulaData) 0), (FormulaData) 0, _2);
			_3.SetAttrs("Brush#50008000");
			FormulaData _4 = FILLRGN((_2 < (FormulaData) 0), (FormulaData) 0, _2);
			_4.SetAttrs("Brush#50800000");
			
			return new FormulaPackage(new FormulaData[] {_2, _3, _4}, "");
		}
		
		public override string LongName {
			get {
				return "MINOZOSlope";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class RedCandleHigh : FormulaBase {

		public RedCandleHigh() {
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// The 10-bar highest high includes the current bar, so this holds exactly when the
			// current high equals it.
			FormulaData _1 = (HIGH >= HHV(HIGH, 10));
			_1.Name = "cond1";
			FormulaData _2 = (CLOSE < REF(HIGH, 1));
			_2.Name = "cond2";
			FormulaData _3 = (CLOSE < OPEN);
			_3.Name = "cond3";
			// The event needs a bar at a 10-bar high that closes below the previous bar's high and
			// below its own open.
			FormulaData _4 = (_1 & _2 & _3);
			_4.Name = "event";
			
			return new FormulaPackage(new FormulaData[] {_4}, "");
		}
		
		public override string LongName {
			get {
				return "RCH";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class Squeeze_JC : FormulaBase {

		public double FACTOR;
		public double LENGTH;

		public Squeeze_JC() {
			base.AddParam("Factor","1.5","0","10","",FormulaParamType.INTEGER);
			base.AddParam("Length","10","0","100","",FormulaParamType.INTEGER);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			FormulaData _1 = (H + L) / 2;
			_1.Name = "MyVal1";
			FormulaData _2 = (H + L + C) / 3;
			_2.Name = "MyVal2";
			FormulaData _3 = (H + L + O + C) / 4;
			_3.Name = "MyVal3";
			FormulaData _4 = C;
			_4.Name = "MyVal4";
			// Channel half-width is FACTOR times ATR over LENGTH; with FACTOR 1.5 and ATR 4 the
			// shift is 6.
			FormulaData _5 = (FormulaData) FACTOR  * base.ATR(LENGTH);
			_5.Name = "Shift";
			FormulaData _6 = EMA(_1, LENGTH);
			_6.Name = "Avg";
			// The Keltner channel is centred on the EMA of the bar midpoint (MyVal1); with Avg 100
			// and a shift of 6, the bands are 106 and 94.
			FormulaData _7 = _6 + _5;
			_7.Name = "KC_Upper";
			FormulaData _8 = (_6 - _5);
			_8.Name = "KC_Lower";
			// Bollinger bands come from a fixed BB(20,2) formula string and don't depend on Length
			// or Factor.
			FormulaData _9 = FML(DP, "BB(20,2)[LOWER]");
			_9.Name = "BB_LOWER";
			FormulaData _10 = FML(DP, "BB(20,2)[UPPER]");
			_10.Name = "BB_UPPER";
			FormulaData _11 = _10 < _7;
			_11.Name = "Cond1";
			FormulaData _12 = _9 > _8;
			_12.Name = "Cond2";
			// The event holds while both Bollinger bands lie inside the Keltner channel.
			FormulaData _13 = _11 & _12;
			_13.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {_13}, "");
		}
		
		public override string LongName {
			get {
				return "John Carter Squeeze";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class TrueRelativeStrength : FormulaBase {

		public double N;
		public string INDI = "";
		public string STOCKCODE = "";

		public TrueRelativeStrength() {
			base.AddParam("Indi","ROC(90)","","","",FormulaParamType.STOCK);
			base.AddParam("N","90","1","1000","",FormulaParamType.INTEGER);
			base.AddParam("StockCode","DIA","","","",FormulaParamType.STRING);
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// Percent change over N bars; a close of 110 against 100 N bars ago gives 10.
			FormulaData _1 = ((CLOSE - REF(CLOSE, N)) / REF(CLOSE, N)) * (FormulaData) 100;
			_1.Name = "A1";
			FormulaData _2 = FML(INDI);
			_2.Name = "V1";
			_2.SetAttrs("HighQuality");
			// Evaluates the INDI formula on the STOCKCODE symbol's data, by default ROC(90) on
			// DIA.
			FormulaData _3 = FML(STOCKCODE, INDI);
			_3.Name = "V2";
			_3.SetAttrs("HighQuality");
			// TRS divides this symbol's percent change by the benchmark's indicator value; with 10
			// and 5 the result is 2.
			FormulaData _4 = (_1 / _3);
			_4.Name = "TRS";
			
			return new FormulaPackage(new FormulaData[] {_4}, "");
		}
		
		public override string LongName {
			get {
				return "TrueRelativeStrength";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class Tsunami_System : FormulaBase {

		public Tsunami_System() {
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			// Long holds when either the PercentB change or PercentB itself is at least 0.4.
			FormulaData _1 = (FML("PercentBChg(20,2)") >= 0.4);
			_1.Name = "Cond1";
			FormulaData _2 = (FML("PercentB(20,2)") >= 0.4);
			_2.Name = "Cond2";
			FormulaData _3 = (_1 | _2);
			_3.Name = "Long";
			_3.SetAttrs("Width2,ColorBlack");
			// Short holds when PercentB is at most 0.4, or when the PercentB change is at most
			// -0.4 while PercentB is at least 0.4. In that second case Long is true as well, and a
			// PercentB of exactly 0.4 also sets both.
			FormulaData _4 = (FML("PercentBChg(20,2)") <= -0.4);
			_4.Name = "Cond3";
			FormulaData _5 = (FML("PercentB(20,2)") >= 0.4);
			_5.Name = "Cond4";
			FormulaData _6 = (FML("PercentB(20,2)") <= 0.4);
			_6.Name = "Cond5";
			FormulaData _7 = ((_4 & _5) | _6);
			_7.Name = "Short";
			_7.SetAttrs("Width2,ColorBlack");
			// Shades from 0 to 1 on Long bars, extended across the chart width; the next fill does
			// the same for Short bars.
			FormulaData _8 = FILLRGN((_3 == 1), 0, 1);
			_8.SetAttrs("ExtendLR,Brush#50008000");
			FormulaData _9 = FILLRGN((_7 == 1), 0, 1);
			_9.SetAttrs("ExtendLR,Brush#50800000");
			
			return new FormulaPackage(new FormulaData[] {_3, _7, _8, _9}, "");
		}
		
		public override string LongName {
			get {
				return "System";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class Tsunami_System_Template : FormulaBase {

		public Tsunami_System_Template() {
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			FormulaData _1 = (FML("PercentBChg(20,2)") >= 0.4);
			_1.Name = "Cond1";
			FormulaData _2 = (FML("PercentB(20,2)") >= 0.4);
			_2.Name = "Cond2";
			FormulaData _3 = (_1 | _2);
			_3.Name = "Long";
			_3.SetAttrs("Width2,ColorBlack");
			FormulaData _4 = (FML("PercentBChg(20,2)") <= -0.4);
			_4.Name = "Cond3";
			FormulaData _5 = (FML("PercentB(20,2)") >= 0.4);
			_5.Name = "Cond4";
			FormulaData _6 = (FML("PercentB(20,2)") <= 0.4);
			_6.Name = "Cond5";
			FormulaData _7 = ((_4 & _5) | _6);
			_7.Name = "Short";
			_7.SetAttrs("Width2,ColorBlack");
			// BorB is 1 on Long bars, -1 on Short-only bars and 0 otherwise. Long takes precedence
			// on bars where both hold.
			FormulaData _8 = IF(_3 == 1, 1, IF(_7 == 1, -1, 0));
			_8.Name = "BorB";
			// In C#, == and != bind tighter than &, so each test is a current-bar match combined
			// with a previous-bar mismatch. For Long values 0, 1, 1 the Signal is 0, 1, 0, which
			// marks only the first bar of each run.
			FormulaData _9 = IF(_3 == 1 & REF(_3, 1) != 1, 1, IF(_7 == 1 & REF(_7, 1) != 1, -1, 0));
			_9.Name = "Signal";
			// BorB from four, three, two and one bars back gives a row the recent state history
			// alongside the current value.
			FormulaData _10 = REF(_8, 4);
			_10.Name = "R4BorB";
			FormulaData _11 = REF(_8, 3);
			_11.Name = "R3BorB";
			FormulaData _12 = REF(_8, 2);
			_12.Name = "R2BorB";
			FormulaData _13 = REF(_8, 1);
			_13.Name = "R1BorB";
			
			return new FormulaPackage(new FormulaData[] {_3, _7, _8, _9, _10, _11, _12, _13}, "");
		}
		
		public override string LongName {
			get {
				return "Template";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}

	[UserCategory("HK")]
	public class TsunamiDn : FormulaBase {

		public TsunamiDn() {
		}
		
		public override FormulaPackage Run(IDataProvider DP) {
			base.DataProvider = DP;
			FormulaData _1 = (FML("PercentBChg(20,2)") <= -0.4);
			_1.Name = "Cond1";
			FormulaData _2 = (FML("PercentB(20,2)") >= 0.4);
			_2.Name = "Cond2";
			FormulaData _3 = (FML("PercentB(20,2)") <= 0.4);
			_3.Name = "Cond3";
			// Same test as the Short condition in the system formulas: a PercentB at or below 0.4,
			// or a sharp PercentB drop while PercentB stays at or above 0.4.
			FormulaData _4 = ((_1 & _2) | _3);
			_4.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {_4}, "");
		}
		
		public override string LongName {
			get {
				return "TsunamiDn";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
}
