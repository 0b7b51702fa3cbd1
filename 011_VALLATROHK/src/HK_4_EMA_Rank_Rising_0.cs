/*
 * Scores each bar by how four exponential moving averages of the bar's mean price are ordered, and
 * flags bars where that score comes back to zero from below. Run builds the price series, then the
 * four averages, then one series per ordering that holds that ordering's score or 0. Total sums
 * these series, from -5 (the N4 average on top and the N1 average at the bottom) to 5 (N1 down to
 * N4), and only Event is returned.
 */
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

//JalveVel Formula Name:HK_4_EMA_Rank_Rising_0
//Formula Name:HK_4_EMA_Rank_Rising_0

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_4_EMA_Rank_Rising_0 : FormulaBase
	{
		public HK_4_EMA_Rank_Rising_0()
		{
			// Registers the four integer periods with defaults 5, 20, 60 and 120; Run passes the
			// same-named fields below to EMA as the periods.
			AddParam("N1", "5", "2", "200" ,"",  FormulaParamType.Integer);
			AddParam("N2", "20", "4", "250" ,"",  FormulaParamType.Integer);
			AddParam("N3", "60", "8", "300" ,"",  FormulaParamType.Integer);
			AddParam("N4", "120", "10", "350" ,"",  FormulaParamType.Integer);
		}

		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Mean of open, high, low and close, used for all four averages: O=10, H=12, L=9, C=11
			// gives 10.5.
			FormulaData Price = (O+H+L+C)/4;
			Price.Name = "Price";

			// Despite the SMA names, these are exponential averages of Price; SMA1 uses N1, and so
			// on up to SMA4 with N4.
			FormulaData SMA1 = EMA(Price,N1);
			SMA1.Name = "SMA1";
			
			FormulaData SMA2 = EMA(Price,N2);
			SMA2.Name = "SMA2";
			
			FormulaData SMA3 = EMA(Price,N3);
			SMA3.Name = "SMA3";
			
			FormulaData SMA4 = EMA(Price,N4);
			SMA4.Name = "SMA4";
			
			// PointType 5
			FormulaData P5 = IF((SMA1>SMA2) & (SMA2>SMA3) & (SMA3>SMA4),5,0);
			// Each score condition is a strict chain of three comparisons naming one full
			// ordering, so a tie between any two averages fails it and leaves 0.
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			// PointType 4
			FormulaData Con4A = IF((SMA1>SMA2) & (SMA2>SMA4) &(SMA4>SMA3),4,0);
			Con4A.Name = "Con4A";
			
			FormulaData Con4B = IF((SMA1>SMA3) &(SMA3>SMA2)& (SMA2>SMA4),4,0);
			Con4B.Name = "Con4B";
			
			FormulaData Con4C = IF((SMA2>SMA1) &(SMA1>SMA3)& (SMA3>SMA4),4,0);
			Con4C.Name = "Con4C";
			
			// No two of these orderings can hold on the same bar, so P4 is 4 or 0, never 8.
			FormulaData P4 = Con4A +Con4B +Con4C ;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			// PointType 3
			FormulaData P3 = IF((SMA2>SMA1) &(SMA1>SMA4)& (SMA4>SMA3),3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			
			// PointType 2
			FormulaData Con2A = IF((SMA1>SMA3) & (SMA3>SMA4) &(SMA4>SMA2),2,0);
			Con2A.Name = "Con2A";
			
			FormulaData Con2B = IF((SMA1>SMA4) &(SMA4>SMA2)& (SMA2>SMA3),2,0);
			Con2B.Name = "Con2B";
			
			FormulaData Con2C = IF((SMA2>SMA3) &(SMA3>SMA1)& (SMA1>SMA4),2,0);
			Con2C.Name = "Con2C";
			
			FormulaData Con2D = IF((SMA3>SMA1) &(SMA1>SMA2)& (SMA2>SMA4),2,0);
			Con2D.Name = "Con2D";
			
			FormulaData P2 = Con2A +Con2B  +Con2C+Con2D  ;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			// PointType 1
			FormulaData Con1A = IF((SMA1>SMA4) & (SMA4>SMA3) &(SMA3>SMA2),1,0);
			Con1A.Name = "Con1A";
			
			FormulaData Con1B = IF((SMA3>SMA2) &(SMA2>SMA1)& (SMA1>SMA4),1,0);
			Con1B.Name = "Con1B";
			
			FormulaData P1 = Con1A +Con1B  ;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			
			
			// PointType -5
			FormulaData M5 = IF((SMA4>SMA3) & (SMA3>SMA2) &(SMA2>SMA1),-5,0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			
			// PointType -4
			FormulaData ConM4A = IF((SMA3>SMA4) &(SMA4>SMA2)& (SMA2>SMA1),-4,0);
			ConM4A.Name = "ConM4A";
			
			FormulaData ConM4B = IF((SMA4>SMA2) &(SMA2>SMA3)& (SMA3>SMA1),-4,0);
			ConM4B.Name = "ConM4B";
			
			FormulaData ConM4C = IF((SMA4>SMA3) & (SMA3>SMA1) &(SMA1>SMA2),-4,0);
			ConM4C.Name = "ConM4C";
			
			FormulaData M4 = ConM4A +ConM4B +ConM4C ;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			
			// PointType -3
			FormulaData M3 = IF((SMA3>SMA4) &(SMA4>SMA1)& (SMA1>SMA2),-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			
			// PointType -2
			FormulaData ConM2A = IF((SMA2>SMA4) &(SMA4>SMA3)& (SMA3>SMA1),-2,0);
			ConM2A.Name = "ConM2A";
			
			FormulaData ConM2B = IF((SMA3>SMA2) & (SMA2>SMA4) &(SMA4>SMA1),-2,0);
			ConM2B.Name = "ConM2B";
			
			FormulaData ConM2C = IF((SMA4>SMA1) &(SMA1>SMA3)& (SMA3>SMA2),-2,0);
			ConM2C.Name = "ConM2C";
			
			FormulaData ConM2D = IF((SMA4>SMA2) &(SMA2>SMA1)& (SMA1>SMA3),-2,0);
			ConM2D.Name = "ConM2D";
			
			FormulaData M2 = ConM2A +ConM2B +ConM2C +ConM2D  ;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			// PointType -1
			FormulaData ConM1A = IF((SMA2>SMA3) &(SMA3>SMA4)& (SMA4>SMA1),-1,0);
			ConM1A.Name = "ConM1A";
			
			FormulaData ConM1B = IF((SMA4>SMA1) &(SMA1>SMA2)& (SMA2>SMA3),-1,0);
			ConM1B.Name = "ConM1B";
			
			FormulaData M1 = ConM1A +ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			

			
			
			
			// Of the 24 possible orderings, 22 carry a score; 2>4>1>3 and 3>1>4>2 match no
			// condition, so Total is 0 for those orderings and for any tie. Because the conditions
			// exclude each other, Total is the single matching score.
			FormulaData Total=P5 + P4 + P3 + P2 +P1 +M5 + M4 + M3 + M2 +M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			
			// True where Total is 0 and the previous bar's Total was negative. For example, order
			// 4>3>2>1 (-5) followed by 2>4>1>3 (0) fires, but 0 after 0 or after a positive score
			// does not.
			FormulaData Event=Total == 0 & REF(Total,1)<0;
			Event.Name = "Event";
			
			// Only Event is packaged; the scored series above exist only to build it.
			return new FormulaPackage(new FormulaData[] { Event  }, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
