/*
 * Builds three rule-based trading systems from price series: an RSI system with 25/75 thresholds,
 * a three-day run of lower-high/lower-low or higher-high/higher-low bars, and an R3 RSI-decline
 * system. Each system class computes long and short entry, exit and hold series from the close
 * (C), high (H) and low (L), names each one, and returns them in a FormulaPackage. The overlay
 * classes fetch those named outputs through FML and turn them into chart icons. The scan classes
 * each re-export one output, or an OR of two, under the name "Event". Because the lookups go by
 * the strings in brackets, the Name values set in a system's Run must stay in step with every FML
 * string that reads them.
 */
using System.Linq.Expressions;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HPETF
{
	/// <summary>
	/// Source of all the RSI2575 outputs. Every other RSI2575 class reads these series by name
	/// through FML rather than computing them again.
	/// </summary>
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575System : FormulaBase
	{
		public RSI2575System()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The data provider is assigned first in every Run here, before any price series or
			// indicator is used.
			this.DataProvider = DP;
			
			/* make an RSI */
			FormulaData RSIBase = RSI(C,4);
			RSIBase.Name = "RSI4";
			
			// Iif turns the comparison into a numeric 1.0/0.0 series, so a later & treats 1.0 as
			// true. For example, a close of 105 against a 200-bar average of 100 gives 1.0.
			FormulaData Above200 = FormulaData.Iif(C>SMA(C,200), 1.0, 0.0);
			Above200.Name = "Above200";
			
			FormulaData Below25 = RSIBase < 25;
			Below25.Name = "Below25";
			
			// This is stricter than Below25: any RSI under 20 is also under 25. So every bar where
			// Long2 fires also satisfies Long1's conditions.
			FormulaData Below20 = RSIBase < 20;
			Below20.Name = "Below20";
			
			FormulaData Above55 = RSIBase > 55;
			Above55.Name = "Above55";
			
			// A first long entry needs both the uptrend filter and RSI(4) below 25. For example,
			// an RSI of 22 above the 200-bar average fires Long1 but not Long2.
			FormulaData Long1 = Above200 & Below25;
			Long1.Name = "Long1";
			
			FormulaData Long2 = Above200 & Below20;
			Long2.Name = "Long2";
			
			// The clone gives LongExit its own object, so naming it "LongExit" leaves Above55's
			// name as it is.
			FormulaData LongExit = Above55.Clone();
			LongExit.Name = "LongExit";
			
			// SEQUENCE is given the first entry, the second entry and the exit, in that order. The
			// short side passes its series in the same order.
			FormulaData HoldLong = SEQUENCE(Long1, Long2, LongExit);
			HoldLong.Name = "HoldLong";
			
			/* the short side */
			FormulaData Below200 = C<SMA(C,200);
			// This is a plain comparison with no Iif, unlike Above200. It is ANDed with the RSI
			// tests below in the same way.
			Below200.Name = "Below200";
			FormulaData Above75=RSIBase>75;
			Above75.Name = "Above75";
			// Mirrors Below20: any RSI over 80 is also over 75, so Short2 bars are a subset of
			// Short1 bars.
			FormulaData Above80=RSIBase>80;
			Above80.Name = "Above80";
			FormulaData Below45=RSIBase<45;
			Below45.Name = "Below45";
			
			// Because of C# operator precedence, the comparisons were already evaluated into
			// series before this & combines them.
			FormulaData Short1=Below200&Above75;
			Short1.Name = "Short1";
			FormulaData Short2=Below200&Above80;
			Short2.Name = "Short2";
			// This is cloned for the same reason as LongExit, so the ShortExit name does not
			// overwrite Below45's.
			FormulaData ShortExit=Below45.Clone();
			ShortExit.Name = "ShortExit";
			FormulaData HoldShort = SEQUENCE(Short1,Short2,ShortExit);
			HoldShort.Name = "HoldShort";
			
			/* define the outputs of the system */
			FormulaData[] com = {Long1, Long2, LongExit, HoldLong, Short1, Short2, ShortExit, HoldShort};
			
			// The overlays and scans look these eight series up by their Name values, so renaming
			// any of them means editing every matching FML string.
			return new FormulaPackage(com,"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	/// <summary>
	/// Draws the RSI2575System signals on the price chart. Entries are placed away from the bar on
	/// the side of the trade, and exits on the opposite side.
	/// </summary>
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575Overlay : FormulaBase
	{
		public RSI2575Overlay()
        {
        }
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// The icon sits 1% under the bar's low. For example, a low of 50.00 places the up icon
			// at 49.50.
			FormulaData Long1 = DRAWICONUP(this.FML("HPETF.RSI2575System[Long1]"),
										L-0.01*L);
			FormulaData Long2 = DRAWICONUP(this.FML("HPETF.RSI2575System[Long2]"),
										L-0.01*L);
			// Long exits and short entries use down icons 1% above the high. For example, a high
			// of 80.00 places the icon at 80.80.
			FormulaData LongExit = DRAWICONDN(this.FML("HPETF.RSI2575System[LongExit]"),
										H+0.01*H);
			FormulaData Short1 = DRAWICONDN(this.FML("HPETF.RSI2575System[Short1]"),
										H+0.01*H);
			FormulaData Short2 = DRAWICONDN(this.FML("HPETF.RSI2575System[Short2]"),
										H+0.01*H);
			// A short exit is drawn like a long entry, as an up icon below the low.
			FormulaData ShortExit = DRAWICONUP(this.FML("HPETF.RSI2575System[ShortExit]"),
										L-0.01*L);
			
			// Only the six entry and exit signals are drawn; the two hold series are left off the
			// chart.
			FormulaData[] com = {Long1, Long2, LongExit, Short1, Short2, ShortExit};
			
			return new FormulaPackage(com,"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	/// <summary>
	/// Exposes one system output under the generic name "Event". Every scan class below follows
	/// this same pattern.
	/// </summary>
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575LongEntry1 : FormulaBase
	{
		public RSI2575LongEntry1()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Long1 = this.FML("HPETF.RSI2575System[Long1]");
			// Renaming to "Event" gives each scan the same output name whichever signal it
			// carries.
			Long1.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Long1},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575LongEntry2 : FormulaBase
	{
		public RSI2575LongEntry2()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This reads the stricter RSI<20 entry, so it fires on fewer bars than
			// RSI2575LongEntry1.
			FormulaData Long2 = this.FML("HPETF.RSI2575System[Long2]");
			Long2.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Long2},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575LongExit : FormulaBase
	{
		public RSI2575LongExit()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This is the RSI>55 exit condition, unchanged apart from its name.
			FormulaData LongExit = this.FML("HPETF.RSI2575System[LongExit]");
			LongExit.Name = "Event";
			return new FormulaPackage(new FormulaData[] {LongExit},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575LongEntryCombined : FormulaBase
	{
		public RSI2575LongEntryCombined()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// The OR marks a bar when either entry is true. Since Long2 implies Long1 under the
			// system's thresholds, the marked bars are those of Long1.
			FormulaData Combined = this.FML("HPETF.RSI2575System[Long1]")|this.FML("HPETF.RSI2575System[Long2]");
			Combined.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {Combined},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575ShortEntry1 : FormulaBase
	{
		public RSI2575ShortEntry1()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This is the RSI>75 short entry below the 200-bar average.
			FormulaData Short1=this.FML("HPETF.RSI2575System[Short1]");
			Short1.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Short1},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575ShortEntry2 : FormulaBase
	{
		public RSI2575ShortEntry2()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This is the stricter RSI>80 short entry, a subset of Short1's bars.
			FormulaData Short2=this.FML("HPETF.RSI2575System[Short2]");
			Short2.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Short2},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575ShortExit : FormulaBase
	{
		public RSI2575ShortExit()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This is the RSI<45 short exit.
			FormulaData ShortExit=this.FML("HPETF.RSI2575System[ShortExit]");
			ShortExit.Name = "Event";
			return new FormulaPackage(new FormulaData[] {ShortExit},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class RSI2575ShortEntryCombined : FormulaBase
	{
		public RSI2575ShortEntryCombined()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// The OR of the two short entries. Short2 implies Short1 while the 80 and 75
			// thresholds keep that order.
			FormulaData Combined = this.FML("HPETF.RSI2575System[Short1]")|this.FML("HPETF.RSI2575System[Short2]");
			Combined.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {Combined},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	
	
	//start of the three_day_LHL system
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoSystem : FormulaBase
	{
		public ThreeDayHiLoSystem()
		{
			
		}
		
		/// <summary>
		/// Builds long and short entries from three bars in a row that each make both a lower high
		/// and a lower low (or a higher high and a higher low), filtered by the 200-bar and 5-bar
		/// averages.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Above200 = FormulaData.Iif(C>SMA(C,200),1.0,0.0);
			Above200.Name = "Above200";
			
			// The 5-bar average acts as both a filter and an exit: a close below it allows a long
			// entry, and a close above it exits.
			FormulaData Below5 = FormulaData.Iif(C<SMA(C,5),1.0,0.0);
			Below5.Name = "Below5";
			
			FormulaData Above5 = FormulaData.Iif(C>SMA(C,5),1.0,0.0);
			Above5.Name = "Above5";
		
			// REF(x,n) reads x from n bars back. LHL3 compares the bar two back with the bar three
			// back, LHL2 the bar one back with the bar two back, and LHL1 the current bar with the
			// bar one back.
			FormulaData LHL3 = REF(H,2)<REF(H,3) & REF(L,2)<REF(L,3);
			LHL3.Name = "LHL3";
			FormulaData LHL2 = REF(H,1)<REF(H,2) & REF(L,1)<REF(L,2);
			LHL2.Name = "LHL2";
			FormulaData LHL1 = H<REF(H,1) & L<REF(L,1);
			LHL1.Name = "LHL1";
			// All five must hold. For example, highs of 10, 9, 8, 7 and lows of 6, 5, 4, 3 over
			// the last four bars, with the close above the 200-bar average but below the 5-bar
			// average, fire Long1.
			FormulaData Long1 = Above200 & Below5 & LHL3 & LHL2 & LHL1;
			Long1.Name = "Long1";
			
			// ANDing Above5 with itself gives Above5's values, so the exit is true whenever the
			// close is above its 5-bar average.
			FormulaData LongExit = Above5 & Above5;
			LongExit.Name = "LongExit";
			
			FormulaData TempLong = SEQUENCE(Long1,LongExit);
			TempLong.Name = "TempLong";
			
			// C# precedence evaluates C<VALUEWHEN(C,Long1) before the &. VALUEWHEN is passed the
			// close and Long1, so Long2 compares today's close against a close tied to Long1 bars.
			FormulaData Long2 = Above200 & C<VALUEWHEN(C,Long1);
			Long2.Name = "Long2";
			
			// SEQUENCE gets the same entry, second entry and exit order as the RSI2575 system.
			FormulaData HoldLong = SEQUENCE(Long1,Long2,LongExit);
			HoldLong.Name = "HoldLong";
			
			
			/* the short side */
			
			FormulaData Below200=C<SMA(C,200);
			Below200.Name = "Below200";
			// This is the mirror of the LHL tests: a higher high and a higher low, with the same
			// bar offsets.
			FormulaData SHL3=REF(H,2)>REF(H,3) & REF(L,2)>REF(L,3);
			SHL3.Name = "SHL3";
			FormulaData SHL2=REF(H,1)>REF(H,2) & REF(L,1)>REF(L,2);
			SHL2.Name = "SHL2";
			FormulaData SHL1=H>REF(H,1) & L>REF(L,1);
			SHL1.Name = "SHL1";
			// A short entry needs a downtrend (close below the 200-bar average) and a close above
			// the 5-bar average after three rising bars.
			FormulaData Short1 = Below200 & Above5 & SHL3 & SHL2 & SHL1;
			Short1.Name = "Short1";
			
			// As with LongExit, ANDing the series with itself leaves Below5 unchanged.
			FormulaData ShortExit = Below5 & Below5;
			ShortExit.Name = "ShortExit";
			
			FormulaData TempShort = SEQUENCE(Short1,ShortExit);
			TempShort.Name = "TempShort";
			
			// Mirrors Long2, requiring a close above the value VALUEWHEN returns for Short1.
			FormulaData Short2 = Below200 & C>VALUEWHEN(C,Short1);
			Short2.Name = "Short2";
			
			FormulaData HoldShort = SEQUENCE(Short1,Short2,ShortExit);
			HoldShort.Name = "HoldShort";
			
			
			
			// The order differs from RSI2575System's array, but the lookups use the names, so only
			// the names matter to the overlay and scans.
			FormulaData[] com = {Long1, LongExit, Long2, HoldLong, Short1, ShortExit, Short2, HoldShort};
			
			return new FormulaPackage(com,"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoOverlay : FormulaBase
	{
		public ThreeDayHiLoOverlay()
        {
        }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// Uses the same 1% placement as RSI2575Overlay: up icons below the low for long
			// entries and short exits.
			FormulaData Long1 = DRAWICONUP(this.FML("HPETF.ThreeDayHiLoSystem[Long1]"),
										L-0.01*L);
			FormulaData Long2 = DRAWICONUP(this.FML("HPETF.ThreeDayHiLoSystem[Long2]"),
										L-0.01*L);
			// Down icons 1% above the high mark long exits and short entries.
			FormulaData LongExit = DRAWICONDN(this.FML("HPETF.ThreeDayHiLoSystem[LongExit]"),
										H+0.01*H);
			FormulaData Short1 = DRAWICONDN(this.FML("HPETF.ThreeDayHiLoSystem[Short1]"),
										H+0.01*H);
			FormulaData Short2 = DRAWICONDN(this.FML("HPETF.ThreeDayHiLoSystem[Short2]"),
										H+0.01*H);
			FormulaData ShortExit = DRAWICONUP(this.FML("HPETF.ThreeDayHiLoSystem[ShortExit]"),
										L-0.01*L);
			
			FormulaData[] com = {Long1, Long2, LongExit, Short1, Short2, ShortExit};
			
			return new FormulaPackage(com,"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoLongEntry1 : FormulaBase
	{
		public ThreeDayHiLoLongEntry1()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Long1 = this.FML("HPETF.ThreeDayHiLoSystem[Long1]");
			// This returns the three-bar lower-high/lower-low entry as "Event".
			Long1.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Long1},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoLongEntry2 : FormulaBase
	{
		public ThreeDayHiLoLongEntry2()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Long2 = this.FML("HPETF.ThreeDayHiLoSystem[Long2]");
			// This is the second long entry, tied to Long1's VALUEWHEN close.
			Long2.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Long2},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoLongExit : FormulaBase
	{
		public ThreeDayHiLoLongExit()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// This fires whenever the close is above the 5-bar average.
			FormulaData LongExit = this.FML("HPETF.ThreeDayHiLoSystem[LongExit]");
			LongExit.Name = "Event";
			return new FormulaPackage(new FormulaData[] {LongExit},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoLongEntryCombined : FormulaBase
	{
		public ThreeDayHiLoLongEntryCombined()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// Unlike the RSI2575 pair, Long2 here does not include Long1's pattern test, so the OR
			// can mark bars that neither entry marks alone.
			FormulaData Combined = this.FML("HPETF.ThreeDayHiLoSystem[Long1]")|this.FML("HPETF.ThreeDayHiLoSystem[Long2]");
			Combined.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {Combined},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoShortEntry1 : FormulaBase
	{
		public ThreeDayHiLoShortEntry1()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Short1=this.FML("HPETF.ThreeDayHiLoSystem[Short1]");
			// This returns the three-bar higher-high/higher-low short entry.
			Short1.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Short1},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoShortEntry2 : FormulaBase
	{
		public ThreeDayHiLoShortEntry2()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData Short2=this.FML("HPETF.ThreeDayHiLoSystem[Short2]");
			// This is the second short entry, tied to Short1's VALUEWHEN close.
			Short2.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Short2},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoShortExit : FormulaBase
	{
		public ThreeDayHiLoShortExit()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData ShortExit=this.FML("HPETF.ThreeDayHiLoSystem[ShortExit]");
			// This fires whenever the close is below the 5-bar average.
			ShortExit.Name = "Event";
			return new FormulaPackage(new FormulaData[] {ShortExit},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class ThreeDayHiLoShortEntryCombined : FormulaBase
	{
		public ThreeDayHiLoShortEntryCombined()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// The OR of the two short entries. As on the long side, Short2 is not limited to
			// Short1's bars.
			FormulaData Combined = this.FML("HPETF.ThreeDayHiLoSystem[Short1]")|this.FML("HPETF.ThreeDayHiLoSystem[Short2]");
			Combined.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] {Combined},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	
	//start of the R3_system
	
	[JalveVel.Edge.UserCategory("Scans")]
	public class R3System : FormulaBase
	{
		public R3System()
		{
		}
		
		/// <summary>
		/// Builds entries from three successive moves of a 2-period RSI in one direction, ending at
		/// an extreme reading, filtered by the 200-bar average.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// load the data provider
			this.DataProvider = DP;
			
			FormulaData Above200 = C>SMA(C,200);
			Above200.Name = "Above200";
			
			// Period 2 makes this RSI react to a single bar's move.
			FormulaData RSIBase = RSI(C,2);
			RSIBase.Name = "RSIbase";
			// The same RSI shifted back: RSI3 is three bars ago, RSI2 two bars ago and RSI1 one
			// bar ago.
			FormulaData RSI3 = REF(RSI(C,2),3);
			RSI3.Name = "RSI3";
			FormulaData RSI2 = REF(RSI(C,2),2);
			RSI2.Name = "RSI2";
			FormulaData RSI1 = REF(RSI(C,2),1);
			RSI1.Name = "RSI1";
			
			// Drop1, Drop2 and Drop3 together require the RSI to fall on each of the last three
			// bars.
			FormulaData Drop1=RSI2<RSI3;
			Drop1.Name = "Drop1";
			FormulaData Drop2=RSI1<RSI2;
			Drop2.Name = "Drop2";
			FormulaData Drop3=RSIBase<RSI1;
			Drop3.Name = "Drop3";
			// This tests the reading two bars back, not the current one.
			FormulaData Drop1Cond=RSI2<60;
			Drop1Cond.Name = "Drop1Cond";
			FormulaData RSICond=RSIBase<10;
			RSICond.Name = "RSICond";
			
			// For example, RSI readings of 55, 40, 25 and 8 from three bars ago to now give three
			// drops, 40<60 and 8<10, so Long1 fires if the close is above the 200-bar average.
			FormulaData Long1 = Above200 & Drop1 & Drop2 & Drop3 & Drop1Cond  & RSICond;
			Long1.Name = "Long1";
			// For example, a later RSI(2) reading of 75 exits.
			FormulaData LongExit = RSIBase>70;
			LongExit.Name = "LongExit";
			
			FormulaData TempLong = SEQUENCE(Long1,LongExit);
			TempLong.Name = "TempLong";
			
			// The explicit parentheses match the precedence C# already applies, as in the
			// unparenthesised Short2 below.
			FormulaData Long2 = Above200 & (C < VALUEWHEN(C,Long1));
			Long2.Name = "Long2";
			
			FormulaData HoldLong = SEQUENCE(Long1,Long2,LongExit);
			HoldLong.Name = "HoldLong";
			
			
			FormulaData Below200 = C<SMA(C,200);
			Below200.Name = "Below200";
			// These mirror the drops: Rise1, Rise2 and Rise3 require three successive RSI
			// increases.
			FormulaData Rise1 = RSI2>RSI3;
			Rise1.Name = "Rise1";
			FormulaData Rise2 = RSI1>RSI2;
			Rise2.Name = "Rise2";
			FormulaData Rise3 = RSIBase>RSI1;
			Rise3.Name = "Rise3";
			
			FormulaData Rise1Cond = RSI2>40;
			Rise1Cond.Name = "Rise1Cond";

			// Reassigning the local points it at a new series. Long1 already took the earlier <10
			// series as an operand, so Long1 is not changed.
			RSICond = RSIBase>90;
			RSICond.Name = "RSICond";
			
			// For example, readings of 45, 60, 80 and 95 give three rises, 60>40 and 95>90, so
			// Short1 fires below the 200-bar average.
			FormulaData Short1 = Below200 & Rise1 & Rise2 & Rise3 & Rise1Cond & RSICond;
			Short1.Name = "Short1";
			
			// For example, an RSI(2) reading of 25 exits.
			FormulaData ShortExit = RSIBase<30;
			ShortExit.Name = "ShortExit";
			
			FormulaData TempShort = SEQUENCE(Short1,ShortExit);
			TempShort.Name = "TempShort";
			
			// Mirrors Long2, comparing the close with the value VALUEWHEN returns for Short1.
			FormulaData Short2 = Below200 & C>VALUEWHEN(C,Short1);
			Short2.Name = "Short2";
			
			FormulaData HoldShort = SEQUENCE(Short1,Short2,ShortExit);
			HoldShort.Name = "HoldShort";
			
			// Uses the same eight output names as ThreeDayHiLoSystem, so anything reading these
			// names by string can address either system the same way.
			return new FormulaPackage(new FormulaData[] {Long1, LongExit, Long2, HoldLong, Short1, ShortExit, Short2, HoldShort},"");
		}
		
		public override string LongName
		{
			get { return ""; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
