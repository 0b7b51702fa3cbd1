/*
 * Builds a chart study from bar data. A signed value per bar, scaled by the two-bar range and by
 * volume, is smoothed with ten exponential averages of lengths 8 to 80. Each average becomes a 1/0
 * flag for being at or above zero. The flags are summed into a 0 to 100 score with a three-bar
 * average. Each flag also colours its own horizontal strip, ten units high, stacked between 0 and
 * 100 with the longest average on top. Run sets the data provider before building any series and
 * returns all output series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_8_Thru_80 : FormulaBase
    {

        /// <summary>
        /// No setup is done here; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Weltara_8_Thru_80()
        { 

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is computed, since every later expression works on this
            // provider's bar data.
            DataProvider = DP;

            // With these three constants BandWidth is (110 - 0) / 11 = 10, so band1 to band11 take
            // the values 100, 90, 80 and so on down to 10 and 0.
            var width = new FormulaData(11) { Name = "width" };
            var lowest = new FormulaData(0) { Name = "lowest" };
            var highest = new FormulaData(110) { Name = "highest" };

            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the one above it minus BandWidth. The ten strips between neighbouring
            // bands each span 10 units, which matches the step size of total on the same 0 to 100
            // scale.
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
            
            // For each bar, the one-bar close change is divided by the highest high minus the
            // lowest low of the last two bars, then multiplied by the two-bar volume sum and
            // halved. For example, a close from 10 to 11 with a range of 2 and volumes of 100 and
            // 300 gives 1 / 2 * 400 / 2 = 100. A zero range yields 0 instead of a division by
            // zero.
            var A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))*(V + REF(V, 1)) / 2.0); A.Name = "A";

            // Each flag is 1 when the EMA of A over its length is at or above zero, and 0
            // otherwise. Lengths step by 8 from 8 to 80, so the number in a flag's name is not its
            // length: A5 uses 8 and A50 uses 80.
            var A5 = IF(EMA(A, 8) >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(EMA(A, 16) >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(EMA(A, 24) >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(EMA(A, 32) >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(EMA(A, 40) >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(EMA(A, 48) >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(EMA(A, 56) >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(EMA(A, 64) >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(EMA(A, 72) >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(EMA(A, 80) >= 0, 1, 0); A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // non-negative averages give 70.
            var total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
            // A three-bar simple average of total, which softens its 10-unit jumps.
            var totalA = MA(total, 3); totalA.Name = "TotalA"; totalA.SetAttrs("Width2,ColorRed");

            // The longest average, A50, gets the top strip between band1 (100) and band2 (90).
            // Both tracks stay on that same pair of bands. When the flag changes, the two tracks
            // only swap which band each one follows.
            var track1_A50 = IF(A50 == 1, band1, band2); track1_A50.Name = "track1_AR50"; track1_A50.SetAttrs("width2,ColorBlack");
            var track2_A50 = IF(A50 == 1, band2, band1); track2_A50.Name = "track2_AR50"; track2_A50.SetAttrs("width2,ColorBlack");
            // A50 can only be 0 or 1, so exactly one of the two fills applies on any bar. The
            // first brush marks a non-negative average and the second a negative one.
            var fill1_A50 = FILLRGN(A50 == 1, track1_A50, track2_A50); fill1_A50.SetAttrs("Brush#70008000");
            var fill2_A50 = FILLRGN(A50 == 0, track1_A50, track2_A50); fill2_A50.SetAttrs("Brush#70800000");

            // The same four-series pattern repeats one strip lower for each shorter average, with
            // every track pair offset by another 10 units.
            var track1_A45 = IF(A45 == 1, band2, band3); track1_A45.Name = "track1_AR45"; track1_A45.SetAttrs("width2,ColorBlack");
            var track2_A45 = IF(A45 == 1, band3, band2); track2_A45.Name = "track2_AR45"; track2_A45.SetAttrs("width2,ColorBlack");
            var fill1_A45 = FILLRGN(A45 == 1, track1_A45, track2_A45); fill1_A45.SetAttrs("Brush#70008000");
            var fill2_A45 = FILLRGN(A45 == 0, track1_A45, track2_A45); fill2_A45.SetAttrs("Brush#70800000");

            var track1_A40 = IF(A40 == 1, band3, band4); track1_A40.Name = "track1_AR40"; track1_A40.SetAttrs("width2,ColorBlack");
            var track2_A40 = IF(A40 == 1, band4, band3); track2_A40.Name = "track2_AR40"; track2_A40.SetAttrs("width2,ColorBlack");
            var fill1_A40 = FILLRGN(A40 == 1, track1_A40, track2_A40); fill1_A40.SetAttrs("Brush#70008000");
            var fill2_A40 = FILLRGN(A40 == 0, track1_A40, track2_A40); fill2_A40.SetAttrs("Brush#70800000");

            var track1_A35 = IF(A35 == 1, band4, band5); track1_A35.Name = "track1_AR35"; track1_A35.SetAttrs("width2,ColorBlack");
            var track2_A35 = IF(A35 == 1, band5, band4); track2_A35.Name = "track2_AR35"; track2_A35.SetAttrs("width2,ColorBlack");
            var fill1_A35 = FILLRGN(A35 == 1, track1_A35, track2_A35); fill1_A35.SetAttrs("Brush#70008000");
            var fill2_A35 = FILLRGN(A35 == 0, track1_A35, track2_A35); fill2_A35.SetAttrs("Brush#70800000");

            var track1_A30 = IF(A30 == 1, band5, band6); track1_A30.Name = "track1_AR30"; track1_A30.SetAttrs("width2,ColorBlack");
            var track2_A30 = IF(A30 == 1, band6, band5); track2_A30.Name = "track2_AR30"; track2_A30.SetAttrs("width2,ColorBlack");
            var fill1_A30 = FILLRGN(A30 == 1, track1_A30, track2_A30); fill1_A30.SetAttrs("Brush#70008000");
            var fill2_A30 = FILLRGN(A30 == 0, track1_A30, track2_A30); fill2_A30.SetAttrs("Brush#70800000");

            var track1_A25 = IF(A25 == 1, band6, band7); track1_A25.Name = "track1_AR25"; track1_A25.SetAttrs("width2,ColorBlack");
            var track2_A25 = IF(A25 == 1, band7, band6); track2_A25.Name = "track2_AR25"; track2_A25.SetAttrs("width2,ColorBlack");
            var fill1_A25 = FILLRGN(A25 == 1, track1_A25, track2_A25); fill1_A25.SetAttrs("Brush#70008000");
            var fill2_A25 = FILLRGN(A25 == 0, track1_A25, track2_A25); fill2_A25.SetAttrs("Brush#70800000");

            var track1_A20 = IF(A20 == 1, band7, band8); track1_A20.Name = "track1_AR20"; track1_A20.SetAttrs("width2,ColorBlack");
            var track2_A20 = IF(A20 == 1, band8, band7); track2_A20.Name = "track2_AR20"; track2_A20.SetAttrs("width2,ColorBlack");
            var fill1_A20 = FILLRGN(A20 == 1, track1_A20, track2_A20); fill1_A20.SetAttrs("Brush#70008000");
            var fill2_A20 = FILLRGN(A20 == 0, track1_A20, track2_A20); fill2_A20.SetAttrs("Brush#70800000");

            var track1_A15 = IF(A15 == 1, band8, band9); track1_A15.Name = "track1_AR15"; track1_A15.SetAttrs("width2,ColorBlack");
            var track2_A15 = IF(A15 == 1, band9, band8); track2_A15.Name = "track2_AR15"; track2_A15.SetAttrs("width2,ColorBlack");
            var fill1_A15 = FILLRGN(A15 == 1, track1_A15, track2_A15); fill1_A15.SetAttrs("Brush#70008000");
            var fill2_A15 = FILLRGN(A15 == 0, track1_A15, track2_A15); fill2_A15.SetAttrs("Brush#70800000");

            var track1_A10 = IF(A10 == 1, band9, band10); track1_A10.Name = "track1_AR10"; track1_A10.SetAttrs("width2,ColorBlack");
            var track2_A10 = IF(A10 == 1, band10, band9); track2_A10.Name = "track2_AR10"; track2_A10.SetAttrs("width2,ColorBlack");
            var fill1_A10 = FILLRGN(A10 == 1, track1_A10, track2_A10); fill1_A10.SetAttrs("Brush#70008000");
            var fill2_A10 = FILLRGN(A10 == 0, track1_A10, track2_A10); fill2_A10.SetAttrs("Brush#70800000");

            // The shortest average, length 8, takes the bottom strip from band10 (10) down to
            // band11 (0).
            var track1_A5 = IF(A5 == 1, band10, band11); track1_A5.Name = "track1_AR5"; track1_A5.SetAttrs("width2,ColorBlack");
            var track2_A5 = IF(A5 == 1, band11, band10); track2_A5.Name = "track2_AR5"; track2_A5.SetAttrs("width2,ColorBlack");
            var fill1_A5 = FILLRGN(A5 == 1, track1_A5, track2_A5); fill1_A5.SetAttrs("Brush#70008000");
            var fill2_A5 = FILLRGN(A5 == 0, track1_A5, track2_A5); fill2_A5.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series. Total and totalA are not
            // passed to these calls.
            SETTEXTVISIBLE(track1_A5, false);
            SETTEXTVISIBLE(track2_A5, false);

            SETTEXTVISIBLE(track1_A10, false);
            SETTEXTVISIBLE(track2_A10, false);

            SETTEXTVISIBLE(track1_A15, false);
            SETTEXTVISIBLE(track2_A15, false);

            SETTEXTVISIBLE(track1_A20, false);
            SETTEXTVISIBLE(track2_A20, false);

            SETTEXTVISIBLE(track1_A25, false);
            SETTEXTVISIBLE(track2_A25, false);

            SETTEXTVISIBLE(track1_A30, false);
            SETTEXTVISIBLE(track2_A30, false);

            SETTEXTVISIBLE(track1_A35, false);
            SETTEXTVISIBLE(track2_A35, false);

            SETTEXTVISIBLE(track1_A40, false);
            SETTEXTVISIBLE(track2_A40, false);

            SETTEXTVISIBLE(track1_A45, false);
            SETTEXTVISIBLE(track2_A45, false);

            SETTEXTVISIBLE(track1_A50, false);
            SETTEXTVISIBLE(track2_A50, false);

            // The output order is the score and its average first, then each strip's track pair
            // and two fills, from the top strip (A50) down to the bottom (A5). The band series, A
            // and the flags are not returned themselves.
            return new FormulaPackage(new FormulaData[] {
                total, totalA,
                track1_A50, track2_A50, fill1_A50, fill2_A50,
                track1_A45, track2_A45, fill1_A45, fill2_A45,
                track1_A40, track2_A40, fill1_A40, fill2_A40,
                track1_A35, track2_A35, fill1_A35, fill2_A35,
                track1_A30, track2_A30, fill1_A30, fill2_A30,
                track1_A25, track2_A25, fill1_A25, fill2_A25,
                track1_A20, track2_A20, fill1_A20, fill2_A20,
                track1_A15, track2_A15, fill1_A15, fill2_A15,
                track1_A10, track2_A10, fill1_A10, fill2_A10,
                track1_A5, track2_A5, fill1_A5, fill2_A5
            }, "");
        }

        /// <summary>
        /// Sets the study's display name and leaves its description empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";

    }
}
