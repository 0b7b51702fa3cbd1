/*
 * Plots an oscillator on the midpoint of open and close. data1 is split by its sign and by whether
 * it rose or fell from the last bar into four histogram series, each filled to zero in its own
 * colour. data2 is drawn as a line. Upper and Lower band a 34-bar EMA of the EMA difference by
 * 1.3185 standard deviations.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_MACD : FormulaBase
	{
		public double LENGTH1;
		public double LENGTH2;
		public double LENGTH3;

		public HK_MACD()
		{
			AddParam("Length1", "12", "0", "100", "", FormulaParamType.Double);
			AddParam("Length2", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Length3", "9", "0", "100", "", FormulaParamType.Double);

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

//***** 數據來源及設置 *****

//價格
FormulaData Price=(O+C)/2.0;    							Price.Name="Price";

//MACD
FormulaData data1=EMA(Price,LENGTH1)-MA(Price,LENGTH2);								data1.Name="data1";
// data1 subtracts a simple MA of length LENGTH2, while data2, Upper and Lower use
// EMA(Price,LENGTH1)-EMA(Price,LENGTH2); data1 itself is not returned, only its four split copies.
FormulaData data2=EMA(EMA(Price,LENGTH1)-EMA(Price,LENGTH2),LENGTH3); 				data2.Name="data2";data2.SetAttrs("colorBlue");

//條件設定
FormulaData Con1=data1>=0;   								Con1.Name="Con1";
FormulaData Con2=data1<0;    								Con2.Name="Con2";
// Con3 and Con4 are strict, so on a bar where data1 equals its previous value neither holds and
// all four histogram series are 0.
FormulaData Con3=data1>REF(data1,1);    						Con3.Name="Con3";
FormulaData Con4=data1<REF(data1,1); 							Con4.Name="Con4";

//MACD數值顯示
FormulaData Bull_Rise=IF((Con1 & Con3),data1,0); 					Bull_Rise.Name="BullRise";Bull_Rise.SetAttrs("Width2,ColorLime");
// At most one of the four is non-zero on a bar: data1=0.5 after 0.3 gives Bull_Rise=0.5 and the
// other three 0.
FormulaData Bull_Fall=IF((Con1 & Con4),data1,0); 					Bull_Fall.Name="BullFall";Bull_Fall.SetAttrs("Width2,ColorGreen");
FormulaData Bear_Fall=IF((Con2 & Con4),data1,0);					Bear_Fall.Name="BearFall";Bear_Fall.SetAttrs("Width2,ColorDarkRed");
FormulaData Bear_Rise=IF((Con2 & Con3),data1,0);					Bear_Rise.Name="BearRise";Bear_Rise.SetAttrs("Width2,ColorRed");
//通道指數顯示
FormulaData Upper=EMA(EMA(Price,LENGTH1) -EMA(Price,LENGTH2),34)+1.3185*STD(EMA(Price,LENGTH1)-EMA(Price,LENGTH2),34);	Upper.Name="Upper";Upper.SetAttrs("Width2,colorViolet");
// Upper and Lower share the same centre and 34-bar deviation, so the band is symmetric about that
// centre.
FormulaData Lower=EMA(EMA(Price,LENGTH1) -EMA(Price,LENGTH2),34)-1.3185*STD(EMA(Price,LENGTH1)-EMA(Price,LENGTH2),34);	Lower.Name="Lower";Lower.SetAttrs("Width2,ColorViolet");
//MACD Pattern
FormulaData BB1=FILLRGN(1,Bull_Rise ,0);  					BB1.SetAttrs("Brush#5000FF00");
// Each series is filled to zero on every bar, and only the one non-zero series encloses any area,
// so the histogram takes its colour bar by bar.
FormulaData BB2=FILLRGN(1,Bull_Fall ,0);  					BB2.SetAttrs("Brush#50006400");
FormulaData BB3=FILLRGN(1,Bear_Rise ,0);  					BB3.SetAttrs("Brush#50FF0000");
FormulaData BB4=FILLRGN(1,Bear_Fall ,0);  					BB4.SetAttrs("Brush#508B0000");

return new FormulaPackage(new 
        FormulaData[] {data2,Bull_Rise,Bull_Fall,Bear_Fall,Bear_Rise,Upper,Lower,BB1,BB2,BB3,BB4}, "");

		}
		public override string LongName
		{
			get
			{
				// Short name for this formula; Description stays empty.
				return "Osc";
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
