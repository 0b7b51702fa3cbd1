/*
 * Seven chart formulas build the same oscillator from the bar midpoint (H+L)/2: its 10-bar average
 * minus its 70-bar average, minus a 10-bar average of that difference. Four formulas turn the
 * oscillator into 0/1 state flags, using its sign and its change from the prior bar, and report
 * the bar where one flag switches on. Two report the oscillator crossing a reference line. One
 * returns the oscillator with its N-bar average and a zero line for plotting. Each Run stores the
 * provider, derives its series in order and returns only the series listed in its FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Reports the bar where a negative Ost begins rising after a bar that was not already in that
	/// state.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_BearRise : FormulaBase
	{
		/// <summary>
		/// N is the averaging length for OSTAvg; the constructor registers a parameter under the
		/// same name.
		/// </summary>
		public double N;
		public HK_ACC_Blue_BearRise()
		{
			// Registers N with the strings 5, 2 and 100; every class in this file uses the same
			// values.
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Worked example: a 10-bar midpoint average of 105 and a 70-bar average of 100 give a
			// difference of 5, and if the 10-bar average of that difference is 3, Ost is 2.
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			// A value of exactly zero counts as non-negative, so it lands on the Con1 side, never
			// Con2.
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			// Con3 and Con4 are strict comparisons, so on a bar where Ost equals its previous
			// value neither holds and all four flags below are 0.
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			// The four flags pair one sign test with one direction test, so at most one of them is
			// 1 on any bar.
			FormulaData BullRise = IF((Con1) & (Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			// The band is the 34-bar average of Ost plus or minus 1.3185 times its 34-bar standard
			// deviation.
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");
			// BearRise only takes 0 or 1, so crossing 0.5 means it was 0 on the prior bar and is 1
			// now. For Ost values -0.6, -0.8, -0.5, the second bar is BearFall and the third is
			// BearRise, so the event fires on the third bar.
			FormulaData Event = CROSS(BearRise, 0.5);
			Event.Name = "Event";
			// Only Event goes into the package, so it is the single series the caller receives.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 // All the event formulas in this file share this name.
				 return "Event";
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
	/// <summary>
	/// Reports the bar where a non-negative Ost begins falling.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_BullFall : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_BullFall()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF((Con1) & (Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");
			// For Ost values 1.0, 1.4, 1.2, the second bar is BullRise and the third is BullFall,
			// so the event fires on the third bar.
			FormulaData Event = CROSS(BullFall, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 return "Event";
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
	/// <summary>
	/// Reports the bar where a non-negative Ost begins rising.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_BullRise : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_BullRise()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF((Con1) & (Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");
			// For Ost values 0.2, 0.1, 0.3, the second bar is BullFall and the third is BullRise,
			// so the event fires on the third bar.
			FormulaData Event = CROSS(BullRise, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 return "Event";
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
	/// <summary>
	/// A narrower BullRise event that also needs the prior bar to have been in a bear state.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_BullRise_XA0 : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_BullRise_XA0()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF((Con1) & (Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");
			// The event fires only when BullRise switches on and the previous bar had BearFall or
			// BearRise set, which means Ost moved from negative to non-negative while rising. For
			// Ost values -0.5, -0.3, 0.1, the second bar is BearRise, so the third fires. If the
			// prior bar was flat, both bear flags were 0 and nothing fires.
			FormulaData Event = CROSS(BullRise, 0.5) & ((REF(BearFall, 1) > 0) | (REF(BearRise, 1) > 0));
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 return "Event";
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
	/// <summary>
	/// Produces plot lines instead of an event: the oscillator, its N-bar average and a zero
	/// reference.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_Value : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_Value()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData OST = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			OST.Name = "OST";
			OST.SetAttrs("Width2,ColorGreen");
			FormulaData OSTAvg = MA(OST, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			// The constant 0 becomes a series, giving a horizontal line at zero that shows which
			// side of zero OST is on.
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");
			// All three series are returned in this order, each with the name and attributes set
			// above.
			return new FormulaPackage(new FormulaData[]{OST, OSTAvg, ZeroLine}, "");
		}
		public override string LongName
		{
			get
			{
				 // Unlike the event formulas, this one is named Osc.
				 return "Osc";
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
	/// <summary>
	/// Reports the bar where Ost crosses the lower band LZ.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_XALZ : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_XALZ()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			// These flags carry Ost itself rather than 1, so the bear flags hold negative values;
			// the event below does not read them.
			FormulaData BullRise = IF((Con1) & (Con3), Ost, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), Ost, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), Ost, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), Ost, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,colorViolet");
			// Worked example: a 34-bar average of 0.5 and a standard deviation of 2 give LZ = 0.5
			// - 2.637 = -2.137, and the event marks the bar where Ost crosses that level.
			FormulaData Event = CROSS(Ost, LZ);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 return "Event";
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
	/// <summary>
	/// Reports the bar where Ost crosses its own N-bar average.
	/// </summary>
	[UserCategory("HK")]
	public class HK_ACC_Blue_LANDANIX : FormulaBase
	{
		public double N;
		public HK_ACC_Blue_LANDANIX()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Ost = MA((H + L) / 2, 10) - MA((H + L) / 2, 70) - MA(MA((H + L) / 2, 10) - MA((H + L) / 2, 70), 10);
			Ost.Name = "Ost";
			FormulaData Con1 = Ost >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = Ost < 0;
			Con2.Name = "Con2";
			FormulaData Con3 = Ost > REF(Ost, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = Ost < REF(Ost, 1);
			Con4.Name = "Con4";
			FormulaData BullRise = IF((Con1) & (Con3), Ost, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF((Con1) & (Con4), Ost, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF((Con2) & (Con4), Ost, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF((Con2) & (Con3), Ost, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			FormulaData OSTAvg = MA(Ost, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData UZ = MA(Ost, 34) + 1.3185 * STD(Ost, 34);
			// The band series here are named UpperZone and LowerZone, while the other classes use
			// UZ and LZ.
			UZ.Name = "UpperZone";
			UZ.SetAttrs("width2,colorViolet");
			FormulaData LZ = MA(Ost, 34) - 1.3185 * STD(Ost, 34);
			LZ.Name = "LowerZone";
			LZ.SetAttrs("width2,colorViolet");
			// With the default N of 5, Event marks the bar where Ost crosses its 5-bar average, so
			// changing N changes how soon the event fires.
			FormulaData Event = CROSS(Ost, OSTAvg);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName
		{
			get
			{
				 return "Event";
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
