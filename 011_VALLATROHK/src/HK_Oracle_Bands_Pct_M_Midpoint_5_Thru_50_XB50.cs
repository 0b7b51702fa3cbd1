/*
 * Scores where C sits inside each of ten lookback windows, from 5 to 50 bars in steps of 5, and
 * turns the number of positive scores into a total from 0 to 100. Run builds the series in order,
 * each from the ones before it. It returns a package holding only Event, which tests Total against
 * the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_XB50	: FormulaBase
	{
		
		public HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50_XB50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// For window n, the score is 100 × (2·C − HHV(H,n) − LLV(L,n)) / (HHV(H,n) −
			// LLV(L,n)). It is 0 when C sits midway between the two, 100 at HHV and −100 at LLV.
			// For example, HHV 110, LLV 90 and C 105 give 100·(210−200)/20 = 50. The lines B10 to
			// B50 repeat this for wider windows.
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
			// The flag is 1 only for a strictly positive score, so a C exactly at the midpoint
			// counts as 0.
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
			// Ten flags times 10 give 0 to 100 in steps of 10; for example, seven positive windows
			// give 70. The series is named "Total", not "TotalOLD".
			var TotalOLD = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50)*10)); TotalOLD.Name = "Total"; TotalOLD.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(TotalOLD,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event takes Total and the constant 50 as its inputs.
			var Event = CROSSBELOW(TotalOLD, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		
		
		/// <summary>
		/// LongName returns the same text as the name given to the Event series.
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
