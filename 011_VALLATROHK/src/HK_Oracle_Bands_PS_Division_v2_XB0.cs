/*
 * Emits one Event series from a single window N: SLOPELR(C, N) / C is compared with MA of itself
 * over 10, reduced to 0 or 1 and tested with CROSS.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]public class HK_Oracle_Bands_PS_Division_v2_XB0 : FormulaBase
{
    public double N	;
	/// <summary>
	/// Registers N as a Double parameter with the values 5, 2 and 100; the field N feeds the
	/// SLOPELR window in Run.
	/// </summary>
	public HK_Oracle_Bands_PS_Division_v2_XB0():base() 
	{   	AddParam("N", "5", "2", "100", "", FormulaParamType.Double); 
					}

    public override FormulaPackage Run(IDataProvider DP)
	{
		// CROSS takes 0.5 first and AB second, the reverse of XA0, so it tests the opposite step:
		// AB falling from 1 to 0.
		DataProvider = DP;    			FormulaData __Var = ((SLOPELR(C,N))/C) ; __Var.Name = "Var"; 			FormulaData __A = (__Var > MA(__Var, 10)) ; __A.Name = "A"; 			FormulaData __B = (__Var < MA(__Var, 10)) ; __B.Name = "B"; 			FormulaData __Long = BARSSINCE( __A) < BARSSINCE( __B) ; __Long.Name = "Long"; __Long.SetAttrs("ColorGreen"); 			FormulaData __AB = IF(__Long,1,0) ; __AB.Name = "AB"; 			FormulaData __Event = CROSS(0.5,__AB) ; __Event.Name = "Event"; 
		return new FormulaPackage(new FormulaData[] {__Event}, "");
	}
						public override string LongName {get {return  "Event";}}
			public override string Description {get {return  "";}}   
				}
}
