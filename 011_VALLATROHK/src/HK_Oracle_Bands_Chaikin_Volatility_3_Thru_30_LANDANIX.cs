/*
 * Scores each bar by how many of ten smoothed HIGH-LOW ranges have not shrunk against an earlier
 * value of themselves, and marks the bars where that score crosses above its own 3-period moving
 * average. The ranges are smoothed by EMA over periods 3, 6, up to 30. Each smoothed series is
 * turned into a percent change against REF of itself over the same period. A non-negative change
 * scores 1, a negative one scores 0. Run returns only Event in its package.
 */
using JalveVel.Edge; 
using JalveVel.Edge.Scripting;


using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
[UserCategory("HK")]
public class HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30_LANDANIX : FormulaBase
{
	public HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30_LANDANIX() { }

	public override FormulaPackage Run(IDataProvider DP) {
		DataProvider = DP;
		var EC5 = EMA((HIGH-LOW),3);
		EC5.Name = "EC5";
		// Percent change of EC5 against REF(EC5,3): with EC5 at 2.2 and REF(EC5,3) at 2.0 this is
		// (0.2 / 2.0) * 100 = 10, so A5 becomes 1.
		var CV5 = ((EC5 - REF(EC5,3)) / REF(EC5,3) * 100);
		CV5.Name = "CV5";
		var EC10 = EMA((HIGH-LOW),6);
		EC10.Name = "EC10";
		var CV10 = ((EC10 - REF(EC10,6)) / REF(EC10,6) * 100);
		CV10.Name = "CV10";
		var EC15 = EMA((HIGH-LOW),9);
		EC15.Name = "EC15";
		var CV15 = ((EC15 - REF(EC15,9)) / REF(EC15,9) * 100);
		CV15.Name = "CV15";
		var EC20 = EMA((HIGH-LOW),12);
		EC20.Name = "EC20";
		var CV20 = ((EC20 - REF(EC20,12)) / REF(EC20,12) * 100);
		CV20.Name = "CV20";
		var EC25 = EMA((HIGH-LOW),15);
		EC25.Name = "EC25";
		var CV25 = ((EC25 - REF(EC25,15)) / REF(EC25,15) * 100);
		CV25.Name = "CV25";
		var EC30 = EMA((HIGH-LOW),18);
		EC30.Name = "EC30";
		var CV30 = ((EC30 - REF(EC30,18)) / REF(EC30,18) * 100);
		CV30.Name = "CV30";
		var EC35 = EMA((HIGH-LOW),21);
		EC35.Name = "EC35";
		var CV35 = ((EC35 - REF(EC35,21)) / REF(EC35,21) * 100);
		CV35.Name = "CV35";
		var EC40 = EMA((HIGH-LOW),24);
		EC40.Name = "EC40";
		var CV40 = ((EC40 - REF(EC40,24)) / REF(EC40,24) * 100);
		CV40.Name = "CV40";
		var EC45 = EMA((HIGH-LOW),27);
		EC45.Name = "EC45";
		var CV45 = ((EC45 - REF(EC45,27)) / REF(EC45,27) * 100);
		CV45.Name = "CV45";
		// The name suffixes step by five while the periods step by three, so EC50 smooths over 30
		// bars and CV50 compares against REF over 30.
		var EC50 = EMA((HIGH-LOW),30);
		EC50.Name = "EC50";
		var CV50 = ((EC50 - REF(EC50,30)) / REF(EC50,30) * 100);
		CV50.Name = "CV50";
		var A5 = IF(CV5>=0,1,0);
		A5.Name = "A5";
		var A10 = IF(CV10>=0,1,0);
		A10.Name = "A10";
		var A15 = IF(CV15>=0,1,0);
		A15.Name = "A15";
		var A20 = IF(CV20>=0,1,0);
		A20.Name = "A20";
		var A25 = IF(CV25>=0,1,0);
		A25.Name = "A25";
		var A30 = IF(CV30>=0,1,0);
		A30.Name = "A30";
		var A35 = IF(CV35>=0,1,0);
		A35.Name = "A35";
		var A40 = IF(CV40>=0,1,0);
		A40.Name = "A40";
		var A45 = IF(CV45>=0,1,0);
		A45.Name = "A45";
		var A50 = IF(CV50>=0,1,0);
		A50.Name = "A50";
		// Each flag is 0 or 1, so Total runs from 0 to 100 in steps of 10; with seven CV series
		// non-negative it is 7 * 10 = 70.
		var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		var TotalA = MA(Total,3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		// Unlike a fixed threshold, the crossing is tested against TotalA, the 3-period MA of
		// Total, so it follows the score's own recent level.
		var Event = CROSSABOVE(Total,TotalA);
		Event.Name = "Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage( new FormulaData[] {Event}, "");
	}
    public override string LongName { get { return "Event"; } }
    public override string Description { get { return ""; } }
}
}
