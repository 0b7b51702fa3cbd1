/*
 * Computes the same ten-length score from HK_PctB's B series (lengths 3 to 30, steps of 3) and its
 * 3-bar moving average. It flags bars where the score crosses below that average. The score is 10
 * points for each length whose B value is 0.5 or more, giving a range of 0 to 100. Only the
 * crossing series is returned to the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_B_3_Thru_30_XBS: FormulaBase
	{
		public HK_Oracle_Bands_Pct_B_3_Thru_30_XBS() : base() {}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Setting the provider first ties every series built below to the same data.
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
			// Six flags set give a score of 60; all ten give 100, and none give 0.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar average trails the score; for example, totals of 80, 60 and 40 average to
			// 60.
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event compares the score with its own average, so a falling score that drops under
			// the trailing mean gets flagged.
			var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
			Event.SetAttrs("Width2,ColorRed");
			return new FormulaPackage( new FormulaData[]{Event},"");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
}
