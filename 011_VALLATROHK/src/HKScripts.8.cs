/*
 * Turns the bar midpoint (H + L) / 2 into indicator series, fill regions and event flags. Each
 * class sets DataProvider from the argument to Run and then builds its series from that midpoint
 * with WMA and REF. It returns only the series it puts in its FormulaPackage. The classes share no
 * state. The rank classes compute the same -2..2 score from WMAs of lengths 5, 8 and 13 and differ
 * only in how they test it. The other classes use a 5-length WMA compared with its REF at offset
 * 3, or three WMAs each taken through REF.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Draws the 5-length midpoint WMA and its REF at offset 3. It adds one shaded region where A1
	/// is above RA1 and another where A1 is below, with a different brush for each.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_Green: FormulaBase
	{
		public override string LongName { get { return "CBL Lines"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// RA1 is a second WMA((H + L) / 2, 5) built inside REF, rather than REF applied to A1,
			// so the two series come from the same inputs.
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
			var RA1 = REF(WMA((H + L) / 2, 5), 3); RA1.Name = "RA1"; RA1.SetAttrs("Width2,ColorRed");
			// The larger of the two series is passed first in each fill. Bars where A1 equals RA1
			// satisfy neither condition and get no fill.
			var plotUp = FILLRGN(A1 > RA1, A1, RA1); plotUp.SetAttrs("Brush#70008000");
			var plotDn = FILLRGN(A1 < RA1, RA1, A1); plotDn.SetAttrs("Brush#70800000");
			return new FormulaPackage(new FormulaData[]{A1, RA1, plotUp, plotDn}, "");
		}
	}
	
	/// <summary>
	/// Flags bars where CROSSABOVE(A1, RA1) holds. It uses the same A1 and RA1 as the class above
	/// but returns only the event series.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_Green_Long: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A1 and RA1 get names and attributes here but are not part of the returned package.
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
			var RA1 = REF(WMA((H + L) / 2, 5), 3); RA1.Name = "RA1"; RA1.SetAttrs("Width2,ColorRed");
			var res = CROSSABOVE(A1, RA1); res.Name = "Event"; res.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[]{res}, "");
		}
	}
	
	/// <summary>
	/// This class mirrors the one above with the CROSSABOVE arguments swapped, so it flags RA1
	/// crossing A1 rather than A1 crossing RA1.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_Green_Short: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("Width2,ColorGreen");
			var RA1 = REF(WMA((H + L) / 2, 5), 3); RA1.Name = "RA1"; RA1.SetAttrs("Width2,ColorRed");
			var res = CROSSABOVE(RA1, A1); res.Name = "Event"; res.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[]{res}, "");
		}
	}
	
	
	/// <summary>
	/// Scores how the 5-, 8- and 13-length midpoint WMAs are ordered and returns that score with
	/// shaded bands for each nonzero level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank: FormulaBase
	{
		public override string LongName { get { return "3MA Rank"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			// C# binds comparisons tighter than & and & tighter than |, so each A & B | C & D line
			// groups as two chained comparisons joined by or. With strict order, each of the six
			// possible rankings satisfies exactly one of P2, P1, M1 or M2. For example, A1=10,
			// A2=9, A3=8 gives only P2=2.
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			// The sum is therefore one of -2, -1, 0, 1 or 2. It is 0 only when two of the averages
			// are equal, because every term needs strict inequalities. For example, A1=A2=9 and
			// A3=8 make all four terms 0.
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			// Each band spans the constant range of its own level, for example 0 to 1 for P1 or -2
			// to 0 for M2. Because the terms are exclusive, at most one band is filled on a bar.
			var PlotUp1 = FILLRGN(P1 > 0, 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#803CB371");
			var PlotUp2 = FILLRGN(P2 > 0, 0, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#80006400");
			var PlotDn1 = FILLRGN(M1 < 0, -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FF0000");
			var PlotDn2 = FILLRGN(M2 < 0, -2, 0); PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#908B008B");
			return new FormulaPackage(new FormulaData[]{MA_Rank, PlotUp1, PlotUp2, PlotDn1, PlotDn2}, "");
		}
	}

	/// <summary>
	/// Rebuilds the same rank and flags a drop to 1. With the Total possible values, REF(MA_Rank,
	/// 1) &gt; 1 can only mean a value of 2, so a 2 followed by a 1 fires and a 0 followed by a 1
	/// does not.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Falling_1: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			// FormulaData overloads == and &, so this yields a per-bar series rather than a single
			// bool.
			var Event = MA_Rank == 1 & REF(MA_Rank, 1) > 1;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}

	/// <summary>
	/// Fires when the rank equals -1 and its REF at offset 1 is 0, 1 or 2, the values above -1. For
	/// example, 1 followed by -1 fires and -2 followed by -1 does not.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Falling_M1: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			var Event = MA_Rank == -1 & REF(MA_Rank, 1) > -1;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}

	/// <summary>
	/// Fires when the rank reaches -2 from any higher value, because -2 is the lowest possible
	/// Total.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Falling_M2: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			var Event = MA_Rank == -2 & REF(MA_Rank, 1) > -2;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
	
	/// <summary>
	/// Fires when the rank equals 1 and its REF at offset 1 is -2, -1 or 0. A repeated 1, or 2
	/// followed by 1, does not fire.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Rising_1: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			var Event = MA_Rank == 1 & REF(MA_Rank, 1) < 1;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}

	/// <summary>
	/// Fires when the rank reaches 2 from any lower value, because 2 is the highest possible Total.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Rising_2: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			var Event = MA_Rank == 2 & REF(MA_Rank, 1) < 2;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}

	/// <summary>
	/// Fires when the rank equals -1 and its REF at offset 1 is below -1, which can only be -2.
	/// This is the counterpart of the Falling_M1 test.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_N_Ref_3_MA_Rank_Rising_M1: FormulaBase
	{
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var A1 = WMA((H + L) / 2, 5); A1.Name = "A1"; A1.SetAttrs("ColorGreen");
			var A2 = WMA((H + L) / 2, 8); A2.Name = "A2"; A2.SetAttrs("ColorRed");
			var A3 = WMA((H + L) / 2, 13); A3.Name = "A3"; A3.SetAttrs("ColorBlue");
			var P2 = IF(A1 > A2 & A2 > A3, 2, 0); P2.Name = "P2";
			var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0); P1.Name = "P1";
			var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0); M1.Name = "M1";
			var M2 = IF(A3 > A2 & A2 > A1, -2, 0); M2.Name = "M2";
			var MA_Rank = P2 + P1 + M2 + M1; MA_Rank.Name = "Total"; MA_Rank.SetAttrs("ColorBlack");
			var Event = MA_Rank == -1 & REF(MA_Rank, 1) < -1;
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
	}
	
	/// <summary>
	/// Returns three midpoint WMA lines, each passed through REF. The longer the average, the
	/// larger the offset: 13 with 8, 8 with 5, and 5 with 3.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Chaos_Balance_Lines_Profitunity: FormulaBase
	{
		public override string LongName { get { return "CBL"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var ChaosBlueBL = REF(WMA((H + L) / 2, 13), 8); ChaosBlueBL.Name = "ChaosBlueBL"; ChaosBlueBL.SetAttrs("Width2,ColorBlue");
			var ChaosRedBL = REF(WMA((H + L) / 2, 8), 5); ChaosRedBL.Name = "ChaosRedBL"; ChaosRedBL.SetAttrs("Width2,ColorRed");
			// This green line is built the same way as RA1 in the classes above.
			var ChaosGreenBL = REF(WMA((H + L) / 2, 5), 3); ChaosGreenBL.Name = "ChaosGreenBL"; ChaosGreenBL.SetAttrs("Width2,ColorGreen");
			return new FormulaPackage(new FormulaData[]{ChaosBlueBL, ChaosRedBL, ChaosGreenBL}, "");
		}
	}
}
