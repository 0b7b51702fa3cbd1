/*
 * Scores each bar from ten lookbacks of 6 to 60 bars in steps of 6 and returns one series, Event,
 * that marks where the score drops below its own 3-bar moving average instead of a fixed level.
 * Each lookback gives a 0/1 flag from the range ratio over the volume ratio times the close
 * change, and the ten flags are summed and scaled to 0–100. Eleven reference levels are also named
 * and styled, but only Event goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
 
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_XBS : FormulaBase 
	{
		public HK_Oracle_Bands_Prirenor_Reaction_Index_6_Thru_60_XBS()
		{
		}
		
		public override string LongName
		{
			get	{ return "Event";}
		}
		
		public override string Description
		{
			get	{ return "";}
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{			
			DataProvider = DP;
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 gives a spacing of 10, placing band1 at 100 and band11 at 0.
			FormulaData BandWidth = (highest - lowest)/width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The flag is 1 whenever the product is zero or positive. With a non-negative range
			// and positive volume, that reduces to the close being at or above its value 6 bars
			// earlier.
			FormulaData A5 = IF((H-L)/EMA(H-L,6)/(V/EMA(V,6))*(C-REF(C,6))>=0,1,0);
			A5.Name = "A5";
			FormulaData A10 = IF((H-L)/EMA(H-L,12)/(V/EMA(V,12))*(C-REF(C,12))>=0,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF((H-L)/EMA(H-L,18)/(V/EMA(V,18))*(C-REF(C,18))>=0,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF((H-L)/EMA(H-L,24)/(V/EMA(V,24))*(C-REF(C,24))>=0,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF((H-L)/EMA(H-L,30)/(V/EMA(V,30))*(C-REF(C,30))>=0,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF((H-L)/EMA(H-L,36)/(V/EMA(V,36))*(C-REF(C,36))>=0,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF((H-L)/EMA(H-L,42)/(V/EMA(V,42))*(C-REF(C,42))>=0,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF((H-L)/EMA(H-L,48)/(V/EMA(V,48))*(C-REF(C,48))>=0,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF((H-L)/EMA(H-L,54)/(V/EMA(V,54))*(C-REF(C,54))>=0,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF((H-L)/EMA(H-L,60)/(V/EMA(V,60))*(C-REF(C,60))>=0,1,0);
			A50.Name = "A50";

			// The sum of ten flags is multiplied by 10, so the score moves in steps of 10 between
			// 0 and 100.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA averages the latest three scores; for example, 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// If the scores run 60, 70, 80 and then 40, the average goes from 70 to about 63.3, so
			// the score moves from above the average to below it and marks an event.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
}
