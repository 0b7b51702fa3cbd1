/*
 * Builds a per-bar breadth score from price and volume and returns one signal series, Event,
 * marking bars where that score crosses above its own 3-bar average. Run binds the data provider,
 * then derives fixed horizontal levels, a per-bar pressure value, ten EMA sign flags, their scaled
 * sum and its smoothing, in that order, since each step reads the ones before it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[ UserCategory("HK") ]
	public class HK_Oracle_Bands_Weltara_3_Thru_30_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Weltara_3_Thru_30_LANDANIX() : base()
		{
		}
			
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, ahead of every expression that reads the H, L, C or V series.
			this.DataProvider = DP;

			FormulaData width =(FormulaData)(11); width.Name = "width";
			FormulaData lowest =(FormulaData)(0); lowest.Name = "lowest";
			FormulaData highest =(FormulaData)(110); highest.Name = "highest";
			// (110 - 0) / 11 gives 10, so band1 through band11 step down as 100, 90, and so on to
			// 0.
			FormulaData BandWidth =(highest-lowest)/width; BandWidth.Name = "BandWidth";
			FormulaData band1 =(highest-BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 =(band1-BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 =(band2-BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 =(band3-BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 =(band4-BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 =(band5-BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 =(band6-BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 =(band7-BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 =(band8-BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 =(band9-BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 =(band10-BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// Close change divided by the 2-bar high-low range, times the mean of this and the
			// previous volume. A zero range gives 0 and avoids dividing by zero. Example: change
			// 1, range 4 and volumes 100 and 200 give 1/4*300/2 = 37.5.
			FormulaData A =IF((HHV(H,2)-LLV(L,2))==0, 0, ((C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2)); A.Name = "A";
			// Each flag is 1 when the EMA of A over its period is zero or above. The ten periods
			// run from 3 to 30 in steps of 3.
			FormulaData A5 =IF(EMA(A,3) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 =IF(EMA(A,6) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 =IF(EMA(A,9) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 =IF(EMA(A,12) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 =IF(EMA(A,15) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 =IF(EMA(A,18) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 =IF(EMA(A,21) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 =IF(EMA(A,24) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 =IF(EMA(A,27) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 =IF(EMA(A,30) >= 0, 1, 0); A50.Name = "A50";
			// Counts the set flags and scales the count by 10, so Total runs from 0 to 100 in
			// steps of 10. Seven non-negative EMAs give 70.
			FormulaData Total =(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar mean of Total. For example, 60, 70 and 80 give 70.
			FormulaData TotalA =MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event is the only series placed in the package, and every value above exists to feed
			// it.
			FormulaData Event =CROSSABOVE(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event } , "" );
		}
		public override string LongName { get { return "Event";} }
		public override string Description { get { return "";} }
	}
}
