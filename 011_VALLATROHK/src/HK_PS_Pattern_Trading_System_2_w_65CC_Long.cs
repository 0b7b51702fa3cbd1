/*
 * Run turns one data provider into two shaded regions and an Event series that fires only where
 * the Long state switches on. A trend gate built from five bars of C against MA(C,65) limits which
 * side may be active. Two mirrored five-part bar patterns then decide which side holds by
 * comparing their BARSSINCE counts.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_65CC_Long : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_2_w_65CC_Long()
		{
		}
		#region FormulaBase Members
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider=DP;
			// SUM(...,5)>4 needs a total of 5, so every one of the last five comparisons must
			// hold. Mixed bars, or bars equal to MA(C,65), leave the value at 0.
			FormulaData TradingDirection=	IF(SUM(C<MA(C,65),5)>4,-1,IF(SUM(C>MA(C,65),5)>4,1,0));
			TradingDirection.Name="TD";
			TradingDirection.SetAttrs("colorstick");
			FormulaData ConditionA=(	L>REF(L,1) )& ( C>REF(H,1) ) & ( O>REF(C,1) ) & ( C>(H+L)/2 ) & ( C>O );
			ConditionA.Name="a";
			FormulaData ConditionB=(	H<REF(H,1) )& ( C<REF(L,1) ) & ( O<REF(C,1) ) & ( C<(H+L)/2 ) & ( C<O );
			ConditionB.Name="b";
			// ConditionA needs C>O and ConditionB needs C<O, so they never fire on the same bar.
			// When the two BARSSINCE counts are equal, both Long and Short stay 0.
			FormulaData Long=( BARSSINCE(ConditionA)<BARSSINCE(ConditionB) ) & ( TradingDirection>0 );
			Long.Name="Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short=( BARSSINCE(ConditionA)>BARSSINCE(ConditionB) ) & ( TradingDirection<0 );
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData LongRegion=FILLRGN( Long>0,0, Long);
			LongRegion.SetAttrs("Brush#50008000");
			FormulaData ShortRegion=FILLRGN( Short>0,0, Short);
			ShortRegion.SetAttrs("Brush#50800000");
			// Long is a 0/1 series, so crossing 0.5 happens only on a bar where it goes from 0 to
			// 1.
			FormulaData Event=CROSS(Long,0.5);
			Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {LongRegion, ShortRegion, Event}, "");
			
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
		#endregion 
	}
}
