/*
 * Emits one event series for where the 13-bar weighted average of the bar midpoint drops below its
 * own value from 8 bars earlier, found by passing the shifted line first to CROSSABOVE; only Event
 * is returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;


	using static JalveVel.Edge.Scripting.FormulaBase;

	[UserCategory ("HK")]
	public class HK_Chaos_Balance_Lines_Blue_Short: FormulaBase
	{
		public HK_Chaos_Balance_Lines_Blue_Short ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			FormulaData A3 = WMA((H + L) / 2, 13);A3.Name=@"A3";A3.SetAttrs(@"Width2,ColorGreen");
			FormulaData RA3 = REF(WMA((H + L) / 2, 13), 8);RA3.Name=@"RA3";RA3.SetAttrs(@"Width2,ColorRed");
			FormulaData Event = CROSSABOVE((RA3), (A3));Event.Name=@"Event";Event.SetAttrs(@"Width3,ColorRed");
			 return new FormulaPackage(new FormulaData[] { Event}, "");
		}
		
			public override string LongName { get { return @"Event";}}
			public override string Description { get { return @"";}}
		}
}
