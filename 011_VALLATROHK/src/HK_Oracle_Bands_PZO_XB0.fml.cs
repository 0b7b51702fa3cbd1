/*
 * Builds the same signed-close oscillator with EMA length N as the XA0 formula, but passes zero
 * first and the oscillator second to CROSS, the reverse of that formula's argument order.
 */
using VALLATRO.HK;using JalveVel.Edge.Scripting;using JalveVel.Edge;using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK{[UserCategory("HK")]
public   class HK_Oracle_Bands_PZO_XB0 : FormulaBase
{
	public double N ;
	public HK_Oracle_Bands_PZO_XB0()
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
		var Event= CROSS( 0, PZO);
		Event.Name= @"Event"; 
		return  new FormulaPackage(new FormulaData[]{Event},"");
	}
	public override string LongName { get { return @"Event";} }
	public override string Description { get { return @"";} }}}
