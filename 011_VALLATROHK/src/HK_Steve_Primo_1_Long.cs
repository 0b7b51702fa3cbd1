/*
 * Marks the first bar of a long pullback condition. The midpoint of the prior 21 bars' high/low
 * channel must be above its value five bars back, the close must lie between LKC and that
 * midpoint, and the 5-bar RSI must be below 35. DataProvider must be set from DP before prices are
 * read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Steve_Primo_1_Long : FormulaBase
	{

		public HK_Steve_Primo_1_Long() : base()
		{

		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// REF(HIGH, 1) keeps the current bar out of the window, so its own high and low never
			// move UB, LB or MPoint.
			FormulaData UB = HHV(REF(HIGH, 1), 21);
			UB.Name = "UB";
			UB.SetAttrs("width2,colorViolet");
			FormulaData LB = LLV(REF(LOW, 1), 21);
			LB.Name = "LB";
			LB.SetAttrs("width2,ColorViolet");
			FormulaData MPoint = (UB + LB) / 2;
			MPoint.Name = "MPoint";
			MPoint.SetAttrs("width2,ColorBlack");

			FormulaData M50 = SMA(CLOSE, 50);
			M50.Name = "M50";
			FormulaData Rng = EMA(ATR(1), 50);
			Rng.Name = "Rng";
			// M50 100 and Rng 4 put UKC at 101 and LKC at 99.
			FormulaData UKC = M50 + Rng * .25;
			UKC.Name = "UKC";
			UKC.SetAttrs("width2,ColorCyan");
			FormulaData LKC = M50 - Rng * .25;
			LKC.Name = "LKC";
			LKC.SetAttrs("width2,ColorCyan");
			FormulaData RS5 = RSI(CLOSE, 5);
			RS5.Name = "RS5";
			FormulaData SlopeL = (MPoint > REF(MPoint, 5));
			SlopeL.Name = "SlopeL";
			FormulaData SlopeS = (MPoint < REF(MPoint, 5));
			SlopeS.Name = "SlopeS";
			// C# binds > and < tighter than ==, and == tighter than &, so this is four separate
			// tests joined by &.
			FormulaData C1L = SlopeL == 1 & CLOSE > LKC & CLOSE < MPoint & RS5 < 35;
			C1L.Name = "C1L";
			FormulaData C1S = SlopeS == 1 & CLOSE < UKC & CLOSE > MPoint & RS5 > 65;
			C1S.Name = "C1S";
			// True only where C1L holds now but did not on the previous bar, so a run of
			// qualifying bars yields a single event.
			FormulaData Event = C1L == 1 & REF(C1L, 1) == 0;
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new[] { Event },"");

		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
