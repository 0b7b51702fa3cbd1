/*
 * Computes a trend trigger factor from the high and low series over ten lookback periods, from 11
 * to 110 bars in steps of 11, and turns each factor into a 0/1 flag by its sign. The flags drive
 * two displays. One is a 0–100 count line with its 3-bar moving average. The other is a stack of
 * ten fixed horizontal strips, one per period, each filled with one of two brushes according to
 * its flag. Run does all the work in one straight pass. The band levels are constants, so only the
 * flags change from bar to bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110 : FormulaBase
	{
		/// <summary>
		/// Nothing is set up beyond the base constructor; every series is a local built inside Run.
		/// </summary>
		public HK_Oracle_Bands_Trend_Trigger_Factor_11_thru_110()
			: base()
		{

		}

		/// <summary>
		/// Builds every series from the provider's high and low data and hands back only the
		/// plotted ones. The intermediate factors and flags are named but not returned.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is assigned before any series is built, so H, L and the library
			// functions below have data to read.
			DataProvider = DP;
			// The buy side is the highest high of the last 11 bars minus the lowest low of the 11
			// bars before those. For example, a recent high of 105 and an earlier low of 95 give
			// 10.
			FormulaData bp5 = (HHV(H, 11) - REF(LLV(L, 11), 11)); bp5.Name = "bp5";
			// The sell side mirrors it: the highest high of the earlier 11-bar window minus the
			// lowest low of the last 11 bars. For example, 104 − 98 gives 6.
			FormulaData sp5 = (REF(HHV(H, 11), 11) - LLV(L, 11)); sp5.Name = "sp5";
			// The difference is scaled by the mean of the two sides into a percentage. With the
			// numbers above: (10 − 6) / (0.5 × 16) × 100 = 50. A positive value means the buy side
			// dominates.
			FormulaData ttf5 = ((bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100); ttf5.Name = "ttf5";
			// The same three steps repeat for each period, and the numeric suffix is not the
			// period. Suffix 10 uses 22 bars, and suffix 50 uses 110.
			FormulaData bp10 = (HHV(H, 22) - REF(LLV(L, 22), 22)); bp10.Name = "bp10";
			FormulaData sp10 = (REF(HHV(H, 22), 22) - LLV(L, 22)); sp10.Name = "sp10";
			FormulaData ttf10 = ((bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100); ttf10.Name = "ttf10";
			FormulaData bp15 = (HHV(H, 33) - REF(LLV(L, 33), 33)); bp15.Name = "bp15";
			FormulaData sp15 = (REF(HHV(H, 33), 33) - LLV(L, 33)); sp15.Name = "sp15";
			FormulaData ttf15 = ((bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100); ttf15.Name = "ttf15";
			FormulaData bp20 = (HHV(H, 44) - REF(LLV(L, 44), 44)); bp20.Name = "bp20";
			FormulaData sp20 = (REF(HHV(H, 44), 44) - LLV(L, 44)); sp20.Name = "sp20";
			FormulaData ttf20 = ((bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100); ttf20.Name = "ttf20";
			FormulaData bp25 = (HHV(H, 55) - REF(LLV(L, 55), 55)); bp25.Name = "bp25";
			FormulaData sp25 = (REF(HHV(H, 55), 55) - LLV(L, 55)); sp25.Name = "sp25";
			FormulaData ttf25 = ((bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100); ttf25.Name = "ttf25";
			FormulaData bp30 = (HHV(H, 66) - REF(LLV(L, 66), 66)); bp30.Name = "bp30";
			FormulaData sp30 = (REF(HHV(H, 66), 66) - LLV(L, 66)); sp30.Name = "sp30";
			FormulaData ttf30 = ((bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100); ttf30.Name = "ttf30";
			FormulaData bp35 = (HHV(H, 77) - REF(LLV(L, 77), 77)); bp35.Name = "bp35";
			FormulaData sp35 = (REF(HHV(H, 77), 77) - LLV(L, 77)); sp35.Name = "sp35";
			FormulaData ttf35 = ((bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100); ttf35.Name = "ttf35";
			FormulaData bp40 = (HHV(H, 88) - REF(LLV(L, 88), 88)); bp40.Name = "bp40";
			FormulaData sp40 = (REF(HHV(H, 88), 88) - LLV(L, 88)); sp40.Name = "sp40";
			FormulaData ttf40 = ((bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100); ttf40.Name = "ttf40";
			FormulaData bp45 = (HHV(H, 99) - REF(LLV(L, 99), 99)); bp45.Name = "bp45";
			FormulaData sp45 = (REF(HHV(H, 99), 99) - LLV(L, 99)); sp45.Name = "sp45";
			FormulaData ttf45 = ((bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100); ttf45.Name = "ttf45";
			// The longest period looks back 110 bars on an LLV and HHV that each already span 110
			// bars, so it reaches 220 bars into the past.
			FormulaData bp50 = (HHV(H, 110) - REF(LLV(L, 110), 110)); bp50.Name = "bp50";
			FormulaData sp50 = (REF(HHV(H, 110), 110) - LLV(L, 110)); sp50.Name = "sp50";
			FormulaData ttf50 = ((bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100); ttf50.Name = "ttf50";
			// The strip stack spans 0 to 110 and is cut into 11 slices.
			FormulaData width = (11.0); width.Name = "width";
			FormulaData lowest = (0.0); lowest.Name = "lowest";
			FormulaData highest = (110.0); highest.Name = "highest";
			// (110 − 0) / 11 gives a BandWidth of 10.
			FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
			// The band levels step down by 10 from the top: band1 is 100, band2 is 90, and so on
			// down to band11 at 0. Adjacent bands bound one strip.
			FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			// A factor of exactly 0 counts as 1, so only a strictly negative factor sets a flag to
			// 0.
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
			// Each agreeing period adds 10. For example, seven flags at 1 give a Total of 70, so
			// the line always lies between 0 and 100.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar simple average of Total smooths the count. It reacts to a flip one bar at a
			// time: a jump from 40 to 70 shows as 50, then 60, then 70.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// The longest period owns the top strip, between band1 and band2 (100 to 90). Each
			// shorter period sits one strip lower, down to the 11-bar period between band10 and
			// band11 (10 to 0). The two tracks trade levels when the flag changes, so they always
			// outline the same strip.
			FormulaData track1_AR50 = IF((A50 == 1), band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF((A50 == 1), band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of tracks. Their conditions, flag 1 and flag 0, split
			// the bars between the two brushes, so the strip's fill shows the sign of its factor.
			FormulaData FillRgn50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50); FillRgn50.SetAttrs("Brush#70008000");
			FormulaData FillRgn250 = FILLRGN((A50 == 0), track1_AR50, track2_AR50); FillRgn250.SetAttrs("Brush#70800000");
			FormulaData track1_AR45 = IF((A45 == 1), band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF((A45 == 1), band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45); FillRgn45.SetAttrs("Brush#70008000");
			FormulaData FillRgn245 = FILLRGN((A45 == 0), track1_AR45, track2_AR45); FillRgn245.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF((A40 == 1), band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF((A40 == 1), band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40); FillRgn40.SetAttrs("Brush#70008000");
			FormulaData FillRgn240 = FILLRGN((A40 == 0), track1_AR40, track2_AR40); FillRgn240.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF((A35 == 1), band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF((A35 == 1), band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35); FillRgn35.SetAttrs("Brush#70008000");
			FormulaData FillRgn235 = FILLRGN((A35 == 0), track1_AR35, track2_AR35); FillRgn235.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF((A30 == 1), band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF((A30 == 1), band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30); FillRgn30.SetAttrs("Brush#70008000");
			FormulaData FillRgn230 = FILLRGN((A30 == 0), track1_AR30, track2_AR30); FillRgn230.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF((A25 == 1), band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF((A25 == 1), band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25); FillRgn25.SetAttrs("Brush#70008000");
			FormulaData FillRgn225 = FILLRGN((A25 == 0), track1_AR25, track2_AR25); FillRgn225.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF((A20 == 1), band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF((A20 == 1), band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20); FillRgn20.SetAttrs("Brush#70008000");
			FormulaData FillRgn220 = FILLRGN((A20 == 0), track1_AR20, track2_AR20); FillRgn220.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF((A15 == 1), band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF((A15 == 1), band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15); FillRgn15.SetAttrs("Brush#70008000");
			FormulaData FillRgn215 = FILLRGN((A15 == 0), track1_AR15, track2_AR15); FillRgn215.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF((A10 == 1), band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF((A10 == 1), band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10); FillRgn10.SetAttrs("Brush#70008000");
			FormulaData FillRgn210 = FILLRGN((A10 == 0), track1_AR10, track2_AR10); FillRgn210.SetAttrs("Brush#70800000");
			FormulaData track1_AR5 = IF((A5 == 1), band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF((A5 == 1), band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData FillRgn5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); FillRgn5.SetAttrs("Brush#70008000");
			FormulaData FillRgn205 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); FillRgn205.SetAttrs("Brush#70800000");
			// The label text is switched off for every track series. The tracks only exist to
			// bound the fills.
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

			// The package order is Total and TotalA first, then a group of two tracks and two
			// fills for each period, from the longest period to the shortest. The bp, sp, ttf,
			// flag and band series are left out.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillRgn50, FillRgn250, track1_AR45, track2_AR45, FillRgn45, FillRgn245, track1_AR40, track2_AR40, FillRgn40, FillRgn240, track1_AR35, track2_AR35, FillRgn35, FillRgn235, track1_AR30, track2_AR30, FillRgn30, FillRgn230, track1_AR25, track2_AR25, FillRgn25, FillRgn225, track1_AR20, track2_AR20, FillRgn20, FillRgn220, track1_AR15, track2_AR15, FillRgn15, FillRgn215, track1_AR10, track2_AR10, FillRgn10, FillRgn210, track1_AR5, track2_AR5, FillRgn5, FillRgn205 }, "");
		}
		/// <summary>
		/// The display name shown for the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
                return "Bands";
			}
		}
		/// <summary>
		/// An empty description is returned.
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
