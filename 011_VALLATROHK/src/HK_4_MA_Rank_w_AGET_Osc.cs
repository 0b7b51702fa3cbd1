/*
 * Scores the ordering of four simple moving averages of a selectable price from +5 to -5. It pairs
 * that score with the direction of an EMA-difference oscillator to flag long and short bars. Run
 * builds each series in turn from the bound data provider: price, the averages, one score series
 * per rank level, their sum, then the oscillator and its sign-and-direction states. Only the two
 * flags and the two fills built from them are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_AGET_Osc : FormulaBase
	{
		/// <summary>
		/// Periods of SMA1 to SMA4. The rank gives +5 to SMA1&gt;SMA2&gt;SMA3&gt;SMA4, so with the
		/// rising defaults 5, 20, 60, 120 a steadily climbing price scores +5.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// ON1 and ON2 are the two EMA periods whose difference (ON1 minus ON2) forms data1. ON3
		/// smooths data1 into data2.
		/// </summary>
		public double ON1;
		public double ON2;
		public double ON3;
		public double TYPE1;


		public HK_4_MA_Rank_w_AGET_Osc()
		{
			AddParam("N1", "5", "2", "250", "", FormulaParamType.Default);
			AddParam("N2", "20", "4", "300", "", FormulaParamType.Default);
			AddParam("N3", "60", "8", "350", "", FormulaParamType.Default);
			AddParam("N4", "120", "10", "400", "", FormulaParamType.Default);
			AddParam("ON1", "5", "2", "200", "", FormulaParamType.Default);
			AddParam("ON2", "17", "3", "400", "", FormulaParamType.Default);
			AddParam("ON3", "5", "2", "200", "", FormulaParamType.Default);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.Default);
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			#region dowork

			//----
			FormulaData Price = TYPE1 == 1 ? OPEN : IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE,
							 IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2,
							 IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3.0, (OPEN + HIGH + LOW + CLOSE) / 4.0))))));
			// TYPE1 values 1 to 4 pick open, high, low or close. Value 5 is (open+close)/2, 6 is
			// (high+low)/2 and 7 is (high+low+close)/3. Any other value, including the maximum 8,
			// falls through to the four-price average.
			Price.Name = "Price";

			//----
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";

			//----
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			// Each case tests one strict ordering of the four averages, written here as indices
			// from highest to lowest: P5 is 1234 and M5 its reverse, 4321. Every positive case's
			// reversed ordering appears in the negative series of the same size. Twenty-two of the
			// twenty-four orderings are covered; 2413 and 3142 match no case.
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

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

			// Each case is a full strict ordering, so at most one holds per bar and Total is that
			// case's score. Ties between averages give 0. Example: SMA1=12, SMA2=11, SMA3=10,
			// SMA4=9 makes only P5 true, so Total is 5.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

			//----
			FormulaData data1 = EMA(Price, ON1) - EMA(Price, ON2);
			// The sign of data1 picks the bull or bear states below, and its change from the
			// previous bar picks rise or fall.
			data1.Name = "data1";
			FormulaData data2 = EMA(data1, ON3);
			data2.Name = "data2";
			data2.SetAttrs("colorBlue");

			FormulaData Con1 = data1 >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = data1 < 0;
			Con2.Name = "Con2";
			// Con3 and Con4 compare with the previous bar. When data1 is unchanged, both are false
			// and all four states are 0.
			FormulaData Con3 = data1 > REF(data1, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = data1 < REF(data1, 1);
			Con4.Name = "Con4";

			//----
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");

			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");

			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");

			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");

			//----
			FormulaData Long = (Total > 0 & BullRise == 1) | (Total > 0 & BearRise == 1);
			// Con1 and Con2 split data1 by sign, so BullRise or BearRise together reduce to Con3.
			// Long therefore marks a positive rank on a bar where data1 rose, e.g. Total 3 with
			// data1 moving from -0.4 to -0.2. Short mirrors this with a negative rank and a
			// falling data1.
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = (Total < 0 & BullFall == 1) | (Total < 0 & BearFall == 1);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			// FILLRGN receives the Long condition with levels 0 then 1, while the short fill below
			// passes 1 then 0.
			FormulaData PlotUp5 = FILLRGN((Long > 0), 0, 1);
			PlotUp5.Name = "PlotUp5";
			PlotUp5.SetAttrs("ExtendLR,Brush#80006400");

			FormulaData PlotDn5 = FILLRGN((Short > 0), 1, 0);
			PlotDn5.Name = "PlotDn5";
			PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");

			//----
			return new FormulaPackage(new FormulaData[]{
				Long, // 作出一个回传包
				Short,
				PlotUp5,
				PlotDn5
			}, "");

			#endregion
		}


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
