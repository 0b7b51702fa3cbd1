/*
 * Applies MACD arithmetic to an OBV series fetched through FML with the Base length. The N1 and N2
 * EMAs are subtracted to form IND, and an N3 EMA of IND gives the signal line Sig. Fills show
 * which of the two lines leads, and 30-bar bands are set around their upper and lower envelopes.
 * Further fills mark stretches where both lines are above zero or both are below it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_OBV_MACD : FormulaBase
    {
		public double BASE ;
		public double N1 ;
		public double N2 ;
		public double N3 ;

        public HK_OBV_MACD()
        {
            AddParam("Base", "21", "0", "200", "", FormulaParamType.Integer);
            AddParam("N1", "12", "0", "100", "", FormulaParamType.Integer);
            AddParam("N2", "26", "2", "200", "", FormulaParamType.Integer);
            AddParam("N3", "9", "3", "200", "", FormulaParamType.Integer);
        }
 
        public override string LongName
        {
            get
            {
                return "OSC";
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

			FormulaData A=FML(DP, "OBV(Base)[OBV]") ;  A.Name="A" ;
			FormulaData M1=EMA(A, N1) ;  M1.Name="M1" ;
			FormulaData M2=EMA(A, N2) ;  M2.Name="M2" ;
			FormulaData IND=M1-M2 ;  IND.Name="IND" ;  IND.SetAttrs("Width2,ColorBlue") ;
			FormulaData Sig=EMA(IND, N3) ;  Sig.Name="Sig" ;  Sig.SetAttrs("Width2,ColorRed") ;
			FormulaData OBV_LightBlue=FILLRGN(IND>Sig, IND, Sig) ;  OBV_LightBlue.SetAttrs("ExtendLR,Brush#500000FF") ;
			FormulaData Obv_Red=FILLRGN(Sig>IND, IND, Sig) ;  Obv_Red.SetAttrs("ExtendLR,Brush#50FF0000") ;
			// UZ is built from the per-bar higher of IND and Sig, and LZ from the lower, so the
			// band tracks the outer edges of the pair rather than either line alone.
			FormulaData MXOBV=MAX(IND, Sig) ;  MXOBV.Name="MXOBV" ;
			FormulaData MNOBV=MIN(IND, Sig) ;  MNOBV.Name="MNOBV" ;
			FormulaData UZ=MA(MXOBV, 30)+1.3185*STD(MXOBV, 30) ;  UZ.Name="UZ" ;  UZ.SetAttrs("Width1,ColorBlack") ;
			FormulaData LZ=MA(MNOBV, 30)-1.3185*STD(MNOBV, 30) ;  LZ.Name="LZ" ;  LZ.SetAttrs("Width1,ColorBlack") ;
			// Using MNOBV here and MXOBV below means a zero-line fill appears only when IND and
			// Sig agree in sign.
			FormulaData LightBlue=FILLRGN(MNOBV>0, MNOBV, 0) ;  LightBlue.SetAttrs("Brush#2500FFFF") ;
			FormulaData Red=FILLRGN(MXOBV<0, MXOBV, 0) ;  Red.SetAttrs("Brush#25FF0000") ;

            return new FormulaPackage(new FormulaData[]{IND, Sig, OBV_LightBlue, Obv_Red, UZ, LZ, LightBlue, Red}, "");
        }
    }
}
