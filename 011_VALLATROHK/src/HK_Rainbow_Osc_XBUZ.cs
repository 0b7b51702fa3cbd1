/*
 * Computes an oscillator and returns one signal series from it. The oscillator is the close minus
 * the mean of ten repeatedly smoothed two-bar averages, times 100, divided by the range of the
 * last ten closes. An upper band UZ is built from that oscillator. The only output is the bar on
 * which UZ crosses it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Rainbow_Osc_XBUZ : FormulaBase
	{
		public HK_Rainbow_Osc_XBUZ()
		{
		}

		//変数の定義
		//パラメータの定義
		public override FormulaPackage Run(IDataProvider DP)
		{
			//変数の初期化
			//パラメータの取得
			//データプロバイダ設定（御変更厳禁）
			DataProvider = DP;

			//B := 100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10) / (HHV(C, 10) - LLV(C, 10)), COLORSTICK;
			FormulaData A1 = 100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10) / (HHV(C, 10) - LLV(C, 10));
			// Each smoothing layer is a two-bar MA of the layer before. For closes 10, 12 the
			// first layer is 11. The denominator is zero when all ten closes are equal.
			A1.Name = "B";
			A1.SetAttrs("Colorstick");

			//UZ := MA(B, 34) + 1.3185 * STD(B, 34), COLORVIOLET, LINETHICK2;
			FormulaData B = MA(A1, 34) + 1.3185 * STD(A1, 34);
			// If the last 34 values of B average 10 with a standard deviation of 4, UZ is 10 +
			// 1.3185 * 4 = 15.274.
			B.Name = "UZ";
			B.SetAttrs("width2,ColorViolet");

			//Event: CROSS(UZ, B);
			FormulaData result1 = CROSS(B, A1);
			// The band is passed first. The event therefore marks UZ crossing B, which is the
			// script's CROSS(UZ, B) written with the C# variable names.
			result1.Name = "Event";

			//出力データの指定

			return new FormulaPackage(new FormulaData[] {result1}, "");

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
