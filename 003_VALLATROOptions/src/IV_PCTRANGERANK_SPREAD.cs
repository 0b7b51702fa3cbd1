/*
 * Plots the difference between PCTRANK and PCTRANKRANGE of one DTE-selected implied-volatility
 * tenor, both taken over 252 bars. A zero line is drawn with it. A positive spread means PCTRANK
 * is the larger of the two on that bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV_PCTRANGERANK_SPREAD : FormulaBase
    {
        public double DTE;

        public IV_PCTRANGERANK_SPREAD() 
        {
            AddParam("DTE", "30", "3", "720", "");
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");
                
            FormulaData IV = ER_EXTRA_DATA("IV" + DTE.ToString()) / 100.0;
            IV.Name = "IV";

            FormulaData PRANK = PCTRANK(IV, 252);
            PRANK.Name = "PRANK";

            FormulaData PRANGE = PCTRANKRANGE(IV, 252);
            PRANGE.Name = "PRANGE";

            // Both inputs share the same IV series and window, so the spread depends only on how
            // the two measures differ.
            FormulaData SPREAD = PRANK - PRANGE;
            SPREAD.Name = "SPREAD";
            // SETHLINE(0) and the constant ZL series both mark zero; ZL is returned as a second
            // output line through the implicit double-to-FormulaData conversion.
            SETHLINE(0);
			FormulaData ZL= 0.0;

            return new FormulaPackage(
                new FormulaData[] { SPREAD, ZL }, "" );
        }
        public override string LongName =>"Spread between IV PCTRANGE and PCTRANK";

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
