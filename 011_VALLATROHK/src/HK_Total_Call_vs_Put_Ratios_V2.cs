/*
 * Plots simple moving averages of each bar's fractional change in close for two symbols chosen by
 * parameter, over a long and a short window, and shades the long averages against zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_Total_Call_vs_Put_Ratios_V2 : FormulaBase
{
	public HK_Total_Call_vs_Put_Ratios_V2()
	{
		AddParam("Sym1","$PCP","","","",FormulaParamType.Symbol);
		AddParam("Sym2","$CPC","","","",FormulaParamType.Symbol);
		AddParam("N1","5","1","100","",FormulaParamType.Int);
		AddParam("N2","21","0","100","",FormulaParamType.Int);
	}
	public double N1;
	public double N2;
	public string SYM1 ="";
	public string SYM2 ="";
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		var A = FML(SYM1, "C");
		A.Name = "A";
		A.SetAttrs("width3,ColorBlue");
		var B = FML(SYM2, "C");
		B.Name = "B";
		B.SetAttrs("Width3,ColorRed");
		var Zero = (FormulaData)0;
		Zero.Name = "Z";
		Zero.SetAttrs("ColorBlack");
		// (A-REF(A,1))/REF(A,1) is the one-bar fractional change; a close going from 0.80 to 0.84
		// gives 0.05, and O1 averages such values over N2 bars.
		var O1 = SMA((A-REF(A,1))/REF(A,1),N2);
		O1.Name = "O1";
		O1.SetAttrs("Width3,Width3,ColorBlue");
		var O2 = SMA((B-REF(B,1))/REF(B,1),N2);
		O2.Name = "O2";
		O2.SetAttrs("Width3,Width3,ColorRed");
		// O21 and O22 repeat O1 and O2 with the shorter N1 window, by default 5 bars against 21.
		var O21 = SMA((A-REF(A,1))/REF(A,1),N1);
		O21.Name = "O21";
		O21.SetAttrs("Width3,Width3,ColorCyan");
		var O22 = SMA((B-REF(B,1))/REF(B,1),N1);
		O22.Name = "O22";
		O22.SetAttrs("Width3,Width3,ColorMagenta");
		SETTEXTVISIBLE(O1,false);
		SETTEXTVISIBLE(O2,false);
		SETTEXTVISIBLE(Zero,false);
		SETTEXTVISIBLE(O21,false);
		SETTEXTVISIBLE(O22,false);
		// r1 and r4 shade O1 to zero on either side, and r3 and r2 do the same for O2; a bar where
		// an average is exactly 0 is shaded by neither.
		var r1 = FILLRGN(O1 > (FormulaData)0,O1,0);
		r1.SetAttrs("Brush#200000FF");
		var r2 = FILLRGN(O2 < (FormulaData)0,O2,0);
		r2.SetAttrs("Brush#20FF0000");
		var r3 = FILLRGN(O2 > (FormulaData)0,O2,0);
		r3.SetAttrs("Brush#20FF0000");
		var r4 = FILLRGN(O1 < (FormulaData)0,O1,0);
		r4.SetAttrs("Brush#200000FF");
		// A and B are not returned, so only the change averages, the zero line and the fills are
		// drawn.
		return new FormulaPackage(new[]{Zero,O1,O2,O21,O22,r1,r2,r3,r4,} ,"");
	}
	public override string LongName => "MB";
	public override string Description => "";
}
}
