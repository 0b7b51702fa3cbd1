/*
 * Draws four EMAs of the close with lengths P1 to P4 and shades the band between each neighbouring
 * pair, coloured by which of the two lies on top. Run reads the parameter fields once DataProvider
 * is set and returns the four lines and six fills in one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_TradeView : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_EMA_TradeView()
		{
			AddParam("P1", "8", "2", "100", "", FormulaParamType.Double);
			AddParam("P2", "9", "3", "100", "", FormulaParamType.Double);
			AddParam("P3", "24", "10", "100", "", FormulaParamType.Double);
			AddParam("P4", "50", "30", "200", "", FormulaParamType.Double);

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come before CLOSE is read below.
			DataProvider=DP;

//歷史數據引用並定義
FormulaData MA1=EMA(CLOSE,P1);		MA1.Name="MA1";			MA1.SetAttrs("width3,ColorBlue");
FormulaData MA2=EMA(CLOSE,P2);		MA2.Name="MA2";			MA2.SetAttrs("width3,ColorRed");
FormulaData MA3=EMA(CLOSE,P3);		MA3.Name="MA3";			MA3.SetAttrs("width3,ColorRed");
FormulaData MA4=EMA(CLOSE,P4);		MA4.Name="MA4";			MA4.SetAttrs("width4,ColorBlack");

//除去文本，然保留折線
SETTEXTVISIBLE(MA1,false);
SETTEXTVISIBLE(MA2,false);
SETTEXTVISIBLE(MA3,false);
SETTEXTVISIBLE(MA4,false);

//通道顯示設置
FormulaData BB1=FILLRGN(MA1>MA2 ,MA1,MA2);		BB1.SetAttrs("ExtendLR,Brush#FF0000FF");
// The two fills of each pair use opposite strict tests, so one brush shows per bar and none on a
// bar where the two EMAs are equal.
FormulaData BB2=FILLRGN(MA1<MA2 ,MA2,MA1);    	BB2.SetAttrs("ExtendLR,Brush#FFFF0000");
FormulaData BB3=FILLRGN(MA2>MA3 ,MA2,MA3);		BB3.SetAttrs("ExtendLR,Brush#400000FF");
FormulaData BB4=FILLRGN(MA2<MA3 ,MA3,MA2);		BB4.SetAttrs("ExtendLR,Brush#25FF0000");
FormulaData BB5=FILLRGN(MA3>MA4 ,MA3,MA4);		BB5.SetAttrs("ExtendLR,Brush#200000FF");
FormulaData BB6=FILLRGN(MA3<MA4 ,MA4,MA3);    	BB6.SetAttrs("ExtendLR,Brush#159932CC");

//結果數據返回
return new FormulaPackage(new 
        FormulaData[] {MA1,MA2,MA3,MA4,BB1,BB2,BB3,BB4,BB5,BB6}, "");


		}
		public override string LongName
		{
			get
			{
				// Short name for this formula; Description stays empty.
				return "MAs";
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
