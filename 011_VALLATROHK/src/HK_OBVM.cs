/*
 * Charts an OBV oscillator. The OBV series named in a formula string is smoothed by two EMAs with
 * periods N1 and N2, and the gap between them is shaded by one of two fills, picked by which
 * average is higher. Bands are drawn above the larger and below the smaller of the two averages.
 * Only six series reach the package; the max and min series exist only to feed the bands.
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
	public class HK_OBVM : FormulaBase
	{
		public double BASE = 0d;
		public double N1 = 0d;
		public double N2 = 0d;
		
		public HK_OBVM()
			: base()
		{
//*↑生成

			AddParam("Base", "21", "5", "1000", "", FormulaParamType.Integer);
			AddParam("N1", "7", "3", "100", "", FormulaParamType.Integer);
			AddParam("N2", "10", "4", "200", "", FormulaParamType.Integer);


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

			// Run never reads BASE; Base appears only by name inside this formula string.
			FormulaData obv = FML(DP, "OBV(Base)[OBV]");
			obv.Name = "A";

			FormulaData emaA = EMA(obv, N1);
			emaA.Name = "AA";
			emaA.SetAttrs("width2,ColorBlue");

			FormulaData emaB = EMA(obv,N2);
			emaB.Name = "AB";
			emaB.SetAttrs("Width2,ColorRed");

			FormulaData rbu = FILLRGN(emaA>emaB,emaA,emaB);
			rbu.SetAttrs("ExtendLR,Brush#250000FF");

			// When emaA equals emaB, neither this condition nor the previous one holds.
			FormulaData rbd = FILLRGN(emaB>emaA,emaA,emaB);
			rbd.SetAttrs("ExtendLR,Brush#25FF0000");

			FormulaData MA_MAX_OBV   = MAX(emaA,emaB);
			MA_MAX_OBV.Name = "MXOBV";


			FormulaData MA_MIN_OBV   = MIN(emaA,emaB);
			MA_MIN_OBV.Name = "MNOBV";

			// Example: if MXOBV has a 30-bar mean of 100 and a deviation of 20, UZ is 100 +
			// 1.3185*20 = 126.37.
			FormulaData UZ2 = MA(MA_MAX_OBV, 30) + 1.3185*STD(MA_MAX_OBV, 30);
			UZ2.Name ="UZ";
			UZ2.SetAttrs("Width1,ColorBlack");

			FormulaData LZ2 = MA(MA_MIN_OBV, 30) - 1.3185*STD(MA_MIN_OBV, 30);
			LZ2.Name ="LZ";
			LZ2.SetAttrs("Width1,ColorBlack");

//*↓生成,ここまで

			return new FormulaPackage(new FormulaData[] { emaA, emaB, rbu, rbd, UZ2,LZ2}, "");
		}


		/// <summary>
		/// 数式名
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Osc";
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
