/*
 * Builds chart formulas from bar close, high and low, feeding one oscillator pipeline.
 * Stochastic-style series over 3, 6, 18, 36 and 72 bars are each normalised again over their own
 * window. They are then blended with weights 1 to 5 into OST, scaled by 100. The first class plots
 * OST and its 2-bar average. The other three also build colour-split, signal and deviation-band
 * series, but return one crossover series each, differing only in the line OST is crossed against.
 * Every Run assigns DataProvider before building any series from C, H and L.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the blended oscillator OST and its Signal line; LongName "Cycles" is the name shown
    /// for it.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Cycles_3_6_18_36_72_Value : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72_Value()
            : base()
        {
        }

        /// <summary>
        /// Assigns the data provider, then derives each series from the previous ones in a fixed
        /// chain: P series, then A series, then OST, then Signal. Only OST and Signal go into the
        /// returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP;

			// Each P series is a %K-style stochastic: close placed within the low-high range of
			// the last N bars (3, 6, 18, 36, 72), then EMA-smoothed over 3. The value falls in
			// 0..1 before smoothing; a flat range (high equals low) makes the divisor zero, so 1 is used instead.
			var p100 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			p100.Name = "P0";
			var p200 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
			p200.Name = "P1";
			var p400 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3);
			p400.Name = "P2";
			var p800 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3);
			p800.Name = "P3";
			var p1600 = EMA((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3);
			p1600.Name = "P4";
			
			// Each A series applies the same min-max step to its own P series over the same window
			// length (P0 over 3 bars, P4 over 72), then smooths it with another 3-bar EMA.
			var i100 = EMA((p100 - LLV(p100, 3)) / (HHV(p100, 3) - LLV(p100, 3)), 3);
			i100.Name = "A0";
			var i200 = EMA((p200 - LLV(p200, 6)) / (HHV(p200, 6) - LLV(p200, 6)), 3);
			i200.Name = "A1";
			var i400 = EMA((p400 - LLV(p400, 18)) / (HHV(p400, 18) - LLV(p400, 18)), 3);
			i400.Name = "A2";
			var i800 = EMA((p800 - LLV(p800, 36)) / (HHV(p800, 36) - LLV(p800, 36)), 3);
			i800.Name = "A3";
			var i1600 = EMA((p1600 - LLV(p1600, 72)) / (HHV(p1600, 72) - LLV(p1600, 72)), 3);
			i1600.Name = "A4";
			
			// The weights 1+2+3+4+5 sum to 15, so dividing by 15 gives a weighted average that
			// favours the longer windows. Example: if every A series is 0.6, the sum is 9, divided
			// by 15 it is 0.6, the two 2-bar averages keep it at 0.6, and scaling gives OST = 60.
			var OST = MA(MA((i100 + i200 * 2 + i400 * 3 + i800 * 4 + i1600 * 5) / 15, 2), 2) * 100;
			OST.Name = "OST";
			OST.SetAttrs("Width2,ColorGreen");
			// A further 2-bar average of OST; for example OST values 40 then 50 give Signal 45 on
			// the second bar.
			var Signal = MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");

			return new FormulaPackage(new[] { OST, Signal }, "");
        }

		public override string LongName
		{
			get { return "Cycles"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }
	/// <summary>
	/// Runs the same OST pipeline, then reports the bars where OST crosses the lower band LZ.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Cycles_3_6_18_36_72_XALZ : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72_XALZ()
            : base()
        {
        }

        /// <summary>
        /// Repeats the P, A and OST steps unchanged from the "Cycles" formula, so OST here matches
        /// the plotted OST bar for bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP;

			var p100 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			p100.Name = "P0";
			var p200 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
			p200.Name = "P1";
			var p400 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3);
			p400.Name = "P2";
			var p800 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3);
			p800.Name = "P3";
			var p1600 = EMA((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3);
			p1600.Name = "P4";
			
			var i100 = EMA((p100 - LLV(p100, 3)) / (HHV(p100, 3) - LLV(p100, 3)), 3);
			i100.Name = "A0";
			var i200 = EMA((p200 - LLV(p200, 6)) / (HHV(p200, 6) - LLV(p200, 6)), 3);
			i200.Name = "A1";
			var i400 = EMA((p400 - LLV(p400, 18)) / (HHV(p400, 18) - LLV(p400, 18)), 3);
			i400.Name = "A2";
			var i800 = EMA((p800 - LLV(p800, 36)) / (HHV(p800, 36) - LLV(p800, 36)), 3);
			i800.Name = "A3";
			var i1600 = EMA((p1600 - LLV(p1600, 72)) / (HHV(p1600, 72) - LLV(p1600, 72)), 3);
			i1600.Name = "A4";
			
			var OST = MA(MA((i100 + i200 * 2 + i400 * 3 + i800 * 4 + i1600 * 5) / 15, 2), 2) * 100;
			OST.Name = "OST";
			
			// Con1 and Con2 split at 50, so exactly one holds on each bar. Con3 and Con4 compare
			// with the previous bar, so when OST is unchanged neither holds.
			var Con1 = OST >= 50;
			Con1.Name = "Con1";
			var Con2 = OST < 50;
			Con2.Name = "Con2";
			var Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			
			// Each of the four colour series shows OST only where its level and direction
			// conditions both hold, and 50 otherwise. On a bar with no change from the previous
			// one, all four sit at 50.
			var BullRise = IF(Con1 & Con3, OST, 50);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			
			var BullFall = IF(Con1 & Con4, OST, 50);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			
			var BearFall = IF(Con2 & Con4, OST, 50);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			
			var BearRise = IF(Con2 & Con3, OST, 50);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			
			var Signal = MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			
			// Bands around the 34-bar mean of OST at 1.3185 standard deviations. Example: mean 50
			// and deviation 10 give UZ 63.185 and LZ 36.815.
			var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			
			var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			// Event is the only series returned, marking bars where OST crosses LZ as CROSS
			// defines a crossing.
			var Event = CROSS(OST, LZ);
			Event.Name = "Event";

			return new FormulaPackage(new[] { Event}, "");
        }

		/// <summary>
		/// All three crossover classes share the display name "Event"; only their class names tell
		/// them apart.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }
	/// <summary>
	/// Same pipeline as the LZ variant, but Event marks crossings of OST against its own 2-bar
	/// Signal line.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Cycles_3_6_18_36_72_LANDANIX : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72_LANDANIX()
            : base()
        {
        }

        /// <summary>
        /// Computes the same P, A, OST, condition and band series as the LZ variant; only the
        /// second argument of CROSS differs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP;

			var p100 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			p100.Name = "P0";
			var p200 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
			p200.Name = "P1";
			var p400 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3);
			p400.Name = "P2";
			var p800 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3);
			p800.Name = "P3";
			var p1600 = EMA((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3);
			p1600.Name = "P4";
			
			var i100 = EMA((p100 - LLV(p100, 3)) / (HHV(p100, 3) - LLV(p100, 3)), 3);
			i100.Name = "A0";
			var i200 = EMA((p200 - LLV(p200, 6)) / (HHV(p200, 6) - LLV(p200, 6)), 3);
			i200.Name = "A1";
			var i400 = EMA((p400 - LLV(p400, 18)) / (HHV(p400, 18) - LLV(p400, 18)), 3);
			i400.Name = "A2";
			var i800 = EMA((p800 - LLV(p800, 36)) / (HHV(p800, 36) - LLV(p800, 36)), 3);
			i800.Name = "A3";
			var i1600 = EMA((p1600 - LLV(p1600, 72)) / (HHV(p1600, 72) - LLV(p1600, 72)), 3);
			i1600.Name = "A4";
			
			var OST = MA(MA((i100 + i200 * 2 + i400 * 3 + i800 * 4 + i1600 * 5) / 15, 2), 2) * 100;
			OST.Name = "OST";
			
			var Con1 = OST >= 50;
			Con1.Name = "Con1";
			var Con2 = OST < 50;
			Con2.Name = "Con2";
			var Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			
			var BullRise = IF(Con1 & Con3, OST, 50);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			
			var BullFall = IF(Con1 & Con4, OST, 50);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			
			var BearFall = IF(Con2 & Con4, OST, 50);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			
			var BearRise = IF(Con2 & Con3, OST, 50);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			
			var Signal = MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			
			var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			
			var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			// Because Signal is a 2-bar average of OST, a crossing here follows a short-term turn
			// in OST rather than a move to an extreme.
			var Event = CROSS(OST, Signal);
			Event.Name = "Event";

			return new FormulaPackage(new[] { Event}, "");
        }

		/// <summary>
		/// Shares the "Event" display name with the other two crossover formulas.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }
	/// <summary>
	/// Same pipeline as the LZ variant, but Event marks crossings of OST against the upper band UZ.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Cycles_3_6_18_36_72_XAUZ : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72_XAUZ()
            : base()
        {
        }

        /// <summary>
        /// Builds the identical chain of series; any change to the P or A windows, weights or band
        /// width must be made in all four classes to keep them consistent.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			base.DataProvider = DP;

			var p100 = EMA((C - LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
			p100.Name = "P0";
			var p200 = EMA((C - LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
			p200.Name = "P1";
			var p400 = EMA((C - LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3);
			p400.Name = "P2";
			var p800 = EMA((C - LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3);
			p800.Name = "P3";
			var p1600 = EMA((C - LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3);
			p1600.Name = "P4";
			
			var i100 = EMA((p100 - LLV(p100, 3)) / (HHV(p100, 3) - LLV(p100, 3)), 3);
			i100.Name = "A0";
			var i200 = EMA((p200 - LLV(p200, 6)) / (HHV(p200, 6) - LLV(p200, 6)), 3);
			i200.Name = "A1";
			var i400 = EMA((p400 - LLV(p400, 18)) / (HHV(p400, 18) - LLV(p400, 18)), 3);
			i400.Name = "A2";
			var i800 = EMA((p800 - LLV(p800, 36)) / (HHV(p800, 36) - LLV(p800, 36)), 3);
			i800.Name = "A3";
			var i1600 = EMA((p1600 - LLV(p1600, 72)) / (HHV(p1600, 72) - LLV(p1600, 72)), 3);
			i1600.Name = "A4";
			
			var OST = MA(MA((i100 + i200 * 2 + i400 * 3 + i800 * 4 + i1600 * 5) / 15, 2), 2) * 100;
			OST.Name = "OST";
			
			var Con1 = OST >= 50;
			Con1.Name = "Con1";
			var Con2 = OST < 50;
			Con2.Name = "Con2";
			var Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			
			var BullRise = IF(Con1 & Con3, OST, 50);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			
			var BullFall = IF(Con1 & Con4, OST, 50);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			
			var BearFall = IF(Con2 & Con4, OST, 50);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			
			var BearRise = IF(Con2 & Con3, OST, 50);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			
			var Signal = MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			
			var UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			
			var LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			
			// UZ uses the same 34-bar mean and 1.3185 factor as LZ, with the deviation term added
			// instead of subtracted.
			var Event = CROSS(OST, UZ);
			Event.Name = "Event";

			return new FormulaPackage(new[] { Event}, "");
        }

		/// <summary>
		/// Shares the "Event" display name with the other two crossover formulas.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }
}
