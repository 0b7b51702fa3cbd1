/*
 * Builds values describing the expected move to the next options expiration. It takes IV and DTE
 * from the first expiration, or the second when the first has zero days left. From these it
 * derives up and down move amounts around the underlying mark, the change in mark BTE bars ahead,
 * and IV rank figures. Those series are then carried by VALUEWHENLASTSAME, and 15 series come
 * back, most marked norender.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class TMPL_ExpectedMoveNext_Vals : FormulaBase
	{
		public TMPL_ExpectedMoveNext_Vals()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData IV1 = ER_EXTRA_DATA("IVN1")/100;	IV1.Name = "IV1"; 
			FormulaData IV2 = ER_EXTRA_DATA("IVN2")/100; 	IV2.Name = "IV2";
			FormulaData DTE1 = ER_EXTRA_DATA("DTEN1"); 		DTE1.Name = "DTE1"; 
			FormulaData DTE2 = ER_EXTRA_DATA("DTEN2");		DTE2.Name = "DTE2";
			    
			FormulaData MARK = ER_EXTRA_DATA("UNDERLYING_MARK");		MARK.Name = "MARK";		MARK.SetAttrs("norender");
			FormulaData IV = IF(DTE1 == 0,IV2,IV1);			IV.Name = "IV";		IV.SetAttrs("norender");
			FormulaData DTE = IF(DTE1 == 0,DTE2,DTE1);		DTE.Name = "DTE";		DTE.SetAttrs("norender");
			    
			FormulaData IVRANKPCT = PCTRANK(IV, 252);		IVRANKPCT.Name = "IVRANKPCT";		IVRANKPCT.SetAttrs("norender");
			FormulaData IVRANKRANGE = PCTRANKRANGE(IV, 252);IVRANKRANGE.Name = "IVRANKRANGE";	IVRANKRANGE.SetAttrs("norender");
			    
			FormulaData DAYSINYEAR = 365;					DAYSINYEAR.Name = "DAYSINYEAR";
			// Example: DTE = 45 gives TF = √(45/365) ≈ 0.3511.
			FormulaData TF = SQRT(DTE/DAYSINYEAR);			TF.Name = "TF";

			// These are move amounts, not price levels as in the EM_ scripts. Example: MARK 100,
			// IV 0.30 and DTE 45 give IV·TF ≈ 0.1053, so EM_UP ≈ +11.11 and EM_DN ≈ −10.00.
			FormulaData EM_UP = MARK * (EXP( IV * TF) - 1);	EM_UP.Name = "EM_UP";		EM_UP.SetAttrs("colorblue");
			FormulaData EM_DN = MARK * (EXP(-IV * TF) - 1);	EM_DN.Name = "EM_DN";		EM_DN.SetAttrs("colorblue");
			    
			FormulaData BTE = DAYSTOBARS(DTE);				BTE.Name = "BTE";
			// The negative offset reads MARK BTE bars later, so AM compares the later mark with
			// today's mark against the EM_UP/EM_DN range.
			FormulaData AM = REFV(MARK, -BTE) - MARK;		AM.Name = "AM";				AM.SetAttrs("colorgreen");
			FormulaData EXPDATE = REFV(DATE, -BTE);			EXPDATE.Name = "EXPDATE";	EXPDATE.SetAttrs("norender");
			    
			    
			// All six calls pass the same BTE, so changing how BTE is derived shifts every *LAST
			// series together.
			FormulaData IVLAST = VALUEWHENLASTSAME(IV, BTE);IVLAST.Name = "IVLAST";	IVLAST.SetAttrs("norender");
			FormulaData MARKLAST = VALUEWHENLASTSAME(MARK, BTE);MARKLAST.Name = "MARKLAST";	MARKLAST.SetAttrs("norender");
			FormulaData EM_UPLAST = VALUEWHENLASTSAME(EM_UP, BTE);EM_UPLAST.Name = "EM_UPLAST";	EM_UPLAST.SetAttrs("norender");
			FormulaData EM_DNLAST = VALUEWHENLASTSAME(EM_DN, BTE);EM_DNLAST.Name = "EM_DNLAST";	EM_DNLAST.SetAttrs("norender");
			FormulaData AMLAST = VALUEWHENLASTSAME(AM, BTE);AMLAST.Name = "AMLAST";			AMLAST.SetAttrs("norender");
			FormulaData DATELAST = VALUEWHENLASTSAME(DATE, BTE);DATELAST.Name = "DATELAST";	DATELAST.SetAttrs("norender");
 
			// The array order fixes the order of the 15 returned series.
			return new FormulaPackage(new FormulaData[] {MARK,IV,DTE,IVRANKPCT,IVRANKRANGE,EM_UP,EM_DN,AM,EXPDATE,IVLAST,MARKLAST,EM_UPLAST,EM_DNLAST,AMLAST,DATELAST},"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
