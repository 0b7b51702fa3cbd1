/*
 * Scores how four exponential averages of the mean bar price are ordered, derives a level X from
 * recent lows and highs, and flags bars that turn neutral. Each strict ordering of the averages
 * earns a fixed score from +5 to −5, each negative ordering being the reverse of a positive one,
 * and the scores sum into Total. Chained VALUEWHEN lookups produce VL3 and VH3, and X picks one of
 * them by whether Buy or Sell happened more recently. Long and Short combine the sign of Total
 * with the close against X, and Event marks entry into neither.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
using System.Runtime.CompilerServices;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_4_EMA_Rank_w_3_Bar_Net_Neutral: FormulaBase
	{
		/// <summary>
		/// N1 to N4 are the EMA periods used in Run, and the AddParam names in the constructor
		/// match these fields.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		
		public HK_4_EMA_Rank_w_3_Bar_Net_Neutral()
		{
			// The defaults rise from 5 to 120, so the ordering SMA1>SMA2>SMA3>SMA4 that scores +5
			// puts the shortest period on top.
			AddParam("N1", "5", "2", "200");
			AddParam("N2", "20", "4", "250");
			AddParam("N3", "60", "8", "300");
			AddParam("N4", "120", "10", "350");
			
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

			// The mean of the bar's four prices: O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
			var Price = (O+H+L+C)/4;
			Price.Name = "Price";			
	
			var SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";

			var SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";

			var SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";

			var SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";
			
			// Every rank condition uses strict > and describes one full ordering, so at most one
			// fires per bar and Total stays within −5..+5. Any tie leaves every condition false
			// and Total at 0.
			var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";

			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			
			var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
			
			var P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			
			var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2A.Name = "Con2A";

			var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2B.Name = "Con2B";
			
			var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2C.Name = "Con2C";
			
			var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2D.Name = "Con2D";
			
			var P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			
			var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";

			var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";
			
			var P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			
			var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			
			var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";

			var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";
			
			var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";
			
			var M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			
			var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			
			var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";

			var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";
			
			var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";
			
			var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			
			var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";

			var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";
			
			var M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			
			// The ordering SMA2>SMA4>SMA1>SMA3 and its reverse SMA3>SMA1>SMA4>SMA2 have no
			// condition, so they also give a Total of 0.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			
			var Event1 =(CDL_THREE_OUTSIDE() < 1);
			Event1.Name = "Event1";
			
			// The trigger is a high above the highest high of the ten bars ending one bar back,
			// together with Event1 being true. VH1 mirrors this with lows.
			var VL1 = VALUEWHEN(L, H > REF(HHV(H,10), 1) & Event1 == 1);
			VL1.Name = "VL1";
			
			var VH1 = VALUEWHEN(H, L < REF(LLV(L,10), 1) & Event1 == 1);
			VH1.Name = "VH1";
			
			// The nested IF takes the most recent low among the previous 1 to 9 bars that lies
			// below VL1, and falls back to the low 10 bars back. For example, if the prior bar's
			// low is not below VL1 but the low two bars back is, that second low is used.
			var VL2 = VALUEWHEN(IF(REF(L, 1) < VL1, REF(L, 1), IF(REF(L, 2) < VL1, REF(L, 2), IF(REF(L, 3) < VL1, 
							REF(L, 3), IF(REF(L, 4) < VL1, REF(L, 4), IF(REF(L, 5) < VL1, REF(L, 5), 
							IF(REF(L, 6) < VL1, REF(L, 6), IF(REF(L, 7) < VL1, REF(L, 7), IF(REF(L, 8) < VL1, 
							REF(L, 8), IF(REF(L, 9) < VL1, REF(L, 9), REF(L, 10)))))))))), H > REF(HHV(H,10), 1) & Event1 == 1);
							
			VL2.Name = "VL2";

			var VH2 = VALUEWHEN(IF(REF(H, 1) > VH1, REF(H, 1), IF(REF(H, 2) > VH1, REF(H, 2), IF(REF(H, 3) > VH1, 
							REF(H, 3), IF(REF(H, 4) > VH1, REF(H, 4), IF(REF(H, 5) > VH1, REF(H, 5), 
							IF(REF(H, 6) > VH1, REF(H, 6), IF(REF(H, 7) > VH1, REF(H, 7), IF(REF(H, 8) > VH1, 
							REF(H, 8), IF(REF(H, 9) > VH1, REF(H, 9), REF(H, 10)))))))))), L < REF(LLV(L,10), 1) & Event1 == 1);
							
			VH2.Name = "VH2";				
			
			// This is the same search shifted one bar further back: lags 2 to 10 are checked
			// against VL2, with lag 11 as the fallback, on VL1's trigger.
			var VL3 = VALUEWHEN(IF(REF(L, 2) < VL2, REF(L, 2), IF(REF(L, 3) < VL2, REF(L, 3), IF(REF(L, 4) < VL2, 
							REF(L, 4), IF(REF(L, 5) < VL2, REF(L, 5), IF(REF(L, 6) < VL2, REF(L, 6), 
							IF(REF(L, 7) < VL2, REF(L, 7), IF(REF(L, 8) < VL2, REF(L, 8), IF(REF(L, 9) < VL2, 
							REF(L, 9), IF(REF(L, 10) < VL2, REF(L, 10), REF(L, 11)))))))))), H > REF(HHV(H,10), 1) & Event1 == 1);
				
			VL3.Name = "VL3";
								
			var VH3 = VALUEWHEN(IF(REF(H, 2) > VH2, REF(H, 2), IF(REF(H, 3) > VH2, REF(H, 3), IF(REF(H, 4) > VH2, 
							REF(H, 4), IF(REF(H, 5) > VH2, REF(H, 5), IF(REF(H, 6) > VH2, REF(H, 6), 
							IF(REF(H, 7) > VH2, REF(H, 7), IF(REF(H, 8) > VH2, REF(H, 8), IF(REF(H, 9) > VH2, 
							REF(H, 9), IF(REF(H, 10) > VH2, REF(H, 10), REF(H, 11)))))))))), L < REF(LLV(L,10), 1) & Event1 == 1);
							
			VH3.Name = "VH3";							
			
			var Buy = C > VH3;
			Buy.Name = "Buy";
			
			var Sell = C < VL3;
			Sell.Name = "Sell";
			
			// The first bar gives 0. After that, a more recent Buy selects VL3, a more recent Sell
			// selects VH3, and a tie falls to VL3.
			var X = IF(BARSCOUNT(C) == 1, 0, IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3, IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));
			X.Name = "X";
			X.SetAttrs("CircleDot");
			
			var Long = Total > 0 & C > X;
			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorBlack");
			
			var Short = Total < 0 & C < X;
			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorBlack");
			
			var Neutral = NOT(Long) & NOT(Short);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("Width2,ColorBlack");
			
			// The value 0.5 lies between Neutral's false and true values of 0 and 1, so crossing
			// it marks a bar where Neutral turns true.
			var Event = CROSSABOVE(Neutral, 0.5);
			Event.Name = "Event";
			Event.SetAttrs("ColorBlue");
						
            // Only Event is packaged, and the other named series serve only to build it.
            return new FormulaPackage(new FormulaData[]{Event} , "");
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
