/*
 * Flags bars that make a new 7-bar low while a 2-period RSI is under 10 (Sys = -1). It also flags
 * bars that make a new 7-bar high while that RSI is over 90 (Sys = 1). Sys is 0 otherwise. Sys
 * drives two fills, one spanning 0 to 1 and one spanning -1 to 0.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Low_7_H_7 : FormulaBase
	{
		public HK_Low_7_H_7()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数

			// 公共参数

			// 变量设置
			//111#: Con1L:=L<REF(LLV(L,7),1);
			FormulaData f111 = (L < REF(LLV(L , ((7))) , ((1))));
			f111.Name = "Con1L";

			//112#: Con1H:=H>REF(HHV(H,7),1);
			FormulaData f112 = (H > REF(HHV(H , ((7))) , ((1))));
			f112.Name = "Con1H";

			//113#: Con2RSL:=FML("RSI(2)[RSI]")<10;
			FormulaData f113 = (FML(DP , "RSI(2)[RSI]") < ((10)));
			f113.Name = "Con2RSL";

			//114#: Con2RSH:=FML("RSI(2)[RSI]")>90;
			FormulaData f114 = (FML(DP , "RSI(2)[RSI]") > ((90)));
			f114.Name = "Con2RSH";

			//115#: Sys:IF(Con1L AND Con2RSL,-1,IF(Con1H AND Con2RSH,1,0)),Width2,ColorBlack;
			FormulaData f115 = IF((f111 & f113) , ((-1)) , IF((f112 & f114) , ((1)) , ((0))));
			f115.Name = "Sys";
			f115.SetAttrs("Width2,ColorBlack");

			//118#: PlotUp2:FILLRGN(Sys>0,0,1),ExtendLR,Brush#40006400;
			FormulaData f118 = FILLRGN((f115 > ((0))) , ((0)) , ((1)));
			f118.Name = "PlotUp2";
			f118.SetAttrs("ExtendLR,Brush#40006400");

			//119#: PlotDn2:FILLRGN(Sys<0,-1,0),ExtendLR,Brush#408B008B;
			FormulaData f119 = FILLRGN((f115 < ((0))) , ((-1)) , ((0)));
			f119.Name = "PlotDn2";
			f119.SetAttrs("ExtendLR,Brush#408B008B");

			return new FormulaPackage(new FormulaData[]{f115,f118,f119});
		}

		public override string LongName { get { return "Binary"; } }
		public override string Description { get { return ""; } }
	}
}
