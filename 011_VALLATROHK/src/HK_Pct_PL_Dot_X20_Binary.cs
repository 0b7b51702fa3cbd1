/*
 * Draws a stacked chart of twenty horizontal strips. Each strip shows whether the close is above
 * or below one of twenty moving averages of the bar's typical price. Run first builds the ratio
 * series PD1 to PD20, where PD_n is the close divided by the previous bar's simple average of
 * (high+low+close)/3 over 3n bars. It then lays out 21 fixed level lines from 40 downward, and
 * gives each ratio its own strip between two neighbouring lines. It fills that strip with one
 * brush when the ratio is above 1 and another when it is below 1. All of this is computed inside
 * the single Run call, which returns the eighty track and fill series as one package.
 */
namespace VALLATRO.HK {

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;

	/// <summary>
	/// Places the formula in the "HK" user category through the platform's attribute.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Pct_PL_Dot_X20_Binary : FormulaBase {
		/// <summary>
		/// Adds nothing to the base constructor; all the work happens in Run.
		/// </summary>
		public HK_Pct_PL_Dot_X20_Binary() : base() { }
		/// <summary>
		/// Builds every series from the supplied provider in one pass and returns them together.
		/// Nothing is kept on the instance except the provider, so each call recomputes the whole
		/// chart from scratch.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			// Stores the provider on the base before HIGH, LOW and CLOSE are read below, so those
			// series come from the data passed in to this call.
			this.DataProvider = DP;

			// Typical price per bar; for high 12, low 8 and close 10 it is (12+8+10)/3 = 10.
			FormulaData HLC3 = (this.HIGH + this.LOW + this.CLOSE) / 3;
			HLC3.Name = "HLC3";

			// The average is shifted back one bar by REF, so today's close is compared with an
			// average that ends at the previous bar and does not contain it. Example: close 102
			// against a prior 3-bar average of 100 gives 1.02, above 1. The period grows by 3 for
			// each step, from 3 here to 60 for PD_20.
			FormulaData PD_1 = this.CLOSE / REF(SMA(HLC3, 3),1);
			PD_1.Name = "PD1";
			FormulaData PD_2 = this.CLOSE / REF(SMA(HLC3, 6),1);
			PD_2.Name = "PD2";
			FormulaData PD_3 = this.CLOSE / REF(SMA(HLC3, 9),1);
			PD_3.Name = "PD3";
			FormulaData PD_4 = this.CLOSE / REF(SMA(HLC3, 12),1);
			PD_4.Name = "PD4";
			FormulaData PD_5 = this.CLOSE / REF(SMA(HLC3, 15),1);
			PD_5.Name = "PD5";
			FormulaData PD_6 = this.CLOSE / REF(SMA(HLC3, 18),1);
			PD_6.Name = "PD6";
			FormulaData PD_7 = this.CLOSE / REF(SMA(HLC3, 21),1);
			PD_7.Name = "PD7";
			FormulaData PD_8 = this.CLOSE / REF(SMA(HLC3, 24),1);
			PD_8.Name = "PD8";
			FormulaData PD_9 = this.CLOSE / REF(SMA(HLC3, 27),1);
			PD_9.Name = "PD9";
			FormulaData PD_10 = this.CLOSE / REF(SMA(HLC3, 30),1);
			PD_10.Name = "PD10";
			FormulaData PD_11 = this.CLOSE / REF(SMA(HLC3, 33),1);
			PD_11.Name = "PD11";
			FormulaData PD_12 = this.CLOSE / REF(SMA(HLC3, 36),1);
			PD_12.Name = "PD12";
			FormulaData PD_13 = this.CLOSE / REF(SMA(HLC3, 39),1);
			PD_13.Name = "PD13";
			FormulaData PD_14 = this.CLOSE / REF(SMA(HLC3, 42),1);
			PD_14.Name = "PD14";
			FormulaData PD_15 = this.CLOSE / REF(SMA(HLC3, 45),1);
			PD_15.Name = "PD15";
			FormulaData PD_16 = this.CLOSE / REF(SMA(HLC3, 48),1);
			PD_16.Name = "PD16";
			FormulaData PD_17 = this.CLOSE / REF(SMA(HLC3, 51),1);
			PD_17.Name = "PD17";
			FormulaData PD_18 = this.CLOSE / REF(SMA(HLC3, 54),1);
			PD_18.Name = "PD18";
			FormulaData PD_19 = this.CLOSE / REF(SMA(HLC3, 57),1);
			PD_19.Name = "PD19";
			// Longest period, 60 bars; this ratio is drawn in the top strip.
			FormulaData PD_20 = this.CLOSE / REF(SMA(HLC3, 60),1);
			PD_20.Name = "PD20";

			// The range 0 to 40 is cut into 22 slices, but only 21 lines are built below. So the
			// slice from lowest up to band21 holds no strip.
			FormulaData width = 22;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 40;
			highest.Name = "highest";
			// 40 / 22 ≈ 1.818, the fixed height of every strip; changing width, lowest or highest
			// moves all 21 lines together.
			FormulaData wv = (highest - lowest) / width;
			wv.Name = "BandWidth";
			// The lines are built top-down from highest, so band1 is the top line and band21 the
			// bottom one. The strip of PD_n lies between band(21 - n) and band(22 - n).
			FormulaData band1 = highest - wv;
			band1.Name = "band1";
			// Each band is the one above minus wv, so band1 ≈ 38.18, band2 ≈ 36.36, and so on down
			// in equal steps.
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - wv;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - wv;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - wv;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - wv;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - wv;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - wv;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - wv;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - wv;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - wv;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - wv;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			FormulaData band12 = band11 - wv;
			band12.Name = "band12";
			band12.SetAttrs("Width2,ColorBlack");
			FormulaData band13 = band12 - wv;
			band13.Name = "band13";
			band13.SetAttrs("Width2,ColorBlack");
			FormulaData band14 = band13 - wv;
			band14.Name = "band14";
			band14.SetAttrs("Width2,ColorBlack");
			FormulaData band15 = band14 - wv;
			band15.Name = "band15";
			band15.SetAttrs("Width2,ColorBlack");
			FormulaData band16 = band15 - wv;
			band16.Name = "band16";
			band16.SetAttrs("Width2,ColorBlack");
			FormulaData band17 = band16 - wv;
			band17.Name = "band17";
			band17.SetAttrs("Width2,ColorBlack");
			FormulaData band18 = band17 - wv;
			band18.Name = "band18";
			band18.SetAttrs("Width2,ColorBlack");
			FormulaData band19 = band18 - wv;
			band19.Name = "band19";
			band19.SetAttrs("Width2,ColorBlack");
			FormulaData band20 = band19 - wv;
			band20.Name = "band20";
			band20.SetAttrs("Width2,ColorBlack");
			// 40 − 21 × 1.818 ≈ 1.818, one slice above lowest; these band series are not
			// themselves returned, only used as values for the tracks.
			FormulaData band21 = band20 - wv;
			band21.Name = "band21";
			band21.SetAttrs("Width2,ColorBlack");

			// The two tracks always cover the same strip, band1 to band2. Only which one holds the
			// upper value swaps with the ratio. For PD_20 < 1, track1 is band1 and track2 is
			// band2. For 1 or above, track1 is band2 and track2 is band1. A ratio of exactly 1
			// takes the same branch as a ratio above 1.
			FormulaData track1_PD20 = IF(PD_20 < 1, band1, band2);
			track1_PD20.Name = "track1_PD20";
			track1_PD20.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD20 = IF(PD_20 < 1, band2, band1);
			track2_PD20.Name = "track2_PD20";
			track2_PD20.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks only on bars where the ratio is strictly above 1, using
			// the first brush.
			FormulaData PD20binary = FILLRGN(PD_20 > 1, track1_PD20, track2_PD20);
			PD20binary.SetAttrs("Brush#FF0000FF");
			// Fills on bars strictly below 1 with the second brush. A ratio of exactly 1 meets
			// neither condition, so that bar's strip is left unfilled.
			FormulaData r1PD20binary = FILLRGN(PD_20 < 1, track1_PD20, track2_PD20);
			r1PD20binary.SetAttrs("Brush#FFFF0000");

			// Same pattern for PD19, one band lower, between band2 and band3.
			FormulaData track1_PD19 = IF(PD_19 < 1, band2, band3);
			track1_PD19.Name = "track1_PD19";
			track1_PD19.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD19 = IF(PD_19 < 1, band3, band2);
			track2_PD19.Name = "track2_PD19";
			track2_PD19.SetAttrs("width2,ColorBlack");
			FormulaData PD19binary = FILLRGN(PD_19 > 1, track1_PD19, track2_PD19);
			PD19binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD19binary = FILLRGN(PD_19 < 1, track1_PD19, track2_PD19);
			r1PD19binary.SetAttrs("Brush#FFFF0000");

			// From here each block repeats the pattern for the next shorter period, one strip
			// lower: PD_18 uses band3 and band4, PD_17 band4 and band5, and so on. When editing
			// one block, its two IF calls must name the same pair of bands in opposite order, and
			// its two fills must use the same two tracks.
			FormulaData track1_PD18 = IF(PD_18 < 1, band3, band4);
			track1_PD18.Name = "track1_PD18";
			track1_PD18.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD18 = IF(PD_18 < 1, band4, band3);
			track2_PD18.Name = "track2_PD18";
			track2_PD18.SetAttrs("width2,ColorBlack");
			FormulaData PD18binary = FILLRGN(PD_18 > 1, track1_PD18, track2_PD18);
			PD18binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD18binary = FILLRGN(PD_18 < 1, track1_PD18, track2_PD18);
			r1PD18binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD17 = IF(PD_17 < 1, band4, band5);
			track1_PD17.Name = "track1_PD17";
			track1_PD17.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD17 = IF(PD_17 < 1, band5, band4);
			track2_PD17.Name = "track2_PD17";
			track2_PD17.SetAttrs("width2,ColorBlack");
			FormulaData PD17binary = FILLRGN(PD_17 > 1, track1_PD17, track2_PD17);
			PD17binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD17binary = FILLRGN(PD_17 < 1, track1_PD17, track2_PD17);
			r1PD17binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD16 = IF(PD_16 < 1, band5, band6);
			track1_PD16.Name = "track1_PD16";
			track1_PD16.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD16 = IF(PD_16 < 1, band6, band5);
			track2_PD16.Name = "track2_PD16";
			track2_PD16.SetAttrs("width2,ColorBlack");
			FormulaData PD16binary = FILLRGN(PD_16 > 1, track1_PD16, track2_PD16);
			PD16binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD16binary = FILLRGN(PD_16 < 1, track1_PD16, track2_PD16);
			r1PD16binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD15 = IF(PD_15 < 1, band6, band7);
			track1_PD15.Name = "track1_PD15";
			track1_PD15.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD15 = IF(PD_15 < 1, band7, band6);
			track2_PD15.Name = "track2_PD15";
			track2_PD15.SetAttrs("width2,ColorBlack");
			FormulaData PD15binary = FILLRGN(PD_15 > 1, track1_PD15, track2_PD15);
			PD15binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD15binary = FILLRGN(PD_15 < 1, track1_PD15, track2_PD15);
			r1PD15binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD14 = IF(PD_14 < 1, band7, band8);
			track1_PD14.Name = "track1_PD14";
			track1_PD14.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD14 = IF(PD_14 < 1, band8, band7);
			track2_PD14.Name = "track2_PD14";
			track2_PD14.SetAttrs("width2,ColorBlack");
			FormulaData PD14binary = FILLRGN(PD_14 > 1, track1_PD14, track2_PD14);
			PD14binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD14binary = FILLRGN(PD_14 < 1, track1_PD14, track2_PD14);
			r1PD14binary.SetAttrs("Brush#FFFF0000");

			// PD_13 covers a 39-bar average and sits between band8 and band9, the eighth strip
			// from the top.
			FormulaData track1_PD13 = IF(PD_13 < 1, band8, band9);
			track1_PD13.Name = "track1_PD13";
			track1_PD13.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD13 = IF(PD_13 < 1, band9, band8);
			track2_PD13.Name = "track2_PD13";
			track2_PD13.SetAttrs("width2,ColorBlack");
			FormulaData PD13binary = FILLRGN(PD_13 > 1, track1_PD13, track2_PD13);
			PD13binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD13binary = FILLRGN(PD_13 < 1, track1_PD13, track2_PD13);
			r1PD13binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD12 = IF(PD_12 < 1, band9, band10);
			track1_PD12.Name = "track1_PD12";
			track1_PD12.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD12 = IF(PD_12 < 1, band10, band9);
			track2_PD12.Name = "track2_PD12";
			track2_PD12.SetAttrs("width2,ColorBlack");
			FormulaData PD12binary = FILLRGN(PD_12 > 1, track1_PD12, track2_PD12);
			PD12binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD12binary = FILLRGN(PD_12 < 1, track1_PD12, track2_PD12);
			r1PD12binary.SetAttrs("Brush#FFFF0000");

			FormulaData track1_PD11 = IF(PD_11 < 1, band10, band11);
			track1_PD11.Name = "track1_PD11";
			track1_PD11.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD11 = IF(PD_11 < 1, band11, band10);
			track2_PD11.Name = "track2_PD11";
			track2_PD11.SetAttrs("width2,ColorBlack");
			FormulaData PD11binary = FILLRGN(PD_11 > 1, track1_PD11, track2_PD11);
			PD11binary.SetAttrs("Brush#FF0000FF");
			FormulaData r1PD11binary = FILLRGN(PD_11 < 1, track1_PD11, track2_PD11);
			r1PD11binary.SetAttrs("Brush#FFFF0000");

			// PD_10, the 30-bar average, is the first ratio drawn with the second pair of brush
			// strings. PD_1 to PD_10 share that pair, while PD_11 to PD_20 use the first pair.
			FormulaData track1_PD10 = IF(PD_10 < 1, band11, band12);
			track1_PD10.Name = "track1_PD10";
			track1_PD10.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD10 = IF(PD_10 < 1, band12, band11);
			track2_PD10.Name = "track2_PD10";
			track2_PD10.SetAttrs("width2,ColorBlack");
			FormulaData PD10binary = FILLRGN(PD_10 > 1, track1_PD10, track2_PD10);
			// Brush for bars above 1 in the lower ten strips, replacing the one used for PD_11 to
			// PD_20.
			PD10binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD10binary = FILLRGN(PD_10 < 1, track1_PD10, track2_PD10);
			// Brush for bars below 1 in the lower ten strips.
			r1PD10binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD9 = IF(PD_9 < 1, band12, band13);
			track1_PD9.Name = "track1_PD9";
			track1_PD9.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD9 = IF(PD_9 < 1, band13, band12);
			track2_PD9.Name = "track2_PD9";
			track2_PD9.SetAttrs("width2,ColorBlack");
			FormulaData PD9binary = FILLRGN(PD_9 > 1, track1_PD9, track2_PD9);
			PD9binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD9binary = FILLRGN(PD_9 < 1, track1_PD9, track2_PD9);
			r1PD9binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD8 = IF(PD_8 < 1, band13, band14);
			track1_PD8.Name = "track1_PD8";
			track1_PD8.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD8 = IF(PD_8 < 1, band14, band13);
			track2_PD8.Name = "track2_PD8";
			track2_PD8.SetAttrs("width2,ColorBlack");
			FormulaData PD8binary = FILLRGN(PD_8 > 1, track1_PD8, track2_PD8);
			PD8binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD8binary = FILLRGN(PD_8 < 1, track1_PD8, track2_PD8);
			r1PD8binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD7 = IF(PD_7 < 1, band14, band15);
			track1_PD7.Name = "track1_PD7";
			track1_PD7.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD7 = IF(PD_7 < 1, band15, band14);
			track2_PD7.Name = "track2_PD7";
			track2_PD7.SetAttrs("width2,ColorBlack");
			FormulaData PD7binary = FILLRGN(PD_7 > 1, track1_PD7, track2_PD7);
			PD7binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD7binary = FILLRGN(PD_7 < 1, track1_PD7, track2_PD7);
			r1PD7binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD6 = IF(PD_6 < 1, band15, band16);
			track1_PD6.Name = "track1_PD6";
			track1_PD6.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD6 = IF(PD_6 < 1, band16, band15);
			track2_PD6.Name = "track2_PD6";
			track2_PD6.SetAttrs("width2,ColorBlack");
			FormulaData PD6binary = FILLRGN(PD_6 > 1, track1_PD6, track2_PD6);
			PD6binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD6binary = FILLRGN(PD_6 < 1, track1_PD6, track2_PD6);
			r1PD6binary.SetAttrs("Brush#FFFF00FF");

			// PD_5, the 15-bar average, is bounded by band16 and band17.
			FormulaData track1_PD5 = IF(PD_5 < 1, band16, band17);
			track1_PD5.Name = "track1_PD5";
			track1_PD5.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD5 = IF(PD_5 < 1, band17, band16);
			track2_PD5.Name = "track2_PD5";
			track2_PD5.SetAttrs("width2,ColorBlack");
			FormulaData PD5binary = FILLRGN(PD_5 > 1, track1_PD5, track2_PD5);
			PD5binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD5binary = FILLRGN(PD_5 < 1, track1_PD5, track2_PD5);
			r1PD5binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD4 = IF(PD_4 < 1, band17, band18);
			track1_PD4.Name = "track1_PD4";
			track1_PD4.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD4 = IF(PD_4 < 1, band18, band17);
			track2_PD4.Name = "track2_PD4";
			track2_PD4.SetAttrs("width2,ColorBlack");
			FormulaData PD4binary = FILLRGN(PD_4 > 1, track1_PD4, track2_PD4);
			PD4binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD4binary = FILLRGN(PD_4 < 1, track1_PD4, track2_PD4);
			r1PD4binary.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_PD3 = IF(PD_3 < 1, band18, band19);
			track1_PD3.Name = "track1_PD3";
			track1_PD3.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD3 = IF(PD_3 < 1, band19, band18);
			track2_PD3.Name = "track2_PD3";
			track2_PD3.SetAttrs("width2,ColorBlack");
			FormulaData PD3binary = FILLRGN(PD_3 > 1, track1_PD3, track2_PD3);
			PD3binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD3binary = FILLRGN(PD_3 < 1, track1_PD3, track2_PD3);
			r1PD3binary.SetAttrs("Brush#FFFF00FF");

			// PD_2, the 6-bar average, is the second strip from the bottom, between band19 and
			// band20.
			FormulaData track1_PD2 = IF(PD_2 < 1, band19, band20);
			track1_PD2.Name = "track1_PD2";
			track1_PD2.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD2 = IF(PD_2 < 1, band20, band19);
			track2_PD2.Name = "track2_PD2";
			track2_PD2.SetAttrs("width2,ColorBlack");
			FormulaData PD2binary = FILLRGN(PD_2 > 1, track1_PD2, track2_PD2);
			PD2binary.SetAttrs("Brush#FF00FFFF");
			FormulaData r1PD2binary = FILLRGN(PD_2 < 1, track1_PD2, track2_PD2);
			r1PD2binary.SetAttrs("Brush#FFFF00FF");

			// Bottom band for the shortest, 3-bar, average, between band20 and band21. band21 is one slice
			// above lowest.
			FormulaData track1_PD1 = IF(PD_1 < 1, band20, band21);
			track1_PD1.Name = "track1_PD1";
			track1_PD1.SetAttrs("width2,ColorBlack");
			FormulaData track2_PD1 = IF(PD_1 < 1, band21, band20);
			track2_PD1.Name = "track2_PD1";
			track2_PD1.SetAttrs("width2,ColorBlack");
			// Example: close 102 over a prior 3-bar typical average of 100 gives PD_1 = 1.02. That
			// makes track1 = band21 ≈ 1.82 and track2 = band20 ≈ 3.64, and this first fill applies
			// to the bar.
			FormulaData PD1binary = FILLRGN(PD_1 > 1, track1_PD1, track2_PD1);
			PD1binary.SetAttrs("Brush#FF00FFFF");
			// Takes the other brush on bars where the 3-bar ratio is below 1; same two tracks as
			// the fill above.
			FormulaData r1PD1binary = FILLRGN(PD_1 < 1, track1_PD1, track2_PD1);
			r1PD1binary.SetAttrs("Brush#FFFF00FF");

			//Invisible Text Exception Segment
			SETTEXTVISIBLE(track1_PD1,false);
			SETTEXTVISIBLE(track2_PD1,false);
			SETTEXTVISIBLE(track1_PD2,false);
			SETTEXTVISIBLE(track2_PD2,false);
			SETTEXTVISIBLE(track1_PD3,false);
			SETTEXTVISIBLE(track2_PD3,false);
			SETTEXTVISIBLE(track1_PD4,false);
			SETTEXTVISIBLE(track2_PD4,false);
			SETTEXTVISIBLE(track1_PD5,false);
			SETTEXTVISIBLE(track2_PD5,false);
			SETTEXTVISIBLE(track1_PD6,false);
			SETTEXTVISIBLE(track2_PD6,false);
			SETTEXTVISIBLE(track1_PD7,false);
			SETTEXTVISIBLE(track2_PD7,false);
			SETTEXTVISIBLE(track1_PD8,false);
			SETTEXTVISIBLE(track2_PD8,false);
			SETTEXTVISIBLE(track1_PD9,false);
			SETTEXTVISIBLE(track2_PD9,false);
			SETTEXTVISIBLE(track1_PD10,false);
			SETTEXTVISIBLE(track2_PD10,false);
			SETTEXTVISIBLE(track1_PD11,false);
			SETTEXTVISIBLE(track2_PD11,false);
			SETTEXTVISIBLE(track1_PD12,false);
			SETTEXTVISIBLE(track2_PD12,false);
			SETTEXTVISIBLE(track1_PD13,false);
			SETTEXTVISIBLE(track2_PD13,false);
			SETTEXTVISIBLE(track1_PD14,false);
			SETTEXTVISIBLE(track2_PD14,false);
			SETTEXTVISIBLE(track1_PD15,false);
			SETTEXTVISIBLE(track2_PD15,false);
			SETTEXTVISIBLE(track1_PD16,false);
			SETTEXTVISIBLE(track2_PD16,false);
			SETTEXTVISIBLE(track1_PD17,false);
			SETTEXTVISIBLE(track2_PD17,false);
			SETTEXTVISIBLE(track1_PD18,false);
			SETTEXTVISIBLE(track2_PD18,false);
			SETTEXTVISIBLE(track1_PD19,false);
			SETTEXTVISIBLE(track2_PD19,false);
			SETTEXTVISIBLE(track1_PD20,false);
			SETTEXTVISIBLE(track2_PD20,false);

			// Returns 80 series, four per ratio, in the order track1, track2, above-1 fill and
			// below-1 fill, running from PD20 at the top strip down to PD1. The ratio, HLC3 and
			// band series are left out of the package; only their values reach the chart through
			// the tracks and fills. A new ratio must add its four series here to be drawn.
			return new FormulaPackage(new FormulaData[] {
track1_PD20,track2_PD20,PD20binary,r1PD20binary,
track1_PD19,track2_PD19,PD19binary,r1PD19binary,
track1_PD18,track2_PD18,PD18binary,r1PD18binary,
track1_PD17,track2_PD17,PD17binary,r1PD17binary,
track1_PD16,track2_PD16,PD16binary,r1PD16binary,
track1_PD15,track2_PD15,PD15binary,r1PD15binary,
track1_PD14,track2_PD14,PD14binary,r1PD14binary,
track1_PD13,track2_PD13,PD13binary,r1PD13binary,
track1_PD12,track2_PD12,PD12binary,r1PD12binary,
track1_PD11,track2_PD11,PD11binary,r1PD11binary,
track1_PD10,track2_PD10,PD10binary,r1PD10binary,
track1_PD9,track2_PD9,PD9binary,r1PD9binary,
track1_PD8,track2_PD8,PD8binary,r1PD8binary,
track1_PD7,track2_PD7,PD7binary,r1PD7binary,
track1_PD6,track2_PD6,PD6binary,r1PD6binary,
track1_PD5,track2_PD5,PD5binary,r1PD5binary,
track1_PD4,track2_PD4,PD4binary,r1PD4binary,
track1_PD3,track2_PD3,PD3binary,r1PD3binary,
track1_PD2,track2_PD2,PD2binary,r1PD2binary,
track1_PD1,track2_PD1,PD1binary,r1PD1binary,
			}, "");
		}

		/// <summary>
		/// Display name returned to the platform for this formula.
		/// </summary>
		public override string LongName { get { return "Binary"; } }
		/// <summary>
		/// Empty description text.
		/// </summary>
		public override string Description { get { return ""; } }
	}
}
