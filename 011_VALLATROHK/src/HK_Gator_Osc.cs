/*
 * Builds a two-sided oscillator from weighted moving averages of the bar midpoint (high plus low,
 * halved) over 5, 13 and 34 bars. UpOsc is the 5-bar average minus the 13-bar one, and DnOsc is
 * the 34-bar average minus the 13-bar one. Each is then split into four colored series, by its
 * sign and by whether it rose or fell since the previous bar. Each split series is also handed to
 * FILLRGN against zero so it shades as a histogram, and the three averages themselves are not
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Gator_Osc : FormulaBase
	{
		#region members
		#endregion
		public HK_Gator_Osc()	
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var a1 = WMA((H + L) / 2, 5);
			a1.Name = "A1";
			a1.SetAttrs("Width2,ColorGreen");
			
			var a2 = WMA((H + L) / 2, 13);
			a2.Name = "A2";
			a2.SetAttrs("Width2,ColorRed");
			
			var a3 = WMA((H + L) / 2, 34);
			a3.Name = "A3";
			a3.SetAttrs("Width2,ColorBlue");
			
			var UpOsc = a1 - a2;
			UpOsc.Name = "UpOsc";
			UpOsc.SetAttrs("Width2, ColorDarkGreen");
			
			// DnOsc subtracts the middle average from the slowest one, so it is positive whenever
			// the 34-bar average lies above the 13-bar average.
			var DnOsc = a3 - a2;
			DnOsc.Name = "DnOsc";
			DnOsc.SetAttrs("Width2,ColorDarkRed");
			
			// Condition 1 A
			var Con1A = UpOsc >= 0;
			Con1A.Name = "Con1A";
			
			// Condition 2 A
			var Con2A = UpOsc < 0;
			Con2A.Name = "Con2A";
			
			// Condition 3 A
			var Con3A = UpOsc > REF(UpOsc, 1);
			// Con3A and Con4A are both strict, so on a bar where UpOsc equals its value one bar
			// back neither holds and all four A series below read 0 there.
			Con3A.Name = "Con3A";
			
			// Condition 4 A
			var Con4A = UpOsc < REF(UpOsc, 1);
			Con4A.Name = "Con4A";
			
			// Bull Rise A
			var BullRiseA = IF(Con1A & Con3A, UpOsc, 0);
			// Example: UpOsc at 0.4 after 0.3 meets Con1A and Con3A, so BullRiseA is 0.4 and the
			// other three A series are 0; a bar lands in at most one of the four.
			BullRiseA.Name = "BullRiseA";
			BullRiseA.SetAttrs("ColorLime");
			
			// Bull Fall A
			var BullFallA = IF(Con1A & Con4A, UpOsc, 0);
			BullFallA.Name = "BullFallA";
			BullFallA.SetAttrs("ColorGreen");
			
			// Bear Fall A
			var BearFallA = IF(Con2A & Con4A, UpOsc, 0);
			BearFallA.Name = "BearFallA";
			BearFallA.SetAttrs("ColorRed");
			
			// Bear Rise A
			var BearRiseA = IF(Con2A & Con3A, UpOsc, 0);
			BearRiseA.Name = "BearRiseA";
			BearRiseA.SetAttrs("ColorDarkRed");
			
			// Line
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");
			
			// Histogram PLOT RULES
			var p1 = FILLRGN(1, BullRiseA, 0);
			p1.SetAttrs("Brush#5000FF00");
			
			var p2 = FILLRGN(1, BullFallA, 0);
			p2.SetAttrs("Brush#50006400");
			
			var p3 = FILLRGN(1, BearRiseA, 0);
			p3.SetAttrs("Brush#508B0000");
			
			var p4 = FILLRGN(1, BearFallA, 0);
			p4.SetAttrs("Brush#50FF0000");
			
			// Condition 1 B
			var Con1B = DnOsc >= 0;
			// The B conditions repeat the A logic on DnOsc, with the same zero-as-non-negative and
			// tie handling.
			Con1B.Name = "Con1B";
			
			// Condition 2 B
			var Con2B = DnOsc < 0;
			Con2B.Name = "Con2B";
			
			// Condition 3 B
			var Con3B = DnOsc > REF(DnOsc, 1);
			Con3B.Name = "Con3B";
			
			// Condition 4 B
			var Con4B = DnOsc < REF(DnOsc, 1);
			Con4B.Name = "Con4B";
			
			// Bull Rise B
			var BullRiseB = IF(Con1B & Con3B, DnOsc, 0);
			BullRiseB.Name = "BullRiseB";
			BullRiseB.SetAttrs("ColorLime");
			
			// Bull Fall B
			var BullFallB = IF(Con1B & Con4B, DnOsc, 0);
			BullFallB.Name = "BullFallB";
			BullFallB.SetAttrs("ColorGreen");
			
			// Bear Fall B
			var BearFallB = IF(Con2B & Con4B, DnOsc, 0);
			BearFallB.Name = "BearFallB";
			BearFallB.SetAttrs("ColorRed");
			
			// Bear Rise B
			var BearRiseB = IF(Con2B & Con3B, DnOsc, 0);
			BearRiseB.Name = "BearRiseB";
			BearRiseB.SetAttrs("ColorDarkRed");
			
			// Histogram PLOT RULES
			var p5 = FILLRGN(1, BullRiseB, 0);
			p5.SetAttrs("Brush#5000FF00");
			
			var p6 = FILLRGN(1, BullFallB, 0);
			p6.SetAttrs("Brush#50006400");
			
			var p7 = FILLRGN(1, BearRiseB, 0);
			p7.SetAttrs("Brush#508B0000");
			
			var p8 = FILLRGN(1, BearFallB, 0);
			p8.SetAttrs("Brush#50FF0000");

			return new FormulaPackage(new FormulaData[] {	UpOsc, DnOsc, BullRiseA, BullFallA, BearFallA, BearRiseA, 
				ZeroLine, p1, p2, p3, p4, BullRiseB, BullFallB, BearFallB, BearRiseB, p5, p6, p7, p8});
		}
		#region Properties
		public override string LongName
		{
			get { return "OSC"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		#endregion
		
	}
}
