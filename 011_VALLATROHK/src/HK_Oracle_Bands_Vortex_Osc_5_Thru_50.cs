/*
 * Computes a vortex-style oscillator at ten lookbacks, 5 through 50 in steps of 5, and turns each
 * result into a 0/1 sign flag. The flags are then shown in two ways: as a 0–100 score with a 3-bar
 * moving average, and as a stacked strip of ten rows filled by sign. Data flows one way through
 * Run: price series feed rolling ATR sums, then the VtxP/VtxM ratios, then the OST differences,
 * then the A flags, and finally the score, band tracks and fills. Everything is built as series
 * expressions in one pass, and only the drawn series are returned in the FormulaPackage.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategory("HK")]
   public class HK_Oracle_Bands_Vortex_Osc_5_Thru_50 : FormulaBase
   {
		public HK_Oracle_Bands_Vortex_Osc_5_Thru_50()
		{

		}

		/// <summary>
		/// Builds the whole expression graph and returns it. Each intermediate below is a per-bar
		/// series rather than a scalar, so the comparisons, IF and arithmetic work bar by bar.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This is assigned before any series expression below is built.
			this.DataProvider = DP;

			// The rolling sum of one-bar ATR over 5 bars is the shared denominator for both VtxP5
			// and VtxM5, so each ratio is upward or downward movement per unit of that range sum.
			var trSum5 = SUM(ATR(1), 5); trSum5.Name = "trSum5";
			// VtxP is the sum of 
			// HIGH - previous LOW
			//  over the lookback, divided by the sum of
			// one-bar ATR over the same bars. The zero test wraps the whole ratio, division by
			// trSum included.
			var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 5) / trSum5); VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");
			// This mirrors VtxP5 using LOW minus the previous bar's HIGH. Because of ABS, both
			// ratios are non-negative, and both fall back to 0 on bars where trSum5 is 0.
			var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 5) / trSum5); VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed");
			// OST5 is positive when the upward term outweighs the downward one. For example, VtxP5
			// = 1.1 and VtxM5 = 0.8 give OST5 = 0.3. When trSum5 is 0, both terms are 0 and OST5
			// is exactly 0.
			var OST5 = VtxP5 - VtxM5; OST5.Name = "OST5"; OST5.SetAttrs("Colorstick");

			// The same four-line block repeats for each lookback up to 50, and only the window
			// length changes. Adding or removing a lookback also means changing its A flag, the
			// Total sum, its track/fill block, its SETTEXTVISIBLE calls and the returned array.
			var trSum10 = SUM(ATR(1), 10); trSum10.Name = "trSum10";
			var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 10) / trSum10); VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");
			var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 10) / trSum10); VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");
			var OST10 = VtxP10 - VtxM10; OST10.Name = "OST10"; OST10.SetAttrs("Colorstick");

			var trSum15 = SUM(ATR(1), 15); trSum15.Name = "trSum15";
			var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 15) / trSum15); VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");
			var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 15) / trSum15); VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");
			var OST15 = VtxP15 - VtxM15; OST15.Name = "OST15"; OST15.SetAttrs("Colorstick");

			var trSum20 = SUM(ATR(1), 20); trSum20.Name = "trSum20";
			var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / trSum20); VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");
			var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / trSum20); VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");
			var OST20 = VtxP20 - VtxM20; OST20.Name = "OST20"; OST20.SetAttrs("Colorstick");

			var trSum25 = SUM(ATR(1), 25); trSum25.Name = "trSum25";
			var VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 25) / trSum25); VtxP25.Name = "VtxP25"; VtxP25.SetAttrs("ColorGreen");
			var VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 25) / trSum25); VtxM25.Name = "VtxM25"; VtxM25.SetAttrs("ColorRed");
			var OST25 = VtxP25 - VtxM25; OST25.Name = "OST25"; OST25.SetAttrs("Colorstick");

			var trSum30 = SUM(ATR(1), 30); trSum30.Name = "trSum30";
			var VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 30) / trSum30); VtxP30.Name = "VtxP30"; VtxP30.SetAttrs("ColorGreen");
			var VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 30) / trSum30); VtxM30.Name = "VtxM30"; VtxM30.SetAttrs("ColorRed");
			var OST30 = VtxP30 - VtxM30; OST30.Name = "OST30"; OST30.SetAttrs("Colorstick");

			var trSum35 = SUM(ATR(1), 35); trSum35.Name = "trSum35";
			var VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 35) / trSum35); VtxP35.Name = "VtxP35"; VtxP35.SetAttrs("ColorGreen");
			var VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 35) / trSum35); VtxM35.Name = "VtxM35"; VtxM35.SetAttrs("ColorRed");
			var OST35 = VtxP35 - VtxM35; OST35.Name = "OST35"; OST35.SetAttrs("Colorstick");

			var trSum40 = SUM(ATR(1), 40); trSum40.Name = "trSum40";
			var VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum40); VtxP40.Name = "VtxP40"; VtxP40.SetAttrs("ColorGreen");
			var VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum40); VtxM40.Name = "VtxM40"; VtxM40.SetAttrs("ColorRed");
			var OST40 = VtxP40 - VtxM40; OST40.Name = "OST40"; OST40.SetAttrs("Colorstick");

			var trSum45 = SUM(ATR(1), 45); trSum45.Name = "trSum45";
			var VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 45) / trSum45); VtxP45.Name = "VtxP45"; VtxP45.SetAttrs("ColorGreen");
			var VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 45) / trSum45); VtxM45.Name = "VtxM45"; VtxM45.SetAttrs("ColorRed");
			var OST45 = VtxP45 - VtxM45; OST45.Name = "OST45"; OST45.SetAttrs("Colorstick");

			var trSum50 = SUM(ATR(1), 50); trSum50.Name = "trSum50";
			var VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 50) / trSum50); VtxP50.Name = "VtxP50"; VtxP50.SetAttrs("ColorGreen");
			var VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 50) / trSum50); VtxM50.Name = "VtxM50"; VtxM50.SetAttrs("ColorRed");
			var OST50 = VtxP50 - VtxM50; OST50.Name = "OST50"; OST50.SetAttrs("Colorstick");

			// These constants fix a chart scale of 0 to 110 cut into 11 equal steps. It matches
			// Total, which runs from 0 to 100 in steps of 10.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth = (110 - 0) / 11 = 10, so the chain below gives band1 = 100, band2 = 90,
			// and so on down to band11 = 0. In general, band k = 110 - 10k.
			var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

			((HIGH + LOW + CLOSE) / 3).Name = "TYP";

			// Each flag is 1 when its oscillator is zero or positive, and 0 otherwise. A bar with
			// trSum5 = 0 therefore gives OST5 = 0 and A5 = 1.
			var A5 = IF((OST5 >= 0), 1, 0); A5.Name = "A5";
			var A10 = IF((OST10 >= 0), 1, 0); A10.Name = "A10";
			var A15 = IF((OST15 >= 0), 1, 0); A15.Name = "A15";
			var A20 = IF((OST20 >= 0), 1, 0); A20.Name = "A20";
			var A25 = IF((OST25 >= 0), 1, 0); A25.Name = "A25";
			var A30 = IF((OST30 >= 0), 1, 0); A30.Name = "A30";
			var A35 = IF((OST35 >= 0), 1, 0); A35.Name = "A35";
			var A40 = IF((OST40 >= 0), 1, 0); A40.Name = "A40";
			var A45 = IF((OST45 >= 0), 1, 0); A45.Name = "A45";
			var A50 = IF((OST50 >= 0), 1, 0); A50.Name = "A50";

			// Counts the non-negative oscillators and scales the count by 10. For example, 7 of
			// the 10 flags at 1 gives Total = 70, which sits on the band7 level of the band scale.
			// All flags at 0 gives 0, and all at 1 gives 100.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// This is a 3-bar moving average of the score. For example, Total values 60, 70 and 80
			// on consecutive bars give TotalA = 70 on the third bar.
			var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The 50-bar lookback owns the top row, between band1 (100) and band2 (90). Each
			// shorter lookback takes the next row down, so the 5-bar row lies between band10 (10)
			// and band11 (0). The two tracks hold the same pair of levels and only swap which one
			// is track1, depending on A50.
			var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fill conditions are complementary, so on every bar exactly one of fill_AR50p
			// (A50 == 1) or fill_AR50m (A50 == 0) covers the row between the two tracks. Each fill
			// uses its own brush.
			var fill_AR50p = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fill_AR50p.SetAttrs("Brush#70008000");
			var fill_AR50m = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fill_AR50m.SetAttrs("Brush#70800000");

			// Same pattern as the 50 row, shifted one band down. The row index and band pair must
			// stay consistent, because neighbouring rows share a band level as their boundary.
			var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			var fill_AR45p = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fill_AR45p.SetAttrs("Brush#70008000");
			var fill_AR45m = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fill_AR45m.SetAttrs("Brush#70800000");

			var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var fill_AR40p = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fill_AR40p.SetAttrs("Brush#70008000");
			var fill_AR40m = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fill_AR40m.SetAttrs("Brush#70800000");

			var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			var fill_AR35p = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fill_AR35p.SetAttrs("Brush#70008000");
			var fill_AR35m = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fill_AR35m.SetAttrs("Brush#70800000");

			var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			var fill_AR30p = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fill_AR30p.SetAttrs("Brush#70008000");
			var fill_AR30m = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fill_AR30m.SetAttrs("Brush#70800000");

			var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			var fill_AR25p = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fill_AR25p.SetAttrs("Brush#70008000");
			var fill_AR25m = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fill_AR25m.SetAttrs("Brush#70800000");

			var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			var fill_AR20p = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill_AR20p.SetAttrs("Brush#70008000");
			var fill_AR20m = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fill_AR20m.SetAttrs("Brush#70800000");

			var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var fill_AR15p = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill_AR15p.SetAttrs("Brush#70008000");
			var fill_AR15m = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fill_AR15m.SetAttrs("Brush#70800000");

			var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var fill_AR10p = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill_AR10p.SetAttrs("Brush#70008000");
			var fill_AR10m = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fill_AR10m.SetAttrs("Brush#70800000");

			// This is the bottom row, and its lower edge is band11, which is the 0 level.
			var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var fill_AR5p = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill_AR5p.SetAttrs("Brush#70008000");
			var fill_AR5m = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fill_AR5m.SetAttrs("Brush#70800000");

			// Value text is hidden for all twenty track series. Total and TotalA are not passed
			// here, so they keep their text.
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

			// The package holds 42 series. First come Total and TotalA, then for each lookback
			// from 50 down to 5 its two tracks followed by its plus and minus fills. The ratios,
			// oscillators, bands and flags are inputs only and are not returned themselves.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fill_AR50p, fill_AR50m, track1_AR45, track2_AR45, fill_AR45p, fill_AR45m, track1_AR40, track2_AR40, fill_AR40p, fill_AR40m, track1_AR35, track2_AR35, fill_AR35p, fill_AR35m, track1_AR30, track2_AR30, fill_AR30p, fill_AR30m, track1_AR25, track2_AR25, fill_AR25p, fill_AR25m, track1_AR20, track2_AR20, fill_AR20p, fill_AR20m, track1_AR15, track2_AR15, fill_AR15p, fill_AR15m, track1_AR10, track2_AR10, fill_AR10p, fill_AR10m, track1_AR5, track2_AR5, fill_AR5p, fill_AR5m }, "");
		}

		public override string LongName => "Bands";
		public override string Description => "";

	}
}
