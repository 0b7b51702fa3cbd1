/*
 * Builds a date from three user parameters and passes it, with two copies of the previous bar's
 * close, to the base class's EM_CONE_DATE routine, then plots those two copies as purple width-2
 * lines. It runs only on daily or longer bars. It reserves 30 bars of future space twice: once in
 * the attribute and again inside Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [RequiresFutureBars(DefaultBars = 30)]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class EM_CONE_DATE : FormulaBase
    {
        public double YYYY;
        public double MM;
        public double DD;
                
        public EM_CONE_DATE( )
        {
            // Each AddParam gives the name, default, minimum and maximum as text, so MM is bounded
            // 1 to 12 and DD 1 to 31.
            AddParam( "YYYY", "2026", "1", "10000", "" );
            AddParam("MM", "7", "1", "12", "");
            AddParam("DD", "14", "1", "31", "");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            FormulaData ContextDate = OADATE(YYYY, MM, DD);
            ContextDate.Name = "ContextDate";
            // EM_UPPER and EM_LOWER start out identical, each being the close shifted back one
            // bar; they, and not EM, form the returned package.
            FormulaData EM_UPPER = REF( C, 1 );
            EM_UPPER.Name = "EM_UPPER";
            EM_UPPER.SetAttrs("colorpurple,width2");
            FormulaData EM_LOWER = REF( C, 1 );
            EM_LOWER.Name = "EM_LOWER";
            EM_LOWER.SetAttrs("colorpurple,width2");

            // The date series is cast to double before it goes into the base call, and the two
            // band series go in lower first, then upper.
            FormulaData EM = base.EM_CONE_DATE((double)ContextDate, EM_LOWER, EM_UPPER);
            EM.Name = "EM";

            REQUIRESFUTUREBARS(30);
            return new FormulaPackage(
				new FormulaData[] { EM_UPPER, EM_LOWER }, "" );
        }
        public override string LongName
        {
            get
            {
               return "Expected Move Cone for a specific date based on IV";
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
