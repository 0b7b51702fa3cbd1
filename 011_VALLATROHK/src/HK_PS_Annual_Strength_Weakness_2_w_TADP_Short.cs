/*
 * Scores each bar by the ordering of CLOSE against MA(CLOSE,50) and MA(CLOSE,200). It then
 * requires that score to be negative and the 252-bar range position of a four-part return sum to
 * have been below 0.5 more recently than above it. Event marks where this combined Short condition
 * turns on. Long and Short appear only through their fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Annual_Strength_Weakness_2_w_TADP_Short:FormulaBase
	{
		public HK_PS_Annual_Strength_Weakness_2_w_TADP_Short():base(){}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			
			FormulaData ML1 = MA(CLOSE,50);
			ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE,200);
			ML2.Name = "ML2";
			// CLOSE below ML1 below ML2 selects BearP = -3 alone; equal values match none of the
			// six, giving TD 0.
			FormulaData RecP = (IF((ML1 < ML2) &  (CLOSE < ML2) &  (CLOSE > ML1),1,0));
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = (IF((ML1 > ML2) &  (CLOSE > ML2) &  (CLOSE < ML1),-1,0));
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = (IF((ML1 < ML2) &  (CLOSE > ML2) &  (CLOSE > ML1),2,0));
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = (IF((ML1 > ML2) &  (CLOSE < ML2) &  (CLOSE < ML1),-2,0));
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = (IF((ML1 > ML2) &  (CLOSE > ML2) &  (CLOSE > ML1),3,0));
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = (IF((ML1 < ML2) &  (CLOSE < ML2) &  (CLOSE < ML1),-3,0));
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			
			
			
			
			FormulaData TD = ((((((RecP + WarnP) + AcumP) + DispP) + BullP) + BearP));
			TD.Name = "TD";
			// Four RORPCT terms of 63 bars each are summed, the last three on C with REF shifts of
			// 63, 126 and 189 bars, together covering 252 bars.
			FormulaData annualReturn = ((((RORPCT(C,63) + RORPCT(REF(C,63),63)) + RORPCT(REF(C,126),63)) + RORPCT(REF(C,189),63)));
			annualReturn.Name = "var1";
			FormulaData rangePosition = ((SUM((annualReturn - LLV(annualReturn,252)),5) / SUM((HHV(annualReturn,252) - LLV(annualReturn,252)),5)));
			rangePosition.Name = "var2";
			FormulaData strong = (rangePosition > 0.5);
			strong.Name = "a";
			FormulaData weak = (rangePosition < 0.5);
			weak.Name = "b";
			FormulaData Long = (((BARSSINCE(strong) < BARSSINCE(weak)) &  (TD > 0)));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			// Weak being more recent than strong means rangePosition last sat below 0.5; TD must
			// also be -1 to -3.
			FormulaData Short = (((BARSSINCE(strong) > BARSSINCE(weak)) &  (TD < 0)));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData FILLRegion = (FILLRGN((Long > 0),0,Long));
			FILLRegion.SetAttrs("Brush#50008000");
			FormulaData FILLRegion_2 = (FILLRGN((Short > 0),0,Short));
			FILLRegion_2.SetAttrs("Brush#50800000");
			// Only Short feeds Event here; it fires where Short rises past 0.5 from 0 to 1.
			FormulaData Event = CROSS(Short,0.5);
			Event.Name = "Event";
			return new FormulaPackage(new[]{    FILLRegion,    FILLRegion_2,    Event},"");
		}
		public override string LongName {get{return "Event";}}
		public override string Description {get{return "";}}
	}
}
