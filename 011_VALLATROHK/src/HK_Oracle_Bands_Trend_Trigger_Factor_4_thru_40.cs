/*
 * Builds a chart indicator that scores trend direction over ten lookbacks and draws each lookback
 * as a shaded strip. For each window length n in 4, 8, ..., 40 it computes a trend trigger factor
 * from the highs and lows of the latest n bars against the n bars before them. Each factor becomes
 * a flag: 1 when the factor is zero or above, 0 otherwise. The ten flags are summed into a 0 to
 * 100 score with a 3-bar average, while eleven fixed levels from 100 down to 0 split that same
 * scale into ten strips, one per lookback. Run does all of this in one pass and returns the score
 * lines plus two track lines and two region fills for each lookback.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //***************************************************************************
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_4_thru_40 : FormulaBase
    {

        public HK_Oracle_Bands_Trend_Trigger_Factor_4_thru_40() : base() { }
        //-----------------------------------------------------------------------
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

        //-----------------------------------------------------------------------
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any price series below is built.
            DataProvider = DP;

            // bp5 is the highest high of the last 4 bars minus the lowest low of the 4 bars before
            // them; the same n is both the window length and the REF shift, so the two windows sit
            // side by side and together cover 8 bars.
            FormulaData bp5 = HHV(H, 4) - REF(LLV(L, 4), 4); bp5.Name = "bp5";
            // sp5 mirrors bp5: the highest high of the earlier 4-bar window minus the lowest low
            // of the latest 4 bars.
            FormulaData sp5 = REF(HHV(H, 4), 4) - LLV(L, 4); sp5.Name = "sp5";
            // The difference of the two spans over their average, times 100. Example: bp5 = 110 -
            // 100 = 10 and sp5 = 108 - 104 = 4 give (10 - 4) / (0.5 * 14) * 100 ≈ 85.7. Equal
            // spans give 0, and a larger sp5 makes the result negative.
            FormulaData ttf5 = (bp5 - sp5) / ( (FormulaData)0.5 * (bp5 + sp5)) * (FormulaData)100; ttf5.Name = "ttf5";

            // The same three steps repeat in every block below. Only the suffix and the window
            // change: suffix 10 uses 8 bars, 15 uses 12, and so on, with each window 4 bars longer
            // than the one before.
            FormulaData bp10 = HHV(H, 8) - REF(LLV(L, 8), 8); bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 8), 8) - LLV(L, 8); sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / ( (FormulaData)0.5 * (bp10 + sp10)) * (FormulaData)100; ttf10.Name = "ttf10";

            // 12-bar windows, so bp15 and sp15 together span the latest 24 bars.
            FormulaData bp15 = HHV(H, 12) - REF(LLV(L, 12), 12); bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 12), 12) - LLV(L, 12); sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / ((FormulaData)0.5 * (bp15 + sp15)) * (FormulaData)100; ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 16) - REF(LLV(L, 16), 16); bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 16), 16) - LLV(L, 16); sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / ((FormulaData)0.5 * (bp20 + sp20)) * (FormulaData)100; ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 20) - REF(LLV(L, 20), 20); bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 20), 20) - LLV(L, 20); sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / ((FormulaData)0.5 * (bp25 + sp25)) * (FormulaData)100; ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 24) - REF(LLV(L, 24), 24); bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 24), 24) - LLV(L, 24); sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / ((FormulaData)0.5 * (bp30 + sp30)) * (FormulaData)100; ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 28) - REF(LLV(L, 28), 28); bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 28), 28) - LLV(L, 28); sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / ((FormulaData)0.5 * (bp35 + sp35)) * (FormulaData)100; ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 32) - REF(LLV(L, 32), 32); bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 32), 32) - LLV(L, 32); sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / ((FormulaData)0.5 * (bp40 + sp40)) * (FormulaData)100; ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 36) - REF(LLV(L, 36), 36); bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 36), 36) - LLV(L, 36); sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / ((FormulaData)0.5 * (bp45 + sp45)) * (FormulaData)100; ttf45.Name = "ttf45";

            // Largest window: compares the latest 40 bars with the 40 before them, 80 bars in all.
            FormulaData bp50 = HHV(H, 40) - REF(LLV(L, 40), 40); bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 40), 40) - LLV(L, 40); sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / ((FormulaData)0.5 * (bp50 + sp50)) * (FormulaData)100; ttf50.Name = "ttf50";


            // width is the count of band levels, not a line thickness. Together with lowest and
            // highest it sets the spacing between levels.
            FormulaData width = (FormulaData)11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110; highest.Name = "highest";

            // BandWidth = (110 - 0) / 11 = 10, the gap between neighbouring band levels.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 starts one gap below highest, so band1 through band11 sit at 100, 90, ..., 0.
            // The value 110 itself is not one of the bands.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth) ; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth) ; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth) ; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth) ; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 = 100 - 10 * 10 = 0, the same value as lowest, which closes the scale at the
            // bottom.
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its factor is zero or positive and 0 when it is negative, so a
            // factor of exactly 0 counts as up.
            FormulaData A5 = IF((ttf5 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A5.Name = "A5";
            FormulaData A10 = IF((ttf10 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A10.Name = "A10";
            FormulaData A15 = IF((ttf15 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A15.Name = "A15";
            FormulaData A20 = IF((ttf20 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A20.Name = "A20";
            FormulaData A25 = IF((ttf25 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A25.Name = "A25";
            FormulaData A30 = IF((ttf30 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A30.Name = "A30";
            FormulaData A35 = IF((ttf35 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A35.Name = "A35";
            FormulaData A40 = IF((ttf40 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A40.Name = "A40";
            FormulaData A45 = IF((ttf45 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A45.Name = "A45";
            FormulaData A50 = IF((ttf50 >= (FormulaData)0), (FormulaData)1, (FormulaData)0); A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // non-negative factors yield 70. This range matches the band levels, so the score line
            // can be read against the strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total; for example, scores of 60, 70 and 80 average to
            // 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Each lookback owns one 10-point strip. The 50 flag takes the top strip between band1
            // (100) and band2 (90), and each smaller suffix takes the next strip down. track1 is
            // the upper band when the flag is 1 and the lower band when it is 0; track2 is the
            // opposite, so the pair always spans the same strip and only their order flips.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same tracks but use opposite conditions on a flag that is
            // only ever 0 or 1. On any bar just one of them shades the strip: b1 with its brush
            // when the flag is 1, b2 with the other brush when it is 0.
            FormulaData b1_AR50 = FILLRGN(A50 == (FormulaData)1, track1_AR50, track2_AR50); b1_AR50.SetAttrs("Brush#70008000");
            FormulaData b2_AR50 = FILLRGN(A50 == (FormulaData)0, track1_AR50, track2_AR50); b2_AR50.SetAttrs("Brush#70800000");

            // Same layout one strip lower: band2 (90) to band3 (80) for the 45 flag.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR45 = FILLRGN(A45 == (FormulaData)1, track1_AR45, track2_AR45); b1_AR45.SetAttrs("Brush#70008000");
            FormulaData b2_AR45 = FILLRGN(A45 == (FormulaData)0, track1_AR45, track2_AR45); b2_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR40 = FILLRGN(A40 == (FormulaData)1, track1_AR40, track2_AR40); b1_AR40.SetAttrs("Brush#70008000");
            FormulaData b2_AR40 = FILLRGN(A40 == (FormulaData)0, track1_AR40, track2_AR40); b2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR35 = FILLRGN(A35 == (FormulaData)1, track1_AR35, track2_AR35); b1_AR35.SetAttrs("Brush#70008000");
            FormulaData b2_AR35 = FILLRGN(A35 == (FormulaData)0, track1_AR35, track2_AR35); b2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR30 = FILLRGN(A30 == (FormulaData)1, track1_AR30, track2_AR30); b1_AR30.SetAttrs("Brush#70008000");
            FormulaData b2_AR30 = FILLRGN(A30 == (FormulaData)0, track1_AR30, track2_AR30); b2_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR25 = FILLRGN(A25 == (FormulaData)1, track1_AR25, track2_AR25); b1_AR25.SetAttrs("Brush#70008000");
            FormulaData b2_AR25 = FILLRGN(A25 == (FormulaData)0, track1_AR25, track2_AR25); b2_AR25.SetAttrs("Brush#70800000");

            // Middle strips keep the 10-point step: the 20 flag shades between band7 (40) and
            // band8 (30).
            FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR20 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20); b1_AR20.SetAttrs("Brush#70008000");
            FormulaData b2_AR20 = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20); b2_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR15 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15); b1_AR15.SetAttrs("Brush#70008000");
            FormulaData b2_AR15 = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15); b2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR10 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10); b1_AR10.SetAttrs("Brush#70008000");
            FormulaData b2_AR10 = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10); b2_AR10.SetAttrs("Brush#70800000");

            // Bottom strip, band10 (10) to band11 (0), for the shortest lookback.
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData b1_AR5 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5); b1_AR5.SetAttrs("Brush#70008000");
            FormulaData b2_AR5 = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5); b2_AR5.SetAttrs("Brush#70800000");

            // Turns off the text display for all twenty track lines. The score lines and the fills
            // keep their default text setting.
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
            
            // Output order is the score and its average first, then each lookback's two tracks and
            // two fills from 50 down to 5. The band, factor and flag series reach the chart only
            // through these tracks and fills.
            return new FormulaPackage(new FormulaData[] {

                Total,
                TotalA,
                track1_AR50, track2_AR50, b1_AR50, b2_AR50,
                track1_AR45, track2_AR45, b1_AR45, b2_AR45,
                track1_AR40, track2_AR40, b1_AR40, b2_AR40,
                track1_AR35, track2_AR35, b1_AR35, b2_AR35,
                track1_AR30, track2_AR30, b1_AR30, b2_AR30,
                track1_AR25, track2_AR25, b1_AR25, b2_AR25,
                track1_AR20, track2_AR20, b1_AR20, b2_AR20,
                track1_AR15, track2_AR15, b1_AR15, b2_AR15,
                track1_AR10, track2_AR10, b1_AR10, b2_AR10,
                track1_AR5, track2_AR5, b1_AR5, b2_AR5

                }, "");                  
        }
    }
}
