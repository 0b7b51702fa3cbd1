/*
 * Ranks the order of four exponential averages of the mean bar price into a score from -5 to 5. It
 * derives stop bands from a 20-bar mean and deviation of the two-bar range, and flags bars where
 * the close drops below the middle band while the score is positive. The provider must be set
 * before any series is built, since O, H, L and C come from it. Every series feeds the next in a
 * single pass, and Event alone is handed back.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Dev_Stop_w_EMA_Rank_XBV2_Bull_Trend : FormulaBase
	{

		/// <summary>
		/// EMA periods, shortest to longest at the defaults 5, 20, 60 and 120.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dev_Stop_w_EMA_Rank_XBV2_Bull_Trend() {
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
			this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
			this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
			this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Per-bar average of the four prices; O=10, H=12, L=9, C=11 yields 10.5.
			dynamic Price = (O + H + L + C) / 4;
			Price.Name = "Price";

			dynamic SMA1 = EMA(Price, N1);
			SMA1.Name = "SMA1";
			dynamic SMA2 = EMA(Price, N2);
			SMA2.Name = "SMA2";
			dynamic SMA3 = EMA(Price, N3);
			SMA3.Name = "SMA3";
			dynamic SMA4 = EMA(Price, N4);
			SMA4.Name = "SMA4";

			// Full bullish order: fastest average above all slower ones, scored 5.
			dynamic P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			dynamic Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";

			dynamic Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";

			dynamic Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";

			// Sum of three exclusive tests, so its value is 4 or 0.
			dynamic P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");

			dynamic P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");

			dynamic Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2A.Name = "Con2A";

			dynamic Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2B.Name = "Con2B";

			dynamic Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2C.Name = "Con2C";

			dynamic Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2D.Name = "Con2D";

			dynamic P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");

			dynamic Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";

			dynamic Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";

			dynamic P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");

			// Each negative test is the reverse of a positive one, so reversing the order of the
			// averages negates the score.
			dynamic M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			dynamic ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";

			dynamic ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";

			dynamic ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";

			dynamic M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			dynamic M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			dynamic ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";

			dynamic ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";

			dynamic ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";

			dynamic ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";

			dynamic M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			dynamic ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";

			dynamic ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";

			dynamic M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// At most one component is nonzero, so Total is that component's value; ties and the
			// two orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 give 0.
			dynamic Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");

			// HHV(H, 2) - LLV(L, 2) spans the current and previous bar; AVTR is its 20-bar mean.
			dynamic AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			dynamic SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";

			// For a positive Total, the band trails below the highs as the 20-bar highest of
			// H-AVTR-4*SD; for zero or negative, it sits above the lows as the lowest of
			// L+AVTR+4*SD. H=50, AVTR=2, SD=0.5 gives 46.
			dynamic Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs("crossdot");
			dynamic Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("crossdot");
			dynamic Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("crossdot");
			dynamic Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("crossdot");
			// The middle band, using AVTR with no SD term; the event below tests against it.
			dynamic Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("crossdot");
			dynamic Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs("crossdot");

			// Here Val2 is the 20-bar highest of H-AVTR, so the event marks the close breaking
			// under that trailing level while the averages still score bullish.
			dynamic Event = Total > 0 & CROSSBELOW(C, Val2);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			
			// The package carries just the Event series, with an empty string as its second
			// argument.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override String LongName
		{
			get { return "Event"; }
		}

		public override String Description
		{
			get { return ""; }
		}
	}
}
