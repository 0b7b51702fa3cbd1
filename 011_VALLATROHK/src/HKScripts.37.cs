/*
 * Builds chart formulas that mark long and short states from where each bar's low and high sit
 * against a 13-period EMA of the close. All four classes repeat the same chain inside Run: trough
 * and peak flags, then the A and B conditions, then the Long and Short states, which are shaded.
 * Three classes also turn one state into an Event series. Three classes use ColorCandel, which
 * needs five straight closes on one side of a 105-bar moving average before either state can be
 * true.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_Short : FormulaBase
	{
		public double N;

		public HK_PS_Bull_Power_Bear_Power_4_Short()
		{
			AddParam("N", "5", "2", "100", "");
		}

		public  override  FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// bear1 flags a bar where L minus the EMA rose after the value one bar back sat below
			// the value two bars back, so the previous bar is a trough. bull1 mirrors this for H
			// as a peak. A needs the latest trough value to exceed the one before it, and the last
			// trough to be newer than the last peak. B is the opposite case for peaks.
			FormulaData bear1 = L - EMA(C,13) > REF(L-EMA(C,13),1) & REF(L-EMA(C,13),1) < REF(L-EMA(C,13),2); bear1.Name="bear1";var bull1 = H - EMA(C,13) < REF(H-EMA(C,13),1) & REF(H-EMA(C,13),1) > REF(H-EMA(C,13),2); bull1.Name="bull1";var Val1 = REF(L - EMA(C,13),1); Val1.Name="Val1";var Val2 = REF(H- EMA(C,13),1); Val2.Name="Val2";var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1); A.Name="A";var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1); B.Name="B";

// Long holds while A happened more recently than B. With A 3 bars back and B 7 back, 3 < 7 gives
// Long true and Short false. If both counts are equal, neither holds.
var Long = BARSSINCE(A) < BARSSINCE(B); Long.Name = "Long"; Long.SetAttrs("ColorGreen"); var Short =  BARSSINCE(A) > BARSSINCE(B); Short.Name= "Short"; Short.SetAttrs("ColorRed");

// Each fill uses its flag being positive as the condition, with 0 and the flag itself as the two
// bounds.
var FillLong= FILLRGN((Long>0), 0, Long); FillLong.SetAttrs("Brush#50008000"); var FillShort= FILLRGN((Short>0), 0, Short); FillShort.SetAttrs("Brush#50800000");

// Short is a 0/1 comparison, so the 0.5 level lies between its two values and the cross marks the
// bar where Short switches on.
var Event = CROSS(Short,0.5); Event.Name = "Event";

// Long and Short are not returned themselves; only the two fills and the event reach the chart.
return new FormulaPackage(
FillLong,FillShort,Event);
		}

		public override string LongName
		{
		    get { return "Event"; }
		}
        

		public override string Description
		{
		    get { return ""; }
		}
	}

	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_w_105CC : FormulaBase
	{
		public double N;

		public HK_PS_Bull_Power_Bear_Power_4_w_105CC()
		{
			AddParam("N", "5", "2", "100", "");
		}

		public  override  FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// ColorCandel is -1 when all five of the last five closes are below MA(C,105), 1 when
			// all five are above, and 0 otherwise. For example, four closes below and one above
			// give sums of 4 and 1, neither over 4, so the result is 0.
			var ColorCandel = IF(SUM(C < MA(C,105),5) > 4, -1, IF(SUM(C > MA(C,105),5) > 4, 1, 0)); ColorCandel.Name = "TD"; ColorCandel.SetAttrs("colorstick"); FormulaData bear1 = L - EMA(C,13) > REF(L-EMA(C,13),1) & REF(L-EMA(C,13),1) < REF(L-EMA(C,13),2); bear1.Name="bear1";var bull1 = H - EMA(C,13) < REF(H-EMA(C,13),1) & REF(H-EMA(C,13),1) > REF(H-EMA(C,13),2); bull1.Name="bull1";var Val1 = REF(L - EMA(C,13),1); Val1.Name="Val1";var Val2 = REF(H- EMA(C,13),1); Val2.Name="Val2";var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1); A.Name="A";var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1); B.Name="B";

// Unlike the first class, both states also need the trend filter, so on a bar where ColorCandel is
// 0, Long and Short are both false.
var Long = BARSSINCE(A) < BARSSINCE(B) & ColorCandel > 0 ; Long.Name = "Long"; Long.SetAttrs("ColorGreen"); var Short =  BARSSINCE(A) > BARSSINCE(B) & ColorCandel < 0 ; Short.Name= "Short"; Short.SetAttrs("ColorRed");

var FillLong= FILLRGN((Long>0), 0, Long); FillLong.SetAttrs("Brush#50008000"); var FillShort= FILLRGN((Short>0), 0, Short); FillShort.SetAttrs("Brush#50800000");

// This variant returns the Long and Short lines along with the fills, and no Event.
return new FormulaPackage(
Long,Short,FillLong,FillShort);
		}

		public override string LongName
		{
		    get { return "System"; }
		}
        

		public override string Description
		{
		    get { return ""; }
		}
	}

	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_w_105CC_Long : FormulaBase
	{
		public double N;

		public HK_PS_Bull_Power_Bear_Power_4_w_105CC_Long()
		{
			AddParam("N", "5", "2", "100", "");
		}

		public  override  FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			var ColorCandel = IF(SUM(C < MA(C,105),5) > 4, -1, IF(SUM(C > MA(C,105),5) > 4, 1, 0)); ColorCandel.Name = "TD"; ColorCandel.SetAttrs("colorstick"); FormulaData bear1 = L - EMA(C,13) > REF(L-EMA(C,13),1) & REF(L-EMA(C,13),1) < REF(L-EMA(C,13),2); bear1.Name="bear1";var bull1 = H - EMA(C,13) < REF(H-EMA(C,13),1) & REF(H-EMA(C,13),1) > REF(H-EMA(C,13),2); bull1.Name="bull1";var Val1 = REF(L - EMA(C,13),1); Val1.Name="Val1";var Val2 = REF(H- EMA(C,13),1); Val2.Name="Val2";var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1); A.Name="A";var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1); B.Name="B";

var Long = BARSSINCE(A) < BARSSINCE(B) & ColorCandel > 0 ; Long.Name = "Long"; Long.SetAttrs("ColorGreen"); var Short =  BARSSINCE(A) > BARSSINCE(B) & ColorCandel < 0 ; Short.Name= "Short"; Short.SetAttrs("ColorRed");

var FillLong= FILLRGN((Long>0), 0, Long); FillLong.SetAttrs("Brush#50008000"); var FillShort= FILLRGN((Short>0), 0, Short); FillShort.SetAttrs("Brush#50800000");

// Here the event fires on the switch into Long rather than Short.
var Event = CROSS(Long,0.5); Event.Name = "Event";

return new FormulaPackage(
FillLong,FillShort,Event);
		}

		public override string LongName
		{
		    get { return "Event"; }
		}
        

		public override string Description
		{
		    get { return ""; }
		}
	}

	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_w_105CC_Short : FormulaBase
	{
		public double N;

		public HK_PS_Bull_Power_Bear_Power_4_w_105CC_Short()
		{
			AddParam("N", "5", "2", "100", "");
		}

		public  override  FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			var ColorCandel = IF(SUM(C < MA(C,105),5) > 4, -1, IF(SUM(C > MA(C,105),5) > 4, 1, 0)); ColorCandel.Name = "TD"; ColorCandel.SetAttrs("colorstick"); FormulaData bear1 = L - EMA(C,13) > REF(L-EMA(C,13),1) & REF(L-EMA(C,13),1) < REF(L-EMA(C,13),2); bear1.Name="bear1";var bull1 = H - EMA(C,13) < REF(H-EMA(C,13),1) & REF(H-EMA(C,13),1) > REF(H-EMA(C,13),2); bull1.Name="bull1";var Val1 = REF(L - EMA(C,13),1); Val1.Name="Val1";var Val2 = REF(H- EMA(C,13),1); Val2.Name="Val2";var A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) & BARSSINCE(bear1) < BARSSINCE(bull1); A.Name="A";var B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) & BARSSINCE(bear1) > BARSSINCE(bull1); B.Name="B";

var Long = BARSSINCE(A) < BARSSINCE(B) & ColorCandel > 0 ; Long.Name = "Long"; Long.SetAttrs("ColorGreen"); var Short =  BARSSINCE(A) > BARSSINCE(B) & ColorCandel < 0 ; Short.Name= "Short"; Short.SetAttrs("ColorRed");

var FillLong= FILLRGN((Long>0), 0, Long); FillLong.SetAttrs("Brush#50008000"); var FillShort= FILLRGN((Short>0), 0, Short); FillShort.SetAttrs("Brush#50800000");

// Same event as the first class, but Short here carries the ColorCandel filter, so the filter
// turning on while the EMA condition already holds can also start it.
var Event = CROSS(Short,0.5); Event.Name = "Event";

return new FormulaPackage(
FillLong,FillShort,Event);
		}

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
