/*
 * Scores how many of ten look-back percentage changes of CLOSE are non-negative, and marks bars
 * where that score crosses above its 3-bar average. The look-backs are REF(CLOSE, n) for n = 4, 8,
 * ... 40. Each change becomes a 0/1 flag. The flags are summed into Total, which MA smooths into
 * TotalA before CROSSABOVE compares the two. Only the crossing series goes into the returned
 * package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_ROC_v1_4_Thru_40_LANDANIX : FormulaBase
	{

		public HK_Oracle_Bands_ROC_v1_4_Thru_40_LANDANIX() : base()
		{
		
		}
			
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first, since every series below is derived from CLOSE on this provider.
			DataProvider = DP;

			// Offsets here step by 4, not by the suffix value; e.g. CLOSE 96 against REF 100 gives
			// (96 - 100) / 100 * 100 = -4.
			FormulaData ROC5 = (CLOSE - REF(CLOSE, 4)) / REF(CLOSE, 4) * 100; ROC5.Name = "ROC5";
			FormulaData ROC10 = (CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8) * 100; ROC10.Name = "ROC10";
			FormulaData ROC15 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100; ROC15.Name = "ROC15";
			FormulaData ROC20 = (CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16) * 100; ROC20.Name = "ROC20";
			FormulaData ROC25 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100; ROC25.Name = "ROC25";
			FormulaData ROC30 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; ROC30.Name = "ROC30";
			FormulaData ROC35 = (CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28) * 100; ROC35.Name = "ROC35";
			FormulaData ROC40 = (CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32) * 100; ROC40.Name = "ROC40";
			FormulaData ROC45 = (CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36) * 100; ROC45.Name = "ROC45";
			FormulaData ROC50 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100; ROC50.Name = "ROC50";

			// A negative ROC such as -4 maps to 0; zero or above maps to 1.
			FormulaData A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(ROC10 >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(ROC15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(ROC20 >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(ROC25 >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(ROC30 >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(ROC35 >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(ROC40 >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(ROC45 >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(ROC50 >= 0, 1, 0); A50.Name = "A50";

			// With ten flags weighted 10 each, Total ranges 0 to 100; four non-negative changes
			// give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";  Total.SetAttrs("Width2,ColorBlack"); 
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 

			// Argument order matters: Total must rise past TotalA, the reverse of a below-cross.
			FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name="Event"; Event.SetAttrs("ColorGreen");

			return new FormulaPackage(new FormulaData[1] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

	}

}
