/*
 * Scores trend agreement across ten lookbacks, 7 through 70 in steps of 7, and flags the bars
 * where that score turns up. For each lookback n, Run builds a bp series as HHV(H, n) less LLV(L,
 * n) taken n bars back, and an sp series as HHV(H, n) taken n bars back less LLV(L, n). It then
 * folds the two into a ttf ratio. Each ttf becomes a 1 or 0 flag, the ten flags are summed and
 * scaled into a Total, and a 3-bar MA of Total acts as its signal line. Only Event, which marks
 * Total crossing above that line, is returned.
 */
namespace VALLATRO.HK
{

	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;


	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Trend_Trigger_Factor_7_Thru_70_LANDANIX()
		{
		}

		#region IFormula Members

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any expression on H or L below is built, so every series draws on
			// the provider passed to this run.
			this.DataProvider = DP;

		//Factor 7 Oracle Bands

			FormulaData bp5 = HHV(H, 7) - REF(LLV(L, 7), 7); bp5.Name = "bp5";
			FormulaData sp5 = REF(HHV(H, 7), 7) - LLV(L, 7); sp5.Name = "sp5";
			// ttf is the bp minus sp gap as a percent of their mean. With bp 6 and sp 2 it is 4 /
			// 4 * 100 = 100, with bp 2 and sp 6 it is -100, and equal values give 0.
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

			// The longest lookback pairs a 70-bar LLV with a 70-bar shift, so bp50 spans 140 bars
			// counting the current one.
			FormulaData bp50 = HHV(H, 70) - REF(LLV(L, 70), 70); bp50.Name = "bp50";
			FormulaData sp50 = REF(HHV(H, 70), 70) - LLV(L, 70); sp50.Name = "sp50";
			FormulaData ttf50 = (bp50 - sp50) / ((FormulaData).5 * (bp50 + sp50)) * 100; ttf50.Name = "ttf50";

//==============================================

			FormulaData A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
			// A ttf of exactly 0 counts as 1 here, not 0.
			FormulaData A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(ttf15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(ttf20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(ttf25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(ttf30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(ttf35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(ttf40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(ttf45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(ttf50 >= 0, 1, 0); A50.Name = "A50";

			// Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10, so seven
			// non-negative lookbacks give 70.
			FormulaData B = (A5 +A10 + A15 + A20 + A25 +A30 +A35 +A40 +A45 +A50)*10; B.Name = "Total";
			B.SetAttrs("Width2,ColorBlack");
			// Three-bar average of Total, so Totals of 40, 50 and 90 give 60.
			FormulaData C = MA(B, 3); C.Name = "TotalA"; C.SetAttrs("Width2,ColorRed");
			// Event marks the bars where Total crosses above TotalA, its own smoothed value.
			FormulaData Q = CROSSABOVE(B, C); Q.Name = "Event"; Q.SetAttrs("ColorGreen");

			// Only Event goes into the package; Total and TotalA feed it but are not returned.
			return new FormulaPackage(new FormulaData[] { Q }, "");		///Buy
		}

		/// <summary>
		/// Both formulas here return "Event", so this value alone does not tell them apart.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		/// <summary>
		/// Empty, so no description text is supplied.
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
