/*
 * Runs the same ten LRC(C, n) against MA(C, n) tests, for n from 4 to 40 in steps of 4, as the
 * XB50 formula in the other file, and sums the resulting Long series into Total. It differs only
 * in the last test: Event feeds Total and TotalA, a 3-bar MA of Total, to CROSSBELOW in place of a
 * fixed level. The data provider must be set before any series is formed. Event alone is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_4_Thru_40_XBS : FormulaBase
    {
		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_4_Thru_40_XBS() : base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, because each LRC, MA and BARSSINCE call below comes after it.
			DataProvider = DP;
			// Strict comparisons: a bar where LRC equals MA sets neither A5 nor B5.
			var A5 = LRC(C, 4) > MA(C, 4);
			A5.Name = "A5";
			var B5 = LRC(C, 4) < MA(C, 4);
			B5.Name = "B5";
			// Bar counts decide the side. With BARSSINCE(A5) at 3 and BARSSINCE(B5) at 1, Short5
			// is true and Long5 is false. When the counts are equal, both stay false.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The later blocks follow the same shape, but the name suffix differs from the period
			// passed to LRC and MA (suffix 10, period 8), so both must be edited together.
			var A10 = LRC(C, 8) > MA(C, 8);
			A10.Name = "A10";
			var b10 = LRC(C, 8) < MA(C, 8);
			b10.Name = "b10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(b10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(b10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			var A15 = LRC(C, 12) > MA(C, 12);
			A15.Name = "A15";
			var b15 = LRC(C, 12) < MA(C, 12);
			b15.Name = "b15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(b15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(b15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			var A20 = LRC(C, 16) > MA(C, 16);
			A20.Name = "A20";
			var b20 = LRC(C, 16) < MA(C, 16);
			b20.Name = "b20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(b20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(b20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			var A25 = LRC(C, 20) > MA(C, 20);
			A25.Name = "A25";
			var B25 = LRC(C, 20) < MA(C, 20);
			B25.Name = "B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			var A30 = LRC(C, 24) > MA(C, 24);
			A30.Name = "A30";
			var b30 = LRC(C, 24) < MA(C, 24);
			b30.Name = "b30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(b30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(b30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			var A35 = LRC(C, 28) > MA(C, 28);
			A35.Name = "A35";
			var b35 = LRC(C, 28) < MA(C, 28);
			b35.Name = "b35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(b35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(b35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			var A40 = LRC(C, 32) > MA(C, 32);
			A40.Name = "A40";
			var b40 = LRC(C, 32) < MA(C, 32);
			b40.Name = "b40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(b40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(b40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			var A45 = LRC(C, 36) > MA(C, 36);
			A45.Name = "A45";
			var B45 = LRC(C, 36) < MA(C, 36);
			B45.Name = "B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			var A50 = LRC(C, 40) > MA(C, 40);
			A50.Name = "A50";
			var B50 = LRC(C, 40) < MA(C, 40);
			B50.Name = "B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// If each Long series is 0 or 1, the sum times 10 spans 0 to 100 in steps of 10, so
			// four true Long series give 40.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA averages Total over 3 bars, so Total values of 60, 70 and 80 give 70.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The second argument is TotalA rather than a constant, so the level that Total is
			// tested against moves with Total's own recent values.
			var Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// The returned package holds Event and an empty string.
			return new FormulaPackage(new[] { Event }, "");
		}
		/// <summary>
		/// LongName repeats the name of the returned series.
		/// </summary>
		public override string LongName => "Event";
		public override string Description => "";
    }
}
