
/*
 * Builds R, the ten EMA ratios at periods 8 to 80, their 0 or 1 flags and the 0 to 100 score, in
 * the same way as the 8 to 80 sibling formula. The returned Event compares the score with the
 * fixed level 50 rather than with its moving average. TotalA is still computed and styled, but
 * Event does not read it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_VZO_8_Thru_80_XA50 : FormulaBase
{
	public HK_Oracle_Bands_VZO_8_Thru_80_XA50() : base() {}

	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;

// R is V when C exceeds REF(C,1) and -V in every other case, including an unchanged C.
FormulaData R = IF(C > REF(C,1),V,-V);
R.Name="R";
// Each of the ten periods is a multiple of 8, and the same period is applied to both EMA(R) and
// EMA(V).
FormulaData VZO5 = 100 * (EMA(R,8) / EMA(V,8));
VZO5.Name="VZO5";
FormulaData VZO10 = 100 * (EMA(R,16) / EMA(V,16));
VZO10.Name="VZO10";
FormulaData VZO15 = 100 * (EMA(R,24) / EMA(V,24));
VZO15.Name="VZO15";
FormulaData VZO20 = 100 * (EMA(R,32) / EMA(V,32));
VZO20.Name="VZO20";
FormulaData VZO25 = 100 * (EMA(R,40) / EMA(V,40));
VZO25.Name="VZO25";
FormulaData VZO30 = 100 * (EMA(R,48) / EMA(V,48));
VZO30.Name="VZO30";
FormulaData VZO35 = 100 * (EMA(R,56) / EMA(V,56));
VZO35.Name="VZO35";
FormulaData VZO40 = 100 * (EMA(R,64) / EMA(V,64));
VZO40.Name="VZO40";
FormulaData VZO45 = 100 * (EMA(R,72) / EMA(V,72));
VZO45.Name="VZO45";
FormulaData VZO50 = 100 * (EMA(R,80) / EMA(V,80));
VZO50.Name="VZO50";
// Each flag is 1 for a ratio of zero or more and 0 below zero.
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
// Because every flag is worth 10, the score lands on exactly 50 when five of the ten flags are 1.
FormulaData Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total,3);
TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
// The crossing is tested against the constant 50, so TotalA plays no part in the single series
// returned.
FormulaData Event = CROSSABOVE(Total,50);
Event.Name="Event";
			Event.SetAttrs("ColorGreen");

		return new FormulaPackage(new FormulaData[]{ Event },"");
	}
	public override string LongName {
	get { return "Event"; } }
	public override string Description {
	get { return ""; } }
}
}
