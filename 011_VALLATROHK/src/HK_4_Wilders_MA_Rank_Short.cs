/*
 * Scores how four WMA lines of the bar's (O + H + L + C) / 4 price are ranked, and flags bars
 * where that score drops. Each IF tests one strict ordering of ma1 to ma4 and gives a fixed value,
 * from 5 for ma1 > ma2 > ma3 > ma4 down to -5 for the reverse. The orderings exclude one another,
 * so Total holds exactly one term's value or 0. Only the Event series is returned, and the other
 * series are steps toward it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_Wilders_MA_Rank_Short : FormulaBase
	{
		/// <summary>
		/// Window lengths for the four averages, registered as integer parameters in the
		/// constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_Wilders_MA_Rank_Short()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// For example, open 10, high 12, low 9 and close 11 give a price of 10.5.
			var price = (O + H + L + C) / 4.0f; price.Name = "Price";
			var ma1 = WMA(price, N1); ma1.Name = "SMA1";
			var ma2 = WMA(price, N2); ma2.Name = "SMA2";
			var ma3 = WMA(price, N3); ma3.Name = "SMA3";
			var ma4 = WMA(price, N4); ma4.Name = "SMA4";
			// Comparisons are strict, so a tie between any two averages fails every test in this
			// method and leaves Total at 0 for that bar. Example: ma1 10, ma2 9, ma3 8, ma4 7
			// gives P5 = 5 and Total = 5.
			var p5 = IF(ma1 > ma2 & ma2 > ma3 & ma3 > ma4, 5, 0d); p5.Name = "P5"; p5.SetAttrs("Width2,PointDot,ColorGreen");
			var con4a = IF(ma1 > ma2 & ma2 > ma4 & ma4 > ma3, 4, 0d); con4a.Name = "Con4A";
			var con4b = IF(ma1 > ma3 & ma3 > ma2 & ma2 > ma4, 4, 0d); con4b.Name = "Con4B";
			var con4c = IF(ma2 > ma1 & ma1 > ma3 & ma3 > ma4, 4, 0d); con4c.Name = "Con4C";
			// At most one of the three orderings can hold, so P4 is 4 or 0 and never 8 or 12; the
			// same holds for every summed group below.
			var p4 = con4a + con4b + con4c; p4.Name = "P4"; p4.SetAttrs("Width2,PointDot,ColorGreen");
			var p3 = IF(ma2 > ma1 & ma1 > ma4 & ma4 > ma3, 3, 0d); p3.Name = "P3"; p3.SetAttrs("Width2,PointDot,ColorGreen");
			var con2a = IF(ma1 > ma3 & ma3 > ma4 & ma4 > ma2, 2, 0d); con2a.Name = "Con2A";
			var con2b = IF(ma1 > ma4 & ma4 > ma2 & ma2 > ma3, 2, 0d); con2b.Name = "Con2B";
			var con2c = IF(ma2 > ma3 & ma3 > ma1 & ma1 > ma4, 2, 0d); con2c.Name = "Con2C";
			var con2d = IF(ma3 > ma1 & ma1 > ma2 & ma2 > ma4, 2, 0d); con2d.Name = "Con2D";
			var p2 = con2a + con2b + con2c + con2d; p2.Name = "P2"; p2.SetAttrs("Width2,PointDot,ColorGreen");
			var con1a = IF(ma1 > ma4 & ma4 > ma3 & ma3 > ma2, 1, 0d); con1a.Name = "Con1A";
			var con1b = IF(ma3 > ma2 & ma2 > ma1 & ma1 > ma4, 1, 0d); con1b.Name = "Con1B";
			var p1 = con1a + con1b; p1.Name = "P1"; p1.SetAttrs("Width2,PointDot,ColorGreen");
			var m5 = IF(ma4 > ma3 & ma3 > ma2 & ma2 > ma1, -5, 0d); m5.Name = "M5"; m5.SetAttrs("Width2,PointDot,ColorRed");
			var conm4a = IF(ma3 > ma4 & ma4 > ma2 & ma2 > ma1, -4, 0d); conm4a.Name = "ConM4A";
			var conm4b = IF(ma4 > ma2 & ma2 > ma3 & ma3 > ma1, -4, 0d); conm4b.Name = "ConM4B";
			var conm4c = IF(ma4 > ma3 & ma3 > ma1 & ma1 > ma2, -4, 0d); conm4c.Name = "ConM4C";
			var m4 = conm4a + conm4b + conm4c; m4.Name = "M4"; m4.SetAttrs("Width2,PointDot,ColorRed");
			var m3 = IF(ma3 > ma4 & ma4 > ma1 & ma1 > ma2, -3, 0d); m3.Name = "M3"; m3.SetAttrs("Width2,PointDot,ColorRed");
			var conm2a = IF(ma2 > ma4 & ma4 > ma3 & ma3 > ma1, -2, 0d); conm2a.Name = "ConM2A";
			var conm2b = IF(ma3 > ma2 & ma2 > ma4 & ma4 > ma1, -2, 0d); conm2b.Name = "ConM2B";
			var conm2c = IF(ma4 > ma1 & ma1 > ma3 & ma3 > ma2, -2, 0d); conm2c.Name = "ConM2C";
			var conm2d = IF(ma4 > ma2 & ma2 > ma1 & ma1 > ma3, -2, 0d); conm2d.Name = "ConM2D";
			var m2 = conm2a + conm2b + conm2c + conm2d; m2.Name = "M2"; m2.SetAttrs("Width2,PointDot,ColorRed");
			var conm1a = IF(ma2 > ma3 & ma3 > ma4 & ma4 > ma1, -1, 0d); conm1a.Name = "ConM1A";
			var conm1b = IF(ma4 > ma1 & ma1 > ma2 & ma2 > ma3, -1, 0d); conm1b.Name = "ConM1B";
			var m1 = conm1a + conm1b; m1.Name = "M1"; m1.SetAttrs("Width2,PointDot,ColorRed");
			// Of the 24 possible orderings, 22 are tested. The other two, ma2 > ma4 > ma1 > ma3
			// and ma3 > ma1 > ma4 > ma2, score 0, as a tie does.
			var total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1; total.Name = "Total"; total.SetAttrs("ColorBlack");
			// BARSSINCE counts back to the latest bar where its condition held. So Event is true
			// on a bar where Total is below the prior bar's Total, and false on a bar where Total
			// holds or rises.
			var ev = BARSSINCE(total >= REF(total, 1)) > BARSSINCE(total < REF(total, 1)); ev.Name = "Event"; ev.SetAttrs("ColorRed");
			return new FormulaPackage(new[] { ev }, "");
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
