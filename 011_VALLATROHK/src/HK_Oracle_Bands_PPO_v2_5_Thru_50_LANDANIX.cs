/*
 * Scores closing prices across ten percentage price oscillator bands and emits one event series
 * from that score. Each band compares a faster and a slower EMA of CLOSE, and its flag is 1 when
 * that oscillator sits at or above its own EMA signal line. Total scales the flag count to a 0 to
 * 100 range in steps of 10, and TotalA is a 3-bar moving average of it. Run returns only Event,
 * which marks where Total crosses above TotalA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v2_5_Thru_50_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v2_5_Thru_50_LANDANIX() : base() { }
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned ahead of every series, since all of them are built from
			// CLOSE.
			DataProvider = DP;
			// Each PPO is the fast-minus-slow EMA gap as a percent of the slow EMA; for example,
			// EMA3 of 101 and EMA5 of 100 give 1.0. Each band's fast period is the previous band's
			// slow period, except the first, which uses 3.
			var PPO5 = (EMA(CLOSE,3)-EMA(CLOSE,5))/EMA(CLOSE,5)*100;PPO5.Name = "PPO5";
			// Each signal line smooths its oscillator with an EMA over that band's slow period.
			var M5 = EMA(PPO5,5);M5.Name="M5";
			var PPO10 = (EMA(CLOSE,5)-EMA(CLOSE,10))/EMA(CLOSE,10)*100;PPO10.Name = "PPO10";
			var M10 = EMA(PPO10,10);M10.Name="M10";
			var PPO15 = (EMA(CLOSE,10)-EMA(CLOSE,15))/EMA(CLOSE,15)*100;PPO15.Name = "PPO15";
			var M15 = EMA(PPO15,15);M15.Name="M15";
			var PPO20 = (EMA(CLOSE,15)-EMA(CLOSE,20))/EMA(CLOSE,20)*100;PPO20.Name = "PPO20";
			var M20 = EMA(PPO20,20);M20.Name="M20";
			var PPO25 = (EMA(CLOSE,20)-EMA(CLOSE,25))/EMA(CLOSE,25)*100;PPO25.Name = "PPO25";
			var M25 = EMA(PPO25,25);M25.Name="M25";
			var PPO30 = (EMA(CLOSE,25)-EMA(CLOSE,30))/EMA(CLOSE,30)*100;PPO30.Name = "PPO30";
			var M30 = EMA(PPO30,30);M30.Name="M30";
			var PPO35 = (EMA(CLOSE,30)-EMA(CLOSE,35))/EMA(CLOSE,35)*100;PPO35.Name = "PPO35";
			var M35 = EMA(PPO35,35);M35.Name="M35";
			var PPO40 = (EMA(CLOSE,35)-EMA(CLOSE,40))/EMA(CLOSE,40)*100;PPO40.Name = "PPO40";
			var M40 = EMA(PPO40,40);M40.Name="M40";
			var PPO45 = (EMA(CLOSE,40)-EMA(CLOSE,45))/EMA(CLOSE,45)*100;PPO45.Name = "PPO45";
			var M45 = EMA(PPO45,45);M45.Name="M45";
			var PPO50 = (EMA(CLOSE,45)-EMA(CLOSE,50))/EMA(CLOSE,50)*100;PPO50.Name = "PPO50";
			var M50 = EMA(PPO50,50);M50.Name="M50";
			// A tie between oscillator and signal line counts as 1.
			var A5 = IF(PPO5>=M5,1,0);A5.Name = "A5";
			var A10 = IF(PPO10>=M10,1,0);A10.Name = "A10";
			var A15 = IF(PPO15>=M15,1,0);A15.Name = "A15";
			var A20 = IF(PPO20>=M20,1,0);A20.Name = "A20";
			var A25 = IF(PPO25>=M25,1,0);A25.Name = "A25";
			var A30 = IF(PPO30>=M30,1,0);A30.Name = "A30";
			var A35 = IF(PPO35>=M35,1,0);A35.Name = "A35";
			var A40 = IF(PPO40>=M40,1,0);A40.Name = "A40";
			var A45 = IF(PPO45>=M45,1,0);A45.Name = "A45";
			var A50 = IF(PPO50>=M50,1,0);A50.Name = "A50";
			// Seven bands at or above their signal line give Total 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
			// Totals of 40, 50 and 90 give TotalA 60, so Total at 90 sits above its average.
			var Event = CROSSABOVE(Total,TotalA); Event.Name = "Event";Event.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName  { get { return "Event"; } }
		public override string Description { get { return "" ; } }
	}
}
