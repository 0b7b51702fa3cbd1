/*
 * Builds chart formulas that place C inside a band of MID = MA(CLOSE, N) plus or minus P times
 * STDP(CLOSE, N), where B is 0 on the lower edge, 1 on the upper edge and 0.5 at MID. Each class
 * works the same way: the constructor registers its public parameter fields with AddParam under
 * matching names, and Run assigns DataProvider before any series call, builds the band and B, and
 * returns a FormulaPackage holding only the chosen series. HK_PctB_Dual blends two band lengths,
 * the Long and Short classes reduce B to a single Event series from a CROSSABOVE call,
 * HK_PctB_Plain returns B alone, and HK_PctBBucketCount scores how often recent B values sit at
 * either extreme. The classes share no state, and every series is rebuilt on each Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	#region Primary
	/// <summary>
	/// Computes B for two band lengths, N and N2, with the same width factor P, blends them into
	/// DB, and adds fills and two smoothed copies of DB over LN3 and LN4 bars.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Dual : FormulaBase {
		public double LN3;
		public double LN4;
		/// <summary>
		/// N and N2 set the two band lengths, and P scales the width of both bands.
		/// </summary>
		public double N;
		public double N2;
		public double P;
		public HK_PctB_Dual() {
			AddParam("LN3", "5", "0", "100", "");
			AddParam("LN4", "10", "0", "100", "");
			AddParam("N", "20", "0", "100", "");
			AddParam("N2", "60", "0", "100", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Osc"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			// UPPER and LOWER sit P times STDP(CLOSE, N) on either side of MID, so MID 100, STDP 5
			// and P 2 give UPPER 110 and LOWER 90.
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			// With LOWER 90, UPPER 110 and C 105, B = 15 / 20 = 0.75; B falls below 0 or rises
			// above 1 whenever C lies outside the band.
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			FormulaData MID2 = MA(CLOSE, N2);
			MID2.Name = "MID2";
			FormulaData UPPER2 = MID2 + P * STDP(CLOSE, N2);
			UPPER2.Name = "UPPER2";
			FormulaData LOWER2 = MID2 - P * STDP(CLOSE, N2);
			LOWER2.Name = "LOWER2";
			FormulaData B2 = (C - LOWER2) / (UPPER2 - LOWER2);
			B2.Name = "B2";
			// DB gives the N-length value twice the weight of the N2-length one, so B 0.9 and B2
			// 0.3 give (1.8 + 0.3) / 3 = 0.7.
			FormulaData DB = (2.0 * B + B2) / 3.0;
			DB.Name = "DB";
			DB.SetAttrs("Width2,ColorBlue");
			// MinB and MaxB are the edges used by the four middle fills, while the fills at levels
			// 1 and 0 use DB directly.
			FormulaData MinB = MIN(100, DB);
			MinB.Name = "MinB";
			FormulaData MaxB = MAX(0, DB);
			MaxB.Name = "MaxB";
			SETHLINE(1, 0);
			// The fills come in pairs keyed on DB: above 1 and below 0, then at 0.5 split by > and
			// <= so each bar lands on exactly one side, then above 0.7 and at or below 0.3.
			FormulaData RGN1_100_DB = FILLRGN(DB > 1, DB, 1.0);
			RGN1_100_DB.SetAttrs("Brush#80008000");
			FormulaData RGN1_0_DB = FILLRGN(DB < 0, DB, 0.0);
			RGN1_0_DB.SetAttrs("Brush#80800000");
			FormulaData RGN2_100_DB = FILLRGN(DB > .5, MinB, .5);
			RGN2_100_DB.SetAttrs("Brush#300000FF");
			FormulaData RGN2_0_DB = FILLRGN(DB <= .5, MaxB, .5);
			RGN2_0_DB.SetAttrs("Brush#30FF7F50");
			FormulaData RGN3_100_DB = FILLRGN(DB > .7, MinB, .7);
			RGN3_100_DB.SetAttrs("Brush#300000FF");
			FormulaData RGN3_0_DB = FILLRGN(DB <= .3, MaxB, .3);
			RGN3_0_DB.SetAttrs("Brush#60FF7F50");

			// MID, the bands, B, B2, MinB and MaxB are only steps toward DB; the package carries
			// DB, the six fills and these two smoothed lines.
			FormulaData M1 = MA(DB, LN3);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(DB, LN4);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			return new FormulaPackage(new FormulaData[] { DB, RGN1_100_DB, RGN1_0_DB, RGN2_100_DB, RGN2_0_DB, RGN3_100_DB, RGN3_0_DB, M1, M2 }, "");
		}

	}
	/// <summary>
	/// Returns only Event from CROSSABOVE(M1, M2), where M1 and M2 are MA of B over LN1 and LN2
	/// bars; HK_PctB_Short runs the same call with the two arguments swapped.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Long : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Long() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(M1, M2);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}

	/// <summary>
	/// Builds the same band and B as HK_PctB_Long, but Event comes from CROSSABOVE with B first and
	/// the fixed level 0.3 second.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Long_XA3 : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Long_XA3() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(B, .3);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}

	/// <summary>
	/// Differs from HK_PctB_Long_XA3 only in the fixed level, 0.5.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Long_XA5 : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Long_XA5() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(B, .5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
	/// <summary>
	/// Returns B alone with no smoothing; the third AddParam argument here is 3 for N and 0.1 for
	/// P, where the other classes pass 0.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Plain : FormulaBase {
		public double N;
		public double P;
		public HK_PctB_Plain() {
			AddParam("N", "20", "3", "300", "");
			AddParam("P", "2", ".1", "10", "");
		}
		public override string LongName {
			get { return "osc"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			return new FormulaPackage(new FormulaData[] { B }, "");
		}
	}
	/// <summary>
	/// Mirrors HK_PctB_Long: CROSSABOVE(M2, M1) puts the LN2-length line first and the LN1-length
	/// line second.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Short : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Short() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(M2, M1);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}

	/// <summary>
	/// Puts the fixed 0.5 first and B second in CROSSABOVE, which reverses the argument order of
	/// HK_PctB_Long_XA5.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Short_XB5 : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Short_XB5() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(.5, B);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
	/// <summary>
	/// Same as HK_PctB_Short_XB5 but with level 0.7, the same value as the upper threshold of one
	/// fill in HK_PctB_Dual.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctB_Short_XB7 : FormulaBase {
		public double LN1;
		public double LN2;
		public double N;
		public double P;
		public HK_PctB_Short_XB7() {
			AddParam("LN1", "5", "0", "100", "");
			AddParam("LN2", "10", "0", "200", "");
			AddParam("N", "20", "0", "200", "");
			AddParam("P", "2", "0", "10", "");
		}
		public override string LongName {
			get { return "Event"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N);
			MID.Name = "MID";
			FormulaData UPPER = MID + P * STDP(CLOSE, N);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - P * STDP(CLOSE, N);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			FormulaData M1 = MA(B, LN1);
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = MA(B, LN2);
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE(.7, B);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}

	/// <summary>
	/// Fixes the band at 20 bars and factor 2, sorts each bar's B into twelve buckets and sums each
	/// bucket over LENGTH bars; LENGTH is the only parameter.
	/// </summary>
	[UserCategory("HK")]
	public class HK_PctBBucketCount : FormulaBase {
		public double LENGTH;
		public HK_PctBBucketCount() {
			AddParam("LENGTH", "252", "1", "10000", "");
		}
		public override string LongName {
			get { return "%B Bucket Count"; }
		}
		public override string Description {
			get { return ""; }
		}
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, 20);
			MID.Name = "MID";
			FormulaData UPPER = MID + 2 * STDP(CLOSE, 20);
			UPPER.Name = "UPPER";
			FormulaData LOWER = MID - 2 * STDP(CLOSE, 20);
			LOWER.Name = "LOWER";
			FormulaData B = (C - LOWER) / (UPPER - LOWER);
			B.Name = "B";
			// The buckets split the number line: b1 takes B <= 0, b2 through b11 take tenth-wide
			// slices open below and closed above, such as 0.1 < B <= 0.2, and b12 takes B > 1, so
			// no B value meets two conditions.
			FormulaData b1 = B <= 0;
			b1.Name = "b1";
			FormulaData b2 = B > 0 & B <= 0.1;
			b2.Name = "b2";
			FormulaData b3 = B > 0.1 & B <= 0.2;
			b3.Name = "b3";
			FormulaData b4 = B > 0.2 & B <= 0.3;
			b4.Name = "b4";
			FormulaData b5 = B > 0.3 & B <= 0.4;
			b5.Name = "b5";
			FormulaData b6 = B > 0.4 & B <= 0.5;
			b6.Name = "b6";
			FormulaData b7 = B > 0.5 & B <= 0.6;
			b7.Name = "b7";
			FormulaData b8 = B > 0.6 & B <= 0.7;
			b8.Name = "b8";
			FormulaData b9 = B > 0.7 & B <= 0.8;
			b9.Name = "b9";
			FormulaData b10 = B > 0.8 & B <= 0.9;
			b10.Name = "b10";
			FormulaData b11 = B > 0.9 & B <= 1;
			b11.Name = "b11";
			FormulaData b12 = B > 1;
			b12.Name = "b12";
			// Each cN sums its bucket series over the last LENGTH bars, 252 by default.
			FormulaData c1 = SUM(b1, LENGTH);
			c1.Name = "c1";
			FormulaData c2 = SUM(b2, LENGTH);
			c2.Name = "c2";
			FormulaData c3 = SUM(b3, LENGTH);
			c3.Name = "c3";
			FormulaData c4 = SUM(b4, LENGTH);
			c4.Name = "c4";
			FormulaData c5 = SUM(b5, LENGTH);
			c5.Name = "c5";
			FormulaData c6 = SUM(b6, LENGTH);
			c6.Name = "c6";
			FormulaData c7 = SUM(b7, LENGTH);
			c7.Name = "c7";
			FormulaData c8 = SUM(b8, LENGTH);
			c8.Name = "c8";
			FormulaData c9 = SUM(b9, LENGTH);
			c9.Name = "c9";
			FormulaData c10 = SUM(b10, LENGTH);
			c10.Name = "c10";
			FormulaData c11 = SUM(b11, LENGTH);
			c11.Name = "c11";
			FormulaData c12 = SUM(b12, LENGTH);
			c12.Name = "c12";

			// Only the three outer buckets on each side count, weighted 2, 1.5 and 1 from the
			// extreme inward: c12 3, c11 4, c10 10 against c1 1, c2 2, c3 5 give (6 + 6 + 10) - (2
			// + 3 + 5) = 12, so a positive total means the upper side outweighs the lower.
			FormulaData total = ((c12 * 2 + c11 * 1.5 + c10) - (c1 * 2 + c2 * 1.5 + c3));
			total.Name = "total";
			total.SetAttrs(" COLORSTICK");
			// Avgtotal smooths total with MA over a fixed 5 bars, and both series are returned.
			FormulaData Avgtotal = MA(total, 5);
			Avgtotal.Name = "Avgtotal";
			Avgtotal.SetAttrs("Width2,ColorBlue");
			return new FormulaPackage(new FormulaData[] { total, Avgtotal }, "");
		}
	}
	#endregion
}
