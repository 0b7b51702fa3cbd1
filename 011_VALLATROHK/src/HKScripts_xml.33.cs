/*
 * Defines two chart formulas in the HK category. Each Run assigns the supplied data provider
 * first, then builds FormulaData series and returns the ones to show in a FormulaPackage. The
 * first formula averages the typical price (H+L+C)/3 over 60, 15 and 3 bars and lags each average
 * one bar. It then splits each average into a rising piece and a falling piece, each with its own
 * color. The second divides this chart's CLOSE by a series fetched for a symbol parameter and
 * takes twenty EMAs of that ratio. It then draws a ladder of twenty strips on a fixed 0 to 40
 * scale, each filled with one brush when the ratio is above its EMA and another when below.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Plots three lagged moving averages of typical price, each split by direction so that rising
	/// and falling stretches carry different colors.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PL_Dots_Plain_ : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_PL_Dots_Plain_()
		{
		}

		/// <summary>
		/// Builds every series in one pass with no loops. Each split series depends only on its own
		/// average and that average one bar earlier.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Must stay the first statement: every later line reads H, L or C, so the provider has
			// to be set before any series is built.
			base.DataProvider = DP;
			// REF(...,1) shifts the 60-bar average one bar later, so each bar shows the average as
			// it stood at the previous bar. MD itself is never returned; it only feeds the two
			// split series below.
			JalveVel.Edge.Scripting.FormulaData md = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3, 60), 1);
			md.Name = "MD";
			// Keeps MD where it is at or above its own previous value and puts NaN elsewhere,
			// which leaves gaps in the line. Because the test is >=, a flat bar (MD equal to its
			// prior value) counts as rising and lands here.
			JalveVel.Edge.Scripting.FormulaData mdUp = FormulaBase.IF((md >= FormulaBase.REF(md, 1)), md, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			mdUp.Name = "MD_Up";
			mdUp.SetAttrs("ColorCyan,Partline,Width2");
			// Strict < is the exact complement of the >= above. For ordinary numbers exactly one
			// of MD_Up and MD_Dn holds a value on a bar, so together they redraw MD in two colors.
			JalveVel.Edge.Scripting.FormulaData mdDn = FormulaBase.IF((md < FormulaBase.REF(md, 1)), md, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			mdDn.Name = "MD_Dn";
			mdDn.SetAttrs("ColorBlue,Partline,Width2");
			// Same construction as MD with a 15-bar window: the average is lagged one bar and then
			// split into WD_Up (>=) and WD_Dn (<) with their own colors.
			JalveVel.Edge.Scripting.FormulaData wd = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3, 15), 1);
			wd.Name = "WD";
			JalveVel.Edge.Scripting.FormulaData wdUp = FormulaBase.IF((wd >= FormulaBase.REF(wd, 1)), wd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			wdUp.Name = "WD_Up";
			wdUp.SetAttrs("ColorRed,Partline,Width2");
			JalveVel.Edge.Scripting.FormulaData wdDn = FormulaBase.IF((wd < FormulaBase.REF(wd, 1)), wd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			wdDn.Name = "WD_Dn";
			wdDn.SetAttrs("ColorDarkRed,Partline,Width2");
			// A 3-bar window shows the lag: typical prices 10, 11 and 12 on bars 1 to 3 average to
			// 11, and REF(...,1) places that 11 on bar 4. DD is then split like the others.
			JalveVel.Edge.Scripting.FormulaData dd = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3, 3), 1);
			dd.Name = "DD";
			JalveVel.Edge.Scripting.FormulaData ddUp = FormulaBase.IF((dd >= FormulaBase.REF(dd, 1)), dd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			ddUp.Name = "DD_Up";
			ddUp.SetAttrs("ColorLime,Partline,Width2");
			JalveVel.Edge.Scripting.FormulaData ddDn = FormulaBase.IF((dd < FormulaBase.REF(dd, 1)), dd, (JalveVel.Edge.Scripting.FormulaData)double.NaN);
			ddDn.Name = "DD_Dn";
			ddDn.SetAttrs("ColorDarkGreen,Partline,Width2");
			// Only the six split series are returned, in the order MD, WD, DD with up before down.
			// MD, WD and DD are named but are not part of the package themselves.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
			{
				mdUp,
				mdDn,
				wdUp,
				wdDn,
				ddUp,
				ddDn
			}, "");
		}

		/// <summary>
		/// Display name the platform shows for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "MA's";
			}
		}

		/// <summary>
		/// Both formulas in this file return an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Plots this chart's close relative to another symbol's series, twenty EMAs of that ratio, and
	/// a ladder of twenty colored strips. Each strip reports whether the ratio sits above or below
	/// one of those EMAs.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_IBDRS_Binary : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Symbol that Run passes to FML as the divisor source. The field starts empty, while the
		/// parameter registered in the constructor carries SPY as its default.
		/// </summary>
		public string SYM1 = "";
		/// <summary>
		/// Registers the single user parameter. Run itself reads only the SYM1 field.
		/// </summary>
		public HK_IBDRS_Binary()
		{
			// Parameter named Sym1 with default SPY and type Symbol. The three empty strings are
			// passed unchanged.
			base.AddParam("Sym1", "SPY", "", "", "", JalveVel.Edge.Scripting.FormulaParamType.Symbol);
		}

		/// <summary>
		/// Works in three stages. First it builds the ratio and its EMAs, then fixed band levels
		/// from three constants, then a track pair and two fills per EMA. All of this finishes
		/// before text is hidden and the package is assembled.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before FML and CLOSE are read below, matching the order in the other formula.
			base.DataProvider = DP;
			// Series obtained from FML for SYM1 and field "C". It becomes the denominator of the
			// ratio.
			JalveVel.Edge.Scripting.FormulaData indPrice = base.FML(SYM1, "C");
			indPrice.Name = "INDprice";
			// Element-wise quotient of this chart's CLOSE by indPrice. For example, a close of 50
			// against 400 gives 0.125. Every EMA and every strip condition below compares against
			// this one series.
			JalveVel.Edge.Scripting.FormulaData ratio = base.CLOSE / indPrice;
			ratio.Name = "A";
			// First of twenty EMAs of the ratio, with periods rising by 3 from 3 to 60 and names
			// AA through AT in order. The EMA with period 3k drives strip PDk further down.
			JalveVel.Edge.Scripting.FormulaData ema3 = FormulaBase.EMA(ratio, 3);
			ema3.Name = "AA";
			JalveVel.Edge.Scripting.FormulaData ema6 = FormulaBase.EMA(ratio, 6);
			ema6.Name = "AB";
			JalveVel.Edge.Scripting.FormulaData ema9 = FormulaBase.EMA(ratio, 9);
			ema9.Name = "AC";
			JalveVel.Edge.Scripting.FormulaData ema12 = FormulaBase.EMA(ratio, 12);
			ema12.Name = "AD";
			JalveVel.Edge.Scripting.FormulaData ema15 = FormulaBase.EMA(ratio, 15);
			ema15.Name = "AE";
			JalveVel.Edge.Scripting.FormulaData ema18 = FormulaBase.EMA(ratio, 18);
			ema18.Name = "AF";
			JalveVel.Edge.Scripting.FormulaData ema21 = FormulaBase.EMA(ratio, 21);
			ema21.Name = "AG";
			JalveVel.Edge.Scripting.FormulaData ema24 = FormulaBase.EMA(ratio, 24);
			ema24.Name = "AH";
			JalveVel.Edge.Scripting.FormulaData ema27 = FormulaBase.EMA(ratio, 27);
			ema27.Name = "AI";
			JalveVel.Edge.Scripting.FormulaData ema30 = FormulaBase.EMA(ratio, 30);
			ema30.Name = "AJ";
			JalveVel.Edge.Scripting.FormulaData ema33 = FormulaBase.EMA(ratio, 33);
			ema33.Name = "AK";
			JalveVel.Edge.Scripting.FormulaData ema36 = FormulaBase.EMA(ratio, 36);
			ema36.Name = "AL";
			JalveVel.Edge.Scripting.FormulaData ema39 = FormulaBase.EMA(ratio, 39);
			ema39.Name = "AM";
			JalveVel.Edge.Scripting.FormulaData ema42 = FormulaBase.EMA(ratio, 42);
			ema42.Name = "AN";
			JalveVel.Edge.Scripting.FormulaData ema45 = FormulaBase.EMA(ratio, 45);
			ema45.Name = "AO";
			JalveVel.Edge.Scripting.FormulaData ema48 = FormulaBase.EMA(ratio, 48);
			ema48.Name = "AP";
			JalveVel.Edge.Scripting.FormulaData ema51 = FormulaBase.EMA(ratio, 51);
			ema51.Name = "AQ";
			JalveVel.Edge.Scripting.FormulaData ema54 = FormulaBase.EMA(ratio, 54);
			ema54.Name = "AR";
			JalveVel.Edge.Scripting.FormulaData ema57 = FormulaBase.EMA(ratio, 57);
			ema57.Name = "AS";
			// Longest EMA. It controls the top strip, PD20.
			JalveVel.Edge.Scripting.FormulaData ema60 = FormulaBase.EMA(ratio, 60);
			ema60.Name = "AT";
			// Scalar constants lifted into FormulaData so they can combine with the band
			// arithmetic. They fix the ladder's scale, independent of any price data.
			JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData)22;
			width.Name = "width";
			JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData)0;
			lowest.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData)40;
			highest.Name = "highest";
			// Spacing between adjacent levels: (40 − 0) / 22 ≈ 1.818.
			JalveVel.Edge.Scripting.FormulaData bandWidth = (highest - lowest) / width;
			bandWidth.Name = "BandWidth";
			// Each band is one spacing below the previous, so bandN = 40 − N × 1.818. That gives
			// band1 ≈ 38.18, band11 = 20 exactly and band21 ≈ 1.82. Neither 40 nor 0 is ever built
			// as a level.
			JalveVel.Edge.Scripting.FormulaData band1 = highest - bandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band2 = band1 - bandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band3 = band2 - bandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band4 = band3 - bandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band5 = band4 - bandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band6 = band5 - bandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band7 = band6 - bandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band8 = band7 - bandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band9 = band8 - bandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band10 = band9 - bandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band11 = band10 - bandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band12 = band11 - bandWidth;
			band12.Name = "band12";
			band12.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band13 = band12 - bandWidth;
			band13.Name = "band13";
			band13.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band14 = band13 - bandWidth;
			band14.Name = "band14";
			band14.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band15 = band14 - bandWidth;
			band15.Name = "band15";
			band15.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band16 = band15 - bandWidth;
			band16.Name = "band16";
			band16.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band17 = band16 - bandWidth;
			band17.Name = "band17";
			band17.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band18 = band17 - bandWidth;
			band18.Name = "band18";
			band18.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band19 = band18 - bandWidth;
			band19.Name = "band19";
			band19.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData band20 = band19 - bandWidth;
			band20.Name = "band20";
			band20.SetAttrs("Width2,ColorBlack");
			// Last level. Twenty-one levels bound exactly twenty strips, one per EMA.
			JalveVel.Edge.Scripting.FormulaData band21 = band20 - bandWidth;
			band21.Name = "band21";
			band21.SetAttrs("Width2,ColorBlack");
			// Top strip, using ema60 between band1 and band2. track1 takes the upper band when
			// ratio < ema60 and the lower one otherwise, and track2 takes the other. The pair
			// therefore always spans the same strip and only swaps order. With ratio 1.05 and
			// ema60 1.00, track1 ≈ 36.36 and track2 ≈ 38.18.
			JalveVel.Edge.Scripting.FormulaData track1Pd20 = FormulaBase.IF((ratio < ema60), band1, band2);
			track1Pd20.Name = "track1_PD20";
			track1Pd20.SetAttrs("width2,ColorBlack");
			// Mirror of track1, so the two tracks never share a band on any bar.
			JalveVel.Edge.Scripting.FormulaData track2Pd20 = FormulaBase.IF((ratio < ema60), band2, band1);
			track2Pd20.Name = "track2_PD20";
			track2Pd20.SetAttrs("width2,ColorBlack");
			// FILLRGN receives the strict condition ratio > ema60 plus both tracks. The below fill
			// uses strict <, so on a bar where the ratio equals ema60 neither fill gets a true
			// condition. On that bar track1 also sits on the lower band, since the swap test is <.
			JalveVel.Edge.Scripting.FormulaData fillAbovePd20 = base.FILLRGN((ratio > ema60), track1Pd20, track2Pd20);
			fillAbovePd20.SetAttrs("Brush#FF0000FF");
			// Below-the-EMA counterpart over the same two tracks, with a different brush from the
			// above fill.
			JalveVel.Edge.Scripting.FormulaData fillBelowPd20 = base.FILLRGN((ratio < ema60), track1Pd20, track2Pd20);
			fillBelowPd20.SetAttrs("Brush#FFFF0000");
			// Each following strip drops one band and three EMA periods. PDk uses the period-3k
			// EMA between band(21−k) and band(22−k), so PD19 uses ema57 between band2 and band3.
			// Keep the band index and the EMA period changing together when editing.
			JalveVel.Edge.Scripting.FormulaData track1Pd19 = FormulaBase.IF((ratio < ema57), band2, band3);
			track1Pd19.Name = "track1_PD19";
			track1Pd19.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd19 = FormulaBase.IF((ratio < ema57), band3, band2);
			track2Pd19.Name = "track2_PD19";
			track2Pd19.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd19 = base.FILLRGN((ratio > ema57), track1Pd19, track2Pd19);
			fillAbovePd19.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd19 = base.FILLRGN((ratio < ema57), track1Pd19, track2Pd19);
			fillBelowPd19.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd18 = FormulaBase.IF((ratio < ema54), band3, band4);
			track1Pd18.Name = "track1_PD18";
			track1Pd18.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd18 = FormulaBase.IF((ratio < ema54), band4, band3);
			track2Pd18.Name = "track2_PD18";
			track2Pd18.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd18 = base.FILLRGN((ratio > ema54), track1Pd18, track2Pd18);
			fillAbovePd18.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd18 = base.FILLRGN((ratio < ema54), track1Pd18, track2Pd18);
			fillBelowPd18.SetAttrs("Brush#FFFF0000");
			// PD17: ema51 between band4 and band5, following the same rule.
			JalveVel.Edge.Scripting.FormulaData track1Pd17 = FormulaBase.IF((ratio < ema51), band4, band5);
			track1Pd17.Name = "track1_PD17";
			track1Pd17.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd17 = FormulaBase.IF((ratio < ema51), band5, band4);
			track2Pd17.Name = "track2_PD17";
			track2Pd17.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd17 = base.FILLRGN((ratio > ema51), track1Pd17, track2Pd17);
			fillAbovePd17.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd17 = base.FILLRGN((ratio < ema51), track1Pd17, track2Pd17);
			fillBelowPd17.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd16 = FormulaBase.IF((ratio < ema48), band5, band6);
			track1Pd16.Name = "track1_PD16";
			track1Pd16.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd16 = FormulaBase.IF((ratio < ema48), band6, band5);
			track2Pd16.Name = "track2_PD16";
			track2Pd16.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd16 = base.FILLRGN((ratio > ema48), track1Pd16, track2Pd16);
			fillAbovePd16.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd16 = base.FILLRGN((ratio < ema48), track1Pd16, track2Pd16);
			fillBelowPd16.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd15 = FormulaBase.IF((ratio < ema45), band6, band7);
			track1Pd15.Name = "track1_PD15";
			track1Pd15.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd15 = FormulaBase.IF((ratio < ema45), band7, band6);
			track2Pd15.Name = "track2_PD15";
			track2Pd15.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd15 = base.FILLRGN((ratio > ema45), track1Pd15, track2Pd15);
			fillAbovePd15.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd15 = base.FILLRGN((ratio < ema45), track1Pd15, track2Pd15);
			fillBelowPd15.SetAttrs("Brush#FFFF0000");
			// PD14: ema42 between band7 and band8.
			JalveVel.Edge.Scripting.FormulaData track1Pd14 = FormulaBase.IF((ratio < ema42), band7, band8);
			track1Pd14.Name = "track1_PD14";
			track1Pd14.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd14 = FormulaBase.IF((ratio < ema42), band8, band7);
			track2Pd14.Name = "track2_PD14";
			track2Pd14.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd14 = base.FILLRGN((ratio > ema42), track1Pd14, track2Pd14);
			fillAbovePd14.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd14 = base.FILLRGN((ratio < ema42), track1Pd14, track2Pd14);
			fillBelowPd14.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd13 = FormulaBase.IF((ratio < ema39), band8, band9);
			track1Pd13.Name = "track1_PD13";
			track1Pd13.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd13 = FormulaBase.IF((ratio < ema39), band9, band8);
			track2Pd13.Name = "track2_PD13";
			track2Pd13.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd13 = base.FILLRGN((ratio > ema39), track1Pd13, track2Pd13);
			fillAbovePd13.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd13 = base.FILLRGN((ratio < ema39), track1Pd13, track2Pd13);
			fillBelowPd13.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd12 = FormulaBase.IF((ratio < ema36), band9, band10);
			track1Pd12.Name = "track1_PD12";
			track1Pd12.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd12 = FormulaBase.IF((ratio < ema36), band10, band9);
			track2Pd12.Name = "track2_PD12";
			track2Pd12.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd12 = base.FILLRGN((ratio > ema36), track1Pd12, track2Pd12);
			fillAbovePd12.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd12 = base.FILLRGN((ratio < ema36), track1Pd12, track2Pd12);
			fillBelowPd12.SetAttrs("Brush#FFFF0000");
			// PD11 is the last strip using the first brush pair: ema33 between band10 and band11.
			// Band11 = 20 sits at the scale's midpoint.
			JalveVel.Edge.Scripting.FormulaData track1Pd11 = FormulaBase.IF((ratio < ema33), band10, band11);
			track1Pd11.Name = "track1_PD11";
			track1Pd11.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd11 = FormulaBase.IF((ratio < ema33), band11, band10);
			track2Pd11.Name = "track2_PD11";
			track2Pd11.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd11 = base.FILLRGN((ratio > ema33), track1Pd11, track2Pd11);
			fillAbovePd11.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd11 = base.FILLRGN((ratio < ema33), track1Pd11, track2Pd11);
			fillBelowPd11.SetAttrs("Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData track1Pd10 = FormulaBase.IF((ratio < ema30), band11, band12);
			track1Pd10.Name = "track1_PD10";
			track1Pd10.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd10 = FormulaBase.IF((ratio < ema30), band12, band11);
			track2Pd10.Name = "track2_PD10";
			track2Pd10.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd10 = base.FILLRGN((ratio > ema30), track1Pd10, track2Pd10);
			// From PD10 downward the fills switch to a second brush pair. Strips PD1 to PD10 (EMAs
			// 3 to 30) are therefore colored apart from PD11 to PD20 (EMAs 33 to 60).
			fillAbovePd10.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd10 = base.FILLRGN((ratio < ema30), track1Pd10, track2Pd10);
			fillBelowPd10.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd9 = FormulaBase.IF((ratio < ema27), band12, band13);
			track1Pd9.Name = "track1_PD9";
			track1Pd9.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd9 = FormulaBase.IF((ratio < ema27), band13, band12);
			track2Pd9.Name = "track2_PD9";
			track2Pd9.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd9 = base.FILLRGN((ratio > ema27), track1Pd9, track2Pd9);
			fillAbovePd9.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd9 = base.FILLRGN((ratio < ema27), track1Pd9, track2Pd9);
			fillBelowPd9.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd8 = FormulaBase.IF((ratio < ema24), band13, band14);
			track1Pd8.Name = "track1_PD8";
			track1Pd8.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd8 = FormulaBase.IF((ratio < ema24), band14, band13);
			track2Pd8.Name = "track2_PD8";
			track2Pd8.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd8 = base.FILLRGN((ratio > ema24), track1Pd8, track2Pd8);
			fillAbovePd8.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd8 = base.FILLRGN((ratio < ema24), track1Pd8, track2Pd8);
			fillBelowPd8.SetAttrs("Brush#FFFF00FF");
			// PD7: ema21 between band14 and band15.
			JalveVel.Edge.Scripting.FormulaData track1Pd7 = FormulaBase.IF((ratio < ema21), band14, band15);
			track1Pd7.Name = "track1_PD7";
			track1Pd7.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd7 = FormulaBase.IF((ratio < ema21), band15, band14);
			track2Pd7.Name = "track2_PD7";
			track2Pd7.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd7 = base.FILLRGN((ratio > ema21), track1Pd7, track2Pd7);
			fillAbovePd7.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd7 = base.FILLRGN((ratio < ema21), track1Pd7, track2Pd7);
			fillBelowPd7.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd6 = FormulaBase.IF((ratio < ema18), band15, band16);
			track1Pd6.Name = "track1_PD6";
			track1Pd6.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd6 = FormulaBase.IF((ratio < ema18), band16, band15);
			track2Pd6.Name = "track2_PD6";
			track2Pd6.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd6 = base.FILLRGN((ratio > ema18), track1Pd6, track2Pd6);
			fillAbovePd6.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd6 = base.FILLRGN((ratio < ema18), track1Pd6, track2Pd6);
			fillBelowPd6.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd5 = FormulaBase.IF((ratio < ema15), band16, band17);
			track1Pd5.Name = "track1_PD5";
			track1Pd5.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd5 = FormulaBase.IF((ratio < ema15), band17, band16);
			track2Pd5.Name = "track2_PD5";
			track2Pd5.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd5 = base.FILLRGN((ratio > ema15), track1Pd5, track2Pd5);
			fillAbovePd5.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd5 = base.FILLRGN((ratio < ema15), track1Pd5, track2Pd5);
			fillBelowPd5.SetAttrs("Brush#FFFF00FF");
			// PD4: ema12 between band17 and band18.
			JalveVel.Edge.Scripting.FormulaData track1Pd4 = FormulaBase.IF((ratio < ema12), band17, band18);
			track1Pd4.Name = "track1_PD4";
			track1Pd4.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd4 = FormulaBase.IF((ratio < ema12), band18, band17);
			track2Pd4.Name = "track2_PD4";
			track2Pd4.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd4 = base.FILLRGN((ratio > ema12), track1Pd4, track2Pd4);
			fillAbovePd4.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd4 = base.FILLRGN((ratio < ema12), track1Pd4, track2Pd4);
			fillBelowPd4.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd3 = FormulaBase.IF((ratio < ema9), band18, band19);
			track1Pd3.Name = "track1_PD3";
			track1Pd3.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd3 = FormulaBase.IF((ratio < ema9), band19, band18);
			track2Pd3.Name = "track2_PD3";
			track2Pd3.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd3 = base.FILLRGN((ratio > ema9), track1Pd3, track2Pd3);
			fillAbovePd3.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd3 = base.FILLRGN((ratio < ema9), track1Pd3, track2Pd3);
			fillBelowPd3.SetAttrs("Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData track1Pd2 = FormulaBase.IF((ratio < ema6), band19, band20);
			track1Pd2.Name = "track1_PD2";
			track1Pd2.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd2 = FormulaBase.IF((ratio < ema6), band20, band19);
			track2Pd2.Name = "track2_PD2";
			track2Pd2.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData fillAbovePd2 = base.FILLRGN((ratio > ema6), track1Pd2, track2Pd2);
			fillAbovePd2.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd2 = base.FILLRGN((ratio < ema6), track1Pd2, track2Pd2);
			fillBelowPd2.SetAttrs("Brush#FFFF00FF");
			// Bottom strip, using the shortest EMA (period 3) between band20 ≈ 3.64 and band21 ≈
			// 1.82.
			JalveVel.Edge.Scripting.FormulaData track1Pd1 = FormulaBase.IF((ratio < ema3), band20, band21);
			track1Pd1.Name = "track1_PD1";
			track1Pd1.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData track2Pd1 = FormulaBase.IF((ratio < ema3), band21, band20);
			track2Pd1.Name = "track2_PD1";
			track2Pd1.SetAttrs("width2,ColorBlack");
			// Same brushes as PD2 to PD10.
			JalveVel.Edge.Scripting.FormulaData fillAbovePd1 = base.FILLRGN((ratio > ema3), track1Pd1, track2Pd1);
			fillAbovePd1.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData fillBelowPd1 = base.FILLRGN((ratio < ema3), track1Pd1, track2Pd1);
			fillBelowPd1.SetAttrs("Brush#FFFF00FF");
			// Runs only after all forty tracks exist. It is applied to the tracks alone; the
			// ratio, the EMAs and the fills are not passed to it.
			base.SETTEXTVISIBLE(track1Pd1, false);
			base.SETTEXTVISIBLE(track2Pd1, false);
			base.SETTEXTVISIBLE(track1Pd2, false);
			base.SETTEXTVISIBLE(track2Pd2, false);
			base.SETTEXTVISIBLE(track1Pd3, false);
			base.SETTEXTVISIBLE(track2Pd3, false);
			base.SETTEXTVISIBLE(track1Pd4, false);
			base.SETTEXTVISIBLE(track2Pd4, false);
			base.SETTEXTVISIBLE(track1Pd5, false);
			base.SETTEXTVISIBLE(track2Pd5, false);
			base.SETTEXTVISIBLE(track1Pd6, false);
			base.SETTEXTVISIBLE(track2Pd6, false);
			base.SETTEXTVISIBLE(track1Pd7, false);
			base.SETTEXTVISIBLE(track2Pd7, false);
			base.SETTEXTVISIBLE(track1Pd8, false);
			base.SETTEXTVISIBLE(track2Pd8, false);
			base.SETTEXTVISIBLE(track1Pd9, false);
			base.SETTEXTVISIBLE(track2Pd9, false);
			base.SETTEXTVISIBLE(track1Pd10, false);
			base.SETTEXTVISIBLE(track2Pd10, false);
			base.SETTEXTVISIBLE(track1Pd11, false);
			base.SETTEXTVISIBLE(track2Pd11, false);
			base.SETTEXTVISIBLE(track1Pd12, false);
			base.SETTEXTVISIBLE(track2Pd12, false);
			base.SETTEXTVISIBLE(track1Pd13, false);
			base.SETTEXTVISIBLE(track2Pd13, false);
			base.SETTEXTVISIBLE(track1Pd14, false);
			base.SETTEXTVISIBLE(track2Pd14, false);
			base.SETTEXTVISIBLE(track1Pd15, false);
			base.SETTEXTVISIBLE(track2Pd15, false);
			base.SETTEXTVISIBLE(track1Pd16, false);
			base.SETTEXTVISIBLE(track2Pd16, false);
			base.SETTEXTVISIBLE(track1Pd17, false);
			base.SETTEXTVISIBLE(track2Pd17, false);
			base.SETTEXTVISIBLE(track1Pd18, false);
			base.SETTEXTVISIBLE(track2Pd18, false);
			base.SETTEXTVISIBLE(track1Pd19, false);
			base.SETTEXTVISIBLE(track2Pd19, false);
			base.SETTEXTVISIBLE(track1Pd20, false);
			base.SETTEXTVISIBLE(track2Pd20, false);
			// Order of the package: the ratio, then the twenty EMAs in rising period, then the
			// strips from PD20 down to PD1, each as track1, track2, above fill, below fill. That
			// makes 1 + 20 + 80 = 101 series. The bands and the scale constants are not included;
			// they reach the chart only as track values.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
			{
				ratio,
				ema3,
				ema6,
				ema9,
				ema12,
				ema15,
				ema18,
				ema21,
				ema24,
				ema27,
				ema30,
				ema33,
				ema36,
				ema39,
				ema42,
				ema45,
				ema48,
				ema51,
				ema54,
				ema57,
				ema60,
				track1Pd20,
				track2Pd20,
				fillAbovePd20,
				fillBelowPd20,
				track1Pd19,
				track2Pd19,
				fillAbovePd19,
				fillBelowPd19,
				track1Pd18,
				track2Pd18,
				fillAbovePd18,
				fillBelowPd18,
				track1Pd17,
				track2Pd17,
				fillAbovePd17,
				fillBelowPd17,
				track1Pd16,
				track2Pd16,
				fillAbovePd16,
				fillBelowPd16,
				track1Pd15,
				track2Pd15,
				fillAbovePd15,
				fillBelowPd15,
				track1Pd14,
				track2Pd14,
				fillAbovePd14,
				fillBelowPd14,
				track1Pd13,
				track2Pd13,
				fillAbovePd13,
				fillBelowPd13,
				track1Pd12,
				track2Pd12,
				fillAbovePd12,
				fillBelowPd12,
				track1Pd11,
				track2Pd11,
				fillAbovePd11,
				fillBelowPd11,
				track1Pd10,
				track2Pd10,
				fillAbovePd10,
				fillBelowPd10,
				track1Pd9,
				track2Pd9,
				fillAbovePd9,
				fillBelowPd9,
				track1Pd8,
				track2Pd8,
				fillAbovePd8,
				fillBelowPd8,
				track1Pd7,
				track2Pd7,
				fillAbovePd7,
				fillBelowPd7,
				track1Pd6,
				track2Pd6,
				fillAbovePd6,
				fillBelowPd6,
				track1Pd5,
				track2Pd5,
				fillAbovePd5,
				fillBelowPd5,
				track1Pd4,
				track2Pd4,
				fillAbovePd4,
				fillBelowPd4,
				track1Pd3,
				track2Pd3,
				fillAbovePd3,
				fillBelowPd3,
				track1Pd2,
				track2Pd2,
				fillAbovePd2,
				fillBelowPd2,
				track1Pd1,
				track2Pd1,
				fillAbovePd1,
				fillBelowPd1
			}, "");
		}

		/// <summary>
		/// Display name the platform shows for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
			}
		}

		/// <summary>
		/// Empty, like the other formula's description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
