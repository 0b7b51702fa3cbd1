/*
 * Builds one signal series, Event, from a vote across ten horizons. For each SLOPELR window of 6,
 * 12, 18 and so on up to 60 bars, it divides SLOPELR of C by C and compares that ratio with MA of
 * itself over 5 bars, which gives an A flag and a B flag. A Long flag is set when BARSSINCE of A
 * is smaller than BARSSINCE of B. The ten Long flags are summed and scaled by 10 into Total, and
 * TotalA is MA of Total over 3. Event is CROSSABOVE of Total and TotalA, and only Event is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v1_6_Thru_60_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v1_6_Thru_60_LANDANIX()
		{
			
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned first so that every later expression in this method is built only
			// after the provider passed in has been stored.
			DataProvider = DP;
			
			// The window is 6 bars even though the name says 5. Every later block keeps this
			// ratio, so the window is 6/5 of the number in the name: Var10 uses 12 and Var50 uses
			// 60. Dividing by C expresses each slope as a ratio to C.
			var Var5 = SLOPELR(C, 6d) / C;  //Var5
			Var5.Name = "Var5";
			
			// A5 and B5 use strict > and <, so they are never true together on one bar. On a bar
			// where Var5 equals MA(Var5, 5), both are false.
			var A5 = Var5 > MA(Var5, 5d);  //A5
			A5.Name = "A5";
			
			var B5 = Var5 < MA(Var5, 5d);  //B5
			B5.Name = "B5";
			
			// Long5 holds when BARSSINCE(A5) is the smaller count. Short5 below uses the strict
			// opposite test, so on a bar where the two counts are equal, neither is true.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);  //Long5
			Long5.Name = "Long5";
			// SetAttrs only sets display attributes such as colour and width. No later calculation
			// in this method reads those strings.
			Long5.SetAttrs("ColorGreen");
			
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);  //Short5
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			
			// This repeats the 6-bar scheme for windows 12, 18, 24, 30, 36, 42, 48, 54 and 60.
			// Only the SLOPELR window changes; the MA window for the A and B tests stays at 5 for
			// every horizon.
			var Var10 = SLOPELR(C, 12d) / C;  //Var10
			Var10.Name = "Var10";
			
			var A10 = Var10 > MA(Var10, 5d);  //A10
			A10.Name = "A10";
			
			var B10 = Var10 < MA(Var10, 5d);  //B10
			B10.Name = "B10";
			
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);  //Long10
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);  //Short10
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			
			var Var15 = SLOPELR(C, 18d) / C;  //Var15
			Var15.Name = "Var15";
			
			var A15 = Var15 > MA(Var15, 5d);  //A15
			A15.Name = "A15";
			
			var B15 = Var15 < MA(Var15, 5d);  //B15
			B15.Name = "B15";
			
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);  //Long15
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);  //Short15
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			var Var20 = SLOPELR(C, 24d) / C;  //Var20
			Var20.Name = "Var20";
			
			var A20 = Var20 > MA(Var20, 5d);  //A20
			A20.Name = "A20";
			
			var B20 = Var20 < MA(Var20, 5d);  //B20
			B20.Name = "B20";
			
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);  //Long20
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);  //Short20
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			var Var25 = SLOPELR(C, 30d) / C;  //Var25
			Var25.Name = "Var25";
			
			var A25 = Var25 > MA(Var25, 5d);  //A25
			A25.Name = "A25";
			
			var B25 = Var25 < MA(Var25, 5d);  //B25
			B25.Name = "B25";
			
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);  //Long25
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);  //Short25
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			var Var30 = SLOPELR(C, 36d) / C;  //Var30
			Var30.Name = "Var30";
			
			var A30 = Var30 > MA(Var30, 5d);  //A30
			A30.Name = "A30";
			
			var B30 = Var30 < MA(Var30, 5d);  //B30
			B30.Name = "B30";
			
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);  //Long30
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);  //Short30
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			var Var35 = SLOPELR(C, 42d) / C;  //Var35
			Var35.Name = "Var35";
			
			var A35 = Var35 > MA(Var35, 5d);  //A35
			A35.Name = "A35";
			
			var B35 = Var35 < MA(Var35, 5d);  //B35
			B35.Name = "B35";
			
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);  //Long35
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);  //Short35
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			var Var40 = SLOPELR(C, 48d) / C;  //Var40
			Var40.Name = "Var40";
			
			var A40 = Var40 > MA(Var40, 5d);  //A40
			A40.Name = "A40";
			
			var B40 = Var40 < MA(Var40, 5d);  //B40
			B40.Name = "B40";
			
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);  //Long40
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);  //Short40
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			var Var45 = SLOPELR(C, 54d) / C;  //Var45
			Var45.Name = "Var45";
			
			var A45 = Var45 > MA(Var45, 5d);  //A45
			A45.Name = "A45";
			
			var B45 = Var45 < MA(Var45, 5d);  //B45
			B45.Name = "B45";
			
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);  //Long45
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);  //Short45
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			
			var Var50 = SLOPELR(C, 60d) / C;  //Var50
			Var50.Name = "Var50";
			
			var A50 = Var50 > MA(Var50, 5d);  //A50
			A50.Name = "A50";
			
			var B50 = Var50 < MA(Var50, 5d);  //B50
			B50.Name = "B50";
			
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);  //Long50
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);  //Short50
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Only the ten Long series enter Total. If each true Long counts as 1 and each false
			// one as 0, Total runs from 0 to 100 in steps of 10. For example, seven true Long
			// flags and three false give 7 × 10 = 70.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10d;  //Total
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			// TotalA is MA of Total over 3 bars and is the line Event tests Total against.
			// Changing this window changes when Event fires.
			var TotalA = MA(Total, 3d);  //TotalA
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Event depends on both the ten-horizon sum and its 3-bar MA. Any change to the
			// scaling of Total or to the window of TotalA shifts the bars where CROSSABOVE reports
			// a cross.
			var Event = CROSSABOVE(Total, TotalA);  //Event
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			
			
			//  All Used Variables:  C, 6, 5, 12, 18, 24, 30, 36, 42, 48, 54, 60
			return new FormulaPackage(new FormulaData[] 
			{ 
			Event 
			}, "");
		}

		/// <summary>
		/// LongName returns the same text as the name given to the one returned series.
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
