/*
 * Flags bars where a breadth score turns down through its own 3-bar average. Ten percentage gaps
 * between the close and averages of 6 to 60 bars become 0/1 flags. These are summed and scaled to
 * 0–100, then smoothed. Only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
// 《Windows軟體-20：甜蜜蜜、DT線、HK系統》52-時間迷霧(公式指標)★下跌波段研判★
// hk_Oracle_Bands
//【說明】
//其一是如果BIAS跌破50（即行情朝向下跌波段進行），
//而下跌波段的模式
//再搭配「雙均線研究系統」中的時間迷霧研判即可實施下跌波段之操作。  
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_6_Thru_60_XBS : FormulaBase
	{
        public HK_Oracle_Bands_Bias_6_Thru_60_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so that every CLOSE and MA expression below is computed against the bars
			// of this provider.
			this.DataProvider = DP;
			// This is the percentage gap of the close from its 6-bar average, for example close
			// 104 over average 100 gives 4. Each later line adds 6 to the period up to 60, while
			// the name grows by 5.
			FormulaData BIAS5 = (CLOSE-MA(CLOSE,6))/MA(CLOSE,6)*100;BIAS5.Name = "BIAS5";
			FormulaData BIAS10 = (CLOSE-MA(CLOSE,12))/MA(CLOSE,12)*100;BIAS10.Name = "BIAS10";
			FormulaData BIAS15 = (CLOSE-MA(CLOSE,18))/MA(CLOSE,18)*100;BIAS15.Name = "BIAS15";
			FormulaData BIAS20 = (CLOSE-MA(CLOSE,24))/MA(CLOSE,24)*100;BIAS20.Name = "BIAS20";
			FormulaData BIAS25 = (CLOSE-MA(CLOSE,30))/MA(CLOSE,30)*100;BIAS25.Name = "BIAS25";
			FormulaData BIAS30 = (CLOSE-MA(CLOSE,36))/MA(CLOSE,36)*100;BIAS30.Name = "BIAS30";
			FormulaData BIAS35 = (CLOSE-MA(CLOSE,42))/MA(CLOSE,42)*100;BIAS35.Name = "BIAS35";
			FormulaData BIAS40 = (CLOSE-MA(CLOSE,48))/MA(CLOSE,48)*100;BIAS40.Name = "BIAS40";
			FormulaData BIAS45 = (CLOSE-MA(CLOSE,54))/MA(CLOSE,54)*100;BIAS45.Name = "BIAS45";
			FormulaData BIAS50 = (CLOSE-MA(CLOSE,60))/MA(CLOSE,60)*100;BIAS50.Name = "BIAS50";
			// The test is greater or equal, so a close equal to its average still counts toward
			// the score.
			FormulaData A5   = FormulaBase.IF(BIAS5>=0,1,0);A5.Name = "A5";
			FormulaData A10  = FormulaBase.IF(BIAS10>=0,1,0);A10.Name = "A10";
			FormulaData A15  = FormulaBase.IF(BIAS15>=0,1,0);A15.Name = "A15";
			FormulaData A20  = FormulaBase.IF(BIAS20>=0,1,0);A20.Name = "A20";

			
			FormulaData A25  = FormulaBase.IF(BIAS25>=0,1,0);A25.Name = "A25";
			FormulaData A30  = FormulaBase.IF(BIAS30>=0,1,0);A30.Name = "A30";
			FormulaData A35  = FormulaBase.IF(BIAS35>=0,1,0);A35.Name = "A35";
			FormulaData A40  = FormulaBase.IF(BIAS40>=0,1,0);A40.Name = "A40";
			FormulaData A45  = FormulaBase.IF(BIAS45>=0,1,0);A45.Name = "A45";
			FormulaData A50  = FormulaBase.IF(BIAS50>=0,1,0);A50.Name = "A50";
			// Summing ten flags and multiplying by 10 gives a score from 0 to 100, for example 8
			// flags set give 80.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total";Total.SetAttrs("width2,ColorBlack");
			// This is a three-bar smoothing of the score and serves as the line Total is compared
			// against.
			FormulaData TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
			// For example, Total at 80, 80, 80 and then 70 gives TotalA 76.7 with Total below it.
			// So losing one average under the close can fire the event.
			FormulaData Event = CROSSBELOW(Total,TotalA);Event.Name = "Event";Event.SetAttrs("ColorRed");
			return new FormulaPackage(new[]
			{
				Event
			}, "");
		}

		/// <summary>
		/// Matches the name given to the returned series.
		/// </summary>
		public override string LongName
		{
            get
            {
                return "Event";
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
