/*
 * Scores how eight moving averages of the bar's average price are ordered, and reports where the
 * combined score crosses zero. The averages form a short group (N1 to N4) and a long group (N5 to
 * N8). Within each group, each strict ordering of the four averages that the code lists maps to
 * one score: from 5 down to -5 for the short group, and ten times that for the long group. Run
 * builds all series in one pass, sums each group's scores, adds the two sums and returns only the
 * cross-above-zero series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8_MA_Ranking_Long_XA0 : FormulaBase
    {
        /// <summary>
        /// Lookback lengths for the eight averages. N1 to N4 feed the short group and N5 to N8 the
        /// long group.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;


        /// <summary>
        /// Registers one parameter per field, each under a name spelled exactly like that field.
        /// Keep the strings and the fields in step when adding or renaming a length.
        /// </summary>
        public HK_8_MA_Ranking_Long_XA0()
        {
            AddParam("N1", "4", "4", "100");
            AddParam("N2", "8", "6", "105");
            AddParam("N3", "12", "8", "110");
            AddParam("N4", "16", "10", "120");
            AddParam("N5", "20", "15", "200");
            AddParam("N6", "40", "20", "210");
            AddParam("N7", "60", "30", "220");
            AddParam("N8", "80", "40", "250");
        }
 
        /// <summary>
        /// Each series is built from ones defined above it, so a statement can only move while it
        /// stays below everything it uses. The result holds Event alone.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, so the price series and MA calls below run only after the provider for
            // this run is set.
            DataProvider = DP;

	//References
			FormulaData Price = (O+H+L+C)/4;
			// Price, built just above, is the mean of O, H, L and C: 10, 12, 9 and 11 give 42 / 4
			// = 10.5. All eight averages are taken of this series.
			Price.Name = "Price";
			FormulaData SMA1 = MA(Price,N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price,N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price,N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price,N4);
			SMA4.Name = "SMA4";
			// SMA1a to SMA4a use N5 to N8 and form the long group. They are compared only with
			// each other, never with SMA1 to SMA4.
			FormulaData SMA1a = MA(Price,N5);
			SMA1a.Name = "SMA1a";
			FormulaData SMA2a = MA(Price,N6);
			SMA2a.Name = "SMA2a";
			FormulaData SMA3a = MA(Price,N7);
			SMA3a.Name = "SMA3a";
			FormulaData SMA4a = MA(Price,N8);
			SMA4a.Name = "SMA4a";
	//Positives
			FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4),5,0);
			// Each IF yields its score only when all three strict comparisons hold, so any tie
			// between two averages gives 0. The orderings within a group exclude one another, so
			// at most one short-group series is nonzero on a bar.
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3),4,0);
			ConP4A.Name = "Con4A";
			FormulaData ConP4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4),4,0);
			ConP4B.Name = "Con4B";
			FormulaData ConP4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4),4,0);
			ConP4C.Name = "Con4C";
			// Summing the three Con4 series works because no two of their orderings can hold at
			// once, so P4 is 4 or 0. For example, SMA2 > SMA1 > SMA3 > SMA4 fires only ConP4C.
			FormulaData P4 = ConP4A + ConP4B + ConP4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3),3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2),2,0);
			ConP2A.Name = "Con2A";
			FormulaData ConP2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3),2,0);
			ConP2B.Name = "Con2B";
			FormulaData ConP2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4),2,0);
			ConP2C.Name = "Con2C";
			FormulaData ConP2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4),2,0);
			ConP2D.Name = "Con2D";
			FormulaData P2 = ConP2A + ConP2B + ConP2C + ConP2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2),1,0);
			ConP1A.Name = "Con1A";
			FormulaData ConP1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4),1,0);
			ConP1B.Name = "Con1B";
			FormulaData P1 = ConP1A + ConP1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			
	//Negatives
			FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1),-5,0);
			// Each negative series reverses a positive ordering. M5 needs SMA4 > SMA3 > SMA2 >
			// SMA1, the reverse of P5, and ConN4A (3 > 4 > 2 > 1) reverses ConP4A (1 > 2 > 4 > 3).
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1),-4,0);
			ConN4A.Name = "ConM4A";
			FormulaData ConN4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1),-4,0);
			ConN4B.Name = "ConM4B";
			FormulaData ConN4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2),-4,0);
			ConN4C.Name = "ConM4C";
			FormulaData M4 = ConN4A + ConN4B + ConN4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2),-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1),-2,0);
			ConN2A.Name = "ConM2A";
			FormulaData ConN2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1),-2,0);
			ConN2B.Name = "ConM2B";
			FormulaData ConN2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2),-2,0);
			ConN2C.Name = "ConM2C";
			FormulaData ConN2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3),-2,0);
			ConN2D.Name = "ConM2D";
			FormulaData M2 = ConN2A + ConN2B + ConN2C + ConN2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1),-1,0);
			ConN1A.Name = "ConM1A";
			FormulaData ConN1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3),-1,0);
			ConN1B.Name = "ConM1B";
			FormulaData M1 = ConN1A + ConN1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

	//Positives a
			FormulaData P5a = IF((SMA1a > SMA2a) & (SMA2a > SMA3a) & (SMA3a > SMA4a),50,0);
			// The long group repeats the same orderings on SMA1a to SMA4a with every score
			// multiplied by ten, so P5a is 50 wherever P5's pattern would give 5.
			P5a.Name = "P5a";
			P5a.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP4Aa = IF((SMA1a > SMA2a) & (SMA2a > SMA4a) & (SMA4a > SMA3a),40,0);
			ConP4Aa.Name = "Con4Aa";
			FormulaData ConP4Ba = IF((SMA1a > SMA3a) & (SMA3a > SMA2a) & (SMA2a > SMA4a),40,0);
			ConP4Ba.Name = "Con4Ba";
			FormulaData ConP4Ca = IF((SMA2a > SMA1a) & (SMA1a > SMA3a) & (SMA3a > SMA4a),40,0);
			ConP4Ca.Name = "Con4Ca";
			FormulaData P4a = ConP4Aa + ConP4Ba + ConP4Ca;
			P4a.Name = "P4a";
			P4a.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3a = IF((SMA2a > SMA1a) & (SMA1a > SMA4a) & (SMA4a > SMA3a),30,0);
			P3a.Name = "P3a";
			P3a.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP2Aa = IF((SMA1a > SMA3a) & (SMA3a > SMA4a) & (SMA4a > SMA2a),20,0);
			ConP2Aa.Name = "Con2Aa";
			FormulaData ConP2Ba = IF((SMA1a > SMA4a) & (SMA4a > SMA2a) & (SMA2a > SMA3a),20,0);
			ConP2Ba.Name = "Con2Ba";
			FormulaData ConP2Ca = IF((SMA2a > SMA3a) & (SMA3a > SMA1a) & (SMA1a > SMA4a),20,0);
			ConP2Ca.Name = "Con2Ca";
			FormulaData ConP2Da = IF((SMA3a > SMA1a) & (SMA1a > SMA2a) & (SMA2a > SMA4a),20,0);
			ConP2Da.Name = "Con2Da";
			FormulaData P2a = ConP2Aa + ConP2Ba + ConP2Ca + ConP2Da;
			P2a.Name = "P2a";
			P2a.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData ConP1Aa = IF((SMA1a > SMA4a) & (SMA4a > SMA3a) & (SMA3a > SMA2a),10,0);
			ConP1Aa.Name = "Con1Aa";
			FormulaData ConP1Ba = IF((SMA3a > SMA2a) & (SMA2a > SMA1a) & (SMA1a > SMA4a),10,0);
			ConP1Ba.Name = "Con1Ba";
			FormulaData P1a = ConP1Aa + ConP1Ba;
			P1a.Name = "P1a";
			P1a.SetAttrs("Width2,PointDot,ColorGreen");
	//Negatives a
			FormulaData M5a = IF((SMA4a > SMA3a) & (SMA3a > SMA2a) & (SMA2a > SMA1a),-50,0);
			M5a.Name = "M5a";
			M5a.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN4Aa = IF((SMA3a > SMA4a) & (SMA4a > SMA2a) & (SMA2a > SMA1a),-40,0);
			ConN4Aa.Name = "ConM4Aa";
			FormulaData ConN4Ba = IF((SMA4a > SMA2a) & (SMA2a > SMA3a) & (SMA3a > SMA1a),-40,0);
			ConN4Ba.Name = "ConM4Ba";
			FormulaData ConN4Ca = IF((SMA4a > SMA3a) & (SMA3a > SMA1a) & (SMA1a > SMA2a),-40,0);
			ConN4Ca.Name = "ConM4Ca";
			FormulaData M4a = ConN4Aa + ConN4Ba + ConN4Ca;
			M4a.Name = "M4a";
			M4a.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3a = IF((SMA3a > SMA4a) & (SMA4a > SMA1a) & (SMA1a > SMA2a),-30,0);
			M3a.Name = "M3a";
			M3a.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN2Aa = IF((SMA2a > SMA4a) & (SMA4a > SMA3a) & (SMA3a > SMA1a),-20,0);
			ConN2Aa.Name = "ConM2Aa";
			FormulaData ConN2Ba = IF((SMA3a > SMA2a) & (SMA2a > SMA4a) & (SMA4a > SMA1a),-20,0);
			ConN2Ba.Name = "ConM2Ba";
			FormulaData ConN2Ca = IF((SMA4a > SMA1a) & (SMA1a > SMA3a) & (SMA3a > SMA2a),-20,0);
			ConN2Ca.Name = "ConM2Ca";
			FormulaData ConN2Da = IF((SMA4a > SMA2a) & (SMA2a > SMA1a) & (SMA1a > SMA3a),-20,0);
			ConN2Da.Name = "ConM2Da";
			FormulaData M2a = ConN2Aa + ConN2Ba + ConN2Ca + ConN2Da;
			M2a.Name = "M2a";
			M2a.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConN1Aa = IF((SMA2a > SMA3a) & (SMA3a > SMA4a) & (SMA4a > SMA1a),-10,0);
			ConN1Aa.Name = "ConM1Aa";
			FormulaData ConN1Ba = IF((SMA4a > SMA1a) & (SMA1a > SMA2a) & (SMA2a > SMA3a),-10,0);
			ConN1Ba.Name = "ConM1Ba";
			FormulaData M1a = ConN1Aa + ConN1Ba;
			M1a.Name = "M1a";
			M1a.SetAttrs("Width2,PointDot,ColorRed");
	

			//Combined Array
			FormulaData Total = P5 +P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			// Total sums the ten short-group series and stays within -5 to 5. An ordering no IF
			// lists, or any tie, leaves it at 0.
			Total.Name = "Total";
			FormulaData Totala = P5a + P4a + P3a + P2a + P1a + M5a + M4a + M3a + M2a + M1a;
			Totala.Name = "Totala";
			Totala.SetAttrs("width2,ColorBlue");
			// Because the long group is weighted ten times, it decides the sign of Totalb whenever
			// it is nonzero. For example, a short score of 5 (SMA1 > SMA2 > SMA3 > SMA4) with a
			// long score of -10 gives -5. The range is -55 to 55.
			FormulaData Totalb = Total + Totala;
			Totalb.Name = "Totalb";
			Totalb.SetAttrs("Width2, ColorBlack");			
			// Event is CROSSABOVE of Totalb against zero. It is the only series placed in the
			// returned package; the others and their display attributes are not returned.
			FormulaData Event = CROSSABOVE(Totalb, 0);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			return new FormulaPackage(new FormulaData[] { Event }, "");
        }

         /// <summary>
         /// LongName matches the name given to the returned series, and Description is an empty
         /// string.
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
}
