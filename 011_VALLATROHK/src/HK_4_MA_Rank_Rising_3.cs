/*
 * Marks the bars where a score built from the ordering of four moving averages of the bar's mean
 * price first reaches 3. Run averages that price over N1 to N4 bars and scores each listed strict
 * ordering of the four averages, from +5 (SMA1 above SMA2 above SMA3 above SMA4) down to -5 (the
 * reverse). It sums the scores into Total and returns only the Event series derived from it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    	[UserCategory("HK")]
	public class HK_4_MA_Rank_Rising_3 : FormulaBase
	{
		/// <summary>
		/// Run reads these as the periods of SMA1 to SMA4; their names match the parameters
		/// registered in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_MA_Rank_Rising_3()
		{
			AddParam("N1", "5", "2", "200");
			AddParam("N2", "20", "4", "250");
			AddParam("N3", "60", "8", "300");
			AddParam("N4", "120", "10", "350");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Mean of open, high, low and close: 10, 12, 9 and 11 give 10.5.
			FormulaData B1 = (O + H + L + C) / 4;
			B1.Name = "Price";
			FormulaData B2 = MA(B1, N1);
			B2.Name = "SMA1";
			FormulaData B3 = MA(B1, N2);
			B3.Name = "SMA2";
			FormulaData B4 = MA(B1, N3);
			B4.Name = "SMA3";
			FormulaData B5 = MA(B1, N4);
			B5.Name = "SMA4";

			// Every condition is a strict chain over all four averages, so on any bar at most one
			// holds. A tie between two averages makes all of them false and leaves Total at 0.
			FormulaData P5 = IF(B2 > B3 & B3 > B4 & B4 > B5, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData C4A = IF(B2 > B3 & B3 > B5 & B5 > B4, 4, 0);
			C4A.Name = "Con4A";
			FormulaData C4B = IF(B2 > B4 & B4 > B3 & B3 > B5, 4, 0);
			C4B.Name = "Con4B";
			FormulaData C4C = IF(B3 > B2 & B2 > B4 & B4 > B5, 4, 0);
			C4C.Name = "Con4C";
			// Con4A to Con4C are different orderings worth the same score, so this sum is 4 or 0,
			// never more.
			FormulaData P4 = C4A + C4B + C4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			// Example: SMA1 10, SMA2 11, SMA3 8 and SMA4 9 meet this chain and score 3.
			FormulaData P3 = IF(B3 > B2 & B2 > B5 & B5 > B4, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData c2a = IF(B2 > B4 & B4 > B5 & B5 > B3, 2, 0);
			c2a.Name = "Con2A";
			FormulaData c2b = IF(B2 > B5 & B5 > B3 & B3 > B4, 2, 0);
			c2b.Name = "Con2B";
			FormulaData c2c = IF(B3 > B4 & B4 > B2 & B2 > B5, 2, 0);
			c2c.Name = "Con2C";
			FormulaData c2d = IF(B4 > B2 & B2 > B3 & B3 > B5, 2, 0);
			c2d.Name = "Con2D";
			FormulaData P2 = c2a + c2b + c2c + c2d;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData c1a = IF(B2 > B5 & B5 > B4 & B4 > B3, 1, 0);
			c1a.Name = "Con1A";
			FormulaData c1b = IF(B4 > B3 & B3 > B2 & B2 > B5, 1, 0);
			c1b.Name = "Con1B";
			FormulaData P1 = c1a + c1b;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(B5 > B4 & B4 > B3 & B3 > B2, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData cm4a = IF(B4 > B5 & B5 > B3 & B3 > B2, -4, 0);
			cm4a.Name = "ConM4A";
			FormulaData cm4b = IF(B5 > B3 & B3 > B4 & B4 > B2, -4, 0);
			cm4b.Name = "ConM4B";
			FormulaData cm4c = IF(B5 > B4 & B4 > B2 & B2 > B3, -4, 0);
			cm4c.Name = "ConM4C";
			FormulaData M4 = cm4a + cm4b + cm4c;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(B4 > B5 & B5 > B2 & B2 > B3, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData cm2a = IF(B3 > B5 & B5 > B4 & B4 > B2, -2, 0);
			cm2a.Name = "ConM2A";
			FormulaData cm2b = IF(B4 > B3 & B3 > B5 & B5 > B2, -2, 0);
			cm2b.Name = "ConM2B";
			FormulaData cm2c = IF(B5 > B2 & B2 > B4 & B4 > B3, -2, 0);
			cm2c.Name = "ConM2C";
			FormulaData cm2d = IF(B5 > B3 & B3 > B2 & B2 > B4, -2, 0);
			cm2d.Name = "ConM2D";
			FormulaData M2 = cm2a + cm2b + cm2c + cm2d;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData cm1a = IF(B3 > B4 & B4 > B5 & B5 > B2, -1, 0);
			cm1a.Name = "ConM1A";
			FormulaData cm1b = IF(B5 > B2 & B2 > B3 & B3 > B4, -1, 0);
			cm1b.Name = "ConM1B";
			FormulaData M1 = cm1a + cm1b;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total stays within -5 to 5 because at most one term is nonzero on a bar.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// True only where Total is 3 and was below 3 on the previous bar: a rise from 2 to 3
			// fires, while 3 to 3 or 4 to 3 does not.
			FormulaData B = Total == 3 & REF(Total,1) < 3;
			B.Name = "Event";
			return new FormulaPackage(new FormulaData[] {B}, "");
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
