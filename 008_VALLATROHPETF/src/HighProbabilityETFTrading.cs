/*
 * Defines chart and scan formulas that turn a price series into per-bar true/false signals for
 * long and short entries and exits. RSI1069094System computes a 200-bar trend filter, two RSI(2)
 * thresholds per side and a 5-bar moving-average exit, and publishes them as named outputs. The
 * single-output scans and RSI1069094Overlay read outputs back through FML with a "Formula[Output]"
 * string, so the names set with .Name in the system class act as a contract. The TPS classes use
 * no lookups: each rebuilds its series and passes them to TPSLONG or TPSSHORT. Every Run assigns
 * the data provider first, and every single-output scan names its series "Event".
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HPETF
{
	#region MarketDelusionUnidirectional
	/// <summary>
	/// Scan that passes through the ShortExit output of the formula addressed as
	/// HPETF.MDUMDDSystem, renamed Event, so it marks the same bars as that output.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class MDUMDDShortExit : FormulaBase
	{
		/// <summary>
		/// The constructor only chains to FormulaBase and sets up no state, so all the work happens
		/// in Run.
		/// </summary>
		public MDUMDDShortExit() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			// Assigned before any series is built. The FML lookup and price series below all come
			// after this line, so moving it lower would build them before this run's provider is
			// in place.
			DataProvider = DP;

			FormulaData Event;

			// The bracketed part picks an output by the name given to it with .Name inside the
			// target formula. If that output is renamed there, this string no longer matches it.
			Event   = FML("HPETF.MDUMDDSystem[ShortExit]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		/// <summary>
		/// LongName and Description return an empty string here, as they do in every class of this
		/// file.
		/// </summary>
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region MarketDelusionUnidirectional
	/// <summary>
	/// Combined short-entry scan: Event is true on any bar where Short1 or Short2 of
	/// HPETF.MDUMDDSystem is true.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class MDUMDDShortEntryCombined : FormulaBase
	{
		public MDUMDDShortEntryCombined() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			// | is a per-bar OR of the two signal series, so a bar where both fire still gives one
			// true value in Event.
			Event   = FML("HPETF.MDUMDDSystem[Short1]") | FML("HPETF.MDUMDDSystem[Short2]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094
	/// <summary>
	/// Core system: a 200-bar SMA trend filter and a two-bar RSI give two graded entry levels on
	/// each side, plus a 5-bar moving-average exit and a SEQUENCE series built from each side's
	/// entries and exit. The other RSI1069094 classes reach its results only through the output
	/// names set here.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094System : FormulaBase
	{
		public RSI1069094System() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Above200,RSI2,Below10,Below6,Long1,Long2,LongExit,HoldLong;
			FormulaData Below200,Above90,Above94,Short1,Short2,ShortExit,HoldShort;

			// The comparison is strict. On a bar where the close equals its 200-bar SMA, both
			// Above200 and Below200 are false, so no entry can fire on either side.
			Above200= C > SMA(C,200); Above200.Name = "Above200";
			// RSI over two bars of the close. All four thresholds below read this one series.
			RSI2 = RSI(C,2); RSI2.Name = "RSI2";

			// The thresholds are nested: any value under 6 is also under 10. With RSI2 = 8 only
			// Below10 is true; with RSI2 = 4 both are true, so Long2 never fires without Long1 on
			// the same bar.
			Below10= RSI2 < 10; Below10.Name = "Below10";
			Below6 = RSI2 <  6; Below6 .Name = "Below6" ;

			// & needs both conditions on the same bar. For example, a close above its SMA with
			// RSI2 = 8 makes Long1 true and leaves Long2 false.
			Long1 = Above200 & Below10; Long1.Name = "Long1";
			Long2 = Above200 & Below6 ; Long2.Name = "Long2";

			// Long exit: the close is above its 5-bar MA. No trend or RSI condition applies, so
			// this can be true on any bar, in or out of a position.
			LongExit  = C > MA(C,5); LongExit .Name  = "LongExit";
				
			// The entries come first and the exit last, the same argument order used for HoldShort
			// below.
			HoldLong = SEQUENCE(Long1,Long2,LongExit); HoldLong.Name = "HoldLong";

			Below200= C < SMA(C,200); Below200.Name = "Below200";

			// Mirror of the long thresholds: RSI2 = 92 sets only Above90, and RSI2 = 96 sets both,
			// so Short2 implies Short1.
			Above90= RSI2 > 90; Above90.Name = "Above90";
			Above94= RSI2 > 94; Above94.Name = "Above94";

			Short1 = Below200 & Above90; Short1.Name = "Short1";
			Short2 = Below200 & Above94; Short2.Name = "Short2";

			// Short exit: the close is below its 5-bar MA, with no check against the 200-bar
			// filter.
			ShortExit  = C < MA(C,5); ShortExit .Name  = "ShortExit";
				
			HoldShort = SEQUENCE(Short1,Short2,ShortExit); HoldShort.Name = "HoldShort";			
			
			// Only these eight series are returned. RSI2 and the trend-filter and threshold series
			// stay inside Run.
			return new FormulaPackage(new FormulaData[] { Long1,Long2,LongExit,HoldLong,Short1,Short2,ShortExit,HoldShort }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094Overlay
	/// <summary>
	/// Chart overlay that draws an icon on each bar where one of six RSI1069094System signals is
	/// true. Up-icons go below the bar for long entries and short exits, and down-icons go above it
	/// for long exits and short entries.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094Overlay : FormulaBase
	{
		public RSI1069094Overlay() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1, Long2, LongExit;
			FormulaData Short1, Short2, ShortExit;
			
			// Long-entry icons sit 1% below the low: a low of 50.00 puts the icon at 49.50.
			Long1 		= DRAWICONUP(FML("HPETF.RSI1069094System[Long1]"),   L-.01*L);
			Long2 		= DRAWICONUP(FML("HPETF.RSI1069094System[Long2]"),   L-.01*L);
			// The LongExit icon sits 1% above the high: a high of 50.00 gives 50.50.
			LongExit 	= DRAWICONDN(FML("HPETF.RSI1069094System[LongExit]"),H+.01*H);
			// Short-entry icons add a fixed 0.01 to the high, not a percentage, so a high of 50.00
			// gives 50.01 at any price level.
			Short1  	= DRAWICONDN(FML("HPETF.RSI1069094System[Short1]"),  H+.01);
			Short2  	= DRAWICONDN(FML("HPETF.RSI1069094System[Short2]"),  H+.01);
			ShortExit  	= DRAWICONUP(FML("HPETF.RSI1069094System[ShortExit]"),  L-.01*L);
											
			// Six icon series are returned. The system's HoldLong and HoldShort outputs are not
			// drawn.
			return new FormulaPackage(new FormulaData[] { Long1,Long2,LongExit,Short1,Short2,ShortExit }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094LongEntry1
	/// <summary>
	/// Scan for the milder long entry: RSI2 under 10 while the close is above its 200-bar SMA, read
	/// from the system's Long1 output.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094LongEntry1 : FormulaBase
	{
		public RSI1069094LongEntry1() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			// Both the HPETF.RSI1069094System prefix and the Long1 output name have to match what
			// RSI1069094System.Run publishes.
			Event   = FML("HPETF.RSI1069094System[Long1]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094LongEntry2
	/// <summary>
	/// Scan for the deeper long entry, RSI2 under 6 above the 200-bar SMA. Every bar it reports is
	/// also reported by RSI1069094LongEntry1.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094LongEntry2 : FormulaBase
	{
		public RSI1069094LongEntry2() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[Long2]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094LongExit
	/// <summary>
	/// Scan for bars where the close is above its 5-bar MA. The source output has no trend or RSI
	/// condition, so it does not depend on any entry having fired.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094LongExit : FormulaBase
	{
		public RSI1069094LongExit() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[LongExit]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094LongEntryCombined
	/// <summary>
	/// Union of both long entries. Because Long2 implies Long1, the result equals Long1 on every
	/// bar, as long as the thresholds stay nested.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094LongEntryCombined : FormulaBase
	{
		public RSI1069094LongEntryCombined() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[Long1]") | FML("HPETF.RSI1069094System[Long2]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094ShortEntry1
	/// <summary>
	/// Scan for the milder short entry: RSI2 above 90 while the close is below its 200-bar SMA.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094ShortEntry1 : FormulaBase
	{
		public RSI1069094ShortEntry1() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[Short1]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094ShortEntry2
	/// <summary>
	/// Scan for the deeper short entry, RSI2 above 94. Its bars are a subset of those reported by
	/// RSI1069094ShortEntry1.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094ShortEntry2 : FormulaBase
	{
		public RSI1069094ShortEntry2() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[Short2]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094ShortExit
	/// <summary>
	/// Scan for the system's ShortExit: a close below its 5-bar MA, with no trend filter applied.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094ShortExit : FormulaBase
	{
		public RSI1069094ShortExit() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[ShortExit]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region RSI1069094ShortEntryCombined
	/// <summary>
	/// OR of Short1 and Short2. Since RSI2 &gt; 94 implies RSI2 &gt; 90 under the same filter, the
	/// result matches Short1 bar for bar while the thresholds stay nested.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class RSI1069094ShortEntryCombined : FormulaBase
	{
		public RSI1069094ShortEntryCombined() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Event;

			Event   = FML("HPETF.RSI1069094System[Short1]") | FML("HPETF.RSI1069094System[Short2]"); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSystem
	/// <summary>
	/// Builds five long and five short input series and passes each set to TPSLONG or TPSSHORT. It
	/// returns the ten inputs followed by the two Hold results.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSSystem : FormulaBase
	{
		public TPSSystem() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;
			FormulaData Short1,Short2,Short3,Short4,ShortExit,HoldShort;

			// Every long input is assigned from C, the close series.
			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			// The names are set before TPSLONG is called, and they are the labels these series
			// carry in the returned package.
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			// TPSLONG takes the four entries in order, followed by the exit. TPSSHORT gets the
			// same argument layout below.
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			Short1		= C;
			Short2		= C;
			Short3		= C;
			Short4		= C;
			ShortExit	= C;
			Short1.Name =	"Short1";
			Short2.Name =	"Short2";
			Short3.Name =	"Short3";
			Short4.Name =	"Short4";
			ShortExit.Name =	"ShortExit";
			
			HoldShort 	= TPSSHORT(Short1,Short2,Short3,Short4,ShortExit);	HoldShort.Name =	"HoldShort";
			
			
			// The inputs come first in the returned array and the two Hold series come last.
			return new FormulaPackage(new FormulaData[] { Long1,Long2,Long3,Long4,LongExit,Short1,Short2,Short3,Short4,ShortExit,HoldLong,HoldShort }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSOverlay
	/// <summary>
	/// Rebuilds the TPSSystem series locally instead of reading them with FML, then turns each
	/// entry and exit into a chart icon. Any change to the inputs in TPSSystem must be repeated
	/// here to keep the icons in step.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSOverlay : FormulaBase
	{
		public TPSOverlay() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;
			FormulaData Short1,Short2,Short3,Short4,ShortExit,HoldShort;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name = "Long1";
			Long2.Name = "Long2";
			Long3.Name = "Long3";
			Long4.Name = "Long4";
			LongExit.Name="LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name="HoldLong";
			
			Short1		= C;
			Short2		= C;
			Short3		= C;
			Short4		= C;
			ShortExit	= C;
			Short1.	Name="Short1";
			Short2.	Name="Short2";
			Short3.	Name="Short3";
			Short4.	Name="Short4";
			ShortExit.	Name="ShortExit";

			HoldShort 	= TPSSHORT(Short1,Short2,Short3,Short4,ShortExit);		HoldShort.Name="HoldShort";

			FormulaData Long1Icon,Long2Icon,Long3Icon,Long4Icon,LongExitIcon;
			FormulaData Short1Icon,Short2Icon,Short3Icon,Short4Icon,ShortExitIcon;
			
			// Up-icons sit 1% below the low, and the long-exit icon sits 1% above the high, the
			// same placement as RSI1069094Overlay.
			Long1Icon 		= DRAWICONUP(Long1,    L-.01*L);
			Long2Icon 		= DRAWICONUP(Long2,    L-.01*L);
			Long3Icon 		= DRAWICONUP(Long3,    L-.01*L);
			Long4Icon 		= DRAWICONUP(Long4,    L-.01*L);
			LongExitIcon 	= DRAWICONDN(LongExit, H+.01*H);
			// Short-entry icons add 0.01 to the high, so a high of 20.00 puts the icon at 20.01.
			Short1Icon  	= DRAWICONDN(Short1,   H+.01);
			Short2Icon  	= DRAWICONDN(Short2,   H+.01);
			Short3Icon  	= DRAWICONDN(Short3,   H+.01);
			Short4Icon  	= DRAWICONDN(Short4,   H+.01);
			ShortExitIcon  	= DRAWICONUP(ShortExit,L-.01*L);
				
			// Only the ten icon series are returned.
			return new FormulaPackage(new FormulaData[] { Long1Icon,Long2Icon,Long3Icon,Long4Icon,LongExitIcon,Short1Icon,Short2Icon,Short3Icon,Short4Icon,ShortExitIcon }, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongEntry1
	/// <summary>
	/// Scan on the first TPS long entry. It repeats the long-side setup of TPSSystem and returns
	/// Long1 under the name Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongEntry1 : FormulaBase
	{
		public TPSLongEntry1() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			// These five inputs must stay in step with TPSSystem by hand, because nothing here
			// reads that class's outputs.
			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			// The clone of Long1 is renamed so the package's single output is named Event, like
			// the other scans.
			FormulaData Event; Event = Long1.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongEntry2
	/// <summary>
	/// Same setup as TPSLongEntry1, but it returns Long2 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongEntry2 : FormulaBase
	{
		public TPSLongEntry2() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			FormulaData Event; Event = Long2.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongEntry3
	/// <summary>
	/// Same setup as TPSLongEntry1, but it returns Long3 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongEntry3 : FormulaBase
	{
		public TPSLongEntry3() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			FormulaData Event; Event = Long3.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongEntry4
	/// <summary>
	/// Same setup as TPSLongEntry1, but it returns Long4 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongEntry4 : FormulaBase
	{
		public TPSLongEntry4() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			FormulaData Event; Event = Long4.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongExit
	/// <summary>
	/// Same long-side setup, but it returns LongExit as Event, so this scan marks exit bars rather
	/// than entries.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongExit : FormulaBase
	{
		public TPSLongExit() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			FormulaData Event; Event = LongExit.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSLongEntryCombined
	/// <summary>
	/// Scan that reports a bar when any of the four TPS long entries is true on it.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSLongEntryCombined : FormulaBase
	{
		public TPSLongEntryCombined() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Long1,Long2,Long3,Long4,LongExit,HoldLong;

			Long1		= C;
			Long2		= C;
			Long3		= C;
			Long4		= C;
			LongExit	= C;
			Long1.Name =		"Long1";
			Long2.Name =		"Long2";
			Long3.Name =		"Long3";
			Long4.Name =		"Long4";
			LongExit.Name =	"LongExit";
			
			HoldLong 	= TPSLONG(Long1,Long2,Long3,Long4,LongExit);	HoldLong.Name =	"HoldLong";
			
			// Here Event comes from the | chain rather than a clone. It is true on a bar if any of
			// Long1 to Long4 is true, and LongExit plays no part.
			FormulaData Event = Long1 | Long2 | Long3 | Long4; Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSShortEntry1
	/// <summary>
	/// Short-side counterpart of TPSLongEntry1: it rebuilds the short half of TPSSystem, passes it
	/// to TPSSHORT and returns Short1 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSShortEntry1 : FormulaBase
	{
		public TPSShortEntry1() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Short1,Short2,Short3,Short4,ShortExit,HoldShort;
			
			// These inputs mirror the short half of TPSSystem and have to be kept in step with it
			// by hand.
			Short1		= C;
			Short2		= C;
			Short3		= C;
			Short4		= C;
			ShortExit	= C;
			Short1.Name =	"Short1";
			Short2.Name =	"Short2";
			Short3.Name =	"Short3";
			Short4.Name =	"Short4";
			ShortExit.Name =	"ShortExit";
			
			HoldShort 	= TPSSHORT(Short1,Short2,Short3,Short4,ShortExit);	HoldShort.Name =	"HoldShort";
			
			FormulaData Event; Event = Short1.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSShortEntry2
	/// <summary>
	/// Same short-side setup as TPSShortEntry1, but it returns Short2 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSShortEntry2 : FormulaBase
	{
		public TPSShortEntry2() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Short1,Short2,Short3,Short4,ShortExit,HoldShort;
			
			Short1		= C;
			Short2		= C;
			Short3		= C;
			Short4		= C;
			ShortExit	= C;
			Short1.Name =	"Short1";
			Short2.Name =	"Short2";
			Short3.Name =	"Short3";
			Short4.Name =	"Short4";
			ShortExit.Name =	"ShortExit";
			
			HoldShort 	= TPSSHORT(Short1,Short2,Short3,Short4,ShortExit);	HoldShort.Name =	"HoldShort";
			
			FormulaData Event; Event = Short2.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion

	#region TPSShortEntry3
	/// <summary>
	/// Same short-side setup as TPSShortEntry1, but it returns Short3 as Event.
	/// </summary>
	[UserCategoryAttribute("Scans")]	//Shows up in 'scans' category (in edge)
	public class TPSShortEntry3 : FormulaBase
	{
		public TPSShortEntry3() : base()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
        {
			DataProvider = DP;

			FormulaData Short1,Short2,Short3,Short4,ShortExit,HoldShort;
			
			Short1		= C;
			Short2		= C;
			Short3		= C;
			Short4		= C;
			ShortExit	= C;
			Short1.Name =	"Short1";
			Short2.Name =	"Short2";
			Short3.Name =	"Short3";
			Short4.Name =	"Short4";
			ShortExit.Name =	"ShortExit";
			
			HoldShort 	= TPSSHORT(Short1,Short2,Short3,Short4,ShortExit);	HoldShort.Name =	"HoldShort";
			
			// Renaming the clone to Event gives this scan the same output name as every other
			// single-output scan here.
			FormulaData Event; Event = Short3.Clone(); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		
		#region IFormula Members
		public override string LongName
		{
			get {
				return "";
			}
		}
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
	#endregion
}
