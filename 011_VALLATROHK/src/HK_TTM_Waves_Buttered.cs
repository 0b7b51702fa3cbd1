/*
 * Smooths each bar's open-close midpoint with two-pole Butterworth filters of periods N1 and N2
 * and subtracts one from the other to get an oscillator. It then subtracts an N2-filtered copy of
 * that oscillator to get the histogram Hist. Hist drives every series returned: bands from its
 * 34-bar mean and deviation, its one-bar lag, four quadrant fills, and fills between Hist and its
 * lag. Run must set DataProvider before any price series is read.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_TTM_Waves_Buttered : JalveVel.Edge.Scripting.FormulaBase
	{
		public double N1;
		public double N2;
		/// <summary>
		/// Run reads the N1 and N2 fields as the fast and slow filter periods; they share names
		/// with the two parameters registered here.
		/// </summary>
		public HK_TTM_Waves_Buttered()
		{
			base.AddParam("N1", "8", "0", "100", "", FormulaParamType.DOUBLE);
			base.AddParam("N2", "34", "0", "500", "", FormulaParamType.DOUBLE);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData fastAverage = base.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, this.N1);
			fastAverage.Name = "A1";
			FormulaData slowAverage = base.BUTTERWORTHFILTER_2POLE((base.OPEN + base.CLOSE) / 2.0, this.N2);
			slowAverage.Name = "A2";
			FormulaData oscillator = fastAverage - slowAverage;
			oscillator.Name = "Os1";
			FormulaData signal = base.BUTTERWORTHFILTER_2POLE(oscillator, this.N2);
			signal.Name = "A3";
			FormulaData hist = oscillator - signal;
			hist.Name = "Hist";
			hist.SetAttrs("ColorBlue");
			// Band width is 1.3185 deviations of Hist over the same 34 bars as its mean; this 34
			// is fixed and does not follow N2.
			FormulaData upperZone = FormulaBase.MA(hist, 34.0) + 1.3185 * FormulaBase.STD(hist, 34.0);
			upperZone.Name = "UZ1";
			upperZone.SetAttrs("width2,ColorBlack");
			FormulaData lowerZone = FormulaBase.MA(hist, 34.0) - 1.3185 * FormulaBase.STD(hist, 34.0);
			lowerZone.Name = "LZ1";
			lowerZone.SetAttrs("width2,ColorBlack");
			FormulaData previousHist = FormulaBase.REF(hist, 1.0);
			previousHist.Name = "RHist";
			previousHist.SetAttrs("ColorRed");
			FormulaData histMax = FormulaBase.MAX(new FormulaData[]
			{
			hist,
			previousHist
			});
			histMax.Name = "HMax";
			FormulaData histMin = FormulaBase.MIN(new FormulaData[]
			{
			hist,
			previousHist
			});
			histMin.Name = "HMin";
			// The four tests split on Hist's sign and on whether it rose against the prior bar, so
			// with both values defined exactly one holds. For example, Hist 0.5 after 0.3 gives
			// BullRise = min = 0.3, and Hist -0.2 after -0.4 gives BearRise = max = -0.2. The
			// other three are NaN on that bar.
			FormulaData bullRise = FormulaBase.IF(hist >= 0.0 & hist >= FormulaBase.REF(hist, 1.0), histMin, System.Double.NaN);
			bullRise.Name = "BullRise";
			FormulaData bullFall = FormulaBase.IF(hist >= 0.0 & hist < FormulaBase.REF(hist, 1.0), histMin, System.Double.NaN);
			bullFall.Name = "BullFall";
			FormulaData bearRise = FormulaBase.IF(hist < 0.0 & hist >= FormulaBase.REF(hist, 1.0), histMax, System.Double.NaN);
			bearRise.Name = "BearRise";
			FormulaData bearFall = FormulaBase.IF(hist < 0.0 & hist < FormulaBase.REF(hist, 1.0), histMax, System.Double.NaN);
			bearFall.Name = "BearFall";
			FormulaData momentum = bullRise + bullFall + bearRise + bearFall;
			momentum.Name = "TTMmomo";
			momentum.SetAttrs("Width2,ColorBlack");
			// The constant 1.0 condition excludes no bar, so the NaN bars of each quadrant series
			// are what keep the four fills apart.
			FormulaData bullRiseFill = base.FILLRGN(1.0, bullRise, 0.0);
			bullRiseFill.SetAttrs("ExtendLR,Brush#5000FF00");
			FormulaData bullFallFill = base.FILLRGN(1.0, bullFall, 0.0);
			bullFallFill.SetAttrs("ExtendLR,Brush#50006400");
			FormulaData bearRiseFill = base.FILLRGN(1.0, bearRise, 0.0);
			bearRiseFill.SetAttrs("ExtendLR,Brush#50FF0000");
			FormulaData bearFallFill = base.FILLRGN(1.0, bearFall, 0.0);
			bearFallFill.SetAttrs("ExtendLR,Brush#508B0000");
			// The two conditions are complements, so each bar with Hist and its lag defined falls
			// under one of these two fills.
			FormulaData risingFill = base.FILLRGN(hist >= previousHist, hist, previousHist);
			risingFill.SetAttrs("Brush#FF0000FF");
			FormulaData fallingFill = base.FILLRGN(hist < previousHist, previousHist, hist);
			fallingFill.SetAttrs("Brush#FFFF0000");
			return new FormulaPackage(new FormulaData[]
			{
			hist,
			upperZone,
			lowerZone,
			previousHist,
			bullRiseFill,
			bullFallFill,
			bearRiseFill,
			bearFallFill,
			risingFill,
			fallingFill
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
