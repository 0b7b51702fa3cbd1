/*
 * Scores how four moving averages of the bar's mean price are ordered, then grades the close
 * against six volatility-based trailing levels to plot a stacked point score. The ordering of the
 * averages gives Total between -5 and +5, and its sign decides whether Val1 to Val6 trail below
 * recent highs or above recent lows. Each PS series switches on when the close clears its level
 * and both N5-bar open and close averages in Total's direction, and FILLRGN shades one band per
 * met level. Only the PS series and their fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC : FormulaBase
	{
		/// <summary>
		/// Named to match the parameters registered in the constructor: N1 to N4 are the periods of
		/// the four price averages, and N5 is the period of the open and close averages.
		/// </summary>
		public double N1, N2, N3, N4, N5;

		public HK_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC() : base()
		{
			AddParam("N1", "18", "5", "100", "");
			AddParam("N2", "50", "20", "200", "");
			AddParam("N3", "100", "60", "300", "");
			AddParam("N4", "200", "120", "400", "");
			AddParam("N5", "8", "2", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			/////////////////////////////////CODE STARTS//////////////////////////////////////////////////
			FormulaData PRICE = (O + H + L + C) / 4;
			PRICE.Name = "Price";

			//Moving Averages
			FormulaData SMA1 = MA(PRICE, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(PRICE, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(PRICE, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(PRICE, N4);
			SMA4.Name = "SMA4";

			//Long Setup 
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			// Each P and M condition is one strict ordering of the four averages, so no two can
			// hold on the same bar, and each M condition is a P ordering reversed.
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

			//Short Setup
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

			//Total
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			// The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 match no
			// condition, and a tie fails every strict comparison, so such bars get Total 0. For
			// example, SMA1 > SMA3 > SMA2 > SMA4 matches only Con4B, so Total is 4.
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");

			// The 20-bar average of the range from the higher high to the lower low of the current
			// and previous bar; SD below is the 20-bar standard deviation of that same range.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			FormulaData Val6 = IF(Total > 0,
								HHV(H - AVTR - 4 * SD, 20),
								LLV(L + AVTR + 4 * SD, 20));
			// When Total is above 0, each level is the 20-bar highest of the high minus AVTR and
			// an SD multiple. Otherwise, including Total 0, it is the 20-bar lowest of the low
			// plus them. For example, with H 100, AVTR 3 and SD 1, the Val4 candidate on a long
			// bar is 95.
			Val6.Name = "Val6";
			Val6.SetAttrs("crossdot");
			FormulaData Val5 = IF(Total > 0,
								HHV(H - AVTR - 3 * SD, 20),
								LLV(L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs("crossdot");
			FormulaData Val4 = IF(Total > 0,
								HHV(H - AVTR - 2 * SD, 20),
								LLV(L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs("crossdot");
			FormulaData Val3 = IF(Total > 0,
								HHV(H - AVTR - SD, 20),
								LLV(L + AVTR + SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs("crossdot");
			FormulaData Val2 = IF(Total > 0,
								HHV(H - AVTR, 20),
								LLV(L + AVTR, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs("crossdot");
			FormulaData Val1 = IF(Total > 0,
								HHV(H - AVTR + SD, 20),
								LLV(L + AVTR - SD, 20));
			Val1.Name = "Val1";
			// SD cannot be negative, so the long levels run Val1 ≥ Val2 ≥ … ≥ Val6 and the short
			// ones run Val1 ≤ … ≤ Val6, which makes Val1 the hardest level for the close to clear.
			Val1.SetAttrs("crossdot");

			// A long score needs the close above the higher of the two averages, and a short score
			// needs it below the lower.
			FormulaData M8O = MA(OPEN, N5);
			M8O.Name = "M8O";
			M8O.SetAttrs("ColorRed");
			FormulaData M8C = MA(CLOSE, N5);
			M8C.Name = "M8C";
			M8C.SetAttrs("ColorGreen");

			FormulaData PS1 = IF(Total > 0 & C > Val1 & C > MAX(M8O, M8C),
							6,
					IF(Total < 0 & C < Val1 & C < MIN(M8O, M8C),
							-6,
							0));
			// This gives 6 on a long bar whose close clears Val1 and both averages, -6 in the
			// mirrored short case, and 0 otherwise; a bar with Total 0 scores 0 in every PS
			// series. Because the levels nest, a nonzero PS1 implies PS2 to PS6 are nonzero with
			// the same sign.
			PS1.Name = "PS1";

			FormulaData PS2 = IF(Total > 0 & C > Val2 & C > MAX(M8O, M8C),
							5,
					IF(Total < 0 & C < Val2 & C < MIN(M8O, M8C),
							-5,
							0));
			PS2.Name = "PS2";

			FormulaData PS3 = IF(Total > 0 & C > Val3 & C > MAX(M8O, M8C),
								4,
						IF(Total < 0 & C < Val3 & C < MIN(M8O, M8C),
								-4,
								0));
			PS3.Name = "PS3";

			FormulaData PS4 = IF(Total > 0 & C > Val4 & C > MAX(M8O, M8C),
						3,
				IF(Total < 0 & C < Val4 & C < MIN(M8O, M8C),
						-3,
						0));
			PS4.Name = "PS4";

			FormulaData PS5 = IF(Total > 0 & C > Val5 & C > MAX(M8O, M8C),
						2,
				IF(Total < 0 & C < Val5 & C < MIN(M8O, M8C),
						-2,
						0));
			PS5.Name = "PS5";

			FormulaData PS6 = IF(Total > 0 & C > Val6 & C > MAX(M8O, M8C),
						1,
				IF(Total < 0 & C < Val6 & C < MIN(M8O, M8C),
						-1,
						0));
			PS6.Name = "PS6";

			// Each fill shades the unit band between two score levels while its PS series is
			// active, so a bar with PS1 to PS6 all positive shows six stacked bands from 0 to 6.
			// PS11 to PS16 do the same below 0.
			FormulaData PS01 = FILLRGN(PS1 > 0, 6, 5);
			PS01.SetAttrs("ExtendLR,Brush#2500FFFF");
			FormulaData PS02 = FILLRGN(PS2 > 0, 5, 4);
			PS02.SetAttrs("ExtendLR,Brush#40C0C0C0");
			FormulaData PS03 = FILLRGN(PS3 > 0, 4, 3);
			PS03.SetAttrs("ExtendLR,Brush#30FFFF00");
			FormulaData PS04 = FILLRGN(PS4 > 0, 3, 2);
			PS04.SetAttrs("ExtendLR,Brush#60ADFF2F");
			FormulaData PS05 = FILLRGN(PS5 > 0, 2, 1);
			PS05.SetAttrs("ExtendLR,Brush#25FF0000");
			FormulaData PS06 = FILLRGN(PS6 > 0, 1, 0);
			PS06.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData PS11 = FILLRGN(PS1 < 0, -6, -5);
			PS11.SetAttrs("ExtendLR,Brush#4500FFFF");
			FormulaData PS12 = FILLRGN(PS2 < 0, -5, -4);
			PS12.SetAttrs("ExtendLR,Brush#60C0C0C0");
			FormulaData PS13 = FILLRGN(PS3 < 0, -4, -3);
			PS13.SetAttrs("ExtendLR,Brush#50FFFF00");
			FormulaData PS14 = FILLRGN(PS4 < 0, -3, -2);
			PS14.SetAttrs("ExtendLR,Brush#99ADFF2F");
			FormulaData PS15 = FILLRGN(PS5 < 0, -2, -1);
			PS15.SetAttrs("ExtendLR,Brush#45FF0000");
			FormulaData PS16 = FILLRGN(PS6 < 0, -1, 0);
			PS16.SetAttrs("ExtendLR,Brush#70FF0000");
			/////////////////////////////////CODE ENDS////////////////////////////////////////////////////

			/////////////////////////////////FORMULA OUTPUT///////////////////////////////////////////////
			return new FormulaPackage(new FormulaData[] { PS1, PS2, PS3, PS4, PS5, PS6, PS01, PS02, PS03, PS04, PS05, PS06, PS11, PS12, PS13, PS14, PS15, PS16 }, "");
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
