/*
 * Builds a chart indicator that scores price direction over ten lookbacks, 8 to 80 bars in steps
 * of 8, and draws each result as a colored strip. Run first splits the fixed range 0 to 110 into
 * eleven evenly spaced levels. It then computes one 0-or-1 flag per lookback from the bar's range,
 * its volume and the change in close. The flags are summed into a 0 to 100 score with a 3-bar
 * average, and each flag also sets the order of the two lines bounding its own strip and which of
 * two fills applies. All series are created inside Run and returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category; it declares no fields of its own, so each call
    /// to Run rebuilds every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_8_Thru_80() : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any price or volume series below is
            // built.
            DataProvider = DP;


            // With highest 110, lowest 0 and width 11, BandWidth below works out to (110 - 0) / 11
            // = 10; changing any of these three moves every band level.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one, so band1 = 100, band2 = 90,
            // down to band11 = 0; adjacent pairs bound the ten 10-unit strips used by the tracks.
            FormulaData band1 = (highest) - (BandWidth);
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (band1) - (BandWidth);
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2) - (BandWidth);
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (band3) - (BandWidth);
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4) - (BandWidth);
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5) - (BandWidth);
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6) - (BandWidth);
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7) - (BandWidth);
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8) - (BandWidth);
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (band9) - (BandWidth);
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (band10) - (BandWidth);
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each A flag is 1 when (range / EMA of range) divided by (volume / EMA of volume),
            // times the close change over the same n bars, is zero or above, else 0. When both
            // ratios are positive the sign follows the close change alone, so a close equal to the
            // one n bars back also yields 1. Here n = 8; the later flags use 16, 24 and so on up
            // to 80, n being 8 times the flag's number divided by 5.
            FormulaData A5 = IF(((H - L) / EMA(H - L, 8) / (V / EMA(V, 8)) * (C - REF(C, 8)) >= 0),1, 0); A5.Name = "A5";

            FormulaData A10 = IF(((H - L) / EMA(H - L, 16) / (V / EMA(V, 16)) * (C - REF(C, 16)) >= 0),1, 0); A10.Name = "A10";

            FormulaData A15 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0), 1, 0); A15.Name = "A15";

            FormulaData A20 = IF(((H - L) / EMA(H - L, 32) / (V / EMA(V, 32)) * (C - REF(C, 32)) >= 0), 1, 0); A20.Name = "A20";

            FormulaData A25 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0); A25.Name = "A25";

            FormulaData A30 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0), 1, 0); A30.Name = "A30";

            FormulaData A35 = IF(((H - L) / EMA(H - L, 56) / (V / EMA(V, 56)) * (C - REF(C, 56)) >= 0), 1, 0); A35.Name = "A35";

            FormulaData A40 = IF(((H - L) / EMA(H - L, 64) / (V / EMA(V, 64)) * (C - REF(C, 64)) >= 0), 1, 0); A40.Name = "A40";

            FormulaData A45 = IF(((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0), 1, 0); A45.Name = "A45";

            FormulaData A50 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0); A50.Name = "A50";

            // Each set flag adds 10, so Total runs from 0 to 100 in steps of 10; for example, 7 of
            // 10 flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // TotalA smooths Total with a 3-bar MA; as a simple average, totals of 60, 70 and 80
            // would give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The 80-bar flag owns the top strip, band1 (100) to band2 (90). When A50 is 1, track1
            // is the upper edge and track2 the lower; when it is 0 they swap, so the strip spans
            // 90 to 100 either way and only the order of its two edge series changes.
            FormulaData track1_AR50 = (IF((A50 == 1), band1, band2)); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = (IF((A50 == 1), band2, band1)); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // This fill takes A50 == 1 as its condition and the bear fill below takes A50 == 0;
            // since A50 is always 0 or 1, exactly one of the two fills applies to the strip on any
            // bar.
            FormulaData AR50FillBull = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR50FillBear = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50FillBear.SetAttrs("Brush#70800000"); //Maroon

            // Each following strip repeats the same four-series pattern one band lower with a
            // shorter lookback: A45 uses band2 to band3 (90 to 80), A40 uses band3 to band4, and
            // so on.
            FormulaData track1_AR45 = (IF((A45 == 1), band2, band3)); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = (IF((A45 == 1), band3, band2)); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData AR45FillBull = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR45FillBear = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR40 = (IF((A40 == 1), band3, band4)); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = (IF((A40 == 1), band4, band3)); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData AR40FillBull = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR40FillBear = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR35 = (IF((A35 == 1), band4, band5)); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = (IF((A35 == 1), band5, band4)); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData AR35FillBull = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR35FillBear = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR30 = (IF((A30 == 1), band5, band6)); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = (IF((A30 == 1), band6, band5)); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData AR30FillBull = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR30FillBear = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR25 = (IF((A25 == 1), band6, band7)); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = (IF((A25 == 1), band7, band6)); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData AR25FillBull = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR25FillBear = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR20 = (IF((A20 == 1), band7, band8)); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = (IF((A20 == 1), band8, band7)); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData AR20FillBull = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR20FillBear = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR15 = (IF((A15 == 1), band8, band9)); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = (IF((A15 == 1), band9, band8)); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AR15FillBull = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR15FillBear = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15FillBear.SetAttrs("Brush#70800000"); //Maroon

            FormulaData track1_AR10 = (IF((A10 == 1), band9, band10)); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = (IF((A10 == 1), band10, band9)); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AR10FillBull = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR10FillBear = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10FillBear.SetAttrs("Brush#70800000"); //Maroon


            // A5, the 8-bar flag, takes the bottom strip from band10 (10) to band11 (0),
            // completing ten strips that cover 0 to 100; the 10 units between band1 and highest
            // get no strip.
            FormulaData track1_AR5 = (IF((A5 == 1), band10, band11)); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = (IF((A5 == 1), band11, band10)); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AR5FillBull = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5FillBull.SetAttrs("Brush#70008000"); //Lime

            FormulaData AR5FillBear = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5FillBear.SetAttrs("Brush#70800000"); //Maroon

            // Text display is switched off for all twenty track series; the fills, Total and
            // TotalA are not passed here.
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


            // Total and TotalA come first in the array. Then, for each strip from the 80-bar one
            // down to the 8-bar one, come its track1, track2, bull fill and bear fill, 42 series
            // in all. The band series and the flags are not in the array; they reach the chart
            // only through the tracks and the fill conditions.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50FillBull, AR50FillBear, track1_AR45, track2_AR45, AR45FillBull, AR45FillBear, track1_AR40, track2_AR40, AR40FillBull, AR40FillBear, track1_AR35, track2_AR35, AR35FillBull, AR35FillBear, track1_AR30, track2_AR30, AR30FillBull, AR30FillBear, track1_AR25, track2_AR25, AR25FillBull, AR25FillBear, track1_AR20, track2_AR20, AR20FillBull, AR20FillBear, track1_AR15, track2_AR15, AR15FillBull, AR15FillBear, track1_AR10, track2_AR10, AR10FillBull, AR10FillBear, track1_AR5, track2_AR5, AR5FillBull, AR5FillBear }, "");

        }

        /// <summary>
        /// Display name reported to the host, shorter than the class name.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
