/*
 * Plots how far an OBV series fetched by FML sits from its own N1-bar EMA, drawn as sticks. A band
 * is placed 1.3185 standard deviations around the 30-bar average of that gap.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_OBV_Osc : FormulaBase
    {
		public double N1 ;

        public HK_OBV_Osc()
        {
            AddParam("N1", "21", "0", "100", "", FormulaParamType.Integer);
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

			FormulaData A=FML(DP, "OBV(21)[OBV]") ;  A.Name="A" ;
			// Positive A1 means OBV is above its EMA; for example, A = 500 with an EMA of 450
			// plots a stick of 50.
			FormulaData A1=A-EMA(A, N1) ;  A1.Name="A1" ;  A1.SetAttrs("ColorStick") ;
			FormulaData UZ=MA(A1, 30)+1.3185*STD(A1, 30) ;  UZ.Name="UZ" ;  UZ.SetAttrs("Width2,ColorViolet") ;
			FormulaData LZ=MA(A1, 30)-1.3185*STD(A1, 30) ;  LZ.Name="LZ" ;  LZ.SetAttrs("Width2,ColorViolet") ;

            return new FormulaPackage(new FormulaData[]{A1, UZ, LZ}, "");
        }
    }
}
