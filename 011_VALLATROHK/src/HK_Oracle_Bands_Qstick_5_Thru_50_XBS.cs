/*
 * Scores the bar data by reducing ten moving averages of C - O, over windows of 5 to 50 bars, to 1
 * or 0 flags and summing them into a 0 to 100 score. The score is then compared against its own
 * 3-bar average instead of a fixed level. The CROSSBELOW of the score against that average is the
 * only series returned. Eleven band levels stepping down from 100 to 0 are built and styled along
 * the way.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_5_Thru_50_XBS:FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Width = 11;Width.Name = "width";
			FormulaData Lowest = 0; Lowest.Name = "lowest";
			FormulaData Highest = 110; Highest.Name = "highest";
			// Width 11 over the range 0 to 110 gives a BandWidth of 10, so the bands fall 100, 90,
			// and so on to 0.
			var BandWidth = (Highest - Lowest) / Width; BandWidth.Name = "BandWidth"; 
			var band1 = Highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); 
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); 
			var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");			
			var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");			
			var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");			
			var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");			
			var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");			
			var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); 
			var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// A flag is 1 when its window's average of C - O is zero or more, so a flat average
			// counts the same as a positive one.
			var A5 = IF((MA(C - O, 5) >= 0), 1, 0); A5.Name = "A5";
			var A10 = IF((MA(C - O, 10) >= 0), 1, 0); A10.Name = "A10";
			var A15 = IF((MA(C - O, 15) >= 0), 1, 0); A15.Name = "A15";
			var A20 = IF((MA(C - O, 20) >= 0), 1, 0); A20.Name = "A20";
			var A25 = IF((MA(C - O, 25) >= 0), 1, 0); A25.Name = "A25";
			var A30 = IF((MA(C - O, 30) >= 0), 1, 0); A30.Name = "A30";
			var A35 = IF((MA(C - O, 35) >= 0), 1, 0); A35.Name = "A35";
			var A40 = IF((MA(C - O, 40) >= 0), 1, 0); A40.Name = "A40";
			var A45 = IF((MA(C - O, 45) >= 0), 1, 0); A45.Name = "A45";
			var A50 = IF((MA(C - O, 50) >= 0), 1, 0); A50.Name = "A50";
			// Each set flag adds 10, so Total runs from 0 with no flags set to 100 with all ten
			// set.
			var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// As an example, if Total reads 80, 80, then 50, TotalA is (80 + 80 + 50) / 3 = 70,
			// which leaves the latest score below its average.
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 
			// The reference line here is TotalA, which moves with the score, so the comparison
			// follows recent scores rather than a fixed threshold.
			var Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");
			return new FormulaPackage(new FormulaData[] {
				Event
				}, "");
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
