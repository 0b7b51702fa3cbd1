/*
 * Builds a bullish momentum signal from closing prices. Run computes ten stochastic RSI bands with
 * periods 5 to 50 in steps of 5, each matching the number in its name. Each band becomes a 0/1
 * vote on whether it sits in the upper half of its own range, and the votes are scaled to a 0 to
 * 100 total. The only series returned is the event where that total crosses above 50, drawn in
 * green.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_5_Thru_50_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_StochRSI_5_Thru_50_XA50() : base()
		{
			/* XA50 is the bullish (or green 50) alert from the StochRSI Oracle Bands modulator.
			*/
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData wrsi5 = RSI(CLOSE,5);
			wrsi5.Name = "WRSI5";
			// RSI over N bars is rescaled against its lowest and highest value over the same N
			// bars, so a reading of 50 in a window from 30 to 70 gives (50-30)/(70-30) = 0.5.
			FormulaData stochrsi5 = (wrsi5 - LLV(wrsi5,5))/(HHV(wrsi5,5) - LLV(wrsi5,5));
			stochrsi5.Name = "STOCHRSI5";
			FormulaData wrsi10 = RSI(CLOSE,10);
			wrsi10.Name = "WRSI10";
			FormulaData stochrsi10 = (wrsi10 - LLV(wrsi10,10))/(HHV(wrsi10,10) - LLV(wrsi10,10));
			stochrsi10.Name = "STOCHRSI10";
			FormulaData wrsi15 = RSI(CLOSE,15);
			wrsi15.Name = "WRSI15";
			FormulaData stochrsi15 = (wrsi15 - LLV(wrsi15,15))/(HHV(wrsi15,15) - LLV(wrsi15,15));
			stochrsi15.Name = "STOCHRSI15";
			FormulaData wrsi20 = RSI(CLOSE,20);
			wrsi20.Name = "WRSI20";
			FormulaData stochrsi20 = (wrsi20 - LLV(wrsi20,20))/(HHV(wrsi20,20) - LLV(wrsi20,20));
			stochrsi20.Name = "STOCHRSI20";
			FormulaData wrsi25 = RSI(CLOSE,25);
			wrsi25.Name = "WRSI25";
			FormulaData stochrsi25 = (wrsi25 - LLV(wrsi25,25))/(HHV(wrsi25,25) - LLV(wrsi25,25));
			stochrsi25.Name = "STOCHRSI25";
			FormulaData wrsi30 = RSI(CLOSE,30);
			wrsi30.Name = "WRSI30";
			FormulaData stochrsi30 = (wrsi30 - LLV(wrsi30,30))/(HHV(wrsi30,30) - LLV(wrsi30,30));
			stochrsi30.Name = "STOCHRSI30";
			FormulaData wrsi35 = RSI(CLOSE,35);
			wrsi35.Name = "WRSI35";
			FormulaData stochrsi35 = (wrsi35 - LLV(wrsi35,35))/(HHV(wrsi35,35) - LLV(wrsi35,35));
			stochrsi35.Name = "STOCHRSI35";
			FormulaData wrsi40 = RSI(CLOSE,40);
			wrsi40.Name = "WRSI40";
			FormulaData stochrsi40 = (wrsi40 - LLV(wrsi40,40))/(HHV(wrsi40,40) - LLV(wrsi40,40));
			stochrsi40.Name = "STOCHRSI40";
			FormulaData wrsi45 = RSI(CLOSE,45);
			wrsi45.Name = "WRSI45";
			FormulaData stochrsi45 = (wrsi45 - LLV(wrsi45,45))/(HHV(wrsi45,45) - LLV(wrsi45,45));
			stochrsi45.Name = "STOCHRSI45";
			FormulaData wrsi50 = RSI(CLOSE,50);
			wrsi50.Name = "WRSI50";
			FormulaData stochrsi50 = (wrsi50 - LLV(wrsi50,50))/(HHV(wrsi50,50) - LLV(wrsi50,50));
			stochrsi50.Name = "STOCHRSI50";

			// Votes 1 at or above 0.5, so the 0.5 example above counts toward the bullish side.
			FormulaData a5 = IF(stochrsi5 >= 0.5,1,0);
			a5.Name = "A5";
			FormulaData a10 = IF(stochrsi10 >= 0.5,1,0);
			a10.Name = "A10";
			FormulaData a15 = IF(stochrsi15 >= 0.5,1,0);
			a15.Name = "A15";
			FormulaData a20 = IF(stochrsi20 >= 0.5,1,0);
			a20.Name = "A20";
			FormulaData a25 = IF(stochrsi25 >= 0.5,1,0);
			a25.Name = "A25";
			FormulaData a30 = IF(stochrsi30 >= 0.5,1,0);
			a30.Name = "A30";
			FormulaData a35 = IF(stochrsi35 >= 0.5,1,0);
			a35.Name = "A35";
			FormulaData a40 = IF(stochrsi40 >= 0.5,1,0);
			a40.Name = "A40";
			FormulaData a45 = IF(stochrsi45 >= 0.5,1,0);
			a45.Name = "A45";
			FormulaData a50 = IF(stochrsi50 >= 0.5,1,0);
			a50.Name = "A50";
			// Scaling ten votes by 10 makes total a multiple of 10 from 0 to 100; six bullish
			// bands give 60.
			FormulaData total  = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50)* 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			FormulaData totalA  = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
		
			// Fires on the bar where total rises from below 50 to above it, such as 40 on one bar
			// and 60 on the next.
			FormulaData event1 = CROSSABOVE(total, 50);
			event1.Name = "Event";
			event1.SetAttrs("ColorGreen");

			return new FormulaPackage(new FormulaData[] { event1 }, "");
		}

		/// <summary>
		/// Named Event with an empty description, like the bearish scans in this group.
		/// </summary>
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
