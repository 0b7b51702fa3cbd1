/*
 * Draws IV30 (scaled by 1/100) in blue against a historical-volatility line in red. It shades the
 * gap between them in translucent blue where IV30 is higher and in translucent red where it is
 * lower. HVPERIOD defaults to 22 and can range from 1 to 10000.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV30vsHV : FormulaBase
    {
		public double HVPERIOD;
		
		public IV30vsHV( )
        {
			AddParam( "HVPERIOD", "22", "1", "10000", "" );
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData IV30 = ER_EXTRA_DATA("IV30") / 100.0;
            IV30.Name = "IV30";
			IV30.SetAttrs( "colorBlue" );
						
			// HV is built from a formula string, so the expression text is what names HVPERIOD and
			// the second argument 252.
			FormulaData HV = FML( "HV(HVPERIOD,252)");
            HV.Name = "HV";
			HV.SetAttrs( "colorRed" );
			
			// The two fill conditions are strict and opposite, so on a bar where IV30 equals HV
			// neither region is filled.
			FormulaData fillBlue = FILLRGN(IV30 > HV, IV30, HV);
            fillBlue.SetAttrs("Brush#500000FF");
			
            FormulaData fillRed = FILLRGN(IV30 < HV, IV30, HV);
            fillRed.SetAttrs("Brush#50FF0000");
			
			
			return new FormulaPackage(
				new FormulaData[] { IV30, HV, fillBlue, fillRed }, "" );
        }
        public override string LongName
        {
            get
            {
               return "IV30 vs HV";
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
