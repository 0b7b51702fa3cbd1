/*
 * Recomputes the six-phase classification and the Total series, then exposes the averages, each
 * phase, Total lagged by one to five bars, and six entry signals. Each signal fires when Total
 * first takes its phase's code. Every intermediate series is named and returned in the order it
 * was built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	
	[UserCategory("HK")]
	public class HK_SyneVo_3_8_20_Template : FormulaBase
	{

		public HK_SyneVo_3_8_20_Template()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			
			this.DataProvider = DP;
			
			FormulaData ml1 = EMA(CLOSE,8);
			ml1.Name = "ML1";

			FormulaData ml2 = SMA(CLOSE,20);
			ml2.Name = "ML2";
			
			// The phase rules must stay identical to HK_SyneVo_3_8_20 so that signals agree
			// with the plotted phase.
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
			
			FormulaData total = recPhase + warnPhase + acumPhase + dispPhase + bullPhase + bearPhase;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			
			// Each lag is Total shifted by its number of bars, so R3Total on a bar equals Total
			// three bars earlier.
			FormulaData r1Total = REF(total,1);
			r1Total.Name = "R1Total";
			
			FormulaData r2Total = REF(total,2);
			r2Total.Name = "R2Total";
			
			FormulaData r3Total = REF(total,3);
			r3Total.Name = "R3Total";

			FormulaData r4Total = REF(total,4);
			r4Total.Name = "R4Total";
			
			FormulaData r5Total = REF(total,5);
			r5Total.Name = "R5Total";

			// Each signal is true only on the first bar of a run in its phase. With Total of 0, 1,
			// 1 and 3 on four bars, RecP_Sig is true on the second bar and false on the third, and
			// BullP_Sig is true on the fourth. A phase that is left and entered again fires again.
			FormulaData recP_Sig = total == 1 & REF(total,1) != 1;
			recP_Sig.Name = "RecP_Sig";

			FormulaData warnP_Sig = total == -1 & REF(total,1) != -1;
			warnP_Sig.Name = "WarnP_Sig";
			
			FormulaData acumP_Sig = total == 2 & REF(total,1) != 2;
			acumP_Sig.Name = "AcumP_Sig";

			FormulaData dispP_Sig = total == -2 & REF(total,1) != -2;
			dispP_Sig.Name = "DispP_Sig";
			
			FormulaData bullP_Sig = total == 3 & REF(total,1) != 3;
			bullP_Sig.Name = "BullP_Sig";

			FormulaData bearP_Sig = total == -3 & REF(total,1) != -3;
			bearP_Sig.Name = "BearP_Sig";
			
			// Twenty series are returned, including ML1 and ML2, which HK_SyneVo_3_8_20 does not
			// return.
			return new FormulaPackage(new FormulaData[] { ml1, ml2, recPhase, warnPhase, acumPhase, dispPhase, bullPhase, bearPhase, total, r1Total, r2Total, r3Total, r4Total, r5Total, recP_Sig, warnP_Sig, acumP_Sig, dispP_Sig, bullP_Sig, bearP_Sig }, string.Empty);

		}

		public override string LongName
		{
			get { return "Template"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
