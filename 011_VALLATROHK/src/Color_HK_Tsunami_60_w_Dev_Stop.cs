// <Description>HK - Color_HK_Tsunami_60_w_Dev_Stop (NEW)</Description>
// <Dependency>HK;</Dependency>
// <IndustryGroup>HK</IndustryGroup>

using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Draws seven volatility-based stop lines with six shaded bands between them and recolors the
	/// price bars. The long or short side is chosen from two formulas fetched by name through FML.
	/// Long and Short are true/false series built from thresholds of plus or minus 0.4 on those
	/// formulas. Long alone decides which set of stop lines shows, while comparing Long with Short
	/// decides the bar color. The stop lines come from the 20-bar average and standard deviation of
	/// the two-bar range, subtracted from recent highs or added to recent lows.
	/// </summary>
	[UserCategory("HK")]
	public class Color_HK_Tsunami_60_w_Dev_Stop : FormulaBase
	{
		public Color_HK_Tsunami_60_w_Dev_Stop()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Long holds when either the change series or the level series is at least 0.4.
			FormulaData Cond1 = FML("PercentBChg(60,2)") >= (FormulaData)0.4; Cond1.Name = "Cond1";
			FormulaData Cond2 = FML("PercentB(60,2)") >= (FormulaData)0.4; Cond2.Name = "Cond2";
					FormulaData Long = (Cond1 | Cond2); Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
			FormulaData Cond3 = FML("PercentBChg(60,2)") <= (FormulaData)(-0.4); Cond3.Name = "Cond3";
			// Cond4 repeats Cond2, so Cond3 & Cond4 can only be true while Long is also true. A
			// bar can be Short without Long only through Cond5.
			FormulaData Cond4 = FML("PercentB(60,2)") >= (FormulaData)0.4; Cond4.Name = "Cond4";
			// At exactly 0.4, both Cond2 and Cond5 hold, so Long and Short are both true on that
			// bar.
			FormulaData Cond5 = FML("PercentB(60,2)") <= (FormulaData)0.4; Cond5.Name = "Cond5";
					FormulaData Short = (((Cond3 & Cond4) | Cond5)); Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
			// The two-bar range is the highest high of this and the prior bar minus their lowest
			// low.
			FormulaData AVTR = MA((HHV(H, 2.0) - LLV(L, 2.0)), 20); AVTR.Name = "AVTR";
			FormulaData SD = STD((HHV(H, 2.0) - LLV(L, 2.0)), 20); SD.Name = "SD";
			// Because SD is never negative, the bull lines fall from BLV1 down to BLV7 and the
			// bear lines rise from BrV1 up to BrV7. For example, H 110, AVTR 4 and SD 1 feed 103
			// into BLV7 and 109 into BLV1.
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
			// Long is 1 or 0, so the bull lines show only when Long holds. Otherwise the bear
			// lines show, including bars where neither Long nor Short holds.
			FormulaData Val7 = IF((Long) == 1, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF((Long) == 1, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF((Long) == 1, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF((Long) == 1, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF((Long) == 1, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF((Long) == 1, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF((Long) == 1, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
			FormulaData L1BELOW = FILLRGN(1, Val1, Val2); L1BELOW.SetAttrs("Brush#45FFD700");
			FormulaData L2BELOW = FILLRGN(1, Val2, Val3); L2BELOW.SetAttrs("Brush#55ADFF2F");
			FormulaData L3BELOW = FILLRGN(1, Val3, Val4); L3BELOW.SetAttrs("Brush#35008000");
			FormulaData L4BELOW = FILLRGN(1, Val4, Val5); L4BELOW.SetAttrs("Brush#30FF0000");
			FormulaData L5BELOW = FILLRGN(1, Val5, Val6); L5BELOW.SetAttrs("Brush#2000FFFF");
			FormulaData L6BELOW = FILLRGN(1, Val6, Val7); L6BELOW.SetAttrs("Brush#30D3D3D3");
			// An unchanged close counts as up.
			FormulaData closeup = CLOSE >= REF(CLOSE, 1); closeup.Name = "Closeup";
			FormulaData closedn = CLOSE < REF(CLOSE, 1); closedn.Name = "CloseDn";
			// Long < Short is true only when Long is 0 and Short is 1, which gives red bars. Every
			// other pair, including both false or both true, counts as Long >= Short and gives
			// blue bars.
			FormulaData AA1 = IF((Long < Short) & (closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF((Long < Short) & (closedn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF((Long >= Short) & (closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF((Long >= Short) & (closedn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// Hides the value text of the overlays and stop lines.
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
			// Long, Short and the Cond series shape the lines and colors but are not returned in
			// the package.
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
