/*
 * Builds the same ten chained EMA(V, n) percentage gaps, from spans 6 and 12 up to 60 and 66, and
 * turns each into a 0/1 flag. It sums the flags into a score from 0 to 100. The event marks where
 * that score crosses above the fixed level 50, so TOTALA is computed but plays no part in the
 * result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
 	public class HK_Oracle_Bands_PVO_v1_6_Thru_60_XA50 : FormulaBase
 	{
		
		public override string LongName => "Event";
		
		public override string Description => "";
		
		public HK_Oracle_Bands_PVO_v1_6_Thru_60_XA50() : base()
		{
		}
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

// Each line is (shorter EMA − longer EMA) / shorter EMA × 100, so it is negative whenever the
// longer-span average is the larger one.
FormulaData PVO5 = (EMA(V,6)-EMA(V,12))/EMA(V,6)*100; PVO5.Name = "PVO5";
FormulaData PVO10 = (EMA(V,12)-EMA(V,18))/EMA(V,12)*100; PVO10.Name = "PVO10";
FormulaData PVO15 = (EMA(V,18)-EMA(V,24))/EMA(V,18)*100; PVO15.Name = "PVO15";
FormulaData PVO20 = (EMA(V,24)-EMA(V,30))/EMA(V,24)*100; PVO20.Name = "PVO20";
FormulaData PVO25 = (EMA(V,30)-EMA(V,36))/EMA(V,30)*100; PVO25.Name = "PVO25";
FormulaData PVO30 = (EMA(V,36)-EMA(V,42))/EMA(V,36)*100; PVO30.Name = "PVO30";
FormulaData PVO35 = (EMA(V,42)-EMA(V,48))/EMA(V,42)*100; PVO35.Name = "PVO35";
FormulaData PVO40 = (EMA(V,48)-EMA(V,54))/EMA(V,48)*100; PVO40.Name = "PVO40";
FormulaData PVO45 = (EMA(V,54)-EMA(V,60))/EMA(V,54)*100; PVO45.Name = "PVO45";
FormulaData PVO50 = (EMA(V,60)-EMA(V,66))/EMA(V,60)*100; PVO50.Name = "PVO50";

// Zero counts with the non-negative side, so only a strictly negative PVO adds to the score.
FormulaData A5=IF(PVO5>=0, 0, 1); A5.Name = "A5";
FormulaData A10=IF(PVO10>=0,0,1); A10.Name = "A10";
FormulaData A15=IF(PVO15>=0,0,1); A15.Name = "A15";
FormulaData A20=IF(PVO20>=0,0,1); A20.Name = "A20";
FormulaData A25=IF(PVO25>=0,0,1); A25.Name = "A25";
FormulaData A30=IF(PVO30>=0,0,1); A30.Name = "A30";
FormulaData A35=IF(PVO35>=0,0,1); A35.Name = "A35";
FormulaData A40=IF(PVO40>=0,0,1); A40.Name = "A40";
FormulaData A45=IF(PVO45>=0,0,1); A45.Name = "A45";
FormulaData A50=IF(PVO50>=0,0,1); A50.Name = "A50";

// Because the score moves in steps of 10, a rise from 40 to 60 means two more PVO lines went
// negative on that bar and the score passed 50.
FormulaData TOTAL = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
FormulaData TOTALA= MA(TOTAL,3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");

// Only this series is returned, so changing the 50 threshold is the single lever on what the
// package reports.
FormulaData EVENT =CROSSABOVE(TOTAL,50); EVENT.Name = "Event"; EVENT.SetAttrs("ColorGreen");


            return new FormulaPackage(new FormulaData[] { EVENT}, "");
 		}
 	}
}
