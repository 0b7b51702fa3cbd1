/*
 * Plots the one-bar percent change of the next-expiration ATM straddle, optionally limited to bars
 * whose previous-bar days-to-expiration equals DTE_FILTER, against fixed reference lines from -1
 * to 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    public class ATMSNEXT_PCTCHG : FormulaBase
    {
        public double DTE_FILTER;

        public ATMSNEXT_PCTCHG()
        {
			AddParam("DTE_FILTER", "0", "0", "10000", "", FormulaParamType.Normal);
        }
		
		public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");
			
			FormulaData ATMSNT1_R1 = REF(ER_EXTRA_DATA("ATMS_N1"), 1);
			ATMSNT1_R1.Name = "ATMSN1_R1";
			
			FormulaData ATMSNT1_P1 = ER_EXTRA_DATA("P1_ATMS_N1");
			ATMSNT1_P1.Name = "ATMSN1_P1";
			
			// Divides the current P1_ATMS_N1 by the previous bar's ATMS_N1 and subtracts 1. For
			// example, 5.00 against 4.00 gives 0.25, a 25% gain.
			FormulaData PCTCHG = ATMSNT1_P1 / ATMSNT1_R1 - 1;
			PCTCHG.Name = "PCTCHG";
			
			// DTE Filter
			FormulaData DTEN1 = ER_EXTRA_DATA("DTEN1");
			DTEN1.Name = "DTEN1";
			FormulaData DTEN2 = ER_EXTRA_DATA("DTEN2");
			DTEN2.Name = "DTEN2";
			FormulaData DTE = IF(DTEN1==0,DTEN2,DTEN1);
			DTE.Name = "DTE";
			FormulaData Strdl = IF(REF(DTE, 1) == DTE_FILTER, PCTCHG, double.NaN);
			Strdl.Name = "STRDL";
			Strdl.SetAttrs("colorstick");
			// A DTE_FILTER of 0 bypasses the NaN filter. Any other value keeps only bars whose
			// prior-bar DTE matches it.
			FormulaData Cont = IF((DTE_FILTER == 0), PCTCHG, Strdl);
			Cont.Name = "CONT";
			Cont.SetAttrs("colorstick");
			
			// Guide lines run in steps of 0.25 from -1 to 1, so each line marks 25 percentage
			// points of change.
			SETHLINE(new double[]{-1,-0.75,-0.5,-0.25,0,0.25,0.5,0.75,1});
			
            return new FormulaPackage(
                new FormulaData[] { Cont }, "");
        }
        
        public override string LongName
        {
            get { return "Next Expiration ATM Straddle % Change"; }
        }
        
        public override string Description
        {
            get { return @""; }
        }
    }
}
