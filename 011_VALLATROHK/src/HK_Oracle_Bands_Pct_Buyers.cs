/*
 * Builds a chart study that measures buying pressure over ten look-back lengths, from 5 to 50 in
 * steps of 5, and draws each result as a filled strip. For each length, the per-bar pressure is
 * averaged three times and reduced to a 1 or 0 flag. The flags are summed into a score from 0 to
 * 100, which also gets a three-bar average. Fixed levels split 0 to 110 into steps of 10, and each
 * flag chooses the fill for one strip between two neighbouring levels. Run stores the data
 * provider before building anything, and every series is derived from that provider's price data.
 */
namespace VALLATRO.HK;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;

[UserCategory("HK")]
public class HK_Oracle_Bands_Pct_Buyers : FormulaBase
{
    public HK_Oracle_Bands_Pct_Buyers()
    {
    }

    /// <summary>
    /// Returns 42 series: Total and TotalA, then four per look-back length. The AB flags and the
    /// band levels are not returned; they only feed those series.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Assigned before any series is built, so that HIGH, LOW, OPEN and CLOSE below read the
        // bars of the provider passed to this call.
        base.DataProvider = DP;

        // Per-bar buying pressure: ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100. Each term lies
        // between 0 and HIGH-LOW, so the value stays within 0..100. For example, with H=10, L=0,
        // O=2 and C=8, (8+8)/10=1.6, halved is 0.8, which gives 80. On a bar where HIGH equals LOW
        // the divisor is zero, so that bar counts as 50.
        FormulaData AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 5), 2), 2) > 50, 1, 0);
        AB5.Name = "AB5";

        // Each AB line averages the pressure over its own period and then twice more over 2 bars.
        // Only a result strictly above 50 gives 1; exactly 50 gives 0. For example, a run of bars
        // where HIGH equals LOW scores 50 on every bar, averages to 50 and yields 0.
        FormulaData AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 10), 2), 2) > 50, 1, 0);
        AB10.Name = "AB10";

        FormulaData AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 15), 2), 2) > 50, 1, 0);
        AB15.Name = "AB15";

        FormulaData AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 20), 2), 2) > 50, 1, 0);
        AB20.Name = "AB20";

        FormulaData AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 25), 2), 2) > 50, 1, 0);
        AB25.Name = "AB25";

        FormulaData AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 30), 2), 2) > 50, 1, 0);
        AB30.Name = "AB30";

        FormulaData AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 35), 2), 2) > 50, 1, 0);
        AB35.Name = "AB35";

        FormulaData AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 40), 2), 2) > 50, 1, 0);
        AB40.Name = "AB40";

        FormulaData AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 45), 2), 2) > 50, 1, 0);
        AB45.Name = "AB45";

        // The longest period changes most slowly, and it fills the top strip further down.
        FormulaData AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 50), 2), 2) > 50, 1, 0);
        AB50.Name = "AB50";

        // Plain numbers are assigned to series here, so they can be combined with the other series
        // in the arithmetic that follows.
        FormulaData width = 11;
        width.Name = "width";

        FormulaData lowest = 0;
        lowest.Name = "lowest";

        FormulaData highest = 110;
        highest.Name = "highest";

        // (110 - 0) / 11 gives a step of 10 between neighbouring levels.
        FormulaData BandWidth = (highest - lowest) / width;
        BandWidth.Name = "BandWidth";

        // Each band is one step below the previous one, so band1 is 100 and band11 is 0; in
        // general bandk is 110 minus 10k. These levels line up with the values Total can take.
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

        // Each flag that is 1 adds 10, so Total runs from 0 to 100 in steps of 10. For example, if
        // seven of the ten lengths are above 50, Total is 70, which sits on band4.
        FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
        Total.Name = "Total";
        Total.SetAttrs("width2,ColorBlack");

        // Averages Total over three bars, so it can fall between the steps; for example, 70, 80
        // and 90 give 80.
        FormulaData TotalA = MA(Total, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Each length owns one strip between two adjacent bands; length 50 uses band1 and band2,
        // from 100 to 90. Both tracks always hold the same two levels, and the flag only decides
        // which level is track1: the upper one when the flag is 1, the lower one when it is 0.
        FormulaData track1_AR50 = IF(AB50 == 1, band1, band2);
        track1_AR50.Name = "track1_AR50";
        track1_AR50.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR50 = IF(AB50 == 1, band2, band1);
        track2_AR50.Name = "track2_AR50";
        track2_AR50.SetAttrs("width2,ColorBlack");

        // The g fill is drawn between the two tracks on bars where the flag is 1, and the r fill
        // below covers bars where it is 0. Since a flag is only ever 0 or 1, every bar of the
        // strip gets exactly one of the two brushes.
        FormulaData AR50g = FILLRGN(AB50 == 1, track1_AR50, track2_AR50);
        AR50g.SetAttrs("Brush#70008000");

        FormulaData AR50r = FILLRGN(AB50 == 0, track1_AR50, track2_AR50);
        AR50r.SetAttrs("Brush#70800000");

        // The same pattern applied one strip lower, for length 45, between band2 and band3 (90 to
        // 80).
        FormulaData track1_AR45 = IF(AB45 == 1, band2, band3);
        track1_AR45.Name = "track1_AR45";
        track1_AR45.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR45 = IF(AB45 == 1, band3, band2);
        track2_AR45.Name = "track2_AR45";
        track2_AR45.SetAttrs("width2,ColorBlack");

        FormulaData AR45g = FILLRGN(AB45 == 1, track1_AR45, track2_AR45);
        AR45g.SetAttrs("Brush#70008000");

        FormulaData AR45r = FILLRGN(AB45 == 0, track1_AR45, track2_AR45);
        AR45r.SetAttrs("Brush#70800000");

        // Length 40 uses band3 and band4 (80 to 70); each shorter length takes the strip 10 lower.
        FormulaData track1_AR40 = IF(AB40 == 1, band3, band4);
        track1_AR40.Name = "track1_AR40";
        track1_AR40.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR40 = IF(AB40 == 1, band4, band3);
        track2_AR40.Name = "track2_AR40";
        track2_AR40.SetAttrs("width2,ColorBlack");

        FormulaData AR40g = FILLRGN(AB40 == 1, track1_AR40, track2_AR40);
        AR40g.SetAttrs("Brush#70008000");

        FormulaData AR40r = FILLRGN(AB40 == 0, track1_AR40, track2_AR40);
        AR40r.SetAttrs("Brush#70800000");

        FormulaData track1_AR35 = IF(AB35 == 1, band4, band5);
        track1_AR35.Name = "track1_AR35";
        track1_AR35.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR35 = IF(AB35 == 1, band5, band4);
        track2_AR35.Name = "track2_AR35";
        track2_AR35.SetAttrs("width2,ColorBlack");

        FormulaData AR35g = FILLRGN(AB35 == 1, track1_AR35, track2_AR35);
        AR35g.SetAttrs("Brush#70008000");

        FormulaData AR35r = FILLRGN(AB35 == 0, track1_AR35, track2_AR35);
        AR35r.SetAttrs("Brush#70800000");

        FormulaData track1_AR30 = IF(AB30 == 1, band5, band6);
        track1_AR30.Name = "track1_AR30";
        track1_AR30.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR30 = IF(AB30 == 1, band6, band5);
        track2_AR30.Name = "track2_AR30";
        track2_AR30.SetAttrs("width2,ColorBlack");

        FormulaData AR30g = FILLRGN(AB30 == 1, track1_AR30, track2_AR30);
        AR30g.SetAttrs("Brush#70008000");

        FormulaData AR30r = FILLRGN(AB30 == 0, track1_AR30, track2_AR30);
        AR30r.SetAttrs("Brush#70800000");

        // Length 25 sits in the middle of the stack, between band6 at 60 and band7 at 50.
        FormulaData track1_AR25 = IF(AB25 == 1, band6, band7);
        track1_AR25.Name = "track1_AR25";
        track1_AR25.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR25 = IF(AB25 == 1, band7, band6);
        track2_AR25.Name = "track2_AR25";
        track2_AR25.SetAttrs("width2,ColorBlack");

        FormulaData AR25g = FILLRGN(AB25 == 1, track1_AR25, track2_AR25);
        AR25g.SetAttrs("Brush#70008000");

        FormulaData AR25r = FILLRGN(AB25 == 0, track1_AR25, track2_AR25);
        AR25r.SetAttrs("Brush#70800000");

        FormulaData track1_AR20 = IF(AB20 == 1, band7, band8);
        track1_AR20.Name = "track1_AR20";
        track1_AR20.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR20 = IF(AB20 == 1, band8, band7);
        track2_AR20.Name = "track2_AR20";
        track2_AR20.SetAttrs("width2,ColorBlack");

        FormulaData AR20g = FILLRGN(AB20 == 1, track1_AR20, track2_AR20);
        AR20g.SetAttrs("Brush#70008000");

        FormulaData AR20r = FILLRGN(AB20 == 0, track1_AR20, track2_AR20);
        AR20r.SetAttrs("Brush#70800000");

        FormulaData track1_AR15 = IF(AB15 == 1, band8, band9);
        track1_AR15.Name = "track1_AR15";
        track1_AR15.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR15 = IF(AB15 == 1, band9, band8);
        track2_AR15.Name = "track2_AR15";
        track2_AR15.SetAttrs("width2,ColorBlack");

        FormulaData AR15g = FILLRGN(AB15 == 1, track1_AR15, track2_AR15);
        AR15g.SetAttrs("Brush#70008000");

        FormulaData AR15r = FILLRGN(AB15 == 0, track1_AR15, track2_AR15);
        AR15r.SetAttrs("Brush#70800000");

        FormulaData track1_AR10 = IF(AB10 == 1, band9, band10);
        track1_AR10.Name = "track1_AR10";
        track1_AR10.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR10 = IF(AB10 == 1, band10, band9);
        track2_AR10.Name = "track2_AR10";
        track2_AR10.SetAttrs("width2,ColorBlack");

        FormulaData AR10g = FILLRGN(AB10 == 1, track1_AR10, track2_AR10);
        AR10g.SetAttrs("Brush#70008000");

        FormulaData AR10r = FILLRGN(AB10 == 0, track1_AR10, track2_AR10);
        AR10r.SetAttrs("Brush#70800000");

        // Length 5 takes the bottom strip, from band10 at 10 down to band11 at 0, so the strips
        // stack from the shortest length at the bottom to the longest at the top.
        FormulaData track1_AR5 = IF(AB5 == 1, band10, band11);
        track1_AR5.Name = "track1_AR5";
        track1_AR5.SetAttrs("width2,ColorBlack");

        FormulaData track2_AR5 = IF(AB5 == 1, band11, band10);
        track2_AR5.Name = "track2_AR5";
        track2_AR5.SetAttrs("width2,ColorBlack");

        FormulaData AR5g = FILLRGN(AB5 == 1, track1_AR5, track2_AR5);
        AR5g.SetAttrs("Brush#70008000");

        FormulaData AR5r = FILLRGN(AB5 == 0, track1_AR5, track2_AR5);
        AR5r.SetAttrs("Brush#70800000");

        // Turns text display off for all twenty track series. Total, TotalA and the fills are not
        // passed here.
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

        // Order of the returned series: the two score lines first, then, for each strip from the
        // top (length 50) down to length 5, its two tracks followed by its g and r fills.
        return new FormulaPackage(new FormulaData[] {
            Total, TotalA, track1_AR50, track2_AR50, AR50g, AR50r, track1_AR45, track2_AR45, AR45g,
            AR45r, track1_AR40, track2_AR40, AR40g, AR40r, track1_AR35, track2_AR35, AR35g, AR35r,
            track1_AR30, track2_AR30, AR30g, AR30r, track1_AR25, track2_AR25, AR25g, AR25r, track1_AR20,
            track2_AR20, AR20g, AR20r, track1_AR15, track2_AR15, AR15g, AR15r, track1_AR10, track2_AR10,
            AR10g, AR10r, track1_AR5, track2_AR5, AR5g, AR5r
			}, "");
    }

    /// <summary>
    /// Name shown for the study; the Description below returns an empty string.
    /// </summary>
    public override string LongName
    {
        get { return ("Bands"); }
    }

    public override string Description
    {
        get { return (""); }
    }
}
