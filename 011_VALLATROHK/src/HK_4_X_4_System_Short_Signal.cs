/*
 * Flags a bar whose close falls after five bars that began at a 20-bar low and closed flat or
 * higher on each bar, mirroring the long signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_X_4_System_Short_Signal : FormulaBase
	{
		public HK_4_X_4_System_Short_Signal()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// REF(LLV(L, 20), 1) spans the 20 bars ending one bar back, including the bar five
			// back, so equality means that bar holds the window's lowest low.
			var Con1 = REF(L, 5) == REF(LLV(L, 20), 1); Con1.Name = "Con1";
			var Con2 = REF(C, 5) <= REF(C, 4); Con2.Name = "Con2";
			var Con3 = REF(C, 4) <= REF(C, 3); Con3.Name = "Con3";
			var Con4 = REF(C, 3) <= REF(C, 2); Con4.Name = "Con4";
			var Con5 = REF(C, 2) <= REF(C, 1); Con5.Name = "Con5";
			// Con6 is strict, so an unchanged close blocks the event even when Con1 to Con5 hold.
			var Con6 = REF(C, 1) > C; Con6.Name = "Con6";
			var Event = Con1 + Con2 + Con3 + Con4 + Con5 + Con6 == 6; Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new[] { Event }, "");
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
