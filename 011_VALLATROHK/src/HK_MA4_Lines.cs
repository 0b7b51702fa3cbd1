/*
 * Plots four simple moving averages of the close with periods P1 to P4. Each line has its own
 * color. There are no intermediate series or fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_MA4_Lines : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		/// <summary>
		/// Each period is registered by name with the strings read as default, low and high. The
		/// defaults are 5, 10, 20 and 30, and the ceiling is 300. Run copies the fields into locals
		/// before use.
		/// </summary>
		public HK_MA4_Lines()
		{
			AddParam("P1"  , "5"   , "0",  "300");
			AddParam("P2"  , "10"   , "0",  "300");
			AddParam("P3"  , "20"   , "0",  "300");
			AddParam("P4"  , "30"   , "0",  "300");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_P1 = this.P1;
			double N_P2 = this.P2;
			double N_P3 = this.P3;
			double N_P4 = this.P4;

			// 公共参数

			// 变量设置
			//41#: MA1:MA(CLOSE,P1),ColorGreen;
			FormulaData MA1 = MA(CLOSE , N_P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("ColorGreen");

			//42#: MA2:MA(CLOSE,P2),ColorRed;
			FormulaData MA2 = MA(CLOSE , N_P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("ColorRed");

			//43#: MA3:MA(CLOSE,P3),ColorBlue;
			FormulaData MA3 = MA(CLOSE , N_P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("ColorBlue");

			//44#: MA4:MA(CLOSE,P4),ColorBlack;
			FormulaData MA4 = MA(CLOSE , N_P4);
			MA4.Name = "MA4";
			MA4.SetAttrs("ColorBlack");

			// The package order MA1 to MA4 matches the period order.
			return new FormulaPackage(new FormulaData[]{MA1,MA2,MA3,MA4});
		}

		public override string LongName { get { return "Moving Averages"; } }
		public override string Description { get { return "A ribbon of 4 moving averages"; } }
	}
}
