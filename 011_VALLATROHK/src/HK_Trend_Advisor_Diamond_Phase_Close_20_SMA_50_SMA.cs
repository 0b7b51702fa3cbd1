/*
 * Classifies each bar by where the close sits against its 20- and 50-bar averages and by which
 * average is higher, and plots the result as a stepped score from -3 to 3. Six IF series each hold
 * a fixed value on their own bars and zero elsewhere. Their sum, Total, is returned with one fill
 * per phase, and Total's text is hidden.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Trend_Advisor_Diamond_Phase_Close_20_SMA_50_SMA : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Trend_Advisor_Diamond_Phase_Close_20_SMA_50_SMA()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData ma20 = FormulaBase.MA(base.CLOSE, 20.0);
			ma20.Name = "ML1";
			FormulaData ma50 = FormulaBase.MA(base.CLOSE, 50.0);
			ma50.Name = "ML2";
			// Two of the eight orderings cannot occur: ma20 < ma50 rules out a close above ma50
			// yet below ma20, and the mirror case rules out the other. With strict inequalities at
			// most one phase is nonzero. For example, ma20 10, ma50 12 and close 11 give recovery
			// 1 and Total 1, and any tie leaves every phase at 0.
			FormulaData recoveryPhase = FormulaBase.IF(ma20 < ma50 & base.CLOSE < ma50 & base.CLOSE > ma20, 1.0, 0.0);
			recoveryPhase.Name = "RecP";
			recoveryPhase.SetAttrs("ColorLightGreen");
			FormulaData warningPhase = FormulaBase.IF(ma20 > ma50 & base.CLOSE > ma50 & base.CLOSE < ma20, -1.0, 0.0);
			warningPhase.Name = "WarnP";
			warningPhase.SetAttrs("ColorOrange");
			FormulaData accumulationPhase = FormulaBase.IF(ma20 < ma50 & base.CLOSE > ma50 & base.CLOSE > ma20, 2.0, 0.0);
			accumulationPhase.Name = "AcumP";
			accumulationPhase.SetAttrs("ColorGreen");
			FormulaData distributionPhase = FormulaBase.IF(ma20 > ma50 & base.CLOSE < ma50 & base.CLOSE < ma20, -2.0, 0.0);
			distributionPhase.Name = "DispP";
			distributionPhase.SetAttrs("ColorRed");
			FormulaData bullishPhase = FormulaBase.IF(ma20 > ma50 & base.CLOSE > ma50 & base.CLOSE > ma20, 3.0, 0.0);
			bullishPhase.Name = "BullP";
			bullishPhase.SetAttrs("ColorDarkGreen");
			FormulaData bearishPhase = FormulaBase.IF(ma20 < ma50 & base.CLOSE < ma50 & base.CLOSE < ma20, -3.0, 0.0);
			bearishPhase.Name = "BearP";
			bearishPhase.SetAttrs("ColorDarkRed");
			FormulaData total = recoveryPhase + warningPhase + accumulationPhase + distributionPhase + bullishPhase + bearishPhase;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// The phase series itself is the condition, so the band from 0 to that phase's own
			// value is filled only on bars where the phase is nonzero.
			FormulaData recoveryFill = base.FILLRGN(recoveryPhase, 0.0, 1.0);
			recoveryFill.SetAttrs("ExtendLR,Brush#80ADFF2F");
			FormulaData accumulationFill = base.FILLRGN(accumulationPhase, 0.0, 2.0);
			accumulationFill.SetAttrs("ExtendLR,Brush#8000FF00");
			FormulaData bullishFill = base.FILLRGN(bullishPhase, 0.0, 3.0);
			bullishFill.SetAttrs("ExtendLR,Brush#80008000");
			FormulaData warningFill = base.FILLRGN(warningPhase, -1.0, 0.0);
			warningFill.SetAttrs("ExtendLR,Brush#80FFA500");
			FormulaData distributionFill = base.FILLRGN(distributionPhase, -2.0, 0.0);
			distributionFill.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData bearishFill = base.FILLRGN(bearishPhase, -3.0, 0.0);
			bearishFill.SetAttrs("ExtendLR,Brush#808B008B");
			base.SETTEXTVISIBLE(total, false);
			return new FormulaPackage(new FormulaData[]
			{
			total,
			recoveryFill,
			accumulationFill,
			bullishFill,
			warningFill,
			distributionFill,
			bearishFill
			}, "");
		}
		public override string LongName
		{
			get
			{
				return "";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
