/*
 * Flags bars where the score crosses below its own 3-bar moving average, which is the downward
 * mirror of the cross-above variant. RAW, the product of V and the change in C, feeds ten EMAs
 * with periods 11 to 110. Each EMA contributes 10 to Total when it is non-negative.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Force_Index_11_Thru_110_XBS : JalveVel.Edge.Scripting.FormulaBase {
	 public HK_Oracle_Bands_Force_Index_11_Thru_110_XBS() : base () { }
	 public override FormulaPackage Run(IDataProvider DP)
	{
	 DataProvider = DP;
	// RAW is negative whenever C is below REF(C,1). For example, C falling from 10 to 9 with V of
	// 1000 gives -1000, which pulls every EMA downward.
	FormulaData RAW = V*(C-REF(C,1));RAW.Name = "RAW";
	FormulaData A5 = IF(EMA(RAW,11)>=0,1,0);A5.Name = "A5";
	FormulaData A10 = IF(EMA(RAW,22)>=0,1,0);A10.Name = "A10";
	FormulaData A15 = IF(EMA(RAW,33)>=0,1,0);A15.Name = "A15";
	FormulaData A20 = IF(EMA(RAW,44)>=0,1,0);A20.Name = "A20";
	FormulaData A25 = IF(EMA(RAW,55)>=0,1,0);A25.Name = "A25";
	FormulaData A30 = IF(EMA(RAW,66)>=0,1,0);A30.Name = "A30";
	FormulaData A35 = IF(EMA(RAW,77)>=0,1,0);A35.Name = "A35";
	FormulaData A40 = IF(EMA(RAW,88)>=0,1,0);A40.Name = "A40";
	FormulaData A45 = IF(EMA(RAW,99)>=0,1,0);A45.Name = "A45";
	FormulaData A50 = IF(EMA(RAW,110)>=0,1,0);A50.Name = "A50";
	FormulaData Total = (((((((((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10))))))));
	Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	FormulaData TotalA = MA(Total,3);
	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
	// Example: Total 50, 50, 70 gives TotalA of about 56.7, with Total above it. If Total is 20 on
	// the next bar, TotalA becomes (50+70+20)/3 = 46.7, Total is below it, and that bar is
	// flagged.
	FormulaData Event = CROSSBELOW(Total,TotalA);
	Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
	return new FormulaPackage(new FormulaData[] { Event }, "");
	 }
	public override string LongName
	{
		get{return "Event";}
	}
	public override string Description
	{
		get{return "";}
	}

	}
}
