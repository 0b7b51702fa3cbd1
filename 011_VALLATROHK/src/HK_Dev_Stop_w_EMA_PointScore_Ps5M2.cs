/*
 * Ranks four exponential averages of the bar's mean price into a score from -5 to +5, then builds
 * six stop levels from the 20-bar mean and spread of the two-bar range. The levels sit below price
 * when the score is positive and above it otherwise. Run returns only Event, which flags the first
 * bar whose close is beyond the fifth level in a negative-score trend.
 */
using System.ComponentModel;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_PointScore_Ps5M2:FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// Registers N1 to N4 as parameters; Run uses them as the four average periods.
		/// </summary>
		public HK_Dev_Stop_w_EMA_PointScore_Ps5M2()
		{
			AddParam("N1", "18", "5", "100", "",FormulaParamType.Parameter);
			AddParam("N2", "50", "20", "150", "",FormulaParamType.Parameter);
			AddParam("N3", "100", "60", "200", "",FormulaParamType.Parameter);
			AddParam("N4", "200", "120", "300", "",FormulaParamType.Parameter);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must be set before O, H, L and C are read below.
			DataProvider = DP;
		FormulaData Price = (O + H + L + C) / 4;
		Price.Name = "Price";
		// Despite the SMA names, all four series are exponential averages of Price.
		FormulaData SMA1 = EMA(Price, N1);
		SMA1.Name = "SMA1";
		FormulaData SMA2 = EMA(Price, N2);
		SMA2.Name = "SMA2";
		FormulaData SMA3 = EMA(Price, N3);
		SMA3.Name = "SMA3";
		FormulaData SMA4 = EMA(Price, N4);
		SMA4.Name = "SMA4";
		// Comparisons are strict, so a tie between any two averages makes every ordering false and
		// leaves the score 0.
		FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
		P5.Name = "P5";
		P5.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
		Con4A.Name = "Con4A";
		FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
		Con4B.Name = "Con4B";
		FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
		Con4C.Name = "Con4C";
		// The three orderings exclude each other, so the sum is 4 or 0; the other summed groups
		// work the same way.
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
		// Each condition names a distinct ranking of the four averages, so Total is one value from
		// -5 to 5. The rankings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 have no term and give
		// 0.
		FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
		Total.Name = "Total";
		Total.SetAttrs("ColorStick,ColorBlack");
		// The two-bar range is the highest high of two bars minus their lowest low, here averaged
		// over 20 bars.
		FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
		AVTR.Name = "AVTR";
		FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
		SD.Name = "SD";
		// A positive score takes the 20-bar highest of H - AVTR - 4*SD, below price. Otherwise it
		// takes the lowest of L + AVTR + 4*SD, above price. With H = 100, AVTR = 2 and SD = 0.5,
		// the bar's candidate is 96.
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
		// Adding one SD instead of subtracting makes Val1 the level closest to price, while Val6
		// is the farthest.
		FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
		Val1.Name = "Val1";
		Val1.SetAttrs("crossdot");
		// Gives ±6 down to ±1 when the close is beyond Val1 to Val6 in the score's direction; a
		// zero Total gives 0.
		FormulaData PS1 = IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0));
		PS1.Name = "PS1";
		FormulaData PS2 = IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0));
		PS2.Name = "PS2";
		FormulaData PS3 = IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0));
		PS3.Name = "PS3";
		FormulaData PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0));
		PS4.Name = "PS4";
		FormulaData PS5 = IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0));
		PS5.Name = "PS5";
		FormulaData PS6 = IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0));
		PS6.Name = "PS6";
		// True only where PS5 becomes -2 after not being -2 on the prior bar; PS5 values 0, -2, -2
		// give false, true, false.
		FormulaData Event = PS5 == -2 & NOT(REF(PS5, 1) == -2);
		Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event },"");
		}
		public override string LongName
		{
			get
			{
				return "Event";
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
