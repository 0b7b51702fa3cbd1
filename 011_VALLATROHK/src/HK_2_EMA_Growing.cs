/*
 * Scores each bar by the slope of two closing-price EMAs and plots their summed direction, shaded
 * above and below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
public class HK_2_EMA_Growing : FormulaBase
{
	public HK_2_EMA_Growing()
	{
		AddParam("N1","8","0","100","",FormulaParamType.Int);
		AddParam("N2","20","0","100","",FormulaParamType.Int);
	}
	public double N1;
	public double N2;
	public override FormulaPackage Run(IDataProvider DP)
	{
		DataProvider = DP;
		var MA1 = EMA(CLOSE,N1);MA1.Name = "MA1";
		MA1.SetAttrs("Width2,ColorBlue");
		var MA2 = EMA(CLOSE,N2);MA2.Name = "MA2";
		MA2.SetAttrs("Width2,ColorRed");
		// CD1 is +1 when MA1 has not fallen since the previous bar and -1 when it has, so a flat
		// EMA counts as rising.
		var CD1 = IF(MA1>=REF(MA1,1),1,IF(MA1<REF(MA1,1),-1,0));CD1.Name = "CD1";
		var CD2 = IF(MA2>=REF(MA2,1),1,IF(MA2<REF(MA2,1),-1,0));CD2.Name = "CD2";
		// Comb takes only -2, 0 or 2; for example, MA1 rising and MA2 falling gives 1 + -1 = 0,
		// which neither fill below shades.
		var Comb = CD1+CD2;Comb.Name = "Comb";
		Comb.SetAttrs("Width2,ColorBlack");
		var r1 = FILLRGN(Comb>(FormulaData)0,Comb,0);
		r1.SetAttrs("Brush#300000FF");
		var r2 = FILLRGN(Comb<(FormulaData)0,Comb,0);
		r2.SetAttrs("Brush#50FF0000");
		return new FormulaPackage(new[]{Comb,r1,r2,} ,"");
	}
	public override string LongName => "Binary";
	public override string Description => "";
}
}
