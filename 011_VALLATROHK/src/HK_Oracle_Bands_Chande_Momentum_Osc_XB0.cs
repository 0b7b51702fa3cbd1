/*
 * Emits a signal where an N-bar Chande-style momentum ratio of close changes turns from zero or
 * positive to negative. It builds the same flag as the XA0 formula but tests the crossing in the
 * opposite direction.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_Chande_Momentum_Osc_XB0 : FormulaBase
	{
	/// <summary>
	/// Window length in bars, used by both sums in Run.
	/// </summary>
	public double N;
	public HK_Oracle_Bands_Chande_Momentum_Osc_XB0()
		{
		AddParam("N","5","2","100","",FormulaParamType.Normal);
		}

	public override FormulaPackage Run(IDataProvider DP)
		{
		DataProvider=DP;
		// Begin Embedded Formulas
		FormulaData inc=IF(C>REF(C,1),C-REF(C,1),0); inc.Name="inc";
		FormulaData dec=IF(REF(C,1)>C,REF(C,1)-C,0); dec.Name="dec";
		FormulaData sumInc=SUM(inc,N); sumInc.Name="sumInc";
		FormulaData sumDec=SUM(dec,N); sumDec.Name="sumDec";
		FormulaData B=IF(sumInc+sumDec==0,0,(sumInc-sumDec)/(sumInc+sumDec))*100; B.Name="B";
		FormulaData A=IF(B>=0,1,0); A.Name="A";
		// With 0.5 as the first argument, the crossing fires when A drops from 1 to 0, the reverse
		// of CROSS(A,0.5).
		FormulaData Event=CROSS(0.5,A); Event.Name="Event";
		
		return new FormulaPackage(new FormulaData[]{Event},"");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{ 
			get { return ""; }
		}

	}
}
