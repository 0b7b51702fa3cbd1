/*
 * Builds a chart study from ten on/off flags. V times the difference between C and REF(C, 1) is
 * passed to EMA at periods 6, 12, 18 and so on up to 60, and each result becomes 1 when it is at
 * or above zero and 0 when below. The flags are summed into a score from 0 to 100, with a second
 * line of MA(total, 3) beside it. Each flag also drives one 10-unit stripe between fixed levels
 * 100 and 0, filled with one brush when the flag is 1 and another when it is 0. Run does all of
 * this in one pass and returns 42 series; the other members only supply display text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class has no fields of its own. Everything it draws is computed from the provider handed
    /// to Run on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// There is no setup here; all state is assigned inside Run.
        /// </summary>
        public HK_Oracle_Bands_Force_Index_6_Thru_60()
        {
        }


        /// <summary>
        /// Computes every series from DP and returns them as one package. The order of the array
        /// returned at the end is the order of the plotted outputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series expression is written, so everything
            // below is built against the DP passed to this call.
            DataProvider = DP;

            // The shared input for all ten flags: V multiplied by the change from REF(C, 1) to C.
            FormulaData raw = V * (C - REF(C, 1));
            raw.Name = "RAW";

            // Suffixes in the names do not match the periods. a5 uses period 6, a10 uses 12, and
            // each step adds 6, up to a50 with period 60. A value of exactly zero counts as 1, so
            // a flat bar never yields 0.
            FormulaData a5 = IF(EMA(raw, 6) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a5.Name = "A5";
            FormulaData a10 = IF(EMA(raw, 12) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a10.Name = "A10";
            FormulaData a15 = IF(EMA(raw, 18) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a15.Name = "A15";
            FormulaData a20 = IF(EMA(raw, 24) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a20.Name = "A20";
            FormulaData a25 = IF(EMA(raw, 30) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a25.Name = "A25";
            FormulaData a30 = IF(EMA(raw, 36) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a30.Name = "A30";
            FormulaData a35 = IF(EMA(raw, 42) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a35.Name = "A35";
            FormulaData a40 = IF(EMA(raw, 48) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a40.Name = "A40";
            FormulaData a45 = IF(EMA(raw, 54) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a45.Name = "A45";
            FormulaData a50 = IF(EMA(raw, 60) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            a50.Name = "A50";

            // Each flag is 0 or 1, so the sum is 0 to 10 and the scaled total is 0 to 100 in steps
            // of 10. For example, seven flags at 1 and three at 0 give 7 × 10 = 70.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * (FormulaData)10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // A smoothed companion to total, drawn with a different attribute string so the two
            // lines can be told apart.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // These four values are constants and are not returned. They only exist to place the
            // stripe edges below.
            FormulaData width = (FormulaData)11;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110;
            highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each stripe is 10 units tall.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Each band steps down by bandWidth from the one above. band1 = 110 − 10 = 100, band2
            // = 90, and so on to band11 = 100 − 10 × 10 = 0. That gives eleven edges and ten
            // stripes. The band series are only used as edges and are not in the returned package.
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
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The stripe between band1 (100) and band2 (90) belongs to a50, the period-60 flag;
            // lower stripes take shorter periods. When the flag is 1, track1 is the upper edge and
            // track2 the lower; when it is 0 they swap. Either way the pair always spans the same
            // 10-unit stripe.
            FormulaData track1AR50 = IF(a50 == (FormulaData)1, band1, band2);
            track1AR50.Name = "track1_AR50";
            track1AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2AR50 = IF(a50 == (FormulaData)1, band2, band1);
            track2AR50.Name = "track2_AR50";
            track2AR50.SetAttrs("width2,ColorBlack");
            // The two fills take opposite conditions on the same flag. Because the flag is always
            // 0 or 1, exactly one of them applies on any bar, so the stripe is filled with one
            // brush or the other and never both.
            FormulaData fillUpAR50 = FILLRGN(a50 == (FormulaData)1, track1AR50, track2AR50);
            fillUpAR50.SetAttrs("Brush#70008000");
            FormulaData fillDownAR50 = FILLRGN(a50 == (FormulaData)0, track1AR50, track2AR50);
            fillDownAR50.SetAttrs("Brush#70800000");

            // Same pattern as the block above, shifted down one stripe: a45 (period 54) owns the
            // range from band2 (90) to band3 (80).
            FormulaData track1AR45 = IF(a45 == (FormulaData)1, band2, band3);
            track1AR45.Name = "track1_AR45";
            track1AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2AR45 = IF(a45 == (FormulaData)1, band3, band2);
            track2AR45.Name = "track2_AR45";
            track2AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR45 = FILLRGN(a45 == (FormulaData)1, track1AR45, track2AR45);
            fillUpAR45.SetAttrs("Brush#70008000");
            FormulaData fillDownAR45 = FILLRGN(a45 == (FormulaData)0, track1AR45, track2AR45);
            fillDownAR45.SetAttrs("Brush#70800000");

            // a40 (period 48) owns the range from band3 (80) to band4 (70).
            FormulaData track1AR40 = IF(a40 == (FormulaData)1, band3, band4);
            track1AR40.Name = "track1_AR40";
            track1AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2AR40 = IF(a40 == (FormulaData)1, band4, band3);
            track2AR40.Name = "track2_AR40";
            track2AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR40 = FILLRGN(a40 == (FormulaData)1, track1AR40, track2AR40);
            fillUpAR40.SetAttrs("Brush#70008000");
            FormulaData fillDownAR40 = FILLRGN(a40 == (FormulaData)0, track1AR40, track2AR40);
            fillDownAR40.SetAttrs("Brush#70800000");

            // a35 (period 42) owns the range from band4 (70) to band5 (60).
            FormulaData track1AR35 = IF(a35 == (FormulaData)1, band4, band5);
            track1AR35.Name = "track1_AR35";
            track1AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2AR35 = IF(a35 == (FormulaData)1, band5, band4);
            track2AR35.Name = "track2_AR35";
            track2AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR35 = FILLRGN(a35 == (FormulaData)1, track1AR35, track2AR35);
            fillUpAR35.SetAttrs("Brush#70008000");
            FormulaData fillDownAR35 = FILLRGN(a35 == (FormulaData)0, track1AR35, track2AR35);
            fillDownAR35.SetAttrs("Brush#70800000");

            // a30 (period 36) owns the range from band5 (60) to band6 (50).
            FormulaData track1AR30 = IF(a30 == (FormulaData)1, band5, band6);
            track1AR30.Name = "track1_AR30";
            track1AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2AR30 = IF(a30 == (FormulaData)1, band6, band5);
            track2AR30.Name = "track2_AR30";
            track2AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR30 = FILLRGN(a30 == (FormulaData)1, track1AR30, track2AR30);
            fillUpAR30.SetAttrs("Brush#70008000");
            FormulaData fillDownAR30 = FILLRGN(a30 == (FormulaData)0, track1AR30, track2AR30);
            fillDownAR30.SetAttrs("Brush#70800000");

            // a25 (period 30) owns the range from band6 (50) to band7 (40).
            FormulaData track1AR25 = IF(a25 == (FormulaData)1, band6, band7);
            track1AR25.Name = "track1_AR25";
            track1AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2AR25 = IF(a25 == (FormulaData)1, band7, band6);
            track2AR25.Name = "track2_AR25";
            track2AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR25 = FILLRGN(a25 == (FormulaData)1, track1AR25, track2AR25);
            fillUpAR25.SetAttrs("Brush#70008000");
            FormulaData fillDownAR25 = FILLRGN(a25 == (FormulaData)0, track1AR25, track2AR25);
            fillDownAR25.SetAttrs("Brush#70800000");

            // a20 (period 24) owns the range from band7 (40) to band8 (30).
            FormulaData track1AR20 = IF(a20 == (FormulaData)1, band7, band8);
            track1AR20.Name = "track1_AR20";
            track1AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2AR20 = IF(a20 == (FormulaData)1, band8, band7);
            track2AR20.Name = "track2_AR20";
            track2AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR20 = FILLRGN(a20 == (FormulaData)1, track1AR20, track2AR20);
            fillUpAR20.SetAttrs("Brush#70008000");
            FormulaData fillDownAR20 = FILLRGN(a20 == (FormulaData)0, track1AR20, track2AR20);
            fillDownAR20.SetAttrs("Brush#70800000");

            // a15 (period 18) owns the range from band8 (30) to band9 (20).
            FormulaData track1AR15 = IF(a15 == (FormulaData)1, band8, band9);
            track1AR15.Name = "track1_AR15";
            track1AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2AR15 = IF(a15 == (FormulaData)1, band9, band8);
            track2AR15.Name = "track2_AR15";
            track2AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR15 = FILLRGN(a15 == (FormulaData)1, track1AR15, track2AR15);
            fillUpAR15.SetAttrs("Brush#70008000");
            FormulaData fillDownAR15 = FILLRGN(a15 == (FormulaData)0, track1AR15, track2AR15);
            fillDownAR15.SetAttrs("Brush#70800000");

            // a10 (period 12) owns the range from band9 (20) to band10 (10).
            FormulaData track1AR10 = IF(a10 == (FormulaData)1, band9, band10);
            track1AR10.Name = "track1_AR10";
            track1AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2AR10 = IF(a10 == (FormulaData)1, band10, band9);
            track2AR10.Name = "track2_AR10";
            track2AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR10 = FILLRGN(a10 == (FormulaData)1, track1AR10, track2AR10);
            fillUpAR10.SetAttrs("Brush#70008000");
            FormulaData fillDownAR10 = FILLRGN(a10 == (FormulaData)0, track1AR10, track2AR10);
            fillDownAR10.SetAttrs("Brush#70800000");

            // The bottom stripe: a5 (period 6) owns the range from band10 (10) to band11 (0).
            FormulaData track1AR5 = IF(a5 == (FormulaData)1, band10, band11);
            track1AR5.Name = "track1_AR5";
            track1AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2AR5 = IF(a5 == (FormulaData)1, band11, band10);
            track2AR5.Name = "track2_AR5";
            track2AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillUpAR5 = FILLRGN(a5 == (FormulaData)1, track1AR5, track2AR5);
            fillUpAR5.SetAttrs("Brush#70008000");
            FormulaData fillDownAR5 = FILLRGN(a5 == (FormulaData)0, track1AR5, track2AR5);
            fillDownAR5.SetAttrs("Brush#70800000");

            // False is passed for all twenty track series and for no other output. total, totalA
            // and the fills are left with their default setting.
            SETTEXTVISIBLE(track1AR5, false);
            SETTEXTVISIBLE(track2AR5, false);
            SETTEXTVISIBLE(track1AR10, false);
            SETTEXTVISIBLE(track2AR10, false);
            SETTEXTVISIBLE(track1AR15, false);
            SETTEXTVISIBLE(track2AR15, false);
            SETTEXTVISIBLE(track1AR20, false);
            SETTEXTVISIBLE(track2AR20, false);
            SETTEXTVISIBLE(track1AR25, false);
            SETTEXTVISIBLE(track2AR25, false);
            SETTEXTVISIBLE(track1AR30, false);
            SETTEXTVISIBLE(track2AR30, false);
            SETTEXTVISIBLE(track1AR35, false);
            SETTEXTVISIBLE(track2AR35, false);
            SETTEXTVISIBLE(track1AR40, false);
            SETTEXTVISIBLE(track2AR40, false);
            SETTEXTVISIBLE(track1AR45, false);
            SETTEXTVISIBLE(track2AR45, false);
            SETTEXTVISIBLE(track1AR50, false);
            SETTEXTVISIBLE(track2AR50, false);

            // The package holds 42 series: total and totalA first, then four per flag (two tracks
            // and two fills). The flags run from a50 at the top stripe down to a5 at the bottom.
            // If a stripe is added or removed, the edges, fills, text settings and this list must
            // all change together.
            return new FormulaPackage(new FormulaData[]
            {
                total, totalA,
                track1AR50, track2AR50, fillUpAR50, fillDownAR50,
                track1AR45, track2AR45, fillUpAR45, fillDownAR45,
                track1AR40, track2AR40, fillUpAR40, fillDownAR40,
                track1AR35, track2AR35, fillUpAR35, fillDownAR35,
                track1AR30, track2AR30, fillUpAR30, fillDownAR30,
                track1AR25, track2AR25, fillUpAR25, fillDownAR25,
                track1AR20, track2AR20, fillUpAR20, fillDownAR20,
                track1AR15, track2AR15, fillUpAR15, fillDownAR15,
                track1AR10, track2AR10, fillUpAR10, fillDownAR10,
                track1AR5, track2AR5, fillUpAR5, fillDownAR5
            }, "");
        }

        /// <summary>
        /// The fixed display name returned for this study.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Always an empty string; no description text is supplied.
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
