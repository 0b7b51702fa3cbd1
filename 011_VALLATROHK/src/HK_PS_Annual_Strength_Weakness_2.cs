/*
 * Marks long and short regimes from where a trailing 252-bar return sum sits within its own
 * 252-bar range, with no trend filter. Returns the Long and Short flags themselves together with
 * their shading.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK 
{
 /// <summary>
 /// HK_PS_Annual_Strength_Weakness_2 User Script Define
 /// LongDesp: System
 /// </summary>
	[UserCategory("HK")]
	public class HK_PS_Annual_Strength_Weakness_2 :FormulaBase 
	{
		public HK_PS_Annual_Strength_Weakness_2()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			#region Local Variable Define

			FormulaData annualReturn = (RORPCT(C,63) +RORPCT(REF(C,63),63) +RORPCT(REF(C,126),63) +RORPCT(REF(C,189),63));annualReturn.Name="var1";
            // Share of the 252-bar range, summed over 5 bars: 0 at the range low, 1 at the high.
            // E.g. low -10, high 30 and annualReturn 10 on all 5 bars gives 100/200 = 0.5, which
            // is neither strong nor weak, so the regime holds.
            FormulaData returnPosition = (SUM((annualReturn - LLV(annualReturn, 252)),5) / SUM((HHV(annualReturn, 252) - LLV(annualReturn, 252)),5));returnPosition.Name="var2";
			FormulaData isStrong = (returnPosition>0.5);isStrong.Name="a";
			FormulaData isWeak = (returnPosition<0.5);isWeak.Name="b";
			FormulaData Long = (BARSSINCE(isStrong) < BARSSINCE(isWeak));Long.Name="Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(isStrong) > BARSSINCE(isWeak));Short.Name="Short";
			Short.SetAttrs("ColorRed");
			FormulaData g1 = FILLRGN((Long>0),0,Long);
			g1.SetAttrs("Brush#50008000");
			FormulaData g2 = FILLRGN((Short>0),0,Short);
			g2.SetAttrs("Brush#50800000");
			
            return new FormulaPackage(new  FormulaData[4]{Long,Short,g1,g2},"");
			#endregion		
		} 
		
		public override string LongName
		{
			get{return "System";}
		}

		public override string Description
		{
			get{return "";}
		}
	}

}
