/*
 * Flags bars where the close crosses up through a lower expected-move band that REFCDAYS has
 * shifted by DTE. The band is the close scaled by EXP(−IV30/100 · √(30/365)), and only that
 * crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class EM_LOWER_CROSS_UP : FormulaBase
	{
		public EM_LOWER_CROSS_UP()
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
			// The literal 30 here is separate from DTE, so the two must be edited together to keep
			// width and shift consistent.
			FormulaData TF = SQRT(30/DAYSINYEAR);			TF.Name = "TF";
 
													//a=p*(exp(v*t) - 1)
			FormulaData EM_UP = C + C * (EXP( IV * TF) - 1);	EM_UP.Name = "EM_UP";		EM_UP.SetAttrs("colorblue,width2");
			// Example: C = 50 and IV30 = 25 give IV·TF ≈ 0.0717, so EM_DN ≈ 46.54 and EM_UP ≈
			// 53.7.
			FormulaData EM_DN = C + C * (EXP(-IV * TF) - 1);	EM_DN.Name = "EM_DN";		EM_DN.SetAttrs("colorblue,width2");
 
			FormulaData REF_EM_UP = REFCDAYS(EM_UP, DTE);		REF_EM_UP.Name = "REF_EM_UP";	REF_EM_UP.SetAttrs("partline,colorblue,width2");
			FormulaData REF_EM_DN = REFCDAYS(EM_DN, DTE);		REF_EM_DN.Name = "REF_EM_DN";	REF_EM_DN.SetAttrs("colorblue,width2");
			
			// The close is the first argument, so the event marks the close rising through the
			// shifted down band.
			FormulaData EVENT = CROSS(C, REF_EM_DN);			EVENT.Name = "EVENT";
			
			return new FormulaPackage(new FormulaData[] { EVENT },"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
