/*
 * Defines chart formulas in the HK category that turn the close, high and low series into a
 * multi-cycle stochastic oscillator. Each Run stores the data provider and computes a 3-bar EMA
 * stochastic of price for each lookback. It then normalises each of those against its own recent
 * range and blends the results. The three Event classes run the same 13/21/34/55/89 pipeline up to
 * the OST oscillator, its Signal line and its band. They differ only in which line is passed with
 * OST to CROSS, and their package holds that single Event series. HK_Cycles_2_Raw uses two
 * configurable lookbacks and returns its two scaled stages plus their weighted blend.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Event formula that hands the lower band LZ and the oscillator OST to CROSS. Every step
	/// before that call matches the two sibling Event classes line for line, so a change to the
	/// pipeline has to be repeated in all three to keep their Event series comparable.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_13_21_34_55_89_XBLZ : FormulaBase
	{
		/// <summary>
		/// All three Event classes return the same display name, so LongName alone does not tell
		/// them apart.
		/// </summary>
		public override string LongName => "Event";

		public override string Description => "";

		public HK_Cycles_13_21_34_55_89_XBLZ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the instance before the first use of C, H and L below.
			this.DataProvider = DP;
			// Each P line is a stochastic: the close's position inside the high-low range of the
			// last N bars, from 0 to 1, smoothed by a 3-bar EMA. On a flat stretch where the high
			// equals the low, the denominator is zero, so 1 is used instead.
			FormulaData formulaData = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 13.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 13.0) > FormulaBase.LLV(this.L, 13.0), FormulaBase.HHV(this.H, 13.0) - FormulaBase.LLV(this.L, 13.0), (FormulaData)1), 3.0);
			formulaData.Name = "P0";
			FormulaData formulaData2 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 21.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 21.0) > FormulaBase.LLV(this.L, 21.0), FormulaBase.HHV(this.H, 21.0) - FormulaBase.LLV(this.L, 21.0), (FormulaData)1), 3.0);
			formulaData2.Name = "P1";
			FormulaData formulaData3 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 34.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 34.0) > FormulaBase.LLV(this.L, 34.0), FormulaBase.HHV(this.H, 34.0) - FormulaBase.LLV(this.L, 34.0), (FormulaData)1), 3.0);
			formulaData3.Name = "P2";
			FormulaData formulaData4 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 55.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 55.0) > FormulaBase.LLV(this.L, 55.0), FormulaBase.HHV(this.H, 55.0) - FormulaBase.LLV(this.L, 55.0), (FormulaData)1), 3.0);
			formulaData4.Name = "P3";
			FormulaData formulaData5 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 89.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 89.0) > FormulaBase.LLV(this.L, 89.0), FormulaBase.HHV(this.H, 89.0) - FormulaBase.LLV(this.L, 89.0), (FormulaData)1), 3.0);
			formulaData5.Name = "P4";
			// A0 to A4 apply the stochastic a second time, now to each P series over its own
			// lookback, giving where the smoothed stochastic sits within its recent range. For
			// example, if P0 ranged from 0.2 to 0.6 over the last 13 bars and is 0.5 now, the
			// value before the 3-bar EMA is (0.5 − 0.2) / 0.4 = 0.75.
			FormulaData formulaData6 = FormulaBase.EMA((formulaData - FormulaBase.LLV(formulaData, 13.0)) / (FormulaBase.HHV(formulaData, 13.0) - FormulaBase.LLV(formulaData, 13.0)), 3.0);
			formulaData6.Name = "A0";
			FormulaData formulaData7 = FormulaBase.EMA((formulaData2 - FormulaBase.LLV(formulaData2, 21.0)) / (FormulaBase.HHV(formulaData2, 21.0) - FormulaBase.LLV(formulaData2, 21.0)), 3.0);
			formulaData7.Name = "A1";
			FormulaData formulaData8 = FormulaBase.EMA((formulaData3 - FormulaBase.LLV(formulaData3, 34.0)) / (FormulaBase.HHV(formulaData3, 34.0) - FormulaBase.LLV(formulaData3, 34.0)), 3.0);
			formulaData8.Name = "A2";
			FormulaData formulaData9 = FormulaBase.EMA((formulaData4 - FormulaBase.LLV(formulaData4, 55.0)) / (FormulaBase.HHV(formulaData4, 55.0) - FormulaBase.LLV(formulaData4, 55.0)), 3.0);
			formulaData9.Name = "A3";
			FormulaData formulaData10 = FormulaBase.EMA((formulaData5 - FormulaBase.LLV(formulaData5, 89.0)) / (FormulaBase.HHV(formulaData5, 89.0) - FormulaBase.LLV(formulaData5, 89.0)), 3.0);
			formulaData10.Name = "A4";
			// The weights 1 to 5 lean toward the longer lookbacks and sum to 15, so dividing by 15
			// gives a weighted mean of the A values. Two 2-bar moving averages then smooth it, and
			// ×100 moves it to a percent scale. For example, A0 to A4 of 1, 1, 1, 0, 0 give (1 + 2
			// + 3) / 15 = 0.4, or 40 once the smoothing has settled on steady inputs.
			FormulaData formulaData11 = FormulaBase.MA(FormulaBase.MA((formulaData6 + formulaData7 * 2.0 + formulaData8 * 3.0 + formulaData9 * 4.0 + formulaData10 * 5.0) / 15.0, 2.0), 2.0) * 100.0;
			formulaData11.Name = "OST";
			// Con1 uses >= and Con2 uses <, so the two split OST at 50, with a value of exactly 50
			// counted in Con1.
			FormulaData formulaData12 = formulaData11 >= 50.0;
			formulaData12.Name = "Con1";
			FormulaData formulaData13 = formulaData11 < 50.0;
			formulaData13.Name = "Con2";
			// Con3 and Con4 compare OST with its value one bar back; on a bar where OST is
			// unchanged, both are false.
			FormulaData formulaData14 = formulaData11 > FormulaBase.REF(formulaData11, 1.0);
			formulaData14.Name = "Con3";
			FormulaData formulaData15 = formulaData11 < FormulaBase.REF(formulaData11, 1.0);
			formulaData15.Name = "Con4";
			// Each colour line follows OST only when both of its conditions hold and sits at 50
			// otherwise, so at most one of the four traces OST on a given bar. For example, OST 62
			// after 58 satisfies Con1 and Con3, giving BullRise 62 while BullFall, BearFall and
			// BearRise stay at 50.
			FormulaData formulaData16 = FormulaBase.IF(formulaData12 & formulaData14, formulaData11, 50.0);
			formulaData16.Name = "BullRise";
			formulaData16.SetAttrs("ColorLime");
			FormulaData formulaData17 = FormulaBase.IF(formulaData12 & formulaData15, formulaData11, 50.0);
			formulaData17.Name = "BullFall";
			formulaData17.SetAttrs("ColorGreen");
			FormulaData formulaData18 = FormulaBase.IF(formulaData13 & formulaData15, formulaData11, 50.0);
			formulaData18.Name = "BearFall";
			formulaData18.SetAttrs("ColorRed");
			FormulaData formulaData19 = FormulaBase.IF(formulaData13 & formulaData14, formulaData11, 50.0);
			formulaData19.Name = "BearRise";
			formulaData19.SetAttrs("ColorDarkRed");
			// Signal is the two-bar mean of OST; OST of 40 then 44 gives 42.
			FormulaData formulaData20 = FormulaBase.MA(formulaData11, 2.0);
			formulaData20.Name = "Signal";
			formulaData20.SetAttrs("width2,ColorBlue");
			// UZ and LZ form a band 1.3185 standard deviations either side of the 34-bar mean of
			// OST. With a mean of 50 and an STD of 10, they sit at 63.185 and 36.815, and a
			// quieter OST pulls them closer together.
			FormulaData formulaData21 = FormulaBase.MA(formulaData11, 34.0) + 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData21.Name = "UZ";
			formulaData21.SetAttrs("width2,ColorViolet");
			FormulaData formulaData22 = FormulaBase.MA(formulaData11, 34.0) - 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData22.Name = "LZ";
			formulaData22.SetAttrs("width2,ColorViolet");
			// Event is the one series this Run returns; CROSS receives LZ as its first argument
			// and OST as its second.
			FormulaData formulaData23 = FormulaBase.CROSS(formulaData22, formulaData11);
			formulaData23.Name = "Event";
			// The array passed to FormulaPackage holds only Event, with an empty string as the
			// second argument.
			return new FormulaPackage(new FormulaData[]
			{
				formulaData23
			}, "");
		}
	}

	/// <summary>
	/// Same pipeline as the LZ variant; here Event pairs Signal with OST, so it reacts to short
	/// changes of direction in the oscillator rather than to the band.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_13_21_34_55_89_XBS : FormulaBase
	{
		public override string LongName => "Event";

		public override string Description => "";

		public HK_Cycles_13_21_34_55_89_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData formulaData = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 13.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 13.0) > FormulaBase.LLV(this.L, 13.0), FormulaBase.HHV(this.H, 13.0) - FormulaBase.LLV(this.L, 13.0), (FormulaData)1), 3.0);
			formulaData.Name = "P0";
			FormulaData formulaData2 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 21.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 21.0) > FormulaBase.LLV(this.L, 21.0), FormulaBase.HHV(this.H, 21.0) - FormulaBase.LLV(this.L, 21.0), (FormulaData)1), 3.0);
			formulaData2.Name = "P1";
			FormulaData formulaData3 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 34.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 34.0) > FormulaBase.LLV(this.L, 34.0), FormulaBase.HHV(this.H, 34.0) - FormulaBase.LLV(this.L, 34.0), (FormulaData)1), 3.0);
			formulaData3.Name = "P2";
			FormulaData formulaData4 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 55.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 55.0) > FormulaBase.LLV(this.L, 55.0), FormulaBase.HHV(this.H, 55.0) - FormulaBase.LLV(this.L, 55.0), (FormulaData)1), 3.0);
			formulaData4.Name = "P3";
			FormulaData formulaData5 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 89.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 89.0) > FormulaBase.LLV(this.L, 89.0), FormulaBase.HHV(this.H, 89.0) - FormulaBase.LLV(this.L, 89.0), (FormulaData)1), 3.0);
			formulaData5.Name = "P4";
			FormulaData formulaData6 = FormulaBase.EMA((formulaData - FormulaBase.LLV(formulaData, 13.0)) / (FormulaBase.HHV(formulaData, 13.0) - FormulaBase.LLV(formulaData, 13.0)), 3.0);
			formulaData6.Name = "A0";
			FormulaData formulaData7 = FormulaBase.EMA((formulaData2 - FormulaBase.LLV(formulaData2, 21.0)) / (FormulaBase.HHV(formulaData2, 21.0) - FormulaBase.LLV(formulaData2, 21.0)), 3.0);
			formulaData7.Name = "A1";
			FormulaData formulaData8 = FormulaBase.EMA((formulaData3 - FormulaBase.LLV(formulaData3, 34.0)) / (FormulaBase.HHV(formulaData3, 34.0) - FormulaBase.LLV(formulaData3, 34.0)), 3.0);
			formulaData8.Name = "A2";
			FormulaData formulaData9 = FormulaBase.EMA((formulaData4 - FormulaBase.LLV(formulaData4, 55.0)) / (FormulaBase.HHV(formulaData4, 55.0) - FormulaBase.LLV(formulaData4, 55.0)), 3.0);
			formulaData9.Name = "A3";
			FormulaData formulaData10 = FormulaBase.EMA((formulaData5 - FormulaBase.LLV(formulaData5, 89.0)) / (FormulaBase.HHV(formulaData5, 89.0) - FormulaBase.LLV(formulaData5, 89.0)), 3.0);
			formulaData10.Name = "A4";
			// OST is built exactly as in the other two Event classes, so their Event outputs rest
			// on the same oscillator bar for bar.
			FormulaData formulaData11 = FormulaBase.MA(FormulaBase.MA((formulaData6 + formulaData7 * 2.0 + formulaData8 * 3.0 + formulaData9 * 4.0 + formulaData10 * 5.0) / 15.0, 2.0), 2.0) * 100.0;
			formulaData11.Name = "OST";
			FormulaData formulaData12 = formulaData11 >= 50.0;
			formulaData12.Name = "Con1";
			FormulaData formulaData13 = formulaData11 < 50.0;
			formulaData13.Name = "Con2";
			FormulaData formulaData14 = formulaData11 > FormulaBase.REF(formulaData11, 1.0);
			formulaData14.Name = "Con3";
			FormulaData formulaData15 = formulaData11 < FormulaBase.REF(formulaData11, 1.0);
			formulaData15.Name = "Con4";
			FormulaData formulaData16 = FormulaBase.IF(formulaData12 & formulaData14, formulaData11, 50.0);
			formulaData16.Name = "BullRise";
			formulaData16.SetAttrs("ColorLime");
			FormulaData formulaData17 = FormulaBase.IF(formulaData12 & formulaData15, formulaData11, 50.0);
			formulaData17.Name = "BullFall";
			formulaData17.SetAttrs("ColorGreen");
			FormulaData formulaData18 = FormulaBase.IF(formulaData13 & formulaData15, formulaData11, 50.0);
			formulaData18.Name = "BearFall";
			formulaData18.SetAttrs("ColorRed");
			FormulaData formulaData19 = FormulaBase.IF(formulaData13 & formulaData14, formulaData11, 50.0);
			formulaData19.Name = "BearRise";
			formulaData19.SetAttrs("ColorDarkRed");
			FormulaData formulaData20 = FormulaBase.MA(formulaData11, 2.0);
			formulaData20.Name = "Signal";
			formulaData20.SetAttrs("width2,ColorBlue");
			FormulaData formulaData21 = FormulaBase.MA(formulaData11, 34.0) + 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData21.Name = "UZ";
			formulaData21.SetAttrs("width2,ColorViolet");
			FormulaData formulaData22 = FormulaBase.MA(formulaData11, 34.0) - 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData22.Name = "LZ";
			formulaData22.SetAttrs("width2,ColorViolet");
			// Signal minus OST equals half of (previous OST − current OST), so Signal lies above
			// OST on falling bars and below it on rising ones. A crossing between them therefore
			// coincides with OST changing direction. For example, OST of 40, 44, 42 gives Signal
			// 42 (below 44) and then 43 (above 42).
			FormulaData formulaData23 = FormulaBase.CROSS(formulaData20, formulaData11);
			formulaData23.Name = "Event";
			return new FormulaPackage(new FormulaData[]
			{
				formulaData23
			}, "");
		}
	}

	/// <summary>
	/// Variant whose Event hands the upper band UZ to CROSS together with OST; the rest of the
	/// pipeline matches the other two Event classes.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_13_21_34_55_89_XBUZ : FormulaBase
	{
		public override string LongName => "Event";

		public override string Description => "";

		public HK_Cycles_13_21_34_55_89_XBUZ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData formulaData = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 13.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 13.0) > FormulaBase.LLV(this.L, 13.0), FormulaBase.HHV(this.H, 13.0) - FormulaBase.LLV(this.L, 13.0), (FormulaData)1), 3.0);
			formulaData.Name = "P0";
			FormulaData formulaData2 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 21.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 21.0) > FormulaBase.LLV(this.L, 21.0), FormulaBase.HHV(this.H, 21.0) - FormulaBase.LLV(this.L, 21.0), (FormulaData)1), 3.0);
			formulaData2.Name = "P1";
			FormulaData formulaData3 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 34.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 34.0) > FormulaBase.LLV(this.L, 34.0), FormulaBase.HHV(this.H, 34.0) - FormulaBase.LLV(this.L, 34.0), (FormulaData)1), 3.0);
			formulaData3.Name = "P2";
			FormulaData formulaData4 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 55.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 55.0) > FormulaBase.LLV(this.L, 55.0), FormulaBase.HHV(this.H, 55.0) - FormulaBase.LLV(this.L, 55.0), (FormulaData)1), 3.0);
			formulaData4.Name = "P3";
			FormulaData formulaData5 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, 89.0)) / FormulaBase.IF(FormulaBase.HHV(this.H, 89.0) > FormulaBase.LLV(this.L, 89.0), FormulaBase.HHV(this.H, 89.0) - FormulaBase.LLV(this.L, 89.0), (FormulaData)1), 3.0);
			formulaData5.Name = "P4";
			FormulaData formulaData6 = FormulaBase.EMA((formulaData - FormulaBase.LLV(formulaData, 13.0)) / (FormulaBase.HHV(formulaData, 13.0) - FormulaBase.LLV(formulaData, 13.0)), 3.0);
			formulaData6.Name = "A0";
			FormulaData formulaData7 = FormulaBase.EMA((formulaData2 - FormulaBase.LLV(formulaData2, 21.0)) / (FormulaBase.HHV(formulaData2, 21.0) - FormulaBase.LLV(formulaData2, 21.0)), 3.0);
			formulaData7.Name = "A1";
			FormulaData formulaData8 = FormulaBase.EMA((formulaData3 - FormulaBase.LLV(formulaData3, 34.0)) / (FormulaBase.HHV(formulaData3, 34.0) - FormulaBase.LLV(formulaData3, 34.0)), 3.0);
			formulaData8.Name = "A2";
			FormulaData formulaData9 = FormulaBase.EMA((formulaData4 - FormulaBase.LLV(formulaData4, 55.0)) / (FormulaBase.HHV(formulaData4, 55.0) - FormulaBase.LLV(formulaData4, 55.0)), 3.0);
			formulaData9.Name = "A3";
			FormulaData formulaData10 = FormulaBase.EMA((formulaData5 - FormulaBase.LLV(formulaData5, 89.0)) / (FormulaBase.HHV(formulaData5, 89.0) - FormulaBase.LLV(formulaData5, 89.0)), 3.0);
			formulaData10.Name = "A4";
			FormulaData formulaData11 = FormulaBase.MA(FormulaBase.MA((formulaData6 + formulaData7 * 2.0 + formulaData8 * 3.0 + formulaData9 * 4.0 + formulaData10 * 5.0) / 15.0, 2.0), 2.0) * 100.0;
			formulaData11.Name = "OST";
			FormulaData formulaData12 = formulaData11 >= 50.0;
			formulaData12.Name = "Con1";
			FormulaData formulaData13 = formulaData11 < 50.0;
			formulaData13.Name = "Con2";
			FormulaData formulaData14 = formulaData11 > FormulaBase.REF(formulaData11, 1.0);
			formulaData14.Name = "Con3";
			FormulaData formulaData15 = formulaData11 < FormulaBase.REF(formulaData11, 1.0);
			formulaData15.Name = "Con4";
			FormulaData formulaData16 = FormulaBase.IF(formulaData12 & formulaData14, formulaData11, 50.0);
			formulaData16.Name = "BullRise";
			formulaData16.SetAttrs("ColorLime");
			FormulaData formulaData17 = FormulaBase.IF(formulaData12 & formulaData15, formulaData11, 50.0);
			formulaData17.Name = "BullFall";
			formulaData17.SetAttrs("ColorGreen");
			FormulaData formulaData18 = FormulaBase.IF(formulaData13 & formulaData15, formulaData11, 50.0);
			formulaData18.Name = "BearFall";
			formulaData18.SetAttrs("ColorRed");
			FormulaData formulaData19 = FormulaBase.IF(formulaData13 & formulaData14, formulaData11, 50.0);
			formulaData19.Name = "BearRise";
			formulaData19.SetAttrs("ColorDarkRed");
			FormulaData formulaData20 = FormulaBase.MA(formulaData11, 2.0);
			formulaData20.Name = "Signal";
			formulaData20.SetAttrs("width2,ColorBlue");
			FormulaData formulaData21 = FormulaBase.MA(formulaData11, 34.0) + 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData21.Name = "UZ";
			formulaData21.SetAttrs("width2,ColorViolet");
			FormulaData formulaData22 = FormulaBase.MA(formulaData11, 34.0) - 1.3185 * FormulaBase.STD(formulaData11, 34.0);
			formulaData22.Name = "LZ";
			formulaData22.SetAttrs("width2,ColorViolet");
			// With a 34-bar mean of 50 and an STD of 10, UZ sits at 63.185, so only OST values
			// near that level can meet it in this Event.
			FormulaData formulaData23 = FormulaBase.CROSS(formulaData21, formulaData11);
			formulaData23.Name = "Event";
			return new FormulaPackage(new FormulaData[]
			{
				formulaData23
			}, "");
		}
	}

	/// <summary>
	/// Two-lookback version of the same double stochastic. Unlike the Event classes, it scales each
	/// A stage to 0–100 on its own, skips the weighted five-cycle blend and the smoothing, and
	/// returns three plotted lines.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Cycles_2_Raw : FormulaBase
	{
		/// <summary>
		/// Lookback in bars for P0 and A0; Run passes it directly as the window to LLV and HHV, and
		/// its name matches the N1 parameter registered in the constructor.
		/// </summary>
		public double N1;

		/// <summary>
		/// Lookback in bars for P1 and A1, used the same way as N1 and registered in the
		/// constructor under the matching name.
		/// </summary>
		public double N2;

		public override string LongName => "Cycle Osc";

		public override string Description => "";

		public HK_Cycles_2_Raw()
		{
			// N1 is registered with the string values 5, 0 and 100, and N2 with 10, 0 and 100; the
			// names given here are the same as the public fields that Run reads.
			base.AddParam("N1", "5", "0", "100", "", FormulaParamType.Default);
			base.AddParam("N2", "10", "0", "100", "", FormulaParamType.Default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// P0 and P1 are the same guarded, 3-bar EMA stochastics as in the Event classes, but
			// over N1 and N2 bars instead of fixed lookbacks.
			FormulaData formulaData = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, this.N1)) / FormulaBase.IF(FormulaBase.HHV(this.H, this.N1) > FormulaBase.LLV(this.L, this.N1), FormulaBase.HHV(this.H, this.N1) - FormulaBase.LLV(this.L, this.N1), (FormulaData)1), 3.0);
			formulaData.Name = "P0";
			FormulaData formulaData2 = FormulaBase.EMA((this.C - FormulaBase.LLV(this.L, this.N2)) / FormulaBase.IF(FormulaBase.HHV(this.H, this.N2) > FormulaBase.LLV(this.L, this.N2), FormulaBase.HHV(this.H, this.N2) - FormulaBase.LLV(this.L, this.N2), (FormulaData)1), 3.0);
			formulaData2.Name = "P1";
			// A0 normalises P0 against its own N1-bar range and is then multiplied by 100. With P0
			// at 0.5 in a 0.2 to 0.6 range, the value before the EMA is 0.75, which becomes 75
			// once the EMA has settled.
			FormulaData formulaData3 = FormulaBase.EMA((formulaData - FormulaBase.LLV(formulaData, this.N1)) / (FormulaBase.HHV(formulaData, this.N1) - FormulaBase.LLV(formulaData, this.N1)), 3.0) * 100.0;
			formulaData3.Name = "A0";
			formulaData3.SetAttrs("Width2,ColorGreen");
			// A1 does the same for P1 over N2 bars, so with N2 larger than N1 it is the slower of
			// the two lines.
			FormulaData formulaData4 = FormulaBase.EMA((formulaData2 - FormulaBase.LLV(formulaData2, this.N2)) / (FormulaBase.HHV(formulaData2, this.N2) - FormulaBase.LLV(formulaData2, this.N2)), 3.0) * 100.0;
			formulaData4.Name = "A1";
			formulaData4.SetAttrs("Width2,ColorRed");
			// T5W weights the slower A1 twice as heavily as A0. For example, A0 = 30 and A1 = 60
			// give (30 + 120) / 3 = 50. Both inputs are already on the 0–100 scale, so no further
			// ×100 is applied.
			FormulaData formulaData5 = (formulaData3 + 2.0 * formulaData4) / 3.0;
			formulaData5.Name = "T5W";
			formulaData5.SetAttrs("width3,ColorBlack");
			// The package lists A0, A1 and T5W in that order, each carrying the width and colour
			// set by its SetAttrs call above.
			return new FormulaPackage(new FormulaData[]
			{
				formulaData3,
				formulaData4,
				formulaData5
			}, "");
		}
	}
}
