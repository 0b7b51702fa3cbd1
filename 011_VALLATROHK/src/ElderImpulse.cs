/*
 * Labels each bar by momentum: Up when both the 13-period EMA of the close and the MACD(12,26,9)
 * histogram rose from the previous bar, Down when both fell, and Neutral otherwise. It returns the
 * three flag series plus a shaded region for each.
 */
using System.Numerics;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class ElderImpulse : FormulaBase
	{
		public ElderImpulse()
		{

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData EMA13;
			FormulaData MacdHist;
			FormulaData Up;
			FormulaData Down;
			FormulaData Neutral;
			FormulaData FillUp;
			FormulaData FillDown;
			FormulaData FillNeutral;

			EMA13 = EMA(C, 13);
			EMA13.Name = "EMA13";

			MacdHist = FML("MACD(12,26,9)[HIST]");
			MacdHist.Name = "MacdHist";

			// REF(x, 1) is the prior bar, so both series must strictly rise.
			Up = EMA13 > REF(EMA13, 1) & MacdHist > REF(MacdHist, 1);
			Up.Name = "Up";
			Up.SetAttrs("Width2,ColorGreen");

			Down = EMA13 < REF(EMA13, 1) & MacdHist < REF(MacdHist, 1);
			Down.Name = "Down";
			Down.SetAttrs("Width2,ColorRed");

			// Covers bars where the two series disagree or either stays flat.
			Neutral = NOT(Up) & NOT(Down);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("Width2,ColorBlue");

			FillUp = FILLRGN(Up == 1, 1, 0);
			FillUp.SetAttrs("ExtendLR,Brush#60008000");

			FillDown = FILLRGN(Down == 1, 1, 0);
			FillDown.SetAttrs("ExtendLR,Brush#60800000");

			FillNeutral = FILLRGN(Neutral == 1, 1, 0);
			FillNeutral.SetAttrs("ExtendLR,Brush#604169E1");

			return new FormulaPackage(new FormulaData[] { Up, Down, Neutral, FillUp, FillDown, FillNeutral }, "");
		}

		public override string LongName { get => "ElderImpulse"; }
		public override string Description { get => ""; }
	}

}
