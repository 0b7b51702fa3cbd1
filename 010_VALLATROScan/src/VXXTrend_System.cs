/*
 * Builds a moving-average trend system on close with FAST and SLOW lengths, plus thin wrappers
 * around it. VXXTrend_System computes long and short entry, exit and hold series and returns all
 * six in one package. Each single-signal class re-evaluates the system through FML with its own
 * FAST and SLOW, then selects one series by the bracketed name. VXXTrend_Overlay draws icons at
 * the four signals and returns both averages for plotting. Because selection goes by name string,
 * the Name assignments in VXXTrend_System must stay in step with the bracketed names the wrappers
 * use.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.Scan
{
	[UserCategory("Connors")]
	public class VXXTrend_System : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_System()
    {
      // Every class in this file registers FAST 5 and SLOW 15. This lets each FML string pass both
      // values through to VXXTrend_System.
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData FASTMA = MA(C,FAST);  FASTMA.Name="FASTMA";
			FormulaData SLOWMA = MA(C,SLOW);  SLOWMA.Name="SLOWMA";
			// A long entry needs the fast average above the slow one and the close above the fast
			// one. For example, FASTMA 21, SLOWMA 20 and C 22 qualify, while C 20.5 fails cond2.
			FormulaData cond1 = FASTMA>SLOWMA;  cond1.Name="cond1";
			FormulaData cond2 = C>FASTMA;  cond2.Name="cond2";
			FormulaData LongEntry = cond1 & cond2;  LongEntry.Name="LongEntry";
			// The exit is the negation of the entry, so on each bar exactly one of LongEntry and
			// LongExit is true.
			FormulaData LongExit = NOT(LongEntry);  LongExit.Name="LongExit";
			// HoldLong is built by SEQUENCE over the entry and exit series. It is returned in the
			// package, but none of the wrapper classes below select it.
			FormulaData HoldLong = SEQUENCE(LongEntry,LongExit);  HoldLong.Name= "HoldLong";
			// The short side mirrors the long side with strict < tests. When FASTMA equals SLOWMA,
			// neither entry holds and both exits are true.
			FormulaData cond3 = FASTMA<SLOWMA;  cond3.Name="cond3";
			FormulaData cond4 = C<FASTMA;  cond4.Name="cond4";
			FormulaData ShortEntry = cond3 & cond4;  ShortEntry.Name="ShortEntry";
			FormulaData ShortExit = NOT(ShortEntry);  ShortExit.Name="ShortExit";
			FormulaData HoldShort = SEQUENCE(ShortEntry,ShortExit);  HoldShort.Name= "HoldShort";
			return new FormulaPackage(new FormulaData[] {LongEntry,LongExit,HoldLong,ShortEntry,ShortExit,HoldShort});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "Implementation of the VXX Trend Following strategy as found in the Connors Research strategy series";
			}
		}
	}
[UserCategory("Connors")]
	public class VXXTrend_LongEntry : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_LongEntry()
    {
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Re-runs the whole system with this instance's FAST and SLOW and keeps only the
			// series named LongEntry.
			FormulaData e = FML("Scan.VXXTrend_System(FAST,SLOW)[LongEntry]");  e.Name="Event";
			return new FormulaPackage(new FormulaData[] {e});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "Scans for Long Entries in the VXX Trend Following strategy as described in the Connors Research strategy series";
			}
		}
	}
[UserCategory("Connors")]
	public class VXXTrend_LongExit : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_LongExit()
    {
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// This is the same lookup as VXXTrend_LongEntry, selecting LongExit.
			FormulaData e = FML("Scan.VXXTrend_System(FAST,SLOW)[LongExit]");  e.Name="Event";
			return new FormulaPackage(new FormulaData[] {e});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "Scans for Long Exits in the VXX Trend Following strategy as described in the Connors Research strategy series";
			}
		}
	}
[UserCategory("Connors")]
	public class VXXTrend_ShortEntry : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_ShortEntry()
    {
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// This is the same lookup, selecting ShortEntry.
			FormulaData e = FML("Scan.VXXTrend_System(FAST,SLOW)[ShortEntry]");  e.Name="Event";
			return new FormulaPackage(new FormulaData[] {e});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "Scans for Short Entries in the VXX Trend Following strategy as described in the Connors Research strategy series";
			}
		}
	}
[UserCategory("Connors")]
	public class VXXTrend_ShortExit : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_ShortExit()
    {
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// This is the same lookup, selecting ShortExit.
			FormulaData e = FML("Scan.VXXTrend_System(FAST,SLOW)[ShortExit]");  e.Name="Event";
			return new FormulaPackage(new FormulaData[] {e});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "Scans for Short Exits in the VXX Trend Following strategy as described in the Connors Research strategy series";
			}
		}
	}
	
	[UserCategory("Connors")]
	public class VXXTrend_Overlay : FormulaBase
	{
		public double FAST = 0;
		public double SLOW = 0;

    public VXXTrend_Overlay()
    {
      AddParam("FAST", "5", "1","1000","",	FormulaParamType.Trigger);
      AddParam("SLOW", "15", "1","1000","",	FormulaParamType.Trigger);
    }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// draw appropriate icons on the chart to indicate the 4 strategy conditions and plot
			// the two moving averages
			FormulaData LongEntry = DRAWICONUP(FML("Scan.VXXTrend_System(FAST,SLOW)[LongEntry]"),L-.06*L);
			FormulaData LongExit = DRAWICONDN(FML("Scan.VXXTrend_System(FAST,SLOW)[LongExit]"),H + .02*H);
			FormulaData ShortEntry = DRAWICONDN(FML("Scan.VXXTrend_System(FAST,SLOW)[ShortEntry]"),H + .02*H);
			FormulaData ShortExit = DRAWICONUP(FML("Scan.VXXTrend_System(FAST,SLOW)[ShortExit]"),L-.06*L);
			// The averages are computed again here rather than read from the system package. They
			// use the same MA(C, FAST) and MA(C, SLOW) calls, so the plotted lines match those the
			// signals were tested against.
			FormulaData FASTMA = MA(C,FAST);
			FormulaData SLOWMA = MA(C,SLOW);
			return new FormulaPackage(new FormulaData[] {LongEntry,LongExit,ShortEntry,ShortExit,FASTMA,SLOWMA});
		}

		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get
			{
				return "A main chart overlay containing indicators and scans used in the VXX Trend Following strategy as described in the Connors Research strategy series";
			}
		}
	}
}
