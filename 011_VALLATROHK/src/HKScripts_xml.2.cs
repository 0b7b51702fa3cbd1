/*
 * Scores each bar by the rank order of four exponential moving averages of the bar's mean price,
 * and flags the bar where that score falls to a chosen negative level. Each Run sets the data
 * provider, builds the price series and computes the averages with periods N1 to N4. It then tests
 * 22 of the 24 strict orderings of the averages, each with a fixed score from 5 to -5. Because the
 * comparisons are strict, at most one test matches on a bar, so Total is that score or 0. The two
 * classes differ only in the level their Event watches: -1 or -2.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {

	/// <summary>
	/// Flags bars where the rank score reaches -1 from a higher value.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_Falling_M1 : FormulaBase {
		/// <summary>
		/// Periods passed to EMA in Run; the constructor registers parameters under the same names
		/// with defaults 5, 20, 60 and 120.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;


		/// <summary>
		/// The defaults keep N1 &lt; N2 &lt; N3 &lt; N4, but the allowed ranges overlap, so that
		/// order is not enforced and the scores below can mean other speeds if users change the
		/// periods.
		/// </summary>
		public HK_4_EMA_Rank_Falling_M1() {
			AddParam("N1", "5", "2", "200", "", FormulaParamType.重要参数);     // 名称，默认值，最小值，最大值，备注，重要等级
			AddParam("N2", "20", "4", "250", "", FormulaParamType.重要参数);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.重要参数);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.重要参数);
		}


		public override FormulaPackage Run(IDataProvider DP) {
			// Assigned before any series is read, so the computations below use the bars of DP.
			DataProvider = DP;

			// Mean of open, high, low and close; for example O=10, H=12, L=9, C=11 gives 10.5.
			var Price = (O + H + L + C) / 4;
			Price.Name = "Price";

			// Despite the SMA names, all four are EMAs; with the defaults SMA1 is the fastest and
			// SMA4 the slowest.
			var SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";
			var SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";
			var SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";
			var SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";

			// Each test is a strict chain of three comparisons that fixes one full order from
			// highest to lowest; here SMA1 > SMA2 > SMA3 > SMA4 scores 5.
			var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			// Orders that share a score are tested separately and then summed; at most one can
			// hold on a bar, so the sum is the score or 0.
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

			// The negative scores mirror the positive ones: each order here is the reverse of one
			// with the opposite score, e.g. 4>3>2>1 gets -5 against 1>2>3>4 getting 5, and 3>4>2>1
			// gets -4 against 1>2>4>3 getting 4.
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

			// Any tie between averages, and the orders 2>4>1>3 and 3>1>4>2, match no test and give
			// 0. Example: SMA2=12, SMA3=11, SMA1=10, SMA4=9 matches only Con2C, so Total is 2.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

			// True only on a bar where Total is -1 and the previous bar scored higher, so a run of
			// -1 bars flags only its first bar. For example, 0 then -1 fires, while -1 then -1 and
			// -2 then -1 do not.
			var Event = Total == -1 & REF(Total, 1) > -1;
			Event.Name = "Event";

			// Only the Event series is returned; the named score series are not part of the
			// package.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
	/// <summary>
	/// Uses the same periods, price and scoring as the class above; only the level the Event
	/// watches differs.
	/// </summary>
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_Falling_M2 : FormulaBase {
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_EMA_Rank_Falling_M2() {
			AddParam("N1", "5", "2", "200", "", FormulaParamType.重要参数);     // 名称，默认值，最小值，最大值，备注，重要等级
			AddParam("N2", "20", "4", "250", "", FormulaParamType.重要参数);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.重要参数);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.重要参数);
		}

		/// <summary>
		/// Matches the Run above step for step up to Total.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;

			var Price = (O + H + L + C) / 4;
			Price.Name = "Price";

			var SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";
			var SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";
			var SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";
			var SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";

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

			// The score runs from 5 to -5, and a tie or an unscored order gives 0, as above.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

			// Fires where Total reaches -2 from a higher value. For example, -1 then -2 fires,
			// while -3 then -2 does not, since -3 > -2 is false.
			var Event = Total == -2 & REF(Total, 1) > -2;
			Event.Name = "Event";

			// As above, only the Event series is returned.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
}
