/*
 * Draws linear-regression curves of the close and of the open over N bars. It shades the gap
 * between them with one brush where the open curve is below the close curve, and another brush
 * where it is above.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_LRC_OC : FormulaBase
	{
		public double N;

		public HK_LRC_OC()
		{
			AddParam("N"  , "20"   , "1",  "10000");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_N = this.N;

			// 公共参数

			// 变量设置
			//111#: L8C:LRC(C,N),Width2,ColorGreen;
			FormulaData f111 = LRC(C , N_N);
			f111.Name = "L8C";
			f111.SetAttrs("Width2,ColorGreen");

			//112#: L8O:LRC(O,N),Width2,ColorRed;
			FormulaData f112 = LRC(O , N_N);
			f112.Name = "L8O";
			f112.SetAttrs("Width2,ColorRed");

			//113: FILLRGN(L8O<L8C,L8C,L8O),Brush#70008000;
			FormulaData f113 = FILLRGN((f112 < f111) , f111 , f112);
			f113.SetAttrs("Brush#70008000");

			//114: FILLRGN(L8O>L8C,L8O,L8C),Brush#70800000;
			FormulaData f114 = FILLRGN((f112 > f111) , f112 , f111);
			f114.SetAttrs("Brush#70800000");

			return new FormulaPackage(new FormulaData[]{f111,f112,f113,f114});
		}

		public override string LongName { get { return "Linear Regression Curve"; } }
		public override string Description { get { return ""; } }
	}
}
