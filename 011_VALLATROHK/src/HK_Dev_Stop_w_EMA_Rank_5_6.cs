/*
 * Uses the same average-ranking score and range-based stop levels as the Val4–Val5 variant, but
 * shades the outer band between Val5 and Val6. The four exponential averages of the mean bar price
 * are ranked by their ordering into Total, between -5 and 5. The sign of Total chooses whether the
 * levels trail under the highs or over the lows. Two fills are returned, one for each sign.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_Rank_5_6 : FormulaBase
	{
		/// <summary>
		/// Lookback lengths read in Run. With the first values 18, 50, 100 and 200, SMA1 reacts
		/// fastest and SMA4 slowest.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dev_Stop_w_EMA_Rank_5_6()
		{
			AddParam("N1", "18", "2", "100", "", FormulaParamType.IntRange);
			AddParam("N2", "50", "4", "150", "", FormulaParamType.IntRange);
			AddParam("N3", "100", "6", "200", "", FormulaParamType.IntRange);
			AddParam("N4", "200", "8", "350", "", FormulaParamType.IntRange);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before the bar series below are read.
			DataProvider = DP;

			// Four-price mean per bar; for example, 20, 22, 19 and 21 give 20.5.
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

			// Every condition fixes one strict order of the four averages, so on any bar no more
			// than one holds and ties satisfy none.
			FormulaData P5 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);
			Con4C.Name = "Con4C";
			// The three Con4 cases are mutually exclusive, so the sum is 4 or 0.
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");

			// Negative ranks mirror the positive ones, starting with -5 for 4>3>2>1.
			FormulaData M5 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// A single rank between -5 and 5. The orders 2>4>1>3 and 3>1>4>2, and any equal
			// averages, leave it at 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");

			// Mean of the two-bar range (highest high minus lowest low of this and the prior bar)
			// over 20 bars, with SD its 20-bar deviation.
			FormulaData AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
			SD.Name = "SD";

			// When Total is above zero the level follows the 20-bar highest of H minus AVTR minus
			// k times SD; otherwise it follows the lowest of L plus AVTR plus k times SD,
			// including at 0. For example, with H 50, AVTR 1 and SD 0.4, Val6 is 47.4 and Val5 is
			// 47.8.
			FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs("crossdot");
			FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("crossdot");
			FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("crossdot");
			FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("crossdot");
			FormulaData Val2 = IF(Total > 0, HHV(H - AVTR - 0 * SD, 20), LLV(L + AVTR + 0 * SD, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("crossdot");
			// SD is added on the long side here, putting Val1 closer to the high than Val2; the
			// example gives 49.4.
			FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs("crossdot");

			// Fills between Val5 and Val6 (47.8 and 47.4 in the example) while Total is positive.
			// S2 does the same for negative Total, so a zero Total leaves the bar unshaded.
			FormulaData S1 = FILLRGN(Total > 0, Val5, Val6);
			S1.SetAttrs("ExtendLR,Brush#25FF0000");
			FormulaData S2 = FILLRGN(Total < 0, Val5, Val6);
			S2.SetAttrs("ExtendLR,Brush#45FF0000");

			// The package carries only the two fills S1 and S2.
			return new FormulaPackage(new FormulaData[] { S1, S2 }, "");
		}

		public override string LongName
		{
			get { return "DevStop"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
