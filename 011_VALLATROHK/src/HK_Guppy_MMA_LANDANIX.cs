/*
 * Builds an oscillator from closing prices and flags the bars where it crosses above its own N-bar
 * moving average. Run turns six fast-minus-slow EMA spreads into a weighted, twice-smoothed OST
 * series. From OST it derives sign and direction conditions, colored histogram flags, a zero line
 * and 34-bar bands, then packages the Event series as its result.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_Guppy_MMA_LANDANIX
	/// 穿越趨勢線 進場
	/// </summary>
	[UserCategory("HK")]
    public class HK_Guppy_MMA_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Sets the bar length of the OSTAvg moving average in Run; the constructor's AddParam
        /// registers a parameter under the same name.
        /// </summary>
        public double N;

    	public HK_Guppy_MMA_LANDANIX()
		{
			AddParam("N", "5", "2", "100");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// 超買超賣均線與掘金5陣
			var OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30);
			OS1.Name = "OS1";
			var OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35);
			OS2.Name = "OS2";
			var OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40);
			OS3.Name = "OS3";
			var OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45);
			OS4.Name = "OS4";
			var OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50);
			OS5.Name = "OS5";
			var OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60);
			OS6.Name = "OS6";
			// The weights 1 through 6 sum to 21, so dividing by 21 gives a weighted mean that
			// leans toward the slower spreads. For example, if all six spreads were 2, the sum is
			// 42 and the mean is 2. Two 2-bar MA passes then smooth the result.
			var OST = MA(MA((OS1 + OS2 * 2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2);
			OST.Name = "OST";

			// 條件區
			var Con1 = OST >= 0;
			Con1.Name = "Con1";
			var Con2 = OST < 0;
			Con2.Name = "Con2";
			// A bar where OST equals its previous value meets neither Con3 nor Con4, so all four
			// colored flags below are 0 on that bar.
			var Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";

			// 柱狀圖樣式區
			var BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
			var BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");

			// 趨勢線繪製區
			var OSTAvg = MA(OST, N);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("ColorBlue");
			var ZeroLine = (FormulaData)0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");  // 以這邊而言，我們希望零線等於零

			// 超買超賣邊界計算
			var UpperZone = MA(OST, 34) + 1.3185 * STD(OST, 34);
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("colorViolet");
			var LowerZone = MA(OST, 34) - 1.3185 * STD(OST, 34);
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("colorViolet");

			// 事件
			var Event = CROSS(OST, OSTAvg);
			Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event });
		}

    	public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
    }
}
