/*
 * Three chart formulas share one fractal breakout test, filtered by a trend state taken from a
 * 105-bar moving average. Each Run builds TD, the fractal levels F1 and F2, the break flags a and
 * b, and then the Long and Short states, in that order, since each series feeds the next. The
 * first class returns Long, Short and their shaded fills. The _Long and _Short classes return the
 * fills plus an Event series that marks only the bar where their state turns on. The formulas are
 * repeated in all three classes, so a change to one must be copied to the others to keep them in
 * step.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{                
	/// <summary>
	/// Plots the Long and Short states as lines, with green and red shading beneath them.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Fractal_Trading_System_1_w_105CC : FormulaBase
	{
		public double N;
		public double N2;
		public HK_PS_Fractal_Trading_System_1_w_105CC()
			:base()
		{			
			base.AddParam("N", "63",  "2",  "100",  "", FormulaParamType.IntType);
			base.AddParam("N2", "13",  "2",  "100",  "", FormulaParamType.IntType);
		}

		public override string LongName
		{
			get { return "System"; }
		}
		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// SUM over 5 bars counts the closes on one side of the 105-bar average, so > 4 needs
			// all five: five closes below gives -1, five above gives +1, and any mix gives 0.
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			// F1 is taken from REF(H, 2) on bars where that high stands above the highs of the two
			// bars before it and the two bars after it.
			FormulaData F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1); F1.Name = "F1";
			// F2 mirrors F1 for lows: the low two bars back must be below the lows of the two bars
			// on each side of it.
			FormulaData F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 1); F2.Name = "F2";
			// a flags the bar where the high crosses above the fractal high, an upside break.
			FormulaData a = CROSS(H, F1); a.Name = "a";
			// b flags the bar where the fractal low crosses above the low, that is, where the low
			// breaks below it.
			FormulaData b = CROSS(F2, L); b.Name = "b";
			// Long needs the last upside break to be newer than the last downside break, and TD at
			// +1; e.g. a 3 bars ago, b 10 bars ago and TD = 1 gives Long true.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			// This mirrors Long; when both counts are equal neither state holds, and TD = 0 blocks
			// both.
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			// Shades between zero and Long on bars where Long is above zero.
			FormulaData fillGreen = (FILLRGN(Long > 0, 0, Long)); fillGreen.SetAttrs("Brush#50008000");
			FormulaData fillRed = (FILLRGN(Short > 0, 0, Short)); fillRed.SetAttrs("Brush#50800000");
			// TD, F1, F2, a and b are intermediate and are not plotted.
			return new FormulaPackage(new FormulaData[] { Long, Short,fillGreen,fillRed }, "");
		}
	}
	/// <summary>
	/// Runs the same calculation as the system class, but outputs an event when the long state
	/// switches on.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Fractal_Trading_System_1_w_105CC_Long : FormulaBase
	{
		public double N;
		public double N2;
		public HK_PS_Fractal_Trading_System_1_w_105CC_Long()
			:base()
		{			
			base.AddParam("N", "63",  "2",  "100",  "", FormulaParamType.IntType);
			base.AddParam("N2", "13",  "2",  "100",  "", FormulaParamType.IntType);
		}

		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1); F1.Name = "F1";
			FormulaData F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 1); F2.Name = "F2";
			FormulaData a = CROSS(H, F1); a.Name = "a";
			FormulaData b = CROSS(F2, L); b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData fillGreen = (FILLRGN(Long > 0, 0, Long)); fillGreen.SetAttrs("Brush#50008000");
			FormulaData fillRed = (FILLRGN(Short > 0, 0, Short)); fillRed.SetAttrs("Brush#50800000");
			// CROSS against 0.5 fires only on the bar where Long rises from 0 to 1; e.g. Long
			// 0,0,1,1 gives Event 0,0,1,0.
			FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { fillGreen,fillRed,Event}, "");
		}
	}
	/// <summary>
	/// Mirrors the _Long class, firing its event when the short state switches on.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_Fractal_Trading_System_1_w_105CC_Short : FormulaBase
	{
		public double N;
		public double N2;
		public HK_PS_Fractal_Trading_System_1_w_105CC_Short()
			:base()
		{			
			base.AddParam("N", "63",  "2",  "100",  "", FormulaParamType.IntType);
			base.AddParam("N2", "13",  "2",  "100",  "", FormulaParamType.IntType);
		}

		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData F1 = VALUEWHEN(REF(H, 2), H < REF(H, 2) & REF(H, 1) < REF(H, 2) & REF(H, 3) < REF(H, 2) & REF(H, 4) < REF(H, 2), 1); F1.Name = "F1";
			FormulaData F2 = VALUEWHEN(REF(L, 2), L > REF(L, 2) & REF(L, 1) > REF(L, 2) & REF(L, 3) > REF(L, 2) & REF(L, 4) > REF(L, 2), 1); F2.Name = "F2";
			FormulaData a = CROSS(H, F1); a.Name = "a";
			FormulaData b = CROSS(F2, L); b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData fillGreen = (FILLRGN(Long > 0, 0, Long)); fillGreen.SetAttrs("Brush#50008000");
			FormulaData fillRed = (FILLRGN(Short > 0, 0, Short)); fillRed.SetAttrs("Brush#50800000");
			// Fires only on the bar where Short rises from 0 to 1, not on every bar where it stays
			// on.
			FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { fillGreen,fillRed,Event}, "");
		}
	}
}
