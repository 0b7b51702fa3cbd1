/*
 * Builds the same ten-lookback trend score as its companion formula but fires when the score falls
 * through the midpoint. It uses lookbacks 7 to 70 in steps of 7, takes the bp and sp spreads from
 * H and L for each, and turns their ttf ratio into a 0/1 flag. The sum of the flags times 10 gives
 * a Total between 0 and 100, and Event is set where Total crosses below 50.
 */
namespace VALLATRO.HK
{

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_XB50()
		{
		}

		#region IFormula Members

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the H and L expressions below are built, so they read this run's data.
			this.DataProvider = DP;

		//Factor 7 Oracle Bands

			FormulaData bp5 = HHV(H, 7) - REF(LLV(L, 7), 7); bp5.Name = "bp5";
			FormulaData sp5 = REF(HHV(H, 7), 7) - LLV(L, 7); sp5.Name = "sp5";
			// With bp 3 and sp 1, ttf is 2 / 2 * 100 = 100; a larger sp makes it negative.
			FormulaData ttf5 = (bp5 - sp5) / ((FormulaData).5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";
		
			FormulaData bp10 = HHV(H, 14) - REF(LLV(L, 14), 14); bp10.Name = "bp10";
			FormulaData sp10 = REF(HHV(H, 14), 14) - LLV(L, 14); sp10.Name = "sp10";
			FormulaData ttf10 = (bp10 - sp10) / ((FormulaData).5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

			FormulaData bp15 = HHV(H, 21) - REF(LLV(L, 21), 21); bp15.Name = "bp15";
			FormulaData sp15 = REF(HHV(H, 21), 21) - LLV(L, 21); sp15.Name = "sp15";
			FormulaData ttf15 = (bp15 - sp15) / ((FormulaData).5 * (bp15 + sp15)) * 100;ttf15.Name = "ttf15";

			FormulaData bp20 = HHV(H, 28) - REF(LLV(L, 28), 28); bp20.Name = "bp20";
			FormulaData sp20 = REF(HHV(H, 28), 28) - LLV(L, 28); sp20.Name = "sp20";
			FormulaData ttf20 = (bp20 - sp20) / ((FormulaData).5 * (bp20 + sp20)) * 100; ttf20.Name = "ttf20";

			FormulaData bp25 = HHV(H, 35) - REF(LLV(L, 35), 35); bp25.Name = "bp25";
			FormulaData sp25 = REF(HHV(H, 35), 35) - LLV(L, 35); sp25.Name = "sp25";
			FormulaData ttf25 = (bp25 - sp25) / ((FormulaData).5 * (bp25 + sp25)) * 100; ttf25.Name = "ttf25";

			FormulaData bp30 = HHV(H, 42) - REF(LLV(L, 42), 42); bp30.Name = "bp30";
			FormulaData sp30 = REF(HHV(H, 42), 42) - LLV(L, 42); sp30.Name = "sp30";
			FormulaData ttf30 = (bp30 - sp30) / ((FormulaData).5 * (bp30 + sp30)) * 100; ttf30.Name = "ttf30";

			FormulaData bp35 = HHV(H, 49) - REF(LLV(L, 49), 49); bp35.Name = "bp35";
			FormulaData sp35 = REF(HHV(H, 49), 49) - LLV(L, 49); sp35.Name = "sp35";
			FormulaData ttf35 = (bp35 - sp35) / ((FormulaData).5 * (bp35 + sp35)) * 100; ttf35.Name = "ttf35";

			FormulaData bp40 = HHV(H, 56) - REF(LLV(L, 56), 56); bp40.Name = "bp40";
			FormulaData sp40 = REF(HHV(H, 56), 56) - LLV(L, 56); sp40.Name = "sp40";
			FormulaData ttf40 = (bp40 - sp40) / ((FormulaData).5 * (bp40 + sp40)) * 100; ttf40.Name = "ttf40";

			FormulaData bp45 = HHV(H, 63) - REF(LLV(L, 63), 63); bp45.Name = "bp45";
			FormulaData sp45 = REF(HHV(H, 63), 63) - LLV(L, 63);  sp45.Name = "sp45";
			FormulaData ttf45 = (bp45 - sp45) / ((FormulaData).5 * (bp45 + sp45)) * 100; ttf45.Name = "ttf45";

			// bp50 reaches 70 bars through LLV plus 70 more through REF, 140 bars in all counting
			// the current one.
			FormulaData bp50 = HHV(H, 70) - REF(LLV(L, 70), 70); bp50.Name = "bp50";
			FormulaData sp50 = REF(HHV(H, 70), 70) - LLV(L, 70); sp50.Name = "sp50";
			FormulaData ttf50 = (bp50 - sp50) / ((FormulaData).5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

//==============================================

			FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

			// Total moves in steps of 10, so four non-negative lookbacks give 40 and six give 60.
			FormulaData B = (A5 +A10 + A15 + A20 + A25 +A30 +A35 +A40 +A45 +A50)*10; B.Name = "Total";
			B.SetAttrs("Width2,ColorBlack");
			FormulaData C = MA(B, 3); C.Name = "TotalA"; C.SetAttrs("Width2,ColorRed");
			// Because Total moves in steps of 10, a cross below 50 means a drop to 40 or less,
			// that is, at most four of the ten lookbacks still non-negative.
			FormulaData Q = CROSSBELOW(B, 50); Q.Name = "Event"; Q.SetAttrs("ColorRed");

			// Only Event is returned, so Total's width and color settings do not go into the
			// package.
			return new FormulaPackage(new FormulaData[] { Q }, "");
		}

		/// <summary>
		/// Same name as the other formula's, so the class name is what separates them.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion
	}
}
