/*
 * Scores the bar data from ten moving averages of C - O, taken over windows of 6 to 60 bars in
 * steps of 6. Each average becomes a 1 or 0 flag, and the flags are summed and scaled into a 0 to
 * 100 score. The CROSSABOVE of that score against the fixed level 50 is returned as the only
 * series, drawn in green. Band levels and a 3-bar average of the score are also computed and
 * styled.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_6_Thru_60_XA50:FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Width = 11;Width.Name = "width";
			FormulaData Lowest = 0; Lowest.Name = "lowest";
			FormulaData Highest = 110; Highest.Name = "highest";
			// (110 - 0) / 11 gives a BandWidth of 10, placing band1 at 100 and band11 at 0.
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
			// The windows here are 6, 12, and so on up to 60, while the flag names stay A5 through
			// A50. Each flag is 1 when its average is zero or above.
			var A5 = IF((MA(C - O,6) >= 0), 1, 0); A5.Name = "A5";
			var A10 = IF((MA(C - O, 12) >= 0), 1, 0); A10.Name = "A10";
			var A15 = IF((MA(C - O, 18) >= 0), 1, 0); A15.Name = "A15";
			var A20 = IF((MA(C - O, 24) >= 0), 1, 0); A20.Name = "A20";
			var A25 = IF((MA(C - O, 30) >= 0), 1, 0); A25.Name = "A25";
			var A30 = IF((MA(C - O, 36) >= 0), 1, 0); A30.Name = "A30";
			var A35 = IF((MA(C - O, 42) >= 0), 1, 0); A35.Name = "A35";
			var A40 = IF((MA(C - O, 48) >= 0), 1, 0); A40.Name = "A40";
			var A45 = IF((MA(C - O, 54) >= 0), 1, 0); A45.Name = "A45";
			var A50 = IF((MA(C - O, 60) >= 0), 1, 0); A50.Name = "A50";
			// Total is the count of set flags times 10; for instance, four non-negative averages
			// give 40.
			var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 
			// Since Total moves in steps of 10, 50 is the exact score for five set flags, so a
			// move from 50 to 60 passes the level.
			var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");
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
