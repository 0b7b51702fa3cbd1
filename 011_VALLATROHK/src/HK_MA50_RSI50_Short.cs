/*
 * Repeats the three-test Signal scoring, the same as the long variant. It returns an event series
 * for the bearish side instead: bars where Signal falls to -1, meaning all three tests fail
 * together after at least one had passed.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_MA50_RSI50_Short : FormulaBase
	{
		public HK_MA50_RSI50_Short()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// 内部参数

			// 公共参数

			// 变量设置
			//96#: Con1:C > MA(C,50);
			FormulaData Con1 = (C > MA(C , ((50))));
			Con1.Name = "Con1";

			//97#: Con2:C > MA(C,200);
			FormulaData Con2 = (C > MA(C , ((200))));
			Con2.Name = "Con2";

			//98#: Con3:RSI(C,20) > 50;
			FormulaData Con3 = (RSI(C , ((20))) > ((50)));
			Con3.Name = "Con3";

			//99#: Long:Con1 = 1 AND Con2 = 1 AND Con3 = 1;
			FormulaData Long = ((Con1 == ((1))) & (Con2 == ((1))) & (Con3 == ((1))));
			Long.Name = "Long";

			//100#: Short:Con1 = 0 AND Con2 = 0 AND Con3 = 0;
			FormulaData Short = ((Con1 == ((0))) & (Con2 == ((0))) & (Con3 == ((0))));
			Short.Name = "Short";

			//123#: Signal:Long - Short,ColorStick;
			FormulaData Signal = ((Long) - (Short));
			Signal.Name = "Signal";
			Signal.SetAttrs("colorstick");

			//127#: Event:CROSS(-0.5,Signal);
			FormulaData Event = CROSS(((double)(-0.5)) , Signal);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[]{Event});
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
