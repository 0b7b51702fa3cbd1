/*
 * Computes the series behind an expected-move template. It starts from the IV of a DTE-chosen
 * tenor and derives upper and lower bands around the close, scaled by the square root of DTE over
 * 365. It then counts how often the close lands between the earlier bands, places the close within
 * them, and times crosses of each band. PERIOD only sets the counting window, while both IV ranks
 * use a fixed 252.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.Options
{
    [UserCategory("Options")]
    [PremiumScript]
	[Timeframes( Expression = ">=D")]
	
    public class TMPL_ExpectedMove : FormulaBase
    {
        public double DTE;
		public double PERIOD;

		public TMPL_ExpectedMove( )
        {
            AddParam( "DTE", "30", "0", "10000", "" );
            AddParam( "PERIOD", "252", "0", "10000", "" );
		}
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PREMIUM();
			TIMEFRAMES(">=D");

            FormulaData DAYSINYEAR = 365.0;
            DAYSINYEAR.Name = "DAYSINYEAR";

            FormulaData IV = ER_EXTRA_DATA("IV" + DTE.ToString()) / 100.0;
            IV.Name = "IV";

            FormulaData IVRANKPCT = PCTRANK(IV, 252.0);
            IVRANKPCT.Name = "IVRANKPCT";

            FormulaData IVRANKRANGE = PCTRANKRANGE(IV, 252.0);
            IVRANKRANGE.Name = "IVRANKRANGE";

            // Worked example: with DTE 30, 30/365 is 0.0822 and its square root is 0.2867.
            FormulaData TF = SQRT(DTE / DAYSINYEAR);
            TF.Name = "TF";

            // C + C*(exp(x) - 1) simplifies to C*exp(x). With C 100 and IV 0.25, x is 0.0717,
            // giving an EM_UP of 107.43 and an EM_DN of 93.08.
            FormulaData EM_UP = C + (C * ((EXP(IV*TF)) - 1));
            EM_UP.Name = "EM_UP";
            EM_UP.SetAttrs("colorblue,width2");

            FormulaData EM_DN = C + (C * ((EXP(-IV*TF)) - 1));
            EM_DN.Name = "EM_DN";
            EM_DN.SetAttrs("colorblue,width2");

            // The bands are passed through REFCDAYS with DTE as the count. The inside test, PCT_EM
            // and the crosses all compare today's close with these referenced bands, not with the
            // current ones.
            FormulaData REF_EM_UP = REFCDAYS(EM_UP, DTE);
            REF_EM_UP.Name = "REF_EM_UP";
            REF_EM_UP.SetAttrs("colorblue,width2");

            FormulaData REF_EM_DN = REFCDAYS(EM_DN, DTE);
            REF_EM_DN.Name = "REF_EM_DN";
            REF_EM_DN.SetAttrs("colorblue,width2");

            // The test is inclusive, so a close exactly on either band counts as inside.
            FormulaData INSIDE = C <= REF_EM_UP & C >= REF_EM_DN;
            INSIDE.Name = "INSIDE";

            FormulaData NUM = COUNT( INSIDE, PERIOD);
            NUM.Name = "NUM";

            // Worked example: 180 inside bars over a PERIOD of 252 gives 0.714. Bars where
            // ISDEF(C) is false return NaN instead.
            FormulaData PCT_INSIDE = IF( ISDEF(C), NUM/PERIOD, double.NaN );
            PCT_INSIDE.Name = "PCT_INSIDE";

            // 0 means the close sits on the lower band and 1 on the upper one. Example: with bands
            // 93.08 and 107.43 and a close of 100, the result is 6.92/14.35, about 0.48. Values
            // fall outside 0 to 1 when the close is beyond a band.
            FormulaData PCT_EM = (C-REF_EM_DN) / (REF_EM_UP-REF_EM_DN);
            PCT_EM.Name = "PCT_EM";
			
            // The crosses come in mirrored pairs, each pair swapping its arguments, so every band
            // has one cross in each direction.
            FormulaData xAU = CROSS(C, REF_EM_UP);
            xAU.Name = "xAU";
            FormulaData xBU = CROSS(REF_EM_UP, C);
            xBU.Name = "xBU";
            FormulaData xBL = CROSS(REF_EM_DN, C);
            xBL.Name = "xBL";
            FormulaData xAL = CROSS(C, REF_EM_DN);
            xAL.Name = "xAL";

            // Each BARSSINCEWITHRESET call takes one cross as its first argument and the opposite
            // cross of the same band as its second.
            FormulaData BSxAU = BARSSINCEWITHRESET(xAU, xBU);
            BSxAU.Name = "BSxAU";

            FormulaData BSxBU = BARSSINCEWITHRESET(xBU, xAU);
            BSxBU.Name = "BSxBU";

            FormulaData BSxBL = BARSSINCEWITHRESET(xBL, xAL);
            BSxBL.Name = "BSxBL";

            FormulaData BSxAL = BARSSINCEWITHRESET(xAL, xBL);
            BSxAL.Name = "BSxAL";
            
            return new FormulaPackage(
                new FormulaData[] { IV,IVRANKPCT,IVRANKRANGE,EM_UP,EM_DN,INSIDE,PCT_INSIDE,PCT_EM,xAU,xBU,xBL,xAL,BSxAU,BSxBU,BSxBL,BSxAL }, "" );
        }
        public override string LongName
        {
            get
            {
               return "";
            }
        }
        public override string Description
        {
            get
            {
                return "Values for use in the Expected Move Template";
            }
        }
    }
}
