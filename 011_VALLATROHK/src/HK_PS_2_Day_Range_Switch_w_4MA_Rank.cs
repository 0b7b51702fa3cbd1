/*
 * Scores how four moving averages of each bar's OHLC mean are stacked, from -5 to 5, and pairs
 * that score with a breakout state driven by closes crossing two-bar high and low levels. Run
 * builds every series in one pass: prices feed the averages, the averages feed the rank, and H, L
 * and C feed the breakout levels. Long and Short each need both a breakout direction and a rank of
 * matching sign. Only Long, Short and three shaded regions are returned; the averages and rank
 * serve only to derive them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_2_Day_Range_Switch_w_4MA_Rank : FormulaBase
	{
		public HK_PS_2_Day_Range_Switch_w_4MA_Rank() : base()
		{
			AddParam("N1", "5", "2", "100", "", FormulaParamType.PERIOD_NUM);
			AddParam("N2", "20", "3", "100", "", FormulaParamType.PERIOD_NUM);
			AddParam("N3", "60", "4", "100", "", FormulaParamType.PERIOD_NUM);
			AddParam("N4", "120", "5", "200", "", FormulaParamType.PERIOD_NUM);
		}

		public double N1;
		public double N2;
		public double N3;
		public double N4;

        #region Properties
        public override string LongName
		{
			get { return "System"; }
		}

		public override string Description
		{
			get { return ""; }
		}
        #endregion

        public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Per-bar mean of the four prices; O 10, H 12, L 9 and C 11 give 10.5.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";
			// Each IF tests one complete strict ordering of the averages and yields its score or
			// 0. No two orderings can hold at once, and a tie between any two averages fails every
			// test.
			FormulaData P = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4	,5	,0);
			P.Name = "P5";
			P.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3	,4	,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4	,4	,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4	,4	,0);
			Con4C.Name = "Con4C";
			// The three tests are exclusive, so this sum is only 4 or 0.
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3	,3	,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2	,2	,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3	,2	,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4	,2	,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4	,2	,0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2	,1	,0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4	,1	,0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1	,-5	,0);
			M.Name = "M5";
			M.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1	,-4	,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1	,-4	,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2	,-4	,0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2	,-3	,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1	,-2	,0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1	,-2	,0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2	,-2	,0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3	,-2	,0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1	,-1	,0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3	,-1	,0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// rank equals the score of whichever ordering matched: SMA1 10, SMA2 9, SMA3 8, SMA4 7
			// gives 5 through P; swapping SMA1 and SMA2 gives 4 through Con4C; the fully reversed
			// stack gives -5.
			FormulaData rank = P + P4 + P3 + P2 + P1 + M + M4 + M3 + M2 + M1;
			rank.Name = "Total";
			rank.SetAttrs("ColorBlack");
			// D1 drops to the two-bar low once the close beats the previous bar's two-bar high,
			// else it sits at the two-bar high. With H 11 two bars back and 12 one bar back the
			// reference is 12, so a close of 13 moves D1 to the lower of L and the prior L.
			FormulaData D1 = IF(C > REF(MAX(H,REF(H, 1)), 1)	,MIN(L,REF(L, 1))	,MAX(H,REF(H, 1)));
			D1.Name = "D1";
			// Mirror of D1: the two-bar high after the close breaks the previous bar's two-bar
			// low, else the two-bar low.
			FormulaData D2 = IF((C < REF(MIN(L,REF(L, 1)), 1))	,MAX(H,REF(H, 1))	,MIN(L,REF(L, 1)));
			D2.Name = "D2";
			// a marks closes crossing above D1; b marks closes crossing below D2.
			FormulaData a = CROSS(C,D1);
			a.Name = "a";
			FormulaData b = CROSS(D2,C);
			b.Name = "b";
			// Long holds while the last upward cross is more recent than the last downward one and
			// rank is positive; a 3 bars ago, b 7 bars ago and rank 2 give Long. Equal counts
			// leave both Long and Short false.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & rank > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & rank < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData Long_fill = FILLRGN((Long > 0),	0,	Long);
			Long_fill.SetAttrs("Brush#50008000");
			FormulaData Short_fill = FILLRGN((Short > 0),	0,	Short);
			Short_fill.SetAttrs("Brush#50800000");
			// Shades the 0-to-1 band on bars where neither Long nor Short holds.
			FormulaData Short_WA_fill = FILLRGN((Long == 0) & (Short == 0),	0,	1);
			Short_WA_fill.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new[] { Long, Short, Long_fill, Short_fill, Short_WA_fill}, "");
		}
	}
}
