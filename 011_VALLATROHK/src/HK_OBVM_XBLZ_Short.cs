/*
 * Computes two OBV averages with periods N1 and N2 and bands from their max and min. It returns
 * one event: the fast average emaA crossing below the lower band LZ. It is the downward
 * counterpart of HK_OBVM_XALZ_Long, which tests a cross above the same band.
 */
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// ビッグデータOBVMの高低
	/// OBV
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_OBVM_XBLZ_Short : FormulaBase
	{
		public double BASE = 0d;
		public double N1 = 0d;
		public double N2 = 0d;
		
		public HK_OBVM_XBLZ_Short()
			: base()
		{
//*↑生成

			AddParam("Base", "21", "5", "1000", "", FormulaParamType.Integer);
			AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
			AddParam("N2", "15", "4", "200", "", FormulaParamType.Integer);


//*↓生成
		}


		/// <summary>
		/// Runメソッド
		/// </summary>
		/// <param name="DP">IDataProvider</param>
		/// <returns>FormulaPackage</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// The BASE field is not read in Run; Base appears only by name in this string.
			FormulaData obv = FML(DP, "OBV(Base)[OBV]");
			obv.Name = "A";

			FormulaData emaA = EMA(obv, N1);
			emaA.Name = "AA";
			emaA.SetAttrs("width2,ColorBlue");

			FormulaData emaB = EMA(obv,N2);
			emaB.Name = "AB";
			emaB.SetAttrs("Width2,ColorRed");

			FormulaData MA_MAX_OBV   = MAX(emaA,emaB);
			MA_MAX_OBV.Name = "MXOBV";


			FormulaData MA_MIN_OBV   = MIN(emaA,emaB);
			MA_MIN_OBV.Name = "MNOBV";

			FormulaData UZ2 = MA(MA_MAX_OBV, 30) + 1.3185*STD(MA_MAX_OBV, 30);
			UZ2.Name ="UZ";
			UZ2.SetAttrs("Width1,ColorBlack");

			// LZ sits 1.3185 deviations below the 30-bar mean of the smaller average. With a mean
			// of 40 and a deviation of 10, it is 26.815.
			FormulaData LZ2 = MA(MA_MIN_OBV, 30) - 1.3185*STD(MA_MIN_OBV, 30);
			LZ2.Name ="LZ";
			LZ2.SetAttrs("Width1,ColorBlack");

			// The event marks emaA crossing below LZ2. UZ2 is computed but not used in this event.
			FormulaData A2 = CROSSBELOW(emaA,LZ2);
			A2.Name = "Event";
			A2.SetAttrs("Width2,ColorOrange");

//*↓生成,ここまで

			return new FormulaPackage(new FormulaData[] { A2 }, "");
		}


		/// <summary>
		/// 数式名
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		/// <summary>
		/// 説明
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}



	}
}
