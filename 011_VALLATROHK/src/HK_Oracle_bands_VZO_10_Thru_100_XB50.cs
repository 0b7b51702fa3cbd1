/*
 * Computes ten volume-oscillator series over exponential averages of 10 to 100 bars. It turns each
 * one into a 0 or 1 flag by its sign and sums the flags into a Total that runs from 0 to 100 in
 * steps of 10. The first class raises Event when Total crosses below the fixed level 50. The
 * second raises it when Total crosses below its own 3-bar moving average. Both build every series
 * inside Run after setting the data provider, and return only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_Oracle_bands(VZO_10_Thru_100_XB50)
	/// Modified to reflect band total crossing below 50
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_10_Thru_100_XB50 : FormulaBase
	{
		public HK_Oracle_bands_VZO_10_Thru_100_XB50()
		{	
		}
		
		/// <summary>
		/// Both classes share this LongName and an empty Description, and the returned series is
		/// also named Event.
		/// </summary>
		override public string 	LongName	{ get{return "Event";}}
		override public string Description	{ get{return @"";}}

		override public FormulaPackage Run( IDataProvider DP )
		{
			// The provider is assigned before any price or volume series below is read.
			this.DataProvider 				= DP;

			// R carries the bar's volume as positive when the close rose over the previous close
			// and as negative otherwise, so an unchanged close counts as negative volume.
			FormulaData R; R = IF(C>REF(C,1),V,-V); R.Name = "R";
			// Each oscillator divides the EMA of signed volume by the EMA of raw volume over the
			// same period and multiplies by 100. The numeric suffix is half the period, so VZO5
			// uses 10 bars and VZO50 uses 100.
			FormulaData VZO5; VZO5 = 100*EMA(R,10)/EMA(V,10); VZO5.Name = "VZO5" ;
			FormulaData VZO10; VZO10 = 100*EMA(R,20)/EMA(V,20); VZO10.Name = "VZO10" ;
			FormulaData VZO15; VZO15 = 100*EMA(R,30)/EMA(V,30); VZO15.Name = "VZO15" ;
			FormulaData VZO20; VZO20 = 100*EMA(R,40)/EMA(V,40); VZO20.Name = "VZO20" ;
			FormulaData VZO25; VZO25 = 100*EMA(R,50)/EMA(V,50); VZO25.Name = "VZO25" ;
			FormulaData VZO30; VZO30 = 100*EMA(R,60)/EMA(V,60); VZO30.Name = "VZO30" ;
			FormulaData VZO35; VZO35 = 100*EMA(R,70)/EMA(V,70); VZO35.Name = "VZO35" ;
			FormulaData VZO40; VZO40 = 100*EMA(R,80)/EMA(V,80); VZO40.Name = "VZO40" ;
			FormulaData VZO45; VZO45 = 100*EMA(R,90)/EMA(V,90); VZO45.Name = "VZO45" ;
			FormulaData VZO50; VZO50 = 100*EMA(R,100)/EMA(V,100); VZO50.Name = "VZO50" ;
			FormulaData width; width = 11; width.Name = "width";
			FormulaData lowest; lowest = 0; lowest.Name = "lowest";
			FormulaData highest; highest = 110; highest.Name = "highest";
			// BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in
			// tens, the same levels Total can take.
			FormulaData BandWidth; BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			FormulaData band1; band1 = highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2; band2 = band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3; band3 = band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4; band4 = band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5; band5 = band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6; band6 = band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7; band7 = band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8; band8 = band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9; band9 = band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10; band10 = band9-BandWidth;band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11; band11 = band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
			// TYP is the typical price (high + low + close) / 3 and is not part of the returned
			// package.
			FormulaData TYP; TYP = (HIGH+LOW+CLOSE)/3;TYP.Name="TYP";
			// Each flag is 1 when its oscillator is zero or above and 0 when it is below, so a
			// reading of exactly zero counts the same as a positive one.
			FormulaData A5; A5 = IF(VZO5>=0,1,0); A5.Name="A5";
			FormulaData A10; A10 = IF(VZO10>=0,1,0); A10.Name="A10";
			FormulaData A15; A15 = IF(VZO15>=0,1,0); A15.Name="A15";
			FormulaData A20; A20 = IF(VZO20>=0,1,0); A20.Name="A20";
			FormulaData A25; A25 = IF(VZO25>=0,1,0); A25.Name="A25";
			FormulaData A30; A30 = IF(VZO30>=0,1,0); A30.Name="A30";
			FormulaData A35; A35 = IF(VZO35>=0,1,0); A35.Name="A35";
			FormulaData A40; A40 = IF(VZO40>=0,1,0); A40.Name="A40";
			FormulaData A45; A45 = IF(VZO45>=0,1,0); A45.Name="A45";
			FormulaData A50; A50 = IF(VZO50>=0,1,0); A50.Name="A50";
			// Ten flags times 10 keep Total between 0 and 100. For example, six oscillators at or
			// above zero give 60.
			FormulaData Total; Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA smooths Total over 3 bars and is styled here, but this class's Event does not
			// depend on it.
			FormulaData TotalA; TotalA=MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event marks bars where Total crosses below the fixed level 50, for instance a move
			// from 60 to 40.
			FormulaData Event; Event=CROSSBELOW(Total,50); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
			// Only Event is returned, so the host receives none of the oscillators, bands or
			// totals.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
	
	/// <summary>
	/// HK_Oracle_bands(VZO_10_Thru_100_XBS)
	/// Modified to reflect band crossover below signal line
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_bands_VZO_10_Thru_100_XBS : FormulaBase
	{
		public HK_Oracle_bands_VZO_10_Thru_100_XBS()
		{	
		}
		
		override public string 	LongName	{ get{return "Event";}}
		override public string Description	{ get{return @"";}}

		/// <summary>
		/// Run repeats the first class's calculation step for step, and only the Event line
		/// differs.
		/// </summary>
		override public FormulaPackage Run( IDataProvider DP )
		{
			this.DataProvider 				= DP;

			// Signed volume and the ten oscillators match the first class, so a change to a period
			// here leaves the two signals computed on different inputs unless both are edited.
			FormulaData R; R = IF(C>REF(C,1),V,-V); R.Name = "R";
			FormulaData VZO5; VZO5 = 100*EMA(R,10)/EMA(V,10); VZO5.Name = "VZO5" ;
			FormulaData VZO10; VZO10 = 100*EMA(R,20)/EMA(V,20); VZO10.Name = "VZO10" ;
			FormulaData VZO15; VZO15 = 100*EMA(R,30)/EMA(V,30); VZO15.Name = "VZO15" ;
			FormulaData VZO20; VZO20 = 100*EMA(R,40)/EMA(V,40); VZO20.Name = "VZO20" ;
			FormulaData VZO25; VZO25 = 100*EMA(R,50)/EMA(V,50); VZO25.Name = "VZO25" ;
			FormulaData VZO30; VZO30 = 100*EMA(R,60)/EMA(V,60); VZO30.Name = "VZO30" ;
			FormulaData VZO35; VZO35 = 100*EMA(R,70)/EMA(V,70); VZO35.Name = "VZO35" ;
			FormulaData VZO40; VZO40 = 100*EMA(R,80)/EMA(V,80); VZO40.Name = "VZO40" ;
			FormulaData VZO45; VZO45 = 100*EMA(R,90)/EMA(V,90); VZO45.Name = "VZO45" ;
			FormulaData VZO50; VZO50 = 100*EMA(R,100)/EMA(V,100); VZO50.Name = "VZO50" ;
			FormulaData width; width = 11; width.Name = "width";
			FormulaData lowest; lowest = 0; lowest.Name = "lowest";
			FormulaData highest; highest = 110; highest.Name = "highest";
			FormulaData BandWidth; BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
			FormulaData band1; band1 = highest-BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2; band2 = band1-BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3; band3 = band2-BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4; band4 = band3-BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5; band5 = band4-BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6; band6 = band5-BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7; band7 = band6-BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8; band8 = band7-BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9; band9 = band8-BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10; band10 = band9-BandWidth;band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11; band11 = band10-BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
			FormulaData TYP; TYP = (HIGH+LOW+CLOSE)/3;TYP.Name="TYP";
			FormulaData A5; A5 = IF(VZO5>=0,1,0); A5.Name="A5";
			FormulaData A10; A10 = IF(VZO10>=0,1,0); A10.Name="A10";
			FormulaData A15; A15 = IF(VZO15>=0,1,0); A15.Name="A15";
			FormulaData A20; A20 = IF(VZO20>=0,1,0); A20.Name="A20";
			FormulaData A25; A25 = IF(VZO25>=0,1,0); A25.Name="A25";
			FormulaData A30; A30 = IF(VZO30>=0,1,0); A30.Name="A30";
			FormulaData A35; A35 = IF(VZO35>=0,1,0); A35.Name="A35";
			FormulaData A40; A40 = IF(VZO40>=0,1,0); A40.Name="A40";
			FormulaData A45; A45 = IF(VZO45>=0,1,0); A45.Name="A45";
			FormulaData A50; A50 = IF(VZO50>=0,1,0); A50.Name="A50";
			FormulaData Total; Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is the mean of the last three Total values, so this class's signal compares
			// Total with its recent average rather than with a fixed level.
			FormulaData TotalA; TotalA=MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Event fires when Total drops under TotalA. With Totals of 70, 80, 90 and then 60,
			// the previous average of 80 sits below 90, while the new average of 76.7 sits above
			// 60, so the last bar is a cross below.
			FormulaData Event; Event=CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
			// As in the first class, only Event reaches the host.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
}
