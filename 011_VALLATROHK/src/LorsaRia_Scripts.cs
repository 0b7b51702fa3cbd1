/*
 * Two chart formulas compute the same per-bar state from price and RSI, and differ only in which
 * state change they report as Event. Run averages open, high, low and close, takes four moving
 * averages of that price, and scores their current ordering from -5 to 5 in Total. A smoothed
 * stochastic of RSI gives two crossing series, a and b. Whichever of them fired more recently,
 * together with the sign of Total, decides the Long and Short states. Each Run returns two shaded
 * regions for those states plus the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;	
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// 1
	[UserCategory("HK")]
	public	class  HK_PS_Stoch_RSI_2_w_4MA_Rank_Long : FormulaBase	
    {				
        /// <summary>
        /// N is the RSI period and N2 the high/low lookback of the stochastic. N3 to N6 are the
        /// four moving-average periods read by SMA1 to SMA4.
        /// </summary>
        public double N;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
        public HK_PS_Stoch_RSI_2_w_4MA_Rank_Long()		
        {			
			// Each call registers one field by its name as an integer parameter. With the first
			// value strings (10, 10, 5, 20, 60, 120), SMA1 is the fastest average and SMA4 the
			// slowest.
			AddParam("N", "10", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "10", "2", "100", "", FormulaParamType.Integer);
			AddParam("N3", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N4", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N5", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N6", "120", "16", "350", "", FormulaParamType.Integer);
        }
		
		public override FormulaPackage Run(IDataProvider DP)		
        {		
            // This is stored before any series is read, so O, H, L, C and the FML call below work
            // on the DP passed in.
            this.DataProvider = DP;			
            FormulaData P;		
			// P is the per-bar mean of the four prices; for example O=10, H=12, L=9, C=11 gives
			// P=10.5.
			P = (O+H+L+C)/4;
			P.Name = "Price";
			FormulaData SMA1;
			SMA1 = MA(P,N3);
			SMA1.Name = "SMA1";
			FormulaData SMA2;
			SMA2 = MA(P,N4);
			SMA2.Name = "SMA2";
			FormulaData SMA3;
			SMA3 = MA(P,N5);
			SMA3.Name = "SMA3";
			FormulaData SMA4;
			SMA4 = MA(P,N6);
			SMA4.Name = "SMA4";
			FormulaData P5;
			// Each IF below tests one strict ordering of the four averages and yields its score or
			// 0. Two different strict orderings cannot hold on the same bar, so at most one of
			// these terms is nonzero per bar. P5 is the fully stacked order with the fastest
			// average on top.
			P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A;
			Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B;
			Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C;
			Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
			Con4C.Name = "Con4C";
			FormulaData P4;
			// Several orderings share a score, so their IF results are summed into one series.
			// Only one of them can match on a bar, so P4 is 4 or 0.
			P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3;
			P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A;
			Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B;
			Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C;
			Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D;
			Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
			Con2D.Name = "Con2D";
			FormulaData P2;
			P2 = Con2A+Con2B+Con2C+Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A;
			Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
			Con1A.Name = "Con1A";
			FormulaData Con1B;
			Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
			Con1B.Name = "Con1B";
			FormulaData P1;
			P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5;
			// The negative scores mirror the positive ones. M5 is the fully inverted stack, with
			// the slowest average on top.
			M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A;
			ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B;
			ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C;
			ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
			ConM4C.Name = "ConM4C";
			FormulaData M4;
			M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3;
			M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A;
			ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B;
			ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C;
			ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D;
			ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
			ConM2D.Name = "ConM2D";
			FormulaData M2;
			M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A;
			ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B;
			ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
			ConM1B.Name = "ConM1B";
			FormulaData M1;
			M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData Total;
			// Total is the score of whichever listed ordering holds, so it lies in -5..5. It is 0
			// where no listed ordering matches, including any bar where two averages are equal,
			// since every comparison is strict. Example: SMA1=105, SMA2=103, SMA3=101, SMA4=99
			// matches only P5, so Total=5.
			Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			//RSI CROSS
			FormulaData D;
			// D is the RSI output of the platform formula RSI with period N.
			D = FML(DP,"RSI(N)[RSI]");
			D.Name = "D";
			FormulaData a;
			// The stochastic places RSI within its N2-bar high/low range, summing numerator and
			// denominator over 3 bars before dividing, so it runs 0 to 100. Example: three bars
			// with D-LLV of 5, 6 and 7 and a range of 10 each give 100*18/30=60. In a, the 20
			// level is CROSS's first argument; in b, the stochastic is first and 80 second.
			a = CROSS(20,100*SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3));
			a.Name = "a";
			FormulaData b;
			b = CROSS(100*SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3),80);
			b.Name = "b";
			
			//Event;
			
			FormulaData Long;
			// BARSSINCE counts bars since its series last fired, so a larger count for a means b
			// fired more recently. Example: a fired 7 bars ago and b 2 bars ago gives 7 > 2, and
			// with Total=3 Long holds. Short needs the reverse order and a negative Total, so the
			// two never hold together. When a and b fire on the same bar, the counts are equal and
			// neither holds.
			Long = BARSSINCE(a) > BARSSINCE(b) & Total>0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short;
			Short = BARSSINCE(a) < BARSSINCE(b) & Total<0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			
			FormulaData Ymin;
			// FILLRGN shades between 0 and Long on bars where Long>0. Ymax does the same for Short
			// with its own brush.
			Ymin = FILLRGN(Long>0,0,Long);
			Ymin.SetAttrs("Brush#50008000");
			FormulaData Ymax;
			Ymax = FILLRGN(Short>0,0,Short);
			Ymax.SetAttrs("Brush#50800000");
			
			
			
			
			FormulaData Event;
			// Long takes only comparison results. The 0.5 level sits between its off and on
			// values, so Event responds to Long switching rather than to Long staying on.
			Event = CROSS(Long,0.5);
			Event.Name = "Event";
			
			// Only these three series are returned. Total, the averages and the crossing series
			// serve as intermediates, so the names and attributes set on them above are not in the
			// package.
			return new FormulaPackage(new FormulaData[] { Ymin ,Ymax,Event}, "");
        }
		
		
		
        /// <summary>
        /// Both classes report the same LongName, so it does not tell the Long and Short variants
        /// apart.
        /// </summary>
        public override string LongName			
        {			
            get { return "Event"; }
        }
        public override string Description			
        {			
            get { return "";}
        }
    }
	
	
	// 2
	[UserCategory("HK")]
	public	class  HK_PS_Stoch_RSI_2_w_4MA_Rank_Short : FormulaBase	
    {				
        /// <summary>
        /// The fields, parameters and state logic are the same as in the Long class above; only the
        /// Event series differs. A change to scoring or crossings has to be made in both Run
        /// methods to keep them in step.
        /// </summary>
        public double N;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
        public HK_PS_Stoch_RSI_2_w_4MA_Rank_Short()		
        {			
			AddParam("N", "10", "2", "100", "", FormulaParamType.Integer);
			AddParam("N2", "10", "2", "100", "", FormulaParamType.Integer);
			AddParam("N3", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N4", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N5", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N6", "120", "16", "350", "", FormulaParamType.Integer);
        }
		
		public override FormulaPackage Run(IDataProvider DP)		
        {		
            this.DataProvider = DP;			
            FormulaData P;		
			// Every step from here to Ymax matches the Long class line for line. Total, a, b, Long
			// and Short therefore come out the same for the same data and parameters.
			P = (O+H+L+C)/4;
			P.Name = "Price";
			FormulaData SMA1;
			SMA1 = MA(P,N3);
			SMA1.Name = "SMA1";
			FormulaData SMA2;
			SMA2 = MA(P,N4);
			SMA2.Name = "SMA2";
			FormulaData SMA3;
			SMA3 = MA(P,N5);
			SMA3.Name = "SMA3";
			FormulaData SMA4;
			SMA4 = MA(P,N6);
			SMA4.Name = "SMA4";
			FormulaData P5;
			P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A;
			Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B;
			Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C;
			Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0);
			Con4C.Name = "Con4C";
			FormulaData P4;
			P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3;
			P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A;
			Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B;
			Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C;
			Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D;
			Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0);
			Con2D.Name = "Con2D";
			FormulaData P2;
			P2 = Con2A+Con2B+Con2C+Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A;
			Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0);
			Con1A.Name = "Con1A";
			FormulaData Con1B;
			Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0);
			Con1B.Name = "Con1B";
			FormulaData P1;
			P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5;
			M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A;
			ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B;
			ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C;
			ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0);
			ConM4C.Name = "ConM4C";
			FormulaData M4;
			M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3;
			M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A;
			ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B;
			ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C;
			ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D;
			ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0);
			ConM2D.Name = "ConM2D";
			FormulaData M2;
			M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A;
			ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B;
			ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0);
			ConM1B.Name = "ConM1B";
			FormulaData M1;
			M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData Total;
			Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			//RSI CROSS
			FormulaData D;
			D = FML(DP,"RSI(N)[RSI]");
			D.Name = "D";
			FormulaData a;
			a = CROSS(20,100*SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3));
			a.Name = "a";
			FormulaData b;
			b = CROSS(100*SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3),80);
			b.Name = "b";
			
			//Event;
			
			FormulaData Long;
			Long = BARSSINCE(a) > BARSSINCE(b) & Total>0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short;
			Short = BARSSINCE(a) < BARSSINCE(b) & Total<0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			
			FormulaData Ymin;
			Ymin = FILLRGN(Long>0,0,Long);
			Ymin.SetAttrs("Brush#50008000");
			FormulaData Ymax;
			Ymax = FILLRGN(Short>0,0,Short);
			Ymax.SetAttrs("Brush#50800000");
			
			
			
			
			FormulaData Event;
			// Unlike the Long class, Event here tracks Short crossing the 0.5 level, so it follows
			// switches of the Short state.
			Event = CROSS(Short,0.5);
			Event.Name = "Event";
			
			// Ymin and Ymax are returned here too, so this chart shades both states while its
			// Event follows only Short.
			return new FormulaPackage(new FormulaData[] { Ymin ,Ymax,Event}, "");
        }
		
		
		
        public override string LongName			
        {			
            get { return "Event"; }
        }
        public override string Description			
        {			
            get { return "";}
        }
    }
	
}
