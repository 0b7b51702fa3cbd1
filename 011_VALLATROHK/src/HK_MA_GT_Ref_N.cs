/*
 * Smooths the open-close midpoint with an N-bar EMA and compares it with its own value RN bars
 * earlier. The result is a binary oscillator: 1 when the average is at or above that earlier
 * value, and -1 when it is below. A zero line and two fills are drawn, 0 to 1 for the rising state
 * and -1 to 0 for the falling state.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_MA_GT_Ref_N : FormulaBase
	{
		public double N;
		public double RN;

		public HK_MA_GT_Ref_N()
		{
			AddParam("N"  , "10"   , "0",  "200");
			AddParam("RN"  , "4"   , "0",  "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_N = this.N;
			double N_RN = this.RN;

			// 公共参数

			// 变量设置
			//38#: MA1:EMA((O+C)/2,N);
			FormulaData f38 = EMA((((O + C) / ((2)))) , N_N);
			f38.Name = "MA1";

			//40#: MA1R:REF(MA1,RN);
			FormulaData f40 = REF(f38 , N_RN);
			f40.Name = "MA1R";

			//42#: Binary:IF(MA1>=MA1R,1,-1),Width2,ColorBlue;
			FormulaData f42 = IF((f38 >= f40) , ((1)) , ((-1)));
			f42.Name = "Binary";
			f42.SetAttrs("Width2,ColorBlue");

			//43#: ZLine:0,Width2,ColorBlack;
			FormulaData f43 = ((0));
			f43.Name = "ZLine";
			f43.SetAttrs("Width2,ColorBlack");

			//46: FILLRGN(Binary>0,1,0),ExtendLR,Brush#5000FFFF;
			FormulaData f46 = FILLRGN((f42 > ((0))) , ((1)) , ((0)));
			f46.SetAttrs("ExtendLR,Brush#5000FFFF");

			//47: FILLRGN(Binary<0,-1,0),ExtendLR,Brush#504169E1;
			FormulaData f47 = FILLRGN((f42 < ((0))) , ((-1)) , ((0)));
			f47.SetAttrs("ExtendLR,Brush#504169E1");

			return new FormulaPackage(new FormulaData[]{f42,f43,f46,f47});
		}

		public override string LongName { get { return "Binary Osc"; } }
		public override string Description { get { return ""; } }
	}
}
