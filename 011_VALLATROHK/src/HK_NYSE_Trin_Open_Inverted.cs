/*
 * Builds an oscillator from the closing series of four configurable symbols. Each close is
 * averaged over N1 bars, and the averages are combined into one ratio series, ADL. ADL is then
 * smoothed twice, over N2 and N3 bars. Run returns the three lines plus four translucent fills:
 * one pair marks where ADL sits against its short average, and the other marks where both lines
 * sit against the long average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_NYSE_Trin_Open_Inverted : FormulaBase
    {
		public double N1 ;
		public double N2 ;
		public double N3 ;
		public string SYM1 = "" ;
		public string SYM2 = "" ;
		public string SYM3 = "" ;
		public string SYM4 = "" ;

        public HK_NYSE_Trin_Open_Inverted()
        {
            AddParam("N1", "21", "0", "200", "", FormulaParamType.Integer);
            AddParam("N2", "4", "0", "100", "", FormulaParamType.Integer);
            AddParam("N3", "34", "0", "200", "", FormulaParamType.Integer);
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym3", "$AVVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym4", "$DVCN", "", "", "", FormulaParamType.Symbol);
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

			FormulaData AA=FML(SYM1, "C");  AA.Name="AA" ;
			FormulaData AD=FML(SYM2, "C");  AD.Name="AD" ;
			FormulaData AV=FML(SYM3, "C");  AV.Name="AV" ;
			FormulaData AX=FML(SYM4, "C");  AX.Name="AX" ;
			// The nested quotient reduces to MA(AD)*MA(AV) / (MA(AA)*MA(AX*100)). For example,
			// averages of 2 for AA, 1 for AD, 300 for AV and 100 for AX*100 give an inner value of
			// (2/1)/(300/100) = 2/3, so ADL = 1.5.
			FormulaData ADL=1/(MA(AA, N1)/MA(AD, N1)/(MA(AV, N1)/MA(AX*100, N1))) ;  ADL.Name="ADL" ;  ADL.SetAttrs("Width2,ColorBlack") ;
			FormulaData ADLA=MA(ADL, N2) ;  ADLA.Name="ADLA" ;  ADLA.SetAttrs("width2,ColorBlue") ;
			FormulaData ADLA2=MA(ADL, N3) ;  ADLA2.Name="ADLA2" ;  ADLA2.SetAttrs("Width2,ColorRed") ;
			// Each fill in this pair applies only when its comparison holds, so a bar where ADL
			// equals ADLA gets neither.
			FormulaData adl_green=FILLRGN(ADL>ADLA, ADL, ADLA) ;  adl_green.SetAttrs("Brush#5000FFFF") ;
			FormulaData adl_Blue=FILLRGN(ADL<ADLA, ADLA, ADL) ;  adl_Blue.SetAttrs("Brush#504169E1") ;
			// MaxX and MinX let the next two fills cover only bars where ADL and ADLA are both on
			// the same side of ADLA2. Bars where the long average falls between the two lines get
			// no fill.
			FormulaData MaxX=MAX(ADL, ADLA) ;  MaxX.Name="MaxX" ;
			FormulaData MinX=MIN(ADL, ADLA) ;  MinX.Name="MinX" ;
			FormulaData adl_yellow=FILLRGN(MinX>ADLA2, MinX, ADLA2) ;  adl_yellow.SetAttrs("Brush#4098FB98") ;
			FormulaData adl_Red=FILLRGN(MaxX<ADLA2, MaxX, ADLA2) ;  adl_Red.SetAttrs("Brush#20FF0000") ;

            return new FormulaPackage(new FormulaData[]{ADL, ADLA, ADLA2, adl_green, adl_Blue, adl_yellow, adl_Red}, "");
        }
    }
}
