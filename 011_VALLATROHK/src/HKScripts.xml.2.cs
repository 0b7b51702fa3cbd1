/*
 * Builds a 0/1 event series from price bars for each of three formula classes, which share one
 * pipeline. For each cycle length 4, 8, 16, 32 and 64, the close's place inside the high–low range
 * is smoothed, then re-scaled inside its own range and smoothed again. The five cycles are
 * blended, with longer cycles weighted more, into an oscillator named OST. OST is split into four
 * states: at or above 50 versus below 50, and rising versus falling against the previous bar. Each
 * class's Run returns a single series named Event, and the classes differ only in how Event is
 * built from those states.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// Event fires on the first bar of each run where OST is below 50 and falling against the
	/// previous bar.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Cycles_4_8_16_32_64_BearFall : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Cycles_4_8_16_32_64_BearFall() {}
		
		/// <summary>
		/// Computes every intermediate series on the bar data given in DP, then packages only the
		/// Event series. The lines must stay in this order because each series is built from the
		/// ones above it.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any read of base.C, base.H or base.L, so the price series below come
			// from this DP.
			DataProvider = DP;
			// P0 is the close's position within the 4-bar range, smoothed by a 3-period EMA. For
			// example, if the 4-bar highest high is 110, the lowest low is 100 and the close is
			// 107, then (107-100)/10 = 0.7 before smoothing. When the highest high is not above
			// the lowest low, the divisor becomes 1, so the raw value is C minus LLV, which is 0
			// whenever the close lies inside its bar's low–high range.
			FormulaData P0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), (FormulaData)1)) ), 3);
			P0.Name = "P0";
			// P1 to P4 repeat P0's formula over 8, 16, 32 and 64 bars. Each uses the same window
			// length for HHV, LLV and the guard.
			FormulaData P1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), (FormulaData)1)) ), 3);
			P1.Name = "P1";
			FormulaData P2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), (FormulaData)1)) ), 3);
			P2.Name = "P2";
			FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), (FormulaData)1)) ), 3);
			P3.Name = "P3";
			FormulaData P4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), (FormulaData)1)) ), 3);
			P4.Name = "P4";
			// A0 re-scales P0 against P0's own 4-bar low and high, then smooths it by EMA 3. For
			// example, if P0 over the last 4 bars was 0.2, 0.5, 0.4 and 0.6, then
			// (0.6-0.2)/(0.6-0.2) = 1.0. This division has no guard like the one in P0.
			FormulaData A0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P0  - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P0, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) )) ), 3);
			A0.Name = "A0";
			// A1 to A4 use windows of 8, 16, 32 and 64, matching the window of the P series each
			// one reads.
			FormulaData A1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P1  - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P1, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) )) ), 3);
			A1.Name = "A1";
			FormulaData A2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P2  - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P2, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) )) ), 3);
			A2.Name = "A2";
			FormulaData A3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P3  - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P3, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) )) ), 3);
			A3.Name = "A3";
			FormulaData A4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P4  - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P4, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) )) ), 3);
			A4.Name = "A4";
			// Weights 1 to 5 sum to 15, so dividing by 15 gives a weighted mean that favours the
			// 64-bar cycle. Two 2-bar moving averages then smooth the mean, and the result is
			// scaled by 100. For example, if every A equals 0.6, the mean is 0.6 and OST is 60.
			// When each A lies in 0..1, OST lies in 0..100.
			FormulaData OST = (JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.MA ((((A0  + A1  * 2 + A2  * 3 + A3  * 4 + A4  * 5 )   / 15) ) , 2) , 2)  * 100);
			OST.Name = "OST";
			// Con1 and Con2 use >= and <, so at each bar exactly one of them holds for a numeric
			// OST. A value of exactly 50 counts as Con1.
			FormulaData Con1 = (OST  >= 50);
			Con1.Name = "Con1";
			FormulaData Con2 = (OST  < 50);
			Con2.Name = "Con2";
			// Con3 and Con4 compare OST with the previous bar. If OST is unchanged, neither holds,
			// and all four state flags below are 0 on that bar.
			FormulaData Con3 = (OST  > JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (OST  < JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con4.Name = "Con4";
			// Each flag pairs one level condition with one direction condition, so at most one of
			// the four flags is 1 on any bar. For example, OST 48 after 52 gives Con2 and Con4, so
			// only BearFall is 1.
			FormulaData BullRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			// Signal is a 2-bar moving average of OST, with a width and colour set through
			// SetAttrs.
			FormulaData Signal = JalveVel.Edge.Scripting.FormulaBase.MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			// UZ and LZ form a band around the 34-bar mean of OST, offset by 1.3185 times OST's
			// 34-bar standard deviation. Because the same offset is added for UZ and subtracted
			// for LZ, the mean sits midway between them.
			FormulaData UZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  + (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  - (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			// BearFall only takes the values 0 and 1, so crossing 0.5 means it has moved from 0 to
			// 1. Event therefore marks the first bar of each BearFall run, not every bar in it.
			FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSS(BearFall, 0.5);
			Event.Name = "Event";
			// Event is the single series placed in the package.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		/// <summary>
		/// LongName is the same string, Event, in all three classes, and Description is empty.
		/// </summary>
		public override string LongName{ get{ return "Event"; } }
		public override string Description{ get{ return ""; } }
		
	}
}

namespace VALLATRO.HK
{
	
	/// <summary>
	/// Event fires when BearFall starts and the previous bar was in a bull state, meaning OST was
	/// at or above 50 and moving. A drop from a bear state into BearFall does not count.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Cycles_4_8_16_32_64_BearFall_XB0 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Cycles_4_8_16_32_64_BearFall_XB0() {}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Same ordering rule as in the first class: DP is assigned before the price series are
			// read.
			DataProvider = DP;
			// The series from P0 through LZ are computed the same way as in the first class, so
			// changing a window or weight in one class leaves the others unchanged.
			FormulaData P0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), (FormulaData)1)) ), 3);
			P0.Name = "P0";
			FormulaData P1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), (FormulaData)1)) ), 3);
			P1.Name = "P1";
			FormulaData P2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), (FormulaData)1)) ), 3);
			P2.Name = "P2";
			FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), (FormulaData)1)) ), 3);
			P3.Name = "P3";
			FormulaData P4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), (FormulaData)1)) ), 3);
			P4.Name = "P4";
			FormulaData A0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P0  - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P0, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) )) ), 3);
			A0.Name = "A0";
			FormulaData A1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P1  - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P1, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) )) ), 3);
			A1.Name = "A1";
			FormulaData A2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P2  - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P2, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) )) ), 3);
			A2.Name = "A2";
			FormulaData A3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P3  - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P3, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) )) ), 3);
			A3.Name = "A3";
			FormulaData A4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P4  - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P4, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) )) ), 3);
			A4.Name = "A4";
			// This is the same OST blend and double 2-bar smoothing as in the first class.
			FormulaData OST = (JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.MA ((((A0  + A1  * 2 + A2  * 3 + A3  * 4 + A4  * 5 )   / 15) ) , 2) , 2)  * 100);
			OST.Name = "OST";
			FormulaData Con1 = (OST  >= 50);
			Con1.Name = "Con1";
			FormulaData Con2 = (OST  < 50);
			Con2.Name = "Con2";
			FormulaData Con3 = (OST  > JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (OST  < JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con4.Name = "Con4";
			FormulaData BullRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData Signal = JalveVel.Edge.Scripting.FormulaBase.MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  + (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  - (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			// Both parts must hold on the same bar. For example, suppose the previous OST was 53
			// after 51, so BullRise was 1 on that bar, and the current OST is 47. Then BearFall
			// turns from 0 to 1 and Event is true. If the previous OST equalled the one before it,
			// both REF terms are 0 and Event stays false.
			FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSS(BearFall, 0.5) & (JalveVel.Edge.Scripting.FormulaBase.REF(BullFall, 1) > 0 | JalveVel.Edge.Scripting.FormulaBase.REF(BullRise, 1) > 0)  ;
			Event.Name = "Event";
			// As in the other classes, the package carries only Event.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		/// <summary>
		/// This class shares the LongName Event with its siblings, so the name alone does not tell
		/// the three classes apart.
		/// </summary>
		public override string LongName{ get{ return "Event"; } }
		public override string Description{ get{ return ""; } }
		
	}
}

namespace VALLATRO.HK
{
	
	/// <summary>
	/// Event fires on the first bar of each run where OST is below 50 but rising against the
	/// previous bar.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Cycles_4_8_16_32_64_BearRise : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Cycles_4_8_16_32_64_BearRise() {}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// DP is set before any price series is read, as in the other two classes.
			DataProvider = DP;
			// The P, A and OST series repeat the formulas of the first class, with the same 4, 8,
			// 16, 32 and 64 windows.
			FormulaData P0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 4), (FormulaData)1)) ), 3);
			P0.Name = "P0";
			FormulaData P1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 8), (FormulaData)1)) ), 3);
			P1.Name = "P1";
			FormulaData P2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 16), (FormulaData)1)) ), 3);
			P2.Name = "P2";
			FormulaData P3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 32), (FormulaData)1)) ), 3);
			P3.Name = "P3";
			FormulaData P4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((base.C  - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64) ) / JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) > JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 64), (FormulaData)1)) ), 3);
			P4.Name = "P4";
			FormulaData A0 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P0  - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P0, 4) - JalveVel.Edge.Scripting.FormulaBase.LLV(P0, 4) )) ), 3);
			A0.Name = "A0";
			FormulaData A1 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P1  - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P1, 8) - JalveVel.Edge.Scripting.FormulaBase.LLV(P1, 8) )) ), 3);
			A1.Name = "A1";
			FormulaData A2 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P2  - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P2, 16) - JalveVel.Edge.Scripting.FormulaBase.LLV(P2, 16) )) ), 3);
			A2.Name = "A2";
			FormulaData A3 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P3  - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P3, 32) - JalveVel.Edge.Scripting.FormulaBase.LLV(P3, 32) )) ), 3);
			A3.Name = "A3";
			FormulaData A4 = JalveVel.Edge.Scripting.FormulaBase.EMA((((P4  - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) ) / (JalveVel.Edge.Scripting.FormulaBase.HHV(P4, 64) - JalveVel.Edge.Scripting.FormulaBase.LLV(P4, 64) )) ), 3);
			A4.Name = "A4";
			FormulaData OST = (JalveVel.Edge.Scripting.FormulaBase.MA(JalveVel.Edge.Scripting.FormulaBase.MA ((((A0  + A1  * 2 + A2  * 3 + A3  * 4 + A4  * 5 )   / 15) ) , 2) , 2)  * 100);
			OST.Name = "OST";
			FormulaData Con1 = (OST  >= 50);
			Con1.Name = "Con1";
			FormulaData Con2 = (OST  < 50);
			Con2.Name = "Con2";
			// Con3, rising against the previous bar, is the direction condition that the BearRise
			// flag and this class's Event rely on.
			FormulaData Con3 = (OST  > JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (OST  < JalveVel.Edge.Scripting.FormulaBase.REF(OST, 1));
			Con4.Name = "Con4";
			FormulaData BullRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con3), 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con1 & Con4), 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con4), 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			// BearRise is 1 when OST is below 50 and higher than on the previous bar. For example,
			// OST 44 after 41 gives 1, and 44 after 44 gives 0.
			FormulaData BearRise = JalveVel.Edge.Scripting.FormulaBase.IF((Con2 & Con3), 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
			FormulaData Signal = JalveVel.Edge.Scripting.FormulaBase.MA(OST, 2);
			Signal.Name = "Signal";
			Signal.SetAttrs("width2,ColorBlue");
			FormulaData UZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  + (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");
			FormulaData LZ =     JalveVel.Edge.Scripting.FormulaBase.MA(OST, 34)  - (1.3185 * JalveVel.Edge.Scripting.FormulaBase.STD(OST, 34) )  ;
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");
			// The crossing fires when BearRise moves from 0 to 1. For example, if OST goes 40,
			// then 38 (BearFall), then 41, Event is true on the 41 bar. A further rise to 43
			// leaves BearRise at 1, so Event is false again.
			FormulaData Event = JalveVel.Edge.Scripting.FormulaBase.CROSS(BearRise, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		/// <summary>
		/// LongName is Event here as well, and Description is the empty string.
		/// </summary>
		public override string LongName{ get{ return "Event"; } }
		public override string Description{ get{ return ""; } }
		
	}
}
