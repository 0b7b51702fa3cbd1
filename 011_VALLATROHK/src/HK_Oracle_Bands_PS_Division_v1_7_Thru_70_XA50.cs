/*
 * Builds an event series from ten blocks. Each block takes SLOPELR of C over a lookback from 7 to
 * 70 bars in steps of 7, divides it by C, and tests that value against MA of itself over 5 bars. A
 * block yields a Long flag when the above-MA condition A occurred more recently than the below-MA
 * condition B, as counted by BARSSINCE. The ten flags are summed and scaled by 10 into Total. The
 * returned Event fires on CROSSABOVE of Total over the fixed level 50, whereas the LANDANIX class
 * crosses Total against its own 3-bar MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory(@"HK")]
	public class HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XA50 : FormulaBase
	{		
		public HK_Oracle_Bands_PS_Division_v1_7_Thru_70_XA50()
		{
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// DP is stored on the inherited DataProvider before any series is built from C.
			DataProvider = DP;

			// Dividing by C makes the SLOPELR value relative to the level of C, so lookbacks from
			// 7 to 70 give values on a comparable scale.
			var Var5 = SLOPELR(C,7)/C; Var5.Name = "Var5";
			var A5 = Var5>MA(Var5,5); A5.Name = "A5";
			var B5 = Var5<MA(Var5,5); B5.Name = "B5";
			// Long5 holds when A5 is more recent than B5. Both tests are strict, so a bar with
			// equal BARSSINCE counts sets neither Long5 nor Short5.
			var Long5 = BARSSINCE(A5)<BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs(@"ColorGreen");
			var Short5 = BARSSINCE(A5)>BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs(@"ColorRed");

			// The block repeats with lookback 14. Each later block adds 7 bars up to 70, and the
			// MA length stays 5.
			var Var10 = SLOPELR(C,14)/C; Var10.Name = "Var10";
			var A10 = Var10>MA(Var10,5); A10.Name = "A10";
			var B10 = Var10<MA(Var10,5); B10.Name = "B10";
			var Long10 = BARSSINCE(A10)<BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs(@"ColorGreen");
			var Short10 = BARSSINCE(A10)>BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs(@"ColorRed");

			var Var15 = SLOPELR(C,21)/C; Var15.Name = "Var15";
			var A15 = Var15>MA(Var15,5); A15.Name = "A15";
			var B15 = Var15<MA(Var15,5); B15.Name = "B15";
			var Long15 = BARSSINCE(A15)<BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs(@"ColorGreen");
			var Short15 = BARSSINCE(A15)>BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs(@"ColorRed");

			var Var20 = SLOPELR(C,28)/C; Var20.Name = "Var20";
			var A20 = Var20>MA(Var20,5); A20.Name = "A20";
			var B20 = Var20<MA(Var20,5); B20.Name = "B20";
			var Long20 = BARSSINCE(A20)<BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs(@"ColorGreen");
			var Short20 = BARSSINCE(A20)>BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs(@"ColorRed");

			var Var25 = SLOPELR(C,35)/C; Var25.Name = "Var25";
			var A25 = Var25>MA(Var25,5); A25.Name = "A25";
			var B25 = Var25<MA(Var25,5); B25.Name = "B25";
			var Long25 = BARSSINCE(A25)<BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs(@"ColorGreen");
			var Short25 = BARSSINCE(A25)>BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs(@"ColorRed");

			var Var30 = SLOPELR(C,42)/C; Var30.Name = "Var30";
			var A30 = Var30>MA(Var30,5); A30.Name = "A30";
			var B30 = Var30<MA(Var30,5); B30.Name = "B30";
			var Long30 = BARSSINCE(A30)<BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs(@"ColorGreen");
			var Short30 = BARSSINCE(A30)>BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs(@"ColorRed");

			var Var35 = SLOPELR(C,49)/C; Var35.Name = "Var35";
			var A35 = Var35>MA(Var35,5); A35.Name = "A35";
			var B35 = Var35<MA(Var35,5); B35.Name = "B35";
			var Long35 = BARSSINCE(A35)<BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs(@"ColorGreen");
			var Short35 = BARSSINCE(A35)>BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs(@"ColorRed");

			var Var40 = SLOPELR(C,56)/C; Var40.Name = "Var40";
			var A40 = Var40>MA(Var40,5); A40.Name = "A40";
			var B40 = Var40<MA(Var40,5); B40.Name = "B40";
			var Long40 = BARSSINCE(A40)<BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs(@"ColorGreen");
			var Short40 = BARSSINCE(A40)>BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs(@"ColorRed");

			var Var45 = SLOPELR(C,63)/C; Var45.Name = "Var45";
			var A45 = Var45>MA(Var45,5); A45.Name = "A45";
			var B45 = Var45<MA(Var45,5); B45.Name = "B45";
			var Long45 = BARSSINCE(A45)<BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs(@"ColorGreen");
			var Short45 = BARSSINCE(A45)>BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs(@"ColorRed");

			var Var50 = SLOPELR(C,70)/C; Var50.Name = "Var50";
			var A50 = Var50>MA(Var50,5); A50.Name = "A50";
			var B50 = Var50<MA(Var50,5); B50.Name = "B50";
			var Long50 = BARSSINCE(A50)<BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs(@"ColorGreen");
			var Short50 = BARSSINCE(A50)>BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs(@"ColorRed");

			// If each Long flag is 0 or 1, Total runs from 0 to 100 in steps of 10, and 50
			// corresponds to five of the ten lookbacks holding Long. A move from 40 on one bar to
			// 60 on the next crosses that level.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10; Total.Name = "Total"; Total.SetAttrs(@"Width2,ColorBlack");
			var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs(@"Width2,ColorRed");

			// Because the threshold is the fixed number 50, Event depends only on Total's own
			// history and not on a smoothed line.
			var r1 = CROSSABOVE(Total,50); r1.Name = "Event"; r1.SetAttrs(@"ColorGreen");

			return new FormulaPackage(new[] {r1},@"");
		}

		public override string LongName
		{
			// The text matches the Name given to r1, the returned series.
			get { return @"Event"; }
		}

		public override string Description
		{
			get { return @""; }
		}
	}
}
