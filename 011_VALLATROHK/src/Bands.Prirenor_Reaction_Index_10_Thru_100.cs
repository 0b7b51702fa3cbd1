/*
 * Draws a ten-strip panel. For each lookback of 10, 20, ... 100 bars, it computes a flag that is 1
 * when a range-to-volume ratio times the close change over that lookback is zero or more. Each
 * flag is drawn as a filled strip between fixed levels from 0 to 100. The panel also plots the
 * flags' sum, scaled to 0–100, and a three-bar average of that sum. Run does everything in one
 * pass in this order: fixed band levels, the ten flags, the total, then a pair of track lines and
 * two region fills for each flag. The band levels and flags feed the output but are not themselves
 * in the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100 : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// No setup happens here; all computation is in Run.
		/// </summary>
		public HK_Oracle_Bands_Prirenor_Reaction_Index_10_Thru_100()
		{
		}

		/// <summary>
		/// Rebuilds every series from the given provider on each call and returns them in a new
		/// FormulaPackage.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class first, ahead of every use of H, L, C, V and the series
			// functions below.
			DataProvider = DP;
			// width, lowest and highest fix the band grid: BandWidth = (110 - 0) / 11 = 10, so
			// each strip is 10 units tall.
			FormulaData N11 = (FormulaData)11; 
			N11.Name = "width";     
			FormulaData N0 = (FormulaData)0; 
			N0.Name = "lowest";     
			FormulaData N110 = (FormulaData)110; 
			N110.Name = "highest";     
			FormulaData BandWidth = ((N110 - N0) / N11);
			BandWidth.Name = "BandWidth";     
			// Bands step down from 110 by BandWidth: band1 = 100, band2 = 90, ... band10 = 10,
			// band11 = 0. That gives ten strips that line up with Total's 0–100 range.
			FormulaData band1 = (N110 - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack"); 
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack"); 
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack"); 
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack"); 
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack"); 
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack"); 
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack"); 
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack"); 
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack"); 
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack"); 
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack"); 
			// Flags A5..A50 use lookbacks n = 10, 20, ... 100, so A5 uses 10 and A50 uses 100. The
			// bar's range over its n-bar EMA is divided by volume over its n-bar EMA, then
			// multiplied by the close change over n bars. The flag is 1 when that product is >= 0,
			// else 0. With both ratios positive, the flag follows the sign of C - REF(C, n): a
			// close of 52 against 50 ten bars earlier gives A5 = 1, and an unchanged close also
			// gives 1.
			FormulaData A5 = IF((((((H - L) / EMA((H - L), 10)) / (V / EMA(V, 10))) * (C - REF(C, 10))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A5.Name = "A5";     
			FormulaData A10 = IF((((((H - L) / EMA((H - L), 20)) / (V / EMA(V, 20))) * (C - REF(C, 20))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A10.Name = "A10";     
			FormulaData A15 = IF((((((H - L) / EMA((H - L), 30)) / (V / EMA(V, 30))) * (C - REF(C, 30))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A15.Name = "A15";     
			FormulaData A20 = IF((((((H - L) / EMA((H - L), 40)) / (V / EMA(V, 40))) * (C - REF(C, 40))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A20.Name = "A20";     
			FormulaData A25 = IF((((((H - L) / EMA((H - L), 50)) / (V / EMA(V, 50))) * (C - REF(C, 50))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A25.Name = "A25";     
			FormulaData A30 = IF((((((H - L) / EMA((H - L), 60)) / (V / EMA(V, 60))) * (C - REF(C, 60))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A30.Name = "A30";     
			FormulaData A35 = IF((((((H - L) / EMA((H - L), 70)) / (V / EMA(V, 70))) * (C - REF(C, 70))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A35.Name = "A35";     
			FormulaData A40 = IF((((((H - L) / EMA((H - L), 80)) / (V / EMA(V, 80))) * (C - REF(C, 80))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A40.Name = "A40";     
			FormulaData A45 = IF((((((H - L) / EMA((H - L), 90)) / (V / EMA(V, 90))) * (C - REF(C, 90))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A45.Name = "A45";     
			FormulaData A50 = IF((((((H - L) / EMA((H - L), 100)) / (V / EMA(V, 100))) * (C - REF(C, 100))) >= (FormulaData)0), (FormulaData)1, (FormulaData)0);
			A50.Name = "A50";     
			// Counts the flags that are 1 and scales by 10, so Total runs from 0 to 100 in steps
			// of 10; seven flags at 1 give 70.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * (FormulaData)10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack"); 
			// Three-bar moving average of Total; totals of 70, 80 and 90 average to 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); 
			// A50, the 100-bar flag, owns the top strip between band1 (100) and band2 (90). Each
			// lower strip pairs the next shorter lookback with the next lower band pair, ending
			// with A5 between band10 (10) and band11 (0). Both tracks always hold the same two
			// levels and only swap which one comes first when the flag changes.
			FormulaData track1_AR50 = IF((A50 == (FormulaData)1), band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR50 = IF((A50 == (FormulaData)1), band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack"); 
			// Because a flag is only ever 0 or 1, exactly one of the two fills has a true
			// condition on any bar. The strip is painted with the first brush when the flag is 1
			// and with the second when it is 0.
			FormulaData filter1_AR50 = FILLRGN((A50 == (FormulaData)1), track1_AR50, track2_AR50);
			filter1_AR50.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR50 = FILLRGN((A50 == (FormulaData)0), track1_AR50, track2_AR50);
			filterneg_AR50.SetAttrs("Brush#70800000"); 
			// Same pattern one strip lower for the 90-bar flag, between band2 (90) and band3 (80).
			FormulaData track1_AR45 = IF((A45 == (FormulaData)1), band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR45 = IF((A45 == (FormulaData)1), band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR45 = FILLRGN((A45 == (FormulaData)1), track1_AR45, track2_AR45);
			filter1_AR45.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR45 = FILLRGN((A45 == (FormulaData)0), track1_AR45, track2_AR45);
			filterneg_AR45.SetAttrs("Brush#70800000"); 
			// 80-bar flag, between band3 (80) and band4 (70).
			FormulaData track1_AR40 = IF((A40 == (FormulaData)1), band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR40 = IF((A40 == (FormulaData)1), band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR40 = FILLRGN((A40 == (FormulaData)1), track1_AR40, track2_AR40);
			filter1_AR40.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR40 = FILLRGN((A40 == (FormulaData)0), track1_AR40, track2_AR40);
			filterneg_AR40.SetAttrs("Brush#70800000"); 
			// 70-bar flag, between band4 (70) and band5 (60).
			FormulaData track1_AR35 = IF((A35 == (FormulaData)1), band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR35 = IF((A35 == (FormulaData)1), band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR35 = FILLRGN((A35 == (FormulaData)1), track1_AR35, track2_AR35);
			filter1_AR35.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR35 = FILLRGN((A35 == (FormulaData)0), track1_AR35, track2_AR35);
			filterneg_AR35.SetAttrs("Brush#70800000"); 
			// 60-bar flag, between band5 (60) and band6 (50).
			FormulaData track1_AR30 = IF((A30 == (FormulaData)1), band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR30 = IF((A30 == (FormulaData)1), band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR30 = FILLRGN((A30 == (FormulaData)1), track1_AR30, track2_AR30);
			filter1_AR30.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR30 = FILLRGN((A30 == (FormulaData)0), track1_AR30, track2_AR30);
			filterneg_AR30.SetAttrs("Brush#70800000"); 
			// 50-bar flag, between band6 (50) and band7 (40).
			FormulaData track1_AR25 = IF((A25 == (FormulaData)1), band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR25 = IF((A25 == (FormulaData)1), band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR25 = FILLRGN((A25 == (FormulaData)1), track1_AR25, track2_AR25);
			filter1_AR25.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR25 = FILLRGN((A25 == (FormulaData)0), track1_AR25, track2_AR25);
			filterneg_AR25.SetAttrs("Brush#70800000"); 
			// 40-bar flag, between band7 (40) and band8 (30).
			FormulaData track1_AR20 = IF((A20 == (FormulaData)1), band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR20 = IF((A20 == (FormulaData)1), band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR20 = FILLRGN((A20 == (FormulaData)1), track1_AR20, track2_AR20);
			filter1_AR20.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR20 = FILLRGN((A20 == (FormulaData)0), track1_AR20, track2_AR20);
			filterneg_AR20.SetAttrs("Brush#70800000"); 
			// 30-bar flag, between band8 (30) and band9 (20).
			FormulaData track1_AR15 = IF((A15 == (FormulaData)1), band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR15 = IF((A15 == (FormulaData)1), band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR15 = FILLRGN((A15 == (FormulaData)1), track1_AR15, track2_AR15);
			filter1_AR15.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR15 = FILLRGN((A15 == (FormulaData)0), track1_AR15, track2_AR15);
			filterneg_AR15.SetAttrs("Brush#70800000"); 
			// 20-bar flag, between band9 (20) and band10 (10).
			FormulaData track1_AR10 = IF((A10 == (FormulaData)1), band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR10 = IF((A10 == (FormulaData)1), band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR10 = FILLRGN((A10 == (FormulaData)1), track1_AR10, track2_AR10);
			filter1_AR10.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR10 = FILLRGN((A10 == (FormulaData)0), track1_AR10, track2_AR10);
			filterneg_AR10.SetAttrs("Brush#70800000"); 
			// Bottom strip for the 10-bar flag, between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF((A5 == (FormulaData)1), band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR5 = IF((A5 == (FormulaData)1), band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack"); 
			FormulaData filter1_AR5 = FILLRGN((A5 == (FormulaData)1), track1_AR5, track2_AR5);
			filter1_AR5.SetAttrs("Brush#70008000"); 
			FormulaData filterneg_AR5 = FILLRGN((A5 == (FormulaData)0), track1_AR5, track2_AR5);
			filterneg_AR5.SetAttrs("Brush#70800000"); 
			// Turns off text output for all twenty track lines; Total and TotalA are not passed to
			// SETTEXTVISIBLE.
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
			// Output order is Total and TotalA first, then four entries per strip from A50 down to
			// A5: track1, track2, the flag-1 fill and the flag-0 fill. The band lines and the A
			// flags are left out of this list.
			return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, filter1_AR50, filterneg_AR50, track1_AR45, track2_AR45, filter1_AR45, filterneg_AR45, track1_AR40, track2_AR40, filter1_AR40, filterneg_AR40, track1_AR35, track2_AR35, filter1_AR35, filterneg_AR35, track1_AR30, track2_AR30, filter1_AR30, filterneg_AR30, track1_AR25, track2_AR25, filter1_AR25, filterneg_AR25, track1_AR20, track2_AR20, filter1_AR20, filterneg_AR20, track1_AR15, track2_AR15, filter1_AR15, filterneg_AR15, track1_AR10, track2_AR10, filter1_AR10, filterneg_AR10, track1_AR5, track2_AR5, filter1_AR5, filterneg_AR5}, ""); 
		}



		/// <summary>
		/// Display name returned to the host.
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
	}
}
