/*
 * Scores how four EMAs of the bar's average price are ordered and gates that score with a smoothed
 * EMA-spread oscillator, yielding Long and Short flags. Run builds every series from the
 * provider's bars, but only Event, the bar where Short switches on, is returned. N1 to N4 are the
 * four EMA periods read by Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Rank_w_Guppy_MMA_Short : FormulaBase
	{
		/// <summary>
		/// Period of the fastest EMA in the rank; N2 to N4 feed SMA2 to SMA4 in turn.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public HK_4_EMA_Rank_w_Guppy_MMA_Short() : base()
		{
			base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
			base.AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
			base.AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
			base.AddParam("N4", "120", "10", "350", "", FormulaParamType.Normal);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Each bar's price is the mean of open, high, low and close.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			FormulaData SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";
			// Every condition here is one full strict ordering of the four EMAs, so each bar
			// matches at most one of them. A bar with tied EMAs matches none. Fully stacked
			// fast-over-slow scores 5.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
			// Each Con4 series is 4 or 0 and the orders are mutually exclusive, so the sum is also
			// just 4 or 0.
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
			// The negative scores mirror the positive ones, down to -5 when the slowest EMA is on
			// top. The orders SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 appear on neither side
			// and score 0.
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
			// At most one term is nonzero, so Total is a single rank from -5 to 5.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			FormulaData OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30);
			OS1.Name = "OS1";
			FormulaData OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35);
			OS2.Name = "OS2";
			FormulaData OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40);
			OS3.Name = "OS3";
			FormulaData OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45);
			OS4.Name = "OS4";
			FormulaData OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50);
			OS5.Name = "OS5";
			FormulaData OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60);
			OS6.Name = "OS6";
			// Weights 1 to 6 sum to 21, so this is a weighted mean of the six spreads, favouring
			// the slower pairs, then smoothed by two 2-bar moving averages.
			FormulaData OST = MA(MA((OS1 + OS2 * 2 + OS3 * 3 + OS4 * 4 + OS5 * 5 + OS6 * 6) / 21, 2), 2);
			OST.Name = "OST";
			// An oscillator of exactly zero counts as bullish here.
			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";
			// If OST equals the previous bar's value, neither Con3 nor Con4 holds, so no Bull/Bear
			// series fires and the bar ends up Neutral.
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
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
			// & binds tighter than |, so this reads (Total>0 & BullRise) | (Total>0 & BearRise),
			// which is just a positive rank with a rising oscillator. Short is likewise a negative
			// rank with a falling one.
			FormulaData Long = Total > 0 & BullRise == 1 | Total > 0 & BearRise == 1;
			Long.Name = "Long";
			Long.SetAttrs("Width2,ColorBlack");
			FormulaData Short = Total < 0 & BullFall == 1 | Total < 0 & BearFall == 1;
			Short.Name = "Short";
			Short.SetAttrs("Width2,ColorBlack");
			FormulaData Neutral = NOT(Long) & NOT(Short);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("Width2,ColorBlack");
			// Short is 0 or 1, so crossing 0.5 marks the bar where Short turns on.
			FormulaData Event = CROSSABOVE(Short, 0.5);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// Only Event goes into the package; the other series are intermediate.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName
		{
			get {
				// The long name shown is the same as the returned series name.
				return "Event";
			}
		}
		public override string Description
		{
			get {
				return "";
			}
		}
	}
}
