/*
 * Reduces the OST oscillator to a single event series. The four segment conditions become 0/1
 * flags, and the output marks bars where the flag for a negative, falling OST switches on. OST and
 * its condition tests are built as in HK_Guppy_MMA, except that the flags hold 1 instead of OST.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_MMA_BearFall : FormulaBase
	{
		//定义参数：
		public double N;
		
		//构造函数必须要留着
		public HK_Guppy_MMA_BearFall()
		{
			AddParam("N", "5", "2", "100", "");
		}

		//必须实现的函数
		public override FormulaPackage Run(IDataProvider DP)
		{
			//不能丢掉这一句：
			this.DataProvider = DP;

			//输入公式
			FormulaData OS1=  EMA(CLOSE,3) - EMA(CLOSE,30); OS1.Name = "OS1";
			FormulaData OS2=  EMA(CLOSE,5) - EMA(CLOSE,35); OS2.Name = "OS2";
			FormulaData OS3=  EMA(CLOSE,8) - EMA(CLOSE,40); OS3.Name = "OS3";
			FormulaData OS4=  EMA(CLOSE,10) - EMA(CLOSE,45); OS4.Name = "OS4";
			FormulaData OS5=  EMA(CLOSE,12) - EMA(CLOSE,50); OS5.Name = "OS5";
			FormulaData OS6=  EMA(CLOSE,15) - EMA(CLOSE,60); OS6.Name = "OS6";

			FormulaData OST = MA( MA( (OS1+ OS2*2 +OS3 *3 +OS4 *4 +OS5 *5 +OS6 *6) /21 ,2),2);OST.Name = "OST";
			FormulaData Con1 = OST >=0 ;Con1.Name = "Con1";
			FormulaData Con2 = OST <0;Con2.Name = "Con2";
			FormulaData Con3 = OST > REF(OST , 1);Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST , 1);Con4.Name = "Con4";

			FormulaData BullRise =  IF(Con1 & Con3, 1, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
			FormulaData BullFall =  IF(Con1 & Con4, 1 , 0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
			// BearFall is 1 only when OST is below 0 and lower than on the previous bar. An
			// unchanged OST leaves it 0.
			FormulaData BearFall =  IF(Con2 & Con4, 1, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
			FormulaData BearRise =  IF(Con2 & Con3, 1, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");

			FormulaData OSTAvg = MA( OST, N); OSTAvg.Name = "OSTAvg";OSTAvg.SetAttrs("ColorBlue");
			FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine";ZeroLine.SetAttrs("ColorBlack");
			FormulaData UpperZone = MA( OST, 34)+ 1.3185* STD(OST,34);UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("colorViolet");
			FormulaData LowerZone = MA( OST, 34)- 1.3185* STD(OST,34);LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("colorViolet");

// The flag is only ever 0 or 1, so crossing 0.5 happens on the bar it steps from 0 to 1. A run of
// falling negative bars therefore gives one event, at its first bar.
FormulaData Target = CROSS(BearFall,0.5);Target.Name = "Event";

			//输出数据
			return new FormulaPackage(new FormulaData[] {Target} , "");
		}

		//以下写的东西不需要改
		public override string LongName
		{
			// Matches the Name given to Target above.
			get { return "Event"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
