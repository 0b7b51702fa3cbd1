/*
 * Builds a trend-breadth indicator from ten bands whose lookbacks run from 12 to 120 bars in steps
 * of 12. Each band reads 1 while its up-count regime began more recently than its down-count
 * regime, so the scaled sum ranges from 0 to 100. Only the bars where that total falls below 50
 * are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_12_Thru_120_XB50():base()
        {

        }

		private FormulaData UpCount(double period)
		{
			// Counts the closes above the previous close within the last period bars; with period
			// 12, eight rising closes give 8.
			return SUM(IF(C > REF(C, 1d), (FormulaData)1d, (FormulaData)0d), period);
		}

		private FormulaData DownCount(double period)
		{
			return SUM(IF(C < REF(C, 1d), (FormulaData)1d, (FormulaData)0d), period);
		}

		private FormulaData Band(int band, double period)
		{
			FormulaData below = UpCount(period) < DownCount(period);
			below.Name = "B" + band;
			FormulaData above = UpCount(period) > DownCount(period);
			above.Name = "A" + band;
			// Long when more ups than downs happened more recently than more downs than ups; bars
			// with equal counts set neither condition.
			FormulaData longBand = BARSSINCE(above) < BARSSINCE(below);
			longBand.Name = "Long" + band;
			longBand.SetAttrs("ColorGreen");
			FormulaData shortBand = BARSSINCE(above) > BARSSINCE(below);
			shortBand.Name = "Short" + band;
			shortBand.SetAttrs("ColorRed");
			return longBand;
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData long5 = Band(5, 12d);
			FormulaData long10 = Band(10, 24d);
			FormulaData long15 = Band(15, 36d);
			FormulaData long20 = Band(20, 48d);
			FormulaData long25 = Band(25, 60d);
			FormulaData long30 = Band(30, 72d);
			FormulaData long35 = Band(35, 84d);
			FormulaData long40 = Band(40, 96d);
			FormulaData long45 = Band(45, 108d);
			FormulaData long50 = Band(50, 120d);

			// Each band is 0 or 1, so ten bands times 10 span 0 to 100; seven long bands give 70.
			FormulaData total = (long5 + long10 + long15 + long20 + long25 + long30 + long35 + long40 + long45 + long50) * (FormulaData)10d;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			FormulaData totalAverage = MA(total, 3d);
			totalAverage.Name = "TotalA";
			totalAverage.SetAttrs("Width2,ColorRed");
			// This event series is the only output, flagging each bar where Total drops under 50.
			FormulaData crossEvent = CROSSBELOW(total, (FormulaData)50d);
			crossEvent.Name = "Event";
			crossEvent.SetAttrs("width2,colorRed");
			return new FormulaPackage(new FormulaData[] { crossEvent }, "");
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
    }
}
