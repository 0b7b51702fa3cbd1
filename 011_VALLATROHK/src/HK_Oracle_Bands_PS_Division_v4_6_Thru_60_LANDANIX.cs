/*
 * Builds one signal series from the data provider. For ten SLOPELR windows over C, from 6 to 60 in
 * steps of 6, it derives a long flag per window. It adds the ten flags into a Total scaled by 10
 * and marks where Total crosses above MA of itself over 3. Run first binds the provider, then
 * builds every series in one pass from the shortest window to the longest, each block reading only
 * C and its own intermediates. Only the Event series goes into the returned package; the other
 * series are named and styled but not returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_6_Thru_60_LANDANIX : FormulaBase
    {
		public HK_Oracle_Bands_PS_Division_v4_6_Thru_60_LANDANIX() : base() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
		    // The provider is bound first, ahead of every series call that follows in this method.
		    DataProvider=DP;

			// Each block uses a window 1.2 times its suffix, so Var5 uses 6 and Var50 uses 60.
			// Dividing by C expresses the SLOPELR value relative to C on the same bar.
			var Var5 = SLOPELR(C,6D)/C;
			Var5.Name = "Var5";
			// A5 and B5 use strict comparisons, so they never both hold on one bar, and both are
			// false where Var5 equals MA(Var5,3).
			var A5 = Var5 > MA(Var5,3D);
			A5.Name = "A5";
			var B5 = Var5 < MA(Var5,3D);
			B5.Name = "B5";
			// Long5 holds where the BARSSINCE count for A5 is below that for B5, and Short5 where
			// it is above. Where the two counts are equal, neither holds. The other nine blocks
			// repeat this with their own window.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			var Var10 = SLOPELR(C,12D)/C;
			Var10.Name = "Var10";
			var A10 = Var10 > MA(Var10,3D);
			A10.Name = "A10";
			var B10 = Var10 < MA(Var10,3D);
			B10.Name = "B10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			var Var15 = SLOPELR(C,18D)/C;
			Var15.Name = "Var15";
			var A15 = Var15 > MA(Var15,3D);
			A15.Name = "A15";
			var B15 = Var15 < MA(Var15,3D);
			B15.Name = "B15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			var Var20 = SLOPELR(C,24D)/C;
			Var20.Name = "Var20";
			var A20 = Var20 > MA(Var20,3D);
			A20.Name = "A20";
			var B20 = Var20 < MA(Var20,3D);
			B20.Name = "B20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			var Var25 = SLOPELR(C,30D)/C;
			Var25.Name = "Var25";
			var A25 = Var25 > MA(Var25,3D);
			A25.Name = "A25";
			var B25 = Var25 < MA(Var25,3D);
			B25.Name = "B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			var Var30 = SLOPELR(C,36D)/C;
			Var30.Name = "Var30";
			var A30 = Var30 > MA(Var30,3D);
			A30.Name = "A30";
			var B30 = Var30 < MA(Var30,3D);
			B30.Name = "B30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			var Var35 = SLOPELR(C,42D)/C;
			Var35.Name = "Var35";
			var A35 = Var35 > MA(Var35,3D);
			A35.Name = "A35";
			var B35 = Var35 < MA(Var35,3D);
			B35.Name = "B35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			var Var40 = SLOPELR(C,48D)/C;
			Var40.Name = "Var40";
			var A40 = Var40 > MA(Var40,3D);
			A40.Name = "A40";
			var B40 = Var40 < MA(Var40,3D);
			B40.Name = "B40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			var Var45 = SLOPELR(C,54D)/C;
			Var45.Name = "Var45";
			var A45 = Var45 > MA(Var45,3D);
			A45.Name = "A45";
			var B45 = Var45 < MA(Var45,3D);
			B45.Name = "B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			var Var50 = SLOPELR(C,60D)/C;
			Var50.Name = "Var50";
			var A50 = Var50 > MA(Var50,3D);
			A50.Name = "A50";
			var B50 = Var50 < MA(Var50,3D);
			B50.Name = "B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// If each flag counts as 0 or 1, Total runs from 0 to 100 in steps of 10. For example,
			// seven long flags out of ten give 70.
			var Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10D;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA of Total over 3, the reference line that Event is tested against.
			var TotalA = MA(Total,3D);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Event fires on a cross of Total above its own MA, so it reacts to Total turning
			// upward relative to recent values rather than to any fixed level.
			var Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

			// Only Event is packaged, with an empty second argument; the Short series, Total and
			// TotalA stay out of the result.
			return new FormulaPackage(new[] {Event}, "");
		}

		/// <summary>
		/// LongName matches the name given to the single returned series.
		/// </summary>
		public override string LongName => "Event";

		public override string Description => "";
	}
}
