/*
 * Plots an oscillator built from the bar midpoint and splits it into coloured segments by sign and
 * direction. It also adds a smoothed line and a band of ±1.3185 standard deviations around the
 * oscillator's 34-bar mean. Run computes the oscillator, derives four disjoint conditional series
 * from it, and returns them with their fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

#pragma warning disable IDE1006 // 命名样式
#pragma warning disable 109

namespace VALLATRO.HK{
	
[UserCategory("HK")]
	public class HK_ACC_Red : FormulaBase
	{
		/// <summary>
		/// Period of the moving average drawn over the oscillator; it has no effect on the
		/// oscillator itself.
		/// </summary>
		public double N;
		public HK_ACC_Red()
		{
			base.AddParam("N", "5", "2", "100", "", FormulaParamType.Normal);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// Takes the gap between the 5- and 34-bar averages of (H+L)/2 and subtracts the 5-bar
			// average of that same gap. For example, gaps of 1, 2, 3, 4 and 5 over the last five
			// bars give 5 - 3 = 2 on the latest bar.
			FormulaData ost = MA((this.H + this.L) / (FormulaData)2d, (FormulaData)5d) - 
				MA((this.H + this.L) / (FormulaData)2d, (FormulaData)34d) - 
				MA(MA((this.H + this.L) / (FormulaData)2d, (FormulaData)5d) - 
				MA((this.H + this.L) / (FormulaData)2d, (FormulaData)34d), 
				(FormulaData)5d);
			ost.Name = "OST";
			FormulaData con1 = ost >= (FormulaData)0d;
			con1.Name = "Con1";
			FormulaData con2 = ost < (FormulaData)0d;
			con2.Name = "Con2";
			FormulaData con3 = ost > REF(ost, (FormulaData)1d);
			con3.Name = "Con3";
			FormulaData con4 = ost < REF(ost, (FormulaData)1d);
			con4.Name = "Con4";
			// Each of the four series keeps ost only where its sign and direction both match, and
			// is NaN elsewhere, so at most one is drawn per bar. A bar whose value equals the one
			// before matches none of them.
			FormulaData bullRise = IF(con1 & con3, ost, (FormulaData)double.NaN);
			bullRise.Name = "BullRise";
			bullRise.SetAttrs("partline,Width2,ColorLime");
			FormulaData bullFall = IF(con1 & con4, ost, (FormulaData)double.NaN);
			bullFall.Name = "BullFall";
			bullFall.SetAttrs("partline,Width2,ColorGreen");
			FormulaData bearFall = IF(con2 & con4, ost, (FormulaData)double.NaN);
			bearFall.Name = "BearFall";
			bearFall.SetAttrs("partline,Width2,ColorDarkRed");
			FormulaData bearRise = IF(con2 & con3, ost, (FormulaData)double.NaN);
			bearRise.Name = "BearRise";
			bearRise.SetAttrs("partline,Width2,ColorRed");
			FormulaData ostAvg = MA(ost, this.N);
			ostAvg.Name = "OSTAvg";
			ostAvg.SetAttrs("width2,ColorBlue");
			FormulaData zeroLine = (FormulaData)0d;
			zeroLine.Name = "ZeroLine";
			zeroLine.SetAttrs("ColorBlack");
			FormulaData upperZone = MA(ost, (FormulaData)34d) + 
				(FormulaData)1.3185 * 
				STD(ost, (FormulaData)34d);
			upperZone.Name = "UpperZone";
			upperZone.SetAttrs("width2,colorViolet");
			FormulaData lowerZone = MA(ost, (FormulaData)34d) - 
				(FormulaData)1.3185 * 
				STD(ost, (FormulaData)34d);
			lowerZone.Name = "LowerZone";
			lowerZone.SetAttrs("width2,colorViolet");
			// The condition 1 is always true, so each fill shades between its series and 0
			// wherever that series has a value.
			FormulaData bullRiseFill = this.FILLRGN((FormulaData)1d, bullRise, (FormulaData)0d);
			bullRiseFill.SetAttrs("ExtendLR,Brush#5000FF00");
			FormulaData bullFallFill = this.FILLRGN((FormulaData)1d, bullFall, (FormulaData)0d);
			bullFallFill.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData bearFallFill = this.FILLRGN((FormulaData)1d, bearFall, (FormulaData)0d);
			bearFallFill.SetAttrs("ExtendLR,Brush#508B0000");
			FormulaData bearRiseFill = this.FILLRGN((FormulaData)1d, bearRise, (FormulaData)0d);
			bearRiseFill.SetAttrs("ExtendLR,Brush#50FF0000");
			return new FormulaPackage(new FormulaData[]{bullRise, bullFall, bearFall, bearRise, ostAvg, zeroLine, upperZone, lowerZone, bullRiseFill, bullFallFill, bearFallFill, bearRiseFill}, "");
		}

		public override string LongName
		{
			get
			{
				return "Osc";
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
