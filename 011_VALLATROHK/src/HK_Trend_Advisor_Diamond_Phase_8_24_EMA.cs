/*
 * Sorts each bar into one of six phases by how the close lies against an 8-bar and a 24-bar EMA of
 * the close. Run builds both averages, derives six flag series from them, sums the flags into a
 * stepped Total line and shades each phase's band between zero and its value.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Trend_Advisor_Diamond_Phase_8_24_EMA : FormulaBase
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
			// Set first so CLOSE and EMA below read the bars passed in.
			DataProvider = DP;
			FormulaData ML1 = EMA( CLOSE, 8); ML1.Name = "ML1"; 
			FormulaData ML2 = EMA( CLOSE, 24); ML2.Name = "ML2"; 
			// The six tests are the six strict orderings of ML1, ML2 and CLOSE, so at most one
			// flag is nonzero per bar: ML1 10, CLOSE 11, ML2 12 gives RecP 1 and the other five 0.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
			// Total therefore equals the active phase's value, from -3 to 3; a tie between any two
			// of the three inputs zeroes every flag and so Total.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData RB = FILLRGN(RecP, 0, 1); RB.SetAttrs("ExtendLR,Brush#80ADFF2F");
			FormulaData AB = FILLRGN(AcumP, 0, 2); AB.SetAttrs("ExtendLR,Brush#8000FF00");
			FormulaData BB = FILLRGN(BullP, 0, 3); BB.SetAttrs("ExtendLR,Brush#80008000");
			FormulaData WB = FILLRGN(WarnP, -1, 0); WB.SetAttrs("ExtendLR,Brush#80FFA500");
			FormulaData IB = FILLRGN(DispP, -2, 0); IB.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData DB = FILLRGN(BearP, -3, 0); DB.SetAttrs("ExtendLR,Brush#808B008B");
			SETTEXTVISIBLE(Total, false);
			return new FormulaPackage(new FormulaData[] { Total, RB, AB, BB, WB, IB, DB }, "");
		}
	}
}
