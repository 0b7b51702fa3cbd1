/*
 * Gathers volatility statistics for an options template on daily or longer bars. Historical
 * volatility is built from daily percent changes and ranked over 252, 126, 63 and 22 bars. IV30,
 * scaled by 1/100, is ranked and averaged over the same four windows. A bucket series comes from
 * the BB_PctBBuckets formula. All fifteen results are returned in one package for the template to
 * read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class TMPL_OptionsIV_Vals : FormulaBase
    {
	    public double TRADINGDAYSPERYEAR;
        

		public TMPL_OptionsIV_Vals( )
        {
			AddParam( "TradingDaysPerYear", "252", "1", "10000", "" );
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");
			
			// Worked example: a close of 102 after 100 gives 0.02.
			FormulaData PCTCHG = (C - REF(C, 1)) / REF(C, 1);
			PCTCHG.Name = "PCTCHG";
			// STDP over 22 bars of daily changes is annualized by the square root of the
			// trading-day count. With the default 252, sqrt(252) is 15.87, so a daily deviation of
			// 0.01 becomes 0.159.
			FormulaData HV22 = STDP(PCTCHG, 22) * SQRT(TRADINGDAYSPERYEAR);
			HV22.Name = "HV22";
			
			FormulaData HVR252 = PCTRANK(HV22, 252);
			HVR252.Name = "HVR252";
			FormulaData HVR126 = PCTRANK(HV22, 126);
			HVR126.Name = "HVR126";
			FormulaData HVR63 = PCTRANK(HV22, 63);
			HVR63.Name = "HVR63";
			FormulaData HVR22 = PCTRANK(HV22, 22);
			HVR22.Name = "HVR22";
			
			// The division by 100 puts IV30 on the same fractional scale as HV22, so their ranks
			// and averages compare directly.
			FormulaData IV30 = ER_EXTRA_DATA("IV30") / 100;
			IV30.Name = "IV30";
			FormulaData PR252 = PCTRANK(IV30, 252);
			PR252.Name = "PR252";
			FormulaData PR126 = PCTRANK(IV30, 126);
			PR126.Name = "PR126";
			FormulaData PR63 = PCTRANK(IV30, 63);
			PR63.Name = "PR63";
			FormulaData PR22 = PCTRANK(IV30, 22);
			PR22.Name = "PR22";
			
			FormulaData AVG22 = MA(IV30, 22);
			AVG22.Name = "AVG22";
            FormulaData AVG63 = MA(IV30, 63);
            AVG63.Name = "AVG63";
			FormulaData AVG126 = MA(IV30, 126);
			AVG126.Name = "AVG126";
			FormulaData AVG252 = MA(IV30, 252);
			AVG252.Name = "AVG252";
			
			// DATA FOR TEMPLATES:
			FormulaData BN = FML( "BB_PctBBuckets()");
            BN.Name = "BN";

			return new FormulaPackage(
				new FormulaData[] { HV22, HVR252, HVR126, HVR63, HVR22, IV30, PR252, PR126, PR63, PR22, AVG22, AVG63, AVG126, AVG252, BN }, "" );
			
        }
        public override string LongName
        {
            get
            {
               return "";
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
