/*
 * Plots two Butterworth two-pole filters of each bar's open-close midpoint: A1 with period N1 and
 * A2 with period N2, both shifted back LB bars. The band between them is shaded blue where A1 is
 * above A2 and red where it is below. Where the two lines are equal, neither fill condition holds
 * and no shade is drawn. The lines match A1 and A2 in the DALDARA formula, which is also in this
 * category.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
    [UserCategory("HK")]
public class HK_2_Butterworth_2_Pole_AVG : FormulaBase
{
	public double N1;
	public double N2;
	public double LB;
	public HK_2_Butterworth_2_Pole_AVG()
	{
        base.AddParam("N1", "10", "3", "200", "", FormulaParamType.General);
        base.AddParam("N2", "20", "4", "250", "", FormulaParamType.General);
        base.AddParam("LB", "0", "0", "100", "", FormulaParamType.General);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        var A1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N1),LB); A1.Name="A1"; A1.SetAttrs("width2,ColorBlue");
        var A2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,N2),LB); A2.Name="A2"; A2.SetAttrs("width2,ColorRed");
        var F_1 = FILLRGN((A1>A2),A1,A2);
        F_1.SetAttrs("Brush#450000FF");
        var F_2 = FILLRGN((A1<A2),A1,A2);
        F_2.SetAttrs("Brush#45FF0000");
        SETTEXTVISIBLE(A1,false); SETTEXTVISIBLE(A2,false);
        
        FormulaData[] allPlots = { A1,A2,F_1,F_2 };

        return new FormulaPackage(allPlots, "");
    }
    public override string LongName
		{
			get
			{
				return "Plot on Price";
			}
		}
		public override string Description
		{
			get
			{
				return "A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorBlue;\nA2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorRed;";
			}
		}
}
}
