/*
 * Builds a chart formula that turns up/down volume into seven oscillator readings and draws them
 * as stacked horizontal strips. Run first signs each bar's volume by whether the close rose. It
 * then divides the exponential averages of that signed volume by those of raw volume for periods 3
 * through 55, and reduces each ratio to a 0/1 flag. The flags are summed into a score line and its
 * 3-bar average, and each flag also picks which of two fixed band levels is track1 in its strip,
 * so the fill drawn between them switches style when the flag flips.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator with no inputs; every period, band level and weight is fixed inside Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_VZO : FormulaBase
	{
		public HK_Oracle_Bands_VZO()
		{
		}

		/// <summary>
		/// Builds every series in one pass over the provider's data, wiring them together as
		/// FormulaData expressions rather than per-bar loops.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before C and V are read below, since those series are taken through the base
			// class.
			this.DataProvider = DP;
			// Volume counts as positive only when the close is strictly above the previous close;
			// an unchanged close counts as negative, e.g. closes 10 then 10 with volume 500 give
			// -500.
			FormulaData signedVolume = FormulaBase.IF(this.C > FormulaBase.REF(this.C, 1.0), this.V, -this.V);
			signedVolume.Name = "R";
			// Because each signed value has the bar's volume as its size, the ratio stays between
			// -100 and 100 for non-negative volume, and a run of only rising closes gives 100.
			// Periods 5, 8, 13, 21, 34 and 55 repeat this formula below.
			FormulaData vzo3 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 3.0) / FormulaBase.EMA(this.V, 3.0));
			vzo3.Name = "VZO3";
			FormulaData vzo5 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 5.0) / FormulaBase.EMA(this.V, 5.0));
			vzo5.Name = "VZO5";
			FormulaData vzo8 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 8.0) / FormulaBase.EMA(this.V, 8.0));
			vzo8.Name = "VZO8";
			FormulaData vzo13 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 13.0) / FormulaBase.EMA(this.V, 13.0));
			vzo13.Name = "VZO13";
			FormulaData vzo21 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 21.0) / FormulaBase.EMA(this.V, 21.0));
			vzo21.Name = "VZO21";
			FormulaData vzo34 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 34.0) / FormulaBase.EMA(this.V, 34.0));
			vzo34.Name = "VZO34";
			FormulaData vzo55 = new FormulaData(100.0) * (FormulaBase.EMA(signedVolume, 55.0) / FormulaBase.EMA(this.V, 55.0));
			vzo55.Name = "VZO55";
			// The 0 to 114.24 range is split into 8 equal steps: bandWidth = (114.24 - 0) / 8 =
			// 14.28.
			FormulaData width = new FormulaData(8.0);
			width.Name = "width";
			FormulaData lowest = new FormulaData(0.0);
			lowest.Name = "lowest";
			FormulaData highest = new FormulaData(114.24);
			highest.Name = "highest";
			FormulaData bandWidth = (highest - lowest) / width;
			bandWidth.Name = "BandWidth";
			// Each band steps down one bandWidth from the previous, giving levels 99.96, 85.68,
			// 71.40, 57.12, 42.84, 28.56, 14.28 and 0 for band1 through band8; each adjacent pair
			// bounds the strip of one period.
			FormulaData band1 = highest - bandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - bandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - bandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - bandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - bandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - bandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - bandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - bandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			// A zero oscillator value counts as up: the flag is 1 for VZO >= 0 and 0 otherwise.
			FormulaData a3 = FormulaBase.IF(vzo3 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a3.Name = "A3";
			FormulaData a5 = FormulaBase.IF(vzo5 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a5.Name = "A5";
			FormulaData a8 = FormulaBase.IF(vzo8 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a8.Name = "A8";
			FormulaData a13 = FormulaBase.IF(vzo13 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a13.Name = "A13";
			FormulaData a21 = FormulaBase.IF(vzo21 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a21.Name = "A21";
			FormulaData a34 = FormulaBase.IF(vzo34 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a34.Name = "A34";
			FormulaData a55 = FormulaBase.IF(vzo55 >= new FormulaData(0.0), new FormulaData(1.0), new FormulaData(0.0));
			a55.Name = "A55";
			// Each up flag adds 12.5, so Total ranges from 0 to 87.5 in steps of 12.5; four of the
			// seven periods up gives 4 * 12.5 = 50.
			FormulaData total = (a3 + a5 + a8 + a13 + a21 + a34 + a55) * new FormulaData(12.5);
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar average of Total, returned beside it for comparison.
			FormulaData totalA = FormulaBase.MA(total, 3.0);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// The 3-period strip sits between band1 and band2; track1 takes band1 when the flag is
			// 1 and band2 when it is 0, and track2 the reverse, so the pair swaps order as the
			// flag changes. Later strips follow the same pattern one band lower, ending with
			// period 55 between band7 and band8.
			FormulaData track1AR3 = FormulaBase.IF(a3 == new FormulaData(1.0), band1, band2);
			track1AR3.Name = "track1_AR3";
			track1AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2AR3 = FormulaBase.IF(a3 == new FormulaData(1.0), band2, band1);
			track2AR3.Name = "track2_AR3";
			track2AR3.SetAttrs("Width2,ColorBlack");
			// The two FILLRGN calls share the same tracks but use opposite conditions on the flag,
			// so on any bar only one of them applies, and its brush shows whether the 3-period
			// oscillator is at or above zero.
			FormulaData fillUpAR3 = base.FILLRGN(a3 == new FormulaData(1.0), track1AR3, track2AR3);
			fillUpAR3.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR3 = base.FILLRGN(a3 == new FormulaData(0.0), track1AR3, track2AR3);
			fillDownAR3.SetAttrs("ExpandLLR,Brush#70800000");
			FormulaData track1AR5 = FormulaBase.IF(a5 == new FormulaData(1.0), band2, band3);
			track1AR5.Name = "track1_AR5";
			track1AR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2AR5 = FormulaBase.IF(a5 == new FormulaData(1.0), band3, band2);
			track2AR5.Name = "track2_AR5";
			track2AR5.SetAttrs("Width2,ColorBlack");
			FormulaData fillUpAR5 = base.FILLRGN(a5 == new FormulaData(1.0), track1AR5, track2AR5);
			fillUpAR5.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR5 = base.FILLRGN(a5 == new FormulaData(0.0), track1AR5, track2AR5);
			fillDownAR5.SetAttrs("ExpandLR,Brush#70800000");
			FormulaData track1AR8 = FormulaBase.IF(a8 == new FormulaData(1.0), band3, band4);
			track1AR8.Name = "track1_AR8";
			track1AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2AR8 = FormulaBase.IF(a8 == new FormulaData(1.0), band4, band3);
			track2AR8.Name = "track2_AR8";
			track2AR8.SetAttrs("Width2,ColorBlack");
			FormulaData fillUpAR8 = base.FILLRGN(a8 == new FormulaData(1.0), track1AR8, track2AR8);
			fillUpAR8.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR8 = base.FILLRGN(a8 == new FormulaData(0.0), track1AR8, track2AR8);
			fillDownAR8.SetAttrs("ExpandLR,Brush#70800000");
			FormulaData track1AR13 = FormulaBase.IF(a13 == new FormulaData(1.0), band4, band5);
			track1AR13.Name = "track1_AR13";
			track1AR13.SetAttrs("Width2,ColorBlack");
			FormulaData track2AR13 = FormulaBase.IF(a13 == new FormulaData(1.0), band5, band4);
			track2AR13.Name = "track2_AR13";
			track2AR13.SetAttrs("Width2,ColorBlack");
			FormulaData fillUpAR13 = base.FILLRGN(a13 == new FormulaData(1.0), track1AR13, track2AR13);
			fillUpAR13.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR13 = base.FILLRGN(a13 == new FormulaData(0.0), track1AR13, track2AR13);
			fillDownAR13.SetAttrs("ExpandLR,Brush#70800000");
			FormulaData track1AR21 = FormulaBase.IF(a21 == new FormulaData(1.0), band5, band6);
			track1AR21.Name = "track1_AR21";
			track1AR21.SetAttrs("Width2,ColorBlack");
			FormulaData track2AR21 = FormulaBase.IF(a21 == new FormulaData(1.0), band6, band5);
			track2AR21.Name = "track2_AR21";
			track2AR21.SetAttrs("Width2,ColorBlack");
			FormulaData fillUpAR21 = base.FILLRGN(a21 == new FormulaData(1.0), track1AR21, track2AR21);
			fillUpAR21.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR21 = base.FILLRGN(a21 == new FormulaData(0.0), track1AR21, track2AR21);
			fillDownAR21.SetAttrs("ExpandLR,Brush#70800000");
			FormulaData track1AR34 = FormulaBase.IF(a34 == new FormulaData(1.0), band6, band7);
			track1AR34.Name = "track1_AR34";
			track1AR34.SetAttrs("width2,ColorBlack");
			FormulaData track2AR34 = FormulaBase.IF(a34 == new FormulaData(1.0), band7, band6);
			track2AR34.Name = "track2_AR34";
			track2AR34.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR34 = base.FILLRGN(a34 == new FormulaData(1.0), track1AR34, track2AR34);
			fillUpAR34.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR34 = base.FILLRGN(a34 == new FormulaData(0.0), track1AR34, track2AR34);
			fillDownAR34.SetAttrs("ExpandLR,Brush#70800000");
			FormulaData track1AR55 = FormulaBase.IF(a55 == new FormulaData(1.0), band7, band8);
			track1AR55.Name = "track1_AR55";
			track1AR55.SetAttrs("Width2,ColorBlack");
			FormulaData track2AR55 = FormulaBase.IF(a55 == new FormulaData(1.0), band8, band7);
			track2AR55.Name = "track2_AR55";
			track2AR55.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR55 = base.FILLRGN(a55 == new FormulaData(1.0), track1AR55, track2AR55);
			fillUpAR55.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData fillDownAR55 = base.FILLRGN(a55 == new FormulaData(0.0), track1AR55, track2AR55);
			fillDownAR55.SetAttrs("ExpandLR,Brush#70800000");
			// Text display is switched off for all fourteen track series; the fills, Total and
			// TotalA are not passed here.
			base.SETTEXTVISIBLE(track1AR3, false);
			base.SETTEXTVISIBLE(track2AR3, false);
			base.SETTEXTVISIBLE(track1AR5, false);
			base.SETTEXTVISIBLE(track2AR5, false);
			base.SETTEXTVISIBLE(track1AR8, false);
			base.SETTEXTVISIBLE(track2AR8, false);
			base.SETTEXTVISIBLE(track1AR13, false);
			base.SETTEXTVISIBLE(track2AR13, false);
			base.SETTEXTVISIBLE(track1AR21, false);
			base.SETTEXTVISIBLE(track2AR21, false);
			base.SETTEXTVISIBLE(track1AR34, false);
			base.SETTEXTVISIBLE(track2AR34, false);
			base.SETTEXTVISIBLE(track1AR55, false);
			base.SETTEXTVISIBLE(track2AR55, false);
			// Output order is Total, TotalA, then four series per period from 3 to 55 (track1,
			// track2, up fill, down fill); the band levels, width, lowest, highest, the
			// oscillators and their flags are only used to build these and are not returned.
			return new FormulaPackage(new FormulaData[]
			{
				total,
				totalA,
				track1AR3,
				track2AR3,
				fillUpAR3,
				fillDownAR3,
				track1AR5,
				track2AR5,
				fillUpAR5,
				fillDownAR5,
				track1AR8,
				track2AR8,
				fillUpAR8,
				fillDownAR8,
				track1AR13,
				track2AR13,
				fillUpAR13,
				fillDownAR13,
				track1AR21,
				track2AR21,
				fillUpAR21,
				fillDownAR21,
				track1AR34,
				track2AR34,
				fillUpAR34,
				fillDownAR34,
				track1AR55,
				track2AR55,
				fillUpAR55,
				fillDownAR55
			}, "");
		}

		/// <summary>
		/// Name shown for the indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Left empty; no description text is supplied.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
