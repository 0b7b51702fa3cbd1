/*
 * Builds the same 0 to 100 score from HK_PctB's B series at lengths 3 through 30 in steps of 3.
 * Here it flags bars where the score drops below the fixed level 50, not below its average. Each
 * length adds 10 points when its B value is at least 0.5. The returned package holds only that
 * crossing flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_B_3_Thru_30_XB50: FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_3_Thru_30_XB50() : base() {}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider must be set on the base class before FML, IF and MA build their series.
			DataProvider= DP;
			var B1 = FML(DP, "HK.HK_PctB(3,2)[B]"); B1.Name = "B1";
			var B2 = FML(DP, "HK.HK_PctB(6,2)[B]"); B2.Name = "B2";
			var B3 = FML(DP, "HK.HK_PctB(9,2)[B]"); B3.Name = "B3";
			var B4 = FML(DP, "HK.HK_PctB(12,2)[B]"); B4.Name = "B4";
			var B5 = FML(DP, "HK.HK_PctB(15,2)[B]"); B5.Name = "B5";
			var B6 = FML(DP, "HK.HK_PctB(18,2)[B]"); B6.Name = "B6";
			var B7 = FML(DP, "HK.HK_PctB(21,2)[B]"); B7.Name = "B7";
			var B8 = FML(DP, "HK.HK_PctB(24,2)[B]"); B8.Name = "B8";
			var B9 = FML(DP, "HK.HK_PctB(27,2)[B]"); B9.Name = "B9";
			var B10 = FML(DP, "HK.HK_PctB(30,2)[B]"); B10.Name = "B10";
			var A5 = IF(B1 >= 0.5, 1, 0); A5.Name = "A5";
			var A10 = IF(B2 >= 0.5, 1, 0); A10.Name = "A10";
			var A15 = IF(B3 >= 0.5, 1, 0); A15.Name = "A15";
			var A20 = IF(B4 >= 0.5, 1, 0); A20.Name = "A20";
			var A25 = IF(B5 >= 0.5, 1, 0); A25.Name = "A25";
			var A30 = IF(B6 >= 0.5, 1, 0); A30.Name = "A30";
			var A35 = IF(B7 >= 0.5, 1, 0); A35.Name = "A35";
			var A40 = IF(B8 >= 0.5, 1, 0); A40.Name = "A40";
			var A45 = IF(B9 >= 0.5, 1, 0); A45.Name = "A45";
			var A50 = IF(B10 >= 0.5, 1, 0); A50.Name = "A50";
			// The score counts how many of the ten lengths sit at or above 0.5, times 10; three
			// flags set give 30.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is built and styled, but the Event below compares Total with the constant 50.
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Because Total moves in steps of 10, a bar flagged here has Total at 40 or less.
			var Event = CROSSBELOW(Total, 50); Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");
			return new FormulaPackage( new FormulaData[]{Event},"");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
}
