/*
 * Classifies every bar into one of six phases by where its close sits relative to 15-bar and
 * 60-bar typical-price averages lagged one bar. Run builds the averages, six exclusive flag series
 * and their sum Total, then returns Total with six colored fills, each spanning zero to its
 * phase's value.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Trend_Advisor_Diamond_Phase_Close_PL_Dots_W_M : FormulaBase
	{
		public override string LongName
		{
			get { return "Phase"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The average of (H + L + C) / 3 is shifted back one bar by REF, so the close being
			// tested never feeds the line it is compared with.
			FormulaData ML1 = REF( MA((H + L + C) / 3, 15), 1); ML1.Name = "ML1"; ML1.SetAttrs("Width3,ColorGray");
			FormulaData ML2 = REF( MA((H + L + C) / 3, 60), 1); ML2.Name = "ML2"; ML2.SetAttrs("Width3,ColorGray");
			// Strict comparisons make the six tests disjoint: ML1 20, CLOSE 21, ML2 22 sets only
			// RecP to 1.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
			// Total carries the active phase value between -3 and 3, and falls to 0 when two of
			// the inputs tie, because no flag is then set.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData RB = FILLRGN(RecP, 0, 1); RB.SetAttrs("ExtendLR,Brush#80ADFF2F");
			FormulaData AB = FILLRGN(AcumP, 0, 2); AB.SetAttrs("ExtendLR,Brush#8000FF00");
			FormulaData BB = FILLRGN(BullP, 0, 3); BB.SetAttrs("ExtendLR,Brush#80008000");
			FormulaData WB = FILLRGN(WarnP, -1, 0); WB.SetAttrs("ExtendLR,Brush#80FFA500");
			FormulaData IB = FILLRGN(DispP, -2, 0); IB.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData DB = FILLRGN(BearP, -3, 0); DB.SetAttrs("ExtendLR,Brush#808B008B");
			SETTEXTVISIBLE(Total, false);
			// Total is packed first, followed by the six fills.
			return new FormulaPackage(new FormulaData[] { Total, RB, AB, BB, WB, IB, DB }, "");
		}
	}
}
