/*
 * Emits one Event series from a single window N: SLOPELR(C, N) / C is set against MA of itself
 * over 10, reduced to 0 or 1 and tested with CROSS against 0.5.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]public class HK_Oracle_Bands_PS_Division_v2_XA0 : FormulaBase
{
    public double N	;
	/// <summary>
	/// Registers N as a Double parameter with the values 5, 2 and 100; Run reads the field N as the
	/// SLOPELR window.
	/// </summary>
	public HK_Oracle_Bands_PS_Division_v2_XA0():base() 
	{   	AddParam("N", "5", "2", "100", "", FormulaParamType.Double); 
					}

    public override FormulaPackage Run(IDataProvider DP)
	{
		// IF maps Long to exactly 1 or 0, so 0.5 lies between the two states; a step of AB from 0
		// to 1 passes it going up.
		DataProvider = DP;    			FormulaData __Var = ((SLOPELR(C,N))/C) ; __Var.Name = "Var"; 			FormulaData __A = (__Var > MA(__Var, 10)) ; __A.Name = "A"; 			FormulaData __B = (__Var < MA(__Var, 10)) ; __B.Name = "B"; 			FormulaData __Long = BARSSINCE( __A) < BARSSINCE( __B) ; __Long.Name = "Long"; __Long.SetAttrs("ColorGreen"); 			FormulaData __AB = IF(__Long,1,0) ; __AB.Name = "AB"; 			FormulaData __Event = CROSS(__AB,0.5) ; __Event.Name = "Event"; 
		return new FormulaPackage(new FormulaData[] {__Event}, "");
	}
						public override string LongName {get {return  "Event";}}
			public override string Description {get {return  "";}}   
				}
}
