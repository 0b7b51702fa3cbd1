/*
 * Flags bars where the close falls below an upper expected-move band that REFCDAYS has shifted by
 * DTE. The close times EXP(IV30/100 · √(30/365)) forms the band. The down band is also built, but
 * only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class EM_UPPER_CROSS_DN : FormulaBase
	{
		public EM_UPPER_CROSS_DN()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData IV = ER_EXTRA_DATA("IV30")/100;		IV.Name = "IV30";					IV.SetAttrs("norender");
			FormulaData DTE = 30;							DTE.Name = "DTE";
			FormulaData DAYSINYEAR = 365;					DAYSINYEAR.Name = "DAYSINYEAR";
			// The width uses a fixed 30 days, independent of DTE, so a different horizon needs
			// both values changed.
			FormulaData TF = SQRT(30/DAYSINYEAR);			TF.Name = "TF";
 
													//a=p*(exp(v*t) - 1)
			FormulaData EM_UP = C + C * (EXP( IV * TF) - 1);	EM_UP.Name = "EM_UP";		EM_UP.SetAttrs("colorblue,width2");
			FormulaData EM_DN = C + C * (EXP(-IV * TF) - 1);	EM_DN.Name = "EM_DN";		EM_DN.SetAttrs("colorblue,width2");
 
			FormulaData REF_EM_UP = REFCDAYS(EM_UP, DTE);		REF_EM_UP.Name = "REF_EM_UP";	REF_EM_UP.SetAttrs("partline,colorblue,width2");
			FormulaData REF_EM_DN = REFCDAYS(EM_DN, DTE);		REF_EM_DN.Name = "REF_EM_DN";	REF_EM_DN.SetAttrs("colorblue,width2");
			
			// The band is the first argument, so the event marks the band rising through the
			// close, meaning the close has dropped beneath it.
			FormulaData EVENT = CROSS(REF_EM_UP, C);			EVENT.Name = "EVENT";
			return new FormulaPackage(new FormulaData[] { EVENT },"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
