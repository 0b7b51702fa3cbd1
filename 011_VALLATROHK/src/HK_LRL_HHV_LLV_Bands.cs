/*
 * Builds a channel from linear-regression lines of the LBN-bar highest high (CH) and lowest low
 * (CL), both computed with N and X. It splits the channel into eighths. Each level is CL plus a
 * fixed fraction of CH minus CL. The eight fills run between adjacent levels from CH down to CL.
 * The brushes are mirrored about the midline C5.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_LRL_HHV_LLV_Bands : FormulaBase
	{
		public double LBN;
		public double N;
		public double X;

		public HK_LRL_HHV_LLV_Bands()
		{
			AddParam("LBN"  , "20"   , "0",  "100");
			AddParam("N"  , "20"   , "1",  "10000");
			AddParam("X"  , "0"   , "0",  "10000");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数
			double N_LBN = this.LBN;
			double N_N = this.N;
			double N_X = this.X;

			// 公共参数

			// 变量设置
			//140#: CH:LRL(HHV(H,LBN),N,X),Width2,ColorBlack;
			FormulaData f140 = LRL(HHV(H , N_LBN) , N_N , N_X);
			f140.Name = "CH";
			f140.SetAttrs("Width2,ColorBlack");

			//142#: CL:LRL(LLV(L,LBN),N,X),Width2,ColorBlack;
			FormulaData f142 = LRL(LLV(L , N_LBN) , N_N , N_X);
			f142.Name = "CL";
			f142.SetAttrs("Width2,ColorBlack");

			//150#: C87:(CH-CL)*.875+CL,ColorYellow;
			FormulaData f150 = ((((f140 - f142) * (((double)(0.875)))) + (f142)));
			f150.Name = "C87";
			f150.SetAttrs("ColorYellow");

			//151#: C75:(CH-CL)*.75+CL,ColorRed;
			FormulaData f151 = ((((f140 - f142) * (((double)(0.75)))) + (f142)));
			f151.Name = "C75";
			f151.SetAttrs("ColorRed");

			//152#: C62:(CH-CL)*.625+CL,ColorGreen;
			FormulaData f152 = ((((f140 - f142) * (((double)(0.625)))) + (f142)));
			f152.Name = "C62";
			f152.SetAttrs("ColorGreen");

			//153#: C5:(CH-CL)*.50+CL,Crossdot,ColorBlue;
			FormulaData f153 = ((((f140 - f142) * (((double)(0.5)))) + (f142)));
			f153.Name = "C5";
			f153.SetAttrs("Crossdot,ColorBlue");

			//154#: C37:(CH-CL)*.375+CL,ColorGreen;
			FormulaData f154 = ((((f140 - f142) * (((double)(0.375)))) + (f142)));
			f154.Name = "C37";
			f154.SetAttrs("ColorGreen");

			//155#: C25:(CH-CL)*.25+CL,ColorRed;
			FormulaData f155 = ((((f140 - f142) * (((double)(0.25)))) + (f142)));
			f155.Name = "C25";
			f155.SetAttrs("ColorRed");

			//156#: C12:(CH-CL)*.125+CL,ColorYellow;
			FormulaData f156 = ((((f140 - f142) * (((double)(0.125)))) + (f142)));
			f156.Name = "C12";
			f156.SetAttrs("ColorYellow");

			//157: FILLRGN(1,CH,C87),ExtendLR,Brush#35FFFF00;
			FormulaData f157 = FILLRGN(((1)) , f140 , f150);
			f157.SetAttrs("ExtendLR,Brush#35FFFF00");

			//158: FILLRGN(1,C87,C75),ExtendLR,Brush#15FF0000;
			FormulaData f158 = FILLRGN(((1)) , f150 , f151);
			f158.SetAttrs("ExtendLR,Brush#15FF0000");

			//159: FILLRGN(1,C75,C62),ExtendLR,Brush#6598FB98;
			FormulaData f159 = FILLRGN(((1)) , f151 , f152);
			f159.SetAttrs("ExtendLR,Brush#6598FB98");

			//160: FILLRGN(1,C62,C5),ExtendLR,Brush#3000FFFF;
			FormulaData f160 = FILLRGN(((1)) , f152 , f153);
			f160.SetAttrs("ExtendLR,Brush#3000FFFF");

			//161: FILLRGN(1,C5,C37),ExtendLR,Brush#3000FFFF;
			FormulaData f161 = FILLRGN(((1)) , f153 , f154);
			f161.SetAttrs("ExtendLR,Brush#3000FFFF");

			//162: FILLRGN(1,C37,C25),ExtendLR,Brush#6598FB98;
			FormulaData f162 = FILLRGN(((1)) , f154 , f155);
			f162.SetAttrs("ExtendLR,Brush#6598FB98");

			//163: FILLRGN(1,C25,C12),ExtendLR,Brush#15FF0000;
			FormulaData f163 = FILLRGN(((1)) , f155 , f156);
			f163.SetAttrs("ExtendLR,Brush#15FF0000");

			//164: FILLRGN(1,C12,CL),ExtendLR,Brush#35FFFF00;
			FormulaData f164 = FILLRGN(((1)) , f156 , f142);
			f164.SetAttrs("ExtendLR,Brush#35FFFF00");

			// Only CH, CL and C5 are returned as lines. The other seven eighth levels are seen
			// only as fill boundaries.
			return new FormulaPackage(new FormulaData[]{f140,f142,f153,f157,f158,f159,f160,f161,f162,f163,f164});
		}

		public override string LongName { get { return "Linear Regression Line"; } }
		public override string Description { get { return ""; } }
	}
}
