
/*
 * Turns C and V from the data provider into one signal series. R carries V with a sign chosen by
 * comparing C with REF(C,1). Ten ratios of EMA(R) to EMA(V) are each reduced to a 0 or 1 flag and
 * summed into a score. The score is then passed through CROSSBELOW against its own 3-period MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_VZO_7_Thru_70_XBS : FormulaBase
{
	public HK_Oracle_Bands_VZO_7_Thru_70_XBS() : base() {}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;

// R is V where C is greater than REF(C,1) and -V otherwise, so an equal C also gives -V.
FormulaData R = IF(C > REF(C,1),V,-V);
R.Name="R";
// The ten periods step by 7, from 7 up to 70, and each ratio divides both EMAs at the same period.
FormulaData VZO5 = 100 * (EMA(R,7) / EMA(V,7));
VZO5.Name="VZO5";
FormulaData VZO10 = 100 * (EMA(R,14) / EMA(V,14));
VZO10.Name="VZO10";
FormulaData VZO15 = 100 * (EMA(R,21) / EMA(V,21));
VZO15.Name="VZO15";
FormulaData VZO20 = 100 * (EMA(R,28) / EMA(V,28));
VZO20.Name="VZO20";
FormulaData VZO25 = 100 * (EMA(R,35) / EMA(V,35));
VZO25.Name="VZO25";
FormulaData VZO30 = 100 * (EMA(R,42) / EMA(V,42));
VZO30.Name="VZO30";
FormulaData VZO35 = 100 * (EMA(R,49) / EMA(V,49));
VZO35.Name="VZO35";
FormulaData VZO40 = 100 * (EMA(R,56) / EMA(V,56));
VZO40.Name="VZO40";
FormulaData VZO45 = 100 * (EMA(R,63) / EMA(V,63));
VZO45.Name="VZO45";
FormulaData VZO50 = 100 * (EMA(R,70) / EMA(V,70));
VZO50.Name="VZO50";
// A ratio of exactly zero counts as 1, because the test is greater than or equal to zero.
FormulaData A5 = IF(VZO5 >= 0, 1, 0);
A5.Name="A5";
FormulaData A10 = IF(VZO10 >= 0, 1, 0);
A10.Name="A10";
FormulaData A15 = IF(VZO15 >= 0, 1, 0);
A15.Name="A15";
FormulaData A20 = IF(VZO20 >= 0, 1, 0);
A20.Name="A20";
FormulaData A25 = IF(VZO25 >= 0, 1, 0);
A25.Name="A25";
FormulaData A30 = IF(VZO30 >= 0, 1, 0);
A30.Name="A30";
FormulaData A35 = IF(VZO35 >= 0, 1, 0);
A35.Name="A35";
FormulaData A40 = IF(VZO40 >= 0, 1, 0);
A40.Name="A40";
FormulaData A45 = IF(VZO45 >= 0, 1, 0);
A45.Name="A45";
FormulaData A50 = IF(VZO50 >= 0, 1, 0);
A50.Name="A50";
// Each flag adds 10, so the score is a multiple of 10 from 0 to 100; seven nonnegative ratios give
// 70.
FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total,3);
TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
// Only Event is placed in the returned package, while Total and TotalA are named and styled as its
// inputs.
FormulaData Event = CROSSBELOW(Total,TotalA);
Event.Name="Event";
			Event.SetAttrs("ColorRed");

		return new FormulaPackage(new FormulaData[]{ Event },"");
	}
	public override string LongName {
	get { return "Event"; } }
	public override string Description {
	get { return ""; } }
}
}
