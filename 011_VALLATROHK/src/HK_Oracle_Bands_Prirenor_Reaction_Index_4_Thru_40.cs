/*
 * Draws a price-change breadth gauge as ten stacked, colour-filled strips beneath a 0 to 100 line.
 * For each of ten lookbacks (4, 8, … 40 bars) Run sets a 0/1 flag, on whether the close has risen
 * or held over that span, scaled by range and volume ratios. The flags are summed into Total,
 * which is smoothed into TotalA. Each flag also picks the fill of one strip between fixed band
 * levels. Everything is built inside Run from the DataProvider stored at its start, and the
 * returned package sets the order in which series are handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the "HK" user category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40: FormulaBase
	{
		/// <summary>
		/// Holds no state; all work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_Prirenor_Reaction_Index_4_Thru_40()
		{
		}
		
		/// <summary>
		/// Stored on the base class before anything else in Run, ahead of every series expression
		/// built below.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// The 0 to 110 range is split into 11 parts: BandWidth = (110 - 0) / 11 = 10. Changing
			// width, lowest or highest moves every band and strip together.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110.0;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one. That gives band1 = 100, band2 =
			// 90, down to band11 = 0, so the eleven levels bound ten strips of height 10.
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The range ratio divided by the volume ratio is positive whenever range and volume
			// are positive, so the sign of the product follows C - REF(C, n). The flag is 1 when
			// the close is at or above the close n bars back, else 0. A zero range makes the
			// product 0, which also yields 1. The ten flags use lookbacks 4 to 40 in steps of 4.
			FormulaData A5 = IF(((H - L) / EMA(H - L, 4) / (V / EMA(V, 4)) * (C - REF(C, 4)) >= 0), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8)) >= 0), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16)) >= 0), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(((H - L) / EMA(H - L, 20) / (V / EMA(V, 20)) * (C - REF(C, 20)) >= 0), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(((H - L) / EMA(H - L, 28) / (V / EMA(V, 28)) * (C - REF(C, 28)) >= 0), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32)) >= 0), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
			A50.Name = "A50";
			// Multiplying the count of set flags by 10 puts Total on the same 0 to 100 scale as
			// the bands. For example, 7 set flags give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Total averaged over 3 bars, drawn in red against the black Total line.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The two tracks hold the same pair of band levels, swapped according to the flag.
			// Here the pair is band1/band2 (100/90) and the flag is A50, which uses the 40-bar
			// lookback. With A50 = 1, track1 is 100 and track2 is 90; with A50 = 0 they trade
			// places.
			FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Both fills span the same two tracks but carry opposite conditions, so on each bar
			// exactly one brush paints the strip. One brush is used where the flag is 1 and the
			// other where it is 0.
			FormulaData FillColor1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
			FillColor1.SetAttrs("Brush#70008000");
			FormulaData FillColor2 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
			FillColor2.SetAttrs("Brush#70800000");
			// Each following strip repeats the same pattern one BandWidth lower with the next
			// shorter lookback. The A45 strip lies between 90 and 80 and uses 36 bars.
			FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FillColor3 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
			FillColor3.SetAttrs("Brush#70008000");
			FormulaData FillColor4 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
			FillColor4.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FillColor5 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
			FillColor5.SetAttrs("Brush#70008000");
			FormulaData FillColor6 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
			FillColor6.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FillColor7 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
			FillColor7.SetAttrs("Brush#70008000");
			FormulaData FillColor8 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
			FillColor8.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FillColor9 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
			FillColor9.SetAttrs("Brush#70008000");
			FormulaData FillColor10 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
			FillColor10.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FillColor11 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
			FillColor11.SetAttrs("Brush#70008000");
			FormulaData FillColor12 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
			FillColor12.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FillColor13 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			FillColor13.SetAttrs("Brush#70008000");
			FormulaData FillColor14 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			FillColor14.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FillColor15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			FillColor15.SetAttrs("Brush#70008000");
			FormulaData FillColor16 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			FillColor16.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FillColor17 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			FillColor17.SetAttrs("Brush#70008000");
			FormulaData FillColor18 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			FillColor18.SetAttrs("Brush#70800000");
			// The bottom strip, 10 down to 0, uses the shortest lookback of 4 bars.
			FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FillColor19 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			FillColor19.SetAttrs("Brush#70008000");
			FormulaData FillColor20 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			FillColor20.SetAttrs("Brush#70800000");
			// Turns text display off for all twenty track series. Total and TotalA are not passed
			// here.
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
			// The series are returned in this order: Total and TotalA first, then each strip's two
			// tracks and two fills from the top strip (40-bar) to the bottom one (4-bar). The
			// bands themselves and the A flags are not returned.
			return new FormulaPackage( new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillColor1, FillColor2, track1_AR45, track2_AR45, FillColor3, FillColor4, track1_AR40, track2_AR40, FillColor5, FillColor6, track1_AR35, track2_AR35, FillColor7, FillColor8, track1_AR30, track2_AR30, FillColor9, FillColor10, track1_AR25, track2_AR25, FillColor11, FillColor12, track1_AR20, track2_AR20, FillColor13, FillColor14, track1_AR15, track2_AR15, FillColor15, FillColor16, track1_AR10, track2_AR10, FillColor17, FillColor18, track1_AR5, track2_AR5, FillColor19, FillColor20 }, "");
			
		}
		
		/// <summary>
		/// Display name of the formula.
		/// </summary>
		public override string LongName 
		{
			get { return "Bands"; }
		}
		
		public override string Description
		{ 
			// No description text is supplied.
			get { return "";}
		}
	}
}
