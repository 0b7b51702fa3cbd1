/*
 * Flags the bar on which, over a single configurable window N, an upside breakout becomes more
 * recent than a downside one. The breakout is tested by the close clearing the window's extreme by
 * two 10-bar ATRs.
 */
using JalveVel.Edge.Scripting;
using FormulaDP = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_XA0 : FormulaBase
	{
		public double N;
		public HK_Oracle_Bands_Close_Breakout_XA0()
		{
			// Registers N as an integer parameter with the values "5", "5" and "100".
			base.AddParam("N", "5", "5", "100", "", FormulaParamType.INT_TYPE);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaDP A = (C > (LLV(L, N) + (2 * ATR(10))));
			A.Name="A";
			FormulaDP B = (C < (HHV(H, N) - (2 * ATR(10))));
			B.Name="B";
			// The flag is 1 when the upside test held more recently; a tie gives 0.
			FormulaDP AB = IF(((BARSSINCE(A) < BARSSINCE(B))), 1, 0);
			AB.Name="AB";
			AB.SetAttrs("Colorstick");
			// Crossing 0.5 picks out the bar where AB moves from 0 to 1.
			FormulaDP Event = CROSS(AB, 0.5);
			Event.Name="Event";
			return new FormulaPackage(new FormulaDP[1] { Event }, "");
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
