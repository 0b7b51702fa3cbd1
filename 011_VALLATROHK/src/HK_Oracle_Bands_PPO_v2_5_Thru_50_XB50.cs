/*
 * Computes the same ten-band oscillator score as its siblings and returns an event where that
 * score falls through the fixed level 50. Each band's percentage oscillator compares two EMAs of
 * CLOSE and is flagged 1 when it is at or above an EMA of itself. Total is the flag count times
 * 10, so it ranges from 0 to 100 in steps of 10. Run returns a package that holds only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v2_5_Thru_50_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v2_5_Thru_50_XB50() : base() { }
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, because every series below is derived from CLOSE.
			DataProvider = DP;
			// For example, EMA3 of 99 and EMA5 of 100 give a PPO5 of -1.0. Each band's fast period
			// is the previous band's slow period, starting from 3.
			var PPO5 = (EMA(CLOSE,3)-EMA(CLOSE,5))/EMA(CLOSE,5)*100;PPO5.Name = "PPO5";
			// Each signal period matches its band's slow EMA period.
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
			// Each flag is 1 when the oscillator is at or above its signal line, and 0 otherwise.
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
			// With ten flags scaled by 10, four bands up give 40 and all ten give 100.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
			// Because Total moves only in steps of 10, a move below 50 lands on 40 or lower,
			// meaning at most four bands remain at or above their signal lines.
			var Event = CROSSBELOW(Total,50); Event.Name = "Event";Event.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		public override string LongName  { get { return "Event"; } }
		public override string Description { get { return "" ; } }
	}
}
