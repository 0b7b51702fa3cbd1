/*
 * Four daily classes build the same oscillator from Heikin-Ashi bars and differ only in the CROSS
 * call that produces their Event series: the gap between a 10-bar and a 70-bar average of a
 * Heikin-Ashi mid price, a 10-bar EMA of that gap, and an upper and lower band around it. Each Run
 * stores the provider first, derives every series from it in order, and returns only Event to
 * Edge. Two weekly classes add no logic of their own; each asks FML, by a string name, for one
 * daily class on weekly bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using VALLATRO;

namespace VALLATRO.HK
{
    /// <summary>
    /// Marks crossings between the oscillator data1 and its upper band UZ, with data1 as the first
    /// CROSS argument.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XAUZ : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XAUZ():base(){}
		/// <summary>
		/// Runs once per call from Edge and keeps no state between calls, so every series is
		/// rebuilt from the given provider each time.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Has to come before any series below, since the Heikin-Ashi data and the averages are
			// drawn through this provider.
			this.DataProvider = DP;

			// The three lengths are the periods for the fast average, slow average and signal EMA;
			// length3 is used only by data2, so changing it affects the XBD classes but not the
			// band classes.
			FormulaData length1 = 10; length1.Name = "Length1";
			FormulaData length2 = 70; length2.Name = "length2";
			FormulaData length3 = 10; length3.Name = "length3";
			// HC stands for the whole Heikin-Ashi series, and the "O", "H" and "L" indexers pick
			// single fields out of it.
			FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
			FormulaData HO = HC["O"]; HO.Name = "HO";
			FormulaData HH = HC["H"]; HH.Name = "HH";
			FormulaData HL = HC["L"]; HL.Name = "HL";
			// Averages the Heikin-Ashi open with HC on each bar, for example an open of 100 and
			// 104 give a Price of 102.
			FormulaData MC = (HO + HC) / 2; MC.Name = "Price";
			// Positive when the 10-bar average is above the 70-bar average; the slow average needs
			// 70 bars before data1 has a value.
			FormulaData data1 = (MA(MC, length1) - MA(MC, length2)); data1.Name = "data1";
			// Repeats the data1 expression instead of reusing data1, so both series must be edited
			// together if the oscillator changes.
			FormulaData data2 = EMA((MA(MC, length1) - MA(MC, length2)), length3); data2.Name = "data2"; data2.SetAttrs("colorBlue");
			FormulaData HFilterUp = (data1 >= 0); HFilterUp.Name = "Con1";
			FormulaData HFilterDOWN = (data1 < 0); HFilterDOWN.Name = "Con2";
			// REF(data1, 1) is the previous bar's value, so Rise and Fall are both false when
			// data1 is unchanged, and neither holds on the first bar with a value.
			FormulaData HFilterRise = (data1 > REF(data1, 1)); HFilterRise.Name = "Con3";
			FormulaData HFilterFall = (data1 < REF(data1, 1)); HFilterFall.Name = "Con4";
			FormulaData BullRise = IF((HFilterUp & HFilterRise),1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF((HFilterUp & HFilterFall),1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF((HFilterDOWN & HFilterFall),1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF((HFilterDOWN & HFilterRise),1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			// Band centered on the 34-bar average of the oscillator; with a mean of 2 and a
			// deviation of 1 it gives 2 + 1.3185 = 3.3185, and together with the 70-bar average it
			// rests on 70 + 34 - 1 = 103 bars of history.
			FormulaData UZ = MA(MA(MC, length1) - MA(MC, length2), 34) + 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
			// Mirrors UZ below the same center, so the example above gives 2 - 1.3185 = 0.6815 and
			// the gap between the bands is always twice the same deviation term.
			FormulaData LZ = MA(MA(MC, length1) - MA(MC, length2), 34) - 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// Only this line differs between the four daily classes; the argument order of CROSS
			// is what sets them apart.
			FormulaData Event = CROSS(data1, UZ); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		/// <summary>
		/// Every class here reports "Event" as its long name, the same as the only series it
		/// returns.
		/// </summary>
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

    /// <summary>
    /// Holds no formula of its own; its output is whatever XAUZ yields on weekly bars.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XAUZ_WKLY : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XAUZ_WKLY():base(){}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			// The "#WEEK1" suffix reruns the daily XAUZ formula on weekly bars. The class name in
			// the string must match the daily class exactly, including the "LANDERA." category
			// prefix.
			FormulaData Event = FML( "HK.HK_HA_AG_10_70_10_Osc_XAUZ#WEEK1" ); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

    /// <summary>
    /// Same oscillator as XAUZ, but the event compares the signal EMA with the oscillator and
    /// ignores the bands.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XBD : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XBD():base(){}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData length1 = 10; length1.Name = "Length1";
			FormulaData length2 = 70; length2.Name = "length2";
			FormulaData length3 = 10; length3.Name = "length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
			FormulaData HO = HC["O"]; HO.Name = "HO";
			FormulaData HH = HC["H"]; HH.Name = "HH";
			FormulaData HL = HC["L"]; HL.Name = "HL";
			FormulaData MC = (HO + HC) / 2; MC.Name = "Price";
			FormulaData data1 = (MA(MC, length1) - MA(MC, length2)); data1.Name = "data1";
			FormulaData data2 = EMA((MA(MC, length1) - MA(MC, length2)), length3); data2.Name = "data2"; data2.SetAttrs("colorBlue");
			FormulaData HFilterUp = (data1 >= 0); HFilterUp.Name = "Con1";
			FormulaData HFilterDOWN = (data1 < 0); HFilterDOWN.Name = "Con2";
			FormulaData HFilterRise = (data1 > REF(data1, 1)); HFilterRise.Name = "Con3";
			FormulaData HFilterFall = (data1 < REF(data1, 1)); HFilterFall.Name = "Con4";
			FormulaData BullRise = IF((HFilterUp & HFilterRise),1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF((HFilterUp & HFilterFall),1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF((HFilterDOWN & HFilterFall),1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF((HFilterDOWN & HFilterRise),1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			FormulaData UZ = MA(MA(MC, length1) - MA(MC, length2), 34) + 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
			FormulaData LZ = MA(MA(MC, length1) - MA(MC, length2), 34) - 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// data2 goes first and data1 second, the opposite order to the band events where the
			// band leads only in XBLZ and XBUZ.
			FormulaData Event = CROSS(data2, data1); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XBD_WKLY : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XBD_WKLY():base(){}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			// The target is given only as a string, so renaming XBD or its namespace is not caught
			// by the compiler and must be matched here by hand.
			FormulaData Event = FML( "HK.HK_HA_AG_10_70_10_Osc_XBD#WEEK1" ); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

    /// <summary>
    /// Same oscillator and bands as XAUZ, with the lower band as the first CROSS argument.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XBLZ : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XBLZ():base(){}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData length1 = 10; length1.Name = "Length1";
			FormulaData length2 = 70; length2.Name = "length2";
			FormulaData length3 = 10; length3.Name = "length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
			FormulaData HO = HC["O"]; HO.Name = "HO";
			FormulaData HH = HC["H"]; HH.Name = "HH";
			FormulaData HL = HC["L"]; HL.Name = "HL";
			FormulaData MC = (HO + HC) / 2; MC.Name = "Price";
			FormulaData data1 = (MA(MC, length1) - MA(MC, length2)); data1.Name = "data1";
			FormulaData data2 = EMA((MA(MC, length1) - MA(MC, length2)), length3); data2.Name = "data2"; data2.SetAttrs("colorBlue");
			FormulaData HFilterUp = (data1 >= 0); HFilterUp.Name = "Con1";
			FormulaData HFilterDOWN = (data1 < 0); HFilterDOWN.Name = "Con2";
			FormulaData HFilterRise = (data1 > REF(data1, 1)); HFilterRise.Name = "Con3";
			FormulaData HFilterFall = (data1 < REF(data1, 1)); HFilterFall.Name = "Con4";
			FormulaData BullRise = IF((HFilterUp & HFilterRise),1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF((HFilterUp & HFilterFall),1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF((HFilterDOWN & HFilterFall),1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF((HFilterDOWN & HFilterRise),1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			FormulaData UZ = MA(MA(MC, length1) - MA(MC, length2), 34) + 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
			FormulaData LZ = MA(MA(MC, length1) - MA(MC, length2), 34) - 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// LZ goes first and data1 second; swapping them would give the XAUZ-style order for
			// the lower band, which no class here uses.
			FormulaData Event = CROSS(LZ, data1); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

    /// <summary>
    /// Same oscillator and bands as XAUZ, with the upper band as the first CROSS argument, the
    /// reverse of the XAUZ order.
    /// </summary>
    [UserCategory("HK")]
	public class HK_HA_AG_10_70_10_Osc_XBUZ : FormulaBase
	{
		public HK_HA_AG_10_70_10_Osc_XBUZ():base(){}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData length1 = 10; length1.Name = "Length1";
			FormulaData length2 = 70; length2.Name = "length2";
			FormulaData length3 = 10; length3.Name = "length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
			FormulaData HO = HC["O"]; HO.Name = "HO";
			FormulaData HH = HC["H"]; HH.Name = "HH";
			FormulaData HL = HC["L"]; HL.Name = "HL";
			FormulaData MC = (HO + HC) / 2; MC.Name = "Price";
			FormulaData data1 = (MA(MC, length1) - MA(MC, length2)); data1.Name = "data1";
			FormulaData data2 = EMA((MA(MC, length1) - MA(MC, length2)), length3); data2.Name = "data2"; data2.SetAttrs("colorBlue");
			FormulaData HFilterUp = (data1 >= 0); HFilterUp.Name = "Con1";
			FormulaData HFilterDOWN = (data1 < 0); HFilterDOWN.Name = "Con2";
			FormulaData HFilterRise = (data1 > REF(data1, 1)); HFilterRise.Name = "Con3";
			FormulaData HFilterFall = (data1 < REF(data1, 1)); HFilterFall.Name = "Con4";
			FormulaData BullRise = IF((HFilterUp & HFilterRise),1,0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF((HFilterUp & HFilterFall),1,0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF((HFilterDOWN & HFilterFall),1,0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF((HFilterDOWN & HFilterRise),1,0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");
			FormulaData UZ = MA(MA(MC, length1) - MA(MC, length2), 34) + 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,colorViolet");
			FormulaData LZ = MA(MA(MC, length1) - MA(MC, length2), 34) - 1.3185 * STD(MA(MC, length1) - MA(MC, length2), 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
			// UZ goes first and data1 second, the mirror of the XAUZ event on the same two series.
			FormulaData Event = CROSS(UZ, data1); Event.Name = "Event";

			//Create the formula package that defines the output to Edge
			return new FormulaPackage( Event, "");
		}
		public override string LongName{get{return "Event";}}
		public override string Description{get{return "";}}
	}

}
