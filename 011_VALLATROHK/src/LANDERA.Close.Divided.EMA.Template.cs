/*
 * Computes fifteen price-to-average ratio series and derives lags, smoothing, bands and crossover
 * codes from each. The constructor registers fifteen Double parameters, N1 to N15, with defaults
 * of 5 to 75 in steps of 5, each bounded 0 to 100 and named like the public fields of the same
 * names. Run stores the given data provider and then builds everything from the close series
 * base.C. Each period Nk yields a ratio bk, its one- and two-bar lags, a 2-bar EMA of the ratio,
 * an upper and lower band around a 30-bar EMA, and a signal coded from crossings against those
 * lines. Run returns all 105 series in one FormulaPackage, grouped by kind.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the "HK" user category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Close_Divided_EMA_Template : FormulaBase 
	{
		/// <summary>
		/// Period for the first ratio series; Run passes it as the EMA length for b1, and each of
		/// N2 to N15 feeds its own bk in the same way.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N13;
		public double N14;
		public double N15;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		/// <summary>
		/// Registers one parameter per field in name-sorted order (N1, N10 to N15, then N2 to N9),
		/// so the order here differs from the numeric order. Each default is a string matching the
		/// field name's step: N1 is "5" and N15 is "75".
		/// </summary>
		public HK_Close_Divided_EMA_Template()
		{
			// Arguments after the name are the default, the lower bound and the upper bound; a
			// value of 0 lies inside the allowed range.
			base.AddParam("N1", "5", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N10", "50", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N11", "55", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N12", "60", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N13", "65", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N14", "70", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N15", "75", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N2", "10", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N3", "15", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N4", "20", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N5", "25", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N6", "30", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N7", "35", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N8", "40", "0", "100", "", FormulaParamType.Double);
			base.AddParam("N9", "45", "0", "100", "", FormulaParamType.Double);
		}
		/// <summary>
		/// Builds series in dependency order: the ratios first, then lags and smoothing of each
		/// ratio, then bands, then signals that compare each ratio with its own smoothing, bands
		/// and the constant 1.0. Every later group reads only bk and never the close directly.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so base.C below is drawn from DP.
			base.DataProvider = DP;
			// Ratio of close to its N1-bar EMA: with a close of 10.5 and an EMA of 10.0, b1 is
			// 1.05. A value above 1 means the close sits above its average, and below 1 means
			// under it.
			FormulaData b1 = base.C / FormulaBase.EMA(base.C, this.N1);
			// Each Name set here labels the series inside the returned package, so renaming one
			// changes what consumers see.
			b1.Name = "B1";
			// REF with 1.0 shifts b1 back one bar and REF with 2.0 shifts it back two. With b1
			// values 1.02, 1.04 and 1.05 on three bars, the last bar gets R1B1 = 1.04 and R2B1 =
			// 1.02. The first bars have no earlier value to shift in.
			FormulaData r1b1 = FormulaBase.REF(b1, 1.0);
			r1b1.Name = "R1B1";
			FormulaData r2b1 = FormulaBase.REF(b1, 2.0);
			r2b1.Name = "R2B1";
			// Same ratio-and-lag pattern as b1, using period N2; the blocks up to b15 differ only
			// in which period they read.
			FormulaData b2 = base.C / FormulaBase.EMA(base.C, this.N2);
			b2.Name = "B2";
			FormulaData r1b2 = FormulaBase.REF(b2, 1.0);
			r1b2.Name = "R1B2";
			FormulaData r2b2 = FormulaBase.REF(b2, 2.0);
			r2b2.Name = "R2B2";
			FormulaData b3 = base.C / FormulaBase.EMA(base.C, this.N3);
			b3.Name = "B3";
			FormulaData r1b3 = FormulaBase.REF(b3, 1.0);
			r1b3.Name = "R1B3";
			FormulaData r2b3 = FormulaBase.REF(b3, 2.0);
			r2b3.Name = "R2B3";
			FormulaData b4 = base.C / FormulaBase.EMA(base.C, this.N4);
			b4.Name = "B4";
			FormulaData r1b4 = FormulaBase.REF(b4, 1.0);
			r1b4.Name = "R1B4";
			FormulaData r2b4 = FormulaBase.REF(b4, 2.0);
			r2b4.Name = "R2B4";
			FormulaData b5 = base.C / FormulaBase.EMA(base.C, this.N5);
			b5.Name = "B5";
			FormulaData r1b5 = FormulaBase.REF(b5, 1.0);
			r1b5.Name = "R1B5";
			FormulaData r2b5 = FormulaBase.REF(b5, 2.0);
			r2b5.Name = "R2B5";
			FormulaData b6 = base.C / FormulaBase.EMA(base.C, this.N6);
			b6.Name = "B6";
			FormulaData r1b6 = FormulaBase.REF(b6, 1.0);
			r1b6.Name = "R1B6";
			FormulaData r2b6 = FormulaBase.REF(b6, 2.0);
			r2b6.Name = "R2B6";
			FormulaData b7 = base.C / FormulaBase.EMA(base.C, this.N7);
			b7.Name = "B7";
			FormulaData r1b7 = FormulaBase.REF(b7, 1.0);
			r1b7.Name = "R1B7";
			FormulaData r2b7 = FormulaBase.REF(b7, 2.0);
			r2b7.Name = "R2B7";
			FormulaData b8 = base.C / FormulaBase.EMA(base.C, this.N8);
			b8.Name = "B8";
			FormulaData r1b8 = FormulaBase.REF(b8, 1.0);
			r1b8.Name = "R1B8";
			FormulaData r2b8 = FormulaBase.REF(b8, 2.0);
			r2b8.Name = "R2B8";
			FormulaData b9 = base.C / FormulaBase.EMA(base.C, this.N9);
			b9.Name = "B9";
			FormulaData r1b9 = FormulaBase.REF(b9, 1.0);
			r1b9.Name = "R1B9";
			FormulaData r2b9 = FormulaBase.REF(b9, 2.0);
			r2b9.Name = "R2B9";
			// From here the periods default to 50 or more, so these ratios respond more slowly to
			// price moves than b1 to b9 do.
			FormulaData b10 = base.C / FormulaBase.EMA(base.C, this.N10);
			b10.Name = "B10";
			FormulaData r1b10 = FormulaBase.REF(b10, 1.0);
			r1b10.Name = "R1B10";
			FormulaData r2b10 = FormulaBase.REF(b10, 2.0);
			r2b10.Name = "R2B10";
			FormulaData b11 = base.C / FormulaBase.EMA(base.C, this.N11);
			b11.Name = "B11";
			FormulaData r1b11 = FormulaBase.REF(b11, 1.0);
			r1b11.Name = "R1B11";
			FormulaData r2b11 = FormulaBase.REF(b11, 2.0);
			r2b11.Name = "R2B11";
			FormulaData b12 = base.C / FormulaBase.EMA(base.C, this.N12);
			b12.Name = "B12";
			FormulaData r1b12 = FormulaBase.REF(b12, 1.0);
			r1b12.Name = "R1B12";
			FormulaData r2b12 = FormulaBase.REF(b12, 2.0);
			r2b12.Name = "R2B12";
			FormulaData b13 = base.C / FormulaBase.EMA(base.C, this.N13);
			b13.Name = "B13";
			FormulaData r1b13 = FormulaBase.REF(b13, 1.0);
			r1b13.Name = "R1B13";
			FormulaData r2b13 = FormulaBase.REF(b13, 2.0);
			r2b13.Name = "R2B13";
			FormulaData b14 = base.C / FormulaBase.EMA(base.C, this.N14);
			b14.Name = "B14";
			FormulaData r1b14 = FormulaBase.REF(b14, 1.0);
			r1b14.Name = "R1B14";
			FormulaData r2b14 = FormulaBase.REF(b14, 2.0);
			r2b14.Name = "R2B14";
			// Last ratio block, using period N15 (default 75), the longest of the fifteen.
			FormulaData b15 = base.C / FormulaBase.EMA(base.C, this.N15);
			b15.Name = "B15";
			FormulaData r1b15 = FormulaBase.REF(b15, 1.0);
			r1b15.Name = "R1B15";
			FormulaData r2b15 = FormulaBase.REF(b15, 2.0);
			r2b15.Name = "R2B15";
			// Smooths each ratio with a fixed 2-bar EMA, independent of Nk. The signals use this
			// line as their middle crossing threshold, between the bands and the constant 1.0.
			FormulaData s1 = FormulaBase.EMA(b1, 2.0);
			s1.Name = "S1";
			FormulaData s2 = FormulaBase.EMA(b2, 2.0);
			s2.Name = "S2";
			FormulaData s3 = FormulaBase.EMA(b3, 2.0);
			s3.Name = "S3";
			FormulaData s4 = FormulaBase.EMA(b4, 2.0);
			s4.Name = "S4";
			FormulaData s5 = FormulaBase.EMA(b5, 2.0);
			s5.Name = "S5";
			FormulaData s6 = FormulaBase.EMA(b6, 2.0);
			s6.Name = "S6";
			FormulaData s7 = FormulaBase.EMA(b7, 2.0);
			s7.Name = "S7";
			FormulaData s8 = FormulaBase.EMA(b8, 2.0);
			s8.Name = "S8";
			FormulaData s9 = FormulaBase.EMA(b9, 2.0);
			s9.Name = "S9";
			FormulaData s10 = FormulaBase.EMA(b10, 2.0);
			s10.Name = "S10";
			FormulaData s11 = FormulaBase.EMA(b11, 2.0);
			s11.Name = "S11";
			FormulaData s12 = FormulaBase.EMA(b12, 2.0);
			s12.Name = "S12";
			FormulaData s13 = FormulaBase.EMA(b13, 2.0);
			s13.Name = "S13";
			FormulaData s14 = FormulaBase.EMA(b14, 2.0);
			s14.Name = "S14";
			// S15 closes the smoothing group; S1 to S15 sit together in the package after the
			// ratio and lag groups.
			FormulaData s15 = FormulaBase.EMA(b15, 2.0);
			s15.Name = "S15";
			// Upper band equals the 30-bar EMA of the ratio plus 1.3185 times its 30-bar STD; the
			// lower band on the next line subtracts the same amount. With an EMA of 1.01 and an
			// STD of 0.02, the offset is 0.02637, so UZ1 = 1.03637 and LZ1 = 0.98363. The 30-bar
			// window is fixed and does not follow N1.
			FormulaData uz1 = FormulaBase.EMA(b1, 30.0) + 1.3185 * FormulaBase.STD(b1, 30.0);
			uz1.Name = "UZ1";
			FormulaData lz1 = FormulaBase.EMA(b1, 30.0) - 1.3185 * FormulaBase.STD(b1, 30.0);
			lz1.Name = "LZ1";
			// Same band formula applied to b2, again with the fixed 30-bar window and 1.3185
			// multiplier.
			FormulaData uz2 = FormulaBase.EMA(b2, 30.0) + 1.3185 * FormulaBase.STD(b2, 30.0);
			uz2.Name = "UZ2";
			FormulaData lz2 = FormulaBase.EMA(b2, 30.0) - 1.3185 * FormulaBase.STD(b2, 30.0);
			lz2.Name = "LZ2";
			FormulaData uz3 = FormulaBase.EMA(b3, 30.0) + 1.3185 * FormulaBase.STD(b3, 30.0);
			uz3.Name = "UZ3";
			FormulaData lz3 = FormulaBase.EMA(b3, 30.0) - 1.3185 * FormulaBase.STD(b3, 30.0);
			lz3.Name = "LZ3";
			FormulaData uz4 = FormulaBase.EMA(b4, 30.0) + 1.3185 * FormulaBase.STD(b4, 30.0);
			uz4.Name = "UZ4";
			FormulaData lz4 = FormulaBase.EMA(b4, 30.0) - 1.3185 * FormulaBase.STD(b4, 30.0);
			lz4.Name = "LZ4";
			FormulaData uz5 = FormulaBase.EMA(b5, 30.0) + 1.3185 * FormulaBase.STD(b5, 30.0);
			uz5.Name = "UZ5";
			FormulaData lz5 = FormulaBase.EMA(b5, 30.0) - 1.3185 * FormulaBase.STD(b5, 30.0);
			lz5.Name = "LZ5";
			FormulaData uz6 = FormulaBase.EMA(b6, 30.0) + 1.3185 * FormulaBase.STD(b6, 30.0);
			uz6.Name = "UZ6";
			FormulaData lz6 = FormulaBase.EMA(b6, 30.0) - 1.3185 * FormulaBase.STD(b6, 30.0);
			lz6.Name = "LZ6";
			FormulaData uz7 = FormulaBase.EMA(b7, 30.0) + 1.3185 * FormulaBase.STD(b7, 30.0);
			uz7.Name = "UZ7";
			FormulaData lz7 = FormulaBase.EMA(b7, 30.0) - 1.3185 * FormulaBase.STD(b7, 30.0);
			lz7.Name = "LZ7";
			FormulaData uz8 = FormulaBase.EMA(b8, 30.0) + 1.3185 * FormulaBase.STD(b8, 30.0);
			uz8.Name = "UZ8";
			FormulaData lz8 = FormulaBase.EMA(b8, 30.0) - 1.3185 * FormulaBase.STD(b8, 30.0);
			lz8.Name = "LZ8";
			FormulaData uz9 = FormulaBase.EMA(b9, 30.0) + 1.3185 * FormulaBase.STD(b9, 30.0);
			uz9.Name = "UZ9";
			FormulaData lz9 = FormulaBase.EMA(b9, 30.0) - 1.3185 * FormulaBase.STD(b9, 30.0);
			lz9.Name = "LZ9";
			FormulaData uz10 = FormulaBase.EMA(b10, 30.0) + 1.3185 * FormulaBase.STD(b10, 30.0);
			uz10.Name = "UZ10";
			FormulaData lz10 = FormulaBase.EMA(b10, 30.0) - 1.3185 * FormulaBase.STD(b10, 30.0);
			lz10.Name = "LZ10";
			FormulaData uz11 = FormulaBase.EMA(b11, 30.0) + 1.3185 * FormulaBase.STD(b11, 30.0);
			uz11.Name = "UZ11";
			FormulaData lz11 = FormulaBase.EMA(b11, 30.0) - 1.3185 * FormulaBase.STD(b11, 30.0);
			lz11.Name = "LZ11";
			FormulaData uz12 = FormulaBase.EMA(b12, 30.0) + 1.3185 * FormulaBase.STD(b12, 30.0);
			uz12.Name = "UZ12";
			FormulaData lz12 = FormulaBase.EMA(b12, 30.0) - 1.3185 * FormulaBase.STD(b12, 30.0);
			lz12.Name = "LZ12";
			FormulaData uz13 = FormulaBase.EMA(b13, 30.0) + 1.3185 * FormulaBase.STD(b13, 30.0);
			uz13.Name = "UZ13";
			FormulaData lz13 = FormulaBase.EMA(b13, 30.0) - 1.3185 * FormulaBase.STD(b13, 30.0);
			lz13.Name = "LZ13";
			FormulaData uz14 = FormulaBase.EMA(b14, 30.0) + 1.3185 * FormulaBase.STD(b14, 30.0);
			uz14.Name = "UZ14";
			FormulaData lz14 = FormulaBase.EMA(b14, 30.0) - 1.3185 * FormulaBase.STD(b14, 30.0);
			lz14.Name = "LZ14";
			// Last band pair. Both bands of a pair share one EMA and one STD term, so their
			// midpoint is always the 30-bar EMA of that ratio.
			FormulaData uz15 = FormulaBase.EMA(b15, 30.0) + 1.3185 * FormulaBase.STD(b15, 30.0);
			uz15.Name = "UZ15";
			FormulaData lz15 = FormulaBase.EMA(b15, 30.0) - 1.3185 * FormulaBase.STD(b15, 30.0);
			lz15.Name = "LZ15";
			// Nested IF chain where the first true test wins. Upward crossings come first: the
			// lower band gives 1, the upper band 2, S1 gives 3 and the constant 1.0 gives 4.
			// Downward crossings follow in the same order with codes -1 to -4, and 0 means no
			// listed crossing happened. When several tests hold on one bar, the earlier one
			// decides: if b1 crosses above both S1 and 1.0, the result is 3, not 4. Upward tests
			// also outrank downward ones.
			FormulaData signal1 = FormulaBase.IF(FormulaBase.CROSSABOVE(b1, lz1), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b1, uz1), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b1, s1), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b1, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b1, lz1), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b1, uz1), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b1, s1), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b1, 1.0), -4.0, 0.0))))))));
			signal1.Name = "Signal1";
			// Same code scheme as Signal1, applied to b2 with its own S2, UZ2 and LZ2. A change to
			// the codes or to their priority needs to be made in all fifteen signal lines to keep
			// them comparable.
			FormulaData signal2 = FormulaBase.IF(FormulaBase.CROSSABOVE(b2, lz2), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b2, uz2), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b2, s2), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b2, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b2, lz2), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b2, uz2), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b2, s2), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b2, 1.0), -4.0, 0.0))))))));
			signal2.Name = "Signal2";
			FormulaData signal3 = FormulaBase.IF(FormulaBase.CROSSABOVE(b3, lz3), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b3, uz3), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b3, s3), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b3, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b3, lz3), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b3, uz3), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b3, s3), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b3, 1.0), -4.0, 0.0))))))));
			signal3.Name = "Signal3";
			FormulaData signal4 = FormulaBase.IF(FormulaBase.CROSSABOVE(b4, lz4), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b4, uz4), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b4, s4), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b4, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b4, lz4), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b4, uz4), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b4, s4), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b4, 1.0), -4.0, 0.0))))))));
			signal4.Name = "Signal4";
			FormulaData signal5 = FormulaBase.IF(FormulaBase.CROSSABOVE(b5, lz5), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b5, uz5), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b5, s5), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b5, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b5, lz5), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b5, uz5), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b5, s5), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b5, 1.0), -4.0, 0.0))))))));
			signal5.Name = "Signal5";
			FormulaData signal6 = FormulaBase.IF(FormulaBase.CROSSABOVE(b6, lz6), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b6, uz6), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b6, s6), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b6, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b6, lz6), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b6, uz6), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b6, s6), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b6, 1.0), -4.0, 0.0))))))));
			signal6.Name = "Signal6";
			FormulaData signal7 = FormulaBase.IF(FormulaBase.CROSSABOVE(b7, lz7), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b7, uz7), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b7, s7), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b7, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b7, lz7), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b7, uz7), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b7, s7), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b7, 1.0), -4.0, 0.0))))))));
			signal7.Name = "Signal7";
			FormulaData signal8 = FormulaBase.IF(FormulaBase.CROSSABOVE(b8, lz8), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b8, uz8), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b8, s8), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b8, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b8, lz8), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b8, uz8), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b8, s8), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b8, 1.0), -4.0, 0.0))))))));
			signal8.Name = "Signal8";
			// Same scheme for b9; each signal reads only its own period's ratio, smoothing and
			// bands.
			FormulaData signal9 = FormulaBase.IF(FormulaBase.CROSSABOVE(b9, lz9), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b9, uz9), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b9, s9), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b9, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b9, lz9), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b9, uz9), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b9, s9), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b9, 1.0), -4.0, 0.0))))))));
			signal9.Name = "Signal9";
			FormulaData signal10 = FormulaBase.IF(FormulaBase.CROSSABOVE(b10, lz10), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b10, uz10), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b10, s10), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b10, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b10, lz10), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b10, uz10), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b10, s10), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b10, 1.0), -4.0, 0.0))))))));
			signal10.Name = "Signal10";
			FormulaData signal11 = FormulaBase.IF(FormulaBase.CROSSABOVE(b11, lz11), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b11, uz11), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b11, s11), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b11, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b11, lz11), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b11, uz11), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b11, s11), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b11, 1.0), -4.0, 0.0))))))));
			signal11.Name = "Signal11";
			FormulaData signal12 = FormulaBase.IF(FormulaBase.CROSSABOVE(b12, lz12), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b12, uz12), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b12, s12), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b12, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b12, lz12), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b12, uz12), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b12, s12), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b12, 1.0), -4.0, 0.0))))))));
			signal12.Name = "Signal12";
			FormulaData signal13 = FormulaBase.IF(FormulaBase.CROSSABOVE(b13, lz13), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b13, uz13), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b13, s13), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b13, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b13, lz13), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b13, uz13), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b13, s13), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b13, 1.0), -4.0, 0.0))))))));
			signal13.Name = "Signal13";
			FormulaData signal14 = FormulaBase.IF(FormulaBase.CROSSABOVE(b14, lz14), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b14, uz14), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b14, s14), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b14, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b14, lz14), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b14, uz14), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b14, s14), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b14, 1.0), -4.0, 0.0))))))));
			signal14.Name = "Signal14";
			// Last signal, built from b15, S15, UZ15 and LZ15 with the same eight tests in the
			// same priority.
			FormulaData signal15 = FormulaBase.IF(FormulaBase.CROSSABOVE(b15, lz15), 1.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b15, uz15), 2.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b15, s15), 3.0, FormulaBase.IF(FormulaBase.CROSSABOVE(b15, 1.0), 4.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b15, lz15), -1.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b15, uz15), -2.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b15, s15), -3.0, FormulaBase.IF(FormulaBase.CROSSBELOW(b15, 1.0), -4.0, 0.0))))))));
			signal15.Name = "Signal15";
			// Packs 105 series in fixed groups: the fifteen ratio-and-lag triples (45), the
			// fifteen smoothed lines, the fifteen upper/lower band pairs (30) and the fifteen
			// signals. The empty string is passed as the package's second argument.
			return new FormulaPackage(new FormulaData[]
			{
				b1,
				r1b1,
				r2b1,
				b2,
				r1b2,
				r2b2,
				b3,
				r1b3,
				r2b3,
				b4,
				r1b4,
				r2b4,
				b5,
				r1b5,
				r2b5,
				b6,
				r1b6,
				r2b6,
				b7,
				r1b7,
				r2b7,
				b8,
				r1b8,
				r2b8,
				b9,
				r1b9,
				r2b9,
				b10,
				r1b10,
				r2b10,
				b11,
				r1b11,
				r2b11,
				b12,
				r1b12,
				r2b12,
				b13,
				r1b13,
				r2b13,
				b14,
				r1b14,
				r2b14,
				b15,
				r1b15,
				r2b15,
				s1,
				s2,
				s3,
				s4,
				s5,
				s6,
				s7,
				s8,
				s9,
				s10,
				s11,
				s12,
				s13,
				s14,
				s15,
				uz1,
				lz1,
				uz2,
				lz2,
				uz3,
				lz3,
				uz4,
				lz4,
				uz5,
				lz5,
				uz6,
				lz6,
				uz7,
				lz7,
				uz8,
				lz8,
				uz9,
				lz9,
				uz10,
				lz10,
				uz11,
				lz11,
				uz12,
				lz12,
				uz13,
				lz13,
				uz14,
				lz14,
				uz15,
				lz15,
				signal1,
				signal2,
				signal3,
				signal4,
				signal5,
				signal6,
				signal7,
				signal8,
				signal9,
				signal10,
				signal11,
				signal12,
				signal13,
				signal14,
				signal15
			}, "");
		}
		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Template";
			}
		}
		/// <summary>
		/// Returns an empty description.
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
