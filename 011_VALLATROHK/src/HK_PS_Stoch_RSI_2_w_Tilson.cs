/*
 * Builds a trend-and-momentum system. Four smoothed lines of the bar's average price, with periods
 * 3, 5, 8 and 13, are ranked against each other into a score TD from -5 to 5. That score gates the
 * same stochastic-of-RSI state used for Long and Short. Each smoothed line is a fixed weighted mix
 * of the third to sixth stages of a six-deep EMA cascade. Run builds every series in one pass and
 * returns Long, Short and their shaded regions, while the constructor registers the two period
 * parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_PS_Stoch_RSI_2_w_Tilson :
	JalveVel.Edge.Scripting.FormulaBase
	{
	/// <summary>
	/// N is the RSI period, referenced by name inside the formula string given to FML. N2 is the
	/// high/low lookback of the stochastic.
	/// </summary>
	public       double 				   N ;
	public       double 				   N2 ;
	
	
	public       HK_PS_Stoch_RSI_2_w_Tilson()
	{
			AddParam("N", "10", "2", "100", "", FormulaParamType.NumberWithRange);
			AddParam("N2", "10", "2", "100", "", FormulaParamType.NumberWithRange);
	}
	public		override		FormulaPackage		Run(
							JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		DataProvider = DP;
		// Average of open, high, low and close; every EMA chain starts from it.
		var A1 =
			( O + H + L + C ) /4  ;
		A1.Name =  "A1" ;
		// Each group feeds an EMA into the next with the same period, six deep. Only stages 3 to 6
		// are weighted later, so the first two stages of each chain serve only as inputs.
		var e1 =
			 EMA( A1, 3  ) ;
		e1.Name =  "e1" ;
		var e12 =
			 EMA( e1, 3  ) ;
		e12.Name =  "e2" ;
		var e13 =
			 EMA( e12, 3  ) ;
		e13.Name =  "e3" ;
		var e14 =
			 EMA( e13, 3  ) ;
		e14.Name =  "e4" ;
		var e15 =
			 EMA( e14, 3  ) ;
		e15.Name =  "e5" ;
		var e16 =
			 EMA( e15, 3  ) ;
		e16.Name =  "e6" ;
		var e1a =
			 EMA( A1, 5  ) ;
		e1a.Name =  "e1a" ;
		var e2a =
			 EMA( e1a, 5  ) ;
		e2a.Name =  "e2a" ;
		var e3a =
			 EMA( e2a, 5  ) ;
		e3a.Name =  "e3a" ;
		var e4a =
			 EMA( e3a, 5  ) ;
		e4a.Name =  "e4a" ;
		var e5a =
			 EMA( e4a, 5  ) ;
		e5a.Name =  "e5a" ;
		var e6a =
			 EMA( e5a, 5  ) ;
		e6a.Name =  "e6a" ;
		var e1b =
			 EMA( A1, 8  ) ;
		e1b.Name =  "e1b" ;
		var e2b =
			 EMA( e1b, 8  ) ;
		e2b.Name =  "e2b" ;
		var e3b =
			 EMA( e2b, 8  ) ;
		e3b.Name =  "e3b" ;
		var e4b =
			 EMA( e3b, 8  ) ;
		e4b.Name =  "e4b" ;
		var e5b =
			 EMA( e4b, 8  ) ;
		e5b.Name =  "e5b" ;
		var e6b =
			 EMA( e5b, 8  ) ;
		e6b.Name =  "e6b" ;
		var e1c =
			 EMA( A1, 13  ) ;
		e1c.Name =  "e1c" ;
		var e2c =
			 EMA( e1c, 13  ) ;
		e2c.Name =  "e2c" ;
		var e3c =
			 EMA( e2c, 13  ) ;
		e3c.Name =  "e3c" ;
		var e4c =
			 EMA( e3c, 13  ) ;
		e4c.Name =  "e4c" ;
		var e5c =
			 EMA( e4c, 13  ) ;
		e5c.Name =  "e5c" ;
		var e6c =
			 EMA( e5c, 13  ) ;
		e6c.Name =  "e6c" ;
		// Weights for stages 6, 5, 4 and 3. They sum to exactly 1 (-0.236029032 + 1.853859096 -
		// 4.853631096 + 4.235801032), so once the EMAs settle on a constant price, each T line
		// equals that price.
		FormulaData c1 =
			(0 - 0.236029032  ) ;
		c1.Name =  "c1" ;
		FormulaData c2 =
			1.85385909599999993  ;
		c2.Name =  "c2" ;
		FormulaData c3 =
			(0 - 4.853631096  ) ;
		c3.Name =  "c3" ;
		FormulaData c4 =
			4.23580103199999946  ;
		c4.Name =  "c4" ;
		var T13 =
			 c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c ;
		T13.Name =  "T13" ;
		T13.SetAttrs("Width2,ColorBlue");
		var T8 =
			 c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b ;
		T8.Name =  "T8" ;
		T8.SetAttrs("Width2,ColorCyan");
		var T5 =
			 c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a ;
		T5.Name =  "T5" ;
		T5.SetAttrs("Width2,ColorRed");
		var T3 =
			 c1 * e16 + c2 * e15 + c3 * e14 + c4 * e13 ;
		T3.Name =  "T3" ;
		T3.SetAttrs("Width2,ColorGreen");
		// SMA1 to SMA4 take T3, T5, T8 and T13 in order from fastest to slowest; the ranking tests
		// below use only these names.
		var SMA1 =
			 T3.Clone() ;
		SMA1.Name =  "SMA1" ;
		var SMA2 =
			 T5.Clone() ;
		SMA2.Name =  "SMA2" ;
		var SMA3 =
			 T8.Clone() ;
		SMA3.Name =  "SMA3" ;
		var SMA4 =
			 T13.Clone() ;
		SMA4.Name =  "SMA4" ;
		// Each term tests one strict ordering of the four lines. Distinct orderings exclude each
		// other, so at most one term is nonzero per bar. TD therefore ranges from -5 to 5, and is
		// 0 on any tie or on an ordering not listed. Full order with the fastest on top
		// (SMA1>SMA2>SMA3>SMA4) scores 5.
		var P5 =
			 IF( (SMA1 > SMA2       &     SMA2 > SMA3       &     SMA3 > SMA4)     ,5  ,0       ) ;
		P5.Name =  "P5" ;
		P5.SetAttrs("Width2,PointDot,ColorGreen");
		var Con4A =
			 IF( (SMA1 > SMA2       &     SMA2 > SMA4       &     SMA4 > SMA3)     ,4  ,0       ) ;
		Con4A.Name =  "Con4A" ;
		var Con4B =
			 IF( (SMA1 > SMA3       &     SMA3 > SMA2       &     SMA2 > SMA4)     ,4  ,0       ) ;
		Con4B.Name =  "Con4B" ;
		var Con4C =
			 IF( (SMA2 > SMA1       &     SMA1 > SMA3       &     SMA3 > SMA4)     ,4  ,0       ) ;
		Con4C.Name =  "Con4C" ;
		var P4 =
			 Con4A              +    Con4B              +    Con4C ;
		P4.Name =  "P4" ;
		P4.SetAttrs("Width2,PointDot,ColorGreen");
		var P3 =
			 IF( (SMA2 > SMA1       &     SMA1 > SMA4       &     SMA4 > SMA3)     ,3  ,0       ) ;
		P3.Name =  "P3" ;
		P3.SetAttrs("Width2,PointDot,ColorGreen");
		var Con2A =
			 IF( (SMA1 > SMA3       &     SMA3 > SMA4       &     SMA4 > SMA2)     ,2  ,0       ) ;
		Con2A.Name =  "Con2A" ;
		var Con2B =
			 IF( (SMA1 > SMA4       &     SMA4 > SMA2       &     SMA2 > SMA3)     ,2  ,0       ) ;
		Con2B.Name =  "Con2B" ;
		var Con2C =
			 IF( (SMA2 > SMA3       &     SMA3 > SMA1       &     SMA1 > SMA4)     ,2  ,0       ) ;
		Con2C.Name =  "Con2C" ;
		var Con2D =
			 IF( (SMA3 > SMA1       &     SMA1 > SMA2       &     SMA2 > SMA4)     ,2  ,0       ) ;
		Con2D.Name =  "Con2D" ;
		var P2 =
			 Con2A              +    Con2B              +    Con2C              +    Con2D ;
		P2.Name =  "P2" ;
		P2.SetAttrs("Width2,PointDot,ColorGreen");
		var Con1A =
			 IF( (SMA1 > SMA4       &     SMA4 > SMA3       &     SMA3 > SMA2)     ,1  ,0       ) ;
		Con1A.Name =  "Con1A" ;
		var Con1B =
			 IF( (SMA3 > SMA2       &     SMA2 > SMA1       &     SMA1 > SMA4)     ,1  ,0       ) ;
		Con1B.Name =  "Con1B" ;
		var P1 =
			 Con1A              +     Con1B ;
		P1.Name =  "P1" ;
		P1.SetAttrs("Width2,PointDot,ColorGreen");
		// This is the negative mirror: SMA4>SMA3>SMA2>SMA1, with the slowest line on top, scores
		// -5. The other M terms score the orderings that lean that way.
		var M5 =
			 IF( (SMA4 > SMA3       &     SMA3 > SMA2       &     SMA2 > SMA1)     ,- 5 ,0       ) ;
		M5.Name =  "M5" ;
		M5.SetAttrs("Width2,PointDot,ColorRed");
		var ConM4A =
			 IF( (SMA3 > SMA4       &     SMA4 > SMA2       &     SMA2 > SMA1)     ,- 4 ,0       ) ;
		ConM4A.Name =  "ConM4A" ;
		var ConM4B =
			 IF( (SMA4 > SMA2       &     SMA2 > SMA3       &     SMA3 > SMA1)     ,- 4 ,0       ) ;
		ConM4B.Name =  "ConM4B" ;
		var ConM4C =
			 IF( (SMA4 > SMA3       &     SMA3 > SMA1       &     SMA1 > SMA2)     ,- 4 ,0       ) ;
		ConM4C.Name =  "ConM4C" ;
		var M4 =
			 ConM4A              +    ConM4B              +    ConM4C ;
		M4.Name =  "M4" ;
		M4.SetAttrs("Width2,PointDot,ColorRed");
		var M3 =
			 IF( (SMA3 > SMA4       &     SMA4 > SMA1       &     SMA1 > SMA2)     ,- 3 ,0       ) ;
		M3.Name =  "M3" ;
		M3.SetAttrs("Width2,PointDot,ColorRed");
		var ConM2A =
			 IF( (SMA2 > SMA4       &     SMA4 > SMA3       &     SMA3 > SMA1)     ,- 2 ,0       ) ;
		ConM2A.Name =  "ConM2A" ;
		var ConM2B =
			 IF( (SMA3 > SMA2       &     SMA2 > SMA4       &     SMA4 > SMA1)     ,- 2 ,0       ) ;
		ConM2B.Name =  "ConM2B" ;
		var ConM2C =
			 IF( (SMA4 > SMA1       &     SMA1 > SMA3       &     SMA3 > SMA2)     ,- 2 ,0       ) ;
		ConM2C.Name =  "ConM2C" ;
		var ConM2D =
			 IF( (SMA4 > SMA2       &     SMA2 > SMA1       &     SMA1 > SMA3)     ,- 2 ,0       ) ;
		ConM2D.Name =  "ConM2D" ;
		var M2 =
			 ConM2A              +    ConM2B              +    ConM2C              +    ConM2D ;
		M2.Name =  "M2" ;
		M2.SetAttrs("Width2,PointDot,ColorRed");
		var ConM1A =
			 IF( (SMA2 > SMA3       &     SMA3 > SMA4       &     SMA4 > SMA1)     ,- 1 ,0       ) ;
		ConM1A.Name =  "ConM1A" ;
		var ConM1B =
			 IF( (SMA4 > SMA1       &     SMA1 > SMA2       &     SMA2 > SMA3)     ,- 1 ,0       ) ;
		ConM1B.Name =  "ConM1B" ;
		var M1 =
			 ConM1A              +     ConM1B ;
		M1.Name =  "M1" ;
		M1.SetAttrs("Width2,PointDot,ColorRed");
		// Example: if SMA2>SMA1>SMA3>SMA4, then only Con4C is nonzero and TD is 4.
		var TD =
			 P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1 ;
		TD.Name =  "TD" ;
		TD.SetAttrs("ColorBlack");
		var D =
			 this.FML(DP, "RSI(N)[RSI]");
		D.Name =  "D" ;
		// D is smoothed into a stochastic: the 3-bar sum of D above its N2-bar low, divided by the
		// 3-bar sum of the N2-bar range, times 100, which gives 0 to 100. a marks a crossing with
		// 20, and b marks a crossing with 80.
		var a =
			 CROSS( 20  , SUM(        D - LLV(D,N2 ) , 3  )        /     SUM(        HHV(D,N2 ) - LLV(D,N2 ) , 3  )      *      100  ) ;
		a.Name =  "a" ;
		var b =
			 CROSS(        SUM(        D - LLV(D,N2 ) , 3  )        /     SUM(        HHV(D,N2 ) - LLV(D,N2 ) , 3  )        *  100  , 80   ) ;
		b.Name =  "b" ;
		// BARSSINCE(a) > BARSSINCE(b) holds when the 80 crossing is the more recent one. Long also
		// needs TD above 0, and Short needs the reverse with TD below 0, so both are 0 when TD is
		// 0.
		var Long =
			 BARSSINCE(a) > BARSSINCE(b)       &    TD > 0 ;
		Long.Name =  "Long" ;
		Long.SetAttrs("ColorGreen");
		var Short =
			 BARSSINCE(a) < BARSSINCE(b)       &    TD < 0 ;
		Short.Name =  "Short" ;
		Short.SetAttrs("ColorRed");
		// Shades from 0 up to Long wherever Long is on; a2 does the same for Short.
		var a1 =
			 this.FILLRGN( Long > 0      ,  0  ,Long      ) ;
		a1.SetAttrs("Brush#50008000");
		var a2 =
			 this.FILLRGN( Short > 0      ,  0  ,Short      ) ;
		a2.SetAttrs("Brush#50800000");
			// Long and Short are returned as plotted series next to the two shaded regions; no
			// crossing event is produced here.
			return 	new		FormulaPackage
					(
							new FormulaData[] {
							Long
							,Short
							,a1
							,a2
							}
							, ""
					);
	}
	#region Base_methods


		public      override            string LongName { get { return "System" ;} }
		public      override            string Description { get { return "" ; } }
	#endregion    
	
	}
}
