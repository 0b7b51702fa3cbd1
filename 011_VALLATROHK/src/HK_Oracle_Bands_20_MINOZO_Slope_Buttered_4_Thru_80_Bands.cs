/*
 * Builds a stacked band chart from 20 smoothed copies of each bar's midpoint, (OPEN + CLOSE) / 2.
 * The midpoint is run through a two-pole Butterworth filter at periods 4, 8, … 80. ROR with
 * argument 2 is taken of each filtered series, and each result becomes a 0/1 flag that is 1 when
 * the ROR value is zero or more. The flags are summed into a 0–20 Total. Fixed levels from 40 down
 * to -2 in steps of 2 give one horizontal strip per flag, plus a bottom strip driven by how Total
 * changes. Each strip is drawn as two tracks and two fills with opposite conditions, and only
 * these tracks and fills are returned.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

/// <summary>
/// Lists this formula under the "HK" user category.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_20_MINOZO_Slope_Buttered_4_Thru_80_Bands : JalveVel.Edge.Scripting.FormulaBase
{
    public HK_Oracle_Bands_20_MINOZO_Slope_Buttered_4_Thru_80_Bands()
    {
    }

    /// <summary>
    /// Computes every series in one pass and returns 84 outputs, four for each of 21 strips:
    /// track1, track2, the fill for the set state and the fill for the clear state. The strips run
    /// from the period-80 strip at the top to the Total strip at the bottom. Apart from the fixed
    /// constants below, every value comes from OPEN and CLOSE.
    /// </summary>
    public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Set first, ahead of every OPEN and CLOSE read below.
        this.DataProvider = DP;
        // Filters the bar midpoint with period 4. The 19 calls that follow repeat the same
        // midpoint with periods rising by 4, so series Bn always uses period 4n (B5 uses 20, B20
        // uses 80).
        FormulaData hk20Oracle = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 4D);
        // The B, SLOPE and A names share one numbering, so B7, SLOPE7 and A7 all belong to period
        // 28.
        hk20Oracle.Name = "B1";
        FormulaData hk20Oracle2 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 8D);
        hk20Oracle2.Name = "B2";
        FormulaData hk20Oracle3 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 12D);
        hk20Oracle3.Name = "B3";
        FormulaData hk20Oracle4 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 16D);
        hk20Oracle4.Name = "B4";
        FormulaData hk20Oracle5 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 20D);
        hk20Oracle5.Name = "B5";
        FormulaData hk20Oracle6 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 24D);
        hk20Oracle6.Name = "B6";
        FormulaData hk20Oracle7 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 28D);
        hk20Oracle7.Name = "B7";
        FormulaData hk20Oracle8 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 32D);
        hk20Oracle8.Name = "B8";
        FormulaData hk20Oracle9 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 36D);
        hk20Oracle9.Name = "B9";
        // Period 40 is the last of the lower half. Flags from periods 4–40 and from 44–80 are
        // later drawn with different brush pairs.
        FormulaData hk20Oracle10 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 40D);
        hk20Oracle10.Name = "B10";
        FormulaData hk20Oracle11 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 44D);
        hk20Oracle11.Name = "B11";
        FormulaData hk20Oracle12 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 48D);
        hk20Oracle12.Name = "B12";
        FormulaData hk20Oracle13 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 52D);
        hk20Oracle13.Name = "B13";
        FormulaData hk20Oracle14 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 56D);
        hk20Oracle14.Name = "B14";
        FormulaData hk20Oracle15 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 60D);
        hk20Oracle15.Name = "B15";
        FormulaData hk20Oracle16 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 64D);
        hk20Oracle16.Name = "B16";
        FormulaData hk20Oracle17 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 68D);
        hk20Oracle17.Name = "B17";
        FormulaData hk20Oracle18 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 72D);
        hk20Oracle18.Name = "B18";
        FormulaData hk20Oracle19 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 76D);
        hk20Oracle19.Name = "B19";
        // Longest period, 80. Its flag A20 drives the topmost strip, between levels 38 and 40.
        FormulaData hk20Oracle20 = BUTTERWORTHFILTER_2POLE((((this.OPEN + this.CLOSE) / 2D)), 80D);
        hk20Oracle20.Name = "B20";
        // ROR with argument 2 of each filtered series. Only the sign of the result is used,
        // through the >= 0 tests that build A1–A20.
        FormulaData slope = ROR(hk20Oracle, 2D);
        slope.Name = "SLOPE1";
        FormulaData slope2 = ROR(hk20Oracle2, 2D);
        slope2.Name = "SLOPE2";
        FormulaData slope3 = ROR(hk20Oracle3, 2D);
        slope3.Name = "SLOPE3";
        FormulaData slope4 = ROR(hk20Oracle4, 2D);
        slope4.Name = "SLOPE4";
        FormulaData slope5 = ROR(hk20Oracle5, 2D);
        slope5.Name = "SLOPE5";
        FormulaData slope6 = ROR(hk20Oracle6, 2D);
        slope6.Name = "SLOPE6";
        FormulaData slope7 = ROR(hk20Oracle7, 2D);
        slope7.Name = "SLOPE7";
        FormulaData slope8 = ROR(hk20Oracle8, 2D);
        slope8.Name = "SLOPE8";
        FormulaData slope9 = ROR(hk20Oracle9, 2D);
        slope9.Name = "SLOPE9";
        FormulaData slope10 = ROR(hk20Oracle10, 2D);
        slope10.Name = "SLOPE10";
        FormulaData slope11 = ROR(hk20Oracle11, 2D);
        slope11.Name = "SLOPE11";
        FormulaData slope12 = ROR(hk20Oracle12, 2D);
        slope12.Name = "SLOPE12";
        FormulaData slope13 = ROR(hk20Oracle13, 2D);
        slope13.Name = "SLOPE13";
        FormulaData slope14 = ROR(hk20Oracle14, 2D);
        slope14.Name = "SLOPE14";
        FormulaData slope15 = ROR(hk20Oracle15, 2D);
        slope15.Name = "SLOPE15";
        FormulaData slope16 = ROR(hk20Oracle16, 2D);
        slope16.Name = "SLOPE16";
        FormulaData slope17 = ROR(hk20Oracle17, 2D);
        slope17.Name = "SLOPE17";
        FormulaData slope18 = ROR(hk20Oracle18, 2D);
        slope18.Name = "SLOPE18";
        FormulaData slope19 = ROR(hk20Oracle19, 2D);
        slope19.Name = "SLOPE19";
        FormulaData slope20 = ROR(hk20Oracle20, 2D);
        slope20.Name = "SLOPE20";
        // 1 when SLOPE1 is zero or positive, otherwise 0, so an exactly flat value counts as 1.
        // The strip fills test these flags with == 1D and == 0D. Any output other than exactly 0
        // or 1 would match neither test and leave that strip unfilled.
        FormulaData availe = IF((slope >= 0D), 1D, 0D);
        availe.Name = "A1";
        FormulaData availe2 = IF((slope2 >= 0D), 1D, 0D);
        availe2.Name = "A2";
        FormulaData availe3 = IF((slope3 >= 0D), 1D, 0D);
        availe3.Name = "A3";
        FormulaData availe4 = IF((slope4 >= 0D), 1D, 0D);
        availe4.Name = "A4";
        FormulaData availe5 = IF((slope5 >= 0D), 1D, 0D);
        availe5.Name = "A5";
        FormulaData availe6 = IF((slope6 >= 0D), 1D, 0D);
        availe6.Name = "A6";
        FormulaData availe7 = IF((slope7 >= 0D), 1D, 0D);
        availe7.Name = "A7";
        FormulaData availe8 = IF((slope8 >= 0D), 1D, 0D);
        availe8.Name = "A8";
        FormulaData availe9 = IF((slope9 >= 0D), 1D, 0D);
        availe9.Name = "A9";
        FormulaData availe10 = IF((slope10 >= 0D), 1D, 0D);
        availe10.Name = "A10";
        FormulaData availe11 = IF((slope11 >= 0D), 1D, 0D);
        availe11.Name = "A11";
        FormulaData availe12 = IF((slope12 >= 0D), 1D, 0D);
        availe12.Name = "A12";
        FormulaData availe13 = IF((slope13 >= 0D), 1D, 0D);
        availe13.Name = "A13";
        FormulaData availe14 = IF((slope14 >= 0D), 1D, 0D);
        availe14.Name = "A14";
        FormulaData availe15 = IF((slope15 >= 0D), 1D, 0D);
        availe15.Name = "A15";
        FormulaData availe16 = IF((slope16 >= 0D), 1D, 0D);
        availe16.Name = "A16";
        FormulaData availe17 = IF((slope17 >= 0D), 1D, 0D);
        availe17.Name = "A17";
        FormulaData availe18 = IF((slope18 >= 0D), 1D, 0D);
        availe18.Name = "A18";
        FormulaData availe19 = IF((slope19 >= 0D), 1D, 0D);
        availe19.Name = "A19";
        // A20 comes from the period-80 series and is the flag tested by the top strip.
        FormulaData availe20 = IF((slope20 >= 0D), 1D, 0D);
        availe20.Name = "A20";
        // Counts how many of the 20 ROR values are zero or positive, from 0 (all negative) to 20.
        // Example: if the 12 shortest periods give ROR >= 0 and the other 8 are negative, Total is
        // 12. Only the change in Total from one bar to the next is drawn, in the bottom strip.
        FormulaData aRScore = availe + availe2 + availe3 + availe4 + availe5 + availe6 + availe7 + availe8 + availe9 + availe10 + availe11 + availe12 + availe13 + availe14 + availe15 + availe16 + availe17 + availe18 + availe19 + availe20;
        aRScore.Name = "Total";
        aRScore.SetAttrs("Width3,ColorBlack");
        FormulaData totalA = MA(aRScore, 5D);
        totalA.Name = "TotalA";
        totalA.SetAttrs("Width3,ColorRed");
        // These layout constants place every strip. The span from lowest 0 to highest 42 is cut
        // into 21 equal steps.
        FormulaData hk20Osupport = 21D;
        hk20Osupport.Name = "width";
        FormulaData hk20Osupport2 = 0D;
        hk20Osupport2.Name = "lowest";
        FormulaData hk20Osupport3 = 42D;
        hk20Osupport3.Name = "highest";
        // BandWidth = (42 - 0) / 21 = 2. Every strip is exactly this tall, because each band level
        // below is one BandWidth under the previous one.
        FormulaData hk20Osupport4 = (hk20Osupport3 - hk20Osupport2) / hk20Osupport;
        hk20Osupport4.Name = "BandWidth";
        // band1 = 42 - 2 = 40, and each later band subtracts BandWidth again, so bandk = 42 - 2k.
        // That gives band2 = 38, band11 = 20, band20 = 2, band21 = 0 and band22 = -2. The drawn
        // levels run from band1 to band22, and highest (42) is never drawn itself. Changing width,
        // lowest or highest rescales all 22 levels at once.
        FormulaData hk20Osupport5 = hk20Osupport3 - hk20Osupport4;
        hk20Osupport5.Name = "band1";
        FormulaData hk20Osupport6 = hk20Osupport5 - hk20Osupport4;
        hk20Osupport6.Name = "band2";
        FormulaData hk20Osupport7 = hk20Osupport6 - hk20Osupport4;
        hk20Osupport7.Name = "band3";
        FormulaData hk20Osupport8 = hk20Osupport7 - hk20Osupport4;
        hk20Osupport8.Name = "band4";
        FormulaData hk20Osupport9 = hk20Osupport8 - hk20Osupport4;
        hk20Osupport9.Name = "band5";
        FormulaData hk20Osupport10 = hk20Osupport9 - hk20Osupport4;
        hk20Osupport10.Name = "band6";
        FormulaData hk20Osupport11 = hk20Osupport10 - hk20Osupport4;
        hk20Osupport11.Name = "band7";
        FormulaData hk20Osupport12 = hk20Osupport11 - hk20Osupport4;
        hk20Osupport12.Name = "band8";
        FormulaData hk20Osupport13 = hk20Osupport12 - hk20Osupport4;
        hk20Osupport13.Name = "band9";
        FormulaData hk20Osupport14 = hk20Osupport13 - hk20Osupport4;
        hk20Osupport14.Name = "band10";
        FormulaData hk20Osupport15 = hk20Osupport14 - hk20Osupport4;
        hk20Osupport15.Name = "band11";
        FormulaData hk20Osupport16 = hk20Osupport15 - hk20Osupport4;
        hk20Osupport16.Name = "band12";
        FormulaData hk20Osupport17 = hk20Osupport16 - hk20Osupport4;
        hk20Osupport17.Name = "band13";
        FormulaData hk20Osupport18 = hk20Osupport17 - hk20Osupport4;
        hk20Osupport18.Name = "band14";
        FormulaData hk20Osupport19 = hk20Osupport18 - hk20Osupport4;
        hk20Osupport19.Name = "band15";
        FormulaData hk20Osupport20 = hk20Osupport19 - hk20Osupport4;
        hk20Osupport20.Name = "band16";
        FormulaData hk20Osupport21 = hk20Osupport20 - hk20Osupport4;
        hk20Osupport21.Name = "band17";
        FormulaData hk20Osupport22 = hk20Osupport21 - hk20Osupport4;
        hk20Osupport22.Name = "band18";
        FormulaData hk20Osupport23 = hk20Osupport22 - hk20Osupport4;
        hk20Osupport23.Name = "band19";
        FormulaData hk20Osupport24 = hk20Osupport23 - hk20Osupport4;
        hk20Osupport24.Name = "band20";
        FormulaData hk20Osupport25 = hk20Osupport24 - hk20Osupport4;
        hk20Osupport25.Name = "band21";
        // band22 = -2 lies below lowest. Its only use is as the lower edge of the Total strip.
        FormulaData hk20Osupport26 = hk20Osupport25 - hk20Osupport4;
        hk20Osupport26.Name = "band22";
        // Strip for A20, between band1 (40) and band2 (38). When A20 is 1, track1 takes the upper
        // level and track2 the lower; when A20 is 0 they swap. Either way the pair bounds the same
        // strip and only their order changes. Each later block repeats this one BandWidth lower,
        // so flag n sits between levels 2n - 2 and 2n.
        FormulaData track1AR = IF((availe20 == 1D), hk20Osupport5, hk20Osupport6);
        track1AR.Name = "track1_AR20";
        track1AR.SetAttrs("width2,ColorBlack");
        // Always the other of the two levels, so at every bar track1 and track2 differ by exactly
        // BandWidth.
        FormulaData track2AR = IF((availe20 == 1D), hk20Osupport6, hk20Osupport5);
        track2AR.Name = "track2_AR20";
        track2AR.SetAttrs("width2,ColorBlack");
        // The two fills test the same flag for 1 and for 0. Since A20 is always exactly one of
        // those, exactly one fill applies to this strip at each bar, and its brush shows the A20
        // state.
        FormulaData fillrgnAR = FILLRGN((availe20 == 1D), track1AR, track2AR);
        fillrgnAR.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR2 = FILLRGN((availe20 == 0D), track1AR, track2AR);
        fillrgnAR2.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Strip for A19 (period 76), one step lower, between band2 (38) and band3 (36).
        FormulaData track1AR2 = IF((availe19 == 1D), hk20Osupport6, hk20Osupport7);
        track1AR2.Name = "track1_AR19";
        track1AR2.SetAttrs("width2,ColorBlack");
        FormulaData track2AR2 = IF((availe19 == 1D), hk20Osupport7, hk20Osupport6);
        track2AR2.Name = "track2_AR19";
        track2AR2.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR3 = FILLRGN((availe19 == 1D), track1AR2, track2AR2);
        fillrgnAR3.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR4 = FILLRGN((availe19 == 0D), track1AR2, track2AR2);
        fillrgnAR4.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Strip for A18 (period 72), levels 34 to 36. Index pairs here are offset: track…AR3 and
        // fillrgnAR5/AR6 belong to A18. In general, track…ARk uses flag 21 - k.
        FormulaData track1AR3 = IF((availe18 == 1D), hk20Osupport7, hk20Osupport8);
        track1AR3.Name = "track1_AR18";
        track1AR3.SetAttrs("width2,ColorBlack");
        FormulaData track2AR3 = IF((availe18 == 1D), hk20Osupport8, hk20Osupport7);
        track2AR3.Name = "track2_AR18";
        track2AR3.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR5 = FILLRGN((availe18 == 1D), track1AR3, track2AR3);
        fillrgnAR5.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR6 = FILLRGN((availe18 == 0D), track1AR3, track2AR3);
        fillrgnAR6.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1AR4 = IF((availe17 == 1D), hk20Osupport8, hk20Osupport9);
        track1AR4.Name = "track1_AR17";
        track1AR4.SetAttrs("width2,ColorBlack");
        FormulaData track2AR4 = IF((availe17 == 1D), hk20Osupport9, hk20Osupport8);
        track2AR4.Name = "track2_AR17";
        track2AR4.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR7 = FILLRGN((availe17 == 1D), track1AR4, track2AR4);
        fillrgnAR7.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR8 = FILLRGN((availe17 == 0D), track1AR4, track2AR4);
        fillrgnAR8.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1AR5 = IF((availe16 == 1D), hk20Osupport9, hk20Osupport10);
        track1AR5.Name = "track1_AR16";
        track1AR5.SetAttrs("width2,ColorBlack");
        FormulaData track2AR5 = IF((availe16 == 1D), hk20Osupport10, hk20Osupport9);
        track2AR5.Name = "track2_AR16";
        track2AR5.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR9 = FILLRGN((availe16 == 1D), track1AR5, track2AR5);
        fillrgnAR9.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR10 = FILLRGN((availe16 == 0D), track1AR5, track2AR5);
        fillrgnAR10.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1AR6 = IF((availe15 == 1D), hk20Osupport10, hk20Osupport11);
        track1AR6.Name = "track1_AR15";
        track1AR6.SetAttrs("width2,ColorBlack");
        FormulaData track2AR6 = IF((availe15 == 1D), hk20Osupport11, hk20Osupport10);
        track2AR6.Name = "track2_AR15";
        track2AR6.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR11 = FILLRGN((availe15 == 1D), track1AR6, track2AR6);
        fillrgnAR11.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR12 = FILLRGN((availe15 == 0D), track1AR6, track2AR6);
        fillrgnAR12.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Strip for A14 (period 56), levels 26 to 28. Block structure and brushes match the strips
        // above it.
        FormulaData track1AR7 = IF((availe14 == 1D), hk20Osupport11, hk20Osupport12);
        track1AR7.Name = "track1_AR14";
        track1AR7.SetAttrs("width2,ColorBlack");
        FormulaData track2AR7 = IF((availe14 == 1D), hk20Osupport12, hk20Osupport11);
        track2AR7.Name = "track2_AR14";
        track2AR7.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR13 = FILLRGN((availe14 == 1D), track1AR7, track2AR7);
        fillrgnAR13.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR14 = FILLRGN((availe14 == 0D), track1AR7, track2AR7);
        fillrgnAR14.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1AR8 = IF((availe13 == 1D), hk20Osupport12, hk20Osupport13);
        track1AR8.Name = "track1_AR13";
        track1AR8.SetAttrs("width2,ColorBlack");
        FormulaData track2AR8 = IF((availe13 == 1D), hk20Osupport13, hk20Osupport12);
        track2AR8.Name = "track2_AR13";
        track2AR8.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR15 = FILLRGN((availe13 == 1D), track1AR8, track2AR8);
        fillrgnAR15.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR16 = FILLRGN((availe13 == 0D), track1AR8, track2AR8);
        fillrgnAR16.SetAttrs("ExtendLR,Brush#FFFF0000");
        FormulaData track1AR9 = IF((availe12 == 1D), hk20Osupport13, hk20Osupport14);
        track1AR9.Name = "track1_AR12";
        track1AR9.SetAttrs("width2,ColorBlack");
        FormulaData track2AR9 = IF((availe12 == 1D), hk20Osupport14, hk20Osupport13);
        track2AR9.Name = "track2_AR12";
        track2AR9.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR17 = FILLRGN((availe12 == 1D), track1AR9, track2AR9);
        fillrgnAR17.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR18 = FILLRGN((availe12 == 0D), track1AR9, track2AR9);
        fillrgnAR18.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Strip for A11 (period 44), levels 20 to 22. This is the last strip that uses the first
        // brush pair.
        FormulaData track1AR10 = IF((availe11 == 1D), hk20Osupport14, hk20Osupport15);
        track1AR10.Name = "track1_AR11";
        track1AR10.SetAttrs("width2,ColorBlack");
        FormulaData track2AR10 = IF((availe11 == 1D), hk20Osupport15, hk20Osupport14);
        track2AR10.Name = "track2_AR11";
        track2AR10.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR19 = FILLRGN((availe11 == 1D), track1AR10, track2AR10);
        fillrgnAR19.SetAttrs("ExtendLR,Brush#FF0000FF");
        FormulaData fillrgnAR20 = FILLRGN((availe11 == 0D), track1AR10, track2AR10);
        fillrgnAR20.SetAttrs("ExtendLR,Brush#FFFF0000");
        // Strip for A10 (period 40), levels 18 to 20. From here down to A1, the fills switch to a
        // second brush pair, so strips for periods 4–40 differ from those for 44–80 by brush
        // alone.
        FormulaData track1AR11 = IF((availe10 == 1D), hk20Osupport15, hk20Osupport16);
        track1AR11.Name = "track1_AR10";
        track1AR11.SetAttrs("width2,ColorBlack");
        FormulaData track2AR11 = IF((availe10 == 1D), hk20Osupport16, hk20Osupport15);
        track2AR11.Name = "track2_AR10";
        track2AR11.SetAttrs("width2,ColorBlack");
        // Same set/clear split as above, with the second brush pair. Changing the brush strings
        // here affects only the lower ten flag strips.
        FormulaData fillrgnAR21 = FILLRGN((availe10 == 1D), track1AR11, track2AR11);
        fillrgnAR21.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR22 = FILLRGN((availe10 == 0D), track1AR11, track2AR11);
        fillrgnAR22.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR12 = IF((availe9 == 1D), hk20Osupport16, hk20Osupport17);
        track1AR12.Name = "track1_AR9";
        track1AR12.SetAttrs("width2,ColorBlack");
        FormulaData track2AR12 = IF((availe9 == 1D), hk20Osupport17, hk20Osupport16);
        track2AR12.Name = "track2_AR9";
        track2AR12.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR23 = FILLRGN((availe9 == 1D), track1AR12, track2AR12);
        fillrgnAR23.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR24 = FILLRGN((availe9 == 0D), track1AR12, track2AR12);
        fillrgnAR24.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR13 = IF((availe8 == 1D), hk20Osupport17, hk20Osupport18);
        track1AR13.Name = "track1_AR8";
        track1AR13.SetAttrs("width2,ColorBlack");
        FormulaData track2AR13 = IF((availe8 == 1D), hk20Osupport18, hk20Osupport17);
        track2AR13.Name = "track2_AR8";
        track2AR13.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR25 = FILLRGN((availe8 == 1D), track1AR13, track2AR13);
        fillrgnAR25.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR26 = FILLRGN((availe8 == 0D), track1AR13, track2AR13);
        fillrgnAR26.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR14 = IF((availe7 == 1D), hk20Osupport18, hk20Osupport19);
        track1AR14.Name = "track1_AR7";
        track1AR14.SetAttrs("width2,ColorBlack");
        FormulaData track2AR14 = IF((availe7 == 1D), hk20Osupport19, hk20Osupport18);
        track2AR14.Name = "track2_AR7";
        track2AR14.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR27 = FILLRGN((availe7 == 1D), track1AR14, track2AR14);
        fillrgnAR27.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR28 = FILLRGN((availe7 == 0D), track1AR14, track2AR14);
        fillrgnAR28.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR15 = IF((availe6 == 1D), hk20Osupport19, hk20Osupport20);
        track1AR15.Name = "track1_AR6";
        track1AR15.SetAttrs("width2,ColorBlack");
        FormulaData track2AR15 = IF((availe6 == 1D), hk20Osupport20, hk20Osupport19);
        track2AR15.Name = "track2_AR6";
        track2AR15.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR29 = FILLRGN((availe6 == 1D), track1AR15, track2AR15);
        fillrgnAR29.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR30 = FILLRGN((availe6 == 0D), track1AR15, track2AR15);
        fillrgnAR30.SetAttrs("ExtendLR,Brush#FFFF00FF");
        // Strip for A5 (period 20), levels 8 to 10.
        FormulaData track1AR16 = IF((availe5 == 1D), hk20Osupport20, hk20Osupport21);
        track1AR16.Name = "track1_AR5";
        track1AR16.SetAttrs("width2,ColorBlack");
        FormulaData track2AR16 = IF((availe5 == 1D), hk20Osupport21, hk20Osupport20);
        track2AR16.Name = "track2_AR5";
        track2AR16.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR31 = FILLRGN((availe5 == 1D), track1AR16, track2AR16);
        fillrgnAR31.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR32 = FILLRGN((availe5 == 0D), track1AR16, track2AR16);
        fillrgnAR32.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR17 = IF((availe4 == 1D), hk20Osupport21, hk20Osupport22);
        track1AR17.Name = "track1_AR4";
        track1AR17.SetAttrs("width2,ColorBlack");
        FormulaData track2AR17 = IF((availe4 == 1D), hk20Osupport22, hk20Osupport21);
        track2AR17.Name = "track2_AR4";
        track2AR17.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR33 = FILLRGN((availe4 == 1D), track1AR17, track2AR17);
        fillrgnAR33.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR34 = FILLRGN((availe4 == 0D), track1AR17, track2AR17);
        fillrgnAR34.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR18 = IF((availe3 == 1D), hk20Osupport22, hk20Osupport23);
        track1AR18.Name = "track1_AR3";
        track1AR18.SetAttrs("width2,ColorBlack");
        FormulaData track2AR18 = IF((availe3 == 1D), hk20Osupport23, hk20Osupport22);
        track2AR18.Name = "track2_AR3";
        track2AR18.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR35 = FILLRGN((availe3 == 1D), track1AR18, track2AR18);
        fillrgnAR35.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR36 = FILLRGN((availe3 == 0D), track1AR18, track2AR18);
        fillrgnAR36.SetAttrs("ExtendLR,Brush#FFFF00FF");
        FormulaData track1AR19 = IF((availe2 == 1D), hk20Osupport23, hk20Osupport24);
        track1AR19.Name = "track1_AR2";
        track1AR19.SetAttrs("width2,ColorBlack");
        FormulaData track2AR19 = IF((availe2 == 1D), hk20Osupport24, hk20Osupport23);
        track2AR19.Name = "track2_AR2";
        track2AR19.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR37 = FILLRGN((availe2 == 1D), track1AR19, track2AR19);
        fillrgnAR37.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR38 = FILLRGN((availe2 == 0D), track1AR19, track2AR19);
        fillrgnAR38.SetAttrs("ExtendLR,Brush#FFFF00FF");
        // Lowest flag strip: A1 (period 4), between band20 (2) and band21 (0).
        FormulaData track1AR20 = IF((availe == 1D), hk20Osupport24, hk20Osupport25);
        track1AR20.Name = "track1_AR1";
        track1AR20.SetAttrs("width2,ColorBlack");
        FormulaData track2AR20 = IF((availe == 1D), hk20Osupport25, hk20Osupport24);
        track2AR20.Name = "track2_AR1";
        track2AR20.SetAttrs("width2,ColorBlack");
        FormulaData fillrgnAR39 = FILLRGN((availe == 1D), track1AR20, track2AR20);
        fillrgnAR39.SetAttrs("ExtendLR,Brush#FF00FFFF");
        FormulaData fillrgnAR40 = FILLRGN((availe == 0D), track1AR20, track2AR20);
        fillrgnAR40.SetAttrs("ExtendLR,Brush#FFFF00FF");
        // Bottom strip, between band21 (0) and band22 (-2), follows Total rather than a single
        // flag. track1 takes the upper level when Total is at least REF(Total, 1); otherwise the
        // tracks swap. Example: Total 11 after 12 gives the swapped order, while 12 after 12
        // counts as the >= case.
        FormulaData track1AR21 = IF((aRScore >= REF(aRScore, 1D)), hk20Osupport25, hk20Osupport26);
        track1AR21.Name = "track1_AR0";
        track1AR21.SetAttrs("width2,ColorBlack");
        FormulaData track2AR21 = IF((aRScore >= REF(aRScore, 1D)), hk20Osupport26, hk20Osupport25);
        track2AR21.Name = "track2_AR0";
        track2AR21.SetAttrs("width2,ColorBlack");
        // This pair tests >= and <, which between them cover every bar where both values are
        // numbers. It uses a third brush pair, distinct from both flag groups.
        FormulaData fillrgnAR41 = FILLRGN((aRScore >= REF(aRScore, 1D)), track1AR21, track2AR21);
        fillrgnAR41.SetAttrs("ExtendLR,Brush#FF00FF00");
        FormulaData fillrgnAR42 = FILLRGN((aRScore < REF(aRScore, 1D)), track1AR21, track2AR21);
        fillrgnAR42.SetAttrs("ExtendLR,Brush#FF800000");
        // Text display is turned off for all 42 tracks, the two of each of the 21 strips. The
        // fills get no such call.
        SETTEXTVISIBLE(track1AR20, false);
        SETTEXTVISIBLE(track2AR20, false);
        SETTEXTVISIBLE(track1AR19, false);
        SETTEXTVISIBLE(track2AR19, false);
        SETTEXTVISIBLE(track1AR18, false);
        SETTEXTVISIBLE(track2AR18, false);
        SETTEXTVISIBLE(track1AR17, false);
        SETTEXTVISIBLE(track2AR17, false);
        SETTEXTVISIBLE(track1AR16, false);
        SETTEXTVISIBLE(track2AR16, false);
        SETTEXTVISIBLE(track1AR15, false);
        SETTEXTVISIBLE(track2AR15, false);
        SETTEXTVISIBLE(track1AR14, false);
        SETTEXTVISIBLE(track2AR14, false);
        SETTEXTVISIBLE(track1AR13, false);
        SETTEXTVISIBLE(track2AR13, false);
        SETTEXTVISIBLE(track1AR12, false);
        SETTEXTVISIBLE(track2AR12, false);
        SETTEXTVISIBLE(track1AR11, false);
        SETTEXTVISIBLE(track2AR11, false);
        SETTEXTVISIBLE(track1AR10, false);
        SETTEXTVISIBLE(track2AR10, false);
        SETTEXTVISIBLE(track1AR9, false);
        SETTEXTVISIBLE(track2AR9, false);
        SETTEXTVISIBLE(track1AR8, false);
        SETTEXTVISIBLE(track2AR8, false);
        SETTEXTVISIBLE(track1AR7, false);
        SETTEXTVISIBLE(track2AR7, false);
        SETTEXTVISIBLE(track1AR6, false);
        SETTEXTVISIBLE(track2AR6, false);
        SETTEXTVISIBLE(track1AR5, false);
        SETTEXTVISIBLE(track2AR5, false);
        SETTEXTVISIBLE(track1AR4, false);
        SETTEXTVISIBLE(track2AR4, false);
        SETTEXTVISIBLE(track1AR3, false);
        SETTEXTVISIBLE(track2AR3, false);
        SETTEXTVISIBLE(track1AR2, false);
        SETTEXTVISIBLE(track2AR2, false);
        SETTEXTVISIBLE(track1AR, false);
        SETTEXTVISIBLE(track2AR, false);
        SETTEXTVISIBLE(track1AR21, false);
        SETTEXTVISIBLE(track2AR21, false);
        // Outputs are listed strip by strip, from A20 at the top down to the Total strip, each as
        // track1, track2, set-state fill, clear-state fill. The B, SLOPE and A series and the band
        // levels only feed these outputs and are not returned themselves.
        return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
        {
            track1AR,
            track2AR,
            fillrgnAR,
            fillrgnAR2,
            track1AR2,
            track2AR2,
            fillrgnAR3,
            fillrgnAR4,
            track1AR3,
            track2AR3,
            fillrgnAR5,
            fillrgnAR6,
            track1AR4,
            track2AR4,
            fillrgnAR7,
            fillrgnAR8,
            track1AR5,
            track2AR5,
            fillrgnAR9,
            fillrgnAR10,
            track1AR6,
            track2AR6,
            fillrgnAR11,
            fillrgnAR12,
            track1AR7,
            track2AR7,
            fillrgnAR13,
            fillrgnAR14,
            track1AR8,
            track2AR8,
            fillrgnAR15,
            fillrgnAR16,
            track1AR9,
            track2AR9,
            fillrgnAR17,
            fillrgnAR18,
            track1AR10,
            track2AR10,
            fillrgnAR19,
            fillrgnAR20,
            track1AR11,
            track2AR11,
            fillrgnAR21,
            fillrgnAR22,
            track1AR12,
            track2AR12,
            fillrgnAR23,
            fillrgnAR24,
            track1AR13,
            track2AR13,
            fillrgnAR25,
            fillrgnAR26,
            track1AR14,
            track2AR14,
            fillrgnAR27,
            fillrgnAR28,
            track1AR15,
            track2AR15,
            fillrgnAR29,
            fillrgnAR30,
            track1AR16,
            track2AR16,
            fillrgnAR31,
            fillrgnAR32,
            track1AR17,
            track2AR17,
            fillrgnAR33,
            fillrgnAR34,
            track1AR18,
            track2AR18,
            fillrgnAR35,
            fillrgnAR36,
            track1AR19,
            track2AR19,
            fillrgnAR37,
            fillrgnAR38,
            track1AR20,
            track2AR20,
            fillrgnAR39,
            fillrgnAR40,
            track1AR21,
            track2AR21,
            fillrgnAR41,
            fillrgnAR42
        }, "");
    }

    /// <summary>
    /// Display name for this formula.
    /// </summary>
    public override string LongName => "Bands";
    public override string Description => "";
}
