/*
 * Scores the ordering of two groups of four moving averages of the OHLC mean, and flags when the
 * combined score drops below zero. Run builds the eight averages. Each group gets a score from +5
 * when its averages stand SMA1 > SMA2 > SMA3 > SMA4, down to -5 for the reverse order. The second
 * group's score is multiplied by ten and the two scores are added. Run returns only the CROSSBELOW
 * of that sum against 0, and every intermediate series stays local to Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_8_MA_Ranking_Short_XB0 : FormulaBase
	{
		/// <summary>
		/// Periods read by Run: N1–N4 for SMA1–SMA4 and N5–N8 for SMA1a–SMA4a. The scores compare
		/// the averages only by rank, so nothing here requires the periods to increase.
		/// </summary>
		public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
	
		public HK_8_MA_Ranking_Short_XB0()
		{
			AddParam("N1","4","4","100","",FormulaParamType.DEFAULT);
			AddParam("N2","8","6","105","",FormulaParamType.DEFAULT);
			AddParam("N3","12","8","110","",FormulaParamType.DEFAULT);
			AddParam("N4","16","10","120","",FormulaParamType.DEFAULT);
			AddParam("N5","20","15","200","",FormulaParamType.DEFAULT);
			AddParam("N6","40","20","210","",FormulaParamType.DEFAULT);
			AddParam("N7","60","30","220","",FormulaParamType.DEFAULT);
			AddParam("N8","80","40","250","",FormulaParamType.DEFAULT);
		}
	
		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;

            // Mean of open, high, low and close; for example O=10, H=12, L=9, C=11 gives 42/4 =
            // 10.5. All eight averages are taken of this one series.
            var P = (O+H+L+C)/4;
            P.Name = "Price";

            var SMA1 = MA(P,N1);
            SMA1.Name = "SMA1";
            
            var SMA2 = MA(P,N2);
            SMA2.Name = "SMA2";
            
            var SMA3 = MA(P,N3);
            SMA3.Name = "SMA3";
           
            var SMA4 = MA(P,N4);
            SMA4.Name = "SMA4";

            // Second group, with periods N5–N8; every name with an 'a' suffix below belongs to
            // this group.
            var SMA1a = MA(P,N5);
            SMA1a.Name = "SMA1a";

            var SMA2a = MA(P,N6);
            SMA2a.Name = "SMA2a";

            var SMA3a = MA(P,N7);
            SMA3a.Name = "SMA3a";

            var SMA4a = MA(P,N8);
            SMA4a.Name = "SMA4a";
            
            // Each condition is one complete strict ordering of the four averages, so within a
            // group at most one condition holds on a bar. A tie between any two averages fails
            // them all. Scores fall as the order moves away from SMA1 > SMA2 > SMA3 > SMA4, and
            // one swapped neighbour pair, as in Con4A–Con4C, costs one point.
            var P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4),5,0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3),4,0);
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4),4,0);
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4),4,0);
            Con4C.Name = "Con4C";

            // The three orderings exclude each other, so this sum is 4 or 0, never 8 or 12.
            var P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // The ordering with both outer pairs swapped scores 3, while the other orderings with
            // two pairs out of place score 2 below.
            var P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3),3,0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF((SMA1 > SMA3 & SMA3 > SMA4 &SMA4 > SMA2),2,0);
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA1 > SMA4 & SMA4 > SMA2 &SMA2 > SMA3),2,0);
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA2 > SMA3 & SMA3 > SMA1 &SMA1 > SMA4),2,0);
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA3 > SMA1 & SMA1 > SMA2 &SMA2 > SMA4),2,0);
            Con2D.Name = "Con2D";

            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            // Of the 24 possible orderings, only SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4
            // > SMA2 match no condition in this group, so they score 0 just as ties do.
            var Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2),1,0);
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4),1,0);
            Con1B.Name = "Con1B";

            var P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Each M condition is a P condition read in reverse with its sign flipped. For
            // example, Con1A's SMA1 > SMA4 > SMA3 > SMA2 becomes ConM1A's SMA2 > SMA3 > SMA4 >
            // SMA1 at -1, so fully reversing the four averages negates the score.
            var M5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1),-5,0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1),-4,0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1),-4,0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2),-4,0);
            ConM4C.Name = "ConM4C";

            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2),-3,0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1),-2,0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1),-2,0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2),-2,0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3),-2,0);
            ConM2D.Name = "ConM2D";

            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1),-1,0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3),-1,0);
            ConM1B.Name = "ConM1B";

            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");


            // The same 22 orderings are scored for the second group, each score times ten, so
            // Totala is a multiple of 10 between -50 and 50.
            var P5a = IF((SMA1a > SMA2a & SMA2a > SMA3a & SMA3a > SMA4a),50,0);
            P5a.Name = "P5a";
            P5a.SetAttrs("Width2,PointDot,ColorGreen");

            var Con4Aa = IF((SMA1a > SMA2a & SMA2a > SMA4a & SMA4a > SMA3a),40,0);
            Con4Aa.Name = "Con4Aa";
            var Con4Ba = IF((SMA1a > SMA3a & SMA3a > SMA2a & SMA2a > SMA4a),40,0);
            Con4Ba.Name = "Con4Ba";
            var Con4Ca = IF((SMA2a > SMA1a & SMA1a > SMA3a & SMA3a > SMA4a),40,0);
            Con4Ca.Name = "Con4Ca";

            var P4a = Con4Aa + Con4Ba + Con4Ca;
            P4a.Name = "P4a";
            P4a.SetAttrs("Width2,PointDot,ColorGreen");

            var P3a = IF((SMA2a > SMA1a & SMA1a > SMA4a & SMA4a > SMA3a),30,0);
            P3a.Name = "P3a";
            P3a.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2Aa = IF((SMA1a > SMA3a & SMA3a > SMA4a &SMA4a > SMA2a),20,0);
            Con2Aa.Name = "Con2Aa";
            var Con2Ba = IF((SMA1a > SMA4a & SMA4a > SMA2a &SMA2a > SMA3a),20,0);
            Con2Ba.Name = "Con2Ba";
            var Con2Ca = IF((SMA2a > SMA3a & SMA3a > SMA1a &SMA1a > SMA4a),20,0);
            Con2Ca.Name = "Con2Ca";
            var Con2Da = IF((SMA3a > SMA1a & SMA1a > SMA2a &SMA2a > SMA4a),20,0);
            Con2Da.Name = "Con2Da";

            var P2a = Con2Aa + Con2Ba + Con2Ca + Con2Da;
            P2a.Name = "P2a";
            P2a.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1Aa = IF((SMA1a > SMA4a & SMA4a > SMA3a & SMA3a > SMA2a),10,0);
            Con1Aa.Name = "Con1Aa";
            var Con1Ba = IF((SMA3a > SMA2a & SMA2a > SMA1a & SMA1a > SMA4a),10,0);
            Con1Ba.Name = "Con1Ba";

            var P1a = Con1Aa + Con1Ba;
            P1a.Name = "P1a";
            P1a.SetAttrs("Width2,PointDot,ColorGreen");

            var M5a = IF((SMA4a > SMA3a & SMA3a > SMA2a & SMA2a > SMA1a),-50,0);
            M5a.Name = "M5a";
            M5a.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4Aa = IF((SMA3a > SMA4a & SMA4a > SMA2a & SMA2a > SMA1a),-40,0);
            ConM4Aa.Name = "ConM4Aa";
            var ConM4Ba = IF((SMA4a > SMA2a & SMA2a > SMA3a & SMA3a > SMA1a),-40,0);
            ConM4Ba.Name = "ConM4Ba";
            var ConM4Ca = IF((SMA4a > SMA3a & SMA3a > SMA1a & SMA1a > SMA2a),-40,0);
            ConM4Ca.Name = "ConM4Ca";

            var M4a = ConM4Aa + ConM4Ba + ConM4Ca;
            M4a.Name = "M4a";
            M4a.SetAttrs("Width2,PointDot,ColorRed");

            var M3a = IF((SMA3a > SMA4a & SMA4a > SMA1a & SMA1a > SMA2a),-30,0);
            M3a.Name = "M3a";
            M3a.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2Aa = IF((SMA2a > SMA4a & SMA4a > SMA3a & SMA3a > SMA1a),-20,0);
            ConM2Aa.Name = "ConM2Aa";
            var ConM2Ba = IF((SMA3a > SMA2a & SMA2a > SMA4a & SMA4a > SMA1a),-20,0);
            ConM2Ba.Name = "ConM2Ba";
            var ConM2Ca = IF((SMA4a > SMA1a & SMA1a > SMA3a & SMA3a > SMA2a),-20,0);
            ConM2Ca.Name = "ConM2Ca";
            var ConM2Da = IF((SMA4a > SMA2a & SMA2a > SMA1a & SMA1a > SMA3a),-20,0);
            ConM2Da.Name = "ConM2Da";

            var M2a = ConM2Aa + ConM2Ba + ConM2Ca + ConM2Da;
            M2a.Name = "M2a";
            M2a.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1Aa = IF((SMA2a > SMA3a & SMA3a > SMA4a & SMA4a > SMA1a),-10,0);
            ConM1Aa.Name = "ConM1Aa";
            var ConM1Ba = IF((SMA4a > SMA1a & SMA1a > SMA2a & SMA2a > SMA3a),-10,0);
            ConM1Ba.Name = "ConM1Ba";

            var M1a = ConM1Aa + ConM1Ba;
            M1a.Name = "M1a";
            M1a.SetAttrs("Width2,PointDot,ColorRed");
            
            // Only one part can be non-zero, so Total is the first group's single score, from -5
            // to 5.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
            var Totala = P5a + P4a + P3a + P2a + P1a + M5a + M4a + M3a + M2a + M1a;
            Totala.Name = "Totala";
            Totala.SetAttrs("width2,ColorBlue");

            // Since |Total| ≤ 5 and Totala is a multiple of 10, Totalb has the sign of Totala
            // whenever Totala is non-zero; the first group decides the sign only when Totala is 0.
            // For example, Totala = 10 with Total = -5 gives 5, still above zero.
            var Totalb = Total + Totala;
            Totalb.Name = "Totalb";
            Totalb.SetAttrs("Width2, ColorBlack");

            // Flags Totalb crossing below 0, so the signal mostly tracks the second group's
            // ordering and falls back to the first group only while Totala is 0.
            var Event = CROSSBELOW(Totalb,0);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
			
			// Event is the only series returned; the averages, scores and totals named above are
			// not in the package.
			return new FormulaPackage(new FormulaData[]{Event},"");
		}
		
		override public string LongName
		{
			get
			{
				return "Event";
			}
		}

		override public string Description
		{
			get
			{
				return "";
			}
		}
		
	}
}
