/*
 * Classifies each bar by the order of a 3-bar EMA of CLOSE, an 8-bar EMA (ML1) and a 20-bar SMA
 * (ML2). It codes the phase from -3 to 3 in Total and shades a band from zero to the active
 * phase's code. Only Total and the six bands are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_SyneVo_3_8_20 : FormulaBase
	{

		public HK_SyneVo_3_8_20()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			FormulaData ml1 = EMA(CLOSE,8);
			ml1.Name = "ML1";

			FormulaData ml2 = SMA(CLOSE,20);
			ml2.Name = "ML2";
			
			// Because the comparisons are strict, each of the six conditions matches exactly one
			// ordering of the three averages. For example, RecP needs ML1 < 3-bar EMA < ML2 and
			// BullP needs ML2 < ML1 < 3-bar EMA, so at most one phase is nonzero on a bar.
			FormulaData recPhase = IF((ml1<ml2 & EMA(CLOSE,3)<ml2 & EMA(CLOSE,3)>ml1),1,0);
			recPhase.Name = "RecP";
			recPhase.SetAttrs("ColorLightGreen");

			FormulaData warnPhase = IF((ml1>ml2 & EMA(CLOSE,3)>ml2 & EMA(CLOSE,3)<ml1),-1,0);
			warnPhase.Name = "WarnP";
			warnPhase.SetAttrs("ColorOrange");
			
			FormulaData acumPhase = IF((ml1<ml2 & EMA(CLOSE,3)>ml2 & EMA(CLOSE,3)>ml1),2,0);
			acumPhase.Name = "AcumP";
			acumPhase.SetAttrs("ColorGreen");

			FormulaData dispPhase = IF((ml1>ml2 & EMA(CLOSE,3)<ml2 & EMA(CLOSE,3)<ml1),-2,0);
			dispPhase.Name = "DispP";
			dispPhase.SetAttrs("ColorRed");
			
			FormulaData bullPhase = IF((ml1>ml2 & EMA(CLOSE,3)>ml2 & EMA(CLOSE,3)>ml1),3,0);
			bullPhase.Name = "BullP";
			bullPhase.SetAttrs("ColorDarkGreen");

			FormulaData bearPhase = IF((ml1<ml2 & EMA(CLOSE,3)<ml2 & EMA(CLOSE,3)<ml1),-3,0);
			bearPhase.Name = "BearP";
			bearPhase.SetAttrs("ColorDarkRed");
			
			// Because the phases exclude each other, the sum equals the active phase's code; when
			// two of the averages are equal, no phase matches and the sum is 0.
			FormulaData total = recPhase + warnPhase + acumPhase + dispPhase + bullPhase + bearPhase;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");

			// Each band runs from zero to its phase's code and is gated by that phase's series.
			// Positive codes shade above zero and negative codes below.
			FormulaData up1 = FILLRGN(recPhase,0,1);
			up1.Name = "PlotUp1";
			up1.SetAttrs("ExtendLR,Brush#80ADFF2F");

			FormulaData up2 = FILLRGN(acumPhase,0,2);
			up2.Name = "PlotUp2";
			up2.SetAttrs("ExtendLR,Brush#8000FF00");

			FormulaData up3 = FILLRGN(bullPhase,0,3);
			up3.Name = "PlotUp3";
			up3.SetAttrs("ExtendLR,Brush#80008000");

			FormulaData dn1 = FILLRGN(warnPhase,-1,0);
			dn1.Name = "PlotDn1";
			dn1.SetAttrs("ExtendLR,Brush#80FFA500");

			FormulaData dn2 = FILLRGN(dispPhase,-2,0);
			dn2.Name = "PlotDn2";
			dn2.SetAttrs("ExtendLR,Brush#80FF0000");

			FormulaData dn3 = FILLRGN(bearPhase,-3,0);
			dn3.Name = "PlotDn3";
			dn3.SetAttrs("ExtendLR,Brush#808B008B");
			
			return new FormulaPackage(new FormulaData[] { total, up1, up2, up3, dn1, dn2, dn3 }, string.Empty);

		}

		public override string LongName
		{
			get { return "Phase"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
