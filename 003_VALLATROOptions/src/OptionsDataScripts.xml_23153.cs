/*
 * Plots the next at-the-money straddle price in dollars. It draws a gray continuous line, a dot
 * and a blue line filtered by parameter N, and a black text clone of the unfiltered price. N = 0
 * shows every bar in the filtered series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class ATMSNEXT_PRICE:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	
	public double N;	
	public ATMSNEXT_PRICE()  
        {	AddParam("N","0","0","10000", "",FormulaParamType.INT);
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
		var ATMS = ER_EXTRA_DATA("ATMS_N1") ; ATMS.Name = "ATMS"; ATMS.SetAttrs("colorlightgray");
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTEN1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTEN2";
        
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE";
        
        // When N is not 0, a bar keeps ATMS only if the fallback DTE equals N, and every other bar
        // becomes NaN. The price itself always comes from ATMS_N1.
        var VAL =IF(N == 0,ATMS,IF(DTE == N,ATMS,NaN));VAL.Name="VAL";
        var VALDOT = VAL.CLONE; VALDOT.Name = "DOT"; VALDOT.SetAttrs("pointdot,colordarkblue");
        var VALLINE = VAL.CLONE; VALLINE.Name="LINE"; VALLINE.SetAttrs("colorblue");
       
        // The name is cleared before VALCONT is cloned from ATMS, and ATMS's own text is hidden
        // below, so only the clone shows the value as text.
        SETNAME(ATMS,"");
        var VALCONT= ATMS.CLONE; VALCONT.SetAttrs("colorblack,text");
        
        SETTEXTVISIBLE(VALLINE,false); SETTEXTVISIBLE(VALDOT,false); SETTEXTVISIBLE(ATMS,false); 
		return new FormulaPackage(
							     
										new FormulaData[] {
										    ATMS,VALDOT,VALLINE,VALCONT}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Next ATM Straddle Price";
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
