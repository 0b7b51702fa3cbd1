/*
 * Projects two levels for each bar from the previous bar only. A weighted sum of that bar's high,
 * low and close is chosen by whether it closed below, above or at its open. Its low and its high
 * are then subtracted from that sum.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Range_Bands : FormulaBase
	{
		public HK_Range_Bands()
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

			//R:=IF(CLOSE<OPEN,(HIGH+2*LOW+CLOSE)/2,IF(CLOSE>OPEN,(2*HIGH+LOW+CLOSE)/2,(HIGH+LOW+2*CLOSE)/2));
			FormulaData A1 = IF(CLOSE < OPEN, (HIGH + 2 * LOW + CLOSE) / 2, IF(CLOSE > OPEN, (2 * HIGH + LOW + CLOSE) / 2, (HIGH + LOW + 2 * CLOSE) / 2));
			// Example: a prior bar with H=12, L=8, O=9, C=11 closed above its open. That gives R =
			// (24+8+11)/2 = 21.5, so UpperPr is 13.5 and LowerPr is 9.5.
			A1.Name = "total";

			//UpperPr:REF(R,1)-REF(LOW,1), WIDTH2,COLORBROWN;
			FormulaData result1 = REF(A1, 1) - REF(LOW, 1);
			// Both terms are shifted back one bar, so each bar's values come from completed data.
			result1.Name = "UpperPr";
			result1.SetAttrs("Width2,ColorBrown");

			//LowerPr:REF(R,1)-REF(HIGH,1), WIDTH2,COLORBROWN;
			FormulaData result2 = REF(A1, 1) - REF(HIGH, 1);
			result2.Name = "LowerPr";
			result2.SetAttrs("Width2,ColorBrown");

			//出力データの指定

			return new FormulaPackage(new FormulaData[] {result1, result2}, "");

		}

		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}



	}


}
