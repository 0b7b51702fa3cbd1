/*
 * Plots calendar days to the next options expiration as a gray line. When N is nonzero, it marks
 * only the bars where that count equals N, drawn both as dots and as a line. Labels are hidden on
 * the gray line and on the marked series, and a separate text-attributed copy of the day count is
 * returned alongside them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [PremiumScript]
    [Timeframes(Expression = ">=D")]
    public class DTENEXT : FormulaBase
    {
        public double N;

        public DTENEXT()
        {
			AddParam("N", "0", "0", "10000", "", FormulaParamType.Normal);
        }
		
		public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
            TIMEFRAMES(">=D");
			
			FormulaData DTEN1 = ER_EXTRA_DATA("DTEN1");
			DTEN1.Name = "DTEN1";
			FormulaData DTEN2 = ER_EXTRA_DATA("DTEN2");
			DTEN2.Name = "DTEN2";
			// Falls back to DTEN2 whenever DTEN1 is 0.
			FormulaData DTE = IF(DTEN1==0,DTEN2,DTEN1);
			DTE.Name = "DTE";
			DTE.SetAttrs("colorlightgray");
			
			// With N of 7 and DTE running 9, 8, 7, 6, the output is NaN, NaN, 7, NaN. With N of 0,
			// every DTE value is kept.
			FormulaData DTE_DOT = IF(N==0, DTE, IF(DTE==N, DTE, double.NaN));
			DTE_DOT.Name = "VAL";
			// Two clones of the same values get separate attributes: one is drawn as dots and the
			// other as a line.
			FormulaData DTE_DOT2 = DTE_DOT.CLONE;
			DTE_DOT2.Name = "DOT";
			DTE_DOT2.SetAttrs("pointdot,colordarkgreen");
			FormulaData DTE_DOT3 = DTE_DOT.CLONE;
			DTE_DOT3.Name = "LINE";
			DTE_DOT3.SetAttrs("colorgreen");
			
			SETNAME(DTE, "");
			
			// DTE_hi is cloned after DTE's name is blanked and before DTE's text is hidden, and it
			// carries the text attribute.
			FormulaData DTE_hi = DTE.CLONE;
			DTE_hi.SetAttrs("colorblack,text");
			
			SETTEXTVISIBLE(DTE_DOT3, false);
			SETTEXTVISIBLE(DTE_DOT2, false);
			SETTEXTVISIBLE(DTE, false);
            
            return new FormulaPackage(
                new FormulaData[] { DTE, DTE_DOT2, DTE_DOT3, DTE_hi}, "");
        }
        
        public override string LongName
        {
            get { return "Day to Next Options Expiration"; }
        }
        
        public override string Description
        {
            get { return @"Number of calendar days to the next options expiration. Ignores expirations where DTE = 0"; }
        }
    }
}
