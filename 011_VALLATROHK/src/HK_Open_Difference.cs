/*
 * Charts an oscillator of bar-open gaps. Each bar's open minus the previous close is scanned over
 * N1 bars, and the size of the lowest gap is subtracted from the size of the highest. The result
 * is shaded above and below zero and given bands, and a constant zero series with its own
 * attributes is appended last.
 */
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// 買い圧力と売り圧力の差の最適値
	/// Open
	/// Open
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Open_Difference : FormulaBase
	{
		public double N1 = 0d;
		
		public HK_Open_Difference()
			: base()
		{
//*↑生成

			AddParam("N1", "15", "0", "100", "", FormulaParamType.Integer);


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

			// Example with N1 = 3 and gaps 2, -5, 1: HHV is 2 and LLV is -5, so A1 = 2 - 5 = -3.
			// With gaps 1, 2, 3, A1 = 3 - 1 = 2.
			FormulaData A1 = ABS(HHV(O - REF(C,1),N1)) - ABS(LLV(O - REF(C,1),N1));
			A1.Name = "A";
			A1.SetAttrs("Width2,ColorBlue");

			// Positive and negative A1 get separate fills against zero; when A1 is exactly 0,
			// neither condition holds.
			FormulaData rbu = FILLRGN(A1 > 0,A1,0);
			rbu.Name = "RibUp3";
			rbu.SetAttrs("ExtendLR,Brush#3000FFFF");

			FormulaData rbd = FILLRGN(A1 < 0,A1,0);
			rbd.Name = "RibDn3";
			rbd.SetAttrs("ExtendLR,Brush#504169E1");

			// Unlike the OBV files, the bands here are built on A1 itself rather than on a max or
			// min series.
			FormulaData UZ2 = MA(A1, 30) + 1.3185*STD(A1, 30);
			UZ2.Name ="UZ";
			UZ2.SetAttrs("Width2,ColorViolet");

			FormulaData LZ2 = MA(A1, 30) - 1.3185*STD(A1, 30);
			LZ2.Name ="LZ";
			LZ2.SetAttrs("Width2,ColorViolet");


			// This series holds the constant 0 and is placed last in the package.
			FormulaData HighSpeed = 0;
			HighSpeed.SetAttrs("HighSpeed,ColorBlack");


//*↓生成,ここまで

			return new FormulaPackage(new FormulaData[] { A1, rbu,rbd,UZ2,LZ2,HighSpeed}, "");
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
