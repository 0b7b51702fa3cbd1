/*
 * Rebuilds the six-bar range switch state Long6 and outputs only Event, which marks the bars where
 * that state turns off.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")] 
	public class HK_PS_6_Day_Range_Switch_Short : FormulaBase
	{
		public HK_PS_6_Day_Range_Switch_Short() : base() { }
		public override string LongName
		{
			get { return "Event"; }
		}
		public override string Description
		{
			get { return @""; }
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData D9 = IF(C > REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))),1), MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))), MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5))))))); D9.Name = "D9";
			FormulaData D10 = IF(C < REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5)))))),1), MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),REF(H,5)))))), MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),REF(L,5))))))); D10.Name = "D10";
			// A6 fires when the close crosses above D9, and B6 fires when D10 crosses above the
			// close, meaning the close falls through it.
			FormulaData A6 = CROSS(C, D9); A6.Name = "A6"; 
			FormulaData B6 = CROSS(D10, C); B6.Name = "B6"; 
			FormulaData Long6 = BARSSINCE(A6) < BARSSINCE(B6); Long6.Name = "Long6"; Long6.SetAttrs("ColorGreen"); 
			// With the arguments reversed, Event fires when Long6 drops from 1 to 0. That includes
			// bars where the two crossing counts become equal, not only a switch to the short
			// side.
			FormulaData Event = CROSS(0.5,Long6); Event.Name = "Event"; 
			return new FormulaPackage( new FormulaData[] { Event }, "" );
		}
	}
}
