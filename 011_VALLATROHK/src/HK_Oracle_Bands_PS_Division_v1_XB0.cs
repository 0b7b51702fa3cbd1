/*
 * Reduces the SLOPELR(C,N)/C trend test to one Event series: Long holds where A was met more
 * recently than B, AB maps Long to 1 or 0, and Event is CROSS(0.5,AB).
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_XB0: FormulaBase
	{
		public double N;
		
		public HK_Oracle_Bands_PS_Division_v1_XB0(): base()
		{
			// N is registered as a Double parameter with the strings "5", "2" and "100"; Run uses
			// N for both the SLOPELR period and the MA length.
			base.AddParam("N","5","2","100","",FormulaParamType.Double);
		}




public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
	base.DataProvider=DP;
  FormulaData X=SLOPELR(C,N)/C; X.Name="Var";
  FormulaData A= X>MA(X,N); A.Name="A";
  FormulaData B= X<MA(X,N); B.Name="B";
  FormulaData Long= BARSSINCE(A)<BARSSINCE(B); Long.Name="Long"; Long.SetAttrs("ColorGreen");
  FormulaData AB= IF(Long,1,0); AB.Name="AB";
  // The arguments come in the order 0.5, then AB; because AB takes only 0 or 1, any crossing of
  // 0.5 comes from Long changing.
  FormulaData Event= CROSS(0.5,AB); Event.Name="Event";
return new FormulaPackage(
new FormulaData[]{Event},
 "");
}


public override string LongName
{
get
{
return "Event";
}
}


public override string Description
{
get
{
return "";
}
}
	}
}
