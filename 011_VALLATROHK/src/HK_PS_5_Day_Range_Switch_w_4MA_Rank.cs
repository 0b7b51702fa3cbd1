/*
 * Ranks each bar from -5 to 5 by the order of four moving averages of the bar's mean price. It
 * pairs that rank with a five-bar high/low breakout switch to mark bars as long, short or neither.
 * The rank series Total reaches the switch only through its sign: Long needs an upward switch and
 * a positive Total, and Short needs the reverse of both. Run returns only the two signal series
 * and three fills; every other series is intermediate.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{	
	[UserCategory("HK")]
    public class HK_PS_5_Day_Range_Switch_w_4MA_Rank : FormulaBase
    {
		/// <summary>
		/// Periods of SMA1 to SMA4 in Run; the constructor registers each one by name through
		/// AddParam.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

        public HK_PS_5_Day_Range_Switch_w_4MA_Rank()
        {
			AddParam("N1", "5", "2", "100", "", FormulaParamType.None);
			AddParam("N2", "20", "3", "100", "", FormulaParamType.None);
			AddParam("N3", "60", "4", "100", "", FormulaParamType.None);
			AddParam("N4", "120", "5", "200", "", FormulaParamType.None);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider =  DP;

            // Mean of open, high, low and close; for example 10, 12, 9 and 11 give 10.5.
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

            // Every ordering test below chains strict inequalities over all four averages, so at
            // most one test is true on a bar and each group sum such as P4 is either its weight or
            // zero. A fully stacked order, such as SMA1 to SMA4 at 10, 9, 8 and 7, scores 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";

            // When only the two shortest averages are swapped, for example 9, 10, 8 and 7, the
            // score is 4.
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

            // Each negative test is the exact reverse order of the positive test with the same
            // magnitude, so M5 mirrors P5, ConM4A mirrors Con4A, and so on down to ConM1B and
            // Con1B.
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

            // Because at most one test holds, Total is that one weight or zero. Total is also zero
            // when any two averages tie or when the order matches none of the 22 listed tests.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

            // When the close beats the previous bar's five-bar highest high (the current high plus
            // four prior highs), D1 becomes the current five-bar lowest low; otherwise it is the
            // current five-bar highest high. For example, a previous five-bar high of 15 and a
            // close of 16 switch D1 to the five-bar low.
            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))));
			D1.Name = "D1";

            // Mirrors D1: a close under the previous bar's five-bar lowest low turns D2 into the
            // current five-bar highest high.
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))));
			D2.Name = "D2";

            FormulaData CrossUp = CROSS(C, D1);
			CrossUp.Name = "a";

            FormulaData CrossDown = CROSS(D2, C);
			CrossDown.Name = "b";

            // Long holds while the latest upward cross of D1 is more recent than the latest
            // downward cross of D2 and Total is positive. Short needs the opposite on both counts,
            // so the two are never true on the same bar.
            FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & Total > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & Total < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

            FormulaData LongFill = FILLRGN(Long > 0, 0, Long);
			LongFill.SetAttrs("Brush#50008000");

            FormulaData ShortFill = FILLRGN(Short > 0, 0, Short);
			ShortFill.SetAttrs("Brush#50800000");

            // Shades 0 to 1 on bars where neither signal holds, for example when the switch is up
            // but Total is zero or negative.
            FormulaData NeutralFill = FILLRGN(Long == 0 & Short == 0, 0, 1);
			NeutralFill.SetAttrs("Brush#501E90FF");

            return new FormulaPackage(new FormulaData[]{Long, Short, LongFill, ShortFill, NeutralFill}, "");
        }

        public override string LongName
        {
            get 
            {
                return "System";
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
