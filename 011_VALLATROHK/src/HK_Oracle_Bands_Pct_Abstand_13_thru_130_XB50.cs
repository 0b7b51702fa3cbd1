/*
 * Scores ten trend checks of the close and signals when that score crosses below the fixed level
 * 50. Each check smooths the percent gap between the close and an EMA, whose period is 13 to 130
 * in steps of 13, with a 3-bar EMA. It then turns that gap into 1 when it is at or above zero and
 * 0 otherwise. The flags are summed and multiplied by 10 into Total, and CROSSBELOW of Total under
 * 50 becomes the returned Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_Abstand_13_thru_130_XB50 : JalveVel.Edge.Scripting.FormulaBase
{
  public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
  {
    DataProvider = DP;


		//// Oracle Bands Pct Abstand 13 thru 130 XB50
		
		var width = (FormulaData)11; width.Name="width";
		var lowest = (FormulaData)0; lowest.Name="lowest";
		var highest = (FormulaData)110; highest.Name="highest";
		
		// 110 / 11 = 10, giving bands at 100, 90 and so on down to band11 = 0.
		var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
		var band1 = highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
		var band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
		var band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
		var band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
		var band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
		var band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
		var band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
		var band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
		var band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
		var band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
		var band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
		
		// The gap is divided by the close itself, so it is a percent of price rather than a price
		// difference. The 3-bar EMA damps single-bar flips of the flag.
		var A5 = IF(EMA(((C - EMA(C,13))*100/C),3) >= 0,1,0); A5.Name="A5";
		var A10 = IF(EMA(((C - EMA(C,26))*100/C),3) >= 0,1,0); A10.Name="A10";
		var A15 = IF(EMA(((C - EMA(C,39))*100/C),3) >= 0,1,0); A15.Name="A15";
		var A20 = IF(EMA(((C - EMA(C,52))*100/C),3) >= 0,1,0); A20.Name="A20";
		var A25 = IF(EMA(((C - EMA(C,65))*100/C),3) >= 0,1,0); A25.Name="A25";
		var A30 = IF(EMA(((C - EMA(C,78))*100/C),3) >= 0,1,0); A30.Name="A30";
		var A35 = IF(EMA(((C - EMA(C,91))*100/C),3) >= 0,1,0); A35.Name="A35";
		var A40 = IF(EMA(((C - EMA(C,104))*100/C),3) >= 0,1,0); A40.Name="A40";
		var A45 = IF(EMA(((C - EMA(C,117))*100/C),3) >= 0,1,0); A45.Name="A45";
		var A50 = IF(EMA(((C - EMA(C,130))*100/C),3) >= 0,1,0); A50.Name="A50";
		
		// For example, four flags at 1 give Total = 40. Only multiples of 10 from 0 to 100 can
		// occur.
		var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
		var TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");


		// This mirrors the level-50 cross upward, with red styling for the downward case. Since
		// Total can equal 50 exactly, a fall from 60 to 40 passes the level in one bar.
		var Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");
		
		return new FormulaPackage( new FormulaData[] { Event}	,"" );

  }
  /// <summary>
  /// Matches the Name given to the returned Event series.
  /// </summary>
  public override string LongName      { get { return "Event"; }}
  public override string Description   { get { return "" ; }}
}
}
