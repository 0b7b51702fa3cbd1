/*
 * Measures the close relative to the open on each bar and averages that ratio over N1 bars into B.
 * B is drawn with a 30-bar deviation band and with fills above or below the level 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_O_C_Ratio : FormulaBase
    {
		public double N1 ;

        public HK_O_C_Ratio()
        {
            AddParam("N1", "8", "2", "100", "", FormulaParamType.Integer);
        }
 
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
 
        public override string Description
        {
            get
            {
                return "";
            }
        }
 
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// A bar opening at 100 and closing at 102 gives 1.02; values above 1 come from bars
			// that closed above their open.
			FormulaData A=CLOSE/O ;  A.Name="A" ;
			FormulaData B=MA(A, N1) ;  B.Name="B" ;  B.SetAttrs("Width2,ColorBlack") ;
			FormulaData UZ=MA(B, 30)+1.3185*STD(B, 30) ;  UZ.Name="UZ" ;  UZ.SetAttrs("Width2,ColorViolet") ;
			FormulaData LZ=MA(B, 30)-1.3185*STD(B, 30) ;  LZ.Name="LZ" ;  LZ.SetAttrs("Width2,ColorViolet") ;
			// Green fills where the average ratio exceeds 1 and red where it is below 1; a B of
			// exactly 1 gets neither.
			FormulaData green=FILLRGN(B>1, B, 1) ;  green.SetAttrs("Brush#66008000") ;
			FormulaData red=FILLRGN(B<1, B, 1) ;  red.SetAttrs("Brush#66800000") ;

            return new FormulaPackage(new FormulaData[]{B, UZ, LZ, green, red}, "");
        }
    }
}
