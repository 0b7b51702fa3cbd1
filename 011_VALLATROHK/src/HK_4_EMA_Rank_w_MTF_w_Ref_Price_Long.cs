/*
 * Builds a signal series from the bar midpoint, which is open plus close over two. Four
 * exponential averages of that midpoint, at lags of zero to three bars, are computed with period
 * N1, and four more are computed with period N2. The order of each group of four is scored as a
 * rank: from -5 to 5 for the N1 group and from -50 to 50 for the N2 group. Their sum, TRank, keeps
 * both scores apart, and Run returns only Event, which marks bars where TRank crosses above the N2
 * rank.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_4_EMA_Rank_w_MTF_w_Ref_Price_Long : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Period for the short group D1 to D4. The constructor registers it as a Double parameter
		/// with the text values 4, 2 and 200.
		/// </summary>
		public double N1;
		/// <summary>
		/// Period for the second group W1 to W4. The constructor registers it as a Double parameter
		/// with the text values 10, 4 and 400.
		/// </summary>
		public double N2;
		public HK_4_EMA_Rank_w_MTF_w_Ref_Price_Long()
		{
			base.AddParam(@"N1", @"4", @"2", @"200", @"", JalveVel.Edge.Scripting.FormulaParamType.Double);
			base.AddParam(@"N2", @"10", @"4", @"400", @"", JalveVel.Edge.Scripting.FormulaParamType.Double);
		}
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			var provider = DP;
			// Assigned before any series is built, so OPEN and CLOSE on the next line are read
			// after the provider is in place.
			base.DataProvider = provider;
			// Midpoint of each bar. For example, open 10 and close 11 give D = 10.5.
			var d = (((OPEN + CLOSE) / ((FormulaData)(2))));
			d.Name = @"D";
			var d1 = JalveVel.Edge.Scripting.FormulaBase.EMA(d, N1);
			d1.Name = @"D1";
			d1.SetAttrs(@"width2,colorGreen");
			// REF(d, 1) is the midpoint one bar earlier. Apart from the first bars, D2 therefore
			// follows D1 shifted back one bar, and D1 > D2 means the average rose over the last
			// bar.
			var d2 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 1d), N1);
			d2.Name = @"D2";
			d2.SetAttrs(@"width2,ColorRed");
			var d3 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 2d), N1);
			d3.Name = @"D3";
			d3.SetAttrs(@"width2,ColorBlue");
			var d4 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 3d), N1);
			d4.Name = @"D4";
			d4.SetAttrs(@"Width2,ColorBlack");
			// Same four lags as D1 to D4 but with period N2, so each W line is smoothed with N2
			// instead of N1.
			var w1 = JalveVel.Edge.Scripting.FormulaBase.EMA(d, N2);
			w1.Name = @"W1";
			w1.SetAttrs(@"width2,colorGreen");
			var w2 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 1d), N2);
			w2.Name = @"W2";
			w2.SetAttrs(@"width2,ColorRed");
			var w3 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 2d), N2);
			w3.Name = @"W3";
			w3.SetAttrs(@"width2,ColorBlue");
			var w4 = JalveVel.Edge.Scripting.FormulaBase.EMA(JalveVel.Edge.Scripting.FormulaBase.REF(d, 3d), N2);
			w4.Name = @"W4";
			w4.SetAttrs(@"Width2,ColorBlack");
			// Each IF tests one strict ordering of the four lines and yields its score or 0. A
			// strict ordering can match only one pattern, so at most one IF in the group fires per
			// bar, and any tie matches none. For example, D1 = 10.4, D2 = 10.3, D3 = 10.1, D4 =
			// 10.2 fits D1 > D2 > D4 > D3, so DP4C1 gives 4.
			var dp5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d2) & (d2 > d3)) & (d3 > d4))), ((FormulaData)(5)), ((FormulaData)(0)));
			dp5.Name = @"DP5";
			var dp4c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d2) & (d2 > d4)) & (d4 > d3))), ((FormulaData)(4)), ((FormulaData)(0)));
			dp4c1.Name = @"DP4C1";
			var dp4c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d3) & (d3 > d2)) & (d2 > d4))), ((FormulaData)(4)), ((FormulaData)(0)));
			dp4c2.Name = @"DP4C2";
			var dp4c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d2 > d1) & (d1 > d3)) & (d3 > d4))), ((FormulaData)(4)), ((FormulaData)(0)));
			dp4c3.Name = @"DP4C3";
			// Because the three patterns exclude each other, adding them gives 4 on a matching bar
			// and 0 otherwise.
			var dp4 = (((dp4c1 + dp4c2) + dp4c3));
			dp4.Name = @"DP4";
			var dp3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d2 > d1) & (d1 > d4)) & (d4 > d3))), ((FormulaData)(3)), ((FormulaData)(0)));
			dp3.Name = @"DP3";
			var dp2c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d3) & (d3 > d4)) & (d4 > d2))), ((FormulaData)(2)), ((FormulaData)(0)));
			dp2c1.Name = @"DP2C1";
			var dp2c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d4) & (d4 > d2)) & (d2 > d3))), ((FormulaData)(2)), ((FormulaData)(0)));
			dp2c2.Name = @"DP2C2";
			var dp2c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d2 > d3) & (d3 > d1)) & (d1 > d4))), ((FormulaData)(2)), ((FormulaData)(0)));
			dp2c3.Name = @"DP2C3";
			var dp2c4 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d3 > d1) & (d1 > d2)) & (d2 > d4))), ((FormulaData)(2)), ((FormulaData)(0)));
			dp2c4.Name = @"DP2C4";
			var dp2 = (((((dp2c1 + dp2c2) + dp2c3) + dp2c4)));
			dp2.Name = @"DP2";
			// D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2 appear in no positive or negative group, so
			// those two orderings score 0, like a tie.
			var dp1c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d1 > d4) & (d4 > d3)) & (d3 > d2))), ((FormulaData)(1)), ((FormulaData)(0)));
			dp1c1.Name = @"DP1C1";
			var dp1c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d3 > d2) & (d2 > d1)) & (d1 > d4))), ((FormulaData)(1)), ((FormulaData)(0)));
			dp1c2.Name = @"DP1C2";
			var dp1 = (((dp1c1 + dp1c2)));
			dp1.Name = @"DP1";
			// Each negative pattern is the exact reverse of a positive one with the opposite sign.
			// DM5 is D4 > D3 > D2 > D1, the mirror of DP5, and DM4C1 reverses DP4C1.
			var dm5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d3) & (d3 > d2)) & (d2 > d1))), ((FormulaData)((-5))), ((FormulaData)(0)));
			dm5.Name = @"DM5";
			var dm4c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d3 > d4) & (d4 > d2)) & (d2 > d1))), ((FormulaData)((-4))), ((FormulaData)(0)));
			dm4c1.Name = @"DM4C1";
			var dm4c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d2) & (d2 > d3)) & (d3 > d1))), ((FormulaData)((-4))), ((FormulaData)(0)));
			dm4c2.Name = @"DM4C2";
			var dm4c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d3) & (d3 > d1)) & (d1 > d2))), ((FormulaData)((-4))), ((FormulaData)(0)));
			dm4c3.Name = @"DM4C3";
			var dm4 = (((((dm4c1 + dm4c2) + dm4c3))));
			dm4.Name = @"DM4";
			var dm3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d3 > d4) & (d4 > d1)) & (d1 > d2))), ((FormulaData)((-3))), ((FormulaData)(0)));
			dm3.Name = @"DM3";
			var dm2c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d2 > d4) & (d4 > d3)) & (d3 > d1))), ((FormulaData)((-2))), ((FormulaData)(0)));
			dm2c1.Name = @"DM2C1";
			var dm2c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d3 > d2) & (d2 > d4)) & (d4 > d1))), ((FormulaData)((-2))), ((FormulaData)(0)));
			dm2c2.Name = @"DM2C2";
			var dm2c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d1) & (d1 > d3)) & (d3 > d2))), ((FormulaData)((-2))), ((FormulaData)(0)));
			dm2c3.Name = @"DM2C3";
			var dm2c4 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d2) & (d2 > d1)) & (d1 > d3))), ((FormulaData)((-2))), ((FormulaData)(0)));
			dm2c4.Name = @"DM2C4";
			var dm2 = (((((dm2c1 + dm2c2) + dm2c3) + dm2c4)));
			dm2.Name = @"DM2";
			var dm1c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d2 > d3) & (d3 > d4)) & (d4 > d1))), ((FormulaData)((-1))), ((FormulaData)(0)));
			dm1c1.Name = @"DM1C1";
			var dm1c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((d4 > d1) & (d1 > d2)) & (d2 > d3))), ((FormulaData)((-1))), ((FormulaData)(0)));
			dm1c2.Name = @"DM1C2";
			var dm1 = (((dm1c1 + dm1c2)));
			dm1.Name = @"DM1";
			// At most one term here is nonzero, so DRank is a single value from -5 to 5, and it is
			// 0 on ties or on the two unlisted orderings.
			var dRank = (((((((((((((dp5 + dp4) + dp3) + dp2) + dp1) + dm5) + dm4) + dm3) + dm2) + dm1)))));
			dRank.Name = @"DRank";
			// The W group uses the same patterns as the D group, scaled by ten. Because DRank
			// never exceeds 5 in size, it cannot reach a W step of 10.
			var wp5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w2) & (w2 > w3)) & (w3 > w4))), ((FormulaData)(50)), ((FormulaData)(0)));
			wp5.Name = @"WP5";
			var wp4c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w2) & (w2 > w4)) & (w4 > w3))), ((FormulaData)(40)), ((FormulaData)(0)));
			wp4c1.Name = @"WP4C1";
			var wp4c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w3) & (w3 > w2)) & (w2 > w4))), ((FormulaData)(40)), ((FormulaData)(0)));
			wp4c2.Name = @"WP4C2";
			var wp4c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w2 > w1) & (w1 > w3)) & (w3 > w4))), ((FormulaData)(40)), ((FormulaData)(0)));
			wp4c3.Name = @"WP4C3";
			var wp4 = (((((wp4c1 + wp4c2) + wp4c3))));
			wp4.Name = @"WP4";
			var wp3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w2 > w1) & (w1 > w4)) & (w4 > w3))), ((FormulaData)(30)), ((FormulaData)(0)));
			wp3.Name = @"WP3";
			var wp2c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w3) & (w3 > w4)) & (w4 > w2))), ((FormulaData)(20)), ((FormulaData)(0)));
			wp2c1.Name = @"WP2C1";
			var wp2c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w4) & (w4 > w2)) & (w2 > w3))), ((FormulaData)(20)), ((FormulaData)(0)));
			wp2c2.Name = @"WP2C2";
			var wp2c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w2 > w3) & (w3 > w1)) & (w1 > w4))), ((FormulaData)(20)), ((FormulaData)(0)));
			wp2c3.Name = @"WP2C3";
			var wp2c4 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w3 > w1) & (w1 > w2)) & (w2 > w4))), ((FormulaData)(20)), ((FormulaData)(0)));
			wp2c4.Name = @"WP2C4";
			var wp2 = (((((wp2c1 + wp2c2) + wp2c3) + wp2c4)));
			wp2.Name = @"WP2";
			var wp1c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w1 > w4) & (w4 > w3)) & (w3 > w2))), ((FormulaData)(10)), ((FormulaData)(0)));
			wp1c1.Name = @"WP1C1";
			var wp1c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w3 > w2) & (w2 > w1)) & (w1 > w4))), ((FormulaData)(10)), ((FormulaData)(0)));
			wp1c2.Name = @"WP1C2";
			var wp1 = (((wp1c1 + wp1c2)));
			wp1.Name = @"WP1";
			var wm5 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w3) & (w3 > w2)) & (w2 > w1))), ((FormulaData)((-50))), ((FormulaData)(0)));
			wm5.Name = @"WM5";
			var wm4c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w3 > w4) & (w4 > w2)) & (w2 > w1))), ((FormulaData)((-40))), ((FormulaData)(0)));
			wm4c1.Name = @"WM4C1";
			var wm4c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w2) & (w2 > w3)) & (w3 > w1))), ((FormulaData)((-40))), ((FormulaData)(0)));
			wm4c2.Name = @"WM4C2";
			var wm4c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w3) & (w3 > w1)) & (w1 > w2))), ((FormulaData)((-40))), ((FormulaData)(0)));
			wm4c3.Name = @"WM4C3";
			var wm4 = (((((wm4c1 + wm4c2) + wm4c3))));
			wm4.Name = @"WM4";
			var wm3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w3 > w4) & (w4 > w1)) & (w1 > w2))), ((FormulaData)((-30))), ((FormulaData)(0)));
			wm3.Name = @"WM3";
			var wm2c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w2 > w4) & (w4 > w3)) & (w3 > w1))), ((FormulaData)((-20))), ((FormulaData)(0)));
			wm2c1.Name = @"WM2C1";
			var wm2c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w3 > w2) & (w2 > w4)) & (w4 > w1))), ((FormulaData)((-20))), ((FormulaData)(0)));
			wm2c2.Name = @"WM2C2";
			var wm2c3 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w1) & (w1 > w3)) & (w3 > w2))), ((FormulaData)((-20))), ((FormulaData)(0)));
			wm2c3.Name = @"WM2C3";
			var wm2c4 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w2) & (w2 > w1)) & (w1 > w3))), ((FormulaData)((-20))), ((FormulaData)(0)));
			wm2c4.Name = @"WM2C4";
			var wm2 = (((((wm2c1 + wm2c2) + wm2c3) + wm2c4)));
			wm2.Name = @"WM2";
			var wm1c1 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w2 > w3) & (w3 > w4)) & (w4 > w1))), ((FormulaData)((-10))), ((FormulaData)(0)));
			wm1c1.Name = @"WM1C1";
			var wm1c2 = JalveVel.Edge.Scripting.FormulaBase.IF(((((w4 > w1) & (w1 > w2)) & (w2 > w3))), ((FormulaData)((-10))), ((FormulaData)(0)));
			wm1c2.Name = @"WM1C2";
			var wm1 = (((wm1c1 + wm1c2)));
			wm1.Name = @"WM1";
			// WRank is one of -50, -40, …, 50, or 0 when no pattern matches.
			var wRank = (((((((((((((wp5 + wp4) + wp3) + wp2) + wp1) + wm5) + wm4) + wm3) + wm2) + wm1)))));
			wRank.Name = @"WRank";
			// TRank combines both ranks. For example, WRank 40 and DRank -2 give 38, and the tens
			// and the remainder still show each part.
			var tRank = (((dRank + wRank)));
			tRank.Name = @"TRank";
			tRank.SetAttrs(@"width2,ColorBlack");
			// TRank minus WRank is exactly DRank, so whether TRank is above WRank depends only on
			// DRank against zero. The N2 rank cancels out of the comparison.
			var eventSignal = JalveVel.Edge.Scripting.FormulaBase.CROSSABOVE(tRank, wRank);
			eventSignal.Name = @"Event";
			eventSignal.SetAttrs(@"width2,ColorGreen");
			// Only the Event series is packaged. D1 to W4 and TRank are built to feed it, and
			// their names and attributes do not reach the output.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { eventSignal }, @"");
		}
		/// <summary>
		/// Returns the same text as the name given to the returned series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return @"Event";
			}
		}
		public override string Description
		{
			get
			{
				return @"";
			}
		}
	}
}
