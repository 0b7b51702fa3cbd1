/*
 * Builds a daily pressure signal from price bars. It takes ten exponential averages, with periods
 * 7 through 70 in steps of 7, of where each bar's open and close sit within its high-low range,
 * and turns each average into a 0 or 1 vote. Run adds the votes into a Total from 0 to 100,
 * smooths Total over 3 bars, and returns the Event series, which marks where Total crosses below
 * 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Morris_Daily_Pressure_7_Thru_70_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Morris_Daily_Pressure_7_Thru_70_XB50() : base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP) 
		{		
			// Stores the incoming provider in the inherited DataProvider before any price series
			// is used below.
			DataProvider = DP;
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is 10, so band1 through band11
			// step down as 100, 90, 80 and so on to 0.
			var BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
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
			// The per-bar ratio is ((H-O)+(C-L))/(2(H-L)). For example, H=10, L=0, O=2 and C=8
			// give (8+8)/20 = 0.8. A bar where H equals L would make the denominator zero, so it
			// takes 0.5 instead. The 7-bar EMA of the ratio, times 100, votes 1 at 50 or more and
			// 0 below.
			var A5 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 7)*100 >= 50, 1, 0); A5.Name = "A5";
			// This is the same vote with period 14; A15 through A50 go on in steps of 7 up to 70.
			var A10 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 14)*100 >= 50, 1, 0); A10.Name = "A10";
			var A15 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 21)*100 >= 50, 1, 0); A15.Name = "A15";
			var A20 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 28)*100 >= 50, 1, 0); A20.Name = "A20";
			var A25 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 35)*100 >= 50, 1, 0); A25.Name = "A25";
			var A30 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 42)*100 >= 50, 1, 0); A30.Name = "A30";
			var A35 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 49)*100 >= 50, 1, 0); A35.Name = "A35";
			var A40 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 56)*100 >= 50, 1, 0); A40.Name = "A40";
			var A45 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 63)*100 >= 50, 1, 0); A45.Name = "A45";
			var A50 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L))/(2*H - 2*L)), 70)*100 >= 50, 1, 0); A50.Name = "A50";
			// Ten 0/1 votes times 10 give 0 to 100 in steps of 10, so six votes at 1 make 60.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Total falling under 50 means at most four of the ten averages still stand at 50 or
			// more.
			var Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[] {Event},"");
		}
		
		// The name which is shown to the user
		public override string LongName
		{
			get 
			{
				return "Event";
			}
		}
		
		// A description for your own notes
		public override string Description
		{
			get 
			{
				return "";
			}
		}
	}
}
