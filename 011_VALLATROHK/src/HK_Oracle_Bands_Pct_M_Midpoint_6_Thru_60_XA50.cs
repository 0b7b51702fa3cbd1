/*
 * Computes the same ten window series (6 to 60 bars in steps of 6) as the LANDANIX variant and
 * turns each into a flag for being above zero. The flags are summed into Total on a 0..100 scale.
 * Event here is CROSSABOVE of Total against the constant 50 instead of a series. Only Event is
 * returned in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XA50 : FormulaBase 
	{
		
		public HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XA50() : base()
		{
		}		

		public override FormulaPackage Run(IDataProvider DP) 
		{
			// Set before the series expressions below are built.
			base.DataProvider = DP;

			// The value is 100*(2C - X - Y)/(X - Y), with X = HHV(H, n) and Y = LLV(L, n). It is
			// 100 when C equals X, -100 when C equals Y, and 0 halfway between; e.g. X=50, Y=40,
			// C=42 gives 100*(-6)/10 = -60.
			FormulaData A5 = (FormulaData) 100  * ((2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)));
			// The name uses the label numbering (B5), not the window length 6.
			A5.Name = "B5";
			A5.SetAttrs("ColorGreen");
			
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
			
			// total all the above decision points 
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

			// Each flag adds at most 1, so the sum stays within 0..10.
			FormulaData Total = A5x + A10x + A15x + A20x + A25x + A30x + A35x + A40x + A45x + A50x;

			// Multiplying by 10 gives 0..100; e.g. 4 positive windows give 40.
			Total = (FormulaData) 10 * Total; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData MA_Total = MA(Total, 3); MA_Total.Name = "TotalA"; MA_Total.SetAttrs("Width2,ColorRed");

			// Total moves only in steps of 10, so the level 50 stands for five of the ten windows
			// being positive.
			FormulaData Event = CROSSABOVE(Total, 50); //50% triggers
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Event is the sole series handed back.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[1] { Event }, "");
		}

	
		public override string LongName 
		{
			get 
			{

				// Same text as the Name of the Event series.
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
	} // public class HK_Oracle_Bands_Pct_M_Midpoint_6_Thru_60_XA50 : FormulaBase 
} // namespace FML.HK
