/*
 * Sums the one-day dollar changes of the next at-the-money straddle over N bars and smooths that
 * sum with a moving average over MA_PERIOD bars. Each GAIN is P1_ATMS_N1 on the current bar minus
 * ATMS_N1 from one bar earlier.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
[UserCategory("Options")]
[PremiumScript]
[Timeframes( Expression = ">=D")]
public class ATMSNEXT_BUY_SUM:FormulaBase
{
   // BEGIN YOUR INDICATOR CALCULATIONS HERE ////
		
	
	public double N;	
	public double MA_PERIOD;

	public ATMSNEXT_BUY_SUM()  
        {	
            // N defaults to 22 and MA_PERIOD to 10. MA_PERIOD has a minimum of 1, while N may be
            // set to 0.
            AddParam("N","22","0","10000", "",FormulaParamType.INT);
            AddParam("MA_PERIOD","10","1","10000", "",FormulaParamType.INT);
		}
		
		
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		this.DataProvider = DP;
		PREMIUM();
		TIMEFRAMES(">=D");
        var N1 =  REF(ER_EXTRA_DATA("ATMS_N1"),1);N1.Name = "ATMSN1_R1";
        var P1 = ER_EXTRA_DATA("P1_ATMS_N1"); P1.Name = "ATMSN1_P1";
        // Example: yesterday's ATMS_N1 of 4.00 and today's P1_ATMS_N1 of 4.30 give a GAIN of 0.30.
        var GAIN = P1 - N1 ; GAIN.Name="GAIN";

        var SN = SUM(GAIN,N);SN.Name= "SUM_N";
        var MAM = MA(SN,MA_PERIOD); MAM.Name = "MA_M";
		return new FormulaPackage(
							     
										new FormulaData[] {
										    SN,MAM}, "");
		}										


	// END YOUR INDICATOR CALCULATIONS HERE //// 

		
		public override string LongName
		{
			get
			{
				return "Next ATM Straddle Sum of all 1 day $ Gains";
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
