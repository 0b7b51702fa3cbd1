/*
 * Scores the closing price across ten moving-average bands and marks where that score drops across
 * its own 3-bar average. Each band measures how far a faster EMA of CLOSE sits above or below a
 * slower one, in percent, and flags 1 when that gap is at or above an EMA of itself. Ten flags
 * times 10 make Total, which runs from 0 to 100. Run returns the Event series alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v2_8_Thru_80_XBS: FormulaBase
	{
		public HK_Oracle_Bands_PPO_v2_8_Thru_80_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// This must come first, because CLOSE and every series call below read through the
			// inherited DataProvider.
			DataProvider = DP;
		// For example, EMA(CLOSE,3)=104 and EMA(CLOSE,8)=100 give PPO5 = 4. Later bands step both
		// periods by 8, up to 72/80.
		var PPO5 = 100 * (EMA(CLOSE,3) - EMA(CLOSE,8)) / EMA(CLOSE,8); PPO5.Name="PPO5";
		var M5 = EMA(PPO5,8); M5.Name="M5";
		var PPO10 = 100 * (EMA(CLOSE,8) - EMA(CLOSE,16)) / EMA(CLOSE,16); PPO10.Name="PPO10";
		var M10 = EMA(PPO10,16); M10.Name="M10";
		var PPO15 = 100 * (EMA(CLOSE,16) - EMA(CLOSE,24)) / EMA(CLOSE,24); PPO15.Name="PPO15";
		var M15 = EMA(PPO15,24); M15.Name="M15";
		var PPO20 = 100 * (EMA(CLOSE,24) - EMA(CLOSE,32)) / EMA(CLOSE,32); PPO20.Name="PPO20";
		var M20 = EMA(PPO20,32); M20.Name="M20";
		var PPO25 = 100 * (EMA(CLOSE,32) - EMA(CLOSE,40)) / EMA(CLOSE,40); PPO25.Name="PPO25";
		var M25 = EMA(PPO25,40); M25.Name="M25";
		var PPO30 = 100 * (EMA(CLOSE,40) - EMA(CLOSE,48)) / EMA(CLOSE,48); PPO30.Name="PPO30";
		var M30 = EMA(PPO30,48); M30.Name="M30";
		var PPO35 = 100 * (EMA(CLOSE,48) - EMA(CLOSE,56)) / EMA(CLOSE,56); PPO35.Name="PPO35";
		var M35 = EMA(PPO35,56); M35.Name="M35";
		var PPO40 = 100 * (EMA(CLOSE,56) - EMA(CLOSE,64)) / EMA(CLOSE,64); PPO40.Name="PPO40";
		var M40 = EMA(PPO40,64); M40.Name="M40";
		var PPO45 = 100 * (EMA(CLOSE,64) - EMA(CLOSE,72)) / EMA(CLOSE,72); PPO45.Name="PPO45";
		var M45 = EMA(PPO45,72); M45.Name="M45";
		var PPO50 = 100 * (EMA(CLOSE,72) - EMA(CLOSE,80)) / EMA(CLOSE,80); PPO50.Name="PPO50";
		var M50 = EMA(PPO50,80); M50.Name="M50";
		// The >= test means a gap equal to its signal still scores 1.
		var A5 = IF(PPO5>=M5,1,0); A5.Name="A5";
		var A10 = IF(PPO10>=M10,1,0); A10.Name="A10";
		var A15 = IF(PPO15>=M15,1,0); A15.Name="A15";
		var A20 = IF(PPO20>=M20,1,0); A20.Name="A20";
		var A25 = IF(PPO25>=M25,1,0); A25.Name="A25";
		var A30 = IF(PPO30>=M30,1,0); A30.Name="A30";
		var A35 = IF(PPO35>=M35,1,0); A35.Name="A35";
		var A40 = IF(PPO40>=M40,1,0); A40.Name="A40";
		var A45 = IF(PPO45>=M45,1,0); A45.Name="A45";
		var A50 = IF(PPO50>=M50,1,0); A50.Name="A50";
		// The sum of the ten flags is 0 to 10, so Total is 0, 10, ... 100; with four flags set it
		// is 40.
		var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
		// TotalA averages the last 3 values of Total, so 40, 50 and 60 give 50.
		var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
		// Event is marked where Total crosses below TotalA.
		var Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
		return Package(Event);
		}

		public override string LongName {
			get { return "Event"; }
		}

		public override string Description {
			get { return ""; }
		}

	
	}

}
