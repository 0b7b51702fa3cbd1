/*
 * Exports several related series: the next-expiration ATM straddle's one-bar percent change with
 * fills for its positive and negative bars, and nine lagged copies of that change. It also exports
 * the underlying mark with its one-bar percent change and nine lags of it, plus days to expiration
 * with ten lags. The lagged copies, the underlying mark and its changes carry the norender
 * attribute. Every series, drawn or hidden, goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    public class TMPL_NextATMStraddleBusters : FormulaBase
    {
        public TMPL_NextATMStraddleBusters()
        {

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
			
			// Uses the same ratio as the straddle percent-change indicator: the current P1_ATMS_N1
			// over the previous bar's ATMS_N1, minus 1.
			FormulaData PCTCHG = ATMSNT1_P1 / ATMSNT1_R1 - 1;
			PCTCHG.Name = "L0";
			
			SETHLINE(new double[]{-1,0,1});
			
			// Shades between PCTCHG and 0 on bars where the change is positive. The next fill does
			// the same for negative bars with a different brush.
			FormulaData Fill0 = FILLRGN((PCTCHG>0), PCTCHG, 0);
			Fill0.SetAttrs("Brush#20008000");
			
			FormulaData FillZ = FILLRGN((PCTCHG<0), PCTCHG, 0);
			FillZ.SetAttrs("Brush#20800000");
			
			// Lookback
			FormulaData R1 = REF(PCTCHG, 1);
			// Each Ln is PCTCHG shifted n bars back, so L0 through L9 together give the last ten
			// changes on every bar.
			R1.Name = "L1";
			R1.SetAttrs("norender");
			FormulaData R2 = REF(PCTCHG, 2);
			R2.Name = "L2";
			R2.SetAttrs("norender");
			FormulaData R3 = REF(PCTCHG, 3);
			R3.Name = "L3";
			R3.SetAttrs("norender");
			FormulaData R4 = REF(PCTCHG, 4);
			R4.Name = "L4";
			R4.SetAttrs("norender");
			FormulaData R5 = REF(PCTCHG, 5);
			R5.Name = "L5";
			R5.SetAttrs("norender");
			FormulaData R6 = REF(PCTCHG, 6);
			R6.Name = "L6";
			R6.SetAttrs("norender");
			FormulaData R7 = REF(PCTCHG, 7);
			R7.Name = "L7";
			R7.SetAttrs("norender");
			FormulaData R8 = REF(PCTCHG, 8);
			R8.Name = "L8";
			R8.SetAttrs("norender");
			FormulaData R9 = REF(PCTCHG, 9);
			R9.Name = "L9";
			R9.SetAttrs("norender");
			
			FormulaData UM = ER_EXTRA_DATA("UNDERLYING_MARK");
			UM.Name = "UM";
			UM.SetAttrs("norender");
			
			// One-bar change of the underlying mark; for example, 102 after 100 gives 0.02. PPC1
			// to PPC9 are this value shifted 1 to 9 bars.
			FormulaData PPC0rb = UM / REF(UM, 1) - 1;
			PPC0rb.Name = "PPC0";
			PPC0rb.SetAttrs("norender");
			
			FormulaData PPC1rb = REF(PPC0rb, 1);
			PPC1rb.Name = "PPC1";
			PPC1rb.SetAttrs(" norender");
			
			FormulaData PPC2rb = REF(PPC0rb, 2);
			PPC2rb.Name = "PPC2";
			PPC2rb.SetAttrs(" norender");
			
			FormulaData PPC3rb = REF(PPC0rb, 3);
			PPC3rb.Name = "PPC3";
			PPC3rb.SetAttrs(" norender");
			
			FormulaData PPC4rb = REF(PPC0rb, 4);
			PPC4rb.Name = "PPC4";
			PPC4rb.SetAttrs(" norender");
			
			FormulaData PPC5rb = REF(PPC0rb, 5);
			PPC5rb.Name = "PPC5";
			PPC5rb.SetAttrs(" norender");
			
			FormulaData PPC6rb = REF(PPC0rb, 6);
			PPC6rb.Name = "PPC6";
			PPC6rb.SetAttrs(" norender");
			
			FormulaData PPC7rb = REF(PPC0rb, 7);
			PPC7rb.Name = "PPC7";
			PPC7rb.SetAttrs(" norender");
			
			FormulaData PPC8rb = REF(PPC0rb, 8);
			PPC8rb.Name = "PPC8";
			PPC8rb.SetAttrs(" norender");
			
			FormulaData PPC9rb = REF(PPC0rb, 9);
			PPC9rb.Name = "PPC9";
			PPC9rb.SetAttrs(" norender");
			
			// DTE
			FormulaData DTEN1 = ER_EXTRA_DATA("DTEN1");
			DTEN1.Name = "DTEN1";
			FormulaData DTEN2 = ER_EXTRA_DATA("DTEN2");
			DTEN2.Name = "DTEN2";
			// Uses DTEN1 unless it is 0, in which case DTEN2 is used.
			FormulaData DTE = IF(DTEN1==0,DTEN2,DTEN1);
			DTE.Name = "DTE";
			
			// Each Dk is DTE shifted k+1 bars, one more than Lk, because each change Lk is
			// measured from the bar before it. D0 is therefore the DTE on the bar that L0 starts
			// from, and D9 is REF(DTE, 10).
			FormulaData D0 = REF(DTE, 1);
			D0.Name = "D0";
			D0.SetAttrs("norender");
			FormulaData D1 = REF(DTE, 2);
			D1.Name = "D1";
			D1.SetAttrs("norender");
			FormulaData D2 = REF(DTE, 3);
			D2.Name = "D2";
			D2.SetAttrs("norender");
			FormulaData D3 = REF(DTE, 4);
			D3.Name = "D3";
			D3.SetAttrs("norender");
			FormulaData D4 = REF(DTE, 5);
			D4.Name = "D4";
			D4.SetAttrs("norender");
			FormulaData D5 = REF(DTE, 6);
			D5.Name = "D5";
			D5.SetAttrs("norender");
			FormulaData D6 = REF(DTE, 7);
			D6.Name = "D6";
			D6.SetAttrs("norender");
			FormulaData D7 = REF(DTE, 8);
			D7.Name = "D7";
			D7.SetAttrs("norender");
			FormulaData D8 = REF(DTE, 9);
			D8.Name = "D8";
			D8.SetAttrs("norender");
			FormulaData D9 = REF(DTE, 10);
			D9.Name = "D9";
			D9.SetAttrs("norender");
			
            // Hidden series are returned alongside the drawn ones, so each named value exists in
            // the package even when it is not rendered.
            return new FormulaPackage(
                new FormulaData[] { ATMSNT1_R1, ATMSNT1_P1, PCTCHG, Fill0, FillZ, R1, R2, R3, R4, R5,
					R6, R7, R8, R9, 
					UM,
					PPC0rb, PPC1rb, PPC2rb, PPC3rb, PPC4rb, PPC5rb, PPC6rb, PPC7rb, PPC8rb, PPC9rb, 
					DTE, D0, D1, D2, D3, D4, D5, D6, D7, D8, D9}, "");
        }
        
        public override string LongName
        {
            get { return "Template script for Straddle Busters template"; }
        }
        
        public override string Description
        {
            get { return @""; }
        }
    }
}
