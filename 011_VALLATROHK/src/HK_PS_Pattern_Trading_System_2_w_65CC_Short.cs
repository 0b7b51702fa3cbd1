/*
 * Run builds the same trend gate, bar patterns and shaded Long and Short regions as the long-side
 * formula. The difference is that its Event marks bars where the Short state switches on. The gate
 * compares C with MA(C,65) over five bars, and the more recent pattern by BARSSINCE picks the
 * side.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_65CC_Short : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_2_w_65CC_Short()
		{
		}
		#region FormulaBase Members
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider=DP;
			// -1 is tested first. If C is below MA(C,65) on all five bars, SUM is 5 and 5>4 gives
			// -1. If the bars split 3 and 2, neither sum passes and the result is 0.
			FormulaData TradingDirection=	IF(SUM(C<MA(C,65),5)>4,-1,IF(SUM(C>MA(C,65),5)>4,1,0));
			TradingDirection.Name="TD";
			TradingDirection.SetAttrs("colorstick");
			FormulaData ConditionA=(	L>REF(L,1) )& ( C>REF(H,1) ) & ( O>REF(C,1) ) & ( C>(H+L)/2 ) & ( C>O );
			ConditionA.Name="a";
			FormulaData ConditionB=(	H<REF(H,1) )& ( C<REF(L,1) ) & ( O<REF(C,1) ) & ( C<(H+L)/2 ) & ( C<O );
			ConditionB.Name="b";
			FormulaData Long=( BARSSINCE(ConditionA)<BARSSINCE(ConditionB) ) & ( TradingDirection>0 );
			Long.Name="Long";
			Long.SetAttrs("ColorGreen");
			// Short also needs TradingDirection at -1, so a recent ConditionB alone is not enough.
			FormulaData Short=( BARSSINCE(ConditionA)>BARSSINCE(ConditionB) ) & ( TradingDirection<0 );
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData LongRegion=FILLRGN( Long>0,0, Long);
			LongRegion.SetAttrs("Brush#50008000");
			FormulaData ShortRegion=FILLRGN( Short>0,0, Short);
			ShortRegion.SetAttrs("Brush#50800000");
			// Short is 0 or 1, so CROSS against 0.5 fires only on the bar where it turns from 0 to
			// 1.
			FormulaData Event=CROSS(Short,0.5);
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
