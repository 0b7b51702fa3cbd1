/*
 * Scores how four moving averages of the bar's mean price are stacked, from -5 to 5, and uses that
 * score to filter the RSI-stochastic Long and Short states. Run first builds Price and SMA1 to
 * SMA4, then one IF per ordering, then the P and M groups and Total. Only after that does it
 * derive D, a, b, Long and Short, and it returns those two states with their fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Stoch_RSI_2_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// Run reads N as the RSI period and N2 as the stochastic lookback. N3 to N6 are the
        /// periods of SMA1 to SMA4.
        /// </summary>
        public double N;
        public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;

        public HK_PS_Stoch_RSI_2_w_4MA_Rank()
        {
            AddParam("N", "10", "2", "100");
            AddParam("N2", "10", "2", "100");
			AddParam("N3","5", "2", "200");
			AddParam("N4","20", "4", "250");
			AddParam("N5","60", "8", "300");
			AddParam("N6","120", "16", "350");
        }
        
       

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            FormulaData Price;
		// Every average below smooths the mean of open, high, low and close rather than the close
		// alone.
		Price=(O+H+L+C)/4; Price.Name="Price";
		FormulaData SMA1;
		SMA1=MA(Price,N3); SMA1.Name="SMA1";
		FormulaData SMA2;
		SMA2=MA(Price,N4); SMA2.Name="SMA2";
		FormulaData SMA3;
		SMA3=MA(Price,N5) ; SMA3.Name="SMA3";
		FormulaData SMA4;
		SMA4=MA(Price,N6); SMA4.Name="SMA4";
		FormulaData P5;
		// Each IF tests one strict ordering of the four averages, so at most one is nonzero on a
		// bar. For example, SMA1=12, SMA2=11, SMA3=10 and SMA4=9 fires only P5 and scores 5.
		P5=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);
		 P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con4A;
		Con4A=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,4,0) ; 
		Con4A.Name="Con4A";
		FormulaData Con4B;
		Con4B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,4,0) ; 
		Con4B.Name="Con4B";
		FormulaData Con4C;
		Con4C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,4,0); 
		Con4C.Name="Con4C";
		FormulaData P4;
		P4=Con4A+Con4B+Con4C ;P4.Name="P4";P4.SetAttrs
			("Width2,PointDot,ColorGreen");
		FormulaData P3;
		P3=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0)
		; P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con2A;
		Con2A=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,2,0)
		; Con2A.Name="Con2A";
		FormulaData Con2B;
		Con2B=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,2,0)
		; Con2B.Name="Con2B";
		FormulaData Con2C;
		Con2C=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,2,0)
		; Con2C.Name="Con2C";
		FormulaData Con2D;
		Con2D=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,2,0)
		; Con2D.Name="Con2D";
		FormulaData P2;
		P2=Con2A+Con2B+Con2C+Con2D
		; P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con1A;
		Con1A=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,1,0); 
		Con1A.Name="Con1A";
		FormulaData Con1B;
		Con1B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,1,0); 
		Con1B.Name="Con1B";
		FormulaData P1;
		P1=Con1A+Con1B
		; P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData M5;
		// Each negative case is the exact reverse of a positive one, so reversing the stacking
		// negates the score. The fully reversed order, SMA4 above SMA3 above SMA2 above SMA1,
		// gives -5.
		M5=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-5,0)
		; M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM4A;
		ConM4A=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-4,0); 
		ConM4A.Name="ConM4A";
		FormulaData ConM4B;
		ConM4B=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-4,0); 
		ConM4B.Name="ConM4B";
		FormulaData ConM4C;
		ConM4C=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-4,0); 
		ConM4C.Name="ConM4C";
		FormulaData M4;
		M4=ConM4A+ConM4B+ConM4C
		; M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData M3;
		M3=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0)
		; M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM2A;
		ConM2A=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-2,0); 
		ConM2A.Name="ConM2A";
		FormulaData ConM2B;
		ConM2B=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-2,0); 
		ConM2B.Name="ConM2B";
		FormulaData ConM2C;
		ConM2C=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-2,0); 
		ConM2C.Name="ConM2C";
		FormulaData ConM2D;
		ConM2D=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-2,0); 
		ConM2D.Name="ConM2D";
		FormulaData M2;
		M2=ConM2A+ConM2B+ConM2C+ConM2D
		; M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData ConM1A;
		ConM1A=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-1,0)
		; ConM1A.Name="ConM1A";
		FormulaData ConM1B;
		ConM1B=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-1,0)
		; ConM1B.Name="ConM1B";
		FormulaData M1;
		M1=ConM1A+ConM1B
		; M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData Total;
		// Total equals whichever single score matched. The listed orderings cover 22 of the 24, so
		// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 score 0. Any tie between averages also
		// scores 0, because every test is strict.
		Total=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1
		; Total.Name="Total";Total.SetAttrs("ColorBlack");
		FormulaData D;
			D=FML(DP, "RSI(N)[RSI]"
				); D.Name="D";
			FormulaData a;
			// a is set on the bar the smoothed stochastic of D falls under 20, and b on the bar it
			// rises over 80.
			a=(CROSS(20,(SUM((D-LLV(D,N2)),3)/SUM((HHV(D,N2)-LLV(D,N2)),3))*100));
			 a.Name="a";
			FormulaData b;
			b=CROSS((SUM((D-LLV(D,N2)),3)/SUM((HHV(D,N2)-LLV(D,N2)),3))*100,80);
			 b.Name="b";
			FormulaData Long;
			Long=(BARSSINCE(a)>BARSSINCE(b) &
				 (Total>0)); Long.Name="Long"; Long.SetAttrs("ColorGreen");
			FormulaData Short;
			Short=(BARSSINCE(a)<BARSSINCE(b) &
				 (Total<0)); Short.Name="Short"; Short.SetAttrs("ColorRed");
			FormulaData tes1;
			tes1=FILLRGN((Long>0),0,Long);
				 tes1.SetAttrs("Brush#50008000");
			FormulaData tes2;
			tes2=FILLRGN((Short>0),0,Short);
				 tes2.SetAttrs("Brush#50800000");
				
			return new FormulaPackage(new FormulaData[] {  Long, Short, tes1, tes2}, "");
		}


        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }
    }
    
}
