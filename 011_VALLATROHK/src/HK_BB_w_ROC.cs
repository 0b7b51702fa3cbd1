/*
 * Builds a band around the N-bar average close, P population deviations of the N-bar percent
 * change wide, then shades zones cut at 30, 50 and 70 percent of its height.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_BB_w_ROC : FormulaBase
{
	public HK_BB_w_ROC()
	{
		AddParam("N","21","0","100","",FormulaParamType.Int);
		AddParam("P","2","0.01","10","",FormulaParamType.Int);
	}
	public double N;
	public double P;
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		// ROC is the percent change over N bars: a close of 110 against 100 N bars back gives 10.
		var ROC = (CLOSE-REF(CLOSE,N))/REF(CLOSE,N)*(FormulaData)100;ROC.Name = "ROC";
		var MID = MA(CLOSE,N);MID.Name = "MID";
		MID.SetAttrs("width2,ColorBlack");
		var HH = MID+(FormulaData)P*STDP(ROC,N);HH.Name = "HH";
		HH.SetAttrs("width2,ColorBlack");
		var LL = MID-(FormulaData)P*STDP(ROC,N);LL.Name = "LL";
		LL.SetAttrs("width2,ColorBlack");
		// A3, A5 and A7 sit at fixed fractions of Height above LL; with LL at 90 and HH at 110,
		// Height is 20, A3 is 96 and A7 is 104.
		var Height = HH-LL;Height.Name = "Height";
		var A3 = LL+Height*(FormulaData)0.3;A3.Name = "A3";
		A3.SetAttrs("Width2,ColorGreen");
		var A5 = LL+Height*(FormulaData)0.5;A5.Name = "A5";
		A5.SetAttrs("Width3,ColorBlack");
		var A7 = LL+Height*(FormulaData)0.7;A7.Name = "A7";
		A7.SetAttrs("Width2,ColorGreen");
		var r1 = FILLRGN((FormulaData)1,HH,A7);
		r1.SetAttrs("ExtendLR,Brush#407FFF00");
		var r2 = FILLRGN((FormulaData)1,A3,A7);
		r2.SetAttrs("ExtendLR,Brush#30FFFF00");
		var r3 = FILLRGN((FormulaData)1,A3,LL);
		r3.SetAttrs("ExtendLR,Brush#30FF0000");
		// These lines still draw but have their text labels hidden.
		SETTEXTVISIBLE(HH,false);
		SETTEXTVISIBLE(LL,false);
		SETTEXTVISIBLE(A3,false);
		SETTEXTVISIBLE(A5,false);
		SETTEXTVISIBLE(A7,false);
		return new FormulaPackage(new[]{ROC,MID,HH,LL,A5,r1,r2,r3,} ,"");
	}
	public override string LongName => "Price";
	public override string Description => "";
}
}
