/*
 * Reads the B output of HK_PctB for ten first arguments, 3 to 30 in steps of 3, each with second
 * argument 2. It counts how many of these values are 0.5 or more and scales the count to a 0–100
 * score. It returns a series marking bars where the score crosses above 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{ 
[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_B_3_Thru_30_XA50 : FormulaBase {
 public HK_Oracle_Bands_Pct_B_3_Thru_30_XA50() { }

public override FormulaPackage Run(IDataProvider DP) { DataProvider = DP;
// Each call evaluates the HK_PctB formula named in the string against this provider and takes its
// B output. Only the first argument changes from B01 to B10.
FormulaData B01=FML(DP, "HK.HK_PctB(3,2)[B]");B01.Name = "B1";
FormulaData B02=FML(DP, "HK.HK_PctB(6,2)[B]");B02.Name = "B2";
FormulaData B03=FML(DP, "HK.HK_PctB(9,2)[B]");B03.Name = "B3";
FormulaData B04=FML(DP, "HK.HK_PctB(12,2)[B]");B04.Name = "B4";
FormulaData B05=FML(DP, "HK.HK_PctB(15,2)[B]");B05.Name = "B5";
FormulaData B06=FML(DP, "HK.HK_PctB(18,2)[B]");B06.Name = "B6";
FormulaData B07=FML(DP, "HK.HK_PctB(21,2)[B]");B07.Name = "B7";
FormulaData B08=FML(DP, "HK.HK_PctB(24,2)[B]");B08.Name = "B8";
FormulaData B09=FML(DP, "HK.HK_PctB(27,2)[B]");B09.Name = "B9";
FormulaData B10=FML(DP, "HK.HK_PctB(30,2)[B]");B10.Name = "B10";
// A flag is 1 when its value is 0.5 or more: 0.62 gives 1, and 0.41 gives 0.
FormulaData A5=IF(B01>=0.5,1,0);A5.Name = "A5";
FormulaData A10=IF(B02>=0.5,1,0);A10.Name = "A10";
FormulaData A15=IF(B03>=0.5,1,0);A15.Name = "A15";
FormulaData A20=IF(B04>=0.5,1,0);A20.Name = "A20";
FormulaData A25=IF(B05>=0.5,1,0);A25.Name = "A25";
FormulaData A30=IF(B06>=0.5,1,0);A30.Name = "A30";
FormulaData A35=IF(B07>=0.5,1,0);A35.Name = "A35";
FormulaData A40=IF(B08>=0.5,1,0);A40.Name = "A40";
FormulaData A45=IF(B09>=0.5,1,0);A45.Name = "A45";
FormulaData A50=IF(B10>=0.5,1,0);A50.Name = "A50";
// Ten flags times 10 give a score from 0 to 100 in steps of 10.
FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA=MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
// Event marks the bar where Total rises above 50, such as a move from 40 to 60. It is the only
// series returned.
FormulaData Event=CROSSABOVE(Total,50);Event.Name = "Event";Event.SetAttrs("Width2,ColorGreen");return new FormulaPackage(new FormulaData[]{Event}, "");  }


public override string LongName { get { return "Event"; } }
 public override string Description { get { return ""; } } 
}
}
