/*
 * Flags bars where one price-zone oscillator of user-chosen EMA length N, built from closes signed
 * by direction against the prior close, crosses zero, with CROSS given the oscillator first and
 * zero second.
 */
using VALLATRO.HK;using JalveVel.Edge.Scripting;using JalveVel.Edge;using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK{[UserCategory("HK")]
public   class HK_Oracle_Bands_PZO_XA0 : FormulaBase
{
	public double N ;
	public HK_Oracle_Bands_PZO_XA0()
	{ 
		AddParam("N", "3", "3", "100", @"", FormulaParamType.Length); 
	}
	public override FormulaPackage Run( IDataProvider DP)
	{ 
		DataProvider=DP; 
		var R= IF(C>REF(C,1), C, -( C));
		R.Name= @"R"; 
		var PZO= 100 * ( EMA( R, N) / EMA( C, N));
		PZO.Name= @"PZO"; 
		var Event= CROSS( PZO, 0);
		Event.Name= @"Event"; 
		return  new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get { return @"Event";} }
	public override string Description { get { return @"";} }}}
