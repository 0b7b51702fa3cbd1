/*
 * Builds a chart indicator that, for ten lookback lengths from 12 to 120 bars in steps of 12,
 * compares the latest window's price range with the window just before it and reduces each
 * comparison to a 1 or 0 flag. Run computes every series in one pass. The flags are counted into a
 * 0 to 100 score with a 3-bar average. Each flag also picks how one row of a fixed ladder of
 * horizontal bands is drawn and filled, with the longest length on the top row and the shortest on
 * the bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The chart shows this indicator under the "LANDERA" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_12_thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_12_thru_120()
		{
		}

		/// <summary>
		/// Builds the whole series graph from the provider on each call and returns only the
		/// plotted series; nothing is kept between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, since every series below is derived from price
			// data and DP is the only input Run receives.
			DataProvider = DP;

			// bp is the highest high of the latest 12 bars minus the lowest low of the 12 bars
			// before them, and sp is the previous window's highest high minus the latest lowest
			// low, so each length n needs 2n bars of history before both windows are full.
			FormulaData bp5 = (HHV(H, 12) - REF(LLV(L, 12), 12)); bp5.Name = "bp5";
			FormulaData sp5 = (REF(HHV(H, 12), 12) - LLV(L, 12)); sp5.Name = "sp5";
			// bp - sp reduces to (HHV_now + LLV_now) - (HHV_prev + LLV_prev), and bp + sp is the
			// sum of both windows' ranges, so ttf is never negative-divided and its sign follows
			// the shift of the range midpoint; e.g. highs 110/105 and lows 100/95 give bp 15, sp 5
			// and ttf (10 / 10) * 100 = 100.
			FormulaData ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5))) * 100; ttf5.Name = "ttf5";

			// Same formula at double the length; each later block repeats it with n raised by 12
			// up to 120, and only the sign of each ttf is used further down.
			FormulaData bp10 = (HHV(H, 24) - REF(LLV(L, 24), 24)); bp10.Name = "bp10";
			FormulaData sp10 = (REF(HHV(H, 24), 24) - LLV(L, 24)); sp10.Name = "sp10";
			FormulaData ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10))) * 100; ttf10.Name = "ttf10";

			FormulaData bp15 = (HHV(H, 36) - REF(LLV(L, 36), 36)); bp15.Name = "bp15";
			FormulaData sp15 = (REF(HHV(H, 36), 36) - LLV(L, 36)); sp15.Name = "sp15";
			FormulaData ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15))) * 100; ttf15.Name = "ttf15";

			FormulaData bp20 = (HHV(H, 48) - REF(LLV(L, 48), 48)); bp20.Name = "bp20";
			FormulaData sp20 = (REF(HHV(H, 48), 48) - LLV(L, 48)); sp20.Name = "sp20";
			FormulaData ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20))) * 100; ttf20.Name = "ttf20";

			FormulaData bp25 = (HHV(H, 60) - REF(LLV(L, 60), 60)); bp25.Name = "bp25";
			FormulaData sp25 = (REF(HHV(H, 60), 60) - LLV(L, 60)); sp25.Name = "sp25";
			FormulaData ttf25 = ((bp25 - sp25) / (0.5 * (bp25 + sp25))) * 100; ttf25.Name = "ttf25";

			FormulaData bp30 = (HHV(H, 72) - REF(LLV(L, 72), 72)); bp30.Name = "bp30";
			FormulaData sp30 = (REF(HHV(H, 72), 72) - LLV(L, 72)); sp30.Name = "sp30";
			FormulaData ttf30 = ((bp30 - sp30) / (0.5 * (bp30 + sp30))) * 100; ttf30.Name = "ttf30";

			FormulaData bp35 = (HHV(H, 84) - REF(LLV(L, 84), 84)); bp35.Name = "bp35";
			FormulaData sp35 = (REF(HHV(H, 84), 84) - LLV(L, 84)); sp35.Name = "sp35";
			FormulaData ttf35 = ((bp35 - sp35) / (0.5 * (bp35 + sp35))) * 100; ttf35.Name = "ttf35";

			FormulaData bp40 = (HHV(H, 96) - REF(LLV(L, 96), 96)); bp40.Name = "bp40";
			FormulaData sp40 = (REF(HHV(H, 96), 96) - LLV(L, 96)); sp40.Name = "sp40";
			FormulaData ttf40 = ((bp40 - sp40) / (0.5 * (bp40 + sp40))) * 100; ttf40.Name = "ttf40";

			FormulaData bp45 = (HHV(H, 108) - REF(LLV(L, 108), 108)); bp45.Name = "bp45";
			FormulaData sp45 = (REF(HHV(H, 108), 108) - LLV(L, 108)); sp45.Name = "sp45";
			FormulaData ttf45 = ((bp45 - sp45) / (0.5 * (bp45 + sp45))) * 100; ttf45.Name = "ttf45";

			FormulaData bp50 = (HHV(H, 120) - REF(LLV(L, 120), 120)); bp50.Name = "bp50";
			FormulaData sp50 = (REF(HHV(H, 120), 120) - LLV(L, 120)); sp50.Name = "sp50";
			FormulaData ttf50 = ((bp50 - sp50) / (0.5 * (bp50 + sp50))) * 100; ttf50.Name = "ttf50";

			// With lowest 0, highest 110 and width 11, BandWidth is (110 - 0) / 11 = 10, so the
			// ladder has ten rows of height 10.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";

			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

			// Each band is the one above it minus BandWidth, giving band1 = 100, band2 = 90 and so
			// on down to band11 = 0; adjacent pairs bound one row, and the band series are only
			// used as values by the tracks below.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// Flag is 1 when the 12-bar ttf is zero or positive, otherwise 0; zero counts as 1
			// because the test is >=.
			FormulaData A5 = IF((ttf5 >= 0), 1, 0); A5.Name = "A5";
			FormulaData A10 = IF((ttf10 >= 0), 1, 0); A10.Name = "A10";
			FormulaData A15 = IF((ttf15 >= 0), 1, 0); A15.Name = "A15";
			FormulaData A20 = IF((ttf20 >= 0), 1, 0); A20.Name = "A20";
			FormulaData A25 = IF((ttf25 >= 0), 1, 0); A25.Name = "A25";
			FormulaData A30 = IF((ttf30 >= 0), 1, 0); A30.Name = "A30";
			FormulaData A35 = IF((ttf35 >= 0), 1, 0); A35.Name = "A35";
			FormulaData A40 = IF((ttf40 >= 0), 1, 0); A40.Name = "A40";
			FormulaData A45 = IF((ttf45 >= 0), 1, 0); A45.Name = "A45";
			FormulaData A50 = IF((ttf50 >= 0), 1, 0); A50.Name = "A50";

			// Counts the flags that are 1 and scales by 10, so Total moves in steps of 10 from 0
			// to 100; e.g. seven non-negative ttf values give 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total, so it lags and can take values between the steps
			// of 10, e.g. 70, 80, 80 gives about 76.7.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// track1 and track2 always lie on band1 and band2, the 100 to 90 row for the 120-bar
			// flag; they only swap which one is upper, with track1 on 100 when A50 is 1 and on 90
			// when it is 0.
			FormulaData track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills use the same two tracks with opposite conditions, so at every bar
			// exactly one of them covers the row, and the flag decides which brush attribute is
			// shown.
			FormulaData FillRed_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			FillRed_AR50.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			FillGreen_AR50.SetAttrs("Brush#70800000");

			// Same pattern one row down, band2 to band3 (90 to 80), driven by the 108-bar flag;
			// each following block steps down one band and one length.
			FormulaData track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			FillRed_AR45.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			FillGreen_AR45.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			FillRed_AR40.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			FillGreen_AR40.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			FillRed_AR35.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			FillGreen_AR35.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			FillRed_AR30.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			FillGreen_AR30.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			FillRed_AR25.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			FillGreen_AR25.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			FillRed_AR20.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			FillGreen_AR20.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			FillRed_AR15.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			FillGreen_AR15.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			FillRed_AR10.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			FillGreen_AR10.SetAttrs("Brush#70800000");

			// Bottom row, band10 to band11 (10 to 0), driven by the shortest 12-bar flag, so the
			// ladder reads from shortest length at the bottom to longest at the top.
			FormulaData track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FillRed_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			FillRed_AR5.SetAttrs("Brush#70008000");
			FormulaData FillGreen_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			FillGreen_AR5.SetAttrs("Brush#70800000");

			// SETTEXTVISIBLE with false is applied to all twenty track series; Total and TotalA
			// are the only returned line series it is not applied to.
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

			// Returns Total and TotalA first, then for each row from the 120-bar row down to the
			// 12-bar row its two tracks and two fills; the ttf, flag and band series are not in
			// the package.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillRed_AR50, FillGreen_AR50, track1_AR45, track2_AR45, FillRed_AR45, FillGreen_AR45,
			track1_AR40, track2_AR40, FillRed_AR40, FillGreen_AR40, track1_AR35, track2_AR35, FillRed_AR35, FillGreen_AR35, track1_AR30, track2_AR30, FillRed_AR30, FillGreen_AR30,
			track1_AR25, track2_AR25, FillRed_AR25, FillGreen_AR25, track1_AR20, track2_AR20, FillRed_AR20, FillGreen_AR20, track1_AR15, track2_AR15, FillRed_AR15, FillGreen_AR15,
			track1_AR10, track2_AR10, FillRed_AR10, FillGreen_AR10, track1_AR5, track2_AR5, FillRed_AR5, FillGreen_AR5 }, "");


        }
		#region Properties
		/// <summary>
		/// Display name reported to the chart host for this indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}

		}
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}


		#endregion
    }

}
