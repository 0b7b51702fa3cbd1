/*
 * Turns the IV30-versus-HV comparison into one oscillator, Os = IV30/100 minus HV, drawn in black.
 * The area between Os and zero is shaded blue while Os is positive and red while it is negative.
 * The returned package holds Os and the two fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class IV30vsHV_Osc : FormulaBase
    {
		public double HVPERIOD;
		
		public IV30vsHV_Osc( )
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
			IV30.SetAttrs( "width2,colorBlue" );
						
			FormulaData HV = FML( "HV(HVPERIOD,252)");
            HV.Name = "HV";
			HV.SetAttrs( "width2,colorRed" );		
			
			// Worked example: IV30 stored as 28 gives 0.28, and an HV of 0.22 makes Os 0.06, which
			// falls in the blue region.
			FormulaData Os = IV30 - HV;
			Os.Name = "Os";
			Os.SetAttrs("width2,colorBlack");
			
			// Both fills use zero as the second boundary, so each shaded area runs from the
			// oscillator line to the zero axis. A bar where Os is exactly 0 satisfies neither
			// condition.
			FormulaData fillBlue = FILLRGN(Os > 0, Os, 0);
            fillBlue.SetAttrs("Brush#500000FF");
						
            FormulaData fillRed = FILLRGN(Os < 0, Os, 0);
            fillRed.SetAttrs("Brush#50FF0000");
						
			return new FormulaPackage(
				new FormulaData[] { Os, fillBlue, fillRed }, "" );
        }
        public override string LongName
        {
            get
            {
               return "IV30 vs HV Oscillator";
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
