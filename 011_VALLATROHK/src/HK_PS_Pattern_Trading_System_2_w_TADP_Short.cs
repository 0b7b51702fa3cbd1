/*
 * Run classifies CLOSE against MA(CLOSE,50) and MA(CLOSE,200) into six signed zones summed as
 * TrendDirection. It gates Long and Short by that sign and by which of two bar patterns BARSSINCE
 * finds nearer. It returns the shaded regions and an Event that fires where Short switches on.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_TADP_Short : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_2_w_TADP_Short()
		{
		}
		#region FormulaBase Members
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider=DP;
			FormulaData ML1=	MA(CLOSE,50);
			ML1.Name="ML1";
			FormulaData ML2=	MA(CLOSE,200);
			ML2.Name="ML2";
			FormulaData RecP=	IF(ML1<ML2 &  CLOSE<ML2 &  CLOSE>ML1,1,0);
			RecP.Name="RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP=	IF(ML1>ML2 &  CLOSE>ML2 &  CLOSE<ML1,-1,0);
			WarnP.Name="WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP=	IF(ML1<ML2 &  CLOSE>ML2 &  CLOSE>ML1,2,0);
			AcumP.Name="AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP=	IF(ML1>ML2 &  CLOSE<ML2 &  CLOSE<ML1,-2,0);
			DispP.Name="DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP=	IF(ML1>ML2 &  CLOSE>ML2 &  CLOSE>ML1,3,0);
			BullP.Name="BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP=	IF(ML1<ML2 &  CLOSE<ML2 &  CLOSE<ML1,-3,0);
			BearP.Name="BearP";
			BearP.SetAttrs("ColorDarkRed");
			// The zone conditions cannot overlap, because each needs its own ordering of ML1, ML2
			// and CLOSE. For example, ML1=100, ML2=110 and CLOSE=95 set only BearP, so TD=-3. Any
			// tie between two of the values makes every flag 0.
			FormulaData TrendDirection=	RecP+WarnP+AcumP+DispP+BullP+BearP;
			TrendDirection.Name="TD";
			FormulaData ConditionA=(	L>REF(L,1) )& ( C>REF(H,1) ) & ( O>REF(C,1) ) & ( C>(H+L)/2 ) & ( C>O );
			ConditionA.Name="a";
			// Only when all five tests pass is ConditionB 1, so one failing test keeps it at 0.
			FormulaData ConditionB=(	H<REF(H,1) )& ( C<REF(L,1) ) & ( O<REF(C,1) ) & ( C<(H+L)/2 ) & ( C<O );
			ConditionB.Name="b";
			FormulaData Long=( BARSSINCE(ConditionA)<BARSSINCE(ConditionB) ) & ( TrendDirection>0 );
			Long.Name="Long";
			Long.SetAttrs("ColorGreen");
			// TrendDirection<0 admits WarnP, DispP and BearP bars. Short needs ConditionB to be
			// the nearer pattern; equal counts give 0.
			FormulaData Short=( BARSSINCE(ConditionA)>BARSSINCE(ConditionB) ) & ( TrendDirection<0 );
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData LongRegion=FILLRGN( Long>0,0, Long);
			LongRegion.SetAttrs("Brush#50008000");
			FormulaData ShortRegion=FILLRGN( Short>0,0, Short);
			ShortRegion.SetAttrs("Brush#50800000");
			// Since Short holds only 0 or 1, crossing 0.5 marks the single bar where it turns on.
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
