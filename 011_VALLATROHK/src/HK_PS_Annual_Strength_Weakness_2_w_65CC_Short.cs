/*
 * Builds a short-entry event from two filters and shades the chart where each side holds. TD
 * scores the last five bars by where C sits against MA(C, 65). rangePosition places a four-part
 * return sum within its 252-bar range. Short needs both filters to agree, and Event marks where
 * Short turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Annual_Strength_Weakness_2_w_65CC_Short:FormulaBase
	{
		public HK_PS_Annual_Strength_Weakness_2_w_65CC_Short():base(){}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			
			FormulaData TD = (IF(SUM((C < MA(C, 65)),5) > 4,-1, IF(SUM((C > MA(C, 65)),5) > 4,1, 0)));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData annualReturn = ((((RORPCT(C,63) + RORPCT(REF(C,63),63)) + RORPCT(REF(C,126),63)) + RORPCT(REF(C,189),63)));
			annualReturn.Name = "var1";
			// Each numerator term is annualReturn's distance above its 252-bar low, and each
			// denominator term is that range's width. A series pinned at its low for five bars
			// gives 0, and one pinned at its high gives 1.
			FormulaData rangePosition = ((SUM((annualReturn - LLV(annualReturn,252)),5) / SUM((HHV(annualReturn,252) - LLV(annualReturn,252)),5)));
			rangePosition.Name = "var2";
			FormulaData strong = (rangePosition > 0.5);
			strong.Name = "a";
			FormulaData weak = (rangePosition < 0.5);
			weak.Name = "b";
			FormulaData Long = (((BARSSINCE(strong) < BARSSINCE(weak)) &  (TD > 0)));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (((BARSSINCE(strong) > BARSSINCE(weak)) &  (TD < 0)));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData FILLRegion = (FILLRGN((Long > 0),0,Long));
			FILLRegion.SetAttrs("Brush#50008000");
			FormulaData FILLRegion_2 = (FILLRGN((Short > 0),0,Short));
			FILLRegion_2.SetAttrs("Brush#50800000");
			// Only Short feeds Event here, so the Long fill is drawn but never triggers.
			FormulaData Event = CROSS(Short,0.5);
			Event.Name = "Event";
			return new FormulaPackage(new[]{    FILLRegion,    FILLRegion_2,    Event},"");
		}
		public override string LongName {get{return "Event";}}
		public override string Description {get{return "";}}
	}
}
