/*
 * Draws an envelope around an N1-bar simple moving average of the close. The upper and lower bands
 * sit N2 percent above and below it. The area between them is filled on every bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_MA_Pct_Bands : FormulaBase
	{
		public double N1;
		public double N2;

		public HK_MA_Pct_Bands()
		{
			AddParam("N1"  , "10"   , "0",  "200");
			AddParam("N2"  , "1"   , "0",  "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_N1 = this.N1;
			double N_N2 = this.N2;

			// 公共参数

			// 变量设置
			//37#: M1:MA(CLOSE,N1);
			FormulaData M1 = MA(CLOSE , N_N1);
			M1.Name = "M1";

			//38#: PCT:N2/100;
			FormulaData PCT = (N_N2 / ((100)));
			PCT.Name = "PCT";

			//39#: UB:M1+M1*PCT,Width2,ColorGreen;
			FormulaData UB = ((M1) + ((M1 * (PCT))));
			UB.Name = "UB";
			UB.SetAttrs("Width2,ColorGreen");

			//40#: LB:M1-M1*PCT,Width2,ColorRed;
			FormulaData LB = ((M1) - ((M1 * (PCT))));
			LB.Name = "LB";
			LB.SetAttrs("Width2,ColorRed");

			//45: FILLRGN(1,UB,LB),ExtendLR,Brush#80FFA500;
			FormulaData f45 = FILLRGN(((1)) , UB , LB);
			f45.SetAttrs("ExtendLR,Brush#80FFA500");

			// M1 and PCT are intermediates only. The bands and their fill are the plotted outputs.
			return new FormulaPackage(new FormulaData[]{UB,LB,f45});
		}

		public override string LongName { get { return "MA\'s"; } }
		public override string Description { get { return ""; } }
	}
}
