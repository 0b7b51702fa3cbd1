using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Trend score from the ordering of four averages: close and open over N1 and over N2.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Rank_OC : FormulaBase
	{
		public HK_Rank_OC()
		{
			// N2 starts at 8 and N1 at 4 at most 100, but nothing forces N2 greater than N1.
			AddParam("N1", "4", "4", "100", "", FormulaParamType.Integer);
			AddParam("N2", "8", "8", "200", "", FormulaParamType.Integer);
		}
		//変数の定義
		public double N1;
		public double N2;
		//パラメータの定義
		public override FormulaPackage Run(IDataProvider DP)
		{
			//変数の初期化
			//パラメータの取得
			//データプロバイダ設定（御変更厳禁）
			DataProvider = DP;

			//SMA1 := MA(CLOSE, N1);
			FormulaData A1 = MA(CLOSE, N1);
			A1.Name = "SMA1";

			//SMA2 := MA(OPEN, N1);
			FormulaData B1 = MA(OPEN, N1);
			B1.Name = "SMA2";

			//SMA3 := MA(CLOSE, N2);
			FormulaData C1 = MA(CLOSE, N2);
			C1.Name = "SMA3";

			//SMA4 := MA(OPEN, N2);
			FormulaData D1 = MA(OPEN, N2);
			D1.Name = "SMA4";

			//P5 := IF(SMA1>SMA2 AND SMA2>SMA3 AND SMA3>SMA4,5,0),COLORGREEN,WIDTH2,POINTDOT;
			FormulaData E1 = IF(A1 > B1 & B1 > C1 & C1 > D1, 5, 0);
			// Each of the 24 possible orderings of the four averages is meant to map to one score
			// from -5 to +5; the all-descending order scores +5 and the all-ascending order scores
			// -5.
			E1.Name = "P5";
			E1.SetAttrs("Width2,PointDot,ColorGreen");

			//Con4A := IF(SMA1>SMA2 AND SMA2>SMA4 AND SMA4>SMA3,4,0);
			FormulaData A2 = IF(A1 > B1 & B1 > D1 & D1 > C1, 4, 0);
			A2.Name = "Con4A";

			//Con4B := IF(SMA1>SMA3 AND SMA3>SMA2 AND SMA2>SMA4,4,0);
			FormulaData B2 = IF(A1 > C1 & C1 > B1 & B1 > D1, 4, 0);
			B2.Name = "Con4B";

			//Con4C := IF(SMA2>SMA1 AND SMA1>SMA3 AND SMA3>SMA4,4,0);
			FormulaData C2 = IF(B1 > A1 & A1 > C1 & C1 > D1, 4, 0);
			C2.Name = "Con4C";

			//P4 := Con4A+Con4B+Con4C,COLORGREEN,WIDTH2,POINTDOT;
			FormulaData E2 = A2 + B2 + C2;
			E2.Name = "P4";
			E2.SetAttrs("Width2,PointDot,ColorGreen");

			//P3 := IF(SMA2>SMA1 AND SMA1>SMA4 AND SMA4>SMA3,3,0),COLORGREEN,WIDTH2,POINTDOT;
			FormulaData E3 = IF(B1 > A1 & A1 > D1 & D1 > C1, 3, 0);
			E3.Name = "P3";
			E3.SetAttrs("Width2,PointDot,ColorGreen");

			//Con2A := IF(SMA1>SMA3 AND SMA3>SMA4 AND SMA4>SMA2,2,0);
			FormulaData A3 = IF(A1 > C1 & C1 > D1 & D1 > B1, 2, 0);
			A3.Name = "Con2A";

			//Con2B := IF(SMA1>SMA4 AND SMA4>SMA2 AND SMA2>SMA3,2,0);
			FormulaData B3 = IF(A1 > D1 & D1 > B1 & B1 > C1, 2, 0);
			B3.Name = "Con2B";

			//Con2C := IF(SMA2>SMA3 AND SMA3>SMA1 AND SMA1>SMA4,2,0);
			FormulaData C3 = IF(B1 > C1 & C1 > A1 & A1 > D1, 2, 0);
			C3.Name = "Con2C";

			//Con2D := IF(SMA3>SMA1 AND SMA1>SMA2 AND SMA2>SMA4,2,0);
			FormulaData D3 = IF(C1 > A1 & A1 > B1 & B1 > D1, 2, 0);
			D3.Name = "Con2D";

			//P2 := Con2A+Con2B+Con2C+Con2D,COLORGREEN,WIDTH2,POINTDOT;
			FormulaData E4 = A3 + B3 + C3 + D3;
			E4.Name = "P2";
			E4.SetAttrs("Width2,PointDot,ColorGreen");

			//Con1A := IF(SMA1>SMA4 AND SMA4>SMA3 AND SMA3>SMA2,1,0);
			FormulaData A4 = IF(A1 > D1 & D1 > C1 & C1 > B1, 1, 0);
			A4.Name = "Con1A";

			//Con1B := IF(SMA3>SMA2 AND SMA2>SMA1 AND SMA1>SMA4,1,0);
			FormulaData B4 = IF(C1 > B1 & B1 > A1 & A1 > D1, 1, 0);
			B4.Name = "Con1B";

			//P1 := Con1A+Con1B,COLORGREEN,WIDTH2,POINTDOT;
			FormulaData E5 = A4 + B4;
			E5.Name = "P1";
			E5.SetAttrs("Width2,PointDot,ColorGreen");

			//M5 := IF(SMA4>SMA3 AND SMA3>SMA2 AND SMA2>SMA1,-5,0),COLORRED,WIDTH2,POINTDOT;
			FormulaData E6 = IF(D1 > C1 & C1 > B1 & B1 > A1, -5, 0);
			E6.Name = "M5";
			E6.SetAttrs("Width2,PointDot,ColorRed");

			//ConM4A := IF(SMA3>SMA4 AND SMA4>SMA2 AND SMA2>SMA1,-4,0);
			FormulaData A5 = IF(C1 > D1 & D1 > B1 & B1 > A1, -4, 0);
			A5.Name = "ConM4A";

			//ConM4B := IF(SMA4>SMA2 AND SMA2>SMA3 AND SMA3>SMA1,-4,0);
			FormulaData B5 = IF(D1 > B1 & B1 > C1 & C1 > A1, -4, 0);
			B5.Name = "ConM4B";

			//ConM4C := IF(SMA4>SMA3 AND SMA3>SMA1 AND SMA1>SMA2,-4,0);
			FormulaData C4 = IF(D1 > C1 & C1 > A1 & A1 > B1, -4, 0);
			C4.Name = "ConM4C";

			//M4 := ConM4A+ConM4B+ConM4C,COLORRED,WIDTH2,POINTDOT;
			FormulaData E7 = A5 + B5 + C4;
			E7.Name = "M4";
			E7.SetAttrs("Width2,PointDot,ColorRed");

			//M3 := IF(SMA3>SMA4 AND SMA4>SMA1 AND SMA1>SMA2,-3,0),COLORRED,WIDTH2,POINTDOT;
			FormulaData E8 = IF(C1 > D1 & D1 > A1 & A1 > B1, -3, 0);
			E8.Name = "M3";
			E8.SetAttrs("Width2,PointDot,ColorRed");

			//ConM2A := IF(SMA2>SMA4 AND SMA4>SMA3 AND SMA3>SMA1,-2,0);
			FormulaData A6 = IF(B1 > D1 & D1 > C1 & C1 > A1, -2, 0);
			A6.Name = "ConM2A";

			//ConM2B := IF(SMA3>SMA2 AND SMA2>SMA4 AND SMA4>SMA1,-2,0);
			FormulaData B6 = IF(C1 > B1 & B1 > D1 & D1 > A1, -2, 0);
			B6.Name = "ConM2B";

			//ConM2C := IF(SMA4>SMA1 AND SMA1>SMA3 AND SMA3>SMA2,-2,0);
			FormulaData C5 = IF(D1 > A1 & A1 > C1 & C1 > B1, -2, 0);
			C5.Name = "ConM2C";

			//ConM2D := IF(SMA4>SMA2 AND SMA2>SMA1 AND SMA1>SMA3,-2,0);
			FormulaData D4 = IF(D1 > B1 & B1 > A1 & A1 > C1, -2, 0);
			D4.Name = "ConM2D";

			//M2 := ConM2A+ConM2B+ConM2C+ConM2D,COLORRED,WIDTH2,POINTDOT;
			FormulaData E9 = A6 + B6 + C5 + D4;
			E9.Name = "M2";
			E9.SetAttrs("Width2,PointDot,ColorRed");

			//ConM1A := IF(SMA2>SMA3 AND SMA3>SMA4 AND SMA4>SMA1,-1,0);
			FormulaData A7 = IF(B1 > C1 & C1 > D1 & D1 > A1, -1, 0);
			A7.Name = "ConM1A";

			//ConM1B := IF(SMA4>SMA1 AND SMA1>SMA2 AND SMA2>SMA3,-1,0);
			FormulaData B7 = IF(D1 > A1 & A1 > B1 & B1 > C1, -1, 0);
			B7.Name = "ConM1B";

			//M1 := ConM1A+ConM1B,COLORRED,WIDTH2,POINTDOT;
			FormulaData E10 = A7 + B7;
			E10.Name = "M1";
			E10.SetAttrs("Width2,PointDot,ColorRed");

			//Total := P5+P4+P3+P2+P1+M5+M4+M3+M2+M1,COLORBLACK;
			FormulaData result11 = E1 + E2 + E3 + E4 + E5 + E6 + E7 + E8 + E9 + E10;
			result11.Name = "Total";
			result11.SetAttrs("ColorBlack");

			//PlotUp1: FILLRGN(P1>0,0,1), EXTENDLR, BRUSH#80ADFF2F;
			FormulaData result12 = FILLRGN(E5 > 0, 0, 1);
			result12.Name = "PlotUp1";
			result12.SetAttrs("ExtendLR,Brush#80ADFF2F");

			//PlotUp2: FILLRGN(P2>0,0,2), EXTENDLR, BRUSH#8000FF7F;
			FormulaData result13 = FILLRGN(E4 > 0, 0, 2);
			result13.Name = "PlotUp2";
			result13.SetAttrs("ExtendLR,Brush#8000FF7F");

			//PlotUp3: FILLRGN(P3>0,0,3), EXTENDLR, BRUSH#8000FF00;
			FormulaData result14 = FILLRGN(E3 > 0, 0, 3);
			result14.Name = "PlotUp3";
			result14.SetAttrs("ExtendLR,Brush#8000FF00");

			//PlotUp4: FILLRGN(P4>0,0,4), EXTENDLR, BRUSH#803CB371;
			FormulaData result15 = FILLRGN(E2 > 0, 0, 4);
			result15.Name = "PlotUp4";
			result15.SetAttrs("ExtendLR,Brush#803CB371");

			//PlotUp5: FILLRGN(P5>0,0,5), EXTENDLR, BRUSH#80006400;
			FormulaData result16 = FILLRGN(E1 > 0, 0, 5);
			result16.Name = "PlotUp5";
			result16.SetAttrs("ExtendLR,Brush#80006400");

			//PlotDn1: FILLRGN(M1<0,-1,0), EXTENDLR, BRUSH#80FFA500;
			FormulaData result17 = FILLRGN(E10 < 0, -1, 0);
			result17.Name = "PlotDn1";
			result17.SetAttrs("ExtendLR,Brush#80FFA500");

			//PlotDn2: FILLRGN(M2<0,-2,0), EXTENDLR, BRUSH#80FF69B4;
			FormulaData result18 = FILLRGN(E9 < 0, -2, 0);
			result18.Name = "PlotDn2";
			result18.SetAttrs("ExtendLR,Brush#80FF69B4");

			//PlotDn3: FILLRGN(M3<0,-3,0), EXTENDLR, BRUSH#80FA8072;
			FormulaData result19 = FILLRGN(E8 < 0, -3, 0);
			result19.Name = "PlotDn3";
			result19.SetAttrs("ExtendLR,Brush#80FA8072");

			//PlotDn4: FILLRGN(M4<0,-4,0), EXTENDLR, BRUSH#80FF0000;
			FormulaData result20 = FILLRGN(E7 < 0, -4, 0);
			result20.Name = "PlotDn4";
			result20.SetAttrs("ExtendLR,Brush#80FF0000");

			//PlotDn5: FILLRGN(M5<0,-5,0), EXTENDLR, BRUSH#908B008B;
			FormulaData result21 = FILLRGN(E6 < 0, -5, 0);
			result21.Name = "PlotDn5";
			result21.SetAttrs("ExtendLR,Brush#908B008B");

			//出力データの指定

			return new FormulaPackage(new FormulaData[] {result11, result12, result13, result14, result15, result16, result17, result18, result19, result20, result21}, "");

		}

		public override string LongName
		{
			get { return "Rank"; }
		}

		public override string Description
		{
			get { return ""; }
		}



	}


}
