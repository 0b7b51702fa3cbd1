/*
 * Ranks, bar by bar, how four simple moving averages of the mean of open, high, low and close are
 * ordered, then marks where that rank score crosses above zero. Run first binds the data provider,
 * then builds the price and the four averages from the N fields. It tests each strict ordering
 * with IF, sums the per-ordering scores into Total, and returns only the crossing series.
 */
#region Generated Code
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_4_MA_Rank_Long_XA0 : FormulaBase
	{
		/// <summary>
		/// Periods for MA in Run. No code in this class assigns them, so they must hold their
		/// values before Run is called.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_MA_Rank_Long_XA0()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Per-bar average of the four prices, e.g. O=10, H=12, L=8, C=10 gives 40 / 4 = 10.
			FormulaData Price = (O + H + L + C) / 4.0;
			Price.Name = "Price";


			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";

			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";

			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";

			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";



			// Each IF tests one strict ordering of the four averages and yields its score, or 0.
			// All 22 listed orderings differ, so at most one is non-zero on a bar. A tie between
			// any two averages fails every > test and scores 0.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";

			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";

			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";

			// Sub-cases sharing a score are added; only one can hold, so P4 is 4 or 0, and the
			// same holds for P2, P1 and the M sums.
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

			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";

			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";


			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");

			// Negative scores mirror the positive ones: reversing an ordering negates its score,
			// e.g. SMA1>SMA2>SMA4>SMA3 scores 4 while SMA3>SMA4>SMA2>SMA1 scores -4.
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (-1 * 5), 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (-1 * 4), 0);
			ConM4A.Name = "ConM4A";

			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (-1 * 4), 0);
			ConM4B.Name = "ConM4B";

			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (-1 * 4), 0);
			ConM4C.Name = "ConM4C";			

			FormulaData M4 = ConM4A + ConM4B +  ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");


			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (-1 * 3), 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (-1 * 2), 0);
			ConM2A.Name = "ConM2A";

			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (-1 * 2), 0);
			ConM2B.Name = "ConM2B";

			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (-1 * 2), 0);
			ConM2C.Name = "ConM2C";

			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (-1 * 2), 0);
			ConM2D.Name = "ConM2D";

			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");


			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (-1 * 1), 0);
			ConM1A.Name = "ConM1A";

			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (-1 * 1), 0);
			ConM1B.Name = "ConM1B";

			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");


			// Total lies between -5 and 5. SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no
			// condition, so they give 0 just like a tie.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 +
					M5 + M4 + M3 + M2 + M1 ;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

			// The only output: the bars where CROSSABOVE reports Total passing above 0, e.g. Total
			// moving from -2 to 1.
			FormulaData Event = CROSSABOVE(Total, 0); 
			Event.Name = "Event";

			// Only Event is packaged; the other named series exist only inside Run.
			return new FormulaPackage(new FormulaData[] {Event}, string.Empty);
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

	}
}
#endregion
