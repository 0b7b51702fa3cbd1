/*
 * Builds a single buy/sell event series from four exponential averages of the bar's mean price.
 * Run ranks the strict ordering of the four averages into a score from -5 to 5, then sets six
 * trailing bands from a 20-bar average and deviation of the two-bar range. Each band sits below
 * price when the score is positive and above it otherwise. The returned series is true only on the
 * first bar where a negative score coincides with a close under the second band.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

#region VALLATRO.HK
namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class
	/// </summary>
	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_PointScore_Ps2M5 : FormulaBase
	{
		/// <summary>
		/// Periods for the four exponential averages, from fastest (N1) to slowest (N4) at their
		/// default values; Run reads them as EMA lengths.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		/// <summary>
		/// Registers each period as a named parameter, so its value can be set from outside before
		/// Run.
		/// </summary>
		public HK_Dev_Stop_w_EMA_PointScore_Ps2M5()
		{
			AddParam("N1", "18", "5", "100");
			AddParam("N2", "50", "20", "150");
			AddParam("N3", "100", "60", "200");
			AddParam("N4", "200", "120", "300");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// The per-bar mean of open, high, low and close is the input to all four averages.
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
			// Each condition below requires one strict ordering of the four averages, so no two
			// can hold on the same bar. A tie in any compared pair makes every condition zero.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
			// The three cases cannot overlap, so this sum is always 4 or 0.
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
			// The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 are not among the cases,
			// so they score 0.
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
			// The negative cases mirror the positive ones: reversing an ordering negates its
			// score, as 5 becomes -5 here.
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
			// Since at most one term is nonzero, Total is a single value from -5 to 5.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");
			// Two-bar range is the highest high minus the lowest low over the current and prior
			// bar, averaged over 20 bars. SD is that range's 20-bar deviation.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// A positive Total puts the band under price as the highest of H minus the offset over
			// 20 bars. Otherwise, including Total 0, it is the lowest of L plus the offset. For
			// example, with AVTR 2, SD 0.5 and H 105, the candidate is 105-2-2 = 101.
			FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs("crossdot");
			FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("crossdot");
			FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("crossdot");
			FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("crossdot");
			FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("crossdot");
			// Val1 is the tightest band, since SD is added back. In the same example its candidate
			// is 103.5.
			FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs("crossdot");
			// Each PS series is positive when Total is positive and the close is above its band,
			// and negative in the mirror case. The magnitude runs from 6 at Val1 down to 1 at
			// Val6.
			FormulaData Event = IF(Total > 0 & C > Val1, 6,
				IF(Total < 0 & C < Val1, -6, 0));
			Event.Name = "PS1";
			FormulaData PS2 = IF(Total > 0 & C > Val2, 5,
				IF(Total < 0 & C < Val2, -5, 0));
			PS2.Name = "PS2";
			Event = IF(Total > 0 & C > Val3, 4,
				IF(Total < 0 & C < Val3, -4, 0));
			Event.Name = "PS3";
			Event = IF(Total > 0 & C > Val4, 3,
				IF(Total < 0 & C < Val4, -3, 0));
			Event.Name = "PS4";
			Event = IF(Total > 0 & C > Val5, 2,
				IF(Total < 0 & C < Val5, -2, 0));
			Event.Name = "PS5";
			Event = IF(Total > 0 & C > Val6, 1,
				IF(Total < 0 & C < Val6, -1, 0));
			Event.Name = "PS6";
			// Event is true only where PS2 turns to -5 from any other value on the prior bar, so
			// it marks the start of a run rather than every bar of it.
			Event = PS2 == -5 & NOT(REF(PS2, 1) == -5);
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => "";
	}
}
#endregion
