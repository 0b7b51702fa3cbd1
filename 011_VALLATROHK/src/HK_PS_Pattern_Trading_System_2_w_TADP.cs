/*
 * Run places CLOSE in one of six zones relative to MA(CLOSE,50) and MA(CLOSE,200), and sums the
 * zone flags into TrendDirection. The sign of TrendDirection then gates pattern-based Long and
 * Short states. Those states are chosen by whichever of two five-part bar patterns is nearer by
 * BARSSINCE. This formula returns the raw Long and Short series ahead of their shaded regions, and
 * no Event.
 */
using VALLATRO;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_TADP : FormulaBase
	{
		public HK_PS_Pattern_Trading_System_2_w_TADP()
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
			// The three strict comparisons leave only six possible orderings, and each one matches
			// one flag. At most one flag is non-zero, so TD is ±1, ±2, ±3, or 0 when any two
			// values tie. For example, ML1=100, ML2=110 and CLOSE=105 set only RecP, giving TD=1.
			FormulaData TrendDirection=	RecP+WarnP+AcumP+DispP+BullP+BearP;
			TrendDirection.Name="TD";
			// All five tests are joined with &, so one failing test zeroes the bar.
			FormulaData ConditionA=(	L>REF(L,1) )& ( C>REF(H,1) ) & ( O>REF(C,1) ) & ( C>(H+L)/2 ) & ( C>O );
			ConditionA.Name="a";
			FormulaData ConditionB=(	H<REF(H,1) )& ( C<REF(L,1) ) & ( O<REF(C,1) ) & ( C<(H+L)/2 ) & ( C<O );
			ConditionB.Name="b";
			// TrendDirection>0 admits RecP, AcumP and BullP bars alike. Long therefore also allows
			// bars where ML1 is below ML2.
			FormulaData Long=( BARSSINCE(ConditionA)<BARSSINCE(ConditionB) ) & ( TrendDirection>0 );
			Long.Name="Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short=( BARSSINCE(ConditionA)>BARSSINCE(ConditionB) ) & ( TrendDirection<0 );
			Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData LongRegion=FILLRGN( Long>0,0, Long);
			LongRegion.SetAttrs("Brush#50008000");
			FormulaData ShortRegion=FILLRGN( Short>0,0, Short);
			ShortRegion.SetAttrs("Brush#50800000");
			// Order matters to the consumer: Long, Short, then the two regions.
			return new FormulaPackage(new FormulaData[] {Long, Short, LongRegion, ShortRegion}, "");
			
		}

		public override string LongName
		{
			get
			{
				return "System";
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
