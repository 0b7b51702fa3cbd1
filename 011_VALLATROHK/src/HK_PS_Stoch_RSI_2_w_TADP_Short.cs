/*
 * Builds a short-side signal indicator. A six-state trend score, taken from where the close sits
 * against its 50- and 200-bar averages, gates a stochastic of RSI. The result is returned as
 * shaded long and short regions, plus an event on the bar where the short state begins. Run builds
 * every series in one pass, and the constructor only registers the two period parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_PS_Stoch_RSI_2_w_TADP_Short : 
	JalveVel.Edge.Scripting.FormulaBase
	{
	
	
	public       double 				   N ;
	public       double 				   N2 ;
	
	
	public       HK_PS_Stoch_RSI_2_w_TADP_Short()
	{
			AddParam("N", "10", "2", "100", "", FormulaParamType.NumberWithRange);
			AddParam("N2", "10", "2", "100", "", FormulaParamType.NumberWithRange);
	}
	public		override		FormulaPackage		Run(
							JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		var ML1 =
			 MA( CLOSE,50 ) ;
		ML1.Name =  "ML1" ;
		var ML2 =
			 MA( CLOSE,200 ) ;
		ML2.Name =  "ML2" ;
		// The six IF terms below split bars by the order of ML1, ML2 and CLOSE. Because the
		// comparisons are strict, at most one term is nonzero, so TD lies in -3..3 and is 0 on any
		// tie. Example: ML1 100, ML2 110 and close 105 give RecP 1 and TD 1.
		var RecP =
			 IF( ML1 < ML2        &     CLOSE < ML2       &     CLOSE > ML1      ,1  ,0       ) ;
		RecP.Name =  "RecP" ;
		RecP.SetAttrs("ColorLightGreen");
		var WarnP =
			 IF( ML1 > ML2        &     CLOSE > ML2       &     CLOSE < ML1      ,- 1 ,0       ) ;
		WarnP.Name =  "WarnP" ;
		WarnP.SetAttrs("ColorOrange");
		var AcumP =
			 IF( ML1 < ML2        &     CLOSE > ML2       &     CLOSE > ML1      ,2  ,0       ) ;
		AcumP.Name =  "AcumP" ;
		AcumP.SetAttrs("ColorGreen");
		var DispP =
			 IF( ML1 > ML2        &     CLOSE < ML2       &     CLOSE < ML1      ,- 2 ,0       ) ;
		DispP.Name =  "DispP" ;
		DispP.SetAttrs("ColorRed");
		var BullP =
			 IF( ML1 > ML2        &     CLOSE > ML2       &     CLOSE > ML1      ,3  ,0       ) ;
		BullP.Name =  "BullP" ;
		BullP.SetAttrs("ColorDarkGreen");
		var BearP =
			 IF( ML1 < ML2        &     CLOSE < ML2       &     CLOSE < ML1      ,- 3 ,0       ) ;
		BearP.Name =  "BearP" ;
		BearP.SetAttrs("ColorDarkRed");
		var TD =
			 RecP + WarnP               +     AcumP              +     DispP              +     BullP              +    BearP ;
		TD.Name =  "TD" ;
		var D =
			 this.FML(DP, "RSI(N)[RSI]");
		D.Name =  "D" ;
		var a =
			 CROSS( 20  , SUM(        D - LLV(D,N2 ) , 3  )        /     SUM(        HHV(D,N2 ) - LLV(D,N2 ) , 3  )        *  100  ) ;
		a.Name =  "a" ;
		var b =
			 CROSS(        SUM(        D - LLV(D,N2 ) , 3  )        /     SUM(        HHV(D,N2 ) - LLV(D,N2 ) , 3  )        *  100  , 80   ) ;
		b.Name =  "b" ;
		// Long needs the 80 crossing (b) to be more recent than the 20 crossing (a), and also a
		// positive TD. Short needs the reverse ordering together with a negative TD.
		var Long =
			 BARSSINCE(a) > BARSSINCE(b)       &    TD > 0 ;
		Long.Name =  "Long" ;
		Long.SetAttrs("ColorGreen");
		var Short =
			 BARSSINCE(a) < BARSSINCE(b)       &    TD < 0 ;
		Short.Name =  "Short" ;
		Short.SetAttrs("ColorRed");
		var a1 =
			 this.FILLRGN( Long > 0      ,  0  ,Long      ) ;
		a1.SetAttrs("Brush#50008000");
		var a2 =
			 this.FILLRGN( Short > 0      ,  0  ,Short      ) ;
		a2.SetAttrs("Brush#50800000");
		// Short is 0 or 1, so crossing 0.5 marks only the bar where Short switches on.
		var Event =
			 CROSS( Short      ,  0.5  ) ;
		Event.Name =  "Event" ;
	
					
			return 	new		FormulaPackage
					(
							new FormulaData[] {
							a1
							,a2
							,Event
							}
							, ""
							
					);
	}
	#region Base_methods


		public      override            string LongName { get { return "Event" ;} }
		public      override            string Description { get { return "" ; } }
	#endregion    
	
	}
}
