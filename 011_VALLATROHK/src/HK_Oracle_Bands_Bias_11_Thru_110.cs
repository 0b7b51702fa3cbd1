/*
 * Builds a chart indicator that measures how far the close sits above or below ten moving
 * averages, of 11 to 110 bars in steps of 11, and shows the result in two ways. Each deviation
 * becomes a 0/1 flag for being at or above its average. The flags are summed and scaled into a
 * 0–100 score, which is also smoothed over three bars. The same flags color ten stacked horizontal
 * stripes, one per average, laid on fixed levels from 0 to 100 so they share the score's scale.
 * Run builds every series in one pass and returns the drawn ones as a package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Bands Bias 11 Thru 110
    /// </summary>
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_11_Thru_110 : FormulaBase
	{
		#region Constructors
		/// <summary>
		/// Holds no state of its own; all work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_Bias_11_Thru_110() : base()
		{
		}

		#endregion

		/// <summary>
		/// Each series below is a whole-bar expression built from CLOSE, so this method composes
		/// formulas rather than looping over bars. Series left out of the returned array, such as
		/// the BIAS lines, bands and flags, feed other series but are not returned themselves.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored before any series is built, so that CLOSE and MA below read from the provider
			// passed to this call.
			DataProvider = DP;
			
			// Percent deviation of the close from its 11-bar average: with close 105 and average
			// 100, (105-100)/100*100 = 5. The name suffixes do not match the periods; BIAS5
			// through BIAS50 use periods 11 through 110 in order.
			FormulaData BIAS5 = (((CLOSE-MA(CLOSE, 11)) / MA(CLOSE, 11)) * 100);
			BIAS5.Name = "BIAS5";
			FormulaData BIAS10 = (((CLOSE-MA(CLOSE, 22)) / MA(CLOSE, 22)) * 100);
			BIAS10.Name = "BIAS10";
			FormulaData BIAS15 = (((CLOSE-MA(CLOSE, 33)) / MA(CLOSE, 33)) * 100);
			BIAS15.Name = "BIAS15";
			FormulaData BIAS20 = (((CLOSE-MA(CLOSE, 44)) / MA(CLOSE, 44)) * 100);
			BIAS20.Name = "BIAS20";
			FormulaData BIAS25 = (((CLOSE-MA(CLOSE, 55)) / MA(CLOSE, 55)) * 100);
			BIAS25.Name = "BIAS25";
			FormulaData BIAS30 = (((CLOSE-MA(CLOSE, 66)) / MA(CLOSE, 66)) * 100);
			BIAS30.Name = "BIAS30";
			FormulaData BIAS35 = (((CLOSE-MA(CLOSE, 77)) / MA(CLOSE, 77)) * 100);
			BIAS35.Name = "BIAS35";
			FormulaData BIAS40 = (((CLOSE-MA(CLOSE, 88)) / MA(CLOSE, 88)) * 100);
			BIAS40.Name = "BIAS40";
			FormulaData BIAS45 = (((CLOSE-MA(CLOSE, 99)) / MA(CLOSE, 99)) * 100);
			BIAS45.Name = "BIAS45";
			FormulaData BIAS50 = (((CLOSE-MA(CLOSE, 110)) / MA(CLOSE, 110)) * 100);
			BIAS50.Name = "BIAS50";
			// width, lowest and highest are constant series that lay out the stripe grid, so
			// BandWidth = (110-0)/11 = 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = ((highest-lowest) / width);
			BandWidth.Name = "BandWidth";
			// band1 to band11 step down by BandWidth from highest: 100, 90, ..., 10, 0. Eleven
			// levels bound ten stripes, so changing width, lowest or highest moves every stripe
			// together.
			FormulaData band1 = (highest-BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1-BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2-BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3-BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4-BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5-BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6-BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7-BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8-BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9-BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10-BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			
			// Each flag is 1 when the close is at or above that average, including a deviation of
			// exactly 0, and 0 otherwise.
			FormulaData A5 = IF((BIAS5 >= 0), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF((BIAS10 >= 0), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF((BIAS15 >= 0), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF((BIAS20 >= 0), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF((BIAS25 >= 0), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF((BIAS30 >= 0), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF((BIAS35 >= 0), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF((BIAS40 >= 0), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF((BIAS45 >= 0), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF((BIAS50 >= 0), 1, 0);
			A50.Name = "A50";
			
			// Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, with
			// seven averages at or below the close, Total = 7*10 = 70. The scaling by 10 puts the
			// score on the same 0–100 levels as the stripes.
			FormulaData Total = ((((((((((A5+A10)+A15)+A20)+A25)+A30)+A35)+A40)+A45)+A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			// Three-bar simple average of the score; for example, 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Stripe for the 110-bar average, between band1 (100) and band2 (90). Both tracks
			// always hold the same pair of levels; the flag only decides which of them is the
			// upper one.
			FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Filled only on bars where the condition holds, so on any bar exactly one of the
			// green and red regions covers this stripe, chosen by the 110-bar flag.
			FormulaData AR50GreenRegion = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			AR50GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR50RedRegion = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			AR50RedRegion.SetAttrs("extendLR,Brush#70800000");
			// Each block from here repeats the same pattern one stripe lower with the next shorter
			// average: 99 bars between 90 and 80, and so on down to 11 bars between 10 and 0.
			FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45GreenRegion = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			AR45GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR45RedRegion = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			AR45RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40GreenRegion = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			AR40GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR40RedRegion = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			AR40RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35GreenRegion = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			AR35GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR35RedRegion = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			AR35RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30GreenRegion = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			AR30GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR30RedRegion = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			AR30RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25GreenRegion = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			AR25GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR25RedRegion = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			AR25RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20GreenRegion = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			AR20GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR20RedRegion = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			AR20RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15GreenRegion = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			AR15GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR15RedRegion = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			AR15RedRegion.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10GreenRegion = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			AR10GreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData AR10RedRegion = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			AR10RedRegion.SetAttrs("extendLR,Brush#70800000");
			// Bottom stripe, between band10 (10) and band11 (0), driven by the 11-bar flag A5.
			FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData ARGreenRegion = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			ARGreenRegion.SetAttrs("extendLR,Brush#70008000");
			FormulaData ARRedRegion = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			ARRedRegion.SetAttrs("extendLR,Brush#70800000");
			// All twenty track series get SETTEXTVISIBLE with false; each pair exists to bound a
			// stripe's fills.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);
			
			// The array lists the score and its average first, then the stripes from the top (110
			// bars) to the bottom (11 bars). Each stripe appears as its two tracks followed by its
			// green and red regions, for 42 entries in all.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50GreenRegion, AR50RedRegion, track1_AR45, track2_AR45, AR45GreenRegion, AR45RedRegion, track1_AR40, track2_AR40, AR40GreenRegion, AR40RedRegion, track1_AR35, track2_AR35, AR35GreenRegion, AR35RedRegion, track1_AR30, track2_AR30, AR30GreenRegion, AR30RedRegion, track1_AR25, track2_AR25, AR25GreenRegion, AR25RedRegion, track1_AR20, track2_AR20, AR20GreenRegion, AR20RedRegion, track1_AR15, track2_AR15, AR15GreenRegion, AR15RedRegion, track1_AR10, track2_AR10, AR10GreenRegion, AR10RedRegion, track1_AR5, track2_AR5, ARGreenRegion, ARRedRegion }, "");
			
		}

		#region Properties
		/// <summary>
		/// Display name reported for the formula; Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return "";  }
		}
		#endregion
	}
}
