/*
 * Four chart formulas in the "HK" category flag long and short phases by comparing how recently a
 * moving-average bottom and a range squeeze occurred. Each Run builds its series in order: moving
 * averages of close, then tai (their recent range as a percent of close), then the MaBottom and
 * Squeeze events, then Long and Short states from BARSSINCE of those events. The first class also
 * scores how four averages of the bar midpoint are ordered. The other three classes let Long and
 * Short fire only with a 65-bar close filter TD. Each returns a FormulaPackage of filled regions
 * plus either the Long and Short states or a one-bar Event where a state switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Scores the ordering of four price averages and emits an Event on the bar where the Short
	/// state begins.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_4MA_Rank_Short : FormulaBase
	{
		/// <summary>
		/// Period of the moving average of close that tai and MaBottom read.
		/// </summary>
		public double N;
		/// <summary>
		/// Lookback of the highest and lowest moving-average values in tai.
		/// </summary>
		public double N1;
		/// <summary>
		/// N2 through N5 are the periods of SMA1 through SMA4, shortest first by default.
		/// </summary>
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		    /// <summary>
		    /// Registers one parameter per field under the same name, with the defaults echoed in
		    /// the [INIT] line.
		    /// </summary>
		    public HK_PS_Derivitive_MA_w_4MA_Rank_Short()
        {	
        
            
			// [INIT]E28,5,5,20,60,120,K
			AddParam("N", "28", "2", "100", "", FormulaParamType.Default);
			AddParam("N1", "5", "2", "100", "", FormulaParamType.Default);
			AddParam("N2", "5", "2", "200", "", FormulaParamType.Default);
			AddParam("N3", "20", "4", "250", "", FormulaParamType.Default);
			AddParam("N4", "60", "8", "300", "", FormulaParamType.Default);
			AddParam("N5", "120", "16", "350", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {

            // Assigned before any series is built, since every formula below reads price data.
            DataProvider = DP;

            // [VAR]
			// [PRICE]
			FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";
			FormulaData SMA1 = MA(Price, N2); SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N3); SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N4); SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N5); SMA4.Name = "SMA4";
			// [DISPLAY]
			FormulaData P5 = IF (((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)),5,0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			// Con4A, Con4B and Con4C are three different orderings that each earn 4. Summing them
			// into P4 cannot exceed 4 because the orderings exclude each other.
			FormulaData Con4A = IF (((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)),4,0); Con4A.Name = "Con4A";
			FormulaData Con4B = IF (((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)),4,0); Con4B.Name = "Con4B";
			FormulaData Con4C = IF (((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)),4,0); Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF (((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)),3,0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF (((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)),2,0); Con2A.Name = "Con2A";
			FormulaData Con2B = IF (((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)),2,0); Con2B.Name = "Con2B";
			FormulaData Con2C = IF (((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)),2,0); Con2C.Name = "Con2C";
			FormulaData Con2D = IF (((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)),2,0); Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF (((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)),1,0); Con1A.Name = "Con1A";
			FormulaData Con1B = IF (((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)),1,0); Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			// The negative scores mirror the positive ones: reversing an ordering that earns +k
			// gives the one that earns -k. For example, 1>2>4>3 earns 4 and 3>4>2>1 earns -4.
			FormulaData M5 = IF (((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)),-5,0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF (((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)),-4,0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF (((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)),-4,0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF (((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)),-4,0); ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF (((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)),-3,0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF (((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)),-2,0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF (((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)),-2,0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF (((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)),-2,0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF (((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)),-2,0); ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF (((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)),-1,0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF (((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)),-1,0); ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// Only one term can be nonzero, so Total is that bar's score. With
			// SMA1>SMA2>SMA4>SMA3, Con4A gives 4 and Total is 4. The orderings 2>4>1>3 and 3>1>4>2
			// match no condition and score 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
			// Spread of the N-bar close average over the last N1 bars, as a percent of close. If
			// it ranged from 98 to 101 and close is 100, tai is 3.
			FormulaData tai = (HHV(MA(C,N),N1) - LLV(MA(C,N),N1)) / C * 100; tai.Name = "tai";
			// True when the previous bar's average is the lowest of the latest four values,
			// meaning the average has just stopped falling.
			FormulaData MaBottom = REF(MA(C,N),1) == LLV(MA(C,N),4); MaBottom.Name = "a";
			// C# binds < and >= tighter than &, so this is true only on the bar where tai drops
			// under 4 after being at least 4.
			FormulaData Squeeze = tai < 4 & REF(tai,1) >= 4; Squeeze.Name = "b";
			// Long holds while the latest MaBottom is more recent than the latest Squeeze. Equal
			// counts make neither Long nor Short true.
			FormulaData Long = BARSSINCE(MaBottom) < BARSSINCE(Squeeze); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(MaBottom) > BARSSINCE(Squeeze); Short.Name = "Short"; Short.SetAttrs("ColorRed");
			// Shades from 0 up to the state line wherever it is positive.
			FormulaData LineStick2113 = FILLRGN(Long > 0, 0, Long); LineStick2113.SetAttrs("Brush#50008000");
			FormulaData LineStick21132 = FILLRGN(Short > 0, 0, Short); LineStick21132.SetAttrs("Brush#50800000");
			// Marks the bar where Short rises through 0.5, that is, where it turns from 0 to 1.
			FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
			
			// The package carries the two shaded regions and Event.
			return new FormulaPackage(new FormulaData[] { LineStick2113, LineStick21132, Event }, "");
        }

		public override string LongName
        {
            get
            {
                return "Event";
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

	/// <summary>
	/// Same bottom-versus-squeeze logic without ranking, gated by TD, and returns the Long and
	/// Short states themselves.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_65CC : FormulaBase
	{
		/// <summary>
		/// Period of the close average behind tai and MaBottom.
		/// </summary>
		public double N;
		/// <summary>
		/// Lookback of tai's highest and lowest values.
		/// </summary>
		public double N2;
		    public HK_PS_Derivitive_MA_w_65CC()
        {	
        
            
			// [INIT]E28,5
			AddParam("N", "28", "2", "100", "", FormulaParamType.Default);
			AddParam("N2", "5", "2", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {

            DataProvider = DP;

            // [VAR]
			FormulaData TD = IF (SUM(C < MA(C,65), 5) > 4, -1, IF (SUM(C > MA(C,65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData tai = (HHV(MA(C,N),N2) - LLV(MA(C,N),N2)) / C * 100; tai.Name = "tai";
			FormulaData MaBottom = REF(MA(C,N),1) == LLV(MA(C,N),4); MaBottom.Name = "a";
			FormulaData Squeeze = tai < 4 & REF(tai,1) >= 4; Squeeze.Name = "b";
			// Long also needs TD at 1 and Short needs TD at -1, so no state is shown while TD is
			// 0.
			FormulaData Long = BARSSINCE(MaBottom) < BARSSINCE(Squeeze) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(MaBottom) > BARSSINCE(Squeeze) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData LineStick2118 = FILLRGN(Long > 0, 0, Long); LineStick2118.SetAttrs("Brush#50008000");
			FormulaData LineStick21182 = FILLRGN(Short > 0, 0, Short); LineStick21182.SetAttrs("Brush#50800000");
			
			// Unlike the Event classes, this package returns Long and Short before the fills.
			return new FormulaPackage(new FormulaData[] { Long, Short, LineStick2118, LineStick21182 }, "");
        }

		public override string LongName
        {
            get
            {
                return "System";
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

	/// <summary>
	/// Same as the class above, but outputs a one-bar Event where the gated Long state starts.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_65CC_Long : FormulaBase
	{
		public double N;
		public double N2;
		    public HK_PS_Derivitive_MA_w_65CC_Long()
        {	
        
            
			// [INIT]E28,5
			AddParam("N", "28", "2", "100", "", FormulaParamType.Default);
			AddParam("N2", "5", "2", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {

            DataProvider = DP;

            // [VAR]
			FormulaData TD = IF (SUM(C < MA(C,65), 5) > 4, -1, IF (SUM(C > MA(C,65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData tai = (HHV(MA(C,N),N2) - LLV(MA(C,N),N2)) / C * 100; tai.Name = "tai";
			FormulaData MaBottom = REF(MA(C,N),1) == LLV(MA(C,N),4); MaBottom.Name = "a";
			FormulaData Squeeze = tai < 4 & REF(tai,1) >= 4; Squeeze.Name = "b";
			FormulaData Long = BARSSINCE(MaBottom) < BARSSINCE(Squeeze) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(MaBottom) > BARSSINCE(Squeeze) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData LineStick2118 = FILLRGN(Long > 0, 0, Long); LineStick2118.SetAttrs("Brush#50008000");
			FormulaData LineStick21182 = FILLRGN(Short > 0, 0, Short); LineStick21182.SetAttrs("Brush#50800000");
			// Fires on the bar where Long, already gated by TD, turns from 0 to 1.
			FormulaData Event = CROSS(Long, 0.5); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { LineStick2118, LineStick21182, Event }, "");
        }

		public override string LongName
        {
            get
            {
                return "Event";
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

	/// <summary>
	/// Same as the class above, but the Event follows the gated Short state.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PS_Derivitive_MA_w_65CC_Short : FormulaBase
	{
		public double N;
		public double N2;
		    public HK_PS_Derivitive_MA_w_65CC_Short()
        {	
        
            
			// [INIT]E28,5
			AddParam("N", "28", "2", "100", "", FormulaParamType.Default);
			AddParam("N2", "5", "2", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {

            DataProvider = DP;

            // [VAR]
			FormulaData TD = IF (SUM(C < MA(C,65), 5) > 4, -1, IF (SUM(C > MA(C,65), 5) > 4, 1, 0)); TD.Name = "TD"; TD.SetAttrs("colorstick");
			FormulaData tai = (HHV(MA(C,N),N2) - LLV(MA(C,N),N2)) / C * 100; tai.Name = "tai";
			FormulaData MaBottom = REF(MA(C,N),1) == LLV(MA(C,N),4); MaBottom.Name = "a";
			FormulaData Squeeze = tai < 4 & REF(tai,1) >= 4; Squeeze.Name = "b";
			FormulaData Long = BARSSINCE(MaBottom) < BARSSINCE(Squeeze) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(MaBottom) > BARSSINCE(Squeeze) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData LineStick2118 = FILLRGN(Long > 0, 0, Long); LineStick2118.SetAttrs("Brush#50008000");
			FormulaData LineStick21182 = FILLRGN(Short > 0, 0, Short); LineStick21182.SetAttrs("Brush#50800000");
			// Fires on the bar where Short, already gated by TD, turns from 0 to 1.
			FormulaData Event = CROSS(Short, 0.5); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[] { LineStick2118, LineStick21182, Event }, "");
        }

		public override string LongName
        {
            get
            {
                return "Event";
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
