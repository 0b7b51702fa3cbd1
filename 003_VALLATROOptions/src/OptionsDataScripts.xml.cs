/*
 * Computes an expected-move band around the underlying for the nearest options expiration, on
 * daily or longer bars. Run reads implied volatility and days to expiration for the first two
 * expirations. When the first expiration has DTE 0 it uses the second one instead. It scales
 * volatility by the square root of the year fraction and turns it into dollar up and down moves
 * from the underlying mark. Markers are drawn on the zero line on bars with one day left to
 * expiration.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class EMNEXT:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	public EMNEXT()  
        {	
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        // The source volatility is divided by 100, so a value of 30 becomes 0.30 before it goes
        // into EXP.
        var IV1 = ER_EXTRA_DATA("IVN1") / 100 ; IV1.Name = "IV1";
        var IV2 = ER_EXTRA_DATA("IVN2") / 100 ; IV2.Name = "IV2";
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTE1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTE2";
        var MARK = ER_EXTRA_DATA("UNDERLYING_MARK") ; MARK.Name = "MARK"; MARK.SetAttrs("norender");
        // IV and DTE test the same condition, DTE1 == 0, so both switch to the second expiration
        // together and always describe the same expiration.
        var IV = IF(DTE1 == 0, IV2, IV1) ; IV.Name = "IV"; IV.SetAttrs("norender");
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE"; DTE.SetAttrs("norender");
        FormulaData DAYSINYEAR = 365 ; DAYSINYEAR.Name = "DAYSINYEAR";
        var TF = SQRT(DTE/ DAYSINYEAR);  TF.Name="TF";
        // Example: MARK 100, IV 0.30 and DTE 30 give TF = sqrt(30/365) ≈ 0.287 and EXP(0.086) ≈
        // 1.090, so EM_UP ≈ 8.98. The same inputs give EM_DN ≈ -8.24, which is smaller in size
        // because the band is exponential, not symmetric.
        var EM_UP = MARK*(EXP(IV*TF)-1 ); EM_UP.Name = "EM_UP" ; EM_UP.SetAttrs( "colorblue");
        var EM_DN = MARK*(EXP(-IV*TF)-1 ); EM_DN.Name = "EM_DN" ; EM_DN.SetAttrs( "colorblue");
        var COND = DTE == 1 ; COND.Name = "COND";
        FormulaData ZEROLINE = 0 ; ZEROLINE.Name = "ZEROLINE";
        // Two triangles at value 0 mark the bars where DTE equals 1. The two calls differ only in
        // the boolean argument and the shape name, giving an up and a down triangle.
        var SHP1 = DRAWSHAPE(COND,SERIES(0),1,true,0,"TRIANGLEUP",1,"#50FF0000","#50FF0000");
        var SHP2 = DRAWSHAPE(COND,SERIES(0),1,false,0,"TRIANGLEDN",1,"#50FF0000","#50FF0000");
        SETTEXTVISIBLE( ZEROLINE,false);
		return new FormulaPackage(
							     
										new FormulaData[] {
										    MARK,IV,DTE,EM_UP,EM_DN, ZEROLINE,SHP1,SHP2 }, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Expected Move at next options expiration";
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
