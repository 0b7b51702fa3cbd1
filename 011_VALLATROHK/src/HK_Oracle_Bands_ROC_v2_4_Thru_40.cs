/*
 * Builds a chart indicator from ten rate-of-change series of the closing price, each compared with
 * its own moving average. Each comparison gives a per-bar flag of 1 or 0. The flags are summed
 * into a 0–100 score (Total) with a 3-bar average (TotalA). Each flag also colors its own
 * horizontal strip, 10 units tall, in a stack of strips from 0 to 100, with the longest lookback
 * at the top.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator formula listed under the "HK" category; all of its work happens in Run, which
	/// builds every series from the bars of the given data provider.
	/// </summary>
	[UserCategory("HK")]
public class HK_Oracle_Bands_ROC_v2_4_Thru_40 : FormulaBase
{
    public HK_Oracle_Bands_ROC_v2_4_Thru_40()
    {
    }

    /// <summary>
    /// Builds all series in one pass and returns only the score lines and the strip tracks and
    /// fills; the raw ROC, moving-average and flag series are intermediates and are not returned.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned first so the CLOSE, REF and MA calls below have this provider's bars to work
        // on.
        DataProvider = DP;

        // Percent change of the close over 4 bars, e.g. a close of 105 against 100 four bars
        // earlier gives ((105-100)/100)*100 = 5.0.
        var ROC5 = ((CLOSE - REF(CLOSE, 4)) / REF(CLOSE, 4)) * 100.0; ROC5.Name = "ROC5";
        // 2-bar average of ROC5, used as the reference that ROC5 is tested against.
        var ROCMA5 = MA(ROC5, 2); ROCMA5.Name = "ROCMA5";
        // The remaining pairs follow one pattern: the lookback grows by 4 bars each time (4, 8, …
        // 40), and the averaging period is always half the lookback (2, 4, … 20).
        var ROC10 = ((CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8)) * 100.0; ROC10.Name = "ROC10";
        var ROCMA10 = MA(ROC10, 4); ROCMA10.Name = "ROCMA10";
        var ROC15 = ((CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12)) * 100.0; ROC15.Name = "ROC15";
        var ROCMA15 = MA(ROC15, 6); ROCMA15.Name = "ROCMA15";
        var ROC20 = ((CLOSE - REF(CLOSE, 16)) / REF(CLOSE, 16)) * 100.0; ROC20.Name = "ROC20";
        var ROCMA20 = MA(ROC20, 8); ROCMA20.Name = "ROCMA20";
        var ROC25 = ((CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20)) * 100.0; ROC25.Name = "ROC25";
        var ROCMA25 = MA(ROC25, 10); ROCMA25.Name = "ROCMA25";
        var ROC30 = ((CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24)) * 100.0; ROC30.Name = "ROC30";
        var ROCMA30 = MA(ROC30, 12); ROCMA30.Name = "ROCMA30";
        var ROC35 = ((CLOSE - REF(CLOSE, 28)) / REF(CLOSE, 28)) * 100.0; ROC35.Name = "ROC35";
        var ROCMA35 = MA(ROC35, 14); ROCMA35.Name = "ROCMA35";
        var ROC40 = ((CLOSE - REF(CLOSE, 32)) / REF(CLOSE, 32)) * 100.0; ROC40.Name = "ROC40";
        var ROCMA40 = MA(ROC40, 16); ROCMA40.Name = "ROCMA40";
        var ROC45 = ((CLOSE - REF(CLOSE, 36)) / REF(CLOSE, 36)) * 100.0; ROC45.Name = "ROC45";
        var ROCMA45 = MA(ROC45, 18); ROCMA45.Name = "ROCMA45";
        var ROC50 = ((CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40)) * 100.0; ROC50.Name = "ROC50";
        var ROCMA50 = MA(ROC50, 20); ROCMA50.Name = "ROCMA50";

        // Eleven band steps span the range from lowest to highest, so BandWidth is (110 - 0) / 11
        // = 10.
        var width = (FormulaData)11.0; width.Name = "width";
        var lowest = (FormulaData)0.0; lowest.Name = "lowest";
        var highest = (FormulaData)110.0; highest.Name = "highest";
        var BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
        // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, and so on
        // down to band11 = 0. This gives ten strips of height 10 that share the 0–100 scale of
        // Total.
        var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
        var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
        var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
        var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
        var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
        var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
        var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
        var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
        var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
        var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
        var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

        // A flag is 1 when the ROC is at or above its own average and 0 otherwise, so equal values
        // count as 1.
        var A5 = IF(ROC5 >= ROCMA5, 1.0, 0.0); A5.Name = "A5";
        var A10 = IF(ROC10 >= ROCMA10, 1.0, 0.0); A10.Name = "A10";
        var A15 = IF(ROC15 >= ROCMA15, 1.0, 0.0); A15.Name = "A15";
        var A20 = IF(ROC20 >= ROCMA20, 1.0, 0.0); A20.Name = "A20";
        var A25 = IF(ROC25 >= ROCMA25, 1.0, 0.0); A25.Name = "A25";
        var A30 = IF(ROC30 >= ROCMA30, 1.0, 0.0); A30.Name = "A30";
        var A35 = IF(ROC35 >= ROCMA35, 1.0, 0.0); A35.Name = "A35";
        var A40 = IF(ROC40 >= ROCMA40, 1.0, 0.0); A40.Name = "A40";
        var A45 = IF(ROC45 >= ROCMA45, 1.0, 0.0); A45.Name = "A45";
        var A50 = IF(ROC50 >= ROCMA50, 1.0, 0.0); A50.Name = "A50";

        // Each set flag adds 10, so Total moves in steps of 10 from 0 to 100. For example, 7 of
        // the 10 flags set gives 70.
        var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
        // 3-bar average of Total, drawn as a second line over the same 0–100 scale.
        var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

        // The A50 flag owns the top strip between band1 (100) and band2 (90). When the flag is 1,
        // track1 is the upper edge and track2 the lower edge; when it is 0, the two are swapped.
        // Either way they bound the same strip.
        var track1_AR50 = IF(A50 == 1.0, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
        var track2_AR50 = IF(A50 == 1.0, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
        // Because A50 is only ever 1 or 0, exactly one of BU_50 and BD_50 fills the strip on each
        // bar. The two fills use different brushes, so the strip's color shows the flag.
        var BU_50 = FILLRGN(A50 == 1.0, track1_AR50, track2_AR50); BU_50.SetAttrs("Brush#70008000");
        var BD_50 = FILLRGN(A50 == 0.0, track1_AR50, track2_AR50); BD_50.SetAttrs("Brush#70800000");

        // Each shorter lookback takes the next strip down with the same track and fill pattern;
        // A45 uses band2 to band3 (90 to 80).
        var track1_AR45 = IF(A45 == 1.0, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
        var track2_AR45 = IF(A45 == 1.0, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
        var BU_45 = FILLRGN(A45 == 1.0, track1_AR45, track2_AR45); BU_45.SetAttrs("Brush#70008000");
        var BD_45 = FILLRGN(A45 == 0.0, track1_AR45, track2_AR45); BD_45.SetAttrs("Brush#70800000");

        // A40 uses the strip from band3 to band4 (80 to 70).
        var track1_AR40 = IF(A40 == 1.0, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
        var track2_AR40 = IF(A40 == 1.0, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
        var BU_40 = FILLRGN(A40 == 1.0, track1_AR40, track2_AR40); BU_40.SetAttrs("Brush#70008000");
        var BD_40 = FILLRGN(A40 == 0.0, track1_AR40, track2_AR40); BD_40.SetAttrs("Brush#70800000");

        // A35 uses the strip from band4 to band5 (70 to 60).
        var track1_AR35 = IF(A35 == 1.0, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
        var track2_AR35 = IF(A35 == 1.0, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
        var BU_35 = FILLRGN(A35 == 1.0, track1_AR35, track2_AR35); BU_35.SetAttrs("Brush#70008000");
        var BD_35 = FILLRGN(A35 == 0.0, track1_AR35, track2_AR35); BD_35.SetAttrs("Brush#70800000");

        // A30 uses the strip from band5 to band6 (60 to 50).
        var track1_AR30 = IF(A30 == 1.0, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
        var track2_AR30 = IF(A30 == 1.0, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
        var BU_30 = FILLRGN(A30 == 1.0, track1_AR30, track2_AR30); BU_30.SetAttrs("Brush#70008000");
        var BD_30 = FILLRGN(A30 == 0.0, track1_AR30, track2_AR30); BD_30.SetAttrs("Brush#70800000");

        // A25 uses the strip from band6 to band7 (50 to 40).
        var track1_AR25 = IF(A25 == 1.0, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
        var track2_AR25 = IF(A25 == 1.0, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
        var BU_25 = FILLRGN(A25 == 1.0, track1_AR25, track2_AR25); BU_25.SetAttrs("Brush#70008000");
        var BD_25 = FILLRGN(A25 == 0.0, track1_AR25, track2_AR25); BD_25.SetAttrs("Brush#70800000");

        // A20 uses the strip from band7 to band8 (40 to 30).
        var track1_AR20 = IF(A20 == 1.0, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
        var track2_AR20 = IF(A20 == 1.0, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
        var BU_20 = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20); BU_20.SetAttrs("Brush#70008000");
        var BD_20 = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20); BD_20.SetAttrs("Brush#70800000");

        // A15 uses the strip from band8 to band9 (30 to 20).
        var track1_AR15 = IF(A15 == 1.0, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
        var track2_AR15 = IF(A15 == 1.0, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
        var BU_15 = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15); BU_15.SetAttrs("Brush#70008000");
        var BD_15 = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15); BD_15.SetAttrs("Brush#70800000");

        // A10 uses the strip from band9 to band10 (20 to 10).
        var track1_AR10 = IF(A10 == 1.0, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
        var track2_AR10 = IF(A10 == 1.0, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
        var BU_10 = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10); BU_10.SetAttrs("Brush#70008000");
        var BD_10 = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10); BD_10.SetAttrs("Brush#70800000");

        // A5, the shortest lookback, takes the bottom strip from band10 to band11 (10 to 0).
        var track1_AR5 = IF(A5 == 1.0, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
        var track2_AR5 = IF(A5 == 1.0, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
        var BU_5 = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5); BU_5.SetAttrs("Brush#70008000");
        var BD_5 = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5); BD_5.SetAttrs("Brush#70800000");

        // Hides the text labels of all twenty track series, so only Total and TotalA keep labels
        // among the named outputs.
        SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
        SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
        SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
        SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
        SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
        SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
        SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
        SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
        SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
        SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

        // Total and TotalA come first, followed by the strips from top (A50) to bottom (A5), each
        // as its two tracks and then its two fills.
        return new FormulaPackage(new[] {
            Total, TotalA,
            track1_AR50, track2_AR50, BU_50, BD_50,
            track1_AR45, track2_AR45, BU_45, BD_45,
            track1_AR40, track2_AR40, BU_40, BD_40,
            track1_AR35, track2_AR35, BU_35, BD_35,
            track1_AR30, track2_AR30, BU_30, BD_30,
            track1_AR25, track2_AR25, BU_25, BD_25,
            track1_AR20, track2_AR20, BU_20, BD_20,
            track1_AR15, track2_AR15, BU_15, BD_15,
            track1_AR10, track2_AR10, BU_10, BD_10,
            track1_AR5, track2_AR5, BU_5, BD_5,
        }, "");
    }

    /// <summary>
    /// Display name shown for the indicator.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    /// <summary>
    /// The description is an empty string.
    /// </summary>
    public override string Description { get { return ""; } }
}
}
