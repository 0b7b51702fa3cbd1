/*
 * Plots short and long simple moving averages of the closes of two symbols chosen by parameter and
 * shades the gap within each pair. It also marks where both averages of the first symbol stay
 * above 1, or both of the second stay below 1, against a reference line at 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Total_Call_vs_Put_Ratio : FormulaBase
{
	public HK_Total_Call_vs_Put_Ratio()
	{
		AddParam("Sym1","$PCP","","","",FormulaParamType.Symbol);
		AddParam("Sym2","$CPC","","","",FormulaParamType.Symbol);
		AddParam("N","21","1","100","",FormulaParamType.Int);
		AddParam("N2","5","0","100","",FormulaParamType.Int);
	}
	public double N;
	public double N2;
	public string SYM1 ="";
	public string SYM2 ="";
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		// N2 is the short window and N the long one, so with defaults A and B average 5 bars and
		// A2 and B2 average 21.
		var A = SMA(FML(SYM1,"C"),N2);
		A.Name = "A";
		A.SetAttrs("width2,ColorCyan");
		var B = SMA(FML(SYM2,"C"),N2);
		B.Name = "B";
		B.SetAttrs("Width2,ColorMagenta");
		var A2 = SMA(FML(SYM1,"C"),N);
		A2.Name = "A2";
		A2.SetAttrs("width3,ColorBlue");
		var B2 = SMA(FML(SYM2,"C"),N);
		B2.Name = "B2";
		B2.SetAttrs("Width3,ColorRed");
		var mx1 = MAX(A,A2);mx1.Name = "mx1";
		var mn1 = MIN(A,A2);mn1.Name = "mn1";
		var mx2 = MAX(B,B2);mx2.Name = "mx2";
		var mn2 = MIN(B,B2);mn2.Name = "mn2";
		// r1 and r2 shade the gap between A and A2 on whichever side A lies, so together they
		// cover every bar where the two differ.
		var r1 = FILLRGN(A>A2,A,A2);
		r1.SetAttrs("Brush#150000FF");
		var r2 = FILLRGN(A<A2,A,A2);
		r2.SetAttrs("Brush#150000FF");
		// mn1 above 1 means both SYM1 averages exceed 1; mx2 below 1 means both SYM2 averages are
		// under 1.
		var r3 = FILLRGN(mn1>(FormulaData)1,mn1,1);
		r3.SetAttrs("Brush#450000FF");
		var r4 = FILLRGN(mx2<(FormulaData)1,mx2,1);
		r4.SetAttrs("Brush#45FF0000");
		var r5 = FILLRGN(B>B2,B,B2);
		r5.SetAttrs("Brush#15FF0000");
		var r6 = FILLRGN(B<B2,B,B2);
		r6.SetAttrs("Brush#15FF0000");
		// One is a constant series drawn as the reference line at 1 that r3 and r4 fill against.
		var One = (FormulaData)1;One.Name = "One";
		One.SetAttrs("width2,ColorBlack");
		SETTEXTVISIBLE(A,false);
		SETTEXTVISIBLE(B,false);
		SETTEXTVISIBLE(A2,false);
		SETTEXTVISIBLE(B2,false);
		SETTEXTVISIBLE(One,false);
		return new FormulaPackage(new[]{A,B,A2,B2,r1,r2,r3,r4,r5,r6,One,} ,"");
	}
	public override string LongName => "MB";
	public override string Description => "";
}
}
