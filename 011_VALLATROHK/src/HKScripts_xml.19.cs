/*
 * Two chart formulas build the same ten-part trend score from closing prices and differ only in
 * the event series they return. For each of ten windows, from 6 to 60 bars in steps of 6, the
 * SLOPELR result is divided by the close and compared with its 3-bar MA. BARSSINCE then decides
 * which side of that MA was seen more recently, which gives one Long flag per window. The ten
 * flags are summed and scaled by 10 into Total. The first class signals when Total crosses below a
 * fixed 50, and the second when Total crosses below its own 3-bar MA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category. Its only output is a series that marks bars where the
	/// scaled Long count crosses below the constant level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_6_Thru_60_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v4_6_Thru_60_XB50()
			: base()
		{
		}

		/// <summary>
		/// All series are built in one pass from top to bottom, and each line reads series made on
		/// earlier lines. Only Event is packaged for output, so the other named series exist just
		/// inside this call.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) 
		{
			// C and the series functions below come from the base class, so the provider is set
			// before any series is built from it.
			DataProvider = DP;
			// Dividing by C scales the SLOPELR value by the close, so windows and price levels sit
			// on one scale. The 6-bar window pairs with the suffix 5. Each later block adds 6 bars
			// for 5 more in the suffix, up to 60 bars for suffix 50.
			FormulaData Var5 = SLOPELR(C, 6) / C; Var5.Name = "Var5";
			// A5 and B5 use strict comparisons against the same 3-bar MA, so at most one of them
			// is true on a bar. A bar where Var5 equals its MA sets neither.
			FormulaData A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
			FormulaData B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
			// Long5 holds when A5 was true more recently than B5, meaning the last move away from
			// the MA was upward. It keeps that state over bars where Var5 sits on its MA, because
			// only the counts since the last A5 and the last B5 matter.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			// This is the mirror test. When both counts are equal, Long5 and Short5 are both
			// false.
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			
			// Same steps as the 5 block, with a 12-bar window. This block and the ones after it
			// differ from the 5 block only in window length and names.
			FormulaData Var10 = SLOPELR(C, 12) / C; Var10.Name = "Var10";
			FormulaData A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
			FormulaData B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			
			FormulaData Var15 = SLOPELR(C, 18) / C; Var15.Name = "Var15";
			FormulaData A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
			FormulaData B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			
			FormulaData Var20 = SLOPELR(C, 24) / C; Var20.Name = "Var20";
			FormulaData A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
			FormulaData B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			
			FormulaData Var25 = SLOPELR(C, 30) / C; Var25.Name = "Var25";
			FormulaData A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
			FormulaData B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			
			FormulaData Var30 = SLOPELR(C, 36) / C; Var30.Name = "Var30";
			FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
			FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			
			FormulaData Var35 = SLOPELR(C, 42) / C; Var35.Name = "Var35";
			FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
			FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			
			FormulaData Var40 = SLOPELR(C, 48) / C; Var40.Name = "Var40";
			FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
			FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			
			FormulaData Var45 = SLOPELR(C, 54) / C; Var45.Name = "Var45";
			FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
			FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			
			FormulaData Var50 = SLOPELR(C, 60) / C; Var50.Name = "Var50";
			FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
			FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			// If each Long flag counts as 1 when true, Total runs from 0 to 100 in steps of 10.
			// For example, with Long5 through Long35 true and the last three false, Total is 7 ×
			// 10 = 70. Short flags take no part in the sum.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The comparison is against the constant 50, the midpoint of Total's 0 to 100 range,
			// so a drop from 60 to 40 crosses it. This constant is the only difference from the
			// second class.
			FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			// Only Event is handed to the package, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// Both classes return "Event" here, so they share this name and are told apart only by
		/// class name.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}


	/// <summary>
	/// Same score as the class above, but the returned event compares Total with its own 3-bar MA
	/// instead of a fixed level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Division_v4_6_Thru_60_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v4_6_Thru_60_XBS()
			: base()
		{
		}

		/// <summary>
		/// Everything up to Total repeats the first class's Run step for step. A change to the
		/// windows or flags must be made in both classes to keep their scores the same.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) 
		{
			DataProvider = DP;
			FormulaData Var5 = SLOPELR(C, 6) / C; Var5.Name = "Var5";
			FormulaData A5 = Var5 > MA(Var5, 3); A5.Name = "A5";
			FormulaData B5 = Var5 < MA(Var5, 3); B5.Name = "B5";
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			
			FormulaData Var10 = SLOPELR(C, 12) / C; Var10.Name = "Var10";
			FormulaData A10 = Var10 > MA(Var10, 3); A10.Name = "A10";
			FormulaData B10 = Var10 < MA(Var10, 3); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			
			FormulaData Var15 = SLOPELR(C, 18) / C; Var15.Name = "Var15";
			FormulaData A15 = Var15 > MA(Var15, 3); A15.Name = "A15";
			FormulaData B15 = Var15 < MA(Var15, 3); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			
			FormulaData Var20 = SLOPELR(C, 24) / C; Var20.Name = "Var20";
			FormulaData A20 = Var20 > MA(Var20, 3); A20.Name = "A20";
			FormulaData B20 = Var20 < MA(Var20, 3); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
			
			FormulaData Var25 = SLOPELR(C, 30) / C; Var25.Name = "Var25";
			FormulaData A25 = Var25 > MA(Var25, 3); A25.Name = "A25";
			FormulaData B25 = Var25 < MA(Var25, 3); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
			
			FormulaData Var30 = SLOPELR(C, 36) / C; Var30.Name = "Var30";
			FormulaData A30 = Var30 > MA(Var30, 3); A30.Name = "A30";
			FormulaData B30 = Var30 < MA(Var30, 3); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
			
			FormulaData Var35 = SLOPELR(C, 42) / C; Var35.Name = "Var35";
			FormulaData A35 = Var35 > MA(Var35, 3); A35.Name = "A35";
			FormulaData B35 = Var35 < MA(Var35, 3); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
			
			FormulaData Var40 = SLOPELR(C, 48) / C; Var40.Name = "Var40";
			FormulaData A40 = Var40 > MA(Var40, 3); A40.Name = "A40";
			FormulaData B40 = Var40 < MA(Var40, 3); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
			
			FormulaData Var45 = SLOPELR(C, 54) / C; Var45.Name = "Var45";
			FormulaData A45 = Var45 > MA(Var45, 3); A45.Name = "A45";
			FormulaData B45 = Var45 < MA(Var45, 3); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
			
			FormulaData Var50 = SLOPELR(C, 60) / C; Var50.Name = "Var50";
			FormulaData A50 = Var50 > MA(Var50, 3); A50.Name = "A50";
			FormulaData B50 = Var50 < MA(Var50, 3); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
			// Same 0 to 100 scale in steps of 10 as in the first class.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Here TotalA feeds the trigger. If MA is a plain 3-bar mean, Total values of 80, 70
			// and 60 give a TotalA of 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Because the reference line moves with Total's recent values, this trigger can fire
			// at any score level, not only around 50. For example, it fires when Total sits at 80
			// over a TotalA of 70 and then drops to 60 under a TotalA of 70.
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[] { Event }, "");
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
