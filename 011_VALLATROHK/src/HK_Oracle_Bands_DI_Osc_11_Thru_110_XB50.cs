/*
 * Scores each bar by how many of ten PDI-minus-MDI oscillators are zero or above, using periods
 * from 11 to 110 bars, and multiplies the count by 10 to give Total, from 0 to 100. Event, the
 * only returned series, marks where Total crosses below the fixed level 50. It is drawn in red.
 * TotalA, a 3-bar MA of Total, is computed, but the crossing test does not read it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_DI_Osc_11_Thru_110_XB50 : FormulaBase
{
	public HK_Oracle_Bands_DI_Osc_11_Thru_110_XB50() { }

	public override FormulaPackage Run(DataProvider.IDataProvider DP)
	{
		// HIGH, LOW and CLOSE are read in the lines below, so the provider is stored first.
		this.DataProvider = DP;
		// Each line takes PDI minus MDI with one period shared by both calls. The periods step by
		// 11, from 11 up to 110.
		FormulaData DIOsc5 = PDI(HIGH,LOW,CLOSE, 11) - MDI(HIGH,LOW,CLOSE, 11);  DIOsc5.Name = "DIOsc5";
		FormulaData DIOsc10 = PDI(HIGH,LOW,CLOSE, 22) - MDI(HIGH,LOW,CLOSE, 22);  DIOsc10.Name = "DIOsc10";
		FormulaData DIOsc15 = PDI(HIGH,LOW,CLOSE, 33) - MDI(HIGH,LOW,CLOSE, 33);  DIOsc15.Name = "DIOsc15";
		FormulaData DIOsc20 = PDI(HIGH,LOW,CLOSE, 44) - MDI(HIGH,LOW,CLOSE, 44);  DIOsc20.Name = "DIOsc20";
		FormulaData DIOsc25 = PDI(HIGH,LOW,CLOSE, 55) - MDI(HIGH,LOW,CLOSE, 55);  DIOsc25.Name = "DIOsc25";
		FormulaData DIOsc30 = PDI(HIGH,LOW,CLOSE, 66) - MDI(HIGH,LOW,CLOSE, 66);  DIOsc30.Name = "DIOsc30";
		FormulaData DIOsc35 = PDI(HIGH,LOW,CLOSE, 77) - MDI(HIGH,LOW,CLOSE, 77);  DIOsc35.Name = "DIOsc35";
		FormulaData DIOsc40 = PDI(HIGH,LOW,CLOSE, 88) - MDI(HIGH,LOW,CLOSE, 88);  DIOsc40.Name = "DIOsc40";
		FormulaData DIOsc45 = PDI(HIGH,LOW,CLOSE, 99) - MDI(HIGH,LOW,CLOSE, 99);  DIOsc45.Name = "DIOsc45";
		FormulaData DIOsc50 = PDI(HIGH,LOW,CLOSE, 110) - MDI(HIGH,LOW,CLOSE, 110);  DIOsc50.Name = "DIOsc50";

		// Oscillator values of zero or above give 1, and negative values give 0.
		FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);  A5.Name = "A5";
		FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);  A10.Name = "A10";
		FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);  A15.Name = "A15";
		FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);  A20.Name = "A20";
		FormulaData A25 = IF(DIOsc25 >= 0, 1, 0);  A25.Name = "A25";
		FormulaData A30 = IF(DIOsc30 >= 0, 1, 0);  A30.Name = "A30";
		FormulaData A35 = IF(DIOsc35 >= 0, 1, 0);  A35.Name = "A35";
		FormulaData A40 = IF(DIOsc40 >= 0, 1, 0);  A40.Name = "A40";
		FormulaData A45 = IF(DIOsc45 >= 0, 1, 0);  A45.Name = "A45";
		FormulaData A50 = IF(DIOsc50 >= 0, 1, 0);  A50.Name = "A50";
		// Example: if three oscillators turn negative on a bar where eight were at or above zero,
		// Total falls from 80 to 50.
		FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
		Total.Name = "Total"; Total.SetAttrs ("Width2,ColorBlack");  
		FormulaData TotalA = MA(Total, 3);  TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
		// Because Total can land exactly on 50, a drop from 60 to 40 is one case that passes
		// through this level.
		FormulaData Event = CROSSBELOW(Total,50);   Event.Name="Event";   Event.SetAttrs("width2,ColorRed");
		
		return new FormulaPackage(new FormulaData[] {Event},"");
	}

	public override string LongName { get { return "Event"; } }
	public override string Description { get { return ""; } }

}}
