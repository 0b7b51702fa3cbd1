/*
 * Scores each bar from the order of four simple moving averages of the bar's average price, builds
 * an oscillator from price position over 4, 8, 16, 32 and 64 bar ranges, and combines the two into
 * Long and Short flags with two filled bands. Run must assign DataProvider before anything else,
 * since O, H, L, C and every series function read from it. All intermediate series are named, but
 * only the four last ones are returned for display.
 */
using VALLATRO.HK;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_4_MA_Rank_w_Cycles_4_8_16_32_64 : FormulaBase
	{
		public double N1;
        public double N2;
        public double N3;
        public double N4;
		/// <summary>
		/// Registers one parameter per field N1 to N4, each with three string values; Run reads
		/// these fields as the moving-average lengths.
		/// </summary>
		public HK_4_MA_Rank_w_Cycles_4_8_16_32_64()//建構子
		{
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

            // Average of the four bar prices, e.g. O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData PRICE = (O + H + L + C) / 4; PRICE.Name = "Price";

            FormulaData SMA1 = MA(PRICE, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(PRICE, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(PRICE, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(PRICE, N4); SMA4.Name = "SMA4";

            // Each condition demands one strict full ordering of the four averages, so any tie
            // between two averages scores nothing here or below.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);Con4C.Name = "Con4C";
            // The three orderings exclude each other, so P4 is either 4 or 0, never 8 or 12.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;P1.Name = "P1";P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A +ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;M1.Name = "M1";M1.SetAttrs("Width2,PointDot,ColorRed");

            // Every scored ordering is distinct, so at most one term is nonzero and TOTAL lies in
            // -5 to 5; 22 of the 24 possible orderings are scored, and the other two or any tie
            // leave TOTAL at 0.
            FormulaData TOTAL = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TOTAL.Name = "Total";TOTAL.SetAttrs("ColorBlack");

            // Position of the close in the 4-bar high-low range, smoothed by a 3-bar EMA; e.g. low
            // 9, high 13, close 12 gives 0.75. A flat range divides by 1 instead, where the
            // numerator is then 0.
            FormulaData Z0 = EMA((C - LLV(L, 4)) / IF(HHV(H, 4) > LLV(L, 4), HHV(H, 4) - LLV(L, 4), (FormulaData)1), 3); Z0.Name = "Z0";
            FormulaData Z1 = EMA((C - LLV(L, 8)) / IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3); Z1.Name = "Z1";
            FormulaData Z2 = EMA((C - LLV(L, 16)) / IF(HHV(H, 16) > LLV(L, 16), HHV(H, 16) - LLV(L, 16), (FormulaData)1), 3); Z2.Name = "Z2";
            FormulaData Z3 = EMA((C - LLV(L, 32)) / IF(HHV(H, 32) > LLV(L, 32), HHV(H, 32) - LLV(L, 32), (FormulaData)1), 3); Z3.Name = "Z3";
            FormulaData Z4 = EMA((C - LLV(L, 64)) / IF(HHV(H, 64) > LLV(L, 64), HHV(H, 64) - LLV(L, 64), (FormulaData)1), 3); Z4.Name = "Z4";

            // Rescales each Z to its position within its own range over the same cycle length as
            // that Z.
            FormulaData A0 = EMA((Z0 - LLV(Z0, 4)) / (HHV(Z0, 4) - LLV(Z0, 4)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((Z1 - LLV(Z1, 8)) / (HHV(Z1, 8) - LLV(Z1, 8)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((Z2 - LLV(Z2, 16)) / (HHV(Z2, 16) - LLV(Z2, 16)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((Z3 - LLV(Z3, 32)) / (HHV(Z3, 32) - LLV(Z3, 32)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((Z4 - LLV(Z4, 64)) / (HHV(Z4, 64) - LLV(Z4, 64)), 3); A4.Name = "A4";

            // Weights 1 to 5 sum to 15, so the weighted mean stays on the scale of the A inputs;
            // two 2-bar averages smooth it and the factor 100 gives a percent scale, e.g. all A at
            // 0.6 gives 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) *100; OST.Name = "OST";

            
            FormulaData Con1 = OST >= 50; Con1.Name = "Con1";
            FormulaData Con2 = OST < 50; Con2.Name = "Con2";
            // Compares with the previous bar; an unchanged OST makes both Con3 and Con4 false.
            FormulaData Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            // Splits bars into four states by side of 50 and direction; a bar with unchanged OST
            // falls in none of them.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // As both Bull and Bear cover rising OST, this holds when TOTAL is positive and OST
            // rose on the bar, on either side of 50.
            FormulaData Long= TOTAL > 0 & BullRise == 1 | TOTAL > 0 & BearRise == 1;Long.Name= "Long"; Long.SetAttrs("ColorGreen");
            // Likewise holds when TOTAL is negative and OST fell on the bar.
            FormulaData Short = TOTAL < 0 & BullFall == 1 | TOTAL < 0 & BearFall == 1; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            // Shades the band between 0 and 1 on bars where Long holds; PlotDn does the same for
            // Short.
            FormulaData PlotUp = FILLRGN(Long>0, 0, 1); PlotUp.Name = "PlotUp"; PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN(Short > 0, 1, 0); PlotDn.Name = "PlotDn"; PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

			// Only these four series are handed to the chart.
			return new FormulaPackage(new[] { Long, Short, PlotUp, PlotDn }, "");
		}

		/// <summary>
		/// Display name of the indicator; the description is left empty.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Rank";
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
