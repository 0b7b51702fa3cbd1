/*
 * Builds a chart indicator that compares each Aroon up line with its down line at ten periods,
 * from 12 to 120 in steps of 12, and marks each comparison as 1 or 0. The ten flags are summed and
 * scaled into a 0 to 100 score, and a 3-bar moving average of that score is also plotted. The 0 to
 * 110 range is cut into eleven evenly spaced band levels, giving ten stacked strips, one per
 * period, with the longest period at the top. Each strip is drawn as two tracks between adjacent
 * levels and filled by one of two fills chosen by that period's flag. Run returns all 43 series in
 * a fixed order that index-based consumers depend on.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
namespace LANDERA
{
//---------------------------------------------------------------------------

[JalveVel.Edge.UserCategory("LANDERA")]
public class HK_Oracle_Bands_Aroon_12_thru_120 :JalveVel.Edge.Scripting.FormulaBase
{
    public HK_Oracle_Bands_Aroon_12_thru_120 ()
    {
    }

    /// <summary>
    /// Run builds everything as series expressions with no per-bar loop: fixed levels first, then
    /// flags, then score, then strips and fills. Later steps refer to earlier variables, so the
    /// order of the blocks matters.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Assigned before any FML or MA call below, so every series built in this run uses the
        // given provider.
        base.DataProvider = DP;
        //-----------------------------------------------------------------------
        //------------ Bands
        //------------ Aroon 12 thru 120
        //------------ Colors
        //-----------------------------------------------------------------------

        FormulaData width = 11; width.Name = "width";
        // The band geometry depends only on these three constants, so changing width, lowest or
        // highest moves every strip.
        FormulaData lowest = 0; lowest.Name = "lowest";
        FormulaData highest = 110; highest.Name = "highest";
        // BandWidth = (110 - 0) / 11 = 10, so consecutive band levels are 10 apart.
        FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

        // Each band is one BandWidth below the previous one: band1 = 100, band2 = 90, and so on
        // down to band11 = 0, which equals lowest.
        FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
        // band11 closes the stack at 0, giving eleven levels and ten strips between them.
        FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

        // The flag is 1 when Aroon(12) up is at least Aroon(12) down, so a tie counts as 1;
        // otherwise it is 0. The A-number in the name does not equal the period: A5 uses 12 and
        // A50 uses 120.
        FormulaData A5 = IF((FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]") >= 0), 1, 0); A5.Name = "A5"; ;
        FormulaData A10 = IF((FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0), 1, 0); A10.Name = "A10"; ;
        FormulaData A15 = IF((FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]") >= 0), 1, 0); A15.Name = "A15"; ;
        FormulaData A20 = IF((FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0), 1, 0); A20.Name = "A20"; ;
        FormulaData A25 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0), 1, 0); A25.Name = "A25"; ;
        FormulaData A30 = IF((FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0), 1, 0); A30.Name = "A30"; ;
        FormulaData A35 = IF((FML("Aroon(84)[UP]") - FML("Aroon(84)[DOWN]") >= 0), 1, 0); A35.Name = "A35"; ;
        FormulaData A40 = IF((FML("Aroon(96)[UP]") - FML("Aroon(96)[DOWN]") >= 0), 1, 0); A40.Name = "A40"; ;
        FormulaData A45 = IF((FML("Aroon(108)[UP]") - FML("Aroon(108)[DOWN]") >= 0), 1, 0); A45.Name = "A45"; ;
        // A50 uses the longest period, 120, and is drawn in the top strip between band1 and band2.
        FormulaData A50 = IF((FML("Aroon(120)[UP]") - FML("Aroon(120)[DOWN]") >= 0), 1, 0); A50.Name = "A50"; ;

        // Each flag adds 0 or 1, so the sum is between 0 and 10, and multiplying by 10 gives 0 to
        // 100 in steps of 10. For example, seven flags at 1 give 70.
        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
        // This is a 3-bar moving average of Total. For example, Total values of 70, 80 and 90 give
        // 80.
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

        // A constant series at 50, the midpoint of Total's 0 to 100 range. It is returned as index
        // 2.
        FormulaData AR50 = 50; AR50.SetAttrs(" Color#FF000000,Width2,Label50"); ;
        // Both tracks always span the same strip, from 100 down to 90. Only which of the two
        // levels track1 holds changes: band1 when A50 is 1 and band2 when it is 0, with track2
        // taking the other level.
        FormulaData AR50_track1 = IF(A50 == 1, band1, band2); AR50_track1.Name = "track1_AR50"; AR50_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR50_track2 = IF(A50 == 1, band2, band1); AR50_track2.Name = "track2_AR50"; AR50_track2.SetAttrs("width2,ColorBlack");
        // Fills the region between the two tracks on bars where A50 is 1. Because A50 is always 0
        // or 1, each bar gets exactly one of this fill or the fill on the next line.
        FormulaData Fill50_Green = FILLRGN((A50 == 1), AR50_track1, AR50_track2); Fill50_Green.SetAttrs("Brush#70008000");
        // This is the complement of the fill above. It covers the same strip on bars where A50 is
        // 0.
        FormulaData Fill50_Red = FILLRGN((A50 == 0), AR50_track1, AR50_track2); Fill50_Red.SetAttrs("Brush#70800000");

        // The same pattern one strip lower: Aroon(108) spans 90 down to 80.
        FormulaData AR45_track1 = IF(A45 == 1, band2, band3); AR45_track1.Name = "track1_AR45"; AR45_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR45_track2 = IF(A45 == 1, band3, band2); AR45_track2.Name = "track2_AR45"; AR45_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill45_Green = FILLRGN((A45 == 1), AR45_track1, AR45_track2); Fill45_Green.SetAttrs("Brush#70008000");
        FormulaData Fill45_Red = FILLRGN((A45 == 0), AR45_track1, AR45_track2); Fill45_Red.SetAttrs("Brush#70800000");

        // Aroon(96) occupies 80 down to 70.
        FormulaData AR40_track1 = IF(A40 == 1, band3, band4); AR40_track1.Name = "track1_AR40"; AR40_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR40_track2 = IF(A40 == 1, band4, band3); AR40_track2.Name = "track2_AR40"; AR40_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill40_Green = FILLRGN((A40 == 1), AR40_track1, AR40_track2); Fill40_Green.SetAttrs("Brush#70008000");
        FormulaData Fill40_Red = FILLRGN((A40 == 0), AR40_track1, AR40_track2); Fill40_Red.SetAttrs("Brush#70800000");

        // Aroon(84) occupies 70 down to 60.
        FormulaData AR35_track1 = IF(A35 == 1, band4, band5); AR35_track1.Name = "track1_AR35"; AR35_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR35_track2 = IF(A35 == 1, band5, band4); AR35_track2.Name = "track2_AR35"; AR35_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill35_Green = FILLRGN((A35 == 1), AR35_track1, AR35_track2); Fill35_Green.SetAttrs("Brush#70008000");
        FormulaData Fill35_Red = FILLRGN((A35 == 0), AR35_track1, AR35_track2); Fill35_Red.SetAttrs("Brush#70800000");

        // Aroon(72) occupies 60 down to 50, just above the AR50 reference level.
        FormulaData AR30_track1 = IF(A30 == 1, band5, band6); AR30_track1.Name = "track1_AR30"; AR30_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR30_track2 = IF(A30 == 1, band6, band5); AR30_track2.Name = "track2_AR30"; AR30_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill30_Green = FILLRGN((A30 == 1), AR30_track1, AR30_track2); Fill30_Green.SetAttrs("Brush#70008000");
        FormulaData Fill30_Red = FILLRGN((A30 == 0), AR30_track1, AR30_track2); Fill30_Red.SetAttrs("Brush#70800000");

        // Aroon(60) occupies 50 down to 40.
        FormulaData AR25_track1 = IF(A25 == 1, band6, band7); AR25_track1.Name = "track1_AR25"; AR25_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR25_track2 = IF(A25 == 1, band7, band6); AR25_track2.Name = "track2_AR25"; AR25_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill25_Green = FILLRGN((A25 == 1), AR25_track1, AR25_track2); Fill25_Green.SetAttrs("Brush#70008000");
        FormulaData Fill25_Red = FILLRGN((A25 == 0), AR25_track1, AR25_track2); Fill25_Red.SetAttrs("Brush#70800000");

        // Aroon(48) occupies 40 down to 30.
        FormulaData AR20_track1 = IF(A20 == 1, band7, band8); AR20_track1.Name = "track1_AR20"; AR20_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR20_track2 = IF(A20 == 1, band8, band7); AR20_track2.Name = "track2_AR20"; AR20_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill20_Green = FILLRGN((A20 == 1), AR20_track1, AR20_track2); Fill20_Green.SetAttrs("Brush#70008000");
        FormulaData Fill20_Red = FILLRGN((A20 == 0), AR20_track1, AR20_track2); Fill20_Red.SetAttrs("Brush#70800000");

        // Aroon(36) occupies 30 down to 20.
        FormulaData AR15_track1 = IF(A15 == 1, band8, band9); AR15_track1.Name = "track1_AR15"; AR15_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR15_track2 = IF(A15 == 1, band9, band8); AR15_track2.Name = "track2_AR15"; AR15_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill15_Green = FILLRGN((A15 == 1), AR15_track1, AR15_track2); Fill15_Green.SetAttrs("Brush#70008000");
        FormulaData Fill15_Red = FILLRGN((A15 == 0), AR15_track1, AR15_track2); Fill15_Red.SetAttrs("Brush#70800000");

        // Aroon(24) occupies 20 down to 10.
        FormulaData AR10_track1 = IF(A10 == 1, band9, band10); AR10_track1.Name = "track1_AR10"; AR10_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR10_track2 = IF(A10 == 1, band10, band9); AR10_track2.Name = "track2_AR10"; AR10_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill10_Green = FILLRGN((A10 == 1), AR10_track1, AR10_track2); Fill10_Green.SetAttrs("Brush#70008000");
        FormulaData Fill10_Red = FILLRGN((A10 == 0), AR10_track1, AR10_track2); Fill10_Red.SetAttrs("Brush#70800000");

        // The bottom strip, for the shortest period, Aroon(12), spans 10 down to 0 (band10 to
        // band11).
        FormulaData AR5_track1 = IF(A5 == 1, band10, band11); AR5_track1.Name = "track1_AR5"; AR5_track1.SetAttrs("width2,ColorBlack");
        FormulaData AR5_track2 = IF(A5 == 1, band11, band10); AR5_track2.Name = "track2_AR5"; AR5_track2.SetAttrs("width2,ColorBlack");
        FormulaData Fill5_Green = FILLRGN((A5 == 1), AR5_track1, AR5_track2); Fill5_Green.SetAttrs("Brush#70008000");
        FormulaData Fill5_Red = FILLRGN((A5 == 0), AR5_track1, AR5_track2); Fill5_Red.SetAttrs("Brush#70800000");

        // Text display is switched off for all twenty track series, whose values are only fixed
        // band levels. SETTEXTVISIBLE is not called for Total, TotalA, AR50 or any fill.
        SETTEXTVISIBLE(AR5_track1, false); SETTEXTVISIBLE(AR5_track2, false);
        SETTEXTVISIBLE(AR10_track1, false); SETTEXTVISIBLE(AR10_track2, false);
        SETTEXTVISIBLE(AR15_track1, false); SETTEXTVISIBLE(AR15_track2, false);
        SETTEXTVISIBLE(AR20_track1, false); SETTEXTVISIBLE(AR20_track2, false);
        SETTEXTVISIBLE(AR25_track1, false); SETTEXTVISIBLE(AR25_track2, false);
        SETTEXTVISIBLE(AR30_track1, false); SETTEXTVISIBLE(AR30_track2, false);
        SETTEXTVISIBLE(AR35_track1, false); SETTEXTVISIBLE(AR35_track2, false);
        SETTEXTVISIBLE(AR40_track1, false); SETTEXTVISIBLE(AR40_track2, false);
        SETTEXTVISIBLE(AR45_track1, false); SETTEXTVISIBLE(AR45_track2, false);
        SETTEXTVISIBLE(AR50_track1, false); SETTEXTVISIBLE(AR50_track2, false);

        //------ Return
         return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
         {
            Total , TotalA ,                                                                                            /* Index 0 - 1*/
            AR50 , AR50_track1 , AR50_track2 , Fill50_Green , Fill50_Red ,                                              /* Index 2 - 6*/
            AR45_track1 , AR45_track2 , Fill45_Green , Fill45_Red ,                                                     /* Index 7 - 10*/
            AR40_track1 , AR40_track2 , Fill40_Green , Fill40_Red ,                                                     /* Index 11-14*/
            AR35_track1 , AR35_track2 , Fill35_Green , Fill35_Red ,                                                     /* Index 15-18*/
            AR30_track1 , AR30_track2 , Fill30_Green , Fill30_Red ,                                                     /* Index 19-22*/
            AR25_track1 , AR25_track2 , Fill25_Green , Fill25_Red ,                                                     /* Index 23-26*/
            AR20_track1 , AR20_track2 , Fill20_Green , Fill20_Red ,                                                     /* Index 27-30*/
            AR15_track1 , AR15_track2 , Fill15_Green , Fill15_Red ,                                                     /* Index 31-34*/
            AR10_track1 , AR10_track2 , Fill10_Green , Fill10_Red ,                                                     /* Index 35-38*/
            AR5_track1 , AR5_track2 , Fill5_Green , Fill5_Red }                                                         /* Index 39-42*/
            , "");
    }

    /// <summary>
    /// The short display name returned to the host; Description below is an empty string.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }

};

};};//The file ends with two extra curly brackets to close all of the namespaces we opened above.
