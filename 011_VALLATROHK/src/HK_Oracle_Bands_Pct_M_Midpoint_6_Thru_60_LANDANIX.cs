/*
 * Builds ten series from one formula over windows of 6 to 60 bars, growing by 6 each time. Each
 * series becomes a 1-or-0 flag for being above zero, and the flags are summed into a Total scaled
 * to the range 0..100. Event is CROSSABOVE of Total against MA(Total, 3). Only Event is returned;
 * the other series are named and styled but left out of the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_LANDANIX : FormulaBase 
	{
		
		public HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_LANDANIX() : base()
		{
		}		

		public override FormulaPackage Run(IDataProvider DP) 
		{
			// The provider is assigned before any series expression below is evaluated.
			base.DataProvider = DP;

			// For X = HHV(H, 6) and Y = LLV(L, 6) the value is 100*(2C - X - Y)/(X - Y). C at X
			// gives 100, C at Y gives -100, and C midway gives 0; e.g. X=110, Y=90, C=105 gives
			// 100*10/20 = 50.
			FormulaData A5 = (FormulaData) 100  * ((2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)));
			// The labels B5..B50 count in fives while the windows grow in sixes; this one uses 6.
			A5.Name = "B5";
			A5.SetAttrs("ColorGreen");
			
			// Same formula, only the window changes: 12 here, then up by 6 per block to 60.
			FormulaData A10 = (FormulaData) 100  * ((2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
			A10.Name = "B10";
			A10.SetAttrs("ColorGreen");

			FormulaData A15 = (FormulaData) 100  * ((2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18)));
			A15.Name = "B15";
			A15.SetAttrs("ColorGreen");

			FormulaData A20 = (FormulaData) 100  * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
			A20.Name = "B20";
			A20.SetAttrs("ColorGreen");
			
			FormulaData A25 = (FormulaData) 100  * ((2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)));
			A25.Name = "B25";
			A25.SetAttrs("ColorGreen");
			
			FormulaData A30 = (FormulaData) 100  * ((2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
			A30.Name = "B30";
			A30.SetAttrs("ColorGreen");
			
			FormulaData A35 = (FormulaData) 100  * ((2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42)));
			A35.Name = "B35";
			A35.SetAttrs("ColorGreen");
			
			FormulaData A40 = (FormulaData) 100  * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
			A40.Name = "B40";
			A40.SetAttrs("ColorGreen");
			
			FormulaData A45 = (FormulaData) 100  * ((2 * C - HHV(H, 54) - LLV(L, 54)) / (HHV(H, 54) - LLV(L, 54)));
			A45.Name = "B45";
			A45.SetAttrs("ColorGreen");

			FormulaData A50 = (FormulaData) 100  * ((2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
			A50.Name = "B50";
			A50.SetAttrs("ColorGreen");
			
			// total all the above
			FormulaData A5x = IF(A5 > 0, 1, 0); A5x.Name = "A5";
			FormulaData A10x = IF(A10 > 0, 1, 0); A10x.Name = "A10";
			FormulaData A15x = IF(A15 > 0, 1, 0); A15x.Name = "A15";
			FormulaData A20x = IF(A20 > 0, 1, 0); A20x.Name = "A20";
			FormulaData A25x = IF(A25 > 0, 1, 0); A25x.Name = "A25";
			FormulaData A30x = IF(A30 > 0, 1, 0); A30x.Name = "A30";
			FormulaData A35x = IF(A35 > 0, 1, 0); A35x.Name = "A35";
			FormulaData A40x = IF(A40 > 0, 1, 0); A40x.Name = "A40";
			FormulaData A45x = IF(A45 > 0, 1, 0); A45x.Name = "A45";
			FormulaData A50x = IF(A50 > 0, 1, 0); A50x.Name = "A50";

			// Ten 0/1 flags give a sum from 0 to 10.
			FormulaData Total = A5x + A10x + A15x + A20x + A25x + A30x + A35x + A40x + A45x + A50x;

			// Scaling by 10 puts Total on 0..100 in steps of 10; e.g. 7 positive windows give 70.
			Total = (FormulaData) 10 * Total; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData MA_Total = MA(Total, 3); MA_Total.Name = "TotalA"; MA_Total.SetAttrs("Width2,ColorRed");

			// The signal compares Total with its own MA over 3 bars (TotalA) rather than with a
			// fixed level.
			FormulaData Event = CROSSABOVE(Total, MA_Total);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Only Event goes into the one-element array, so any other output must be added here.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[1] { Event }, "");
		}

	
		public override string LongName 
		{
			get 
			{

				// Matches the Name given to the returned Event series.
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
	} // public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_LANDANIX : FormulaBase 
} // namespace FML.HK
