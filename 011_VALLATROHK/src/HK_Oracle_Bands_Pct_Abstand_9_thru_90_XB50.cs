/*
 * Counts how many of ten smoothed distances between the close and its EMA are zero or positive,
 * using EMA periods 9 to 90 in steps of 9. It turns that count into a 0–100 score and flags bars
 * where the score crosses below 50. Run stores the data provider, builds each series from the ones
 * before it, and returns only the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{ 
[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_Abstand_9_thru_90_XB50 : FormulaBase {
 public HK_Oracle_Bands_Pct_Abstand_9_thru_90_XB50() { }

/// <summary>
/// The provider is stored on the base class before any of the series below are built from price
/// data.
/// </summary>
public override FormulaPackage Run(IDataProvider DP) { DataProvider = DP;
FormulaData width=((FormulaData)11);width.Name = "width";
FormulaData lowest=((FormulaData)0);lowest.Name = "lowest";
FormulaData highest=((FormulaData)110);highest.Name = "highest";
FormulaData BandWidth=(highest-lowest)/width;BandWidth.Name = "BandWidth";
FormulaData band1=highest-BandWidth;band1.Name = "band1";band1.SetAttrs("Width2,ColorBlack");
FormulaData band2=band1-BandWidth;band2.Name = "band2";band2.SetAttrs("Width2,ColorBlack");
FormulaData band3=band2-BandWidth;band3.Name = "band3";band3.SetAttrs("Width2,ColorBlack");
FormulaData band4=band3-BandWidth;band4.Name = "band4";band4.SetAttrs("Width2,ColorBlack");
FormulaData band5=band4-BandWidth;band5.Name = "band5";band5.SetAttrs("Width2,ColorBlack");
FormulaData band6=band5-BandWidth;band6.Name = "band6";band6.SetAttrs("Width2,ColorBlack");
FormulaData band7=band6-BandWidth;band7.Name = "band7";band7.SetAttrs("Width2,ColorBlack");
FormulaData band8=band7-BandWidth;band8.Name = "band8";band8.SetAttrs("Width2,ColorBlack");
FormulaData band9=band8-BandWidth;band9.Name = "band9";band9.SetAttrs("Width2,ColorBlack");
FormulaData band10=band9-BandWidth;band10.Name = "band10";band10.SetAttrs("Width2,ColorBlack");
FormulaData band11=band10-BandWidth;band11.Name = "band11";band11.SetAttrs("Width2,ColorBlack");
// Each flag works the same way: take the close's percentage distance from its EMA, (C-EMA)*100/C,
// smooth it with a 3-bar EMA, and give 1 if the result is zero or above, else 0. For example,
// C=102 with EMA(C,9)=100 gives about 1.96%. If the smoothed value stays non-negative, A5 is 1.
FormulaData A5=IF(EMA((C-EMA(C,9))*100/C,3)>=0,1,0);A5.Name = "A5";
FormulaData A10=IF(EMA((C-EMA(C,18))*100/C,3)>=0,1,0);A10.Name = "A10";
FormulaData A15=IF(EMA((C-EMA(C,27))*100/C,3)>=0,1,0);A15.Name = "A15";
FormulaData A20=IF(EMA((C-EMA(C,36))*100/C,3)>=0,1,0);A20.Name = "A20";
FormulaData A25=IF(EMA((C-EMA(C,45))*100/C,3)>=0,1,0);A25.Name = "A25";
FormulaData A30=IF(EMA((C-EMA(C,54))*100/C,3)>=0,1,0);A30.Name = "A30";
FormulaData A35=IF(EMA((C-EMA(C,63))*100/C,3)>=0,1,0);A35.Name = "A35";
FormulaData A40=IF(EMA((C-EMA(C,72))*100/C,3)>=0,1,0);A40.Name = "A40";
FormulaData A45=IF(EMA((C-EMA(C,81))*100/C,3)>=0,1,0);A45.Name = "A45";
FormulaData A50=IF(EMA((C-EMA(C,90))*100/C,3)>=0,1,0);A50.Name = "A50";
// Adding the ten 0/1 flags and multiplying by 10 gives a score from 0 to 100 in steps of 10. Seven
// non-negative flags give 70.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Event marks the bar where Total drops below the fixed level 50, for example from 60 to 40.
FormulaData Event=CROSSBELOW(Total,50);Event.Name = "Event";Event.SetAttrs("Width2,ColorRed");return new FormulaPackage(new FormulaData[]{Event}, "");  }


public override string LongName { get { return "Event"; } }
 public override string Description { get { return ""; } } 
}
}
