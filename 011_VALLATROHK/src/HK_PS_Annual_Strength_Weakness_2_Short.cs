/*
 * Same regime logic as HK_PS_Annual_Strength_Weakness_2, but returns only the shading and an Event
 * flag marking where a short regime begins; it differs from the _Long script only in the series
 * given to CROSS.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK 
{
 /// <summary>
 /// HK_PS_Annual_Strength_Weakness_2_Short User Script Define
 /// LongDesp: Event
 /// </summary>
	[UserCategory("HK")]
	public class HK_PS_Annual_Strength_Weakness_2_Short :FormulaBase 
	{
		public HK_PS_Annual_Strength_Weakness_2_Short()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			#region Local Variable Define

			FormulaData annualReturn = (RORPCT(C,63) +RORPCT(REF(C,63),63) +RORPCT(REF(C,126),63) +RORPCT(REF(C,189),63));annualReturn.Name="var1";
// Position of annualReturn in its 252-bar range, from 0 at the low to 1 at the high, smoothed by
// summing both parts over 5 bars.
FormulaData returnPosition = (SUM((annualReturn - LLV(annualReturn, 252)), 5) / SUM((HHV(annualReturn, 252) - LLV(annualReturn, 252)), 5));returnPosition.Name="var2";
			FormulaData isStrong = (returnPosition>0.5);isStrong.Name="a";
			FormulaData isWeak = (returnPosition<0.5);isWeak.Name="b";
			FormulaData Long = (BARSSINCE(isStrong) < BARSSINCE(isWeak));Long.Name="Long";Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(isStrong) > BARSSINCE(isWeak));Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData g1 = FILLRGN((Long>0),0,Long);
			g1.SetAttrs("Brush#50008000");
			FormulaData g2 = FILLRGN((Short>0),0,Short);
			g2.SetAttrs("Brush#50800000");
			// Fires as Short rises through 0.5, i.e. on the first bar of each short run.
			FormulaData Event = CROSS(Short,0.5);Event.Name="Event";
            return new FormulaPackage(new  FormulaData[3]{g1,g2,Event},"");
			#endregion		
		} 
		
		public override string LongName
		{
			get{return "Event";}
		}
		public override string Description
		{
			get{return "";}
		}
	}

}
