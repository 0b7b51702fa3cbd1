/*
 * Two chart formulas build the same ten-band trend score from closing prices and differ only in
 * the signal they return. Each band divides the linear-regression slope of the close, over a
 * window from 7 to 70 bars, by the close. It then compares that ratio with the ratio's own 15-bar
 * moving average, and the band counts as long when "above" held more recently than "below". Total
 * is the sum of the ten long flags times 10. The first class returns an Event where Total crosses
 * above the fixed level 50; the second returns an Event where Total crosses above its own 3-bar
 * average.
 */
namespace VALLATRO.HK {
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

///<summary> HK:Oracle:Bands PS - Division v3.7 Thru 70, XA50
///</summary>
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_PS_Division_v3_7_Thru_70_XA50 : FormulaBase {
    /// <summary>
    /// Takes no arguments and sets no state; every series is built inside Run.
    /// </summary>
    public HK_Oracle_Bands_PS_Division_v3_7_Thru_70_XA50() {
    }

    /// <summary>
    /// Bands repeat one pattern whose slope window is the band number times 7/5, so Sigma5 uses 7
    /// bars and Sigma50 uses 70, while the moving-average length stays 15 in every band; only Event
    /// goes into the returned package.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
        // Kept ahead of every series expression so that C and the functions below are evaluated
        // after DataProvider is set.
        this.DataProvider = DP;
        //@ Sigma5
        var Var5 = SLOPELR(C, 7) / C; Var5.Name = "Var5";
        // Var5 expresses the 7-bar slope as a fraction of price: a slope of 0.5 per bar at a close
        // of 100 gives 0.005. A5 holds where that ratio is above its 15-bar average and B5 where
        // it is below; on a bar where they are equal, both are false.
        var A5 = Var5 > MA(Var5, 15); A5.Name = "A5"; //@ Sigma5{Out False}
        var B5 = Var5 < MA(Var5, 15); B5.Name = "B5"; //@ Sigma5{Out False}
        // Long5 holds when A5 was true more recently than B5; for example, A5 last true 2 bars ago
        // and B5 5 bars ago gives 2 < 5. A5 and B5 are never true on the same bar, so on later
        // equal bars the ordering is kept and the band stays long until B5 turns true.
        var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
        // Mirror of Long5; when the two counts are equal, neither Long5 nor Short5 holds.
        var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
        
        //@ Sigma10
        var Var10 = SLOPELR(C, 14) / C; Var10.Name = "Var10";
        // Same test on a 14-bar slope; each later band adds 7 bars to the window.
        var A10 = Var10 > MA(Var10, 15); A10.Name = "A10"; //@ Sigma10{Out False}
        var B10 = Var10 < MA(Var10, 15); B10.Name = "B10"; //@ Sigma10{Out False}
        // Long10 follows the same recency rule as Long5, so a slower slope window usually flips
        // less often.
        var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
        var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
        
        //@ Sigma15
        var Var15 = SLOPELR(C, 21) / C; Var15.Name = "Var15";
        var A15 = Var15 > MA(Var15, 15); A15.Name = "A15"; //@ Sigma15{Out False}
        var B15 = Var15 < MA(Var15, 15); B15.Name = "B15"; //@ Sigma15{Out False}
        var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
        var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
        
        //@ Sigma20
        var Var20 = SLOPELR(C, 28) / C; Var20.Name = "Var20";
        // Sigma20 uses a 28-bar slope, still measured against a 15-bar average.
        var A20 = Var20 > MA(Var20, 15); A20.Name = "A20"; //@ Sigma20{Out False}
        var B20 = Var20 < MA(Var20, 15); B20.Name = "B20"; //@ Sigma20{Out False}
        var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
        var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
        
        //@ Sigma25
        var Var25 = SLOPELR(C, 35) / C; Var25.Name = "Var25";
        var A25 = Var25 > MA(Var25, 15); A25.Name = "A25"; //@ Sigma25{Out False}
        var B25 = Var25 < MA(Var25, 15); B25.Name = "B25"; //@ Sigma25{Out False}
        var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
        var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
        
        //@ Sigma30
        var Var30 = SLOPELR(C, 42) / C; Var30.Name = "Var30";
        // Sigma30 uses a 42-bar slope.
        var A30 = Var30 > MA(Var30, 15); A30.Name = "A30"; //@ Sigma30{Out False}
        var B30 = Var30 < MA(Var30, 15); B30.Name = "B30"; //@ Sigma30{Out False}
        var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
        var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
        
        //@ Sigma35
        var Var35 = SLOPELR(C, 49) / C; Var35.Name = "Var35";
        var A35 = Var35 > MA(Var35, 15); A35.Name = "A35"; //@ Sigma35{Out False}
        var B35 = Var35 < MA(Var35, 15); B35.Name = "B35"; //@ Sigma35{Out False}
        var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
        var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
        
        //@ Sigma40
        var Var40 = SLOPELR(C, 56) / C; Var40.Name = "Var40";
        // Sigma40 uses a 56-bar slope.
        var A40 = Var40 > MA(Var40, 15); A40.Name = "A40"; //@ Sigma40{Out False}
        var B40 = Var40 < MA(Var40, 15); B40.Name = "B40"; //@ Sigma40{Out False}
        var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
        var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
        
        //@ Sigma45
        var Var45 = SLOPELR(C, 63) / C; Var45.Name = "Var45";
        var A45 = Var45 > MA(Var45, 15); A45.Name = "A45"; //@ Sigma45{Out False}
        var B45 = Var45 < MA(Var45, 15); B45.Name = "B45"; //@ Sigma45{Out False}
        var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
        var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
        
        //@ Sigma50
        var Var50 = SLOPELR(C, 70) / C; Var50.Name = "Var50";
        // Sigma50 is the slowest band, with a 70-bar slope; its average still spans only 15 bars
        // of the ratio.
        var A50 = Var50 > MA(Var50, 15); A50.Name = "A50"; //@ Sigma50{Out False}
        var B50 = Var50 < MA(Var50, 15); B50.Name = "B50"; //@ Sigma50{Out False}
        var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
        var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
        
        //@ Total
        var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
        
        // Total above adds the ten Long flags and multiplies by 10, so counting a true flag as 1
        // it moves in steps of 10 from 0 to 100; seven long bands give 70. TotalA is its 3-bar
        // mean, drawn wide in red.
        var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
        // Because Total moves in steps of 10, crossing above 50 means reaching 60 or more, which
        // takes at least six long bands.
        var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
        // The package carries Event as its one series, with an empty string as the second
        // argument.
        return new FormulaPackage(new FormulaData[] { Event }, String.Empty);
    }

    /// <summary>
    /// Shown name of the formula, matching the Event series it returns.
    /// </summary>
    public override String LongName { get { return "Event"; } }
    /// <summary>
    /// No description text is supplied.
    /// </summary>
    public override String Description { get { return ""; } }

}

///<summary> HK:Oracle:Bands PS - Division v3.7 Thru 70, LANDANIX
///</summary>
[UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_PS_Division_v3_7_Thru_70_LANDANIX : FormulaBase {
    /// <summary>
    /// Takes no arguments and sets no state; the work is done in Run.
    /// </summary>
    public HK_Oracle_Bands_PS_Division_v3_7_Thru_70_LANDANIX() {
    }

    /// <summary>
    /// Builds the same ten bands and Total as the fixed-level class above; only the test that
    /// produces Event differs.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
        // Set before any series is evaluated, as in the class above.
        this.DataProvider = DP;
        //@ Sigma5
        var Var5 = SLOPELR(C, 7) / C; Var5.Name = "Var5";
        // Same ratio-versus-average test as the first class, on a 7-bar slope.
        var A5 = Var5 > MA(Var5, 15); A5.Name = "A5"; //@ Sigma5{Out False}
        var B5 = Var5 < MA(Var5, 15); B5.Name = "B5"; //@ Sigma5{Out False}
        // Long holds while the "above" condition is the more recent one.
        var Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
        var Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
        
        //@ Sigma10
        var Var10 = SLOPELR(C, 14) / C; Var10.Name = "Var10";
        var A10 = Var10 > MA(Var10, 15); A10.Name = "A10"; //@ Sigma10{Out False}
        var B10 = Var10 < MA(Var10, 15); B10.Name = "B10"; //@ Sigma10{Out False}
        var Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
        var Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
        
        //@ Sigma15
        var Var15 = SLOPELR(C, 21) / C; Var15.Name = "Var15";
        var A15 = Var15 > MA(Var15, 15); A15.Name = "A15"; //@ Sigma15{Out False}
        var B15 = Var15 < MA(Var15, 15); B15.Name = "B15"; //@ Sigma15{Out False}
        // The 21-bar band; windows keep growing by 7 bars per band up to 70.
        var Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
        var Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
        
        //@ Sigma20
        var Var20 = SLOPELR(C, 28) / C; Var20.Name = "Var20";
        var A20 = Var20 > MA(Var20, 15); A20.Name = "A20"; //@ Sigma20{Out False}
        var B20 = Var20 < MA(Var20, 15); B20.Name = "B20"; //@ Sigma20{Out False}
        var Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
        var Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
        
        //@ Sigma25
        var Var25 = SLOPELR(C, 35) / C; Var25.Name = "Var25";
        var A25 = Var25 > MA(Var25, 15); A25.Name = "A25"; //@ Sigma25{Out False}
        var B25 = Var25 < MA(Var25, 15); B25.Name = "B25"; //@ Sigma25{Out False}
        var Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
        var Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
        
        //@ Sigma30
        var Var30 = SLOPELR(C, 42) / C; Var30.Name = "Var30";
        var A30 = Var30 > MA(Var30, 15); A30.Name = "A30"; //@ Sigma30{Out False}
        var B30 = Var30 < MA(Var30, 15); B30.Name = "B30"; //@ Sigma30{Out False}
        var Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
        var Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
        
        //@ Sigma35
        var Var35 = SLOPELR(C, 49) / C; Var35.Name = "Var35";
        var A35 = Var35 > MA(Var35, 15); A35.Name = "A35"; //@ Sigma35{Out False}
        var B35 = Var35 < MA(Var35, 15); B35.Name = "B35"; //@ Sigma35{Out False}
        // The 49-bar band, with the same 15-bar average.
        var Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
        var Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
        
        //@ Sigma40
        var Var40 = SLOPELR(C, 56) / C; Var40.Name = "Var40";
        var A40 = Var40 > MA(Var40, 15); A40.Name = "A40"; //@ Sigma40{Out False}
        var B40 = Var40 < MA(Var40, 15); B40.Name = "B40"; //@ Sigma40{Out False}
        var Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
        var Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
        
        //@ Sigma45
        var Var45 = SLOPELR(C, 63) / C; Var45.Name = "Var45";
        var A45 = Var45 > MA(Var45, 15); A45.Name = "A45"; //@ Sigma45{Out False}
        var B45 = Var45 < MA(Var45, 15); B45.Name = "B45"; //@ Sigma45{Out False}
        var Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
        var Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
        
        //@ Sigma50
        var Var50 = SLOPELR(C, 70) / C; Var50.Name = "Var50";
        var A50 = Var50 > MA(Var50, 15); A50.Name = "A50"; //@ Sigma50{Out False}
        var B50 = Var50 < MA(Var50, 15); B50.Name = "B50"; //@ Sigma50{Out False}
        // The 70-bar band completes the ten flags summed into Total.
        var Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
        var Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
        
        //@ Total
        var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
        
        // Here TotalA drives the signal: the 3-bar mean of Total, so totals of 50, 40 and 80 give
        // about 56.7.
        var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
        // Event triggers where Total crosses above its own 3-bar mean, so a rise from any score
        // can trigger it. For example, totals of 60, 50 and 40 give a mean of 50 with Total below
        // it; a next Total of 80 gives a mean of about 56.7, with Total now above it. A Total that
        // stays flat pulls its mean to the same value, so it produces no cross.
        var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
        // Returns Event as the only series, with an empty string as the second argument.
        return new FormulaPackage(new FormulaData[] { Event }, String.Empty);
    }

    /// <summary>
    /// Shown name of the formula, matching the returned Event series.
    /// </summary>
    public override String LongName { get { return "Event"; } }
    /// <summary>
    /// No description text is supplied.
    /// </summary>
    public override String Description { get { return ""; } }

}

}
