/*
 * Builds one Event series from ten trend tests on C, with SLOPELR windows of 8 through 80 in steps
 * of 8. Each ratio SLOPELR(C, window) / C is set against MA of itself over 10. BARSSINCE of the
 * "above" and "below" flags then decides each Long flag. The ten flags are summed into Total, and
 * Event uses CROSSBELOW of Total against TotalA, a series derived from Total, rather than a
 * constant level.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
/// <summary>
/// A FormulaBase subclass tagged with the HK category; its Run matches the XB50 class except for
/// what Total is crossed against.
/// </summary>
[UserCategoryAttribute("HK")]public class HK_Oracle_Bands_PS_Division_v2_8_Thru_80_XBS : FormulaBase
{
	/// <summary>
	/// Registers no parameters, so the window step of 8, the 10 used with MA and the 3 used for
	/// TotalA are fixed in code.
	/// </summary>
	public HK_Oracle_Bands_PS_Division_v2_8_Thru_80_XBS():base() 
	{   
					}

    /// <summary>
    /// DataProvider is set from DP before any series is built, and every intermediate series is a
    /// fresh local on each call.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
	{
		// A and B flags use strict > and <, so ties with MA(Var, 10) set neither flag, and a Long
		// flag stays false when both BARSSINCE counts match. Total sums the ten Long flags times
		// 10: with four set at 0 or 1 each, Total is 4 × 10 = 40. TotalA is MA(Total, 3), so
		// unlike the fixed 50 in XB50, the level Event tests against comes from Total's own
		// values. Changing the 3 therefore shifts when Event fires without touching the ten tests.
		DataProvider = DP;   			FormulaData __Var5 = ((SLOPELR(C,8))/C) ; __Var5.Name = "Var5"; 			FormulaData __A5 = (__Var5 > MA(__Var5, 10)) ; __A5.Name = "A5"; 			FormulaData __B5 = (__Var5 < MA(__Var5, 10)) ; __B5.Name = "B5"; 			FormulaData __Long5 = BARSSINCE( __A5) < BARSSINCE( __B5) ; __Long5.Name = "Long5"; __Long5.SetAttrs("ColorGreen"); 			FormulaData __Short5 = BARSSINCE( __A5) > BARSSINCE( __B5) ; __Short5.Name = "Short5"; __Short5.SetAttrs("ColorRed"); 			FormulaData __Var10 = ((SLOPELR(C,16))/C) ; __Var10.Name = "Var10"; 			FormulaData __A10 = (__Var10 > MA(__Var10, 10)) ; __A10.Name = "A10"; 			FormulaData __B10 = (__Var10 < MA(__Var10, 10)) ; __B10.Name = "B10"; 			FormulaData __Long10 = BARSSINCE( __A10) < BARSSINCE( __B10) ; __Long10.Name = "Long10"; __Long10.SetAttrs("ColorGreen"); 			FormulaData __Short10 = BARSSINCE( __A10) > BARSSINCE( __B10) ; __Short10.Name = "Short10"; __Short10.SetAttrs("ColorRed"); 			FormulaData __Var15 = ((SLOPELR(C,24))/C) ; __Var15.Name = "Var15"; 			FormulaData __A15 = (__Var15 > MA(__Var15, 10)) ; __A15.Name = "A15"; 			FormulaData __B15 = (__Var15 < MA(__Var15, 10)) ; __B15.Name = "B15"; 			FormulaData __Long15 = BARSSINCE( __A15) < BARSSINCE( __B15) ; __Long15.Name = "Long15"; __Long15.SetAttrs("ColorGreen"); 			FormulaData __Short15 = BARSSINCE( __A15) > BARSSINCE( __B15) ; __Short15.Name = "Short15"; __Short15.SetAttrs("ColorRed"); 			FormulaData __Var20 = ((SLOPELR(C,32))/C) ; __Var20.Name = "Var20"; 			FormulaData __A20 = (__Var20 > MA(__Var20, 10)) ; __A20.Name = "A20"; 			FormulaData __B20 = (__Var20 < MA(__Var20, 10)) ; __B20.Name = "B20"; 			FormulaData __Long20 = BARSSINCE( __A20) < BARSSINCE( __B20) ; __Long20.Name = "Long20"; __Long20.SetAttrs("ColorGreen"); 			FormulaData __Short20 = BARSSINCE( __A20) > BARSSINCE( __B20) ; __Short20.Name = "Short20"; __Short20.SetAttrs("ColorRed"); 			FormulaData __Var25 = ((SLOPELR(C,40))/C) ; __Var25.Name = "Var25"; 			FormulaData __A25 = (__Var25 > MA(__Var25, 10)) ; __A25.Name = "A25"; 			FormulaData __B25 = (__Var25 < MA(__Var25, 10)) ; __B25.Name = "B25"; 			FormulaData __Long25 = BARSSINCE( __A25) < BARSSINCE( __B25) ; __Long25.Name = "Long25"; __Long25.SetAttrs("ColorGreen"); 			FormulaData __Short25 = BARSSINCE( __A25) > BARSSINCE( __B25) ; __Short25.Name = "Short25"; __Short25.SetAttrs("ColorRed"); 			FormulaData __Var30 = ((SLOPELR(C,48))/C) ; __Var30.Name = "Var30"; 			FormulaData __A30 = (__Var30 > MA(__Var30, 10)) ; __A30.Name = "A30"; 			FormulaData __B30 = (__Var30 < MA(__Var30, 10)) ; __B30.Name = "B30"; 			FormulaData __Long30 = BARSSINCE( __A30) < BARSSINCE( __B30) ; __Long30.Name = "Long30"; __Long30.SetAttrs("ColorGreen"); 			FormulaData __Short30 = BARSSINCE( __A30) > BARSSINCE( __B30) ; __Short30.Name = "Short30"; __Short30.SetAttrs("ColorRed"); 			FormulaData __Var35 = ((SLOPELR(C,56))/C) ; __Var35.Name = "Var35"; 			FormulaData __A35 = (__Var35 > MA(__Var35, 10)) ; __A35.Name = "A35"; 			FormulaData __B35 = (__Var35 < MA(__Var35, 10)) ; __B35.Name = "B35"; 			FormulaData __Long35 = BARSSINCE( __A35) < BARSSINCE( __B35) ; __Long35.Name = "Long35"; __Long35.SetAttrs("ColorGreen"); 			FormulaData __Short35 = BARSSINCE( __A35) > BARSSINCE( __B35) ; __Short35.Name = "Short35"; __Short35.SetAttrs("ColorRed"); 			FormulaData __Var40 = ((SLOPELR(C,64))/C) ; __Var40.Name = "Var40"; 			FormulaData __A40 = (__Var40 > MA(__Var40, 10)) ; __A40.Name = "A40"; 			FormulaData __B40 = (__Var40 < MA(__Var40, 10)) ; __B40.Name = "B40"; 			FormulaData __Long40 = BARSSINCE( __A40) < BARSSINCE( __B40) ; __Long40.Name = "Long40"; __Long40.SetAttrs("ColorGreen"); 			FormulaData __Short40 = BARSSINCE( __A40) > BARSSINCE( __B40) ; __Short40.Name = "Short40"; __Short40.SetAttrs("ColorRed"); 			FormulaData __Var45 = ((SLOPELR(C,72))/C) ; __Var45.Name = "Var45"; 			FormulaData __A45 = (__Var45 > MA(__Var45, 10)) ; __A45.Name = "A45"; 			FormulaData __B45 = (__Var45 < MA(__Var45, 10)) ; __B45.Name = "B45"; 			FormulaData __Long45 = BARSSINCE( __A45) < BARSSINCE( __B45) ; __Long45.Name = "Long45"; __Long45.SetAttrs("ColorGreen"); 			FormulaData __Short45 = BARSSINCE( __A45) > BARSSINCE( __B45) ; __Short45.Name = "Short45"; __Short45.SetAttrs("ColorRed"); 			FormulaData __Var50 = ((SLOPELR(C,80))/C) ; __Var50.Name = "Var50"; 			FormulaData __A50 = (__Var50 > MA(__Var50, 10)) ; __A50.Name = "A50"; 			FormulaData __B50 = (__Var50 < MA(__Var50, 10)) ; __B50.Name = "B50"; 			FormulaData __Long50 = BARSSINCE( __A50) < BARSSINCE( __B50) ; __Long50.Name = "Long50"; __Long50.SetAttrs("ColorGreen"); 			FormulaData __Short50 = BARSSINCE( __A50) > BARSSINCE( __B50) ; __Short50.Name = "Short50"; __Short50.SetAttrs("ColorRed"); 			FormulaData __Total = ((__Long5+__Long10+__Long15+__Long20+__Long25+__Long30+__Long35+__Long40+__Long45+__Long50)*10) ; __Total.Name = "Total"; __Total.SetAttrs("Width2,ColorBlack"); 			FormulaData __TotalA = MA(__Total, 3) ; __TotalA.Name = "TotalA"; __TotalA.SetAttrs("Width2,ColorRed"); 			FormulaData __Event = CROSSBELOW(__Total,__TotalA) ; __Event.Name = "Event"; __Event.SetAttrs("ColorRed"); 
		// Only Event is returned; Total and TotalA are built as inputs to it and are not placed in
		// the package.
		return new FormulaPackage(new FormulaData[] {__Event}, "");
	}
						/// <summary>
						/// Returns "Event", matching the Name given to the single returned series.
						/// </summary>
						public override string LongName {get {return  "Event";}}
			public override string Description {get {return  "";}}   
				}
}
