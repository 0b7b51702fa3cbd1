/*
 * Plots one stop line that moves with the trend of four moving averages. Run averages each bar's
 * open, high, low and close, smooths that price with four moving-average lengths, and scores how
 * the four averages are ranked against each other. A positive score puts the line below price,
 * using a trailing low less one ATR; a negative score puts it above price, using a trailing high
 * plus one ATR. A zero score puts the line on the close.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_Magic_Trend_w_4MA_Rank
    /// </summary>
    [UserCategory("HK")]
    public class HK_Magic_Trend_w_4MA_Rank : FormulaBase
    {
		/// <summary>
		/// Lengths of the four moving averages, registered in the constructor and read in Run; N2
		/// also sets the ATR length.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

    	/// <summary>
        /// Initializes a new instance of the <see cref="HK_Magic_Trend_w_4MA_Rank"/> class.
        /// </summary>
    	public HK_Magic_Trend_w_4MA_Rank()
		{
			AddParam("N1","4","2","100","",FormulaParamType.Int );
			AddParam("N2","8","4","150","",FormulaParamType.Int );
			AddParam("N3","12","8","200","",FormulaParamType.Int );
			AddParam("N4","16","12","300","",FormulaParamType.Int );
		}

        /// <summary>
        /// Runs the specified dp.
        /// </summary>
        /// <param name="DP">The dp.</param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			// Each bar's OHLC average is the price that all four averages smooth.
			var Price= (O+H+L+C)/4;	Price.Name="Price";
			var SMA1= MA(Price,N1);	SMA1.Name="SMA1";
			var SMA2= MA(Price,N2);	SMA2.Name="SMA2";
			var SMA3= MA(Price,N3);	SMA3.Name="SMA3";
			var SMA4= MA(Price,N4);	SMA4.Name="SMA4";
			// Each IF scores one strict ordering of the four averages, so at most one of the 22
			// terms summed into Total is non-zero on a bar. For example, SMA1=12, SMA2=11,
			// SMA3=10, SMA4=9 matches only this test and gives Total 5.
			var P5= IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4,5,0);	P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			var Con4A= IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,4,0);	Con4A.Name="Con4A";
			var Con4B= IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,4,0);	Con4B.Name="Con4B";
			var Con4C= IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,4,0);	Con4C.Name="Con4C";
			var P4= Con4A+Con4B+Con4C;	P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			var P3= IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,3,0);	P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			var Con2A= IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,2,0);	Con2A.Name="Con2A";
			var Con2B= IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,2,0);	Con2B.Name="Con2B";
			var Con2C= IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,2,0);	Con2C.Name="Con2C";
			var Con2D= IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,2,0);	Con2D.Name="Con2D";
			var P2= Con2A+Con2B+Con2C+Con2D;	P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			var Con1A= IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,1,0);	Con1A.Name="Con1A";
			var Con1B= IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,1,0);	Con1B.Name="Con1B";
			var P1= Con1A+Con1B;	P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			var M5= IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-5,0);	M5.Name="M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			var ConM4A= IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-4,0);	ConM4A.Name="ConM4A";
			var ConM4B= IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-4,0);	ConM4B.Name="ConM4B";
			var ConM4C= IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-4,0);	ConM4C.Name="ConM4C";
			var M4= ConM4A+ConM4B+ConM4C; M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			var M3= IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-3,0);	M3.Name="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			var ConM2A= IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-2,0);	ConM2A.Name="ConM2A";
			var ConM2B= IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-2,0);	ConM2B.Name="ConM2B";
			var ConM2C= IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-2,0);	ConM2C.Name="ConM2C";
			var ConM2D= IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-2,0);	ConM2D.Name="ConM2D";
			var M2= ConM2A+ConM2B+ConM2C+ConM2D;	M2.Name="M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			var ConM1A= IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-1,0);	ConM1A.Name="ConM1A";
			var ConM1B= IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-1,0);	ConM1B.Name="ConM1B";
			var M1= ConM1A+ConM1B;	M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total ranges from -5 to 5. The orderings 2>4>1>3 and 3>1>4>2, and any tie between
			// averages, match no term and give 0.
			var Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name="Total";
			// The high of the last four lows, minus one ATR, is the stop level for an up-trend.
			var mh=MAX(L,HHV(L,4))-ATR(N2);	mh.Name="mh";
			// The low of the last four highs, plus one ATR, is the stop level for a down-trend.
			var ml=MIN(H,LLV(H,4))+ATR(N2);	ml.Name="ml";
			// MT compares today's level with yesterday's level, not with MT's own previous value.
			// For example, with Total>0, mh 10.2 today and 10.5 yesterday, MT is 10.5.
			var MT= IF(Total>0,MAX(mh,REF(mh,1)),IF(Total<0,MIN(ml,REF(ml,1)),C)); MT.Name="MT"; MT.SetAttrs("Width2,ColorBlack");
			return new FormulaPackage(new FormulaData[] {MT});
		}

        #region IFormulaDescription Members

        /// <summary>
        /// Gets the name of the long.
        /// </summary>
        /// <value>The name of the long.</value>
        public override string LongName
        {
            // This name labels the indicator's single output, the stop line MT.
            get { return "Stops"; }
        }

        /// <summary>
        /// Gets the brief description.
        /// </summary>
        /// <value>The brief description.</value>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
