/*
 * Counts, per bar, how many of ten weighted averages of a close-position ratio are positive,
 * scales that count to 0 to 100, and returns a single series marking where this score crosses
 * below its own three-bar average.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Coffee_6_XBS : FormulaBase
	{
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{       
			DataProvider=DP;
		  	FormulaData MaxHigh = MAX(REF(this.CLOSE, 6), this.HIGH);
			MaxHigh.Name = "MaxHigh";
			FormulaData MinLow = MIN(REF(this.CLOSE, 6), this.LOW);
			MinLow.Name = "MinLow";
			FormulaData Range = MaxHigh - MinLow;
			Range.Name = "Range";
			FormulaData Divisor = IF((Range == 0), 0.0001, Range);
			Divisor.Name = "Divisor";
			// Distance above MinLow minus distance below MaxHigh; a close exactly midway gives 0,
			// one at MaxHigh gives 1.
			FormulaData Coffee = (((this.CLOSE - MinLow) - (MaxHigh - this.CLOSE)) / Divisor);
			Coffee.Name = "Coffee";
			// The test is strict, so an average of exactly 0 adds nothing to Total.
			FormulaData A5 = IF((WMA(Coffee, 5) > 0), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF((WMA(Coffee, 10) > 0), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF((WMA(Coffee, 15) > 0), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF((WMA(Coffee, 20) > 0), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF((WMA(Coffee, 25) > 0), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF((WMA(Coffee, 30) > 0), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF((WMA(Coffee, 35) > 0), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF((WMA(Coffee, 40) > 0), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF((WMA(Coffee, 45) > 0), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF((WMA(Coffee, 50) > 0), 1, 0);
			A50.Name = "A50";
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// With Total at 60, 60 and 30 over three bars TotalA is 50, so the latest Total sits
			// below it.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
		
		
			return new FormulaPackage(new FormulaData[]{ Event	},"");
		}	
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
