/*
 * Adds up the one-day percent changes of the next at-the-money straddle and smooths the running
 * sum with a moving average. With DTE_FILTER set to 0, every day's change counts. Otherwise only
 * days whose previous bar had DTE equal to DTE_FILTER contribute, and all other days are NaN.
 * N_PERIOD sets the SUM window and MA_PERIOD the averaging length.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class ATMSNEXT_BUY_SUM_PCT:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	
	public double N_PERIOD;	
	public double MA_PERIOD;
	public double DTE_FILTER;

	public ATMSNEXT_BUY_SUM_PCT()  
        {	
            // N_PERIOD and DTE_FILTER both default to 0, and MA_PERIOD defaults to 10 with a
            // minimum of 1.
            AddParam("N_PERIOD","0","0","10000", "",FormulaParamType.INT);
            AddParam("MA_PERIOD","10","1","10000", "",FormulaParamType.INT);
            AddParam("DTE_FILTER","0","0","10000", "",FormulaParamType.INT);
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        var RET = ER_EXTRA_DATA("ATMS_PCTCHG");RET.Name="ATMSPCT";
        var DTE1 = ER_EXTRA_DATA("DTEN1") ;DTE1.Name = "DTEN1" ;
        var DTE2 = ER_EXTRA_DATA("DTEN2") ; DTE2.Name = "DTEN2";
        
        var DTE = IF(DTE1 == 0, DTE2, DTE1) ; DTE.Name = "DTE";
        
        // The test uses REF(DTE,1), the previous bar's DTE, so the filter matches on the DTE at
        // the start of each one-day change. Example: with DTE_FILTER 5, today's change counts only
        // if yesterday's DTE was 5.
        var STRDL = IF(REF(DTE,1) == DTE_FILTER, RET, NaN); STRDL.Name = "STRDL"; STRDL.SetAttrs("colorstick");

        var CONT = IF( DTE_FILTER == 0, RET, STRDL); CONT.Name = "CONT" ;CONT.SetAttrs( "colorstick");

        // N_PERIOD is passed to SUM unchanged, and MA_PERIOD then averages that sum.
        var SN = SUM(CONT,N_PERIOD);SN.Name= "SUM_N"; SN.SetAttrs("width2,colorblue");
        var MAM = MA(SN,MA_PERIOD); MAM.Name = "MA_M"; MAM.SetAttrs("width2,colorred");
		return new FormulaPackage(
							     
										new FormulaData[] {
										    SN,MAM}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Next ATM Straddle Sum of all 1 day  % Gains";
			}
		}
		
		public override string Description
		{
			get
			{
				return "Mimics trading every day with a fixed amount regardless of prior days gains or losses.";
			}
		}

	
	}
}
