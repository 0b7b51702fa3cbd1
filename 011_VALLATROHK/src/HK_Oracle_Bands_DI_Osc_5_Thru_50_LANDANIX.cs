/*
 * Builds ten series, each PDI minus MDI over HIGH, LOW and CLOSE at periods 5, 10, and so on up to
 * 50, and passes each through IF(difference >= 0, 1, 0). Those ten results are summed and scaled
 * into Total, TotalA is MA(Total, 3), and Event is CROSSABOVE of Total against TotalA. Event is
 * the only series placed in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DI_Osc_5_Thru_50_LANDANIX : FormulaBase
	{
		public override string LongName => "Event";
		public override string Description => "";

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider given to Run on the base before any series is built, because
			// every later line reads HIGH, LOW and CLOSE after this assignment.
			DataProvider = DP;
			var DIOsc5 = PDI(HIGH, LOW, CLOSE, 5) - MDI(HIGH, LOW, CLOSE, 5); DIOsc5.Name = "DIOsc5";
			var DIOsc10 = PDI(HIGH, LOW, CLOSE, 10) - MDI(HIGH, LOW, CLOSE, 10); DIOsc10.Name = "DIOsc10";
			var DIOsc15 = PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15); DIOsc15.Name = "DIOsc15";
			var DIOsc20 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20); DIOsc20.Name = "DIOsc20";
			var DIOsc25 = PDI(HIGH, LOW, CLOSE, 25) - MDI(HIGH, LOW, CLOSE, 25); DIOsc25.Name = "DIOsc25";
			var DIOsc30 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30); DIOsc30.Name = "DIOsc30";
			var DIOsc35 = PDI(HIGH, LOW, CLOSE, 35) - MDI(HIGH, LOW, CLOSE, 35); DIOsc35.Name = "DIOsc35";
			var DIOsc40 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40); DIOsc40.Name = "DIOsc40";
			var DIOsc45 = PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45); DIOsc45.Name = "DIOsc45";
			var DIOsc50 = PDI(HIGH, LOW, CLOSE, 50) - MDI(HIGH, LOW, CLOSE, 50); DIOsc50.Name = "DIOsc50";
			
			// The test is >= 0, so a difference of exactly zero takes the same branch as a
			// positive one.
			var A5 = IF(DIOsc5 >= 0, 1, 0); A5.Name = "A5";
			var A10 = IF(DIOsc10 >= 0, 1, 0); A10.Name = "A10";
			var A15 = IF(DIOsc15 >= 0, 1, 0); A15.Name = "A15";
			var A20 = IF(DIOsc20 >= 0, 1, 0); A20.Name = "A20";
			var A25 = IF(DIOsc25 >= 0, 1, 0); A25.Name = "A25";
			var A30 = IF(DIOsc30 >= 0, 1, 0); A30.Name = "A30";
			var A35 = IF(DIOsc35 >= 0, 1, 0); A35.Name = "A35";
			var A40 = IF(DIOsc40 >= 0, 1, 0); A40.Name = "A40";
			var A45 = IF(DIOsc45 >= 0, 1, 0); A45.Name = "A45";
			var A50 = IF(DIOsc50 >= 0, 1, 0); A50.Name = "A50";
            
			// If each of the ten A series holds 0 or 1, Total runs from 0 to 100 in steps of 10;
			// for example, seven at 1 and three at 0 give 7 * 10 = 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The crossing is taken against the TotalA line rather than a fixed level, so Event
			// follows Total moving across that line.
			var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
