/*
 * Loads the close of the symbol in SYM1, averages it with SMA over N bars, and fills between the
 * two lines. It also fills between them and a constant 50 level when both are on the same side of
 * 50. Run must set DataProvider before FML reads the close.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_SP_Industrials_Stks_Above_5_SMA : FormulaBase
	{
		public double N;
		public string SYM1 = "";

		public HK_SP_Industrials_Stks_Above_5_SMA()
		{
			AddParam("Sym1", "$SIFD", "", "", "", FormulaParamType.Symbol);
			AddParam("N", "10", "3", "100", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData HK_SPIGratio = FML(SYM1, "C");

			HK_SPIGratio.Name = "AA";
			HK_SPIGratio.SetAttrs("Width2,ColorBlue");

			FormulaData HK_SPIGratioSMA = SMA(HK_SPIGratio, N);
			HK_SPIGratioSMA.Name = "AAAvg";
			HK_SPIGratioSMA.SetAttrs("Width2,ColorRed");

			// With strict > and <, a bar where close and average match gets no fill from either
			// condition.
			FormulaData Fill_Up = FILLRGN(HK_SPIGratio > HK_SPIGratioSMA, HK_SPIGratio, HK_SPIGratioSMA);
			Fill_Up.SetAttrs("Brush#500000FF");

			FormulaData Fill_Down = FILLRGN(HK_SPIGratio < HK_SPIGratioSMA, HK_SPIGratio, HK_SPIGratioSMA);
			Fill_Down.SetAttrs("Brush#50FF0000");


			//Disable text that appear in top left corner in Edgeoscope
			SETTEXTVISIBLE(HK_SPIGratio, false);

			SETTEXTVISIBLE(HK_SPIGratioSMA, false);


			FormulaData fiftylevel = (FormulaData)50;
			fiftylevel.Name = "F";
			fiftylevel.SetAttrs("width2,ColorBlack");

			SETTEXTVISIBLE(fiftylevel, false);

			FormulaData Max = MAX(HK_SPIGratio, HK_SPIGratioSMA);
			Max.Name = "Mx";

			FormulaData Min = MIN(HK_SPIGratio, HK_SPIGratioSMA);
			Min.Name = "Mn";

			// Close 35 and average 38 give Max 38, below 50, so Fill_Down_50 covers 38 to 50 while
			// this fill is empty. Close 48 and average 52 give neither band.
			FormulaData Fill_Up_50 = FILLRGN(Min > (FormulaData)50, Min, (FormulaData)50);
			Fill_Up_50.SetAttrs("Brush#100000FF");

			FormulaData Fill_Down_50 = FILLRGN(Max < (FormulaData)50, Max, (FormulaData)50);
			Fill_Down_50.SetAttrs("Brush#10FF0000");

			// The returned set excludes Max and Min, which only bound the 50 fills.
			return new FormulaPackage(new FormulaData[] { HK_SPIGratio, HK_SPIGratioSMA, Fill_Up, Fill_Down, fiftylevel, Fill_Up_50, Fill_Down_50 }, "");
		}

		public override string LongName => "Osc";

		public override string Description => "";
	}
}
