/*
 * Builds three chart indicators that each derive price-based series in Run and hand them back as
 * one FormulaPackage of lines and shaded regions. The stochastic class builds three copies of one
 * oscillator over windows LB, BLB and CLB. It smooths each copy twice and shades crossings and the
 * 20/80 zones. The two PPO classes share one pipeline, differing only in how the fast and slow
 * averages are made: a ratio is smoothed, split into four trend states, banded, and shaded against
 * its smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// 1. SLOW STOCHASTIC PAINTED 3X
	[UserCategoryAttribute("HK")]
	public class HK_Slow_Stochastic_Painted_3X_4_16_64 : FormulaBase
	{
		public double LB;
		public double BLB;
		public double CLB;
		public double NA1;
		public double N1;
		public double N2;

		/// <summary>
		/// Registers one parameter per lookback field; the first value after each name matches the
		/// 4, 16, 64 in the class name.
		/// </summary>
		public HK_Slow_Stochastic_Painted_3X_4_16_64()
		{
			AddParam("LB", "4", "4", "100");
			AddParam("BLB", "16", "5", "100");
			AddParam("CLB", "64", "25", "100");
			AddParam("Na1", "2", "2", "100");
			AddParam("N1", "3", "0", "100");
			AddParam("N2", "3", "0", "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Places the bar midpoint inside the LB-bar range on a 0 to 100 scale: open 10, close
			// 12 gives midpoint 11, and with LLV 8 and HHV 14 the result is (11-8)/(14-8)*100 =
			// 50.
			var K = ((OPEN + CLOSE) / 2 - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100;
			K.Name = "K";
			K.SetAttrs("Width2,ColorBlue");
			// The fast copy uses NA1 for its first smoothing, while the BLB and CLB copies below
			// use N1; all three use N2 for the second pass.
			var D = MA(K, NA1);
			D.Name = "D";
			D.SetAttrs("Width2,ColorGreen");
			var DS = MA(D, N2);
			DS.Name = "DS";
			DS.SetAttrs("Width2,ColorOrange");

			var BK = ((OPEN + CLOSE) / 2 - LLV(LOW, BLB)) / (HHV(H, BLB) - LLV(LOW, BLB)) * 100;
			BK.Name = "BK";
			BK.SetAttrs("Width2,ColorBlue");
			var BD = MA(BK, N1);
			BD.Name = "BD";
			BD.SetAttrs("Width2,ColorCyan");
			var BDS = MA(BD, N2);
			BDS.Name = "BDS";
			BDS.SetAttrs("Width2,ColorMagenta");

			var CK = ((OPEN + CLOSE) / 2 - LLV(LOW, CLB)) / (HHV(H, CLB) - LLV(LOW, CLB)) * 100;
			CK.Name = "CK";
			CK.SetAttrs("Width2,ColorBlue");
			var CD = MA(CK, N1);
			CD.Name = "CD";
			CD.SetAttrs("Width2,ColorBlue");
			var CDS = MA(CD, N2);
			CDS.Name = "CDS";
			CDS.SetAttrs("Width2,ColorRed");

			FormulaData EightyLine = 80d;
			EightyLine.Name = "EightyLine";
			EightyLine.SetAttrs("Width2,ColorRed");
			FormulaData FiftyLine = 50d;
			FiftyLine.Name = "FiftyLine";
			FiftyLine.SetAttrs("ColorBlack");
			FormulaData twentyLine = 20d;
			twentyLine.Name = "twentyLine";
			twentyLine.SetAttrs("Width2,ColorGreen");

			// Draws fixed guides at 20, 50 and 80, the same levels as the constant series above
			// and the zone tests below.
			SETHLINE(new double[] { 20, 50, 80 });
			// Shades only when both D and DS are above 80, between the lower of the two and 80: D
			// 85 and DS 82 shade from 82 down to 80.
			var OBIndex = FILLRGN(MIN(new[] { D, DS }) > 80, MIN(new[] { D, DS }), 80);
			OBIndex.SetAttrs("Brush#33FFA500");
			var OSIndex = FILLRGN(MAX(new[] { D, DS }) < 20, MAX(new[] { D, DS }), 20);
			OSIndex.SetAttrs("Brush#3300FF00");

			// Bt and Br split the gap between BD and BDS by which line is on top, so each bar gets
			// at most one of the two colors.
			var Bt = FILLRGN(BD > BDS, BD, BDS);
			Bt.SetAttrs("Brush#8000FFFF");
			var Br = FILLRGN(BD < BDS, BD, BDS);
			Br.SetAttrs("Brush#80FF00FF");
			var BOBIndex = FILLRGN(MIN(new[] { BD, BDS }) > 80, MIN(new[] { BD, BDS }), 80);
			BOBIndex.SetAttrs("Brush#33FFA500");
			var BOSIndex = FILLRGN(MAX(new[] { BD, BDS }) < 20, MAX(new[] { BD, BDS }), 20);
			BOSIndex.SetAttrs("Brush#3300FF00");

			var br = FILLRGN(CD > CDS, CD, CDS);
			br.SetAttrs("Brush#800000FF");
			var bt = FILLRGN(CD < CDS, CD, CDS);
			bt.SetAttrs("Brush#80FF0000");
			var bOBIndex = FILLRGN(MIN(new[] { CD, CDS }) > 80, MIN(new[] { CD, CDS }), 80);
			bOBIndex.SetAttrs("Brush#33FFA500");
			var bOSIndex = FILLRGN(MAX(new[] { CD, CDS }) < 20, MAX(new[] { CD, CDS }), 20);
			bOSIndex.SetAttrs("Brush#3300FF00");

			// Only these series reach the chart; K, BK, CK and DS serve only as inputs to them.
			return new FormulaPackage(new FormulaData[] { D, BD, BDS, CD, CDS, EightyLine, FiftyLine, twentyLine, OBIndex, OSIndex, Bt, Br, BOBIndex, BOSIndex, br, bt, bOBIndex, bOSIndex }, "");
		}

		public override string LongName
		{
			get
			{
				return "Stochastics";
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

	// 2. PPO - MOBIUS PAINTED (BUTTERED VERSION)
	[UserCategoryAttribute("HK")]
	public class HK_PPO_Mobius_Buttered : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_PPO_Mobius_Buttered()
		{
			AddParam("N1", "8", "3", "100");
			AddParam("N2", "13", "5", "100");
			AddParam("N3", "5", "2", "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Both filters read the bar midpoint, and N1 defaults shorter than N2, so B1 follows
			// price faster than B2.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
			B1.Name = "B1";
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
			B2.Name = "B2";
			// Difference as a fraction of the slow line: B1 101 and B2 100 give 0.01.
			var ppo = (B1 - B2) / B2;
			ppo.Name = "PPO";
			var smooth = EMA(ppo, N3);
			smooth.Name = "Smooth";
			smooth.SetAttrs("Width2,ColorBlue");
			var mx = MAX(new[] { ppo, smooth });
			mx.Name = "Mx";
			var mn = MIN(new[] { ppo, smooth });
			mn.Name = "Mn";
			// The four IF series split bars by the sign of ppo and by whether ppo rose against the
			// previous bar. When these comparisons hold, exactly one series is a number on a bar
			// and the other three are NaN. For example, ppo 0.02 after 0.01 lands in bullup.
			var bullup = IF(ppo >= 0 & ppo >= REF(ppo, 1), mn, double.NaN);
			bullup.Name = "Bullup";
			bullup.SetAttrs("Partline,Width2,ColorLime");
			var bulldn = IF(ppo >= 0 & ppo < REF(ppo, 1), mn, double.NaN);
			bulldn.Name = "Bulldn";
			bulldn.SetAttrs("Partline,Width2,ColorGreen");
			// Bear states sit on mx, the higher of ppo and smooth, while bull states sit on mn,
			// the lower.
			var bearup = IF(ppo < 0 & ppo >= REF(ppo, 1), mx, double.NaN);
			bearup.Name = "Bearup";
			bearup.SetAttrs("Partline,Width2,ColorRed");
			var beardn = IF(ppo < 0 & ppo < REF(ppo, 1), mx, double.NaN);
			beardn.Name = "Beardn";
			beardn.SetAttrs("Partline,Width2,ColorDarkRed");
			// Band over a fixed 34 bars, independent of N1 to N3, at 1.3185 standard deviations
			// either side of the mean.
			var upper = MA(ppo, 34) + 1.3185 * STD(ppo, 34);
			upper.Name = "Upper";
			upper.SetAttrs("Width2,colorBlack");
			var lower = MA(ppo, 34) - 1.3185 * STD(ppo, 34);
			lower.Name = "Lower";
			lower.SetAttrs("Width2,ColorBlack");
			// A constant condition of 1 asks for shading between each state series and zero on
			// every bar.
			var bullback = FILLRGN(1, bullup, 0);
			bullback.SetAttrs("ExtendLR,Brush#6000FF00");
			var bulldnback = FILLRGN(1, bulldn, 0);
			bulldnback.SetAttrs("ExtendLR,Brush#60006400");
			var beardnback = FILLRGN(1, beardn, 0);
			beardnback.SetAttrs("ExtendLR,Brush#608B0000");
			var bearupback = FILLRGN(1, bearup, 0);
			bearupback.SetAttrs("ExtendLR,Brush#60FF0000");
			// hist and histr take opposite sides of the same test, so each bar colors the
			// ppo-to-smooth gap once.
			var hist = FILLRGN(ppo >= smooth, ppo, smooth);
			hist.SetAttrs("Brush#850000FF");
			var histr = FILLRGN(ppo < smooth, ppo, smooth);
			histr.SetAttrs("Brush#90FF0000");

			// Hides the value text of the state and band series.
			SETTEXTVISIBLE(bullup, false);
			SETTEXTVISIBLE(bulldn, false);
			SETTEXTVISIBLE(bearup, false);
			SETTEXTVISIBLE(beardn, false);
			SETTEXTVISIBLE(upper, false);
			SETTEXTVISIBLE(lower, false);

			return new FormulaPackage(new FormulaData[] { smooth, bullup, bulldn, bearup, beardn, upper, lower, bullback, bulldnback, beardnback, bearupback, hist, histr }, "");
		}

		public override string LongName
		{
			get
			{
				return "osc";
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

	// 3. PPO - MOBIUS PAINTED
	[UserCategoryAttribute("HK")]
	public class HK_PPO_Mobius : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_PPO_Mobius()
		{
			AddParam("N1", "8", "3", "100");
			AddParam("N2", "13", "5", "100");
			AddParam("N3", "5", "2", "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Uses closing prices and EMA in place of the filtered midpoint. The rest of Run
			// follows the buttered class, apart from two background transparencies.
			var ppo = (EMA(CLOSE, N1) - EMA(CLOSE, N2)) / EMA(CLOSE, N2);
			ppo.Name = "PPO";
			var smooth = EMA(ppo, N3);
			smooth.Name = "Smooth";
			smooth.SetAttrs("Width2,ColorBlue");
			var mx = MAX(new[] { ppo, smooth });
			mx.Name = "Mx";
			var mn = MIN(new[] { ppo, smooth });
			mn.Name = "Mn";
			// Same four-way sign and direction split as in the buttered class, plotted on mn for
			// bull states and mx for bear states.
			var bullup = IF(ppo >= 0 & ppo >= REF(ppo, 1), mn, double.NaN);
			bullup.Name = "Bullup";
			bullup.SetAttrs("Partline,Width2,ColorLime");
			var bulldn = IF(ppo >= 0 & ppo < REF(ppo, 1), mn, double.NaN);
			bulldn.Name = "Bulldn";
			bulldn.SetAttrs("Partline,Width2,ColorGreen");
			var bearup = IF(ppo < 0 & ppo >= REF(ppo, 1), mx, double.NaN);
			bearup.Name = "Bearup";
			bearup.SetAttrs("Partline,Width2,ColorRed");
			var beardn = IF(ppo < 0 & ppo < REF(ppo, 1), mx, double.NaN);
			beardn.Name = "Beardn";
			beardn.SetAttrs("Partline,Width2,ColorDarkRed");
			var upper = MA(ppo, 34) + 1.3185 * STD(ppo, 34);
			upper.Name = "Upper";
			upper.SetAttrs("Width2,colorBlack");
			var lower = MA(ppo, 34) - 1.3185 * STD(ppo, 34);
			lower.Name = "Lower";
			lower.SetAttrs("Width2,ColorBlack");
			// Background fills pair with the four state series; bulldnback and beardnback here use
			// a denser brush than their buttered counterparts.
			var bullback = FILLRGN(1, bullup, 0);
			bullback.SetAttrs("ExtendLR,Brush#6000FF00");
			var bulldnback = FILLRGN(1, bulldn, 0);
			bulldnback.SetAttrs("ExtendLR,Brush#80006400");
			var beardnback = FILLRGN(1, beardn, 0);
			beardnback.SetAttrs("ExtendLR,Brush#808B0000");
			var bearupback = FILLRGN(1, bearup, 0);
			bearupback.SetAttrs("ExtendLR,Brush#60FF0000");
			var hist = FILLRGN(ppo >= smooth, ppo, smooth);
			hist.SetAttrs("Brush#850000FF");
			var histr = FILLRGN(ppo < smooth, ppo, smooth);
			histr.SetAttrs("Brush#90FF0000");

			SETTEXTVISIBLE(bullup, false);
			SETTEXTVISIBLE(bulldn, false);
			SETTEXTVISIBLE(bearup, false);
			SETTEXTVISIBLE(beardn, false);
			SETTEXTVISIBLE(upper, false);
			SETTEXTVISIBLE(lower, false);

			// Returns the same thirteen series, in the same order, as the buttered class.
			return new FormulaPackage(new FormulaData[] { smooth, bullup, bulldn, bearup, beardn, upper, lower, bullback, bulldnback, beardnback, bearupback, hist, histr }, "");
		}

		public override string LongName
		{
			get
			{
				return "osc";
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
}
