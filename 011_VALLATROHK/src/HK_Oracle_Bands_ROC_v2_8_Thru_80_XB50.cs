/*
 * Builds ten rate-of-change series of the close at offsets 8 to 80 in steps of 8. Each series is
 * compared with a moving average of itself taken over half its offset. The comparisons become a 0
 * to 100 breadth score. The only series handed back marks where that score crosses below the fixed
 * level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v2_8_Thru_80_XB50 : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base class before CLOSE or any other series is read,
			// so every expression below works on the data passed to this run.
			DataProvider = DP;
			// Percentage change of the close against the close REF gives at offset 8. A close of
			// 110 against a referenced close of 100 gives (110 - 100) / 100 * 100 = 10. The same
			// formula repeats below with offsets 16 through 80. Each name's numeric suffix is half
			// the offset it uses.
			FormulaData ROC5 = ((CLOSE - REF(CLOSE, 8d)) / REF(CLOSE, 8d)) * 100d; ROC5.Name = "ROC5";
			// The averaging period is half the ROC offset, 4 for 8 and up to 40 for 80, and each
			// following ROC and average pair keeps that ratio.
			FormulaData ROCMA5 = MA(ROC5, 4d); ROCMA5.Name = "ROCMA5";
			FormulaData ROC10 = ((CLOSE - REF(CLOSE, 16d)) / REF(CLOSE, 16d)) * 100d; ROC10.Name = "ROC10";
			FormulaData ROCMA10 = MA(ROC10, 8d); ROCMA10.Name = "ROCMA10";
			FormulaData ROC15 = ((CLOSE - REF(CLOSE, 24d)) / REF(CLOSE, 24d)) * 100d; ROC15.Name = "ROC15";
			FormulaData ROCMA15 = MA(ROC15, 12d); ROCMA15.Name = "ROCMA15";
			FormulaData ROC20 = ((CLOSE - REF(CLOSE, 32d)) / REF(CLOSE, 32d)) * 100d; ROC20.Name = "ROC20";
			FormulaData ROCMA20 = MA(ROC20, 16d); ROCMA20.Name = "ROCMA20";
			FormulaData ROC25 = ((CLOSE - REF(CLOSE, 40d)) / REF(CLOSE, 40d)) * 100d; ROC25.Name = "ROC25";
			FormulaData ROCMA25 = MA(ROC25, 20d); ROCMA25.Name = "ROCMA25";
			FormulaData ROC30 = ((CLOSE - REF(CLOSE, 48d)) / REF(CLOSE, 48d)) * 100d; ROC30.Name = "ROC30";
			FormulaData ROCMA30 = MA(ROC30, 24d); ROCMA30.Name = "ROCMA30";
			FormulaData ROC35 = ((CLOSE - REF(CLOSE, 56d)) / REF(CLOSE, 56d)) * 100d; ROC35.Name = "ROC35";
			FormulaData ROCMA35 = MA(ROC35, 28d); ROCMA35.Name = "ROCMA35";
			FormulaData ROC40 = ((CLOSE - REF(CLOSE, 64d)) / REF(CLOSE, 64d)) * 100d; ROC40.Name = "ROC40";
			FormulaData ROCMA40 = MA(ROC40, 32d); ROCMA40.Name = "ROCMA40";
			FormulaData ROC45 = ((CLOSE - REF(CLOSE, 72d)) / REF(CLOSE, 72d)) * 100d; ROC45.Name = "ROC45";
			FormulaData ROCMA45 = MA(ROC45, 36d); ROCMA45.Name = "ROCMA45";
			FormulaData ROC50 = ((CLOSE - REF(CLOSE, 80d)) / REF(CLOSE, 80d)) * 100d; ROC50.Name = "ROC50";
			FormulaData ROCMA50 = MA(ROC50, 40d); ROCMA50.Name = "ROCMA50";
			// Each flag is 1 when its ROC is at or above its own average and 0 otherwise, so an
			// exact tie counts as 1.
			FormulaData A5 = IF((ROC5 >= ROCMA5), 1d, 0d); A5.Name = "A5";
			FormulaData A10 = IF((ROC10 >= ROCMA10), 1d, 0d); A10.Name = "A10";
			FormulaData A15 = IF((ROC15 >= ROCMA15), 1d, 0d); A15.Name = "A15";
			FormulaData A20 = IF((ROC20 >= ROCMA20), 1d, 0d); A20.Name = "A20";
			FormulaData A25 = IF((ROC25 >= ROCMA25), 1d, 0d); A25.Name = "A25";
			FormulaData A30 = IF((ROC30 >= ROCMA30), 1d, 0d); A30.Name = "A30";
			FormulaData A35 = IF((ROC35 >= ROCMA35), 1d, 0d); A35.Name = "A35";
			FormulaData A40 = IF((ROC40 >= ROCMA40), 1d, 0d); A40.Name = "A40";
			FormulaData A45 = IF((ROC45 >= ROCMA45), 1d, 0d); A45.Name = "A45";
			FormulaData A50 = IF((ROC50 >= ROCMA50), 1d, 0d); A50.Name = "A50";
			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
			// flags set yield 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d); Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The crossing is tested against the constant level 50, which Total equals exactly
			// when five of the ten flags are set.
			FormulaData Event = CROSSBELOW(Total, 50d); Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// The package holds the single Event series, with an empty string as the second
			// argument.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// The long name is the same "Event" string used by every class in this document, and
		/// Description is empty.
		/// </summary>
		public override string LongName =>
			 "Event";

		public override string Description =>
			 "";
	}
}
