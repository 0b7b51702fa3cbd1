/*
 * Scores how many of ten detrended close series are at or above zero, and turns that score into a
 * crossover signal. Each oscillator is C minus a shifted MA of CLOSE and becomes a 0/1 flag. The
 * flags are summed and scaled into Total, and Total is compared with an MA of itself.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Price_Osc_3_Thru_30_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_DeTrended_Price_Osc_3_Thru_30_LANDANIX() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Each REF shift is the MA length halved by integer division plus one: 3/2+1 = 2 here,
			// up to 30/2+1 = 16 for DPO50. Name suffixes do not follow the lengths.
			FormulaData @DPO5 = C - REF(MA(CLOSE, 3), 2);@DPO5.Name = "DPO5";
			FormulaData @DPO10 = C - REF(MA(CLOSE, 6), 4);@DPO10.Name = "DPO10";
			FormulaData @DPO15 = C - REF(MA(CLOSE, 9), 5);@DPO15.Name = "DPO15";
			FormulaData @DPO20 = C - REF(MA(CLOSE, 12), 7);@DPO20.Name = "DPO20";
			FormulaData @DPO25 = C - REF(MA(CLOSE, 15), 8);@DPO25.Name = "DPO25";
			FormulaData @DPO30 = C - REF(MA(CLOSE, 18), 10);@DPO30.Name = "DPO30";
			FormulaData @DPO35 = C - REF(MA(CLOSE, 21), 11);@DPO35.Name = "DPO35";
			FormulaData @DPO40 = C - REF(MA(CLOSE, 24), 13);@DPO40.Name = "DPO40";
			FormulaData @DPO45 = C - REF(MA(CLOSE, 27), 14);@DPO45.Name = "DPO45";
			FormulaData @DPO50 = C - REF(MA(CLOSE, 30), 16);@DPO50.Name = "DPO50";
			// An oscillator of exactly zero yields 1, so a flat series still adds to the score.
			FormulaData @A5 = IF(@DPO5 >= 0, 1, 0);@A5.Name = "A5";
			FormulaData @A10 = IF(@DPO10 >= 0, 1, 0);@A10.Name = "A10";
			FormulaData @A15 = IF(@DPO15 >= 0, 1, 0);@A15.Name = "A15";
			FormulaData @A20 = IF(@DPO20 >= 0, 1, 0);@A20.Name = "A20";
			FormulaData @A25 = IF(@DPO25 >= 0, 1, 0);@A25.Name = "A25";
			FormulaData @A30 = IF(@DPO30 >= 0, 1, 0);@A30.Name = "A30";
			FormulaData @A35 = IF(@DPO35 >= 0, 1, 0);@A35.Name = "A35";
			FormulaData @A40 = IF(@DPO40 >= 0, 1, 0);@A40.Name = "A40";
			FormulaData @A45 = IF(@DPO45 >= 0, 1, 0);@A45.Name = "A45";
			FormulaData @A50 = IF(@DPO50 >= 0, 1, 0);@A50.Name = "A50";
			// Total runs from 0 to 100 in steps of 10; for example, seven set flags give 7 * 10 =
			// 70.
			FormulaData @Total = (@A5 + @A10 + @A15 + @A20 + @A25 + @A30 + @A35 + @A40 + @A45 + @A50) * 10;@Total.Name = "Total";@Total.SetAttrs("Width2,ColorBlack");
			FormulaData @TotalA = MA(@Total, 3);@TotalA.Name = "TotalA";@TotalA.SetAttrs("Width2,ColorRed");
			// The comparison is against TotalA, a moving reference rather than a fixed level.
			FormulaData @Event = CROSSABOVE(@Total, @TotalA);@Event.Name = "Event";@Event.SetAttrs("ColorGreen");

			// Only Event goes into the returned package.
			return new FormulaPackage(new FormulaData[] { @Event }, "");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
