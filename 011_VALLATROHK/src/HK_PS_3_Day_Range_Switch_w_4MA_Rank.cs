/*
 * Scores how four moving averages of the bar's mean price are ordered, from -5 to +5, builds a
 * breakout channel from three-bar highs and lows, and joins the two into Long and Short states.
 * Run works top to bottom on whole series. Price feeds SMA1–SMA4, and their strict ordering picks
 * one score for Total. H and L give the channel lines D1 and D2, and closes crossing them give the
 * signals a and b. Long or Short holds only when the latest signal and the sign of Total agree.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_PS_3_Day_Range_Switch_w_4MA_Rank : FormulaBase {
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// Registers N1–N4 under the same names as the fields Run uses as periods; the defaults 5,
		/// 20, 60 and 120 make SMA1 the shortest average and SMA4 the longest.
		/// </summary>
		public HK_PS_3_Day_Range_Switch_w_4MA_Rank() {
			//均线周期参数
			AddParam("N1", "5", "2", "200", "", FormulaParamType.DOUBLE);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.DOUBLE);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.DOUBLE);
			AddParam("N4", "120", "16", "350", "", FormulaParamType.DOUBLE);
		}

		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;



			/////////////////////////////////////////指数状态线///////////////////////
			FormulaData Price = (O + H + L + C)/4;
			Price.Name = "Price";
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";

			//多头P1-P5
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			// Each Con term, like P5, P3 and M5, tests one strict ordering of the four averages;
			// two orderings can't hold at once, so at most one term in the sum is nonzero per bar.
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");

			//空头M1-M5
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// Total lies in -5..+5. It is 0 when any two averages are equal, or for the orderings
			// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, which no term tests. Example:
			// SMA1>SMA2>SMA4>SMA3 matches only Con4A, so Total = 4.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");




			
			/////////////////////////////////////////震荡区间///////////////////////////////
			
			//---------极差动态区间线--------//
			FormulaData D1 = IF(C > REF(MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), REF(H, 2) }) }), 1), MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), REF(L, 2) }) }), MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), REF(H, 2) }) }));
			// D1 switches per bar: a close above the previous bar's three-bar highest high drops
			// it to the current three-bar lowest low, otherwise it is the current three-bar
			// highest high. Example: prior highest high 12, close 12.5 and lows 9, 10, 11 give D1
			// = 9.
			D1.Name = "D1";
			FormulaData D2 = IF(C < REF(MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), REF(L, 2) }) }), 1), MAX(new FormulaData[] { H, MAX(new FormulaData[] { REF(H, 1), REF(H, 2) }) }), MIN(new FormulaData[] { L, MIN(new FormulaData[] { REF(L, 1), REF(L, 2) }) }));
			// D2 mirrors D1: a close under the previous three-bar lowest low lifts it to the
			// three-bar highest high, otherwise it is the three-bar lowest low.
			D2.Name = "D2";
			





			//////////////////////////////////////交易信号//////////////////
			
			//-------突破极差动态区间线--------//
			FormulaData a = CROSS(C, D1); a.Name = "a"; //多
			FormulaData b = CROSS(D2, C); b.Name = "b"; //空

			
			
			
			//-------指数状态线判断交易方向--------//
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
			// Comparisons bind tighter than &, so Short needs the latest b to be more recent than
			// the latest a and a negative Total. Equal bar counts leave both Long and Short false.
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");
			FormulaData L_Rng = FILLRGN(Long > 0, 0, Long); L_Rng.SetAttrs("Brush#50008000");
			FormulaData S_Rng = FILLRGN(Short > 0, 0, Short); S_Rng.SetAttrs("Brush#50800000");
			// Shades 0 to 1 on every bar that is neither Long nor Short, including bars where the
			// latest signal and the sign of Total disagree.
			FormulaData K_Rng = FILLRGN(Long == 0 & Short == 0, 0, 1); K_Rng.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new FormulaData[] { Long, Short,  L_Rng, S_Rng, K_Rng }, "");
		}
		public override string LongName {
			get {
				return @"System";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}


	}
}
