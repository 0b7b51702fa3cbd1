/*
 * Scores each bar by how four moving averages of the bar's mean price are ordered against one
 * another, then checks that score against a majority vote of three RSI readings of the close. Run
 * first computes the averages, then builds one 0-or-score series per ordering and sums them into
 * Total. It then combines Total with the RSI vote D into the Long and Short flags. Only those two
 * flags and their two shaded fills are returned; the other series are named but not passed out.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_4_MA_Rank_w_3_RSI : FormulaBase
   {
        public double N1;
            public double N2;
           public double N3;
           public double N4;

        /// <summary>
        /// Registers the four averaging windows as integer parameters with defaults 5, 20, 60 and
        /// 120 for N1 to N4.
        /// </summary>
        public HK_4_MA_Rank_w_3_RSI()
		{
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Int32);

            AddParam("N2", "20", "4", "250", "", FormulaParamType.Int32);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Int32);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Int32);
        
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any price series such as O, H, L or C is read further down.
			DataProvider = DP;

            // Mean of open, high, low and close, for example (10 + 14 + 8 + 12) / 4 = 11.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
           

            // Each condition is a strict full ordering of the four averages, so a tie between any
            // two averages scores 0. The ordering SMA1 > SMA2 > SMA3 > SMA4 gets the top score.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // No two of the listed orderings can hold on the same bar, so at most one term is
            // nonzero and the sum stays 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
                     FormulaData P2 = Con2A + Con2B + Con2C +Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
 
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1,0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
  
               FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative scores use the same pattern with the ordering of the averages reversed,
            // so a full reversal gives -5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one of the 22 ordering series is nonzero per bar, so Total lies in -5..5.
            // The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 are not listed
            // and score 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

          // Each vote is +1 only when the RSI is strictly above 50, so an RSI of exactly 50 counts
          // as -1.
          FormulaData A1 = IF(RSI(C,3) >50 ,1,-1);
          A1.Name = "A1";
          FormulaData A2 = IF(RSI(C, 8) > 50, 1, -1);
          A2.Name = "A2";
          FormulaData A3 = IF(RSI(C, 13) > 50, 1, -1);
          A3.Name = "A3";
          // As a sum of three ±1 votes, D is always -3, -1, 1 or 3 and never 0, so its sign is the
          // majority vote.
          FormulaData D = A1 + A2 + A3;
          D.Name = "D";
          D.SetAttrs("Colorstick");

          // Example: averages 12 > 11 > 10 > 9 give Total 5, and RSI readings of 60, 55 and 45
          // give D 1, so Long is true.
          FormulaData Long = Total > 0 & D > 0;
          Long.Name = "Long";

          FormulaData Short = Total < 0 & D < 0;
          Short.Name = "Short";


         FormulaData PlotUp = FILLRGN(Long > 0, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            // The Short shading passes 1 and 0 where PlotUp passes 0 and 1.
            FormulaData PlotDn = FILLRGN(Short > 0, 1, 0);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#908B008B");


			// Only these four series are returned to the caller.
			return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
		}

		public override string LongName
		{
			get
			{
				return "Rank";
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
