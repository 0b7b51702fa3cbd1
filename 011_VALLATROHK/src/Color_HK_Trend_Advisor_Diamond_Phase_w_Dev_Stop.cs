// <Description>HK - Color_HK_Trend_Advisor_Diamond_Phase_w_Dev_Stop</Description>
// <Dependency>HK;</Dependency>
// <IndustryGroup>HK</IndustryGroup>

using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Sorts each bar into one of six trend phases by where the close sits against its 50-bar and
	/// 200-bar averages. It then draws seven volatility-based stop lines on the long or short side
	/// and recolors the price bars. The six phase series add up to one Total score. The sign of
	/// Total picks bull lines, built down from recent highs, or bear lines, built up from recent
	/// lows. Adjacent lines are shaded into six bands. Run stores the provider before it builds any
	/// series from price data.
	/// </summary>
	[UserCategory("HK")]
	public class Color_HK_Trend_Advisor_Diamond_Phase_w_Dev_Stop : FormulaBase
	{
		public Color_HK_Trend_Advisor_Diamond_Phase_w_Dev_Stop()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
			// The six phase tests cover the six orderings of close, ML1 and ML2 that can hold with
			// strict inequalities, so at most one is nonzero on a bar. Any tie leaves all six at
			// zero.
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0); RecP.Name = "RecP";  RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), (-1), 0); WarnP.Name = "WarnP";  WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0); AcumP.Name = "AcumP";  AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0); DispP.Name = "DispP";  DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0); BullP.Name = "BullP";  BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0); BearP.Name = "BearP";  BearP.SetAttrs("ColorDarkRed");
			// Total runs from -3 to 3 and is 0 only on a tie. For example, ML1 above ML2 with the
			// close above both gives BullP 3 and Total 3.
			FormulaData Total = (RecP + WarnP + AcumP + DispP + BullP + BearP); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// AVTR and SD are the 20-bar average and standard deviation of the two-bar range: the
			// highest high of this and the prior bar minus their lowest low.
			FormulaData AVTR = MA((HHV(H, 2.0) - LLV(L, 2.0)), 20); AVTR.Name = "AVTR";
			FormulaData SD = STD((HHV(H, 2.0) - LLV(L, 2.0)), 20); SD.Name = "SD";
			// Offsets run from -3 SD (BLV7) to +3 SD (BLV1), and SD is never negative, so BLV1 >=
			// ... >= BLV7 and BrV1 <= ... <= BrV7. For example, a bar with H 110, AVTR 4 and SD 1
			// feeds 103, 106 and 109 into BLV7, BLV4 and BLV1.
			FormulaData BLV7 = HHV(H - AVTR - (FormulaData)3 * SD, 20); BLV7.Name = "BLV7";
			FormulaData BrV7 = LLV(L + AVTR + (FormulaData)3 * SD, 20); BrV7.Name = "BrV7";
			FormulaData BLV6 = HHV(H - AVTR - (FormulaData)2 * SD, 20); BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(L + AVTR + (FormulaData)2 * SD, 20); BrV6.Name = "BrV6";
			FormulaData BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
			FormulaData BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
			FormulaData BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
			FormulaData BLV2 = HHV(H - AVTR + (FormulaData)2 * SD, 20); BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(L + AVTR - (FormulaData)2 * SD, 20); BrV2.Name = "BrV2";
			FormulaData BLV1 = HHV(H - AVTR + (FormulaData)3 * SD, 20); BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(L + AVTR - (FormulaData)3 * SD, 20); BrV1.Name = "BrV1";
			// Only a positive Total selects the bull lines. A tie score of 0 falls through to the
			// bear lines, the same as a negative score.
			FormulaData Val7 = IF((Total) > 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF((Total) > 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF((Total) > 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF((Total) > 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF((Total) > 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF((Total) > 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF((Total) > 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
			// Each fill shades between one pair of adjacent lines, which gives six bands from Val1
			// to Val7.
			FormulaData L1BELOW = FILLRGN(1, Val1, Val2); L1BELOW.SetAttrs("Brush#45FFD700");
			FormulaData L2BELOW = FILLRGN(1, Val2, Val3); L2BELOW.SetAttrs("Brush#55ADFF2F");
			FormulaData L3BELOW = FILLRGN(1, Val3, Val4); L3BELOW.SetAttrs("Brush#35008000");
			FormulaData L4BELOW = FILLRGN(1, Val4, Val5); L4BELOW.SetAttrs("Brush#30FF0000");
			FormulaData L5BELOW = FILLRGN(1, Val5, Val6); L5BELOW.SetAttrs("Brush#2000FFFF");
			FormulaData L6BELOW = FILLRGN(1, Val6, Val7); L6BELOW.SetAttrs("Brush#30D3D3D3");
			// An unchanged close counts as up, so a bar that has a prior close is always either
			// closeup or closedn.
			FormulaData closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
			FormulaData closedn = CLOSE < REF(CLOSE, 1); closedn.Name = "CloseDn";
			// NaN hides the overlay where its test fails. A Total of 0 matches none of the four,
			// so such bars get no colored overlay.
			FormulaData AA1 = IF((Total < 0) & (closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF((Total < 0) & (closedn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF((Total > 0) & (closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((Total > 0) & (closedn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// Turns off the value text for the four bar overlays and the seven stop lines.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			// The package holds the lines, then the fills, then the overlays. Total and the phase
			// series only drive the choices above and are not returned.
			return new FormulaPackage(new FormulaData[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, L1BELOW, L2BELOW, L3BELOW, L4BELOW, L5BELOW, L6BELOW, AA1, AA2, AA3, AA4 }, "");
		}

		#region FormulaIndicator Interface Implementation

		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		#endregion FormulaIndicator Interface Implementation
	}
}
