/*
 * Builds a chart indicator from ten vortex-style oscillators, one for each lookback of 8, 16, 24
 * and so on up to 80 bars. Each oscillator is reduced to a 0/1 flag telling whether its plus side
 * is at least as large as its minus side. The flags are added into Total, scaled by 10 onto a 0 to
 * 100 range, and smoothed by a three-bar MA into TotalA. The same flags also colour ten horizontal
 * strips, each ten units tall, stacked from 0 to 100 with the longest lookback at the top. Every
 * series is built as an expression inside Run and returned as one package of 42 series.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_8_Thru_80 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Vortex_Osc_8_Thru_80()
        {
        }

		/// <summary>
		/// Run builds every series in one pass and stores nothing on the instance except the
		/// provider, so each call rebuilds the whole package from the data passed in.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned before any series such as HIGH, LOW or ATR(1) is
            // referenced, so every expression below is built after it is set.
            DataProvider = DP;
            // This is the denominator for the period-8 oscillator: ATR(1) added up over the last 8
            // bars. The suffix 5 on these names goes with period 8, and throughout, suffix N uses
            // period N times 1.6, so suffix 50 pairs with period 80.
            FormulaData trSum5 = SUM(ATR(1), 8);
            trSum5.Name = "trSum5";
            // The plus side is the distance from this bar's high to the previous bar's low, summed
            // over 8 bars and divided by trSum5. The IF returns 0 instead of dividing when trSum5
            // is 0, for example on a stretch where the summed ATR(1) is zero.
            FormulaData VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / trSum5);
            VtxP5.Name = "VtxP5";
            VtxP5.SetAttrs("ColorGreen");
            // The minus side mirrors the plus side, using this bar's low against the previous
            // bar's high. It shares the same denominator and zero guard, so both sides are on one
            // scale and can be subtracted directly.
            FormulaData VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / trSum5);
            VtxM5.Name = "VtxM5";
            VtxM5.SetAttrs("ColorRed");
            // OST5 is positive when the plus side leads. When trSum5 is 0, both sides are 0, so
            // OST5 is 0, and that later counts as a 1 flag because the test is >= 0. Example:
            // VtxP5 = 1.05 and VtxM5 = 0.92 give OST5 = 0.13.
            FormulaData OST5 = VtxP5 - VtxM5;
            OST5.Name = "OST5";
            OST5.SetAttrs("Colorstick");
            // The same four steps repeat for periods 16, 24, 32, 40, 48, 56, 64, 72 and 80. Each
            // block uses one period for the ATR sum and both numerator sums, which keeps the two
            // sides on a shared window.
            FormulaData trSum10 = SUM(ATR(1), 16);
            trSum10.Name = "trSum10";
            FormulaData VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / trSum10);
            VtxP10.Name = "VtxP10";
            VtxP10.SetAttrs("ColorGreen");
            FormulaData VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / trSum10);
            VtxM10.Name = "VtxM10";
            VtxM10.SetAttrs("ColorRed");
            FormulaData OST10 = VtxP10 - VtxM10;
            OST10.Name = "OST10";
            OST10.SetAttrs("Colorstick");
            FormulaData trSum15 = SUM(ATR(1), 24);
            trSum15.Name = "trSum15";
            FormulaData VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum15);
            VtxP15.Name = "VtxP15";
            VtxP15.SetAttrs("ColorGreen");
            FormulaData VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum15);
            VtxM15.Name = "VtxM15";
            VtxM15.SetAttrs("ColorRed");
            FormulaData OST15 = VtxP15 - VtxM15;
            OST15.Name = "OST15";
            OST15.SetAttrs("Colorstick");
            FormulaData trSum20 = SUM(ATR(1), 32);
            trSum20.Name = "trSum20";
            FormulaData VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / trSum20);
            VtxP20.Name = "VtxP20";
            VtxP20.SetAttrs("ColorGreen");
            FormulaData VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / trSum20);
            VtxM20.Name = "VtxM20";
            VtxM20.SetAttrs("ColorRed");
            FormulaData OST20 = VtxP20 - VtxM20;
            OST20.Name = "OST20";
            OST20.SetAttrs("Colorstick");
            FormulaData trSum25 = SUM(ATR(1), 40);
            trSum25.Name = "trSum25";
            FormulaData VtxP25 = IF(trSum25 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum25);
            VtxP25.Name = "VtxP25";
            VtxP25.SetAttrs("ColorGreen");
            FormulaData VtxM25 = IF(trSum25 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum25);
            VtxM25.Name = "VtxM25";
            VtxM25.SetAttrs("ColorRed");
            FormulaData OST25 = VtxP25 - VtxM25;
            OST25.Name = "OST25";
            OST25.SetAttrs("Colorstick");
            FormulaData trSum30 = SUM(ATR(1), 48);
            trSum30.Name = "trSum30";
            FormulaData VtxP30 = IF(trSum30 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum30);
            VtxP30.Name = "VtxP30";
            VtxP30.SetAttrs("ColorGreen");
            FormulaData VtxM30 = IF(trSum30 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum30);
            VtxM30.Name = "VtxM30";
            VtxM30.SetAttrs("ColorRed");
            FormulaData OST30 = VtxP30 - VtxM30;
            OST30.Name = "OST30";
            OST30.SetAttrs("Colorstick");
            FormulaData trSum35 = SUM(ATR(1), 56);
            trSum35.Name = "trSum35";
            FormulaData VtxP35 = IF(trSum35 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum35);
            VtxP35.Name = "VtxP35";
            VtxP35.SetAttrs("ColorGreen");
            FormulaData VtxM35 = IF(trSum35 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum35);
            VtxM35.Name = "VtxM35";
            VtxM35.SetAttrs("ColorRed");
            FormulaData OST35 = VtxP35 - VtxM35;
            OST35.Name = "OST35";
            OST35.SetAttrs("Colorstick");
            FormulaData trSum40 = SUM(ATR(1), 64);
            trSum40.Name = "trSum40";
            FormulaData VtxP40 = IF(trSum40 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / trSum40);
            VtxP40.Name = "VtxP40";
            VtxP40.SetAttrs("ColorGreen");
            FormulaData VtxM40 = IF(trSum40 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / trSum40);
            VtxM40.Name = "VtxM40";
            VtxM40.SetAttrs("ColorRed");
            FormulaData OST40 = VtxP40 - VtxM40;
            OST40.Name = "OST40";
            OST40.SetAttrs("Colorstick");
            FormulaData trSum45 = SUM(ATR(1), 72);
            trSum45.Name = "trSum45";
            FormulaData VtxP45 = IF(trSum45 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum45);
            VtxP45.Name = "VtxP45";
            VtxP45.SetAttrs("ColorGreen");
            FormulaData VtxM45 = IF(trSum45 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum45);
            VtxM45.Name = "VtxM45";
            VtxM45.SetAttrs("ColorRed");
            FormulaData OST45 = VtxP45 - VtxM45;
            OST45.Name = "OST45";
            OST45.SetAttrs("Colorstick");
            // This is the longest lookback, 80 bars. Its flag A50 drives the top strip between
            // band1 and band2.
            FormulaData trSum50 = SUM(ATR(1), 80);
            trSum50.Name = "trSum50";
            FormulaData VtxP50 = IF(trSum50 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum50);
            VtxP50.Name = "VtxP50";
            VtxP50.SetAttrs("ColorGreen");
            FormulaData VtxM50 = IF(trSum50 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum50);
            VtxM50.Name = "VtxM50";
            VtxM50.SetAttrs("ColorRed");
            FormulaData OST50 = VtxP50 - VtxM50;
            OST50.Name = "OST50";
            OST50.SetAttrs("Colorstick");
            // width, lowest and highest are constant series that fix the strip layout. Splitting 0
            // to 110 into 11 parts gives bands 10 units apart.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // BandWidth = (110 - 0) / 11 = 10. Each band below is derived from the one above it,
            // so changing width or highest moves every band line.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 100 and band2 = 90, and each later band steps down by 10, ending at band11 =
            // 0. This gives ten strips that line up with the 0 to 100 range of Total.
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
            // band11 closes the lowest strip, and with the current constants it lands exactly on
            // lowest (0).
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name = "TYP";
            // Each A flag is 1 when its oscillator is zero or above and 0 otherwise, so it takes
            // only those two values. The fills below rely on this, because on any bar exactly one
            // of A == 1 and A == 0 holds.
            FormulaData A5 = IF((OST5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((OST10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((OST15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((OST20 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((OST25 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((OST30 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((OST35 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((OST40 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((OST45 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((OST50 >= 0), 1, 0);
            A50.Name = "A50";
            // Total counts the lookbacks with a non-negative oscillator and scales the count by
            // 10, so it runs from 0 to 100 in steps of 10. Example: seven flags at 1 and three at
            // 0 give 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a three-bar MA of Total, so the raw count and its smoothed form share the
            // 0 to 100 scale.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // This is the top strip, fed by the 80-bar flag. When A50 is 1, track1 sits on band1
            // (100) and track2 on band2 (90); when A50 is 0 the two swap. Either way the pair
            // spans the same 90 to 100 strip, and the flag only changes which line is which.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Both FILLRGN calls use the same pair of tracks with opposite conditions: A50 == 1
            // for the green-named fill and A50 == 0 for the red-named one. On each bar, only one
            // of them has a true condition.
            FormulaData FillGreenAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillGreenAR50.SetAttrs("Brush#70008000");
            FormulaData FillRedAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillRedAR50.SetAttrs("Brush#70800000");
            // Each following block moves one strip down and one lookback shorter. Period 72 uses
            // band2 and band3, period 64 uses band3 and band4, and so on, so the strips stay in
            // order of lookback.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillGreenAR45.SetAttrs("Brush#70008000");
            FormulaData FillRedAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillRedAR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillGreenAR40.SetAttrs("Brush#70008000");
            FormulaData FillRedAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillRedAR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillGreenAR35.SetAttrs("Brush#70008000");
            FormulaData FillRedAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillRedAR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillGreenAR30.SetAttrs("Brush#70008000");
            FormulaData FillRedAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillRedAR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillGreenAR25.SetAttrs("Brush#70008000");
            FormulaData FillRedAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillRedAR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillGreenAR20.SetAttrs("Brush#70008000");
            FormulaData FillRedAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillRedAR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillGreenAR15.SetAttrs("Brush#70008000");
            FormulaData FillRedAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillRedAR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillGreenAR10.SetAttrs("Brush#70008000");
            FormulaData FillRedAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillRedAR10.SetAttrs("Brush#70800000");
            // This is the bottom strip, fed by the 8-bar flag and spanning band10 (10) to band11
            // (0). It follows the same swap and fill pattern as the strips above.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillGreenAR5.SetAttrs("Brush#70008000");
            FormulaData FillRedAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillRedAR5.SetAttrs("Brush#70800000");
            // Text visibility is switched off for all twenty track series. Total, TotalA and the
            // twenty fill series get no such call.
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
            // The package holds 42 series: Total and TotalA first, then four per strip (two
            // tracks, the green fill and the red fill), from the 80-bar strip down to the 8-bar
            // one. Intermediate series such as the oscillators, band lines and flags feed these
            // results but are not listed themselves.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {
            Total,
            TotalA,
            track1_AR50,
            track2_AR50,
            FillGreenAR50,
            FillRedAR50,
            track1_AR45,
            track2_AR45,
            FillGreenAR45,
            FillRedAR45,
            track1_AR40,
            track2_AR40,
            FillGreenAR40,
            FillRedAR40,
            track1_AR35,
            track2_AR35,
            FillGreenAR35,
            FillRedAR35,
            track1_AR30,
            track2_AR30,
            FillGreenAR30,
            FillRedAR30,
            track1_AR25,
            track2_AR25,
            FillGreenAR25,
            FillRedAR25,
            track1_AR20,
            track2_AR20,
            FillGreenAR20,
            FillRedAR20,
            track1_AR15,
            track2_AR15,
            FillGreenAR15,
            FillRedAR15,
            track1_AR10,
            track2_AR10,
            FillGreenAR10,
            FillRedAR10,
            track1_AR5,
            track2_AR5,
            FillGreenAR5,
            FillRedAR5,
        }, string.Empty);
        }

        /// <summary>
        /// LongName is the display name this formula reports.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

		public override string Description
        {
            get { return string.Empty; }
        }
	}
}
