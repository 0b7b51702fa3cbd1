/*
 * Computes ten volume oscillators over exponential periods from 13 to 130 bars, then turns each
 * into a 1 or 0 flag for whether it is at or above zero. Each oscillator is smoothed signed volume
 * over smoothed total volume, scaled by 100. The flags are summed into a 0–100 Total line with a
 * 3-bar average, TotalA. Each flag also fills its own 10-unit strip on that same 0–100 scale. Run
 * builds everything in one pass, and the band levels must exist before the track and fill series
 * that refer to them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_13_Thru_130 : FormulaBase
    {
        /// <summary>
        /// Builds every series as a whole-bar expression and returns them together in one
        /// FormulaPackage; nothing is kept between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price or volume series such as C, V, HIGH or LOW appears in an
            // expression.
            DataProvider = DP;
            // A bar's volume counts as positive only when its close is strictly above the previous
            // close. An unchanged close, e.g. 50.00 after 50.00, contributes -V just like a down
            // bar.
            FormulaData R = IF(C > REF(C,1), V, -V);	R.Name = "R";

            //pipes 5 thru 50 using factor 13 which increases by 13 in each band.

            FormulaData VZO5  = 100 * (EMA(R, 13) / EMA(V, 13));      VZO5.Name = "VZO5";
            // Each ratio stays between -100 and 100, because R is always plus or minus V and the
            // EMA weights are positive. For example, 26-bar averages of 4,000 signed and 10,000
            // total give VZO10 = 40.
            FormulaData VZO10 = 100 * (EMA(R, 26) / EMA(V, 26));      VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 39) / EMA(V, 39));      VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 52) / EMA(V, 52));      VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 65) / EMA(V, 65));      VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 78) / EMA(V, 78));      VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 91) / EMA(V, 91));      VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 104) / EMA(V, 104));    VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 117) / EMA(V, 117));    VZO45.Name = "VZO45";
            // The 130-bar oscillator is the slowest to react and gets the top strip.
            FormulaData VZO50 = 100 * (EMA(R, 130) / EMA(V, 130));    VZO50.Name = "VZO50";
            // create bands
            FormulaData width = 11;	width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            // With highest at 110, one BandWidth above 100, band1 rather than highest lands on
            // 100, the top of the Total scale.
            FormulaData highest = 110; highest.Name = "highest";
            
            // BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down by tens: band1 =
            // 100, band2 = 90, …, band11 = 0.
            FormulaData BandWidth = (highest - lowest) / width;	BandWidth.Name = "BandWidth";
            // band1 to band11 are not in the returned package; they only serve as strip edges for
            // the track series.
            FormulaData band1  = highest - BandWidth;   band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2  = band1 - BandWidth;     band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3  = band2 - BandWidth;     band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4  = band3 - BandWidth;     band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5  = band4 - BandWidth;     band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6  = band5 - BandWidth;     band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7  = band6 - BandWidth;     band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8  = band7 - BandWidth;     band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9  = band8 - BandWidth;     band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;     band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;    band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");



            FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // A flag is 1 when its oscillator is at or above zero, so a value of exactly 0 counts
            // as positive.
            FormulaData A5 = IF(VZO5  >= 0, 1, 0);    A5.Name = "A5";
            FormulaData A10= IF(VZO10 >= 0, 1, 0);    A10.Name = "A10";
            FormulaData A15 = IF(VZO15 >= 0, 1, 0);   A15.Name = "A15";
            FormulaData A20= IF(VZO20 >= 0, 1, 0);    A20.Name = "A20";
            FormulaData A25 = IF(VZO25 >= 0, 1, 0);   A25.Name = "A25";
            FormulaData A30 = IF(VZO30 >= 0, 1, 0);   A30.Name = "A30";
            FormulaData A35 = IF(VZO35 >= 0, 1, 0);   A35.Name = "A35";
            FormulaData A40 = IF(VZO40 >= 0, 1, 0);   A40.Name = "A40";
            FormulaData A45 = IF(VZO45 >= 0, 1, 0);   A45.Name = "A45";
            FormulaData A50 = IF(VZO50 >= 0, 1, 0);   A50.Name = "A50";

            // Counts the non-negative oscillators and multiplies by 10, giving 0–100 in steps of
            // 10 on the band scale. For example, seven flags at 1 give Total = 70, level with
            // band4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Because Total moves in whole steps of 10, its 3-bar average TotalA can fall between
            // steps. Totals of 60, 60 and 70 give about 63.33.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // for trigger 
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // plot
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // When the flag is 1 the tracks are band1 then band2, and when it is 0 they swap. The
            // strip edges stay at 100 and 90 either way; only which track is upper changes.
            FormulaData track2_AR50 = IF(A50 == 1,  band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is only ever 1 or 0, so on each bar exactly one of UpAR50 and DnAR50 has a true
            // condition. The strip is therefore filled with one brush or the other, never both.
            FormulaData UpAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); UpAR50.SetAttrs("Brush#70008000");
            // Uses the same two tracks as the Up fill and differs only in its condition and brush.
            FormulaData DnAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); DnAR50.SetAttrs("Brush#70800000");

            // pipe45
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            // The 117-bar oscillator fills 90 down to 80, one BandWidth below the 130-bar strip.
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData UpAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); UpAR45.SetAttrs("Brush#70008000");
            FormulaData DnAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); DnAR45.SetAttrs("Brush#70800000");

            // pipe40
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            // The 104-bar oscillator fills 80 down to 70.
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData UpAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); UpAR40.SetAttrs("Brush#70008000");
            FormulaData DnAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); DnAR40.SetAttrs("Brush#70800000");

            //pipe35
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            // The 91-bar oscillator fills 70 down to 60.
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData UpAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); UpAR35.SetAttrs("Brush#70008000");
            FormulaData DnAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); DnAR35.SetAttrs("Brush#70800000");

            //pipe30
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            // The 78-bar oscillator fills 60 down to 50.
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData UpAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); UpAR30.SetAttrs("Brush#70008000");
            FormulaData DnAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); DnAR30.SetAttrs("Brush#70800000");

            // The 65-bar oscillator fills 50 down to 40.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData UpAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); UpAR25.SetAttrs("Brush#70008000");
            FormulaData DnAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); DnAR25.SetAttrs("Brush#70800000");

            // The 52-bar oscillator fills 40 down to 30.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1,  band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData UpAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); UpAR20.SetAttrs("Brush#70008000");
            FormulaData DnAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); DnAR20.SetAttrs("Brush#70800000");

            // The 39-bar oscillator fills 30 down to 20.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1,  band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData UpAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); UpAR15.SetAttrs("Brush#70008000");
            FormulaData DnAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); DnAR15.SetAttrs("Brush#70800000");

            // The 26-bar oscillator fills 20 down to 10.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData UpAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); UpAR10.SetAttrs("Brush#70008000");
            FormulaData DnAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); DnAR10.SetAttrs("Brush#70800000");

            // The 13-bar oscillator gets the bottom strip, band10 to band11, i.e. 10 down to 0.
            // The fastest oscillator thus sits lowest and the slowest highest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1,  band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData UpAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); UpAR5.SetAttrs("Brush#70008000");
            FormulaData DnAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); DnAR5.SetAttrs("Brush#70800000");

            // SETTEXTVISIBLE is called with false on all twenty track series, but not on Total,
            // TotalA or any fill.
            SETTEXTVISIBLE(track1_AR5, false);   SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);  SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);   SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);  SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);   SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);   SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // Total and TotalA come first. Then each oscillator contributes its two tracks
            // followed by its Up and Dn fills, ordered from the 130-bar strip down to the 13-bar
            // strip. To add or remove a strip, change its oscillator, flag, tracks, fills,
            // SETTEXTVISIBLE calls and this array together.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, UpAR50, DnAR50,
                track1_AR45, track2_AR45, UpAR45, DnAR45,               
                track1_AR40, track2_AR40, UpAR40, DnAR40, 
                track1_AR35, track2_AR35, UpAR35, DnAR35, 
                track1_AR30, track2_AR30, UpAR30, DnAR30, 
                track1_AR25, track2_AR25, UpAR25, DnAR25, 
                track1_AR20, track2_AR20, UpAR20, DnAR20, 
                track1_AR15, track2_AR15, UpAR15, DnAR15, 
                track1_AR10, track2_AR10, UpAR10, DnAR10, 
                track1_AR5, track2_AR5, UpAR5, DnAR5 }, "");
        }

        /// <summary>
        /// Fixed display name returned for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
