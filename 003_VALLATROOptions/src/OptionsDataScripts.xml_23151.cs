/*
 * Shows the implied volatility of the nearest expiration that is not expiring on the current bar.
 * It draws a continuous light gray line and a filtered series. Parameter N chooses which bars the
 * filtered series keeps: 0 keeps every bar, and any other value keeps only bars whose DTE equals
 * N, with NaN elsewhere. The continuous series is cloned into a black text value, and the filtered
 * one is cloned into a dot and a gray line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;



namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class IVNEXT:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
	
	public double N;
		
	public IVNEXT()  
        {	AddParam("N","0","0","10000", "",FormulaParamType.INT);
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        var IV1 = ER_EXTRA_DATA("IVN1") / 100 ; IV1.Name = "IVN1";
        var IV2 = ER_EXTRA_DATA("IVN2") / 100 ; IV2.Name = "IVN2";
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTEN1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTEN2";
        
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE";
        var CONT = IF(DTE1 == 0,IV2,IV1); CONT.Name = "CONT"; CONT.SetAttrs("colorlightgray");SETNAME(CONT,"");         
        var VALCONT = CONT.CLONE; VALCONT.SetAttrs("colorblack,text");
        // Example: with N = 7, a bar with DTE 7 keeps its IV and a bar with DTE 6 gets NaN, so
        // only the points seven days before an expiration are drawn. With N = 0, VAL equals CONT
        // on every bar.
        var VAL =IF(N == 0,CONT,IF(DTE == N,CONT,NaN));VAL.Name="VAL";
        var VALDOT = VAL.CLONE; VALDOT.Name = "DOT"; VALDOT.SetAttrs("pointdot,colorblack");
        var VALLINE = VAL.CLONE; VALLINE.Name="LINE"; VALLINE.SetAttrs("colorgray");
        SETTEXTVISIBLE(VALLINE,false);SETTEXTVISIBLE(VALDOT,false); SETTEXTVISIBLE(CONT,false);
        
        
		return new FormulaPackage(
							     
										new FormulaData[] {
										    CONT, VALCONT,VALDOT,VALLINE}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Implied Volatility of Next Expiration";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Implied volatility indicated by the next options expiration. Ignores expirations where DTE = 0";
			}
		}

	
	}
}
