/*
 * Divides the high-low range of the last N bars into eighths and draws it over those bars only.
 * The highest high and lowest low are computed, then kept only on the final N bars through a
 * BACKSET flag. Seven evenly spaced levels follow from that range. Colored fills lie between each
 * adjacent pair of levels, and value text is hidden for every level. Only HH, LL, the midline and
 * the eight fills are returned. The other levels serve as fill boundaries.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Range_in_Eighths : FormulaBase
	{
		public HK_Range_in_Eighths()
		{
			// N is an integer with default 100, within 10 to 1000. It sets both the lookback of
			// HHV/LLV and the number of trailing bars that BACKSET marks.
			AddParam("N", "100", "10", "1000", "", FormulaParamType.Integer);
		}
		//変数の定義
		public double N;
		//パラメータの定義
		public override FormulaPackage Run(IDataProvider DP)
		{
			//変数の初期化
			//パラメータの取得
			//データプロバイダ設定（御変更厳禁）
			DataProvider = DP;

			//A:=HHV(H,N);
			FormulaData A1 = HHV(H, N);
			A1.Name = "A";

			//B:=LLV(L,N);
			FormulaData B = LLV(L, N);
			B.Name = "B";

			//HH:BACKSET(ISLASTBAR,N)*A,WIDTH2,COLORBLUE;
			FormulaData HH = BACKSET(ISLASTBAR, N) * A1.LASTDATA;
			// BACKSET(ISLASTBAR, N) is 1 on the last N bars and 0 earlier. The product keeps the
			// high there and zeroes it before.
			HH.Name = "HH";
			HH.SetAttrs("Width2,ColorBlue");

			//LL:BACKSET(ISLASTBAR,N)*B,WIDTH2,COLORBLUE;
			FormulaData LL = BACKSET(ISLASTBAR, N) * B.LASTDATA;
			// LL uses the same mask, so HH, LL and every level derived from them are zero before
			// the final N bars.
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlue");

			//Height:HH-LL;
			FormulaData Height = HH - LL;
			// Example: HH=120 and LL=80 give a Height of 40. That puts A1 at 85, A4 at 100 and A7
			// at 115.
			Height.Name = "Height";

			//A1:LL+Height*0.125,WIDTH2,COLORGOLD;
			FormulaData B1 = LL + Height * 0.125;
			B1.Name = "A1";
			B1.SetAttrs("Width2,ColorGold");

			//A2:LL+Height*0.25,WIDTH2,COLORRED;
			FormulaData B2 = LL + Height * 0.25;
			B2.Name = "A2";
			B2.SetAttrs("Width2,ColorRed");

			//A3:LL+Height*0.375,WIDTH2,COLORGREEN;
			FormulaData B3 = LL + Height * 0.375;
			B3.Name = "A3";
			B3.SetAttrs("Width2,ColorGreen");

			//A4:LL+Height*0.5,WIDTH2,COLORBLUE;
			FormulaData B4 = LL + Height * 0.5;
			// The midline is the only intermediate level included in the returned package.
			B4.Name = "A4";
			B4.SetAttrs("Width2,ColorBlue");

			//A5:LL+Height*0.625,WIDTH2,COLORGREEN;
			FormulaData B5 = LL + Height * 0.625;
			B5.Name = "A5";
			B5.SetAttrs("Width2,ColorGreen");

			//A6:LL+Height*0.75,WIDTH2,COLORRED;
			FormulaData B6 = LL + Height * 0.75;
			B6.Name = "A6";
			B6.SetAttrs("Width2,ColorRed");

			//A7:LL+Height*0.875,WIDTH2,COLORGOLD;
			FormulaData B7 = LL + Height * 0.875;
			B7.Name = "A7";
			B7.SetAttrs("Width2,ColorGold");

			//FILLRGN(1,HH,A7),EXTENDLR,BRUSH#30FFD700;
			FormulaData result11 = FILLRGN(1, HH, B7);
			// Fills run from HH down to LL in adjacent pairs. The brushes mirror around the
			// midline, so each band above it matches the band at the same distance below.
			result11.SetAttrs("ExtendLR,Brush#30FFD700");

			//FILLRGN(1,A7,A6),EXTENDLR,BRUSH#15FF0000;
			FormulaData result12 = FILLRGN(1, B7, B6);
			result12.SetAttrs("ExtendLR,Brush#15FF0000");

			//FILLRGN(1,A6,A5),EXTENDLR,BRUSH#4098FB98;
			FormulaData result13 = FILLRGN(1, B6, B5);
			result13.SetAttrs("ExtendLR,Brush#4098FB98");

			//FILLRGN(1,A5,A4),EXTENDLR,BRUSH#2500FFFF;
			FormulaData result14 = FILLRGN(1, B5, B4);
			result14.SetAttrs("ExtendLR,Brush#2500FFFF");

			//FILLRGN(1,A4,A3),EXTENDLR,BRUSH#2500FFFF;
			FormulaData result15 = FILLRGN(1, B4, B3);
			result15.SetAttrs("ExtendLR,Brush#2500FFFF");

			//FILLRGN(1,A3,A2),EXTENDLR,BRUSH#4098FB98;
			FormulaData result16 = FILLRGN(1, B3, B2);
			result16.SetAttrs("ExtendLR,Brush#4098FB98");

			//FILLRGN(1,A2,A1),EXTENDLR,BRUSH#15FF0000;
			FormulaData result17 = FILLRGN(1, B2, B1);
			result17.SetAttrs("ExtendLR,Brush#15FF0000");

			//FILLRGN(1,A1,LL),EXTENDLR,BRUSH#30FFD700;
			FormulaData result18 = FILLRGN(1, B1, LL);
			// The last fill closes the bottom eighth, so the eight fills cover the whole span from
			// LL to HH.
			result18.SetAttrs("ExtendLR,Brush#30FFD700");

			//SETTEXTVISIBLE(HH,FALSE);
			SETTEXTVISIBLE(HH, false);

			//SETTEXTVISIBLE(LL,FALSE);
			SETTEXTVISIBLE(LL, false);

			//SETTEXTVISIBLE(A1,FALSE);
			SETTEXTVISIBLE(B1, false);

			//SETTEXTVISIBLE(A2,FALSE);
			SETTEXTVISIBLE(B2, false);

			//SETTEXTVISIBLE(A3,FALSE);
			SETTEXTVISIBLE(B3, false);

			//SETTEXTVISIBLE(A4,FALSE);
			SETTEXTVISIBLE(B4, false);

			//SETTEXTVISIBLE(A5,FALSE);
			SETTEXTVISIBLE(B5, false);

			//SETTEXTVISIBLE(A6,FALSE);
			SETTEXTVISIBLE(B6, false);

			//SETTEXTVISIBLE(A7,FALSE);
			SETTEXTVISIBLE(B7, false);

			//出力データの指定

			return new FormulaPackage(new FormulaData[] {HH, LL, B4, result11, result12, result13, result14, result15, result16, result17, result18}, "");

		}

		public override string LongName
		{
			get { return "Price"; }
		}

		public override string Description
		{
			get { return ""; }
		}



	}


}
