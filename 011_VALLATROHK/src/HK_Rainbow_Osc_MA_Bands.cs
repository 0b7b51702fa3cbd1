/*
 * Returns the ten nested moving averages that the rainbow oscillator averages, each as its own
 * colored line for plotting alongside price. M1 is a 2-bar mean of the close, and each later line
 * applies one more 2-bar mean to the line before it, so each line lags further behind price.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Rainbow_Osc_MA_Bands : FormulaBase
    {
		public HK_Rainbow_Osc_MA_Bands() : base()
		{
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData M1 = MA(C, 2);
			M1.Name = "M1";
			M1.SetAttrs("ColorBlack");

			// For closes of 10, 12 and 14, M1 is 11 and then 13, so M2 on the third bar is (11 +
			// 13) / 2 = 12.
			FormulaData M2 = MA(MA(C, 2), 2);
			M2.Name = "M2";
			M2.SetAttrs("ColorRed");

			FormulaData M3 = MA(MA(MA(C, 2), 2), 2);
			M3.Name = "M3";
			M3.SetAttrs("ColorOrange");

			FormulaData M4 = MA(MA(MA(MA(C, 2), 2), 2), 2);
			M4.Name = "M4";
			M4.SetAttrs("ColorDarkRed");

			FormulaData M5 = MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2);
			M5.Name = "M5";
			M5.SetAttrs("ColorYellow");

			FormulaData M6 = MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2);
			M6.Name = "M6";
			M6.SetAttrs("ColorTeal");

			FormulaData M7 = MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2);
			M7.Name = "M7";
			M7.SetAttrs("ColorCyan");

			FormulaData M8 = MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2);
			M8.Name = "M8";
			M8.SetAttrs("ColorBlue");

			FormulaData M9 = MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2);
			M9.Name = "M9";
			M9.SetAttrs("ColorViolet");

			// M10 is ten passes deep, so it needs at least eleven bars before every window in its
			// chain is full.
			FormulaData M10 = MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2);
			M10.Name = "M10";
			M10.SetAttrs("ColorPurple");


			return new FormulaPackage(new FormulaData[]{
				M1,M2,M3,M4,M5,M6,M7,M8,M9,M10
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "MA";
			}
		}

		public override string Description
		{
			get
			{
				// This text repeats the M1 to M10 definitions and colors, but Run never reads it,
				// so editing it leaves the plotted lines unchanged.
				return @"M1:MA(C,2) ,ColorBlack;
M2:MA(MA(C,2),2) ,ColorRed;
M3:MA(MA(MA(C,2),2),2) ,ColorOrange;
M4:MA(MA(MA(MA(C,2),2),2),2),ColorDarkRed;
M5:MA(MA(MA(MA(MA(C,2),2),2),2),2),ColorYellow;
M6:MA(MA(MA(MA(MA(MA(C,2),2),2),2),2),2),ColorTeal;
M7:MA(MA(MA(MA(MA(MA(MA(C,2),2),2),2),2),2),2),ColorCyan;
M8:MA(MA(MA(MA(MA(MA(MA(MA(C,2),2),2),2),2),2),2),2),ColorBlue;
M9:MA(MA(MA(MA(MA(MA(MA(MA(MA(C,2),2),2),2),2),2),2),2),2),ColorViolet;
M10:MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C,2),2),2),2),2),2),2),2),2),2),ColorPurple;
";				
			}
		}
    }
}
