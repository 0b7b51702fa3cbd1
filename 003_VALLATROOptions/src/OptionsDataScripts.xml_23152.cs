/*
 * Expresses the price of the next at-the-money straddle as a percentage of the underlying mark. It
 * uses the same N filter and clone layout as the next-expiration IV script. The fallback DTE is
 * used only in the filter test, and the straddle price is always read from ATMS_N1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class ATMSNEXT_PRICE_PCT:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
	
	public double N;
		
	public ATMSNEXT_PRICE_PCT()  
        {	AddParam("N","0","0","10000", "",FormulaParamType.INT);
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
		var MARK = ER_EXTRA_DATA("UNDERLYING_MARK") ; MARK.Name = "MARK";
        var ATMS = ER_EXTRA_DATA("ATMS_N1") ; ATMS.Name = "ATMS";
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTEN1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTEN2";
        
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE";
        // Example: a straddle priced 5 on a mark of 100 gives CONT = 5, meaning the straddle costs
        // 5% of the underlying.
        var CONT = 100 *ATMS/MARK; CONT.Name = "CONT"; CONT.SetAttrs("colorlightgray");
        // With N = 0 every bar is kept. Otherwise a bar keeps CONT only when the fallback DTE
        // equals N, and every other bar becomes NaN.
        var VAL =IF(N == 0,CONT,IF(DTE == N,CONT,NaN));VAL.Name="VAL";
        var VALDOT = VAL.CLONE; VALDOT.Name = "DOT"; VALDOT.SetAttrs("pointdot,colordarkred");
        var VALLINE = VAL.CLONE; VALLINE.Name="LINE"; VALLINE.SetAttrs("colorred");
        // The name is cleared before VALCONT is cloned from CONT.
        SETNAME(CONT,"");
        var VALCONT = CONT.CLONE; VALCONT.SetAttrs("colorblack,text");
        SETTEXTVISIBLE(VALLINE,false);SETTEXTVISIBLE(VALDOT,false); SETTEXTVISIBLE(CONT,false);
        
        
        
		return new FormulaPackage(
							     
										new FormulaData[] {
										    CONT, VALDOT,VALLINE,VALCONT}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Next ATM Straddle Price as % of Underlying";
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
