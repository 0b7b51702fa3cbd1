/*
 * Builds a bearish signal from closing prices by comparing a vote total with its own short
 * average. Run computes ten stochastic RSI bands with periods 4 to 40 in steps of 4. It turns each
 * band into a 0/1 vote on whether the band is in the upper half of its range and scales the votes
 * to a 0 to 100 total. A 3-bar moving average of that total is then built. The only series
 * returned is the event where the total drops through that average.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_4_Thru_40_XBS : FormulaBase
	{
		public HK_Oracle_Bands_StochRSI_4_Thru_40_XBS() : base()
		{
			/*
			* XBS is the bearish (or red) stochastic-total/stochastic-average crossing below scan 
			* from the StochRSI 4-40 source script.
			* 
			* This scan flags the bullish/bearish indicator (scaled 0 to 100) crossing down through its 
			* smoothed average, from the bullish to the bearish side. Note that the
			* bullish/bearish indicator may or may not have crossed down through the 50.
			*/
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData wrsi5 = RSI(CLOSE,4);
			wrsi5.Name = "WRSI5";
			// Each band rescales RSI over N bars against its own lowest and highest RSI over those
			// N bars, giving 0 to 1. For example, RSI 55 in a window from 40 to 70 gives 0.5. The
			// suffixes in the names are labels only; the periods are 4 to 40.
			FormulaData stochrsi5 = (wrsi5 - LLV(wrsi5,4))/(HHV(wrsi5,4) - LLV(wrsi5,4));
			stochrsi5.Name = "STOCHRSI5";
			FormulaData wrsi10 = RSI(CLOSE,8);
			wrsi10.Name = "WRSI10";
			FormulaData stochrsi10 = (wrsi10 - LLV(wrsi10,8))/(HHV(wrsi10,8) - LLV(wrsi10,8));
			stochrsi10.Name = "STOCHRSI10";
			FormulaData wrsi15 = RSI(CLOSE,12);
			wrsi15.Name = "WRSI15";
			FormulaData stochrsi15 = (wrsi15 - LLV(wrsi15,12))/(HHV(wrsi15,12) - LLV(wrsi15,12));
			stochrsi15.Name = "STOCHRSI15";
			FormulaData wrsi20 = RSI(CLOSE,16);
			wrsi20.Name = "WRSI20";
			FormulaData stochrsi20 = (wrsi20 - LLV(wrsi20,16))/(HHV(wrsi20,16) - LLV(wrsi20,16));
			stochrsi20.Name = "STOCHRSI20";
			FormulaData wrsi25 = RSI(CLOSE,20);
			wrsi25.Name = "WRSI25";
			FormulaData stochrsi25 = (wrsi25 - LLV(wrsi25,20))/(HHV(wrsi25,20) - LLV(wrsi25,20));
			stochrsi25.Name = "STOCHRSI25";
			FormulaData wrsi30 = RSI(CLOSE,24);
			wrsi30.Name = "WRSI30";
			FormulaData stochrsi30 = (wrsi30 - LLV(wrsi30,24))/(HHV(wrsi30,24) - LLV(wrsi30,24));
			stochrsi30.Name = "STOCHRSI30";
			FormulaData wrsi35 = RSI(CLOSE,28);
			wrsi35.Name = "WRSI35";
			FormulaData stochrsi35 = (wrsi35 - LLV(wrsi35,28))/(HHV(wrsi35,28) - LLV(wrsi35,28));
			stochrsi35.Name = "STOCHRSI35";
			FormulaData wrsi40 = RSI(CLOSE,32);
			wrsi40.Name = "WRSI40";
			FormulaData stochrsi40 = (wrsi40 - LLV(wrsi40,32))/(HHV(wrsi40,32) - LLV(wrsi40,32));
			stochrsi40.Name = "STOCHRSI40";
			FormulaData wrsi45 = RSI(CLOSE,36);
			wrsi45.Name = "WRSI45";
			FormulaData stochrsi45 = (wrsi45 - LLV(wrsi45,36))/(HHV(wrsi45,36) - LLV(wrsi45,36));
			stochrsi45.Name = "STOCHRSI45";
			FormulaData wrsi50 = RSI(CLOSE,40);
			wrsi50.Name = "WRSI50";
			FormulaData stochrsi50 = (wrsi50 - LLV(wrsi50,40))/(HHV(wrsi50,40) - LLV(wrsi50,40));
			stochrsi50.Name = "STOCHRSI50";

			// At or above 0.5 counts as a vote of 1, so a band exactly at its midpoint is bullish.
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
			// Ten votes times 10 give 0 to 100 in steps of 10, so four bullish bands make 40.
			FormulaData total  = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50)* 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// This is the smoothing line the crossing is measured against. Totals 60, 70, 80
			// average to 70.
			FormulaData totalA  = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
		
			// With totals 60, 70, 80, 50 the average goes from 70 to 66.7 while total drops from
			// 80 to 50, so this fires on the last bar even though total never went below 50.
			FormulaData event1 = CROSSBELOW(total, totalA);
			event1.Name = "Event";
			event1.SetAttrs("ColorRed");

			return new FormulaPackage(new FormulaData[] { event1 }, "");
		}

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
