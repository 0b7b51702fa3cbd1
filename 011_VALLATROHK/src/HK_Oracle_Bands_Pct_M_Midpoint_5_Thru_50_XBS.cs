/*
 * Counts how many of ten lookback windows, 5 to 50 bars in steps of 5, have C above the midpoint
 * between HHV(H,n) and LLV(L,n), and scales that count to a total from 0 to 100. Event takes both
 * Total and TotalA = MA(Total,3) as inputs, so Run must build TotalA before Event. Run returns
 * only Event in its package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_XBS	: FormulaBase
	{
		
		public HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The score maps C's place within the n-bar window to a range from −100 to 100. For
			// example, HHV 50, LLV 40 and C 42 give 100·(84−90)/10 = −60, which lies below the
			// midpoint. The same formula repeats for windows 10 to 50.
			var B5 = (100*((((2*C) - HHV(H, 5)) - LLV(L, 5))/(HHV(H, 5) - LLV(L, 5)))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
			var B10 = (100*((((2*C) - HHV(H, 10)) - LLV(L, 10))/(HHV(H, 10) - LLV(L, 10)))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
			var B15 = (100*((((2*C) - HHV(H, 15)) - LLV(L, 15))/(HHV(H, 15) - LLV(L, 15)))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
			var B20 = (100*((((2*C) - HHV(H, 20)) - LLV(L, 20))/(HHV(H, 20) - LLV(L, 20)))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
			var B25 = (100*((((2*C) - HHV(H, 25)) - LLV(L, 25))/(HHV(H, 25) - LLV(L, 25)))); B25.Name = "B25"; B25.SetAttrs("ColorGreen");
			var B30 = (100*((((2*C) - HHV(H, 30)) - LLV(L, 30))/(HHV(H, 30) - LLV(L, 30)))); B30.Name = "B30"; B30.SetAttrs("ColorGreen");
			var B35 = (100*((((2*C) - HHV(H, 35)) - LLV(L, 35))/(HHV(H, 35) - LLV(L, 35)))); B35.Name = "B35"; B35.SetAttrs("ColorGreen");
			var B40 = (100*((((2*C) - HHV(H, 40)) - LLV(L, 40))/(HHV(H, 40) - LLV(L, 40)))); B40.Name = "B40"; B40.SetAttrs("ColorGreen");
			var B45 = (100*((((2*C) - HHV(H, 45)) - LLV(L, 45))/(HHV(H, 45) - LLV(L, 45)))); B45.Name = "B45"; B45.SetAttrs("ColorGreen");
			var B50 = (100*((((2*C) - HHV(H, 50)) - LLV(L, 50))/(HHV(H, 50) - LLV(L, 50)))); B50.Name = "B50"; B50.SetAttrs("ColorGreen");
			// A score of exactly 0 gives 0, so only a C strictly above the midpoint adds to the
			// count.
			var A5 = IF( B5 > 0, 1, 0); A5.Name = "A5";
			var A10 = IF( B10 > 0, 1, 0); A10.Name = "A10";
			var A15 = IF( B15 > 0, 1, 0); A15.Name = "A15";
			var A20 = IF( B20 > 0, 1, 0); A20.Name = "A20";
			var A25 = IF( B25 > 0, 1, 0); A25.Name = "A25";
			var A30 = IF( B30 > 0, 1, 0); A30.Name = "A30";
			var A35 = IF( B35 > 0, 1, 0); A35.Name = "A35";
			var A40 = IF( B40 > 0, 1, 0); A40.Name = "A40";
			var A45 = IF( B45 > 0, 1, 0); A45.Name = "A45";
			var A50 = IF( B50 > 0, 1, 0); A50.Name = "A50";
			// The sum of the ten 0/1 flags, times 10, lies between 0 and 100; for example, four
			// positive windows give 40.
			var Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)*10)); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event's second input is the TotalA series built just above, not a fixed level, so
			// TotalA has to exist before this line.
			var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		
		/// <summary>
		/// LongName matches the name given to the Event series.
		/// </summary>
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
