/*
 * Builds chart formulas that give each bar a short-term direction based on whether its high and
 * low both rose or both fell against the previous bar. HK_HH_HL_LL_LH plots that direction as A.
 * Its _Long and _Short variants repeat the same calculation and output only the bar where A first
 * turns 1 or -1. The _w_TA_Diamond_Phase classes add a phase score TD from the 50- and 200-bar
 * averages of the close, and let A take a side only when TD agrees with it. Each class recomputes
 * everything in its own Run, with DataProvider assigned first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// A bar is up when its high and low are both at or above the previous bar's. Because
			// the test uses >= and <=, a bar that repeats the previous high and low counts as both
			// up and dn.
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";
			
			// A is 1 when the last up bar is more recent than the last dn bar, -1 in the reverse
			// case, and 0 when both counts are equal, as on a bar that is both. For example, up
			// two bars ago and dn five bars ago gives 2 < 5, so A = 1. A bar that is neither (a
			// higher high with a lower low, or the reverse) adds one to both counts, so A keeps
			// its sign.
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn), 1, IF(BARSSINCE(up) > BARSSINCE(dn), -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			return new FormulaPackage(new FormulaData[] { A }, "");
		}

		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }	
	}

	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH_Long : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";
			
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn), 1, IF(BARSSINCE(up) > BARSSINCE(dn), -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			// This is true only on the bar where A becomes 1 after a bar where it was not 1, so a
			// run of A = 1 fires once.
			FormulaData Event = A == 1 & NOT(REF(A,1) == 1); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}

	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH_Short : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";
			
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn), 1, IF(BARSSINCE(up) > BARSSINCE(dn), -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			// This mirrors the long event and fires on the first bar of each run where A is -1.
			FormulaData Event = A == -1 & NOT(REF(A,1) == -1); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}


	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH_w_TA_Diamond_Phase : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
			
			// The six conditions use strict comparisons and match the six possible orderings of
			// CLOSE, ML1 and ML2. So at most one of them is nonzero on any bar.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name="DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed");
						
			// TD is therefore a single phase code from -3 to 3, or 0 when two of the three values
			// are equal. For example, ML1 = 105, ML2 = 100 and CLOSE = 103 match only WarnP, so TD
			// = -1.
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name="TD";
			
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";


			
			// If the last up bar is more recent but TD <= 0, the outer test fails. The inner test
			// is then false too, so A is 0 rather than -1.
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn) & TD > 0, 1, IF(BARSSINCE(up) > BARSSINCE(dn) & TD < 0, -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			return new FormulaPackage(new FormulaData[] { A }, "");
		}

		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }	
	}

	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH_w_TA_Diamond_Phase_Long : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
			
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name="DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed");
						
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name="TD";
			
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";

			
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn) & TD > 0, 1, IF(BARSSINCE(up) > BARSSINCE(dn) & TD < 0, -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			// A takes only -1, 0 and 1, so crossing above 0.5 means a move from 0 or -1 to 1. For
			// example, A going from 0 to 1 fires, while A staying at 1 does not.
			FormulaData Event = CROSS(A, 0.5); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}

	[UserCategory("HK")]	
	public class HK_HH_HL_LL_LH_w_TA_Diamond_Phase_Short : JalveVel.Edge.Scripting.FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";
			
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name="DispP"; DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed");
						
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name="TD";
			
			FormulaData up = H >= REF(H,1) & L >= REF(L,1); up.Name = "up";
			FormulaData dn = H <= REF(H,1) & L <= REF(L,1); dn.Name="dn";

			
			FormulaData A = IF(BARSSINCE(up) < BARSSINCE(dn) & TD > 0, 1, IF(BARSSINCE(up) > BARSSINCE(dn) & TD < 0, -1, 0)); A.Name="A"; A.SetAttrs("colorstick");
			
			// The arguments are swapped so that the constant crosses above A, which fires when A
			// falls from 0 or 1 to -1.
			FormulaData Event = CROSS(-0.5, A); Event.Name = "Event";
			
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
