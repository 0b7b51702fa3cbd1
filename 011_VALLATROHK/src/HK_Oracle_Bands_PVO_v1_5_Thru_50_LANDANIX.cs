/*
 * Counts how many of ten volume oscillators are negative and marks bars where that count rises
 * through its own 3-bar average. Run builds each oscillator from the n-bar and (n+5)-bar volume
 * EMAs for n from 5 to 50. It flags each negative one, sums the flags into a 0–100 score and
 * returns only the Event crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PVO_v1_5_Thru_50_LANDANIX : FormulaBase
{
	public HK_Oracle_Bands_PVO_v1_5_Thru_50_LANDANIX() : base(){
	}
	
	
	public override FormulaPackage Run(IDataProvider DP)
	{
		this.DataProvider = DP;
		// The gap is divided by the faster EMA, so the value is the percent by which the faster
		// volume average exceeds the slower one.
		FormulaData PVO5 = (EMA(V,5)-EMA(V,10))/EMA(V,5)*100;
		PVO5.Name = "PVO5";
		FormulaData PVO10 = (EMA(V,10)-EMA(V,15))/EMA(V,10)*100;
		PVO10.Name = "PVO10";
		FormulaData PVO15 = (EMA(V,15)-EMA(V,20))/EMA(V,15)*100;
		PVO15.Name = "PVO15";
		FormulaData PVO20 = (EMA(V,20)-EMA(V,25))/EMA(V,20)*100;
		PVO20.Name = "PVO20";
		FormulaData PVO25 = (EMA(V,25)-EMA(V,30))/EMA(V,25)*100;
		PVO25.Name = "PVO25";
		FormulaData PVO30 = (EMA(V,30)-EMA(V,35))/EMA(V,30)*100;
		PVO30.Name = "PVO30";
		FormulaData PVO35 = (EMA(V,35)-EMA(V,40))/EMA(V,35)*100;
		PVO35.Name = "PVO35";
		FormulaData PVO40 = (EMA(V,40)-EMA(V,45))/EMA(V,40)*100;
		PVO40.Name = "PVO40";
		FormulaData PVO45 = (EMA(V,45)-EMA(V,50))/EMA(V,45)*100;
		PVO45.Name = "PVO45";
		FormulaData PVO50 = (EMA(V,50)-EMA(V,55))/EMA(V,50)*100;
		PVO50.Name = "PVO50";
		// Zero counts as non-negative, so a flag is 1 only when the faster volume EMA is strictly
		// below the slower one.
		FormulaData A5 = IF(PVO5>=0,0,1);
		A5.Name = "A5";
		FormulaData A10 = IF(PVO10>=0,0,1);
		A10.Name = "A10";
		FormulaData A15 = IF(PVO15>=0,0,1);
		A15.Name = "A15";
		FormulaData A20 = IF(PVO20>=0,0,1);
		A20.Name = "A20";
		FormulaData A25 = IF(PVO25>=0,0,1);
		A25.Name = "A25";
		FormulaData A30 = IF(PVO30>=0,0,1);
		A30.Name = "A30";
		FormulaData A35 = IF(PVO35>=0,0,1);
		A35.Name = "A35";
		FormulaData A40 = IF(PVO40>=0,0,1);
		A40.Name = "A40";
		FormulaData A45 = IF(PVO45>=0,0,1);
		A45.Name = "A45";
		FormulaData A50 = IF(PVO50>=0,0,1);
		A50.Name = "A50";
		// Ten 0/1 flags times 10 give a score in steps of 10 from 0 to 100; three negative
		// oscillators score 30.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
		Total.Name = "Total";
		Total.SetAttrs("Width2,ColorBlack");
		FormulaData TotalA = MA(Total,3);
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width2,ColorRed");
		// Total and TotalA are not returned themselves; they only feed this crossing of the raw
		// score above its smoothed line.
		FormulaData Event = CROSSABOVE(Total,TotalA);
		Event.Name = "Event";
		Event.SetAttrs("ColorGreen");
		return new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName => "Event";
	public override string Description => "";
	
}
}
