/*
 * Exports raw phase data built from 15- and 60-bar typical-price averages lagged one bar, without
 * drawing any bands. Run derives the six exclusive flags and their sum Total, then adds Total's
 * values one to four bars back, a Signal set on the first bar of each phase, and a flag that is 1
 * while the phase is positive.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Trend_Advisor_Diamond_Phase_Close_PL_Dots_W_M_Template : FormulaBase
	{
		public override string LongName
		{
			get { return "Template"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Lagging by one bar keeps the current close out of the average it is tested against.
			FormulaData ML1 = REF( MA((H + L + C) / 3, 15), 1); ML1.Name = "ML1"; ML1.SetAttrs("Width3,ColorGray");
			FormulaData ML2 = REF( MA((H + L + C) / 3, 60), 1); ML2.Name = "ML2"; ML2.SetAttrs("Width3,ColorGray");
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
			// Only one flag can be nonzero, so Total is the active phase value, or 0 when any
			// inputs tie.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// R4Total to R1Total are Total shifted back four, three, two and one bars.
			FormulaData R4Total = REF(Total, 4); R4Total.Name = "R4Total";
			FormulaData R3Total = REF(Total, 3); R3Total.Name = "R3Total";
			FormulaData R2Total = REF(Total, 2); R2Total.Name = "R2Total";
			FormulaData R1Total = REF(Total, 1); R1Total.Name = "R1Total";
			// A branch yields its phase value only when that flag is set now but was not on the
			// prior bar; for example BearP going from 0 to -3 gives Signal -3 on that bar and 0 on
			// the bars after.
			FormulaData Signal = IF(RecP == 1 & REF(RecP,1) != 1, 1, IF(WarnP == -1 & REF(WarnP,1) != -1, -1, IF(AcumP == 2 & REF(AcumP,1) != 2, 2, IF(DispP == -2 & REF(DispP,1) != -2, -2, IF(BullP == 3 & REF(BullP,1) != 3, 3, IF(BearP == -3 & REF(BearP,1) != -3, -3, 0))))));
			Signal.Name = "Signal";
			// Positive Total means RecP, AcumP or BullP is active, giving 1; otherwise 0.
			FormulaData BorB = IF((Total > 0), 1, 0); BorB.Name = "BorB";
			return new FormulaPackage(new FormulaData[] { RecP,WarnP,AcumP,DispP,BullP,BearP,Total,R4Total,R3Total,R2Total,R1Total,Signal,BorB }, "");
		}
	}
}
